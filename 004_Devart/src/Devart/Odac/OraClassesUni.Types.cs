// Members of the OraClassesUni classes that their callers and bases need and no file held.
using System;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class OraCommand
	{
		/// <summary>Runs the statement Iters times; the end of the run is reported either way.</summary>
		public override void Execute(int Iters = 1)
		{
			// The count is stored before the run because the execution path reads it. Exec in the
			// engine passes it to OCIStmtExecute as the iteration count for statements other than
			// queries; a query is opened with zero.
			FIterCount = Iters;
			// The flag is raised before the run so that BreakExec, called from another thread,
			// sees a running statement and cancels it through InternalCancel.
			FExecuting = true;
			try
			{
				DoExecute();
			}
			catch (Exception E)
			{
				// EndExecute gets the exception, and "throw;" then rethrows it with its original
				// stack. The end of the run is reported whether it fails or succeeds (null at the
				// normal end).
				EndExecute(E);
				throw;
			}
			EndExecute(null);
		}
	}

	/// <summary>
	/// The work a MethodDescThread runs: no arguments, no result.
	/// </summary>
	public delegate void TRunMethod();

	/// <summary>
	/// Receives the exception the run raised, or null when the run ended normally.
	/// </summary>
	public delegate void TEndMethod(Exception E);

	/// <summary>One NLS setting of a session (TOCIConnection.FNlsParams, indexed by TNlsParamType).</summary>
	public class TNlsSessionParameter
	{
		/// <summary>
		/// Name is fixed by the initializer of OraConnection.FNlsParams; Value stays empty until a
		/// setting such as property 1006 writes it.
		/// </summary>
		public string Name = "";
		public string Value = "";
	}

	/// <summary>A method to run on a thread of its own and the method told how it ended.</summary>
	public partial class TMethodDesc
	{
		/// <summary>
		/// RunMethod is called unconditionally by MethodDescThread.Execute. EndMethod may be null,
		/// and then the outcome of the run is not passed on.
		/// </summary>
		public TRunMethod RunMethod;
		public TEndMethod EndMethod;
	}

	/// <summary>Runs a method description on its own thread, then hands its end method any exception the run raised.</summary>
	internal partial class MethodDescThread
	{
		/// <summary>
		/// Assigned in the constructor before the thread can start, and read by Execute on the new
		/// thread.
		/// </summary>
		protected internal TMethodDesc FMethodDesc;

		/// <summary>
		/// RunThread creates the thread suspended and resumes it afterwards, so FMethodDesc is
		/// already set when Execute begins.
		/// </summary>
		public MethodDescThread(TMethodDesc MethodDesc, bool CreateSuspended) : base(CreateSuspended)
		{
			FMethodDesc = MethodDesc;
		}

		/// <summary>
		/// Runs on the new thread. Any exception from RunMethod is caught here rather than leaving
		/// the thread, and is handed to EndMethod after the run.
		/// </summary>
		protected internal override void Execute()
		{
			Exception error = null;
			try
			{
				FMethodDesc.RunMethod();
			}
			catch (Exception E)
			{
				error = E;
			}
			// With no end method, the exception caught above is only held in the local variable
			// and goes no further.
			if (FMethodDesc.EndMethod != null)
				FMethodDesc.EndMethod(error);
		}
	}

	// The OraClassesUni names of the method description and its thread.
	public partial class MethodDesc2 : TMethodDesc
	{
	}

	internal partial class MethodThread : MethodDescThread
	{
		/// <summary>
		/// Only forwards to the base. A MethodDesc2 is a TMethodDesc, so the base stores it as is.
		/// </summary>
		public MethodThread(MethodDesc2 MethodDesc, bool CreateSuspended) : base(MethodDesc, CreateSuspended)
		{
		}
	}

	/// <summary>
	/// A session on an Oracle server through OCI: an environment, an error handle and a service
	/// context opened with OCILogon, plus the session settings the commands and record sets read.
	/// </summary>
	public partial class OraConnection
	{
		protected internal bool FUseUnicode;
		protected internal bool FUnicodeEnv;
		/// <summary>
		/// Enabled by default, unlike the other Enable flags, which start false.
		/// </summary>
		protected internal bool FEnableIntegers = true;
		protected internal bool FEnableLargeint;
		protected internal bool FEnableNumbers;
		protected internal bool FEnableSQLTimeStamp;
		protected internal bool FEnableWideOraClob = true;
		protected internal bool FIntervalAsString;
		protected internal bool FThreadSafety = true;
		protected internal bool FDisconnectedMode;
		/// <summary>
		/// Set through property 1009; defaults to 1.
		/// </summary>
		protected internal int FCharLength = 1;
		/// <summary>
		/// Default precisions, overwritten by properties 1050, 1024, 1051 and 1025 for the
		/// smallint, integer, large-int and float values.
		/// </summary>
		protected internal int FSmallintPrecision = 4;
		protected internal int FIntegerPrecision = 9;
		protected internal int FLargeIntPrecision = 18;
		protected internal int FFloatPrecision = 15;
		/// <summary>
		/// Changed only in pairs, by property 1052 through GetPrecAndScale, which fills both fields
		/// from one string.
		/// </summary>
		protected internal int FBCDPrecision = 14;
		protected internal int FBCDScale = 4;
		/// <summary>
		/// Changed only in pairs, by property 1053, in the same way as the BCD pair.
		/// </summary>
		protected internal int FFmtBCDPrecision = 38;
		protected internal int FFmtBCDScale = 38;
		protected internal int FLastError;
		/// <summary>
		/// Empty means GetCachedSchema falls back to the upper-cased user name.
		/// </summary>
		protected internal string FCachedSchema = "";
		/// <summary>
		/// OCI80 unless property 1046 is set true, which selects OCI73.
		/// </summary>
		protected internal OciCallStyle FOCICallStyle = OciCallStyle.OCI80;
		/// <summary>
		/// Indexed by TNlsParamType, so the order of these three entries must match that
		/// enumeration. SetProp 1006 writes the Value of the nlsDateFormat entry.
		/// </summary>
		protected internal TNlsSessionParameter[] FNlsParams = { new TNlsSessionParameter { Name = "NLS_DATE_FORMAT" }, new TNlsSessionParameter { Name = "NLS_TIMESTAMP_FORMAT" }, new TNlsSessionParameter { Name = "NLS_TIMESTAMP_TZ_FORMAT" } };
		/// <summary>
		/// Copied from the shared OraCall.hOCIEnv by Connect and SetSvcCtx, not allocated per
		/// connection.
		/// </summary>
		public IntPtr hOCIEnv;
		/// <summary>
		/// Zero while no session is open. Logon and SetSvcCtx set it, and Disconnect clears it.
		/// </summary>
		public IntPtr hSvcCtx;
		public OraConnection ProxyConnection;

		/// <summary>
		/// ExecSQL creates its commands through this prototype's CreateInstance.
		/// </summary>
		public override TCRCommand.CommandClass GetCommandClass()
		{
			return OraCommand.OraCommandPrototype.Instance;
		}

		public bool ConvertEOL
		{
			get { return FConvertEOL; }
			set { FConvertEOL = value; }
		}

		public bool DisconnectedMode
		{
			get { return FDisconnectedMode; }
			set { FDisconnectedMode = value; }
		}

		/// <summary>
		/// Chooses between OCI logon and DirectConnect in Connect. In OraTransaction it also
		/// chooses between the OCI commit and rollback calls and the COMMIT or ROLLBACK statement.
		/// </summary>
		protected internal bool FDirect;
		protected internal TConnectMode FConnectMode;
		protected internal string FCharset = "";
		protected internal string FDateLanguage = "";
		protected internal string FHomeName = "";
		protected internal string FInternalName = "";
		protected internal string FClientIdentifier = "";
		protected internal string FSchema = "";
		/// <summary>
		/// In the code shown, used only by Direct mode, as the timeout passed to the socket Open.
		/// </summary>
		protected internal int FConnectionTimeout;
		protected internal bool FStatementCache;
		/// <summary>
		/// Default size used until property 1034 sets another.
		/// </summary>
		protected internal int FStatementCacheSize = 20;
		protected internal TOptimizerMode FOptimizerMode;

		/// <summary>
		/// Returns the shared transaction prototype, which builds OraTransaction instances.
		/// </summary>
		public override TCRTransaction.TransactionClass GetTransactionClass()
		{
			return OraTransaction.OraTransactionPrototype.Instance;
		}

		/// <summary>The connection settings, by the property numbers the session and the provider options use.</summary>
		public override bool SetProp(int Prop, object Value)
		{
			// Each known number converts Value with System.Convert and stores it, then returns
			// true. A value that cannot be converted throws from Convert, and an unknown number is
			// left to the base, whose answer is returned.
			switch (Prop)
			{
				case 1002: FThreadSafety = Convert.ToBoolean(Value); break;
				case 1006: FNlsParams[(int)TNlsParamType.nlsDateFormat].Value = Convert.ToString(Value); break;
				// Convert.ToByte throws OverflowException outside 0..255 before the enum cast
				// happens. The same holds for 1045.
				case 1008: FConnectMode = (TConnectMode)Convert.ToByte(Value); break;
				case 1009: FCharLength = Convert.ToInt32(Value); break;
				case 1012: FInternalName = Convert.ToString(Value); break;
				case 1015: FCharset = Convert.ToString(Value); break;
				case 1016: FDateLanguage = Convert.ToString(Value); break;
				case 1023: FUseUnicode = Convert.ToBoolean(Value); break;
				case 1024: FIntegerPrecision = Convert.ToInt32(Value); break;
				case 1025: FFloatPrecision = Convert.ToInt32(Value); break;
				case 1031: FConnectionTimeout = Convert.ToInt32(Value); break;
				case 1033: FStatementCache = Convert.ToBoolean(Value); break;
				case 1034: FStatementCacheSize = Convert.ToInt32(Value); break;
				case 1042: FHomeName = Convert.ToString(Value); break;
				case 1043: FDirect = Convert.ToBoolean(Value); break;
				case 1044: FClientIdentifier = Convert.ToString(Value); break;
				case 1045: FOptimizerMode = (TOptimizerMode)Convert.ToByte(Value); break;
				// The property is a flag: true selects OCI73 and false selects OCI80.
				case 1046: FOCICallStyle = Convert.ToBoolean(Value) ? OciCallStyle.OCI73 : OciCallStyle.OCI80; break;
				case 1047: FSchema = Convert.ToString(Value); break;
				case 1050: FSmallintPrecision = Convert.ToInt32(Value); break;
				case 1051: FLargeIntPrecision = Convert.ToInt32(Value); break;
				// Precision and scale are filled together, by reference, from one string.
				case 1052: OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FBCDPrecision, ref FBCDScale); break;
				case 1053: OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FFmtBCDPrecision, ref FFmtBCDScale); break;
				default: return base.SetProp(Prop, Value);
			}
			return true;
		}

		/// <summary>
		/// Only part of the settings can be read here. Numbers such as 1006 or 1024, which SetProp
		/// handles, go to the base on reading. For example, GetProp(1031) returns
		/// FConnectionTimeout boxed as an int.
		/// </summary>
		public override bool GetProp(int Prop, out object Value)
		{
			switch (Prop)
			{
				case 1002: Value = FThreadSafety; break;
				// Returns the boxed TConnectMode, not the byte SetProp converted.
				case 1008: Value = FConnectMode; break;
				case 1009: Value = FCharLength; break;
				case 1015: Value = FCharset; break;
				case 1023: Value = FUseUnicode; break;
				case 1031: Value = FConnectionTimeout; break;
				case 1042: Value = FHomeName; break;
				case 1043: Value = FDirect; break;
				case 1047: Value = FSchema; break;
				default: return base.GetProp(Prop, out Value);
			}
			return true;
		}

		/// <summary>
		/// Logs on with the user name, password and server: through the OCI client (the server is a
		/// TNS alias or connect descriptor), or in Direct mode over TCP to the listener the server
		/// names (host, host:port, host:port:sid or host:port/service).
		/// </summary>
		public override void Connect(string ConnectString)
		{
			// A second Connect on an open connection returns without doing anything.
			if (FConnected)
				return;
			// Direct mode does not touch OCI, so hOCIEnv and FUnicodeEnv are not set on this path.
			if (FDirect)
			{
				DirectConnect();
				return;
			}
			// CheckOCI runs first so the shared environment exists before its handle is copied.
			OraCall.CheckOCI();
			hOCIEnv = OraCall.hOCIEnv;
			// This flag decides how every string handed to OCI for this connection is encoded:
			// here, in ChangePassword and in the command's Prepare and BindParams.
			FUnicodeEnv = OraCall.OCIUnicode;
			int userLen = 0, passwordLen = 0, serverLen = 0;
			// Each length comes back through ref. Each buffer must be released by FreeStringOCI
			// with the same Unicode flag, which is why the finally block frees all three.
			IntPtr user = OraCall.StringToHGlobalOCI(FUsername, ref userLen, FUnicodeEnv);
			IntPtr password = OraCall.StringToHGlobalOCI(FPassword, ref passwordLen, FUnicodeEnv);
			IntPtr server = OraCall.StringToHGlobalOCI(FServer, ref serverLen, FUnicodeEnv);
			try
			{
				IntPtr svc = IntPtr.Zero;
				// The logon writes into a local first. hSvcCtx is assigned only after Check has
				// not thrown, so a failed logon leaves hSvcCtx and FConnected unchanged.
				OraCall.Check(OCILogon(hOCIEnv, OraCall.hOCIError, ref svc, user, (uint)userLen, password, (uint)passwordLen, server, (uint)serverLen), FUnicodeEnv, IntPtr.Zero);
				hSvcCtx = svc;
			}
			finally
			{
				OraCall.FreeStringOCI(user, FUnicodeEnv);
				OraCall.FreeStringOCI(password, FUnicodeEnv);
				OraCall.FreeStringOCI(server, FUnicodeEnv);
			}
			// Marked connected before the schema switch. If that statement fails, its exception
			// propagates while the session stays logged on and marked connected.
			FConnected = true;
			// The schema name goes into the statement text exactly as given, so quoting and case
			// are up to the caller.
			if (FSchema != "")
				ExecSQL("ALTER SESSION SET CURRENT_SCHEMA = " + FSchema);
		}

		/// <summary>
		/// Direct mode: opens the TCP connection to the listener and sends it the connect
		/// descriptor. A listener that cannot be reached, or that refuses, ends in the Oracle net
		/// error; the login that follows the listener's acceptance is not in this tree.
		/// </summary>
		protected internal void DirectConnect()
		{
			// SetServerInfo splits FServer into host, port, SID and service name for the defaults
			// below.
			TOraSessionOptions info = new TOraSessionOptions();
			info.SetServerInfo(FServer);
			string host = info.Host != "" ? info.Host : "localhost";
			// An empty port gives 1521. A port that is not a number makes Convert.ToInt32 throw
			// before any socket is opened.
			int port = info.Port != "" ? Convert.ToInt32(info.Port) : 1521;
			// A service name wins over a SID. For example, ServiceName "ORCL" gives
			// (SERVICE_NAME=ORCL); otherwise (SID=...) is used as parsed, even when empty. CID
			// reports the app domain's friendly name, the machine name and the OS user.
			string connectData = "(DESCRIPTION=(CONNECT_DATA=" + (info.ServiceName != "" ? "(SERVICE_NAME=" + info.ServiceName + ")" : "(SID=" + info.SID + ")")
				+ "(CID=(PROGRAM=" + System.AppDomain.CurrentDomain.FriendlyName + ")(HOST=" + System.Environment.MachineName + ")(USER=" + System.Environment.UserName + ")))"
				+ "(ADDRESS=(PROTOCOL=TCP)(HOST=" + host + ")(PORT=" + port + ")))";
			// Both channels are created before the try block so the finally block can close the
			// socket and dispose the packet channel on every exit.
			global::OraNetUni.OraNetChannel socket = new global::OraNetUni.OraNetChannel(null);
			global::OraNetUni.OraNetPacketChannel packets = new global::OraNetUni.OraNetPacketChannel(socket);
			try
			{
				try
				{
					socket.Open(host, port, FConnectionTimeout);
				}
				catch (System.Net.Sockets.SocketException E)
				{
					// Socket failures become Oracle net errors. A timeout gives 12170; a failed
					// name lookup (HostNotFound, NoData, TryAgain) gives 12545; any other error,
					// such as a refused connection, gives 12541.
					switch (E.SocketErrorCode)
					{
						case System.Net.Sockets.SocketError.TimedOut:
							throw new EOraError(12170, "ORA-12170: TNS:Connect timeout occurred (" + host + ":" + port + ")", Component);
						case System.Net.Sockets.SocketError.HostNotFound:
						case System.Net.Sockets.SocketError.NoData:
						case System.Net.Sockets.SocketError.TryAgain:
							throw new EOraError(12545, "ORA-12545: Connect failed because target host or object does not exist (" + host + ": " + E.Message + ")", Component);
						default:
							throw new EOraError(12541, "ORA-12541: TNS:no listener (" + host + ":" + port + ": " + E.Message + ")", Component);
					}
				}
				string answer;
				byte type;
				try
				{
					// Sends the connect descriptor and returns the TNS packet type, with the
					// listener's text in answer.
					type = packets.Connect(connectData, out answer);
				}
				catch (System.Net.Sockets.SocketException E)
				{
					// Only a socket failure during the exchange becomes ORA-12537; other
					// exceptions pass through unchanged.
					throw new EOraError(12537, "ORA-12537: TNS:connection closed (" + E.Message + ")", Component);
				}
				// On a refusal, the first "(ERR=n)" in the answer gives the code. For example,
				// "(ERR=12514)" throws ORA-12514. With no match the code is 12564, and "00000"
				// pads short codes, so 505 prints as ORA-00505.
				if (type == global::OraNetUni.OraNetPacketChannel.TNS_REFUSE)
				{
					System.Text.RegularExpressions.Match err = System.Text.RegularExpressions.Regex.Match(answer, @"\(ERR=(\d+)\)");
					int code = err.Success ? Convert.ToInt32(err.Groups[1].Value) : 12564;
					throw new EOraError(code, "ORA-" + code.ToString("00000") + ": the listener refused the connection " + answer, Component);
				}
				throw new EOraError(0, "Direct mode: the listener at " + host + ":" + port + " answered (TNS packet " + type + "), but the login that follows is not in this build", Component);
			}
			finally
			{
				// Runs on every exit: the socket is closed first, then the packet channel that
				// wraps it is disposed.
				socket.Close();
				packets.Dispose();
			}
		}

		/// <summary>Runs one statement with no parameters or result on the session.</summary>
		public void ExecSQL(string SQL)
		{
			// A fresh command per call, freed in the finally block even when Execute throws.
			OraCommand command = (OraCommand)GetCommandClass().CreateInstance();
			try
			{
				command.SetConnection(this);
				command.SetSQL(SQL);
				// Execute with its default of one iteration.
				command.Execute();
			}
			finally
			{
				command.Free();
			}
		}

		public override void Disconnect()
		{
			// OCILogoff is called only for a session this connection opened itself. SetSvcCtx
			// clears FNativeConnection for a context opened elsewhere.
			if (FConnected && hSvcCtx != IntPtr.Zero && FNativeConnection)
				OCILogoff(hSvcCtx, OraCall.hOCIError);
			// The handle and flag are cleared in every case, so a second Disconnect finds
			// FConnected false and only clears them again.
			hSvcCtx = IntPtr.Zero;
			FConnected = false;
		}

		/// <summary>
		/// The three OCI entry points bound here load from the library named "oci".
		/// </summary>
		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCILogon(IntPtr envhp, IntPtr errhp, ref IntPtr svchp, IntPtr username, uint unameLen, IntPtr password, uint passwdLen, IntPtr dbname, uint dbnameLen);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCILogoff(IntPtr svchp, IntPtr errhp);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCIPasswordChange(IntPtr svchp, IntPtr errhp, IntPtr userName, uint usernmLen, IntPtr oldPassword, uint opasswdLen, IntPtr newPassword, uint npasswdLen, uint mode);

		/// <summary>
		/// Needs an open session, since it uses hSvcCtx. FPassword is updated only after Check
		/// passes, so a failed change keeps the old password for later logons; mode 0 is passed as
		/// is.
		/// </summary>
		public void ChangePassword(string NewPassword)
		{
			int userLen = 0, oldLen = 0, newLen = 0;
			IntPtr user = OraCall.StringToHGlobalOCI(FUsername, ref userLen, FUnicodeEnv);
			IntPtr oldPassword = OraCall.StringToHGlobalOCI(FPassword, ref oldLen, FUnicodeEnv);
			IntPtr newPassword = OraCall.StringToHGlobalOCI(NewPassword, ref newLen, FUnicodeEnv);
			try
			{
				OraCall.Check(OCIPasswordChange(hSvcCtx, OraCall.hOCIError, user, (uint)userLen, oldPassword, (uint)oldLen, newPassword, (uint)newLen, 0), FUnicodeEnv, IntPtr.Zero);
				FPassword = NewPassword;
			}
			finally
			{
				OraCall.FreeStringOCI(user, FUnicodeEnv);
				OraCall.FreeStringOCI(oldPassword, FUnicodeEnv);
				OraCall.FreeStringOCI(newPassword, FUnicodeEnv);
			}
		}

		/// <summary>
		/// For example, an empty cache and user "scott" give "SCOTT". The conversion is invariant,
		/// so it does not depend on the current culture.
		/// </summary>
		public string GetCachedSchema()
		{
			return FCachedSchema != "" ? FCachedSchema : FUsername.ToUpperInvariant();
		}

		/// <summary>
		/// Answers from the cache or user name only; FSchema, set through property 1047, is not
		/// read here.
		/// </summary>
		public string GetCurrentSchema()
		{
			return GetCachedSchema();
		}

		public IntPtr GetLDA()
		{
			return IntPtr.Zero;
		}

		public IntPtr GetSvcCtx()
		{
			return hSvcCtx;
		}

		/// <summary>Uses a service context opened elsewhere; this connection will not log it off.</summary>
		public void SetSvcCtx(IntPtr Value)
		{
			// Zero means no session: FConnected becomes false and FNativeConnection true. A
			// non-zero context marks the connection open but not native, so Disconnect will not
			// log it off.
			hSvcCtx = Value;
			hOCIEnv = OraCall.hOCIEnv;
			FNativeConnection = Value == IntPtr.Zero;
			FConnected = Value != IntPtr.Zero;
		}

		/// <summary>
		/// FLastError is also written by OraError with the failing status.
		/// </summary>
		public int GetLastError()
		{
			return FLastError;
		}

		public void SetLastError(int Value)
		{
			FLastError = Value;
		}

		public OciCallStyle GetOCICallStyle()
		{
			return FOCICallStyle;
		}

		public void SetOCICallStyle(OciCallStyle Value)
		{
			FOCICallStyle = Value;
		}

		/// <summary>The server version as major * 1000 + minor * 100 + release * 10 ("9.2.0.1" gives 9200).</summary>
		public int GetOracleVersion()
		{
			// Only the first three numeric parts count. "10.2.0.4.0" gives 10·1000 + 2·100 + 0·10
			// = 10200, and a null version gives 0.
			string[] parts = (GetServerVersion() ?? "").Split('.');
			int[] n = new int[3];
			for (int i = 0; i < 3 && i < parts.Length; i++)
				int.TryParse(parts[i], out n[i]);
			return n[0] * 1000 + n[1] * 100 + n[2] * 10;
		}

		/// <summary>The NLS formats are read lazily; an empty value means the client default.</summary>
		public void GetSessionParameters()
		{
		}

		/// <summary>
		/// Records the status first, then lets OraCall.OraError read the shared error handle with
		/// this connection's Unicode flag.
		/// </summary>
		public void OraError(OciCallStyle CallStyle, int Status, bool UseCallback, object Component)
		{
			FLastError = Status;
			OraCall.OraError(Status, FUnicodeEnv, OraCall.hOCIError);
		}

		public TThread RunThread(TRunMethod RunMethod, TEndMethod EndMethod)
		{
			// Created suspended with its description already in place, then resumed. The caller
			// owns the returned thread and ends it with StopThread.
			TThread thread = new MethodDescThread(new TMethodDesc { RunMethod = RunMethod, EndMethod = EndMethod }, true);
			thread.Resume();
			return thread;
		}

		/// <summary>
		/// Terminate only asks the thread to stop. WaitFor blocks until Execute returns, and the
		/// caller's variable is cleared through ref. A null thread is ignored.
		/// </summary>
		public void StopThread(ref TThread Thread, bool WaitFor)
		{
			if (Thread == null)
				return;
			Thread.Terminate();
			if (WaitFor)
				Thread.WaitFor();
			Thread = null;
		}
	}

	public partial class OraError2
	{
		public void Dispose()
		{
		}
	}

	public partial class OraHandle
	{
		public virtual void Dispose()
		{
		}
	}

	public partial class OraCollection
	{
		public virtual void Dispose()
		{
		}
	}

	public partial class OraChangeDescriptor
	{
		public virtual void Dispose()
		{
		}
	}

	public partial class OraChangeNotifier
	{
		public virtual void Dispose()
		{
		}
	}
}

