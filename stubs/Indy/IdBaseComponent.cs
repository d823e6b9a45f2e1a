// Stand-in for the Indy (Internet Direct) unit IdBaseComponent: TIdBaseComponent, the base of the
// suite's components, with its class reference (the obfuscated nested ajd, read through the static
// fields ekz and gij) as 004's IdIntercept file calls them.
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace IdBaseComponent
{
    public class TIdBaseComponent : Component
    {
        public TIdBaseComponent() { }

        public TIdBaseComponent(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ajd : DelphiClassRef
        {
            public static ajd ekz = new ajd();
            protected static ajd gij;

            public ajd() { FInstanceTypeHandle = typeof(TIdBaseComponent).TypeHandle; }

            public override object CreateInstance() { return CreateOf(); }
            public virtual object CreateInstance(Component AOwner) { return CreateOf(AOwner); }
        }
    }
}
