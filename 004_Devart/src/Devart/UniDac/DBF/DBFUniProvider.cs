/*
 * Declares the dBase connect dialog service and SQL formatter with their class references. Each
 * reference is a singleton built in its static constructor, chained to the base class reference's
 * _instance field, and creates a new outer object on request. The formatter's constructor fills
 * FFunctions and FPredefinedMacros from the DBF tables in DBFUniProvider.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac.DBF
{
	[TUnitNameAttribute("Devart.UniDac.DBF.DBFUniProvider")]
	public partial class TDBFConnectDialogService: TConnectDialogService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DBFConnectDialogServiceMeta:TConnectDialogService.ConnectDialogServiceClass
		{
			public static DBFConnectDialogServiceMeta Instance;

			public DBFConnectDialogServiceMeta()
			{
				FInstanceTypeHandle = typeof(TDBFConnectDialogService).TypeHandle; 
				FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance; 
			}

			static DBFConnectDialogServiceMeta()
			{
				Instance = new TDBFConnectDialogService.DBFConnectDialogServiceMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFConnectDialogService).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFConnectDialogService();
				return la;
			}
		}

	}
	[TUnitNameAttribute("Devart.UniDac.DBF.DBFUniProvider")]
	public partial class TDBFFormatter: TUniSqlFormatter
	{
		/// <summary>
		/// Runs for every formatter created, including those built through
		/// DBFFormatterMeta.CreateInstance.
		/// </summary>
		public TDBFFormatter()
		{
			// The formatter translates dialect-neutral SQL through the dBase function and macro
			// tables.
			FFunctions = Units.DBFUniProvider.DBFFunctions;
			FPredefinedMacros = Units.DBFUniProvider.DBFMacros;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DBFFormatterMeta:TUniSqlFormatter.UniSqlFormatterClass
		{
			public static DBFFormatterMeta Instance;

			public DBFFormatterMeta()
			{
				FInstanceTypeHandle = typeof(TDBFFormatter).TypeHandle; 
				FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance; 
			}

			static DBFFormatterMeta()
			{
				// Instance is assigned before TDBFFormatter's static initialization is forced, so
				// it is already set if that code reads it.
				Instance = new TDBFFormatter.DBFFormatterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFFormatter).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFFormatter();
				return la;
			}
		}

	}
}
