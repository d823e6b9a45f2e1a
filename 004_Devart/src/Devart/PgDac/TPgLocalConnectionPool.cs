/*
 * Builds the connections that a PostgreSQL pool hands out. CreateNewConnector copies the pool's
 * connection parameters onto a new TPgSQLConnection and then connects it. A connector therefore
 * leaves that method either connected or freed. The metaclass object lets the pool manager create
 * pools of this class for a manager and a set of parameters.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
    {
        public TPgLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
        {
        }

        /// <summary>
        /// Builds and connects a new PostgreSQL connection from the pool's parameters; on a failed
        /// connect it is freed and the error goes on.
        /// </summary>
        protected internal override Devart.Dac.TCRConnection CreateNewConnector()
        {
            // This direct cast throws InvalidCastException unless the pool was given
            // TPgConnectionParameters.
            TPgConnectionParameters Parameters = (TPgConnectionParameters)ConnectionParameters;
            Devart.Dac.TCRConnection Result = new TPgSQLConnection();
            try
            {
                // Each SetProp call passes one parameter value under the connection's property
                // code; all of them are set before Connect so that the connect uses them.
                Result.SetProp(38, Parameters.Database);
                Result.SetProp(39, Parameters.Port);
                Result.SetProp(1001, Parameters.Schema);
                Result.SetProp(1002, Parameters.UseUnicode);
                Result.SetProp(1003, Parameters.Charset);
                Result.SetProp(1004, Parameters.ConnectionTimeout);
                Result.SetProp(1017, Parameters.ProtocolVersion);
                Result.SetProp(1018, Parameters.SSL_Mode);
                Result.SetProp(1019, Parameters.SSL_CACert);
                Result.SetProp(1020, Parameters.SSL_Cert);
                Result.SetProp(1021, Parameters.SSL_Key);
                Result.SetProp(1022, Parameters.SSL_CipherList);
                Result.SetProp(1029, Parameters.ApplicationName);
                Result.IOHandler = Parameters.IOHandler;
                Result.OnError = Parameters.OnError;
                Result.SetUsername(Parameters.Username);
                Result.SetPassword(Parameters.Password);
                Result.SetServer(Parameters.Server);
                // An empty string is passed to Connect; the server, user name and password were
                // set on the lines just above it.
                Result.Connect("");
            }
            catch
            {
                // A failed setup or connect frees the half-built connection, and the bare throw
                // then rethrows the original exception with its stack trace.
                Result.Free();
                throw;
            }
            return Result;
        }


        #region Class TPgLocalConnectionPool

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class LocalConnectionPoolMeta : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase
        {
            public static new LocalConnectionPoolMeta Instance;

            public LocalConnectionPoolMeta()
            {
                FInstanceTypeHandle = typeof(TPgLocalConnectionPool).TypeHandle;
                FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
            }
            static LocalConnectionPoolMeta()
            {
                Instance = new LocalConnectionPoolMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgLocalConnectionPool).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
            {
                object result = new TPgLocalConnectionPool(Manager, ConnectionParameters);
                return result;
            }
            
        }

        #endregion

    }
}
