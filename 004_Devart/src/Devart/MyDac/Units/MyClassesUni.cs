using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.MyDac
{
    /// <summary>How the client reaches the server; the first five follow MYSQL_PROTOCOL_TYPE.</summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public enum TMyProtocol { mpDefault, mpTCP, mpSocket, mpPipe, mpMemory, mpSSL, mpHttp }

    /// <summary>The statement a dump writes its rows with.</summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public enum _TMyInsertType { _itInsert, _itInsertIgnore, _itReplaceInto }

    [TUnitName("Devart.MyDac.MyClassesUni")]
    public delegate void TGetMySQLConnection(object Sender);

    [TUnitName("Devart.MyDac.MyClassesUni")]
    public delegate void TReturnMySQLConnection(object Sender);

    /// <summary>
    /// What TMySQLConnection.SetConnectOptions hands back to Connect: whether UTF-8 was asked for,
    /// and the shared-memory name, kept alive until mysql_real_connect.
    /// </summary>
    public struct ConnectContext
    {
        public bool Utf8CharsetUsed;
        public AnsiString MemoryName;
    }
}

namespace Devart.MyDac.Units
{
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public static class MyClassesUni
    {
        /// <summary>Where a relative embedded-server base directory is taken from; empty when unset.</summary>
        public static string CurrentProjectOutputDir = "";

        /// <summary>The shared SQL info that splits and quotes MySQL object names.</summary>
        public static TMySQLInfo MySQLInfo;

        /// <summary>The SQL literal of a value of the internal type DataType (see AppendValueToSQL).</summary>
        public static AnsiString ValueToSQL(int DataType, object Value, bool UseUnicode, bool NeedBackslashes, int ServerPrimaryVer)
        {
            StringBuilder SB = new StringBuilder();
            AppendValueToSQL(SB, (ushort)DataType, Value, false, UseUnicode, NeedBackslashes, ServerPrimaryVer, "");
            AnsiString Result = default(AnsiString);
            Result.Data = UseUnicode ? Encoding.UTF8.GetBytes(SB.ToString()) : Borland.Delphi.Units.System.ToAnsiText(SB.ToString());
            return Result;
        }

        /// <summary>
        /// Appends the SQL literal of Value: NULL, a number, a quoted date or time (a DateTime or a
        /// TDateTime), or a quoted escaped string; binary data (a byte array or a blob) is written
        /// as a hex literal when HexBinary. NeedBackslashes escapes with backslashes, else only quotes are doubled.
        /// Charset, when given, introduces the string literal (_utf8'...').
        /// </summary>
        public static void AppendValueToSQL(StringBuilder SB, ushort DataType, object Value, bool HexBinary, bool UseUnicode,
            bool NeedBackslashes, int ServerPrimaryVer, string Charset)
        {
            if (Value is TBlob)
            {
                TBlob Blob = (TBlob)Value;
                byte[] Data = new byte[Blob.Size];
                GCHandle H = GCHandle.Alloc(Data, GCHandleType.Pinned);
                try { Blob.Read(0, Blob.Size, H.AddrOfPinnedObject()); }
                finally { H.Free(); }
                Value = DataType == MemData.dtBlob ? (object)Data : (Blob.IsUnicode ? Encoding.Unicode.GetString(Data) : Borland.Delphi.Units.System.FromAnsiText(Data));
            }
            if (Value == null || Value is DBNull)
            {
                SB.Append("NULL");
                return;
            }
            if (Value is bool)
            {
                SB.Append((bool)Value ? "1" : "0");
                return;
            }
            if (Value is TDateTime)
                Value = ((TDateTime)Value).ToDateTime();
            if (Value is DateTime)
            {
                DateTime D = (DateTime)Value;
                string Format = DataType == MemData.dtDate ? "yyyy-MM-dd" : DataType == MemData.dtTime ? "HH:mm:ss" : "yyyy-MM-dd HH:mm:ss";
                if (DataType != MemData.dtDate && D.Millisecond != 0 && ServerPrimaryVer >= 5)
                    Format += ".fff";
                SB.Append('\'').Append(D.ToString(Format, CultureInfo.InvariantCulture)).Append('\'');
                return;
            }
            if (Value is byte[])
            {
                byte[] Data = (byte[])Value;
                if (HexBinary)
                {
                    if (Data.Length == 0)
                        SB.Append("''");
                    else
                    {
                        SB.Append("0x");
                        foreach (byte B in Data)
                            SB.Append(B.ToString("X2"));
                    }
                    return;
                }
                Value = Borland.Delphi.Units.System.FromAnsiText(Data);
            }
            if (Value is IConvertible && !(Value is string) && !(Value is char))
            {
                SB.Append(Convert.ToString(Value, CultureInfo.InvariantCulture));
                return;
            }
            string S = Convert.ToString(Value, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(Charset))
                SB.Append('_').Append(Charset);
            SB.Append('\'');
            foreach (char C in S)
            {
                if (NeedBackslashes)
                {
                    switch (C)
                    {
                        case '\0': SB.Append("\\0"); continue;
                        case '\n': SB.Append("\\n"); continue;
                        case '\r': SB.Append("\\r"); continue;
                        case '\x1a': SB.Append("\\Z"); continue;
                        case '\\': SB.Append("\\\\"); continue;
                        case '\'': SB.Append("\\'"); continue;
                        case '"': SB.Append("\\\""); continue;
                    }
                }
                else if (C == '\'')
                    SB.Append('\'');
                SB.Append(C);
            }
            SB.Append('\'');
        }

        static MyClassesUni()
        {
            MySQLInfo = new TMySQLInfo(TSQLParser.SqlParserClass.Instance);
        }
    }
}

