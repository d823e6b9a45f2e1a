// Stand-in for the Delphi for .NET unit Borland.Vcl.Classes (continued): the virtual constructors of
// TThread's class references whose parameters are Devart/Dac types (so this file compiles with
// 004_Devart/src/Devart/Dac only). The derived references in Dac override them.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    public partial class TThread
    {
        public partial class ThreadClassRef
        {
            public virtual object CreateInstance([In] string Server, global::Devart.Dac.TCRServicesThread Services, [In] string Keywords) { return Constructed(CreateOf(Server, Services, Keywords)); }
        }

        public partial class __n91075248e8f09c5a3bfe1d5a
        {
            public virtual object CreateInstance(global::Devart.Dac.TDBMonitor DBMonitor) { return Constructed(CreateOf(DBMonitor)); }
        }
    }
}
