/*
 * Provides DBF SQL info and data-type map rules on top of the ODBC and common classes. TDBFSQLInfo
 * reports mixed identifier case, and its descriptor bsf builds instances from a parser class
 * passed straight to the base constructor. The TDBFMapRules descriptor bsg returns the converter
 * manager held by DBFDataTypeMapUni. Each descriptor creates itself in a static constructor, then
 * forces its owning class's static constructor, which runs a unit type's class constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DBFDac
{
	[TUnitName("Devart.DBFDac.DBFClassesUni")]
	public class TDBFSQLInfo : TODBCSQLInfo
	{
		
		public override TIdentCase IdentCase()
		{
			// The answer is fixed at icMixed and does not depend on any instance state.
			TIdentCase Result;
			Result = Devart.Dac.TIdentCase.icMixed;
			return Result;
		}
		static TDBFSQLInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFClassesUni).TypeHandle);
		}
		
		public TDBFSQLInfo(TSQLParser.auo ParserClass) : base(ParserClass)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class bsf : TODBCSQLInfo.bpr
		{
			static bsf()
			{
				fud = new Devart.DBFDac.TDBFSQLInfo.bsf();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.TDBFSQLInfo).TypeHandle);
			}
			
			public bsf() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.DBFDac.TDBFSQLInfo).TypeHandle;
				base.FClassParent = Devart.ODBCDac.TODBCSQLInfo.bpr.frp;
			}
			
			public override object __n44d8890f883820620ec58307(TSQLParser.auo ParserClass) { return new Devart.DBFDac.TDBFSQLInfo(ParserClass); }
		}
	}
	
	[TUnitName("Devart.DBFDac.DBFDataTypeMapUni")]
	public class TDBFMapRules : TCRMapRules
	{
		static TDBFMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFDataTypeMapUni).TypeHandle);
		}
		
		public TDBFMapRules() : base()
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class bsg : TCRMapRules.avh
		{
			static bsg()
			{
				fue = new Devart.DBFDac.TDBFMapRules.bsg();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.TDBFMapRules).TypeHandle);
			}
			
			public bsg() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.DBFDac.TDBFMapRules).TypeHandle;
				base.FClassParent = Devart.Dac.TCRMapRules.avh.exd;
			}
			
			public override TConverterManager GetConverterManager()
			{
				TConverterManager Result;
				// Reads the static held by DBFDataTypeMapUni; nothing is created here.
				Result = Devart.DBFDac.Units.DBFDataTypeMapUni.DBFConverterManager;
				return Result;
			}
			
			public override object __n44d8890f883820620ec58307() { return new Devart.DBFDac.TDBFMapRules(); }
		}
	}
}
