using System;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.MyDac
{
    // The direct mode (MySQL's own wire protocol without the client library): the classes with the
    // members their callers use. The protocol itself is not written: the direct API hands its calls
    // on to the client library (libmysql.dll, MariaDB's client library off Windows) through the
    // client API it derives from. The I/O handler and the HTTP tunnel options are kept, not used.

    public partial class TMySQLAPIDirect
    {
        protected internal TCRIOHandler FIOHandler;
        protected internal THttpOptions FHttpOptions;

        public override void Dispose()
        {
            FIOHandler = null;
            FHttpOptions = null;
            base.Dispose();
        }

        /// <summary>The I/O handler the connection's socket goes through.</summary>
        public void SetIOHandler(object pmysql, TCRIOHandler IOHandler)
        {
            FIOHandler = IOHandler;
        }

        /// <summary>The HTTP tunnel options of an mpHttp connection.</summary>
        public void SetHttpOptions(object pmysql, THttpOptions HttpOptions)
        {
            FHttpOptions = HttpOptions;
        }
    }

    /// <summary>One column of a direct-mode result.</summary>
    public class TMySqlFieldInfo
    {
        public string Name;
        public string Table;
        public TMySqlFieldType FieldType;
        public uint Flags;
        public int Length;
        public int Decimals;
    }

    public partial class TMySqlResultSet
    {
        protected internal TMySqlSession FSession;
        protected internal TMySqlFieldInfo[] FFields;
        protected internal int FFieldCount;
        protected internal TMySqlBinds FResultBind;

        public TMySqlResultSet() { }
        public TMySqlResultSet(TMySqlSession session) { FSession = session; }
        public TMySqlResultSet(TMySqlSession session, TMySqlFieldInfo[] fields, int fieldCount, TMySqlBinds resultBind)
        {
            FSession = session;
            FFields = fields;
            FFieldCount = fieldCount;
            FResultBind = resultBind;
        }
        public virtual void Dispose() { FFields = null; FResultBind = null; }
    }

    public partial class TMySqlSession
    {
        public virtual void Dispose() { }
    }

    public partial class TMySqlNet
    {
        public virtual void Dispose() { }
    }

    public partial class EMySqlException
    {
        protected internal int FErrorCode;

        public EMySqlException() { }
        public EMySqlException(string message) : base(message) { }
        public EMySqlException(string message, Exception innerException) : base(message, innerException) { }
        public EMySqlException(int ErrorCode) { FErrorCode = ErrorCode; }
        public EMySqlException(int ErrorCode, string Msg) : base(Msg) { FErrorCode = ErrorCode; }
        public EMySqlException(int ErrorCode, object[] Args, string Msg) : base(Borland.Vcl.Units.SysUtils.Format(Msg, Args)) { FErrorCode = ErrorCode; }

        public int ErrorCode { get { return FErrorCode; } }
    }

    public partial class TSHA1Managed
    {
    }

    public partial class TMySqlBinds
    {
        protected internal TMySqlBind[] FBinds;

        public TMySqlBinds(int Len)
        {
            FBinds = new TMySqlBind[Len];
            for (int i = 0; i < Len; i++)
                FBinds[i] = new TMySqlBind();
        }
        public virtual void Dispose() { FBinds = null; }
    }

    public partial class TMySqlBind
    {
    }

    public partial class TMySqlStmt
    {
        protected internal TMySqlSession FSession;

        public TMySqlStmt(TMySqlSession session) { FSession = session; }
        public virtual void Dispose() { FSession = null; }
    }
}

namespace Devart.MyDac.Units
{
    [TUnitName("Devart.MyDac.MySqlApiDirectUni")]
    public static class MySqlApiDirectUni
    {
        /// <summary>The shared direct-mode API object.</summary>
        public static TMySQLAPIDirect MyAPIDirect;

        static MySqlApiDirectUni()
        {
            MyAPIDirect = new TMySQLAPIDirect();
        }
    }
}

namespace Devart.MyDac
{
    public partial class TMySqlVioPipe
    {
        protected internal string FHostname;
        protected internal int FPort;
        protected internal AnsiString FUnixSocket;

        public TMySqlVioPipe(string hostname, int port, AnsiString unix_socket)
        {
            FHostname = hostname;
            FPort = port;
            FUnixSocket = unix_socket;
        }
    }
}
