// Stand-in for the InterBase Express unit Borland.Vcl.IBSQLMonitor: the monitor hook interface that
// 004_Devart/src/Borland/Vcl/IBSQL_Metaclasses.cs's SqlMonitorHook implements (no member called), and the
// rest of SqlMonitorHook. No monitor is registered here.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    public interface IIBSQLMonitorHook
    {
    }

    internal partial class SqlMonitorHook : IIBSQLMonitorHook, IDisposable
    {
        public void Dispose() { }

        protected internal partial class SqlMonitorHookFactory : DelphiClassRef { public static SqlMonitorHookFactory erq; }
    }
}
