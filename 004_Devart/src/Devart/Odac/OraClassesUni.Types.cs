// Members of the OraClassesUni classes that their callers and bases need and no file held.
using System;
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
			FIterCount = Iters;
			FExecuting = true;
			try
			{
				DoExecute();
			}
			catch (Exception E)
			{
				EndExecute(E);
				throw;
			}
			EndExecute(null);
		}
	}

	public delegate void TRunMethod();

	public delegate void TEndMethod(Exception E);

	/// <summary>One NLS setting of a session (TOCIConnection.FNlsParams, indexed by TNlsParamType).</summary>
	public class TNlsSessionParameter
	{
		public string Name = "";
		public string Value = "";
	}

	/// <summary>Runs a method on its own thread, then hands the end method any exception it raised.</summary>
	public class TOraMethodThread : TThread
	{
		private readonly TRunMethod FRunMethod;
		private readonly TEndMethod FEndMethod;

		public TOraMethodThread(TRunMethod RunMethod, TEndMethod EndMethod) : base(true)
		{
			FRunMethod = RunMethod;
			FEndMethod = EndMethod;
		}

		protected internal override void Execute()
		{
			Exception error = null;
			try
			{
				FRunMethod();
			}
			catch (Exception E)
			{
				error = E;
			}
			if (FEndMethod != null)
				FEndMethod(error);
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
		protected internal bool FEnableIntegers = true;
		protected internal bool FEnableLargeint;
		protected internal bool FEnableNumbers;
		protected internal bool FEnableSQLTimeStamp;
		protected internal bool FEnableWideOraClob = true;
		protected internal bool FIntervalAsString;
		protected internal bool FThreadSafety = true;
		protected internal bool FDisconnectedMode;
		protected internal int FCharLength = 1;
		protected internal int FSmallintPrecision = 4;
		protected internal int FIntegerPrecision = 9;
		protected internal int FLargeIntPrecision = 18;
		protected internal int FFloatPrecision = 15;
		protected internal int FBCDPrecision = 14;
		protected internal int FBCDScale = 4;
		protected internal int FFmtBCDPrecision = 38;
		protected internal int FFmtBCDScale = 38;
		protected internal int FLastError;
		protected internal string FCachedSchema = "";
		protected internal OciCallStyle FOCICallStyle = OciCallStyle.OCI80;
		protected internal TNlsSessionParameter[] FNlsParams = { new TNlsSessionParameter { Name = "NLS_DATE_FORMAT" }, new TNlsSessionParameter { Name = "NLS_TIMESTAMP_FORMAT" }, new TNlsSessionParameter { Name = "NLS_TIMESTAMP_TZ_FORMAT" } };
		public IntPtr hOCIEnv;
		public IntPtr hSvcCtx;
		public OraConnection ProxyConnection;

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

		/// <summary>Logs on with the user name, password and server (a TNS alias or connect descriptor).</summary>
		public override void Connect(string ConnectString)
		{
			if (FConnected)
				return;
			OraCall.CheckOCI();
			hOCIEnv = OraCall.hOCIEnv;
			FUnicodeEnv = OraCall.OCIUnicode;
			int userLen = 0, passwordLen = 0, serverLen = 0;
			IntPtr user = OraCall.StringToHGlobalOCI(FUsername, ref userLen, FUnicodeEnv);
			IntPtr password = OraCall.StringToHGlobalOCI(FPassword, ref passwordLen, FUnicodeEnv);
			IntPtr server = OraCall.StringToHGlobalOCI(FServer, ref serverLen, FUnicodeEnv);
			try
			{
				IntPtr svc = IntPtr.Zero;
				OraCall.Check(OCILogon(hOCIEnv, OraCall.hOCIError, ref svc, user, (uint)userLen, password, (uint)passwordLen, server, (uint)serverLen), FUnicodeEnv, IntPtr.Zero);
				hSvcCtx = svc;
			}
			finally
			{
				OraCall.FreeStringOCI(user, FUnicodeEnv);
				OraCall.FreeStringOCI(password, FUnicodeEnv);
				OraCall.FreeStringOCI(server, FUnicodeEnv);
			}
			FConnected = true;
		}

		public override void Disconnect()
		{
			if (FConnected && hSvcCtx != IntPtr.Zero && FNativeConnection)
				OCILogoff(hSvcCtx, OraCall.hOCIError);
			hSvcCtx = IntPtr.Zero;
			FConnected = false;
		}

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCILogon(IntPtr envhp, IntPtr errhp, ref IntPtr svchp, IntPtr username, uint unameLen, IntPtr password, uint passwdLen, IntPtr dbname, uint dbnameLen);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCILogoff(IntPtr svchp, IntPtr errhp);

		[System.Runtime.InteropServices.DllImport("oci")]
		private static extern int OCIPasswordChange(IntPtr svchp, IntPtr errhp, IntPtr userName, uint usernmLen, IntPtr oldPassword, uint opasswdLen, IntPtr newPassword, uint npasswdLen, uint mode);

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

		public string GetCachedSchema()
		{
			return FCachedSchema != "" ? FCachedSchema : FUsername.ToUpperInvariant();
		}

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
			hSvcCtx = Value;
			hOCIEnv = OraCall.hOCIEnv;
			FNativeConnection = Value == IntPtr.Zero;
			FConnected = Value != IntPtr.Zero;
		}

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

		public void OraError(OciCallStyle CallStyle, int Status, bool UseCallback, object Component)
		{
			FLastError = Status;
			OraCall.OraError(Status, FUnicodeEnv, OraCall.hOCIError);
		}

		public TThread RunThread(TRunMethod RunMethod, TEndMethod EndMethod)
		{
			TThread thread = new TOraMethodThread(RunMethod, EndMethod);
			thread.Resume();
			return thread;
		}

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
		protected internal OciCallStyle FOCICallStyle = OciCallStyle.OCI80;
		protected internal int FPrefetchRows;
		protected internal bool FScrollable;
		protected internal IntPtr hOCIStmt;
		public TCursorState State;

		public IntPtr OCIStmt
		{
			get
			{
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

		public void FreeCursor()
		{
			if (hOCIStmt != IntPtr.Zero)
				OraCall.OCIHandleFree(hOCIStmt, OCIConst.OCI_HTYPE_STMT);
			hOCIStmt = IntPtr.Zero;
			State = TCursorState.csInactive;
		}
	}
}
