/*
 * Prepares the DBF classes unit by forcing the static constructors of its runtime, VCL, shared
 * data-access, ODBC and DBF type map dependencies to run, and then calls an empty initialization
 * hook. It defines property codes starting at base 2000, and a nested class that names the DBF
 * component types.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.ComponentModel.Design;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;

namespace Devart.DBFDac.Units
{
public sealed class DBFClassesUni
	{
        /// <summary>
        /// Same base value as the ASE property codes; prCollatingSequence is this base plus one.
        /// </summary>
        public const ushort prDBFBase = 2000;
        public const ushort prCollatingSequence = 2001;

        static DBFClassesUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConstsUni).TypeHandle);
			// Starting the DBF type map here registers the DBF type codes in the shared type list.
			// That unit in turn asks to start this class, and the runtime does not re-enter a
			// static constructor already in progress on the same thread.
			RuntimeHelpers.RunClassConstructor(typeof(DBFDataTypeMapUni).TypeHandle);
			InitializeDbfClasses();
		}

		/// <summary>
		/// Empty; it runs after every unit listed above has been initialized.
		/// </summary>
		public static void InitializeDbfClasses()
		{
		}

       /// <summary>
       /// Holds one field per DBF component type, each named after its type.
       /// </summary>
       class DBFComponentRefs
        {
            TDBFConnection TDBFConnection;
            TDBFCommand TDBFCommand;
            TDBFRecordSet TDBFRecordSet;
            TDBFLoader TDBFLoader;
       }
	}
}
