/*
 * Gives the ASE flavour of the ODBC SQL info by overriding the identifier quote characters with
 * square brackets. The nested class object creates TASESQLInfo from a parser class, and its static
 * constructor assigns SharedInstance before forcing TASESQLInfo's static constructor, which in
 * turn makes the ASEClassesUni unit type initialise first.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.ASEDac
{
	//====================================================================
	[TUnitName("Devart.ASEDac.ASEClassesUni")]
	public class TASESQLInfo : Devart.ODBCDac.TODBCSQLInfo
	{
		static TASESQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEClassesUni).TypeHandle);
		}

		public TASESQLInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}

		/// <summary>
		/// Paired with RightQuote, so a name such as Order is written as [Order].
		/// </summary>
		public override char LeftQuote()
		{
			char Result;
			Result = '[';
			return Result;
		}

		public override char RightQuote()
		{
			char Result;
			Result = ']';
			return Result;
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class ASESQLInfoClass : Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass
		{
			public static new ASESQLInfoClass SharedInstance;

			public ASESQLInfoClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TASESQLInfo).TypeHandle;
				this.FClassParent = Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass.SharedInstance;
			}

			/// <summary>
			/// FClassParent, set in the constructor above, points at the ODBC SQL info class
			/// object, so the class-object chain follows the TASESQLInfo : TODBCSQLInfo
			/// inheritance.
			/// </summary>
			static ASESQLInfoClass()
			{
				SharedInstance = new TASESQLInfo.ASESQLInfoClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASESQLInfo).TypeHandle);
			}

			public override object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
			{
				object Result;
				Result = new Devart.ASEDac.TASESQLInfo(ParserClass);
				return Result;
			}
		}
	}
}
