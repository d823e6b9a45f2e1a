// Types of the OraObjects unit that its callers use and no file declared: the object type
// description and the REF, VARRAY and nested-table values.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	/// <summary>
	/// An Oracle object type, described by its schema-qualified name: the type descriptor object
	/// (TDO) OCI returns for it and its type code.
	/// </summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraType : TObjectType
	{
		protected internal IntPtr FSvcCtx;
		protected internal TCRConnection FConnection;
		protected internal IntPtr FTDO;
		protected internal ushort FTypeCode;
		protected internal bool FFinal = true;
		protected internal bool FValid;
		protected internal int FDataSize;
		protected internal int FIndicatorSize = 2;

		public TOraType(IntPtr ASvcCtx, string Name)
		{
			FSvcCtx = ASvcCtx;
			FName = Name;
			if (ASvcCtx != IntPtr.Zero)
				Describe();
		}

		public TOraType(TCRConnection Connection, string Name)
			: this(Connection is OraConnection ? ((OraConnection)Connection).hSvcCtx : IntPtr.Zero, Name)
		{
			FConnection = Connection;
		}

		public IntPtr TDO { get { return FTDO; } }

		public IntPtr hType { get { return FTDO; } }

		public bool Valid { get { return FValid; } }

		public int DataSize { get { return FDataSize; } }

		public int IndicatorSize { get { return FIndicatorSize; } }

		/// <summary>Looks the type up on the server (SCHEMA.NAME, or NAME in the session's schema).</summary>
		public void Describe()
		{
			string schema = "", type = FName;
			int dot = type.IndexOf('.');
			if (dot >= 0)
			{
				schema = type.Substring(0, dot);
				type = type.Substring(dot + 1);
			}
			IntPtr tdo;
			Devart.Odac.Units.OraCall.Check(OCITypeByName(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, FSvcCtx, schema, (uint)schema.Length, type, (uint)type.Length, null, 0, OCIConst.OCI_DURATION_SESSION, 0 /*OCI_TYPEGET_HEADER*/, out tdo), IntPtr.Zero);
			FTDO = tdo;
			FTypeCode = OCITypeTypeCode(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, tdo);
			FValid = true;
		}

		[System.Runtime.InteropServices.DllImport("oci", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern int OCITypeByName(IntPtr env, IntPtr err, IntPtr svc, string schemaName, uint sLength, string typeName, uint tLength, string versionName, uint vLength, ushort pinDuration, int getOption, out IntPtr tdo);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern ushort OCITypeTypeCode(IntPtr env, IntPtr err, IntPtr tdo);
	}

	/// <summary>A REF to an Oracle object: the OCI reference, and the object it is pinned to.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraRef : TOraObject
	{
		protected internal IntPtr FOCIRef;

		public TOraRef(TOraType ObjectType) : base(ObjectType)
		{
		}

		public IntPtr OCIRef
		{
			get { return FOCIRef; }
			set { FOCIRef = value; }
		}

		/// <summary>Loads the referenced object into the object cache and takes it as the instance.</summary>
		public void Pin()
		{
			IntPtr instance;
			OraCall.Check(OCIObjectPin(OraCall.hOCIEnv, OraCall.hOCIError, FOCIRef, IntPtr.Zero, 3 /*OCI_PIN_LATEST*/, OCIConst.OCI_DURATION_SESSION, 1 /*OCI_LOCK_NONE*/, out instance), IntPtr.Zero);
			SetInstance(instance);
		}

		[DllImport("oci")]
		private static extern int OCIObjectPin(IntPtr env, IntPtr err, IntPtr objectRef, IntPtr corhdl, int pinOption, ushort pinDuration, int lockOption, out IntPtr obj);
	}

	/// <summary>
	/// A VARRAY value: the items of an Oracle collection type, read and written one element at a
	/// time through OCI's collection calls (elements are numbered from 0).
	/// </summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraArray : TOraObject
	{
		public TOraArray(TOraType ObjectType) : base(ObjectType)
		{
		}

		/// <summary>The data type of the elements: that of the collection type's element attribute.</summary>
		public ushort ItemType
		{
			get { return ObjectType.AttributeCount > 0 ? ObjectType[0].DataType : (ushort)0; }
		}

		public int Size
		{
			get
			{
				int size = 0;
				if (Instance != IntPtr.Zero)
					OraCall.Check(OraCall.OCICollSize(OraCall.hOCIEnv, OraCall.hOCIError, Instance, ref size), IntPtr.Zero);
				return size;
			}
		}

		/// <summary>The element Index and its indicator; false when there is no such element.</summary>
		protected internal bool GetElem(int Index, out IntPtr Elem, out IntPtr Ind)
		{
			int exists = 0;
			Elem = IntPtr.Zero;
			Ind = IntPtr.Zero;
			OraCall.Check(OraCall.OCICollGetElem(OraCall.hOCIEnv, OraCall.hOCIError, Instance, Index, ref exists, ref Elem, ref Ind), IntPtr.Zero);
			return exists != 0;
		}

		/// <summary>Writes Value (an element in OCI's form) at Index, appending when Index is the size.</summary>
		protected internal void SetElem(int Index, IntPtr Value, bool IsNull)
		{
			IntPtr ind = Marshal.AllocHGlobal(2);
			try
			{
				Marshal.WriteInt16(ind, (short)(IsNull ? -1 : 0));
				if (Index >= Size)
					OraCall.Check(OraCall.OCICollAppend(OraCall.hOCIEnv, OraCall.hOCIError, Value, ind, Instance), IntPtr.Zero);
				else
					OraCall.Check(OraCall.OCICollAssignElem(OraCall.hOCIEnv, OraCall.hOCIError, Index, Value, ind, Instance), IntPtr.Zero);
			}
			finally
			{
				Marshal.FreeHGlobal(ind);
			}
		}

		public bool get_ItemIsNull(int Index)
		{
			IntPtr elem, ind;
			return !GetElem(Index, out elem, out ind) || ind == IntPtr.Zero || Marshal.ReadInt16(ind) == -1;
		}

		public void set_ItemIsNull(int Index, bool Value)
		{
			IntPtr elem, ind;
			if (GetElem(Index, out elem, out ind) && ind != IntPtr.Zero)
				Marshal.WriteInt16(ind, (short)(Value ? -1 : 0));
		}

		public TDateTime get_ItemAsDateTime(int Index)
		{
			IntPtr elem, ind;
			if (!GetElem(Index, out elem, out ind) || get_ItemIsNull(Index))
				return (TDateTime)0;
			OCIDate d = (OCIDate)Marshal.PtrToStructure(elem, typeof(OCIDate));
			return (TDateTime)new DateTime(d.OCIDateYYYY, d.OCIDateMM, d.OCIDateDD, d.OCIDateTime.OCITimeHH, d.OCIDateTime.OCITimeMI, d.OCIDateTime.OCITimeSS);
		}

		public void set_ItemAsDateTime(int Index, TDateTime Value)
		{
			DateTime v = (DateTime)Value;
			OCIDate d = new OCIDate { OCIDateYYYY = (short)v.Year, OCIDateMM = (byte)v.Month, OCIDateDD = (byte)v.Day };
			d.OCIDateTime.OCITimeHH = (byte)v.Hour;
			d.OCIDateTime.OCITimeMI = (byte)v.Minute;
			d.OCIDateTime.OCITimeSS = (byte)v.Second;
			IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(OCIDate)));
			try
			{
				Marshal.StructureToPtr(d, buf, false);
				SetElem(Index, buf, false);
			}
			finally
			{
				Marshal.FreeHGlobal(buf);
			}
		}

		public double get_ItemAsFloat(int Index)
		{
			IntPtr elem, ind;
			double value = 0;
			if (GetElem(Index, out elem, out ind) && !get_ItemIsNull(Index))
				OraCall.Check(OraCall.OCINumberToReal(OraCall.hOCIError, elem, 8, ref value), IntPtr.Zero);
			return value;
		}

		public void set_ItemAsFloat(int Index, double Value)
		{
			IntPtr number = Marshal.AllocHGlobal(22);
			try
			{
				OraCall.Check(OraCall.OCINumberFromReal(OraCall.hOCIError, ref Value, 8, number), IntPtr.Zero);
				SetElem(Index, number, false);
			}
			finally
			{
				Marshal.FreeHGlobal(number);
			}
		}

		public long get_ItemAsLargeInt(int Index)
		{
			IntPtr elem, ind;
			long value = 0;
			if (GetElem(Index, out elem, out ind) && !get_ItemIsNull(Index))
				OraCall.Check(OraCall.OCINumberToInt(OraCall.hOCIError, elem, 8, OCIConst.OCI_NUMBER_SIGNED, ref value), IntPtr.Zero);
			return value;
		}

		public void set_ItemAsLargeInt(int Index, long Value)
		{
			IntPtr number = Marshal.AllocHGlobal(22);
			try
			{
				OraCall.Check(OraCall.OCINumberFromInt(OraCall.hOCIError, ref Value, 8, OCIConst.OCI_NUMBER_SIGNED, number), IntPtr.Zero);
				SetElem(Index, number, false);
			}
			finally
			{
				Marshal.FreeHGlobal(number);
			}
		}

		public int get_ItemAsInteger(int Index)
		{
			return (int)get_ItemAsLargeInt(Index);
		}

		public void set_ItemAsInteger(int Index, int Value)
		{
			set_ItemAsLargeInt(Index, Value);
		}

		public string get_ItemAsWideString(int Index)
		{
			IntPtr elem, ind;
			if (!GetElem(Index, out elem, out ind) || get_ItemIsNull(Index))
				return "";
			IntPtr str = Marshal.ReadIntPtr(elem);
			return OraCall.PtrToStringOCI(OraCall.OCIStringPtr(OraCall.hOCIEnv, str), (int)OraCall.OCIStringSize(OraCall.hOCIEnv, str), OraCall.OCIUnicode);
		}

		public void set_ItemAsWideString(int Index, string Value)
		{
			IntPtr cell = Marshal.AllocHGlobal(IntPtr.Size);
			int len = 0;
			IntPtr text = OraCall.StringToHGlobalOCI(Value, ref len, OraCall.OCIUnicode);
			try
			{
				Marshal.WriteIntPtr(cell, IntPtr.Zero);
				OraCall.Check(OraCall.OCIStringAssignText(OraCall.hOCIEnv, OraCall.hOCIError, text, (uint)len, cell), IntPtr.Zero);
				SetElem(Index, Marshal.ReadIntPtr(cell), false);
			}
			finally
			{
				OraCall.FreeStringOCI(text, OraCall.OCIUnicode);
				Marshal.FreeHGlobal(cell);
			}
		}

		public AnsiString get_ItemAsAnsiString(int Index)
		{
			return get_ItemAsWideString(Index);
		}

		public void set_ItemAsAnsiString(int Index, AnsiString Value)
		{
			set_ItemAsWideString(Index, Value);
		}

		/// <summary>The object element Index, as an object of the element type over the element's instance.</summary>
		public TOraObject get_ItemAsObject(int Index)
		{
			IntPtr elem, ind;
			TOraObject obj = new TOraObject(ObjectType.AttributeCount > 0 ? ObjectType[0].ObjectType as TOraType : null);
			if (GetElem(Index, out elem, out ind))
				obj.SetInstance(elem);
			return obj;
		}

		public void set_ItemAsObject(int Index, TOraObject Value)
		{
			SetElem(Index, Value.Instance, Value.IsNull);
		}

		public TOraRef get_ItemAsRef(int Index)
		{
			IntPtr elem, ind;
			TOraRef reference = new TOraRef(ObjectType.AttributeCount > 0 ? ObjectType[0].ObjectType as TOraType : null);
			if (GetElem(Index, out elem, out ind))
				reference.OCIRef = elem;
			return reference;
		}
	}

	/// <summary>A nested-table value.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraNestTable : TOraArray
	{
		public TOraNestTable(TOraType ObjectType) : base(ObjectType)
		{
		}

		/// <summary>Deletes element Index; the later elements keep their numbers.</summary>
		public void DeleteItem(int Index)
		{
			OraCall.Check(OCITableDelete(OraCall.hOCIEnv, OraCall.hOCIError, Index, Instance), IntPtr.Zero);
		}

		[DllImport("oci")]
		private static extern int OCITableDelete(IntPtr env, IntPtr err, int index, IntPtr tbl);
	}
}

namespace Devart.Odac
{
	public partial class TRefData
	{
		/// <summary>The data holds no rows of its own: its one row is the referenced object.</summary>
		public void FreeData()
		{
		}

		public void InitData()
		{
			FBOF = true;
			FEOF = true;
		}
	}
}
