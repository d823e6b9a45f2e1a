/*
 * Creates pooled ODBC connections. The pool holds shared connection parameters, and
 * CreateNewConnector copies them onto a fresh ODBC connection and connects it. If setup fails, the
 * half-built connection is freed and the error is recorded and rethrown.
 */
namespace Devart.ODBCDac {
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using System;
    
    
    [TUnitNameAttribute("Devart.ODBCDac.ODBCConnectionPoolUni")]
    public partial class TODBCLocalConnectionPool : TCRLocalConnectionPool {
        /// <summary>
        /// Runs the unit's class constructor first, so its static setup is ready before this type
        /// is used.
        /// </summary>
        static TODBCLocalConnectionPool() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConnectionPoolUni).TypeHandle);
        }
        
        public TODBCLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : 
                base(Manager, ConnectionParameters) {
        }
        
        protected internal override Devart.Dac.TCRConnection CreateNewConnector() {
            Devart.Dac.TCRConnection Result = new TODBCConnection();
            try {
                // The inner finally makes StopWait run even when Connect or a setter throws.
                Devart.Dac.Units.MemData.StartWait();
                try {
                    Result.SetProp(1004, (this.ConnectionParameters as TODBCConnectionParameters).DSNType);
                    Result.SetProp(1002, VariantHelper.op_Implicit((this.ConnectionParameters as TODBCConnectionParameters).ConnectionTimeout));
                    Result.OnError = this.ConnectionParameters.OnError;
                    Result.SetUsername(this.ConnectionParameters.Username);
                    Result.SetPassword(this.ConnectionParameters.Password);
                    Result.SetServer(this.ConnectionParameters.Server);
                    Result.Connect("");
                }
                finally {
                    Devart.Dac.Units.MemData.StopWait();
                }
            }
            catch (System.Exception ex) {
                // A thrown object that is not an Exception arrives inside a
                // RuntimeWrappedException. Unwrapping it stores the original object as LastError.
                object E = ((ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException : ex);
                Borland.Delphi.Units.System.LastError = E;
                // Frees the failed connection so it does not leak, then rethrows the original
                // exception.
                Result.Free();
                throw;
            }
            return Result;
        }
    }
}
