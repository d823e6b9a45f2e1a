/*
 * Builds OLE DB property sets in unmanaged memory and reads property values back.
 * TOLEDBPropertiesSet allocates one zeroed DBPROPSET when created and appends DBPROP entries
 * through the AddProp methods into an array that grows by doubling. It keeps the set's count and
 * array pointer in step and hands the set to a data source, session or command, reporting the
 * result through the connection's Check. TOLEDBPropertiesGet collects property ids, asks a data
 * source or command for all of them in one call, and copies the returned values out in the order
 * the ids were added. It then frees the memory the provider returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBAccessUni;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	/// <summary>
	/// One OLE DB property set (a DBPROPSET and its DBPROPs in unmanaged memory) built property by
	/// property and handed to a data source, session or command.
	/// </summary>
	public partial class TOLEDBPropertiesSet
	{
		/// <summary>
		/// The dwOptions value of a property the provider may skip; other properties get
		/// DBPROPOPTIONS_REQUIRED.
		/// </summary>
		private const uint DBPROPOPTIONS_OPTIONAL = 1;

		protected internal TOLEDBConnection FConnection;
		/// <summary>The DBPROPSET handed to the provider.</summary>
		protected internal IntPtr FPropSet;
		/// <summary>
		/// The DBPROP array has room for FCapacity entries, of which FPropCount are in use.
		/// </summary>
		protected internal IntPtr FProps;
		protected internal uint FPropCount;
		protected internal uint FCapacity;
		protected internal bool Disposed_;

		static TOLEDBPropertiesSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
		}

		public TOLEDBPropertiesSet(TOLEDBConnection Connection, [In] Guid GuidPropertySet)
		{
			FConnection = Connection;
			Init(GuidPropertySet);
		}

		protected internal virtual void Init([In] Guid GuidPropertySet)
		{
			// Zero-filled, so the set starts with no properties and a null array until the first
			// add.
			FPropSet = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBPROPSET)));
			MemUtils.FillChar(FPropSet, Marshal.SizeOf(typeof(DBPROPSET)), (byte)0);
			PDBPropSet Set = (PDBPropSet)FPropSet;
			Set.guidPropertySet = GuidPropertySet;
		}

		/// <summary>Releases the values and the memory of the set.</summary>
		protected internal virtual void Clear()
		{
			// The value is the last field of a DBPROP, so its variant starts SizeOf_Variant bytes
			// before the entry's end. Clearing it releases what the variant owns, such as a
			// string.
			for (uint i = 0; i < FPropCount; i++)
				MemUtils.OleVarClear(CRFunctions.PtrOffset(GetDBPropPtr(i), OLEDBIntfUni.SizeOf_DBProp - OLEDBIntfUni.SizeOf_Variant));
			if (FProps != IntPtr.Zero)
				Marshal.FreeHGlobal(FProps);
			if (FPropSet != IntPtr.Zero)
				Marshal.FreeHGlobal(FPropSet);
			FProps = IntPtr.Zero;
			FPropSet = IntPtr.Zero;
			FPropCount = 0;
		}

		public virtual void Dispose()
		{
			// The guard keeps a second Free from releasing the memory twice.
			if (!Disposed_)
			{
				Clear();
				Disposed_ = true;
			}
		}

		public void Free()
		{
			Dispose();
		}

		protected internal virtual uint GetPropCount()
		{
			return FPropCount;
		}

		protected internal virtual void SetPropCount(uint Value)
		{
			if (Value > FCapacity)
			{
				// Grows to twice the old capacity, at least 16. For example, adding the 17th
				// property moves 16 entries into a new zeroed array of 32, and only then is the
				// old array freed.
				uint Capacity = Math.Max(16, FCapacity * 2);
				IntPtr Props = Marshal.AllocHGlobal((int)(Capacity * OLEDBIntfUni.SizeOf_DBProp));
				MemUtils.FillChar(Props, (int)(Capacity * OLEDBIntfUni.SizeOf_DBProp), (byte)0);
				if (FProps != IntPtr.Zero)
				{
					MemUtils.CopyBuffer(FProps, Props, (int)(FPropCount * OLEDBIntfUni.SizeOf_DBProp));
					Marshal.FreeHGlobal(FProps);
				}
				FProps = Props;
				FCapacity = Capacity;
			}
			FPropCount = Value;
			// The set's pointer and count are rewritten on every change because the array may have
			// moved. A PDBProp taken before a move still points into the old array.
			PDBPropSet Set = (PDBPropSet)FPropSet;
			Set.rgProperties = FProps;
			Set.cProperties = Value;
		}

		public uint PropCount
		{
			get { return GetPropCount(); }
			set { SetPropCount(value); }
		}

		protected internal virtual PDBProp GetDBPropPtr(uint Index)
		{
			return (PDBProp)CRFunctions.PtrOffset(FProps, (int)(Index * OLEDBIntfUni.SizeOf_DBProp));
		}

		/// <summary>Adds a property (required, or optional: the provider may then ignore it) and returns it to be given a value.</summary>
		protected internal PDBProp InitProp([In] uint dwPropertyID, [In] bool IsOptional = false)
		{
			// The new entry is the last one; its value is left for the AddProp method that called
			// this.
			PropCount = PropCount + 1;
			PDBProp Prop = GetDBPropPtr(PropCount - 1);
			Prop.dwPropertyID = dwPropertyID;
			Prop.dwOptions = IsOptional ? DBPROPOPTIONS_OPTIONAL : DBPROPOPTIONS_REQUIRED;
			Prop.dwStatus = 0;
			return Prop;
		}

		public void AddPropStr([In] uint dwPropertyID, [In] string Value, [In] bool IsOptional = false)
		{
			PDBProp Prop = InitProp(dwPropertyID, IsOptional);
			// A null string is stored as an empty one.
			Prop.vValue = Value ?? "";
		}

		public void AddPropBool([In] uint dwPropertyID, [In] bool Value, [In] bool IsOptional = false)
		{
			PDBProp Prop = InitProp(dwPropertyID, IsOptional);
			Prop.vValue = Value;
		}

		/// <summary>
		/// Only the string and boolean adders can make a property optional; the numeric ones always
		/// add it as required.
		/// </summary>
		public void AddPropInt([In] uint dwPropertyID, [In] int Value)
		{
			PDBProp Prop = InitProp(dwPropertyID);
			Prop.vValue = Value;
		}

		public void AddPropSmallInt([In] uint dwPropertyID, [In] short Value)
		{
			PDBProp Prop = InitProp(dwPropertyID);
			Prop.vValue = Value;
		}

		public void AddPropUInt([In] uint dwPropertyID, [In] uint Value)
		{
			PDBProp Prop = InitProp(dwPropertyID);
			Prop.vValue = Value;
		}

		public IntPtr InitPropSet
		{
			get { return FPropSet; }
		}

		public void SetProperties(IDBProperties Obj)
		{
			// Exactly one set is passed. A failing result goes to the connection's Check with no
			// component.
			FConnection.Check(Obj.SetProperties(1, FPropSet), null, null, IntPtr.Zero);
		}

		public void SetProperties(ISessionProperties Obj)
		{
			FConnection.Check(Obj.SetProperties(1, FPropSet), null, null, IntPtr.Zero);
		}

		public void SetProperties(ICommandProperties Obj)
		{
			FConnection.Check(Obj.SetProperties(1, FPropSet), null, null, IntPtr.Zero);
		}
	}

	/// <summary>Asks an object for the values of some properties of one property set.</summary>
	public partial class TOLEDBPropertiesGet
	{
		protected internal TOLEDBConnection FConnection;
		protected internal Guid FGuidPropertySet;
		protected internal System.Collections.Generic.List<uint> FPropIds = new System.Collections.Generic.List<uint>();

		public TOLEDBPropertiesGet(TOLEDBConnection Connection, [In] Guid GuidPropertySet)
		{
			FConnection = Connection;
			FGuidPropertySet = GuidPropertySet;
		}

		public void AddPropId([In] uint dwPropertyID)
		{
			FPropIds.Add(dwPropertyID);
		}

		public void GetProperties(ICommandProperties Obj, ref object[] Values)
		{
			GetProperties(Obj.GetProperties, ref Values);
		}

		public void GetProperties(IDBProperties Obj, ref object[] Values)
		{
			GetProperties(Obj.GetProperties, ref Values);
		}

		/// <summary>
		/// Matches the GetProperties method of both ICommandProperties and IDBProperties, so one
		/// routine serves both.
		/// </summary>
		private delegate int TGetPropertiesFunc(uint cPropertyIDSets, IntPtr rgPropertyIDSets, out uint pcPropertySets, out IntPtr prgPropertySets);

		/// <summary>The values of the properties asked for, in the order they were added.</summary>
		private void GetProperties(TGetPropertiesFunc GetPropertiesOf, ref object[] Values)
		{
			// A DBPROPIDSET (the ids, their count, the set) has the layout of a DBPROPSET.
			IntPtr pIds = Marshal.AllocHGlobal(FPropIds.Count * 4);
			// The id array and the id set are this routine's own memory and are freed in the
			// finally. The sets the provider returns are COM memory and are freed with FreeCoMem.
			IntPtr pIdSet = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBPROPSET)));
			try
			{
				for (int i = 0; i < FPropIds.Count; i++)
					Marshal.WriteInt32(pIds, i * 4, (int)FPropIds[i]);
				PDBPropSet IdSet = (PDBPropSet)pIdSet;
				IdSet.rgProperties = pIds;
				IdSet.cProperties = (uint)FPropIds.Count;
				IdSet.guidPropertySet = FGuidPropertySet;
				uint SetsCount;
				IntPtr pSets;
				FConnection.Check(GetPropertiesOf(1, pIdSet, out SetsCount, out pSets), null, null, IntPtr.Zero);
				// Values is made only after a successful call, with one slot per id. Slots stay
				// null if the provider returns fewer properties, and extra ones are ignored. Only
				// the first returned set is read, since one id set was asked for.
				Values = new object[FPropIds.Count];
				if (SetsCount > 0)
				{
					PDBPropSet Set = (PDBPropSet)pSets;
					for (uint i = 0; i < Set.cProperties && i < Values.Length; i++)
					{
						PDBProp Prop = (PDBProp)CRFunctions.PtrOffset(Set.rgProperties, (int)(i * OLEDBIntfUni.SizeOf_DBProp));
						Values[i] = Prop.vValue;
						// Each value is copied out before its variant is cleared. After the loop,
						// the property array and then the set array are freed.
						MemUtils.OleVarClear(CRFunctions.PtrOffset(Prop, OLEDBIntfUni.SizeOf_DBProp - OLEDBIntfUni.SizeOf_Variant));
					}
					FreeCoMem(Set.rgProperties);
					FreeCoMem(pSets);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(pIdSet);
				Marshal.FreeHGlobal(pIds);
			}
		}

		public void Dispose()
		{
			// Free only forgets the ids; this object holds no unmanaged memory between calls.
			FPropIds.Clear();
		}

		public void Free()
		{
			Dispose();
		}
	}
}
