/*
 * Forces the static constructors of a fixed list of runtime, VCL, shared data-access, ODBC and ASE
 * unit classes to run before the ASE classes unit itself is used, and then calls its own
 * initialization hook. RunClassConstructor runs a type's static constructor at most once. The
 * listed units therefore start in this order only if none of them has already been initialized
 * elsewhere. The class also defines numeric property codes counted up from a base of 2000, and a
 * nested class that names the ASE component types.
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
using Devart.ASEDac;

namespace Devart.ASEDac.Units
{
public sealed class ASEClassesUni
	{
        /// <summary>
        /// Each property code below is this base plus a small offset, giving 2001, 2002 and 2003.
        /// </summary>
        public const ushort prASEBase = 2000;
        public const ushort prAnsiNull = 2001;
        public const ushort prApplicationName = 2002;
        public const ushort prSelectMethod = 2003;
        
		static ASEClassesUni()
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
			// Running ASEParserUni here builds its keyword list and registers that list's
			// finalizer before the data type map unit starts.
			RuntimeHelpers.RunClassConstructor(typeof(ASEParserUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConstsUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ASEDataTypeMapUni).TypeHandle);
			// Called last, so anything placed in InitializeAseClasses can rely on every unit above
			// being initialized.
			InitializeAseClasses();
		}

		public static void InitializeAseClasses()
		{
		}

        /// <summary>
        /// Holds one field per ASE component type, each named after its type.
        /// </summary>
        class ComponentRefs
        {
            TASEDriverType TASEDriverType;
            TASESelectMethod TASESelectMethod;
            TASEConnection TASEConnection;
            TASETransaction TASETransaction;
            TASEParamDesc TASEParamDesc;
            TASECommand TASECommand;
            TASERecordSet TASERecordSet;
            TASEMetaData TASEMetaData;
            TASELoader TASELoader;
        }
	}
}
