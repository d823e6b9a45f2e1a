/*
 * Gives TDBMonitor its class reference, DBMonitorClassRef. Its single Instance records
 * TDBMonitor's type handle, sets no parent, and builds monitors with the parameterless
 * constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorClient")]
    public partial class TDBMonitor : IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class DBMonitorClassRef : DelphiClassRef
        {
            public static DBMonitorClassRef Instance;

            static DBMonitorClassRef()
            {
                Instance = new DBMonitorClassRef();
                // Running TDBMonitor's static constructor here means its static state is ready
                // once any code has touched DBMonitorClassRef.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBMonitor).TypeHandle);
            }

            public DBMonitorClassRef()
            {
                FInstanceTypeHandle = typeof(TDBMonitor).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                result = new TDBMonitor();
                return result;
            }
        }
    }
}
