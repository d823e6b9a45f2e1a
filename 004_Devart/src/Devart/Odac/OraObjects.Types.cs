// Types of the OraObjects unit that its callers use and no file declared: the object type
// description and the REF, VARRAY and nested-table values.
using System;
using Borland.Delphi;
using Devart.Dac;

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

	/// <summary>A REF to an Oracle object.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraRef : TOraObject
	{
		public TOraRef(TOraType ObjectType) : base(ObjectType)
		{
		}
	}

	/// <summary>A VARRAY value: the items of an Oracle collection type.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraArray : TOraObject
	{
		public TOraArray(TOraType ObjectType) : base(ObjectType)
		{
		}
	}

	/// <summary>A nested-table value.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraNestTable : TOraArray
	{
		public TOraNestTable(TOraType ObjectType) : base(ObjectType)
		{
		}
	}
}