namespace Devart.Odac
{
	/// <summary>The keyword that opens wrapped PL/SQL, matched letter by letter in either case.</summary>
	internal static class WrappedConstants
	{
		/// <summary>
		/// The two strings have the same length, so index i of one is the same letter in the other
		/// case.
		/// </summary>
		public const string WrappedConstU = "WRAPPED";
		public const string WrappedConstL = "wrapped";
	}
}

namespace Devart.Odac
{
	/// <summary>
	/// A statement cursor: the OCI statement handle (allocated on first use from the shared
	/// environment), its state and the fetch settings the command passes on.
	/// </summary>
	public partial class OraCursor
	{
		/// <summary>
		/// OCI80 by default, as for the connection.
		/// </summary>
		protected internal OciCallStyle FOCICallStyle = OciCallStyle.OCI80;
		protected internal int FPrefetchRows;
		protected internal bool FScrollable;
		/// <summary>
		/// Zero until the OCIStmt getter allocates a handle; FreeCursor sets it back to zero.
		/// </summary>
		protected internal IntPtr hOCIStmt;
		public TCursorState State;

		public IntPtr OCIStmt
		{
			get
			{
				// Allocated lazily from the shared environment. If Check throws, the field stays
				// zero and the next access tries again.
				if (hOCIStmt == IntPtr.Zero)
				{
					OraCall.CheckOCI();
					IntPtr stmt = IntPtr.Zero;
					OraCall.Check(OraCall.OCIHandleAlloc(OraCall.hOCIEnv, ref stmt, OCIConst.OCI_HTYPE_STMT, 0, IntPtr.Zero), IntPtr.Zero);
					hOCIStmt = stmt;
				}
				return hOCIStmt;
			}
		}

