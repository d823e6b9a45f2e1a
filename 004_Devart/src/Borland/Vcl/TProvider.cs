/*
 * A provider component that adds nothing to TDataSetProvider except running the Provider unit's
 * initialization first. A nested factory registers itself once and creates instances from an
 * owner.
 */
using Borland.Vcl;

namespace Borland.Vcl
{
    [global::Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Provider")]
    public class TProvider : TDataSetProvider
    {
        static TProvider()
        {
            // Runs the Provider unit's class constructor before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Provider).TypeHandle);
        }
        /*constructor TProvider.Create(AOwner: TComponent);*/
        public TProvider(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public new class ProviderFactory : TDataSetProvider.ceg
        {
            public ProviderFactory()
            {
                FInstanceTypeHandle = typeof(TProvider).TypeHandle;
                FClassParent = global::Borland.Vcl.TDataSetProvider.ceg.gga;
            }
            static ProviderFactory()
            {
                // Stores the single factory instance in ggn, then triggers TProvider's static
                // constructor so the unit initialization also runs.
                ggn = new TProvider.ProviderFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProvider).TypeHandle);
            }
            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                // Creates the provider with the given owner.
                System.Object result = new TProvider(AOwner);
                return result;
            }
        }
    }
}
