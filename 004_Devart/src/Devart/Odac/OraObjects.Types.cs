// Types of the OraObjects unit that its callers use and no file declared: the object type
// description and the REF, VARRAY and nested-table values.
using System;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>An Oracle object type, described by its schema-qualified name.</summary>
	[TUnitName("Devart.Odac.OraObjects")]
	public partial class TOraType : TObjectType
	{
		protected internal IntPtr FSvcCtx;
		protected internal TCRConnection FConnection;

		public TOraType(IntPtr ASvcCtx, string Name)
		{
			FSvcCtx = ASvcCtx;
			FName = Name;
		}

		public TOraType(TCRConnection Connection, string Name)
		{
			FConnection = Connection;
			FName = Name;
		}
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
