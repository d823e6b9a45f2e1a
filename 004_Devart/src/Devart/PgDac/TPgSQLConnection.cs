/*
 * Implements a PostgreSQL client connection on top of TCRConnection, using a TPgSQLProtocol object
 * for the wire protocol. Connect creates the protocol through ConnectProtocol, then runs setup
 * queries: client encoding, integer_datetimes, bytea_output and the schema search path. Options
 * arrive through SetProp codes or Assign, and Assign also lets fetch and auxiliary connections
 * copy this connection's settings. Server errors, notices and notifications are turned back from
 * UTF-8 when FUseUnicode is set and then passed to the error handling or to the single handler for
 * each event. AssignConnect lets a second instance share another's protocol without owning it, so
 * only the owning instance frees the protocol on Disconnect.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgClassesUni")]
	public class TPgSQLConnection : TCRConnection
	{
		/// <summary>The class reference the UniDAC PostgreSQL provider creates its connections from.</summary>
		public class SqlConnectionClass : TCRConnection.ConnectionClass
		{
			/// <summary>
			/// Shared class reference; its constructor links to TPgSQLConnection's type handle and
			/// to the base class reference as parent.
			/// </summary>
			public static new SqlConnectionClass Instance = new SqlConnectionClass();
			public SqlConnectionClass() { FInstanceTypeHandle = typeof(TPgSQLConnection).TypeHandle; FClassParent = TCRConnection.ConnectionClass.Instance; }
		}

		internal string FDatabase;
		internal int FPort;
		internal TProtocolVersion FProtocolVersion;
		internal int FConnectionTimeout;
		internal string FApplicationName;
		internal TSSLMode FSSL_Mode;
		internal string FSSL_CACert;
		internal string FSSL_Cert;
		internal string FSSL_Key;
		internal string FSSL_CipherList;
		internal bool FUseUnicode;
		internal string FCharset;
		internal string FSchema;
		internal bool FMultipleSchema;
		/// <summary>
		/// Schema names from the last SetCurrentSchema call; GetSchemaNamesForSQL builds SQL
		/// fragments from them in this order.
		/// </summary>
		internal string[] FSchemas;
		/// <summary>
		/// Lazily filled by GetCachedSchema; SetCurrentSchema and Disconnect clear it so it is read
		/// again.
		/// </summary>
		internal string FCachedSchema;
		internal bool FEnablePgTimeStamps;
		internal bool FIntervalAsString;
		internal bool FEnableGeometrics;
		internal bool FEnableComposites;
		/// <summary>
		/// Created in ConnectProtocol and freed by Disconnect only when FNativeConnection is set;
		/// an AssignConnect copy shares it without owning it.
		/// </summary>
		internal TPgSQLProtocol FProtocol;
		internal TPgSQLCommand FCommand;
		internal TPgSQLTypes FTypes;
		internal TPgSQLConnection FFetchConnection;
		internal TPgSQLConnection FAuxConnection;
		internal TPgSQLNotificationsHandler FNotificationsHandler;
		internal bool FInTransaction;
		internal bool FIntegerDateTimes;
		internal bool FByteaOutputAsHex;
		/// <summary>
		/// Counts open PrepareFetchConnection calls not yet matched by ReleaseFetchConnection; the
		/// first starts and the last rolls back the fetch connection's internal transaction.
		/// </summary>
		internal int FFetchConCount;
		internal TPgProtocolNoticeEvent FOnNotice;
		internal TPgSQLNotificationEvent FOnNotification;

		/// <summary>
		/// Returns a new EPgError and leaves E as it is. With FUseUnicode, each text field is
		/// turned into ANSI bytes and read as UTF-8, because the server sent UTF-8. Severity, code,
		/// position and line number are copied unchanged.
		/// </summary>
		internal EPgError DecodeError(EPgError E)
		{
			EPgError a;
			string b, c, e, f, i, j;
			if (this.FUseUnicode)
			{
				AnsiString l;
				l.Data = Borland.Delphi.Units.System.ToAnsiText(E.Message);
				b = CRFunctions.Utf8Decode(l);
				AnsiString m;
				m.Data = Borland.Delphi.Units.System.ToAnsiText(E.DetailMsg);
				c = CRFunctions.Utf8Decode(m);
				AnsiString n;
				n.Data = Borland.Delphi.Units.System.ToAnsiText(E.Hint);
				e = CRFunctions.Utf8Decode(n);
				AnsiString p;
				p.Data = Borland.Delphi.Units.System.ToAnsiText(E.CallStack);
				f = CRFunctions.Utf8Decode(p);
				AnsiString q;
				q.Data = Borland.Delphi.Units.System.ToAnsiText(E.FileName);
				i = CRFunctions.Utf8Decode(q);
				AnsiString r;
				r.Data = Borland.Delphi.Units.System.ToAnsiText(E.ProcedureName);
				j = CRFunctions.Utf8Decode(r);
			}
			else
			{
				b = E.Message;
				c = E.DetailMsg;
				e = E.Hint;
				f = E.CallStack;
				i = E.FileName;
				j = E.ProcedureName;
			}
			a = new EPgError(E.Severity, E.ErrorCode, b, c, e, f, i, j, E.Position, E.LineNumber);
			return a;
		}

		/// <summary>
		/// Decodes E, tags it with the component and offers it to DoError with the flag set to
		/// true. If the flag is still true, the decoded error is thrown and not freed. If a handler
		/// cleared it, the decoded error is freed and SysUtils.Abort raises a silent exception, so
		/// the caller still stops.
		/// </summary>
		internal void ProcessInternalException(EPgError E, object Component)
		{
			EPgError a = this.DecodeError(E);
			a.Component = Component as System.ComponentModel.Component;
			bool b;
			try
			{
				// E now points at the decoded copy, which is the object DoError sees and the one
				// thrown below.
				E = a;
				b = true;
				this.DoError(E, ref b);
				if (b)
				{
					// Nulling a keeps the finally block from freeing the exception that is about
					// to be thrown.
					a = null;
				}
			}
			finally
			{
				if (a != null)
				{
					a.Free();
				}
			}
			if (b)
			{
				throw E;
			}
			SysUtils.Abort();
		}

		/// <summary>
		/// Every call must be matched by ReleaseFetchConnection. The fetch connection is created
		/// once, copies this connection's settings through Assign and connects if it is closed.
		/// Only the first nested call opens its transaction.
		/// </summary>
		internal void PrepareFetchConnection()
		{
			if (this.FFetchConnection == null)
			{
				this.FFetchConnection = new TPgSQLConnection();
			}
			if (!this.FFetchConnection.FConnected)
			{
				this.FFetchConnection.Assign(this);
				this.FFetchConnection.Connect("");
			}
			this.FFetchConCount = this.FFetchConCount + 1;
			if (this.FFetchConCount == 1)
			{
				this.FFetchConnection.GetInternalTransaction().StartTransaction();
			}
		}

		/// <summary>
		/// Rolls back when the count returns to zero. The connection itself stays open for reuse
		/// until Disconnect.
		/// </summary>
		internal void ReleaseFetchConnection()
		{
			this.FFetchConCount = this.FFetchConCount - 1;
			if (this.FFetchConCount == 0)
			{
				this.FFetchConnection.GetInternalTransaction().Rollback();
			}
		}

		/// <summary>
		/// Keeps a second connection with the same settings, created and connected on demand.
		/// Unlike the fetch connection, it has no use count or transaction here.
		/// </summary>
		internal void CheckAuxConnection()
		{
			if (this.FAuxConnection == null)
			{
				this.FAuxConnection = new TPgSQLConnection();
			}
			if (!this.FAuxConnection.FConnected)
			{
				this.FAuxConnection.Assign(this);
				this.FAuxConnection.Connect("");
			}
		}

		/// <summary>
		/// Reads the server's current client_encoding and sends SET client_encoding only when it
		/// differs from what is wanted. Example: FUseUnicode is off, FCharset is "win1251" and the
		/// server reports "WIN1251". Both upper-case to the same text, so no command runs.
		/// </summary>
		internal void SetClientEncoding()
		{
			string a;
			AnsiString b, c, e;
			a = "";
			TPgSQLProtocol i;
			i = this.FProtocol;
			e.Data = new byte[]
			{
				(byte)'c',
				(byte)'l',
				(byte)'i',
				(byte)'e',
				(byte)'n',
				(byte)'t',
				(byte)'_',
				(byte)'e',
				(byte)'n',
				(byte)'c',
				(byte)'o',
				(byte)'d',
				(byte)'i',
				(byte)'n',
				(byte)'g'
			};
			c = i.GetServerParameter(e);
			b.Data = Borland.Delphi.Units.System.ToAnsiText(MemUtils.AnsiUpperCase(Borland.Delphi.Units.System.FromAnsiText(c.Data)));
			if (this.FUseUnicode)
			{
				// Servers from 8.1 on are asked for UTF8, and older ones for UNICODE.
				if (this.VersionIsEqualOrHigher(8, 1))
				{
					if (string.CompareOrdinal(Borland.Delphi.Units.System.FromAnsiText(b.Data), "UTF8") != 0)
					{
						a = "SET client_encoding='UTF8'";
					}
				}
				else if (string.CompareOrdinal(Borland.Delphi.Units.System.FromAnsiText(b.Data), "UNICODE") != 0)
				{
					a = "SET client_encoding='UNICODE'";
				}
			}
			else if (!string.IsNullOrEmpty(this.FCharset) && string.CompareOrdinal(MemUtils.AnsiUpperCase(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(this.FCharset))), Borland.Delphi.Units.System.FromAnsiText(b.Data)) != 0)
			{
				string j2;
				j2 = "SET client_encoding='%s'";
				// Single quotes in the charset name are doubled so the value stays inside the
				// quoted literal.
				object[] Format_Args = new object[] { this.FCharset.Replace("'", "''") };
				a = CRFunctions._Format(j2, Format_Args);
			}
			if (!string.IsNullOrEmpty(a))
			{
				this.ExecCommand(a);
			}
		}

		/// <summary>
		/// Before 8.0 the flag is false without a query. Otherwise it runs "show
		/// integer_datetimes", and the flag is true only when the value in lower case is "on". An
		/// empty result leaves it false.
		/// </summary>
		internal void GetIntegerDateTimes()
		{
			TPgSQLRecordSet a;
			if (!this.VersionIsEqualOrHigher(8, 0))
			{
				this.FIntegerDateTimes = false;
				return;
			}
			a = new TPgSQLRecordSet();
			try
			{
				a.SetConnection(this);
				a.SetProp(1009, true);
				a.SetSQL("show integer_datetimes");
				((TCRRecordSet)a).Open();
				IntPtr b;
				a.AllocRecBuf(out b);
				try
				{
					((TCRRecordSet)a).GetNextRecord(b);
					if (a.Eof)
					{
						this.FIntegerDateTimes = false;
					}
					else
					{
						object c;
						a.GetFieldAsVariant(1, b, out c);
						this.FIntegerDateTimes = string.CompareOrdinal(SysUtils.AnsiLowerCase(Variants.VarToStr(c)), "on") == 0;
					}
				}
				finally
				{
					// The record buffer is freed even if reading fails, before the record set
					// itself is freed by the outer finally.
					a.FreeRecBuf(b);
				}
				((TCRRecordSet)a).Close();
			}
			finally
			{
				a.Free();
			}
		}

		/// <summary>
		/// Same pattern as GetIntegerDateTimes. The query needs 9.0 or later, and the flag is set
		/// only when bytea_output reads "hex".
		/// </summary>
		internal void GetByteaOutput()
		{
			TPgSQLRecordSet a;
			if (!this.VersionIsEqualOrHigher(9, 0))
			{
				this.FByteaOutputAsHex = false;
				return;
			}
			a = new TPgSQLRecordSet();
			try
			{
				a.SetConnection(this);
				a.SetProp(1009, true);
				a.SetSQL("show bytea_output");
				((TCRRecordSet)a).Open();
				IntPtr b;
				a.AllocRecBuf(out b);
				try
				{
					((TCRRecordSet)a).GetNextRecord(b);
					if (a.Eof)
					{
						this.FByteaOutputAsHex = false;
					}
					else
					{
						object c;
						a.GetFieldAsVariant(1, b, out c);
						this.FByteaOutputAsHex = string.CompareOrdinal(SysUtils.AnsiLowerCase(Variants.VarToStr(c)), "hex") == 0;
					}
				}
				finally
				{
					a.FreeRecBuf(b);
				}
				((TCRRecordSet)a).Close();
			}
			finally
			{
				a.Free();
			}
		}

		/// <summary>
		/// Does nothing when no handler is set. The decoded copies go into a new list that is freed
		/// as soon as the handler returns, so the handler must not keep the list.
		/// </summary>
		internal void DoOnNotice(TPgErrors Errors)
		{
			int a, b;
			TPgErrors c;
			if (this.FOnNotice != null)
			{
				c = new TPgErrors();
				try
				{
					a = Errors.Count - 1;
					for (b = 0; b <= a; b++)
					{
						c.Add(this.DecodeError(Errors[b]));
					}
					this.FOnNotice(c);
				}
				finally
				{
					c.Free();
				}
			}
		}

		/// <summary>
		/// Name and message are UTF-8 decoded only with FUseUnicode; otherwise the bytes are read
		/// as ANSI text.
		/// </summary>
		internal void DoOnNotification([In] AnsiString Name, [In] int PID, [In] AnsiString Message)
		{
			string a, b;
			if (this.FOnNotification != null)
			{
				if (this.FUseUnicode)
				{
					a = CRFunctions.Utf8Decode(Name);
					b = CRFunctions.Utf8Decode(Message);
					this.FOnNotification(a, PID, b);
				}
				else
				{
					this.FOnNotification(Borland.Delphi.Units.System.FromAnsiText(Name.Data), PID, Borland.Delphi.Units.System.FromAnsiText(Message.Data));
				}
			}
		}

		/// <summary>
		/// Joins FSchemas, each quoted by PgSQLInfo.Quote, with ListDelimiters[Flag] between them.
		/// Flag 0 gives the plain list. Flag 1 gives CASE branches that map each schema to its
		/// position. Example: schemas s1 and s2 with Flag 1 give "WHEN 's1' THEN 0", the delimiter,
		/// then "WHEN 's2' THEN 1". Empty or null FSchemas gives "".
		/// </summary>
		internal string GetSchemaNamesForSQL(int Flag)
		{
			int a, b;
			string c = "";
			a = (((this.FSchemas != null) ? (this.FSchemas.Length) : 0)) - 1;
			for (b = 0; b <= a; b++)
			{
				if (!string.IsNullOrEmpty(c))
				{
					c = c + PgClassesConsts.ListDelimiters[Flag];
				}
				string e = Units.PgClassesUni.PgSQLInfo.Quote(this.FSchemas[b], '\'', '\'');
				switch (Flag)
				{
					case 0:
						c += e;
						break;
					case 1:
						c = c + "WHEN " + e + " THEN " + SysUtils.IntToStr(b);
						break;
				}
			}
			return c;
		}

		protected internal new bool EnableBCD
		{
			get
			{
				bool a = base.EnableBCD;
				return a;
			}
			set
			{
				base.EnableBCD = value;
			}
		}

		protected internal new bool EnableFMTBCD
		{
			get
			{
				bool a = base.EnableFMTBCD;
				return a;
			}
			set
			{
				base.EnableFMTBCD = value;
			}
		}

		/// <summary>
		/// Protocol 3.0 is the default until SetProp code 1017 changes it.
		/// </summary>
		public TPgSQLConnection()
		{
			this.FProtocolVersion = TProtocolVersion.pv30;
			this.FTypes = new TPgSQLTypes(this);
		}

		/// <summary>
		/// Disconnect runs first, so the protocol is closed before the command, types and helper
		/// connections are freed. FSchemas is left as an empty array.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				this.Disconnect();
				this.FCommand?.Free();
				this.FTypes?.Free();
				this.FFetchConnection?.Free();
				this.FAuxConnection?.Free();
				this.FNotificationsHandler?.Free();
				TPgSQLConnection a;
				string[] b, c;
				int Length;
				a = this;
				c = a.FSchemas;
				b = new string[0];
				if (c != null)
				{
					Length = c.Length;
					if (Length > 0)
					{
						Length = 0;
					}
					if (Length > 0)
					{
						Array.Copy(c, b, Length);
					}
				}
				a.FSchemas = b;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public override TCRCommand.CommandClass GetCommandClass()
		{
			TCRCommand.CommandClass a = TPgSQLCommand.CommandFactory.Instance;
			return a;
		}

		public override TCRTransaction.TransactionClass GetTransactionClass()
		{
			TCRTransaction.TransactionClass a = TPgSQLTransaction.TransactionFactory.Instance;
			return a;
		}

		/// <summary>
		/// Sets a connection option by the codes GetProp and TPgConnectionParameters use.
		/// </summary>
		public override bool SetProp(int Prop, [Variant] object Value)
		{
			// Unknown codes go to the base class, whose result is returned; every code handled
			// here returns true. Codes 1017 and 1018 need a boxed value of the matching enum,
			// because a direct cast is used.
			switch (Prop)
			{
				case 38: this.FDatabase = Convert.ToString(Value); break;
				case 39: this.FPort = Convert.ToInt32(Value); break;
				case 1001: this.FSchema = Convert.ToString(Value); break;
				case 1002: this.FUseUnicode = Convert.ToBoolean(Value); break;
				case 1003: this.FCharset = Convert.ToString(Value); break;
				case 1004: this.FConnectionTimeout = Convert.ToInt32(Value); break;
				case 1005: this.FEnablePgTimeStamps = Convert.ToBoolean(Value); break;
				case 1006: this.FIntervalAsString = Convert.ToBoolean(Value); break;
				case 1007: this.FEnableGeometrics = Convert.ToBoolean(Value); break;
				case 1008: this.FEnableComposites = Convert.ToBoolean(Value); break;
				case 1017: this.FProtocolVersion = (TProtocolVersion)Value; break;
				case 1018: this.FSSL_Mode = (TSSLMode)Value; break;
				case 1019: this.FSSL_CACert = Convert.ToString(Value); break;
				case 1020: this.FSSL_Cert = Convert.ToString(Value); break;
				case 1021: this.FSSL_Key = Convert.ToString(Value); break;
				case 1022: this.FSSL_CipherList = Convert.ToString(Value); break;
				case 1029: this.FApplicationName = Convert.ToString(Value); break;
				default: return base.SetProp(Prop, Value);
			}
			return true;
		}

		public override bool GetProp(int Prop, [Variant] out object Value)
		{
			bool a = true;
			// Only a subset of the SetProp codes is answered here. Port, charset, timeout, SSL and
			// application name fall through to the base class.
			switch (Prop)
			{
				case 38:
					Value = this.FDatabase;
					break;
				case 1001:
					Value = this.FSchema;
					break;
				case 1002:
					Value = this.FUseUnicode;
					break;
				case 1005:
					Value = this.FEnablePgTimeStamps;
					break;
				case 1006:
					Value = this.FIntervalAsString;
					break;
				case 1007:
					Value = this.FEnableGeometrics;
					break;
				case 1008:
					Value = this.FEnableComposites;
					break;
				case 1017:
					Value = this.FProtocolVersion;
					break;
				default:
					a = base.GetProp(Prop, out Value);
					break;
			}
			return a;
		}

		/// <summary>
		/// Once marked invalid, the connection stays invalid. Otherwise a ping is sent, and any
		/// exception from it marks the connection invalid and is swallowed.
		/// </summary>
		public override bool CheckIsValid()
		{
			bool a;
			if (!this.FIsValid)
			{
				a = false;
			}
			else
			{
				try
				{
					this.FProtocol.Ping(true);
				}
				catch (Exception E)
				{
					this.FIsValid = false;
				}
				a = this.FIsValid;
			}
			return a;
		}

		/// <summary>
		/// Clears the event handlers so the next user of the pooled connection does not receive the
		/// previous owner's callbacks.
		/// </summary>
		public override void ReturnToPool()
		{
			base.ReturnToPool();
			this.FOnNotice = null;
			this.FOnNotification = null;
		}

		public override void Connect([In] string ConnectString)
		{
			if (!this.FConnected)
			{
				try
				{
					// Only pv20 and pv30 have protocol classes; any other value fails an
					// assertion.
					switch (this.FProtocolVersion)
					{
						case TProtocolVersion.pv20:
							TPgSQLConnection.ConnectProtocol(this, TPgSQLProtocol20.ProtocolV20Meta.Instance, false);
							break;
						case TProtocolVersion.pv30:
							TPgSQLConnection.ConnectProtocol(this, TPgSQLProtocol30.ProtocolV30Meta.Instance, false);
							break;
						default:
							Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 4123);
							break;
					}
					// FConnected must be set before the setup below, because SetCurrentSchema
					// refuses a closed connection and the setup queries go through this
					// connection.
					this.FConnected = true;
					this.FNativeConnection = true;
					// Protocol notices and notifications are routed through DoOnNotice and
					// DoOnNotification, so they reach user handlers already decoded.
					this.FProtocol.set_OnNotice(new TPgProtocolNoticeEvent(this.DoOnNotice));
					this.FProtocol.set_OnNotification(new TPgProtocolNotificationEvent(this.DoOnNotification));
					this.SetClientEncoding();
					this.GetIntegerDateTimes();
					this.GetByteaOutput();
					if (!string.IsNullOrEmpty(this.FSchema))
					{
						this.SetCurrentSchema(this.FSchema);
					}
					base.Connect(ConnectString);
				}
				catch (EFailOver Ex)
				{
				}
				catch (Exception Ex)
				{
					// On any other failure the half-open connection is torn down. Errors from that
					// teardown are ignored so the original exception is the one rethrown.
					try
					{
						this.Disconnect();
					}
					catch (Exception E)
					{
					}
					throw;
				}
			}
		}

		public override void Disconnect()
		{
			if (this.FConnected)
			{
				// Clearing the cached schema makes GetCachedSchema query again after a reconnect.
				this.FCachedSchema = "";
				this.FConnected = false;
				if (this.FNativeConnection)
				{
					try
					{
						this.FProtocol.Disconnect();
					}
					finally
					{
						// The protocol is freed and nulled even when its own Disconnect throws.
						this.FProtocol.Free();
						this.FProtocol = null;
					}
				}
				// Helper connections are closed but kept, so PrepareFetchConnection and
				// CheckAuxConnection can reconnect them later.
				if (this.FFetchConnection != null)
				{
					this.FFetchConnection.Disconnect();
				}
				if (this.FAuxConnection != null)
				{
					this.FAuxConnection.Disconnect();
				}
			}
		}

		/// <summary>
		/// Source must be a TPgSQLConnection; any other type makes the "as" cast yield null, and
		/// the first field read throws. Only settings are copied, not connection state.
		/// </summary>
		public override void Assign(TCRConnection Source)
		{
			TPgSQLConnection a;
			base.Assign(Source);
			a = Source as TPgSQLConnection;
			this.FDatabase = a.FDatabase;
			this.FPort = a.FPort;
			this.FProtocolVersion = a.FProtocolVersion;
			this.FConnectionTimeout = a.FConnectionTimeout;
			this.FSSL_Mode = a.FSSL_Mode;
			this.FSSL_CACert = a.FSSL_CACert;
			this.FSSL_Cert = a.FSSL_Cert;
			this.FSSL_Key = a.FSSL_Key;
			this.FSSL_CipherList = a.FSSL_CipherList;
			this.FUseUnicode = a.FUseUnicode;
			this.FCharset = a.FCharset;
			this.FSchema = a.FSchema;
			this.FEnablePgTimeStamps = a.FEnablePgTimeStamps;
			this.FIntervalAsString = a.FIntervalAsString;
			this.FEnableGeometrics = a.FEnableGeometrics;
			this.FEnableComposites = a.FEnableComposites;
		}

		/// <summary>
		/// Makes this instance a non-owning view of Source's open session: it shares the protocol
		/// and internal transaction. Because FNativeConnection is false, Disconnect here will not
		/// close or free the shared protocol.
		/// </summary>
		public override void AssignConnect(TCRConnection Source)
		{
			TPgSQLConnection a;
			if (!object.Equals(Source, this))
			{
				this.Disconnect();
				if (Source != null)
				{
					a = Source as TPgSQLConnection;
					this.Assign(a);
					this.FProtocol = a.FProtocol;
					this.FInternalTransaction.AssignConnect(a.FInternalTransaction);
					this.FConnected = true;
					this.FNativeConnection = false;
				}
			}
		}

		public override string GetServerVersion()
		{
			string ServerVersion;
			ServerVersion = Borland.Delphi.Units.System.FromAnsiText(this.FProtocol.ServerVersion.Data);
			return ServerVersion;
		}

		public override string GetServerVersionFull()
		{
			string ServerVersionFull;
			ServerVersionFull = Borland.Delphi.Units.System.FromAnsiText(this.FProtocol.ServerVersionFull.Data);
			return ServerVersionFull;
		}

		public override string GetClientVersion()
		{
			string ClientVersion;
			ClientVersion = "8.0 Direct";
			return ClientVersion;
		}

		/// <summary>
		/// Returns 0 while disconnected, like GetMinorServerVersion, so version checks then fail
		/// for any positive major version.
		/// </summary>
		public int GetMajorServerVersion()
		{
			int MajorServerVersion;
			if (this.GetConnected())
			{
				MajorServerVersion = this.FProtocol.MajorServerVersion;
			}
			else
			{
				MajorServerVersion = 0;
			}
			return MajorServerVersion;
		}

		public int GetMinorServerVersion()
		{
			int MinorServerVersion;
			if (this.GetConnected())
			{
				MinorServerVersion = this.FProtocol.MinorServerVersion;
			}
			else
			{
				MinorServerVersion = 0;
			}
			return MinorServerVersion;
		}

		/// <summary>
		/// True when the server version is at least MajorVer.MinorVer. Example: server 9.1 checked
		/// against (9, 0): the major equals 9 and the minor 1 is not below 0, so the result is
		/// true. Server 8.4 against (9, 0): 8 is at most 9 and differs from 9, so the result is
		/// false.
		/// </summary>
		public bool VersionIsEqualOrHigher(int MajorVer, int MinorVer)
		{
			bool VersionIsEqualOrHigher;
			int b;
			if (this.GetMajorServerVersion() <= MajorVer && (this.GetMajorServerVersion() != MajorVer || this.GetMinorServerVersion() < MinorVer))
			{
				b = 0;
			}
			else
			{
				b = 1;
			}
			VersionIsEqualOrHigher = b != 0;
			return VersionIsEqualOrHigher;
		}

		/// <summary>
		/// Requires an open protocol; with none, an assertion fails before the call.
		/// </summary>
		public int GetProcessID()
		{
			int ProcessID;
			if (this.FProtocol == null)
			{
				Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 4279);
			}
			ProcessID = this.FProtocol.GetBackendPID();
			return ProcessID;
		}

		public TProtocolVersion GetProtocolVersion()
		{
			TProtocolVersion ProtocolVersion;
			ProtocolVersion = this.FProtocolVersion;
			return ProtocolVersion;
		}

		public TPgSQLProtocol GetProtocol()
		{
			TPgSQLProtocol Protocol;
			Protocol = this.FProtocol;
			return Protocol;
		}

		public TPgSQLTypes GetTypes()
		{
			TPgSQLTypes Types;
			Types = this.FTypes;
			return Types;
		}

		/// <summary>
		/// Uses the shared command from GetCommand and reads the schema from an output parameter
		/// added for this query.
		/// </summary>
		public string GetCurrentSchema()
		{
			TPgSQLCommand a;
			string CurrentSchema;
			if (!this.FConnected)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}
			a = this.GetCommand();
			a.SQL = "SELECT CURRENT_SCHEMA()";
			a.AddParam().SetParamType(TParamDirection.pdOutput);
			a.Execute(1);
			CurrentSchema = Variants.VarToStr(a.Params[0].Value);
			return CurrentSchema;
		}

		public void SetCurrentSchema(string Value)
		{
			TPgSQLConnection a;
			string[] b, c;
			int Length;
			if (!this.FConnected)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}
			// An empty value resets the path to "public". FSchemas is cut to one element holding
			// that name.
			if (string.IsNullOrEmpty(Value))
			{
				Value = "public";
				a = this;
				c = a.FSchemas;
				b = new string[1];
				if (c != null)
				{
					Length = c.Length;
					if (Length > 1)
					{
						Length = 1;
					}
					if (Length > 0)
					{
						Array.Copy(c, b, Length);
					}
				}
				a.FSchemas = b;
				this.FSchemas[0] = Value;
			}
			else
			{
				// Non-empty input is quoted where needed, and FSchemas is refilled with the
				// separate names through the ref argument.
				Value = Units.PgClassesUni.PgSQLInfo.QuoteSchemasIfNeed(Value, ref this.FSchemas);
			}
			this.ExecCommand("SET search_path TO " + Value);
			// FSchema keeps the quoted text actually sent. FMultipleSchema is set when more than
			// one schema is on the path.
			this.FSchema = Value;
			this.FCachedSchema = "";
			this.FMultipleSchema = ((this.FSchemas != null) ? (this.FSchemas.Length) : 0) > 1;
		}

		/// <summary>
		/// Prefers the schema set by SetCurrentSchema and otherwise asks the server once. The value
		/// is kept until SetCurrentSchema or Disconnect clears it.
		/// </summary>
		public string GetCachedSchema()
		{
			if (string.IsNullOrEmpty(this.FCachedSchema))
			{
				if (!string.IsNullOrEmpty(this.FSchema))
				{
					this.FCachedSchema = this.FSchema;
				}
				else
				{
					this.FCachedSchema = this.GetCurrentSchema();
				}
			}
			string CachedSchema;
			CachedSchema = this.FCachedSchema;
			return CachedSchema;
		}

		public bool GetInTransaction()
		{
			bool InTransaction;
			InTransaction = this.FInTransaction;
			return InTransaction;
		}

		public TPgSQLNotificationsHandler GetNotificationsHandler()
		{
			TPgSQLNotificationsHandler NotificationsHandler;
			if (this.FNotificationsHandler == null)
			{
				this.FNotificationsHandler = new TPgSQLNotificationsHandler(this);
			}
			NotificationsHandler = this.FNotificationsHandler;
			return NotificationsHandler;
		}

		public override bool CanChangeDatabase()
		{
			bool CanChangeDatabase;
			CanChangeDatabase = false;
			return CanChangeDatabase;
		}

		public TPgSQLCommand CreateCommand()
		{
			TPgSQLCommand CreateCommand;
			CreateCommand = new TPgSQLCommand();
			CreateCommand.SetConnection(this);
			CreateCommand.SetProp(1009, true);
			return CreateCommand;
		}

		/// <summary>
		/// One command is created on first use and then reused by ExecCommand and GetCurrentSchema,
		/// so each call replaces its SQL.
		/// </summary>
		public TPgSQLCommand GetCommand()
		{
			TPgSQLCommand GetCommand;
			if (this.FCommand == null)
			{
				this.FCommand = this.CreateCommand();
			}
			GetCommand = this.FCommand;
			return GetCommand;
		}

		public void ExecCommand([In] string SQL)
		{
			TPgSQLCommand a;
			a = this.GetCommand();
			a.SetSQL(SQL);
			a.Execute(1);
		}

		/// <summary>
		/// Asks the server to cancel the running statement; it does nothing while no protocol
		/// exists.
		/// </summary>
		public void BreakExec()
		{
			if (this.FProtocol != null)
			{
				this.FProtocol.RequestCancel();
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TPgProtocolNoticeEvent get_OnNotice()
		{
			TPgProtocolNoticeEvent OnNotice;
			OnNotice = this.FOnNotice;
			return OnNotice;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNotice(TPgProtocolNoticeEvent Value)
		{
			this.FOnNotice = Value;
		}

		/// <summary>
		/// The event holds a single handler: add replaces any earlier one, and remove clears it
		/// only if the same delegate is given. The accessors lock on this instance.
		/// </summary>
		[Browsable(false)]
		public event TPgProtocolNoticeEvent OnNotice
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnNotice(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnNotice() == (object)value)
				{
					this.set_OnNotice(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TPgSQLNotificationEvent get_OnNotification()
		{
			TPgSQLNotificationEvent OnNotification;
			OnNotification = this.FOnNotification;
			return OnNotification;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNotification(TPgSQLNotificationEvent Value)
		{
			this.FOnNotification = Value;
		}

		/// <summary>
		/// Same single-handler behaviour as OnNotice: add replaces the handler, and remove clears
		/// it only on a match.
		/// </summary>
		[Browsable(false)]
		public event TPgSQLNotificationEvent OnNotification
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnNotification(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_OnNotification() == (object)value)
				{
					this.set_OnNotification(null);
				}
			}
		}

		/// <summary>
		/// Creates a protocol of the requested class, applies SSL options and connects with UTF-8
		/// encoded database, user, password and application name. On failure the protocol is freed
		/// and nulled. An EPgError goes through ProcessInternalException unless SuppressError is
		/// set, and other exceptions are rethrown.
		/// </summary>
		private static void ConnectProtocol([In] TPgSQLConnection Self, TPgSQLProtocol.ProtocolMeta ProtocolClass, bool SuppressError)
		{
			Self.FProtocol = ProtocolClass.CreateInstance() as TPgSQLProtocol;
			int Port;
			Exception E;
			try
			{
				TPgSQLProtocol a;
				Self.FProtocol.SetSSLOptions((_TSSLMode)Self.FSSL_Mode, Self.IOHandler, Self.FSSL_CACert, Self.FSSL_Cert, Self.FSSL_Key, Self.FSSL_CipherList);
				Port = Self.FPort;
				if (Port == 0)
				{
					// Port 0 means unset and becomes 5432, the standard PostgreSQL port.
					Port = 5432;
				}
				AnsiString Database;
				AnsiString UserName;
				AnsiString Password;
				AnsiString ApplicationName;
				Database = CRFunctions.Utf8Encode(Self.FDatabase);
				UserName = CRFunctions.Utf8Encode(Self.FUsername);
				Password = CRFunctions.Utf8Encode(Self.FPassword);
				ApplicationName = CRFunctions.Utf8Encode(Self.FApplicationName);
				a = Self.FProtocol;
				AnsiString Server;
				Server.Data = Borland.Delphi.Units.System.ToAnsiText(Self.FServer);
				a.Connect(Server, Port, Self.FConnectionTimeout, Database, UserName, Password, ApplicationName);
			}
			catch (Exception Ex)
			{
				E = Ex;
				Self.FProtocol.Free();
				Self.FProtocol = null;
				if (E is EPgError)
				{
					if (!SuppressError)
					{
						Self.ProcessInternalException(E as EPgError, Self.Component);
					}
				}
				else
				{
					throw;
				}
			}
		}
	}

}
