using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Sdac.Units
{
	public sealed partial class OLEDBAccessUni
	{
		/// <summary>The rules of SQL Server names (brackets, three-part names), shared by the engine.</summary>
		public static TOLEDBSQLInfo OLEDBSQLInfo;

		static OLEDBAccessUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OLEDBCUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OLEDBIntfUni).TypeHandle);
			Borland.Delphi.Units.System.RegisterFinalization(new _FinalizeHandler(Finalization));
			ServerCursorTypes = TMSCursorTypes.ctStatic | TMSCursorTypes.ctKeyset | TMSCursorTypes.ctDynamic;
			InitializeUnit();
		}

		/// <summary>An error record of SQL Server (ISQLServerErrorInfo).</summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SSERRORINFO
		{
			[MarshalAs(UnmanagedType.LPWStr)] public string pwszMessage;
			[MarshalAs(UnmanagedType.LPWStr)] public string pwszServer;
			[MarshalAs(UnmanagedType.LPWStr)] public string pwszProcedure;
			public int lNative;
			public byte bState;
			public byte bClass;
			public ushort wLineNumber;
		}

		/// <summary>
		/// A pointer to a DBPROP in unmanaged memory: property id at 0, options at 4, status at 8,
		/// the column id after it and the value (a VARIANT) last.
		/// </summary>
		public struct PDBProp
		{
			internal IntPtr Ptr;

			public uint dwPropertyID
			{
				get { return (uint)Marshal.ReadInt32(Ptr, 0); }
				set { Marshal.WriteInt32(Ptr, 0, (int)value); }
			}

			public uint dwOptions
			{
				get { return (uint)Marshal.ReadInt32(Ptr, 4); }
				set { Marshal.WriteInt32(Ptr, 4, (int)value); }
			}

			public uint dwStatus
			{
				get { return (uint)Marshal.ReadInt32(Ptr, 8); }
				set { Marshal.WriteInt32(Ptr, 8, (int)value); }
			}

			/// <summary>Stores the value as a VARIANT, releasing the one held before.</summary>
			public object vValue
			{
				get { return Marshal.GetObjectForNativeVariant(VariantPtr); }
				set
				{
					MemUtils.OleVarClear(VariantPtr);
					MemUtils.SetOleVariant(VariantPtr, value);
				}
			}

			private IntPtr VariantPtr
			{
				get { return CRFunctions.PtrOffset(Ptr, OLEDBIntfUni.SizeOf_DBProp - OLEDBIntfUni.SizeOf_Variant); }
			}

			public static explicit operator PDBProp(IntPtr AValue)
			{
				PDBProp Result;
				Result.Ptr = AValue;
				return Result;
			}

			public static implicit operator IntPtr(PDBProp AValue)
			{
				return AValue.Ptr;
			}
		}

		/// <summary>A pointer to a DBPROPSET in unmanaged memory (laid out as OLEDBCUni.DBPROPSET).</summary>
		public struct PDBPropSet
		{
			internal IntPtr Ptr;

			public IntPtr rgProperties
			{
				get { return Marshal.ReadIntPtr(Ptr, 0); }
				set { Marshal.WriteIntPtr(Ptr, 0, value); }
			}

			public uint cProperties
			{
				get { return (uint)Marshal.ReadInt32(Ptr, IntPtr.Size); }
				set { Marshal.WriteInt32(Ptr, IntPtr.Size, (int)value); }
			}

			public Guid guidPropertySet
			{
				get { return (Guid)Marshal.PtrToStructure(CRFunctions.PtrOffset(Ptr, IntPtr.Size + 4), typeof(Guid)); }
				set { Marshal.StructureToPtr(value, CRFunctions.PtrOffset(Ptr, IntPtr.Size + 4), false); }
			}

			public static explicit operator PDBPropSet(IntPtr AValue)
			{
				PDBPropSet Result;
				Result.Ptr = AValue;
				return Result;
			}

			public static implicit operator IntPtr(PDBPropSet AValue)
			{
				return AValue.Ptr;
			}
		}
	}
}
