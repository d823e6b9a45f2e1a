/*
 * Supplies new connections for a local connection pool. The constructor only forwards the manager
 * and parameters to the base pool. The overridden CreateNewConnector builds an OLE DB connection,
 * copies the pool's parameters onto it as numbered properties, applies credentials and server, and
 * connects before returning it. Every connection it creates is configured from the same
 * ConnectionParameters object held by the pool.
 */
namespace Devart.Sdac {
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;

    [TUnitNameAttribute("Devart.Sdac.MSConnectionPoolUni")]
    public partial class TMSLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool {

        static TMSLocalConnectionPool()
        {
            // Forces the unit class's static initialization to run before this pool class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSConnectionPoolUni).TypeHandle);
        }

        public TMSLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : 
                base(Manager, ConnectionParameters) {
        }

        /// <summary>
        /// ConnectionParameters must be a TMSConnectionParameters: otherwise each as cast yields
        /// null and the property read after it throws.
        /// </summary>
        protected internal override Devart.Dac.TCRConnection CreateNewConnector() {
            Devart.Dac.TCRConnection result = null;
            result = new TOLEDBConnection();
            // Options are applied while the connection is still unopened. Plain values go through
            // VariantHelper.op_Implicit, while Authentication, Provider and the two version values
            // are passed as they are.
            result.SetProp(38, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).Database));
            result.SetProp(39, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).Port));
            result.SetProp(1002, (this.ConnectionParameters as TMSConnectionParameters).Authentication);
            result.SetProp(1028, (this.ConnectionParameters as TMSConnectionParameters).Provider);
            result.SetProp(1056, (this.ConnectionParameters as TMSConnectionParameters).CompactVersion);
            result.SetProp(1059, (this.ConnectionParameters as TMSConnectionParameters).NativeClientVersion);
            result.SetProp(1016, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).QuotedIdentifier));
            result.SetProp(1017, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).Language));
            result.SetProp(1018, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).Encrypt));
            result.SetProp(1030, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).PersistSecurityInfo));
            result.SetProp(1026, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).AutoTranslate));
            result.SetProp(1019, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).NetworkLibrary));
            result.SetProp(1023, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).ApplicationName));
            result.SetProp(1024, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).WorkstationID));
            result.SetProp(1020, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).PacketSize));
            result.SetProp(1043, VariantHelper.op_Implicit((this.ConnectionParameters as TMSConnectionParameters).TrustServerCertificate));
            // Errors from this connection go to the handler set on the pool's parameters.
            result.OnError = this.ConnectionParameters.OnError;
            // The isolation level is set on the connection's internal transaction object, not on
            // the connection itself.
            result.GetInternalTransaction().SetProp(35, (this.ConnectionParameters as TMSConnectionParameters).IsolationLevel);
            // StartWait is paired with StopWait in the finally block, so the wait ends even when
            // setting credentials or connecting throws.
            Devart.Dac.Units.MemData.StartWait();
            try {
                result.SetUsername(this.ConnectionParameters.Username);
                result.SetPassword(this.ConnectionParameters.Password);
                result.SetServer(this.ConnectionParameters.Server);
                result.Connect("");
            }
            finally {
                    Devart.Dac.Units.MemData.StopWait();
            }

            // Reached only after Connect returns without throwing.
            return result;
        }
    }
}
