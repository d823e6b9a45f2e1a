using Borland.Delphi;
using Borland.Vcl.Units;

namespace Devart.UniDac.ODBC.Units
{
    /// <summary>
    /// Registers the ODBC provider with UniProviders. The DB2, ASE and Access providers derive
    /// from it and run this unit first.
    /// </summary>
    public sealed class ODBCUniProvider
    {
        static ODBCUniProvider()
        {
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TODBCUniProvider.ODBCProviderClass.SharedInstance);
        }

        public static void RegisterComponent()
        {
            Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[] { TODBCUniProvider.ODBCProviderClass.SharedInstance });
        }

        public static void Finalization()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TODBCUniProvider.ODBCProviderClass.SharedInstance);
        }
    }
}
