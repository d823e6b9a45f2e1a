/*
 * Implements the client side of the server's message protocol over one TCP socket. Connect opens
 * the socket, sends the startup packet and answers the authentication requests. Statements run
 * either as a simple query (ExecuteStmt) or through Parse/Describe (PrepareStmt) followed by
 * Bind/Execute (BindExecutePreparedStmt). Results are read lazily: ReadResult stops at the first
 * data row and leaves FPendingRow set, FetchStmt reads onward, and DrainActiveResult discards
 * whatever is left. FActiveResult records which result still has unread messages on the socket, so
 * each command entry point drains it before it writes. Every read loop passes notices,
 * notifications and parameter changes to ProcessAsyncMessage.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    /// <summary>
    /// SSL modes as the protocol unit names them (same order as TSSLMode).
    /// </summary>
    public enum _TSSLMode
    {
        smDisable,
        smRequire,
        smPrefer,
        smAllow
    }

    /// <summary>
    /// One column of a RowDescription or one parameter of a ParameterDescription.
    /// FormatCode (0 text, 1 binary) is set by the command before binding.
    /// </summary>
    public struct TPgSQLItemDesc
    {
        /// <summary>
        /// For parameter descriptions PrepareStmt fills only TypeOid. The other fields keep their
        /// defaults, so FormatCode stays 0 (text) unless the command sets it.
        /// </summary>
        public AnsiString FieldName;
        public int TableOid;
        public short TableCol;
        public int TypeOid;
        public short TypeSize;
        public int TypeModifier;
        public short FormatCode;
    }

    /// <summary>
    /// Writes the value of input parameter ParamNo into Dest (length and bytes).
    /// </summary>
    public delegate void TBindParamProc(TPgSQLNet Dest, int ParamNo, TPgSQLItemDesc ItemDesc);

    /// <summary>
    /// Reads one column value of Size bytes (-1 for NULL) from Source into row Row of FetchBlock.
    /// </summary>
    public delegate void TFetchBufferProc(TPgSQLNet Source, int Size, IntPtr FetchBlock, int Row, int Col);

    /// <summary>
    /// ProcessAsyncMessage wraps each single NoticeResponse in a new TPgErrors that holds just that
    /// error.
    /// </summary>
    public delegate void TPgProtocolNoticeEvent(TPgErrors Errors);

    /// <summary>
    /// Raised from whichever read loop meets the NotificationResponse, including in the middle of a
    /// fetch. PID is the process id the server sends with the notification.
    /// </summary>
    public delegate void TPgProtocolNotificationEvent(AnsiString Name, int PID, AnsiString Message);

    /// <summary>
    /// A statement on the server: its name once prepared, its descriptions and the state of its result.
    /// </summary>
    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLStatement
    {
        public bool Prepared;
        /// <summary>
        /// FetchAll and FetchRows choose the portal mode in BindExecutePreparedStmt. With FetchAll
        /// false and FetchRows &gt; 0, a named portal returns FetchRows rows per Execute. Otherwise
        /// the unnamed portal returns every row in one go.
        /// </summary>
        public bool FetchAll;
        public bool WithHold;
        public int FetchRows;
        /// <summary>
        /// Empty means not prepared, and Bind then names the unnamed statement. PrepareStmt sets
        /// "dac_N", and UnPrepareStmt clears it and does nothing while it is empty.
        /// </summary>
        protected internal string FName = "";
        /// <summary>
        /// Filled from ParameterDescription in server order. BindExecutePreparedStmt calls the bind
        /// callback once per index, and a null array counts as no parameters.
        /// </summary>
        protected internal TPgSQLItemDesc[] FParams;
        /// <summary>
        /// Replaced on every execution. BindExecutePreparedStmt copies FFields from the previous
        /// result so the columns described at prepare time carry over.
        /// </summary>
        protected internal TPgSQLResultSet FResultSet;
    }

    /// <summary>
    /// The result of one execution: row description, whether rows are still to be read, the command tag.
    /// </summary>
    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLResultSet
    {
        protected internal TPgSQLProtocol FProtocol;
        protected internal TPgSQLItemDesc[] FFields;
        /// <summary>
        /// Set by ReadResult. After ReadyForQuery it stays true only when the portal was suspended.
        /// </summary>
        protected internal bool FRowsPending;
        /// <summary>
        /// Set when a second RowDescription follows a CommandComplete, meaning a multi-statement
        /// query has started another result set. It stops both ReadResult and FetchStmt at that
        /// boundary.
        /// </summary>
        protected internal bool FNextResult;
        /// <summary>
        /// Text of the last CommandComplete, which RowsAffected and LastInsertOID parse.
        /// </summary>
        protected internal string FCommandTag = "";
        /// <summary>
        /// The type byte and length of a DataRow were already consumed, so the next reader has to
        /// start at the column count.
        /// </summary>
        protected internal bool FPendingRow;
        // a portal read FetchRows rows at a time: its name, whether the server suspended it and
        // whether its messages are still on the wire
        protected internal string FPortal = "";
        /// <summary>
        /// 0 asks Execute for all rows.
        /// </summary>
        protected internal int FMaxRows;
        protected internal bool FSuspended;
        /// <summary>
        /// True between sending Execute plus Sync and reading ReadyForQuery. While it is set, the
        /// socket holds unread messages of this result.
        /// </summary>
        protected internal bool FOnWire;

        public TPgSQLResultSet(TPgSQLProtocol Protocol)
        {
            FProtocol = Protocol;
        }

        public void Dispose()
        {
        }

        public void Free()
        {
            Dispose();
        }
    }

    /// <summary>
    /// The frontend/backend message protocol over a TCP connection (version 3.0 messages; the
    /// version sent in the startup packet comes from the subclass).
    /// </summary>
    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol : IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ProtocolMeta : DelphiClassRef
        {
            public static ProtocolMeta Instance;

            /// <summary>
            /// Running the outer class's static constructor as soon as the class reference is
            /// touched makes sure its type initialization has happened before an instance is made
            /// through it.
            /// </summary>
            static ProtocolMeta()
            {
                Instance = new ProtocolMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol).TypeHandle);
            }

            public ProtocolMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLProtocol).TypeHandle;
            }

            /// <summary>
            /// Returns a plain TPgSQLProtocol, not a subclass.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TPgSQLProtocol();
            }
        }

        /// <summary>
        /// Null before Connect and after Disconnect. SetTimeout and Disconnect check for that.
        /// </summary>
        protected internal TCRVioTcp FVio;
        /// <summary>
        /// Each message body is written between EnterSizeBlock and LeaveSizeBlock(true) in place of
        /// its Int32 length. The bodyless Terminate and Sync messages write that length directly as
        /// 4.
        /// </summary>
        protected internal TPgSQLNet FNet = new TPgSQLNet();
        protected internal string FHost = "";
        protected internal int FPort;
        /// <summary>
        /// From BackendKeyData. RequestCancel sends both values, and GetBackendPID returns the
        /// process id.
        /// </summary>
        protected internal int FProcessID;
        protected internal int FSecretKey;
        protected internal AnsiString FServerVersion;
        protected internal AnsiString FServerVersionFull;
        /// <summary>
        /// Holds every ParameterStatus the server sent, keyed by exact name; a later value for the
        /// same name replaces the earlier one.
        /// </summary>
        protected internal Dictionary<string, AnsiString> FServerParameters = new Dictionary<string, AnsiString>();
        /// <summary>
        /// Shared by statement names "dac_N" and portal names "dac_pN", so every name is unique on
        /// this connection. For example, two earlier uses make the next PrepareStmt name its
        /// statement "dac_3".
        /// </summary>
        protected internal int FStmtCounter;
        protected internal _TSSLMode FSSLMode;
        /// <summary>
        /// The single result whose messages may still be unread. Replies arrive in order on one
        /// socket, so any new command must drain it first.
        /// </summary>
        protected internal TPgSQLResultSet FActiveResult;
        protected internal TPgProtocolNoticeEvent FOnNotice;
        protected internal TPgProtocolNotificationEvent FOnNotification;
        /// <summary>
        /// Makes Dispose run its body only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Protocol version sent in the startup packet (major in the high 16 bits).
        /// </summary>
        protected internal virtual int ProtocolVersionCode()
        {
            // 3 << 16 = 196608, which is major 3, minor 0.
            return 3 << 16;
        }

        public void SetSSLOptions(_TSSLMode Mode, object IOHandler, string CACert, string Cert, string Key, string CipherList)
        {
            FSSLMode = Mode;
        }

        public void set_OnNotice(TPgProtocolNoticeEvent Value)
        {
            FOnNotice = Value;
        }

        public void set_OnNotification(TPgProtocolNotificationEvent Value)
        {
            FOnNotification = Value;
        }

        public AnsiString ServerVersion { get { return FServerVersion; } }
        public AnsiString ServerVersionFull { get { return FServerVersionFull; } }

        public int MajorServerVersion { get { return VersionPart(0); } }
        public int MinorServerVersion { get { return VersionPart(1); } }

        /// <summary>
        /// Takes the text before the first space and splits it on dots. For example, "12.4 beta"
        /// gives ["12","4"], so index 0 yields 12 and index 1 yields 4. A part that does not parse,
        /// as in "16devel", or a missing index yields 0.
        /// </summary>
        private int VersionPart(int Index)
        {
            string[] Parts = FServerVersion.ToString().Split(' ')[0].Split('.');
            int Result = 0;
            if (Index < Parts.Length)
                int.TryParse(Parts[Index], out Result);
            return Result;
        }

        /// <summary>
        /// Value of a run-time parameter the server reported (ParameterStatus), empty when unknown.
        /// </summary>
        public AnsiString GetServerParameter(AnsiString Name)
        {
            AnsiString Value;
            if (!FServerParameters.TryGetValue(Name.ToString(), out Value))
                Value = new AnsiString(new byte[0]);
            return Value;
        }

        public int GetBackendPID()
        {
            return FProcessID;
        }

        public void SetTimeout(int Timeout)
        {
            // Before Connect there is no socket, and the call does nothing.
            if (FVio != null)
                FVio.ReceiveTimeout = Timeout;
        }

        /// <summary>
        /// Opens the socket, sends the startup packet and answers the authentication request
        /// (cleartext, MD5 or SCRAM-SHA-256), then reads the parameters up to ReadyForQuery.
        /// </summary>
        public void Connect(AnsiString Server, int Port, int ConnectionTimeout, AnsiString Database, AnsiString UserName,
            AnsiString Password, AnsiString ApplicationName)
        {
            FHost = Server.ToString();
            FPort = Port;
            // A new socket on every Connect. FHost and FPort are kept because RequestCancel opens
            // its own second connection to them.
            FVio = new TCRVioTcp(FHost, Port);
            if (ConnectionTimeout > 0)
                FVio.ConnectionTimeout = ConnectionTimeout;
            FVio.Connect();
            FNet.SetVio(FVio);

            // The startup packet has no type byte, so the size block starts at once. It holds the
            // version, then NUL-terminated name/value pairs, and a final NUL ends the list.
            FNet.EnterSizeBlock();
            FNet.WriteInt32(ProtocolVersionCode());
            WriteCString("user"); FNet.WriteBytes(Bytes(UserName), 0, Bytes(UserName).Length); FNet.WriteByte(0);
            if (Database.Length > 0)
            {
                WriteCString("database"); FNet.WriteBytes(Database.Data, 0, Database.Length); FNet.WriteByte(0);
            }
            if (ApplicationName.Length > 0)
            {
                WriteCString("application_name"); FNet.WriteBytes(ApplicationName.Data, 0, ApplicationName.Length); FNet.WriteByte(0);
            }
            // UTF8 is always requested. That matches WriteCString, which encodes names as UTF-8.
            WriteCString("client_encoding"); WriteCString("UTF8");
            FNet.WriteByte(0);
            FNet.LeaveSizeBlock(true);
            FNet.FlushSend();

            // Created on request 10 and then used by requests 11 and 12 of the same loop.
            ScramState Scram = null;
            while (true)
            {
                // Each message is a type byte followed by an Int32 length that counts itself, so 4
                // is subtracted to get the body size.
                char Type = (char)FNet.ReadByte();
                int Len = FNet.ReadInt32() - 4;
                if (Type == 'R')
                {
                    // In an authentication request the first 4 body bytes are the method code, and
                    // the remaining Len-4 bytes are its data: the 4-byte salt for MD5, the
                    // mechanism list for 10, or the SASL data for 11 and 12.
                    int Code = FNet.ReadInt32();
                    byte[] Data = ReadBody(Len - 4);
                    switch (Code)
                    {
                        // Authentication succeeded. Nothing is sent, and the loop goes on reading
                        // BackendKeyData and ParameterStatus up to ReadyForQuery.
                        case 0:
                            break;
                        case 3:
                            // Cleartext password followed by a NUL terminator.
                            SendPassword(Concat(Bytes(Password), new byte[] { 0 }));
                            break;
                        case 5:
                            // Sent as 35 ASCII characters ("md5" plus 32 hex digits) and a NUL, 36
                            // bytes in all.
                            SendPassword(Encoding.ASCII.GetBytes(Md5Password(Bytes(Password), Bytes(UserName), Data) + "\0"));
                            break;
                        case 10:
                            // SCRAM-SHA-256 is chosen without reading the offered mechanism list.
                            // The initial response carries the mechanism name as a C string, then
                            // an Int32 length, then the client-first message.
                            Scram = new ScramState(Encoding.UTF8.GetString(Bytes(Password)));
                            byte[] First = Encoding.ASCII.GetBytes(Scram.ClientFirst());
                            FNet.WriteByte((byte)'p');
                            FNet.EnterSizeBlock();
                            WriteCString("SCRAM-SHA-256");
                            FNet.WriteInt32(First.Length);
                            FNet.WriteBytes(First, 0, First.Length);
                            FNet.LeaveSizeBlock(true);
                            FNet.FlushSend();
                            break;
                        case 11:
                            // The client-final message goes out without a NUL, because
                            // SASLResponse carries raw bytes.
                            SendPassword(Encoding.ASCII.GetBytes(Scram.ClientFinal(Encoding.ASCII.GetString(Data))));
                            break;
                        case 12:
                            // Throws a fatal error when the server signature does not match.
                            // Otherwise the server follows with request 0.
                            Scram.CheckServerFinal(Encoding.ASCII.GetString(Data));
                            break;
                        default:
                            throw new EPgError(TPgSeverity.sFatal, "Authentication method " + Code + " is not supported");
                    }
                }
                else if (Type == 'E')
                    throw ReadError();
                else if (!ProcessAsyncMessage(Type, Len))
                {
                    // BackendKeyData: two Int32 values, exactly its 8-byte body.
                    if (Type == 'K')
                    {
                        FProcessID = FNet.ReadInt32();
                        FSecretKey = FNet.ReadInt32();
                    }
                    else if (Type == 'Z')
                    {
                        // ReadyForQuery's one status byte is read and dropped, which ends the
                        // connect.
                        ReadBody(Len);
                        break;
                    }
                    else
                        ReadBody(Len);
                }
            }
        }

        public void Disconnect()
        {
            if (FVio == null)
                return;
            try
            {
                // Terminate message. Any send error is swallowed, and the socket is still closed
                // and nulled, so a second call returns early. FNet is freed only by Dispose.
                FNet.WriteByte((byte)'X');
                FNet.WriteInt32(4);
                FNet.FlushSend();
            }
            catch (Exception)
            {
                // the server may already have closed the connection
            }
            FVio.Close();
            FVio = null;
        }

        /// <summary>
        /// Sends Sync and waits for ReadyForQuery; a broken connection raises the fatal error.
        /// </summary>
        public void Ping(bool RaiseError)
        {
            try
            {
                // Draining first ensures the ReadyForQuery that is read belongs to this Sync. With
                // RaiseError false, every exception is swallowed, including a server error.
                DrainActiveResult();
                FNet.WriteByte((byte)'S');
                FNet.WriteInt32(4);
                FNet.FlushSend();
                ReadUntilReady(null);
            }
            catch (Exception)
            {
                if (RaiseError)
                    throw;
            }
        }

        /// <summary>
        /// Asks the server on a second connection to cancel the running query.
        /// </summary>
        public void RequestCancel()
        {
            // A fresh socket with no startup packet. The 16-byte packet holds its length, the
            // fixed cancel request code, and the process id and secret key from BackendKeyData. No
            // reply is read.
            TCRVioTcp Vio = new TCRVioTcp(FHost, FPort);
            TPgSQLNet Net = new TPgSQLNet();
            try
            {
                Vio.Connect();
                Net.SetVio(Vio);
                Net.WriteInt32(16);
                Net.WriteInt32(80877102);
                Net.WriteInt32(FProcessID);
                Net.WriteInt32(FSecretKey);
                Net.FlushSend();
            }
            finally
            {
                Vio.Close();
            }
        }

        /// <summary>
        /// Simple query: sends the text and reads up to the first rows, or to the end when the
        /// statement returns none.
        /// </summary>
        public void ExecuteStmt(TPgSQLStatement Stmt, AnsiString SQL, TParsedStmtType ParsedType)
        {
            DrainActiveResult();
            // A Query message is the SQL text plus a NUL. Stmt.FName is left as it is.
            FNet.WriteByte((byte)'Q');
            FNet.EnterSizeBlock();
            FNet.WriteBytes(Bytes(SQL), 0, Bytes(SQL).Length);
            FNet.WriteByte(0);
            FNet.LeaveSizeBlock(true);
            FNet.FlushSend();
            // The fresh result starts with no fields, so FFields comes only from this query's
            // RowDescription. For a query of several statements, FNextResult marks where each
            // later result set begins.
            Stmt.FResultSet = new TPgSQLResultSet(this);
            ReadResult(Stmt.FResultSet);
        }

        /// <summary>
        /// Parse and Describe of a named statement; keeps the parameter and row descriptions.
        /// </summary>
        public void PrepareStmt(TPgSQLStatement Stmt, AnsiString SQL, TParsedStmtType ParsedType, int[] ParamTypes)
        {
            DrainActiveResult();
            // Parse, Describe and Sync go out in one flush, because WriteSync flushes.
            FStmtCounter++;
            Stmt.FName = "dac_" + FStmtCounter;
            FNet.WriteByte((byte)'P');
            FNet.EnterSizeBlock();
            WriteCString(Stmt.FName);
            FNet.WriteBytes(Bytes(SQL), 0, Bytes(SQL).Length);
            FNet.WriteByte(0);
            int Count = ParamTypes == null ? 0 : ParamTypes.Length;
            // A type OID of 0 leaves the type of that parameter to the server.
            FNet.WriteInt16((short)Count);
            for (int i = 0; i < Count; i++)
                FNet.WriteInt32(ParamTypes[i]);
            FNet.LeaveSizeBlock(true);
            FNet.WriteByte((byte)'D');
            FNet.EnterSizeBlock();
            // 'S' describes the prepared statement; 'P' would describe a portal.
            FNet.WriteByte((byte)'S');
            WriteCString(Stmt.FName);
            FNet.LeaveSizeBlock(true);
            WriteSync();
            Stmt.FResultSet = new TPgSQLResultSet(this);
            Stmt.FParams = new TPgSQLItemDesc[0];
            // The handler consumes ParameterDescription and RowDescription. NoData and
            // ParseComplete are skipped unread, so a statement without rows keeps FFields null. A
            // Parse error is raised only after ReadyForQuery, and by then FName is already set.
            ReadUntilReady(delegate(char Type, int Len)
            {
                if (Type == 't')
                {
                    // Read through ushort so counts above 32767 stay positive.
                    int n = (ushort)FNet.ReadInt16();
                    Stmt.FParams = new TPgSQLItemDesc[n];
                    for (int i = 0; i < n; i++)
                        Stmt.FParams[i].TypeOid = FNet.ReadInt32();
                    return true;
                }
                if (Type == 'T')
                {
                    Stmt.FResultSet.FFields = ReadRowDescription();
                    return true;
                }
                return false;
            });
        }

        public void UnPrepareStmt(TPgSQLStatement Stmt)
        {
            if (Stmt == null || Stmt.FName == "")
                return;
            DrainActiveResult();
            FNet.WriteByte((byte)'C');
            FNet.EnterSizeBlock();
            FNet.WriteByte((byte)'S');
            WriteCString(Stmt.FName);
            FNet.LeaveSizeBlock(true);
            WriteSync();
            // Cleared before the reply is read, so the name is empty even if the server raises an
            // error.
            Stmt.FName = "";
            ReadUntilReady(null);
        }

        /// <summary>
        /// Bind (parameters through the callback, in the formats the command chose) and Execute of
        /// the prepared statement, then reads up to the first rows or to the end.
        /// </summary>
        public void BindExecutePreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParam)
        {
            DrainActiveResult();
            TPgSQLItemDesc[] Params = Stmt.FParams ?? new TPgSQLItemDesc[0];
            TPgSQLItemDesc[] Fields = Stmt.FResultSet != null && Stmt.FResultSet.FFields != null ? Stmt.FResultSet.FFields : new TPgSQLItemDesc[0];
            // FetchAll off: a named portal read FetchRows rows at a time (it lives until the
            // transaction ends, so the caller keeps one open)
            string Portal = !Stmt.FetchAll && Stmt.FetchRows > 0 ? "dac_p" + (++FStmtCounter) : "";
            FNet.WriteByte((byte)'B');
            FNet.EnterSizeBlock();
            WriteCString(Portal);
            WriteCString(Stmt.FName);
            // The layout is the count of parameter format codes, one code per parameter, then the
            // count of values. The callback then writes each value as its Int32 length (-1 for
            // NULL) followed by its bytes.
            FNet.WriteInt16((short)Params.Length);
            for (int i = 0; i < Params.Length; i++)
                FNet.WriteInt16(Params[i].FormatCode);
            FNet.WriteInt16((short)Params.Length);
            try
            {
                for (int i = 0; i < Params.Length; i++)
                    BindParam(FNet, i, Params[i]);
            }
            catch
            {
                // a value that does not convert: the half-written message is not sent
                FNet.ClearWriteBuffer();
                throw;
            }
            // Result format codes, one per described column. With no columns the count is 0, which
            // means all columns come back as text.
            FNet.WriteInt16((short)Fields.Length);
            for (int i = 0; i < Fields.Length; i++)
                FNet.WriteInt16(Fields[i].FormatCode);
            FNet.LeaveSizeBlock(true);
            TPgSQLResultSet Result = new TPgSQLResultSet(this);
            Result.FPortal = Portal;
            // A named portal fetches FetchRows rows per Execute; 0 fetches all rows at once.
            Result.FMaxRows = Portal != "" ? Stmt.FetchRows : 0;
            // Bind, Execute and Sync leave the client in the single flush done by WriteSync.
            WriteExecute(Result);
            // Execute sends no RowDescription, so the columns described by PrepareStmt are copied.
            // This happens before ReadResult runs.
            Result.FFields = Stmt.FResultSet != null ? Stmt.FResultSet.FFields : null;
            Stmt.FResultSet = Result;
            ReadResult(Result);
        }

        /// <summary>
        /// Reads up to FetchRows data rows, handing each column to the callback. Returns the
        /// number of rows read.
        /// </summary>
        public int FetchStmt(TPgSQLStatement Stmt, int FetchRows, IntPtr FetchBlock, TFetchBufferProc ReadValue)
        {
            TPgSQLResultSet Result = Stmt.FResultSet;
            int Rows = 0;
            if (Result != null)
                Result.FNextResult = false;
            // Row indexes passed to the callback count from 0 within each call. For example, a
            // 250-row portal with FetchRows 100 returns 100 rows and stops before PortalSuspended.
            // The next call reads 's' and 'Z', which leaves FRowsPending true and FOnWire false,
            // then sends Execute again.
            while (Result != null && Result.FRowsPending && !Result.FNextResult && Rows < FetchRows)
            {
                if (!Result.FOnWire)
                {
                    // a suspended portal: ask for its next rows
                    DrainActiveResult();
                    WriteExecute(Result);
                    // WriteExecute does not go through ReadResult, so the result is marked active
                    // here.
                    FActiveResult = Result;
                }
                char Type = 'D';
                int Len = 0;
                // ReadResult already consumed this row's header, so Type stays 'D'.
                if (Result.FPendingRow)
                    Result.FPendingRow = false;
                else
                {
                    Type = (char)FNet.ReadByte();
                    Len = FNet.ReadInt32() - 4;
                }
                if (Type == 'D')
                {
                    int Cols = (ushort)FNet.ReadInt16();
                    for (int Col = 0; Col < Cols; Col++)
                    {
                        // The callback must consume exactly Size bytes (none for -1) or every
                        // later read falls out of step.
                        int Size = FNet.ReadInt32();
                        ReadValue(FNet, Size, FetchBlock, Rows, Col);
                    }
                    Rows++;
                }
                else
                    ReadResultMessage(Result, Type, Len);
            }
            return Rows;
        }

        public bool NoData(TPgSQLStatement Stmt)
        {
            // True with no result, with rows exhausted, or when stopped at the start of another
            // result set.
            return Stmt.FResultSet == null || !Stmt.FResultSet.FRowsPending || Stmt.FResultSet.FNextResult;
        }

        public bool HasMoreResultSets()
        {
            // Looks at the active result, not at a statement. After ReadyForQuery FActiveResult is
            // null, so the answer is false.
            return FActiveResult != null && FActiveResult.FNextResult;
        }

        public bool RowsReturn(TPgSQLStatement Stmt)
        {
            // Non-null once a RowDescription was read or carried over from PrepareStmt. A
            // statement answered by NoData keeps it null.
            return Stmt.FResultSet != null && Stmt.FResultSet.FFields != null;
        }

        /// <summary>
        /// A function returning void answers one column of type void (OID 2278).
        /// </summary>
        public bool IsVoidFunc(TPgSQLStatement Stmt)
        {
            return RowsReturn(Stmt) && Stmt.FResultSet.FFields.Length == 1 && Stmt.FResultSet.FFields[0].TypeOid == 2278;
        }

        public void DescribeFields(TPgSQLStatement Stmt, ref TPgSQLItemDesc[] Fields)
        {
            // Hands out the statement's own array, not a copy, so FormatCode values set through it
            // are used by the next Bind.
            Fields = Stmt.FResultSet != null ? Stmt.FResultSet.FFields : null;
        }

        public void DescribeParams(TPgSQLStatement Stmt, ref TPgSQLItemDesc[] Params)
        {
            // The same array Bind reads, so format codes set through it reach
            // BindExecutePreparedStmt.
            Params = Stmt.FParams;
        }

        /// <summary>
        /// Rows of the last command tag: "INSERT oid rows", "UPDATE rows", "SELECT rows", ...
        /// </summary>
        public int RowsAffected(TPgSQLStatement Stmt)
        {
            // Takes the last word of a tag with at least two words. For example, "INSERT 0 5"
            // gives 5, "UPDATE 3" gives 3 and "BEGIN" gives 0.
            string[] Tag = Stmt.FResultSet == null ? new string[0] : Stmt.FResultSet.FCommandTag.Split(' ');
            int Result = 0;
            if (Tag.Length >= 2)
                int.TryParse(Tag[Tag.Length - 1], out Result);
            return Result;
        }

        public long LastInsertOID(TPgSQLStatement Stmt)
        {
            // For example, "INSERT 16385 1" gives 16385. "INSERT 0 1" and every non-INSERT tag
            // give 0.
            string[] Tag = Stmt.FResultSet == null ? new string[0] : Stmt.FResultSet.FCommandTag.Split(' ');
            long Result = 0;
            if (Tag.Length == 3 && Tag[0] == "INSERT")
                long.TryParse(Tag[1], out Result);
            return Result;
        }

        /// <summary>
        /// Reads and drops the rows not fetched, up to ReadyForQuery.
        /// </summary>
        public void CloseStmt(TPgSQLStatement Stmt)
        {
            TPgSQLResultSet Result = Stmt.FResultSet;
            // Reading the active result to its end drops any remaining rows of the current
            // Execute.
            if (Result != null && Result == FActiveResult)
                DrainActiveResult();
            if (Result != null && Result.FSuspended)
            {
                // A suspended portal is closed with Close 'P' and Sync. A result that is neither
                // active nor suspended sends nothing.
                FNet.WriteByte((byte)'C');
                FNet.EnterSizeBlock();
                FNet.WriteByte((byte)'P');
                WriteCString(Result.FPortal);
                FNet.LeaveSizeBlock(true);
                WriteSync();
                // Cleared before reading, so the state is reset even if the server raises an
                // error.
                Result.FSuspended = false;
                Result.FRowsPending = false;
                ReadUntilReady(null);
            }
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Closes the socket without sending Terminate, unlike Disconnect.
                if (FVio != null)
                    FVio.Close();
                FNet.Free();
                Disposed_ = true;
            }
        }

        #region messages

        /// <summary>
        /// Returns true when it has read exactly Len body bytes; on false, ReadUntilReady skips the
        /// body itself.
        /// </summary>
        protected internal delegate bool TMessageHandler(char Type, int Len);

        private static byte[] Bytes(AnsiString S)
        {
            // A null Data becomes an empty array.
            return S.Data ?? new byte[0];
        }

        private static byte[] Concat(byte[] A, byte[] B)
        {
            byte[] Result = new byte[A.Length + B.Length];
            Buffer.BlockCopy(A, 0, Result, 0, A.Length);
            Buffer.BlockCopy(B, 0, Result, A.Length, B.Length);
            return Result;
        }

        private void WriteCString(string S)
        {
            byte[] Data = Encoding.UTF8.GetBytes(S);
            FNet.WriteBytes(Data, 0, Data.Length);
            FNet.WriteByte(0);
        }

        private void WriteSync()
        {
            FNet.WriteByte((byte)'S');
            FNet.WriteInt32(4);
            // Each command's messages are sent together when its Sync is written.
            FNet.FlushSend();
        }

        /// <summary>
        /// Execute of the result's portal (all rows, or FMaxRows) and Sync.
        /// </summary>
        private void WriteExecute(TPgSQLResultSet Result)
        {
            FNet.WriteByte((byte)'E');
            FNet.EnterSizeBlock();
            WriteCString(Result.FPortal);
            FNet.WriteInt32(Result.FMaxRows);
            FNet.LeaveSizeBlock(true);
            WriteSync();
            // Marks the result as having messages on the wire, and clears the suspension the next
            // PortalSuspended may set again.
            Result.FSuspended = false;
            Result.FOnWire = true;
        }

        private void SendPassword(byte[] Data)
        {
            FNet.WriteByte((byte)'p');
            FNet.EnterSizeBlock();
            FNet.WriteBytes(Data, 0, Data.Length);
            FNet.LeaveSizeBlock(true);
            FNet.FlushSend();
        }

        private byte[] ReadBody(int Len)
        {
            // A zero length gives an empty array without reading.
            byte[] Data = new byte[Len];
            if (Len > 0)
                FNet.ReadBytes(ref Data, 0, Len);
            return Data;
        }

        private static string Md5Password(byte[] Password, byte[] User, byte[] Salt)
        {
            // Computes md5(password + user) as 32 lowercase hex digits, then md5 of those ASCII
            // digits followed by the 4-byte salt, and prefixes "md5".
            using (MD5 Md5 = MD5.Create())
            {
                string Inner = Hex(Md5.ComputeHash(Concat(Password, User)));
                return "md5" + Hex(Md5.ComputeHash(Concat(Encoding.ASCII.GetBytes(Inner), Salt)));
            }
        }

        private static string Hex(byte[] Data)
        {
            StringBuilder S = new StringBuilder();
            // Two lowercase digits per byte: {0x0a, 0xff} gives "0aff".
            foreach (byte b in Data)
                S.Append(b.ToString("x2"));
            return S.ToString();
        }

        private TPgSQLItemDesc[] ReadRowDescription()
        {
            // Fields are read in protocol order: name as a C string, table OID, column number,
            // type OID, size, modifier, format.
            int n = (ushort)FNet.ReadInt16();
            TPgSQLItemDesc[] Fields = new TPgSQLItemDesc[n];
            for (int i = 0; i < n; i++)
            {
                Fields[i].FieldName = FNet.ReadString();
                Fields[i].TableOid = FNet.ReadInt32();
                Fields[i].TableCol = FNet.ReadInt16();
                Fields[i].TypeOid = FNet.ReadInt32();
                Fields[i].TypeSize = FNet.ReadInt16();
                Fields[i].TypeModifier = FNet.ReadInt32();
                Fields[i].FormatCode = FNet.ReadInt16();
            }
            return Fields;
        }

        /// <summary>
        /// Reads the fields of an ErrorResponse or NoticeResponse.
        /// </summary>
        private EPgError ReadError()
        {
            Dictionary<char, string> F = new Dictionary<char, string>();
            while (true)
            {
                // Each field is a code byte followed by a C string, and a zero code ends the list.
                byte Code = FNet.ReadByte();
                if (Code == 0)
                    break;
                F[(char)Code] = FNet.ReadString().ToString();
            }
            string Sev;
            // 'V' is preferred because 'S' may be localized. A severity that is not recognized, or
            // is missing, maps to sError.
            if (!F.TryGetValue('V', out Sev) && !F.TryGetValue('S', out Sev))
                Sev = "ERROR";
            TPgSeverity Severity;
            switch (Sev)
            {
                case "FATAL": Severity = TPgSeverity.sFatal; break;
                case "PANIC": Severity = TPgSeverity.sPanic; break;
                case "WARNING": Severity = TPgSeverity.sWarning; break;
                case "NOTICE": Severity = TPgSeverity.sNotice; break;
                case "DEBUG": Severity = TPgSeverity.sDebug; break;
                case "INFO": Severity = TPgSeverity.sInfo; break;
                case "LOG": Severity = TPgSeverity.sLog; break;
                default: Severity = TPgSeverity.sError; break;
            }
            // A missing field reads as "".
            Func<char, string> Get = delegate(char c) { string v; return F.TryGetValue(c, out v) ? v : ""; };
            int Position, Line;
            // A missing or non-numeric position or line gives 0.
            int.TryParse(Get('P'), out Position);
            int.TryParse(Get('L'), out Line);
            // By protocol field code these are the SQLSTATE, message, detail, hint, where, file
            // and routine.
            return new EPgError(Severity, Get('C'), Get('M'), Get('D'), Get('H'), Get('W'), Get('F'), Get('R'), Position, Line);
        }

        /// <summary>
        /// Notices, notifications and parameter changes can come at any time.
        /// </summary>
        private bool ProcessAsyncMessage(char Type, int Len)
        {
            switch (Type)
            {
                case 'N':
                    // Read even when no handler is set, so the stream stays aligned.
                    EPgError Notice = ReadError();
                    if (FOnNotice != null)
                    {
                        TPgErrors Errors = new TPgErrors();
                        Errors.Add(Notice);
                        FOnNotice(Errors);
                    }
                    return true;
                case 'A':
                    int PID = FNet.ReadInt32();
                    AnsiString Name = FNet.ReadString();
                    AnsiString Message = FNet.ReadString();
                    if (FOnNotification != null)
                        FOnNotification(Name, PID, Message);
                    return true;
                case 'S':
                    string Param = FNet.ReadString().ToString();
                    AnsiString Value = FNet.ReadString();
                    FServerParameters[Param] = Value;
                    if (Param == "server_version")
                    {
                        // The same server_version value is stored in both version fields.
                        FServerVersion = Value;
                        FServerVersionFull = Value;
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads messages up to ReadyForQuery; the first server error is raised after it.
        /// </summary>
        private void ReadUntilReady(TMessageHandler Handler)
        {
            // Only the first error is kept. Reading goes on to ReadyForQuery so the connection
            // ends idle, and the error is thrown after that.
            EPgError Error = null;
            while (true)
            {
                char Type = (char)FNet.ReadByte();
                int Len = FNet.ReadInt32() - 4;
                if (Type == 'Z')
                {
                    ReadBody(Len);
                    break;
                }
                if (Type == 'E')
                {
                    EPgError E = ReadError();
                    if (Error == null)
                        Error = E;
                }
                else if (!ProcessAsyncMessage(Type, Len) && (Handler == null || !Handler(Type, Len)))
                    ReadBody(Len);
            }
            if (Error != null)
                throw Error;
        }

        /// <summary>
        /// Reads the answer of an execution up to its first data row (left for FetchStmt) or to
        /// ReadyForQuery.
        /// </summary>
        private void ReadResult(TPgSQLResultSet Result)
        {
            // Marked active first so any later command drains it.
            FActiveResult = Result;
            Result.FRowsPending = true;
            Result.FOnWire = true;
            // For example, with "SELECT ... WHERE false; SELECT 1" the first T and C are read, the
            // next T sets FNextResult and ends the loop, and its flag is cleared below. The rows
            // of the second result set stay for FetchStmt.
            while (Result.FOnWire && !Result.FNextResult)
            {
                char Type = (char)FNet.ReadByte();
                int Len = FNet.ReadInt32() - 4;
                if (Type == 'D')
                {
                    // the row stays unread for FetchStmt, which knows its header was read
                    Result.FPendingRow = true;
                    return;
                }
                ReadResultMessage(Result, Type, Len);
            }
            Result.FNextResult = false;
        }

        /// <summary>
        /// One message of an execution other than a data row.
        /// </summary>
        private void ReadResultMessage(TPgSQLResultSet Result, char Type, int Len)
        {
            switch (Type)
            {
                case 'T':
                    TPgSQLItemDesc[] Fields = ReadRowDescription();
                    // The first RowDescription, or one arriving before any CommandComplete, only
                    // sets the columns. One arriving after a completed result with columns starts
                    // another result set.
                    if (Result.FFields != null && Result.FCommandTag != "")
                        Result.FNextResult = true;
                    Result.FFields = Fields;
                    break;
                case 'C':
                    Result.FCommandTag = FNet.ReadString().ToString();
                    break;
                case 'E':
                    EPgError Error = ReadError();
                    // The pending Sync means ReadUntilReady can bring the connection back to idle
                    // before the state is cleared and the error thrown.
                    ReadUntilReady(null);
                    Result.FRowsPending = false;
                    Result.FSuspended = false;
                    Result.FOnWire = false;
                    FActiveResult = null;
                    throw Error;
                case 's':
                    Result.FSuspended = true;
                    break;
                case 'Z':
                    ReadBody(Len);
                    // After Sync the result stays pending only when the portal was suspended.
                    Result.FRowsPending = Result.FSuspended;
                    Result.FOnWire = false;
                    FActiveResult = null;
                    break;
                default:
                    if (!ProcessAsyncMessage(Type, Len))
                        ReadBody(Len);
                    break;
            }
        }

        /// <summary>
        /// Reads and drops what is left of the running execution, so the next message starts clean.
        /// </summary>
        private void DrainActiveResult()
        {
            TPgSQLResultSet Result = FActiveResult;
            while (Result != null && Result.FOnWire)
            {
                // The row header is already consumed, so only the column count and each length
                // plus its bytes remain. A NULL length of -1 is clamped to 0.
                if (Result.FPendingRow)
                {
                    Result.FPendingRow = false;
                    int Cols = (ushort)FNet.ReadInt16();
                    for (int Col = 0; Col < Cols; Col++)
                        ReadBody(Math.Max(FNet.ReadInt32(), 0));
                    continue;
                }
                char Type = (char)FNet.ReadByte();
                int Len = FNet.ReadInt32() - 4;
                if (Type == 'D')
                    ReadBody(Len);
                else
                    ReadResultMessage(Result, Type, Len);
            }
            // Cleared even when there was no active result.
            FActiveResult = null;
        }

        #endregion

        /// <summary>
        /// SCRAM-SHA-256 client exchange (RFC 5802 / RFC 7677) without channel binding.
        /// </summary>
        private class ScramState
        {
            /// <summary>
            /// One instance serves one authentication exchange.
            /// </summary>
            private readonly string Password;
            private readonly string ClientNonce;
            private string ClientFirstBare;
            private byte[] ServerSignature;

            public ScramState(string Password)
            {
                this.Password = Password;
                // 18 random bytes give 24 base64 characters, with no padding and no commas.
                byte[] Nonce = new byte[18];
                using (RandomNumberGenerator Rng = RandomNumberGenerator.Create())
                    Rng.GetBytes(Nonce);
                ClientNonce = Convert.ToBase64String(Nonce);
            }

            public string ClientFirst()
            {
                // The empty n= leaves the user name to the one in the startup packet. The "n,,"
                // header means no channel binding. ClientFirst must run before ClientFinal,
                // because the bare message goes into AuthMessage.
                ClientFirstBare = "n=,r=" + ClientNonce;
                return "n,," + ClientFirstBare;
            }

            public string ClientFinal(string ServerFirst)
            {
                Dictionary<char, string> A = Attributes(ServerFirst);
                // The server nonce must extend the client nonce. A missing r, s or i attribute
                // makes the dictionary indexer throw KeyNotFoundException.
                string Nonce = A['r'];
                if (!Nonce.StartsWith(ClientNonce))
                    throw new EPgError(TPgSeverity.sFatal, "SCRAM: invalid server nonce");
                byte[] Salt = Convert.FromBase64String(A['s']);
                int Iterations = int.Parse(A['i']);
                byte[] SaltedPassword = Hi(Encoding.UTF8.GetBytes(Password), Salt, Iterations);
                byte[] ClientKey = Hmac(SaltedPassword, Encoding.ASCII.GetBytes("Client Key"));
                byte[] StoredKey;
                using (SHA256 Sha = SHA256.Create())
                    StoredKey = Sha.ComputeHash(ClientKey);
                // The c= attribute has to match the header sent in ClientFirst.
                string WithoutProof = "c=biws,r=" + Nonce;
                byte[] AuthMessage = Encoding.ASCII.GetBytes(ClientFirstBare + "," + ServerFirst + "," + WithoutProof);
                byte[] ClientSignature = Hmac(StoredKey, AuthMessage);
                // Both arrays are 32-byte SHA-256 outputs, and the proof is their bytewise XOR.
                byte[] Proof = new byte[ClientKey.Length];
                for (int i = 0; i < Proof.Length; i++)
                    Proof[i] = (byte)(ClientKey[i] ^ ClientSignature[i]);
                byte[] ServerKey = Hmac(SaltedPassword, Encoding.ASCII.GetBytes("Server Key"));
                // Kept for CheckServerFinal.
                ServerSignature = Hmac(ServerKey, AuthMessage);
                return WithoutProof + ",p=" + Convert.ToBase64String(Proof);
            }

            public void CheckServerFinal(string ServerFinal)
            {
                Dictionary<char, string> A = Attributes(ServerFinal);
                string V;
                // Compares the base64 texts. A server-final without v= fails the same way.
                if (!A.TryGetValue('v', out V) || V != Convert.ToBase64String(ServerSignature))
                    throw new EPgError(TPgSeverity.sFatal, "SCRAM: invalid server signature");
            }

            /// <summary>
            /// Splits on commas. A part shorter than two characters, or without '=' at index 1, is
            /// skipped, and only the first '=' splits, so base64 padding in the value survives. A
            /// repeated key keeps its last value.
            /// </summary>
            private static Dictionary<char, string> Attributes(string S)
            {
                Dictionary<char, string> Result = new Dictionary<char, string>();
                foreach (string Part in S.Split(','))
                    if (Part.Length >= 2 && Part[1] == '=')
                        Result[Part[0]] = Part.Substring(2);
                return Result;
            }

            private static byte[] Hmac(byte[] Key, byte[] Data)
            {
                using (HMACSHA256 H = new HMACSHA256(Key))
                    return H.ComputeHash(Data);
            }

            private static byte[] Hi(byte[] Password, byte[] Salt, int Iterations)
            {
                // PBKDF2 with HMAC-SHA-256 for the single block number 1, giving 32 bytes. For
                // example, 4096 iterations XOR U1 through U4096, and an iteration count of 1 or
                // less returns U1 alone.
                byte[] U = Hmac(Password, Concat(Salt, new byte[] { 0, 0, 0, 1 }));
                byte[] Result = (byte[])U.Clone();
                for (int i = 1; i < Iterations; i++)
                {
                    U = Hmac(Password, U);
                    for (int j = 0; j < Result.Length; j++)
                        Result[j] ^= U[j];
                }
                return Result;
            }
        }
    }
}