		/// <summary>The OCI 7 cursor data area; this client binding uses OCI 8 statement handles only.</summary>
		public IntPtr CDA
		{
			get { return IntPtr.Zero; }
		}

		/// <summary>
		/// After freeing, the field is zeroed, so a repeated call only resets the state. The next
		/// OCIStmt access allocates a new handle, which Prepare relies on after Finish.
		/// </summary>
		public void FreeCursor()
		{
			if (hOCIStmt != IntPtr.Zero)
				OraCall.OCIHandleFree(hOCIStmt, OCIConst.OCI_HTYPE_STMT);
			hOCIStmt = IntPtr.Zero;
			State = TCursorState.csInactive;
		}
	}
}

namespace Devart.Odac
{
	public partial class TOCIFieldDesc
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class FieldDescFactory : TCRFieldDesc.FieldDescClassBase
		{
			/// <summary>
			/// The shared factory, created once by the static constructor.
			/// </summary>
			public static FieldDescFactory fav;

			static FieldDescFactory()
			{
				fav = new FieldDescFactory();
			}

			public FieldDescFactory()
			{
				// The type handle names the class CreateInstance builds, and FClassParent links
				// this factory to its base factory. Each factory below sets the same two fields.
				FInstanceTypeHandle = typeof(TOCIFieldDesc).TypeHandle;
				FClassParent = TCRFieldDesc.FieldDescClassBase.Instance;
			}

			public override object CreateInstance()
			{
				return new TOCIFieldDesc();
			}
		}
	}

	/// <summary>
	/// The transaction of an Oracle session. Oracle opens a transaction with the first change, so
	/// starting one only marks it active; commit, rollback and savepoints go to the server.
	/// </summary>
	[TUnitName("Devart.Odac.OraClassesUni")]
	public class OraTransaction : TCRTransaction
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OraTransactionPrototype : TCRTransaction.TransactionClass
		{
			/// <summary>
			/// Declared new so this class keeps its own instance; the base
			/// TransactionClass.Instance stays as it was.
			/// </summary>
			public static new OraTransactionPrototype Instance;

			static OraTransactionPrototype()
			{
				Instance = new OraTransactionPrototype();
			}

			public OraTransactionPrototype()
			{
				FInstanceTypeHandle = typeof(OraTransaction).TypeHandle;
				FClassParent = TCRTransaction.TransactionClass.Instance;
			}

			public override object CreateInstance()
			{
				return new OraTransaction();
			}
		}

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCITransCommit(IntPtr svchp, IntPtr errhp, uint flags);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCITransRollback(IntPtr svchp, IntPtr errhp, uint flags);

		/// <summary>
		/// Commits each connection of the transaction in turn. The first failure throws out of the
		/// loop, leaving later connections uncommitted and base.Commit uncalled.
		/// </summary>
		public override void Commit()
		{
			foreach (TCRConnection Connection in FConnections)
			{
				OraConnection c = (OraConnection)Connection;
				if (c.FDirect)
					c.ExecSQL("COMMIT");
				else
					OraCall.Check(OCITransCommit(c.hSvcCtx, OraCall.hOCIError, 0), c.FUnicodeEnv, IntPtr.Zero);
			}
			// The common transaction state is updated only after every server commit succeeded.
			base.Commit();
		}

		/// <summary>
		/// Rolls back the same way: Direct connections by statement, the others by OCITransRollback
		/// with flags 0. A failure stops the loop before base.Rollback.
		/// </summary>
		public override void Rollback()
		{
			foreach (TCRConnection Connection in FConnections)
			{
				OraConnection c = (OraConnection)Connection;
				if (c.FDirect)
					c.ExecSQL("ROLLBACK");
				else
					OraCall.Check(OCITransRollback(c.hSvcCtx, OraCall.hOCIError, 0), c.FUnicodeEnv, IntPtr.Zero);
			}
			base.Rollback();
		}

		/// <summary>
		/// The savepoint name goes into the SQL text as given. Savepoints and rollbacks to them do
		/// not call the base.
		/// </summary>
		public override void Savepoint(string Name)
		{
			foreach (TCRConnection Connection in FConnections)
				((OraConnection)Connection).ExecSQL("SAVEPOINT " + Name);
		}

		public override void RollbackToSavepoint(string Name)
		{
			foreach (TCRConnection Connection in FConnections)
				((OraConnection)Connection).ExecSQL("ROLLBACK TO SAVEPOINT " + Name);
		}
	}

	/// <summary>The event alerter of an Oracle session (the common alerter has no members to fill).</summary>
	[TUnitName("Devart.Odac.OraClassesUni")]
	public class OraAlerter : TCRAlerter
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OraAlerterPrototype : TCRAlerter.AlerterClass
		{
			/// <summary>
			/// Hides the base alerter instance, in the same way as the transaction prototype.
			/// </summary>
			public static new OraAlerterPrototype Instance;

			static OraAlerterPrototype()
			{
				Instance = new OraAlerterPrototype();
			}

			public OraAlerterPrototype()
			{
				FInstanceTypeHandle = typeof(OraAlerter).TypeHandle;
				FClassParent = TCRAlerter.AlerterClass.Instance;
			}

			public override object CreateInstance()
			{
				return new OraAlerter();
			}
		}
	}

	public partial class TOCILoader
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OCILoaderClass : TCRLoader.CRLoaderClass
		{
			public static OCILoaderClass Instance;

			static OCILoaderClass()
			{
				Instance = new OCILoaderClass();
			}

			public OCILoaderClass()
			{
				FInstanceTypeHandle = typeof(TOCILoader).TypeHandle;
				FClassParent = TCRLoader.CRLoaderClass._instance;
			}

			public override object CreateInstance()
			{
				return new TOCILoader();
			}

			/// <summary>
			/// Pairs the loader with its column factory, so the columns a TOCILoader makes are
			/// TOCILoaderColumn.
			/// </summary>
			public override TCRLoaderColumn.CRLoaderColumnClass GetColumnClass()
			{
				return TOCILoaderColumn.OCILoaderColumnClass.Instance;
			}
		}
	}

	public partial class TOCILoaderColumn
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OCILoaderColumnClass : TCRLoaderColumn.CRLoaderColumnClass
		{
			public static OCILoaderColumnClass Instance;

			static OCILoaderColumnClass()
			{
				Instance = new OCILoaderColumnClass();
			}

			public OCILoaderColumnClass()
			{
				FInstanceTypeHandle = typeof(TOCILoaderColumn).TypeHandle;
				FClassParent = TCRLoaderColumn.CRLoaderColumnClass._instance;
			}

			public override object CreateInstance()
			{
				return new TOCILoaderColumn();
			}
		}
	}

	public partial class TCustomOraDumpProcessor
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OraDumpProcessorClass : TDADumpProcessor.DADumpProcessorClass
		{
			public static OraDumpProcessorClass Instance;

			static OraDumpProcessorClass()
			{
				Instance = new OraDumpProcessorClass();
			}

			public OraDumpProcessorClass()
			{
				FInstanceTypeHandle = typeof(TCustomOraDumpProcessor).TypeHandle;
				FClassParent = TDADumpProcessor.DADumpProcessorClass._instance;
			}

			/// <summary>
			/// The processor is created for the dump that owns it.
			/// </summary>
			public override object CreateInstance(TDADump Owner)
			{
				return new TCustomOraDumpProcessor(Owner);
			}
		}
	}

	public partial class TOraConnectionPoolManager
	{
		/// <summary>Held while a connection is taken from the pool, so callers get them one at a time.</summary>
		protected internal TCriticalSection FLockGet = new TCriticalSection();

		/// <summary>Empties the pools on a thread of its own.</summary>
		public void InternalAsyncClear()
		{
			// A background thread does not keep the process alive. Nothing waits for it, so
			// InternalAsyncClear returns before the pools are empty.
			new System.Threading.Thread(InternalClear) { IsBackground = true }.Start();
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class OraConnectionPoolManagerClass : TCRConnectionPoolManager.ConnectionPoolManagerClass
		{
			public static new OraConnectionPoolManagerClass Instance;

			static OraConnectionPoolManagerClass()
			{
				Instance = new OraConnectionPoolManagerClass();
			}

			public OraConnectionPoolManagerClass()
			{
				FInstanceTypeHandle = typeof(TOraConnectionPoolManager).TypeHandle;
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
			}

			/// <summary>Creates the shared pool manager on first use, under the unit's lock.</summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
			{
				// The lock covers only the creation. The first caller's SQLMonitorClass is kept,
				// and later callers' monitor classes are not applied.
				OraConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (OraConnectionPoolUni.ConnectionPoolManager == null)
					{
						OraConnectionPoolUni.ConnectionPoolManager = new TOraConnectionPoolManager();
						OraConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					OraConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// Taken outside the creation lock; the shared manager handles concurrent callers
				// itself.
				return OraConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
			}

			/// <summary>
			/// Builds a separate manager, not the shared one that GetConnection uses.
			/// </summary>
			public override object CreateInstance()
			{
				return new TOraConnectionPoolManager();
			}
		}
	}
}

namespace Devart.Odac
{
	// The OraClassesUni names of the OraClasses classes: each is the same class as its twin, whose
	// body is built (the other copies are named in the README).

	public partial class OraCompressedBlob
	{
		public OraCompressedBlob(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}
	}

	public partial class OraDateTime
	{
		public OraDateTime(ushort DataType) : base(DataType)
		{
		}
	}

	public partial class OraParser2
	{
		public OraParser2(string Text) : base(Text)
		{
		}

		public OraParser2(TStream Stream, System.Text.Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		/// <summary>
		/// Leaves construction to the base's parameterless constructor.
		/// </summary>
		public OraParser2()
		{
		}
	}
}

namespace Devart.Odac
{
	// Class references that keep their own instance instead of overwriting the shared one of their base.

	public partial class TOCISQLInfo
	{
		public new partial class SqlInfoClassFactory
		{
			/// <summary>
			/// A static field declared new: assigning it leaves the base class's prototype
			/// untouched.
			/// </summary>
			public static new SqlInfoClassFactory Prototype;
		}
	}

	internal partial class MethodThread
	{
		protected internal partial class MethodThreadClass
		{
			public static new MethodThreadClass _instance;
		}
	}

	public partial class TOraTimeStampField
	{
		public new partial class TimeStampFieldClassFactory
		{
			public static new TimeStampFieldClassFactory Prototype;
		}
	}

	public partial class TOraSQL
	{
		public partial class TOraSQLFactory
		{
			public static new TOraSQLFactory Instance;
		}
	}

	internal partial class MethodDescThread
	{
		new protected internal partial class MethodDescThreadFactory
		{
			public static new MethodDescThreadFactory Prototype;
		}
	}
}

namespace Devart.Odac
{
	// The constructors the OraClassesUni class references call; the objects, types and errors are
	// their OraClasses and OraObjects twins.

	public partial class OraError2
	{
		/// <summary>
		/// Component defaults to null when a caller gives only a code and message.
		/// </summary>
		public OraError2(int ErrorCode, string Msg, object Component = null) : base(ErrorCode, Msg, Component)
		{
		}
	}

	public partial class OraObjectType
	{
		/// <summary>
		/// A type with no service context and an empty name, to be described later.
		/// </summary>
		public OraObjectType() : base(IntPtr.Zero, "")
		{
		}

		public OraObjectType(IntPtr SvcCtx, string Name) : base(SvcCtx, Name)
		{
		}

		public OraObjectType(TCRConnection Connection, string Name) : base(Connection, Name)
		{
		}
	}

	public partial class OraDBObject
	{
		public OraDBObject(OraObjectType ObjectType = null) : base(ObjectType)
		{
		}
	}

	public partial class OraRefObject
	{
		public OraRefObject(OraObjectType ObjectType) : base(ObjectType)
		{
		}
	}

	public partial class OraTypedObject
	{
		public OraTypedObject(OraObjectType ObjectType = null) : base(ObjectType)
		{
		}
	}

	public partial class OraSubTypedObject
	{
		public OraSubTypedObject(OraObjectType ObjectType = null) : base(ObjectType)
		{
		}
	}

	public partial class OraStreamBlob
	{
		public OraStreamBlob(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}
	}

	/// <summary>A shared value of an Oracle data type (its code kept).</summary>
	public partial class OraTypedSharedObject
	{
		/// <summary>
		/// The Oracle type code given at construction.
		/// </summary>
		protected internal ushort FDataType;

		public OraTypedSharedObject(ushort DataType)
		{
			FDataType = DataType;
		}
	}

	/// <summary>An OCI collection (a VARRAY or nested-table instance) held by its handle.</summary>
	public partial class OraCollection
	{
		/// <summary>
		/// The handle given at construction. Every Size call passes it to OCI.
		/// </summary>
		protected internal IntPtr FOCIColl;

		public OraCollection(IntPtr OCIColl)
		{
			FOCIColl = OCIColl;
		}

		/// <summary>The number of elements (OCICollSize).</summary>
		public int Size
		{
			get
			{
				// Not cached: each read asks OCI again with the shared environment and error
				// handle, and Check throws on failure.
				int size = 0;
				OraCall.Check(OraCall.OCICollSize(OraCall.hOCIEnv, OraCall.hOCIError, FOCIColl, ref size), IntPtr.Zero);
				return size;
			}
		}
	}

	public partial class OraNestedTable
	{
		public OraNestedTable(IntPtr OCIColl) : base(OCIColl)
		{
		}
	}

	public partial class OraVarray
	{
		public OraVarray(IntPtr OCIColl) : base(OCIColl)
		{
		}
	}

	/// <summary>A change notification descriptor OCI hands a subscription callback.</summary>
	public partial class OraChangeDescriptor
	{
		/// <summary>
		/// The descriptor passed in by the caller, stored unchanged.
		/// </summary>
		protected internal IntPtr FChangeDescriptor;

		public OraChangeDescriptor(IntPtr ChangeDescriptor)
		{
			FChangeDescriptor = ChangeDescriptor;
		}
	}

	public partial class OraChangeTracker
	{
		/// <summary>
		/// Kept exactly as given, in the same way as in OraChangeDescriptor.
		/// </summary>
		protected internal IntPtr FChangeDescriptor;

		public OraChangeTracker(IntPtr ChangeDescriptor)
		{
			FChangeDescriptor = ChangeDescriptor;
		}
	}

	public partial class OraChangeNotifier
	{
		protected internal IntPtr FChangeDescriptor;

		public OraChangeNotifier(IntPtr ChangeDescriptor)
		{
			FChangeDescriptor = ChangeDescriptor;
		}
	}

	public partial class OraException
	{
		public OraException()
		{
		}

		/// <summary>
		/// The standard exception constructors, each passing its arguments to the base.
		/// </summary>
		public OraException(string message) : base(message)
		{
		}

		public OraException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
