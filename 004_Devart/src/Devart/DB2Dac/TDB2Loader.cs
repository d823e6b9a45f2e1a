/*
 * Defines the DB2 loader's class reference. It chains to the ODBC loader factory, creates
 * TDB2Loader objects and makes the loader build DB2 record sets instead of ODBC ones.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2Loader: TODBCLoader
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2LoaderMeta:TODBCLoader.ODBCLoaderFactory
		{
			public static new DB2LoaderMeta Instance;
			public DB2LoaderMeta()
			{
				FInstanceTypeHandle = typeof(TDB2Loader).TypeHandle; 
				FClassParent = TODBCLoader.ODBCLoaderFactory.Instance; 
			}

			static DB2LoaderMeta()
			{
				Instance = new TDB2Loader.DB2LoaderMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2Loader).TypeHandle);
			}

			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				TCRRecordSet.RecordSetClass la;
				// The record set class comes from TDB2RecordSet.DB2RecordSetFactory.Instance, so
				// record sets created for this loader are DB2 record sets.
				la = TDB2RecordSet.DB2RecordSetFactory.Instance;
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDB2Loader();
				return la;
			}
		}
	}
}