namespace Devart.MyDac
{
    public partial class TMySQLFieldDesc
    {
        protected internal TMySqlFieldType FMySQLType;
        protected internal bool FIsUnsigned;
        protected internal bool FIsPrimaryKey;
        protected internal bool FIsBinary;
        protected internal bool FIsCurrentTimestamp;
    }

    public partial class TMySQLConnection
    {
        protected internal bool FReconnected;
        protected internal TCRIOHandler FIOHandler;
        protected internal THttpOptions FHttpOptions = new THttpOptions();
    }

    /// <summary>An error the MySQL server or client library reports, with its error number.</summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public class EMyError : EDAError
    {
        public EMyError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}

namespace Devart.MyDac
{
    // Each class reference keeps its own instance, apart from its parent's.
    public partial class TMySQLInfo { public partial class TMySQLInfoClass { public static TMySQLInfoClass Instance; } }
    public partial class TMySQLFieldDesc { public partial class TMySQLFieldDescClass { public static new TMySQLFieldDescClass Instance; } }
    public partial class TMyMapRules { public partial class TMyMapRulesClass { public static new TMyMapRulesClass Instance; } }
    public partial class TMyConnectionParameters { public partial class TMyConnectionParametersClass { public static new TMyConnectionParametersClass Instance; } }
    public partial class TMySQLConnection { public class MySQLConnectionClass : TCRConnection.ConnectionClass { public static MySQLConnectionClass Default = new MySQLConnectionClass(); public MySQLConnectionClass() { FInstanceTypeHandle = typeof(TMySQLConnection).TypeHandle; } } }
}

namespace Devart.MyDac
{
    public partial class TMySQLConnection
    {
        /// <summary>
        /// Sets the options GetProp reads, under the same ids as TMyConnectionParameters.SetProp.
        /// Embedded and Direct choose the API object at once.
        /// </summary>
        public override bool SetProp(int Prop, object Value)
        {
            switch (Prop)
            {
                case 38: SetDatabase(Convert.ToString(Value)); break;
                case 39: FPort = Convert.ToInt32(Value); break;
                case 1001: FConnectionTimeout = Convert.ToInt32(Value); break;
                case 1007: FCompress = Convert.ToBoolean(Value); break;
                case 1009: FCharset = Convert.ToString(Value); break;
                case 1011: FProtocol = (TMyProtocol)Value; break;
                case 1018: FUseUnicode = Convert.ToBoolean(Value); break;
                case 1019: SetEmbParamsStr(Convert.ToString(Value)); break;
                case 1020: FSSL_Cipher = Convert.ToString(Value); break;
                case 1021: FSSL_CA = Convert.ToString(Value); break;
                case 1022: FSSL_Key = Convert.ToString(Value); break;
                case 1023: FSSL_Cert = Convert.ToString(Value); break;
                case 1030: FEmbedded = Convert.ToBoolean(Value); SetMySQLAPI(); break;
                case 1031: FDirect = Convert.ToBoolean(Value); SetMySQLAPI(); break;
                case 1035: FCheckBackslashes = Convert.ToBoolean(Value); break;
                case 1042: FInteractive = Convert.ToBoolean(Value); break;
                default: return base.SetProp(Prop, Value);
            }
            return true;
        }
    }
}
