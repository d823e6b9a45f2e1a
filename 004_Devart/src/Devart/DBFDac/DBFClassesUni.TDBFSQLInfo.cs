/*
 * Gives DBF SQL info the ODBC behaviour except for identifier case, which it always reports as
 * mixed. The constructor passes the parser class straight to the ODBC base, and the nested
 * metaclass builds instances from a parser class. Its singleton, Instance2, is set before this
 * type's static initializer, and through it the unit's initializer, is forced.
 */
using System;


using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;


using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;
using Borland.Vcl.Units;

using FastString = System.String;


using Devart.ODBCDac;

using Devart.Dac;

using Devart.Dac.Units;

using Devart.DBFDac.Units;

namespace Devart.DBFDac
{
[TUnitName("Devart.DBFDac.DBFClassesUni")]
public class TDBFSQLInfo : TODBCSQLInfo
{

	/// <summary>
	/// This is a fixed answer that does not depend on the parser or the connection.
	/// </summary>
	public override TIdentCase IdentCase()
	{
		TIdentCase _result = default(TIdentCase);
		_result = TIdentCase.icMixed;
		return _result;
	}

	static TDBFSQLInfo()
	{
		RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
	}

	public TDBFSQLInfo(TSQLParser.SqlParserClass ParserClass):base(ParserClass)
	{
	}
	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]public class DBFSQLInfoClass: TODBCSQLInfo.ODBCSQLInfoClass
	{
		public DBFSQLInfoClass()
		{
			FInstanceTypeHandle = typeof(TDBFSQLInfo).TypeHandle;
			// The parent is ODBCSQLInfoClass.SharedInstance rather than Instance, unlike most other
			// class references in these files.
			FClassParent = TODBCSQLInfo.ODBCSQLInfoClass.SharedInstance;
		}


		static DBFSQLInfoClass()
		{
			Instance2 = new DBFSQLInfoClass();
			RuntimeHelpers.RunClassConstructor(typeof(TDBFSQLInfo).TypeHandle);
		}

		public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
		{
			object _result = default(object);
			_result = new TDBFSQLInfo(ParserClass);
			return _result;
		}

		public static DBFSQLInfoClass Instance2;
	}
	#endregion
}

}
