/*
 * Registers the Advantage provider's factory with UniProviders when this unit's static constructor
 * runs, and removes it again in Finalization, which the constructor queues first.
 * RegisterComponent lists the same factory on the UniDAC Providers palette page.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.UniDac.Units;

namespace Devart.UniDac.Advantage.Units
{
    /// <summary>
    /// Unit holder for the Advantage provider: its static constructor registers the provider
    /// factory with UniProviders, and its finalization unregisters it.
    /// </summary>
    public sealed class AdvantageUniProvider
    {
        static AdvantageUniProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            // The ODBC provider unit is initialized before this one, so its own registration runs
            // first.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
            Borland.Delphi.Units.System.RegisterFinalization(new _FinalizeHandler(Finalization));
            UniProvider.UniProviders.RegisterProvider(TAdvantageUniProvider.AdvantageProviderFactory.Instance);
        }

        public static void RegisterComponent()
        {
            Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[] { TAdvantageUniProvider.AdvantageProviderFactory.Instance });
        }

        public static void Finalization()
        {
            UniProvider.UniProviders.UnRegisterProvider(TAdvantageUniProvider.AdvantageProviderFactory.Instance);
        }
    }
}
