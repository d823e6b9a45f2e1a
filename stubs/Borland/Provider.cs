// Stand-in for the Delphi for .NET unit Borland.Vcl.Provider: TDataSetProvider (the component that hands
// a data set's records to a client data set) with its class reference, and the unit class.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    public class TDataSetProvider : Component
    {
        public TDataSetProvider(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TDataSet DataSet { get; set; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ceg : DelphiClassRef
        {
            public static ceg gga;
            public static ceg ggn;

            static ceg()
            {
                gga = new ceg();
                RuntimeHelpers.RunClassConstructor(typeof(TDataSetProvider).TypeHandle);
            }

            public ceg() { FInstanceTypeHandle = typeof(TDataSetProvider).TypeHandle; }

            public virtual object CreateInstance(Component AOwner) { return CreateOf(AOwner); }
        }
    }
}

namespace Borland.Vcl.Units
{
    [TUnitName("Borland.Vcl.Provider")]
    public static class Provider { }
}
