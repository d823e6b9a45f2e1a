/*
 * Supplies SQL information for ODBC, chiefly identifier casing, which it reads from the connection
 * it is attached to. A nested factory builds instances for a given SQL parser class and links to
 * the base SQLInfo prototype.
 */
namespace Devart.ODBCDac
{
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Devart.Dac;
	using System;
	using System.Runtime.InteropServices;
	
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public class TODBCSQLInfo : Devart.Dac.TSQLInfo
	{
		/// <summary>
		/// The constructor leaves this null, and nothing in this type assigns it. While it stays
		/// null, IdentCase reports icMixed.
		/// </summary>
		protected internal TODBCConnection FConnection;

		[CLSCompliant(false), ComVisible(false)]
		public class ODBCSQLInfoClass : Devart.Dac.TSQLInfo.SQLInfoFactory
		{
			public static ODBCSQLInfoClass SharedInstance;
			
			public override object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
			{
				object Result = new Devart.ODBCDac.TODBCSQLInfo(ParserClass);
				return Result;
			}
			
			public ODBCSQLInfoClass() : base()
			{
				FInstanceTypeHandle = typeof(Devart.ODBCDac.TODBCSQLInfo).TypeHandle;
				this.FClassParent = Devart.Dac.TSQLInfo.SQLInfoFactory.Prototype;
			}
			
			static ODBCSQLInfoClass()
			{
				SharedInstance = new Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.TODBCSQLInfo).TypeHandle);
			}
		}
		
		/// <summary>
		/// Reads the connection's FIdentCase on every call, so a later change on the connection
		/// shows up at once. With no connection attached, it falls back to icMixed.
		/// </summary>
		public override Devart.Dac.TIdentCase IdentCase()
		{
			Devart.Dac.TIdentCase Result;
			
			if (this.FConnection != null)
			{
				Result = this.FConnection.FIdentCase;
			}
			else
			{
				Result = Devart.Dac.TIdentCase.icMixed;
			}
			return Result;
		}

		static TODBCSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
		}

		public TODBCSQLInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
			: base(ParserClass)
		{
			FConnection = null;
		}
	}
	
}
