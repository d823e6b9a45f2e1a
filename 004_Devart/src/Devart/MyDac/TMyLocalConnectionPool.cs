/*
 * Creates and opens MySQL connectors for a local connection pool. The CreateNewConnector override
 * copies the pool's ConnectionParameters onto a new TMySQLConnection, then sets username, password
 * and server, and connects. A connector is returned only after Connect succeeds; on any failure it
 * is freed and the exception is rethrown.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using System;
using System.Runtime.CompilerServices;

namespace Devart.MyDac {
	[TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public class TMyLocalConnectionPool : TCRLocalConnectionPool {
		/// <summary>
		/// Expects ConnectionParameters to be a TMyConnectionParameters, because every
		/// MySQL-specific setting is read through that cast.
		/// </summary>
		protected internal override TCRConnection CreateNewConnector() {
			TCRConnection a = new TMySQLConnection();
			try {
				a.SetProp(38, ((object)base.ConnectionParameters as TMyConnectionParameters).Database);
				a.SetProp(1001, ((object)base.ConnectionParameters as TMyConnectionParameters).ConnectionTimeout);
				a.SetProp(39, ((object)base.ConnectionParameters as TMyConnectionParameters).Port);
				a.SetProp(1030, ((object)base.ConnectionParameters as TMyConnectionParameters).Embedded);
				a.SetProp(1031, ((object)base.ConnectionParameters as TMyConnectionParameters).Direct);
				a.SetProp(1007, ((object)base.ConnectionParameters as TMyConnectionParameters).Compress);
				a.SetProp(1018, ((object)base.ConnectionParameters as TMyConnectionParameters).UseUnicode);
				a.SetProp(1009, ((object)base.ConnectionParameters as TMyConnectionParameters).Charset);
				// Protocol is narrowed to byte and then widened to int, so its ordinal value is
				// passed as a plain integer.
				a.SetProp(1011, (int)(byte)((object)base.ConnectionParameters as TMyConnectionParameters).Protocol);
				a.SetProp(1042, ((object)base.ConnectionParameters as TMyConnectionParameters).Interactive);
				// The I/O handler is assigned directly rather than passed through SetProp, and so
				// are the error handler and the credentials below.
				a.IOHandler = base.ConnectionParameters.IOHandler;
				a.SetProp(1020, ((object)base.ConnectionParameters as TMyConnectionParameters).SSL_Cipher);
				a.SetProp(1021, ((object)base.ConnectionParameters as TMyConnectionParameters).SSL_CA);
				a.SetProp(1022, ((object)base.ConnectionParameters as TMyConnectionParameters).SSL_Key);
				a.SetProp(1023, ((object)base.ConnectionParameters as TMyConnectionParameters).SSL_Cert);
				a.SetProp(57, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.Url);
				a.SetProp(58, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.Username);
				a.SetProp(59, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.Password);
				a.SetProp(60, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.ProxyOptions.Hostname);
				a.SetProp(61, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.ProxyOptions.Port);
				a.SetProp(62, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.ProxyOptions.Username);
				a.SetProp(63, ((object)base.ConnectionParameters as TMyConnectionParameters).HttpOptions.ProxyOptions.Password);
				a.SetProp(1019, ((object)base.ConnectionParameters as TMyConnectionParameters).EmbParams.Text);
				a.OnError = base.ConnectionParameters.OnError;
				// StopWait in the finally block ends the wait state whether or not the connect
				// succeeds.
				MemData.StartWait();
				try {
					a.SetUsername(base.ConnectionParameters.Username);
					a.SetPassword(base.ConnectionParameters.Password);
					a.SetServer(base.ConnectionParameters.Server);
					// Connect runs only after the credentials and server are set, so it uses the
					// values from the parameters.
					a.Connect("");
				}
				finally {
					MemData.StopWait();
				}
			}
			catch (Exception ex) {
				// A RuntimeWrappedException is unwrapped, so LastError holds the inner exception,
				// not the wrapper.
				RuntimeWrappedException wrapped = ex as RuntimeWrappedException;
				Borland.Delphi.Units.System.LastError = wrapped != null ? wrapped.WrappedException : ex;
				// Frees the connector before rethrowing, so a failed connection is not returned to
				// the caller.
				a.Free();
				throw;
			}
			return a;
		}

		public TMyLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters) {
		}
	}
}
