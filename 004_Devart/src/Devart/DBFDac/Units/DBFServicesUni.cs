/*
 * Forces the static constructors of the runtime, VCL, shared data-access, script, dump, ODBC
 * service and DBF classes units to run before the DBF services unit is used, and then calls an
 * empty initialization hook. A nested class names the DBF data set updater and service types.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;

namespace Devart.DBFDac.Units
{
public sealed class DBFServicesUni
	{
		static DBFServicesUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			// Starting DBFClassesUni here also starts the DBF type map, so the DBF type codes are
			// registered before any service code runs.
			RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
			InitializeServices();
		}

		/// <summary>
		/// Empty; it is called after every listed unit is initialized, so setup added here may rely
		/// on all of them.
		/// </summary>
		public static void InitializeServices()
		{
		}

        /// <summary>
        /// Holds one field per DBF service type, each named after its type.
        /// </summary>
        class DataSetServiceRefs
        {
            TCustomDBFDataSetUpdater TCustomDBFDataSetUpdater;
            TCustomDBFDataSetService TCustomDBFDataSetService;
        }
     }
}
