/*
 * Registers the ASE converter manager class reference. It chains to the ODBC converter factory,
 * reports provider code 1300, offsets ODBC type codes by 300 and creates TASEConverterManager
 * objects. The manager's own static constructor initializes ASEDataTypeMapUni before the manager
 * is first used.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEDataTypeMapUni")]
	public partial class TASEConverterManager: TODBCConverterManager
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEConverterManagerMeta:TODBCConverterManager.ODBCConverterManagerFactory
		{
			public static new ASEConverterManagerMeta Instance;
			public ASEConverterManagerMeta()
			{
				FInstanceTypeHandle = typeof(TASEConverterManager).TypeHandle; 
				FClassParent = TODBCConverterManager.ODBCConverterManagerFactory.Instance; 
			}

			static ASEConverterManagerMeta()
			{
				Instance = new TASEConverterManager.ASEConverterManagerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEConverterManager).TypeHandle);
			}

			public override ushort GetDBProvider()
			{
				ushort la;
				la = 1300;
				return la;
			}

			/// <summary>
			/// Example: a base type code of 12 yields 312; the addition happens in int before the
			/// narrowing cast to ushort.
			/// </summary>
			public override ushort GetDBType(int SQLType)
			{
				ushort la;
				la = (ushort)(base.GetDBType(SQLType) + 300);
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEConverterManager();
				return la;
			}
		}
	}
}

namespace Devart.ASEDac {
    using System.Runtime.CompilerServices;

  public partial class TASEConverterManager : Devart.ODBCDac.TODBCConverterManager {
    /// <summary>
    /// Forces the static constructor of ASEDataTypeMapUni, so whatever it initializes is ready
    /// before any TASEConverterManager is used.
    /// </summary>
    static TASEConverterManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEDataTypeMapUni).TypeHandle);
    }
    public TASEConverterManager() : 
        base() {
    }
  }

}
