/*
 * Defines the DB2 SQL formatter and its class reference. Creating a TDB2Formatter loads the DB2
 * function and macro tables from DB2UniProvider, whose static constructor is forced to run first.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac.DB2
{
	[TUnitNameAttribute("Devart.UniDac.DB2.DB2UniProvider")]
	public partial class TDB2Formatter: TUniSqlFormatter
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2FormatterMeta:TUniSqlFormatter.UniSqlFormatterClass
		{
			public static DB2FormatterMeta Instance;

			public DB2FormatterMeta()
			{
				FInstanceTypeHandle = typeof(TDB2Formatter).TypeHandle; 
				FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance; 
			}

			static DB2FormatterMeta()
			{
				Instance = new TDB2Formatter.DB2FormatterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2Formatter).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDB2Formatter();
				return la;
			}
		}

	}
}

namespace Devart.UniDac.DB2 {
    using System.Runtime.CompilerServices;
    using Devart.UniDac;

  public partial class TDB2Formatter : TUniSqlFormatter {
    public TDB2Formatter() : 
        base() {
      // The static constructor below runs before this instance constructor, so DB2UniProvider is
      // initialized when these fields are read.
      FFunctions = Devart.UniDac.DB2.Units.DB2UniProvider.DB2Functions;
      FPredefinedMacros = Devart.UniDac.DB2.Units.DB2UniProvider.DB2Macros;
    }
    /// <summary>
    /// Makes sure the static fields of DB2UniProvider are set up before any formatter reads them.
    /// </summary>
    static TDB2Formatter() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);
    }
  }

}
