// Stand-in for the InterBase Express unit Borland.Vcl.IBIntf: the client library interface that
// 004_Devart/src/Borland/Vcl/IBSQL_Metaclasses.cs's GdsLibraryImpl implements, with no member called.
// No InterBase client library is loaded here.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    public interface IGDSLibrary
    {
    }

    internal partial class GdsLibraryImpl : IGDSLibrary
    {
        protected internal partial class GdsLibraryFactory : DelphiClassRef { public static GdsLibraryFactory erf; }
    }
}
