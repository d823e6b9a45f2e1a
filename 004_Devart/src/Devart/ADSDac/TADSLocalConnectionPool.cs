/*
 * Creates and opens new ADS connections for a local pool, copying database, timeout, server types,
 * error handler and credentials from the pool's parameters; if opening fails, the connection is
 * freed and the error rethrown, so a returned connector is always connected.
 */
namespace Devart.ADSDac {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;

    using System;

    using Devart.ADSDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;


    [TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
    public partial class TADSLocalConnectionPool : TCRLocalConnectionPool {
        protected internal override TCRConnection CreateNewConnector() {
            TCRConnection a = new TADSConnection();
            try {
                // The inner finally stops the wait indicator whether Connect succeeds or throws.
                MemData.StartWait();

                try {
                    // The cast yields null for parameters of another type, and the member access
                    // then throws, which the catch handles like a connect failure.
                    a.SetProp(0x26, (object)VariantHelper.op_Implicit((ConnectionParameters as TADSConnectionParameters).Database));
                    a.SetProp(0x3ea, (object)VariantHelper.op_Implicit((ConnectionParameters as TADSConnectionParameters).
                        ConnectionTimeout));
                    a.SetProp(0x7d1, (object)VariantHelper.op_Implicit((ConnectionParameters as TADSConnectionParameters).ServerTypes));
                    a.OnError = ConnectionParameters.OnError;
                    a.SetUsername(ConnectionParameters.Username);
                    a.SetPassword(ConnectionParameters.Password);
                    a.Connect("");
                } finally {
                    MemData.StopWait();
                }
            } catch (Exception _e_) {
                // Non-Exception throws arrive wrapped, so unwrapping puts the actual thrown object
                // in LastError.
                object E = _e_ is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.
                    CompilerServices.RuntimeWrappedException)_e_).WrappedException : _e_;
                Borland.Delphi.Units.System.LastError = E;
                // Freed before rethrowing so the failed connector is not leaked.
                a.Free();
                throw;
            }
            return a;
        }


        /// <summary>
        /// Forces the unit class's static initializer to run before this type is used.
        /// </summary>
        static TADSLocalConnectionPool() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);
        }

        public TADSLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters
            ConnectionParameters)
            : base(Manager, ConnectionParameters) {
        }
    }
}
