/*
 * Extends the DBAccess base classes with members the universal components use, then gives the
 * DBAccess unit class static helpers that edit SELECT text. Connection members forward savepoint
 * and retaining calls to the used transaction and create a statement for ParamByName on first use.
 * EncryptTable and GetTableNames open short-lived data sets or metadata objects and free them in
 * finally blocks. The SQL helpers share one path: TopLevelWords lists the upper-cased words
 * outside parentheses, FindClause picks a clause's start and end from that list, and the _Get and
 * _Set methods slice or rebuild the text from those two positions, which lets _AddWhere build on
 * _GetWhere and _SetWhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    // Members of the DBAccess base classes that the universal components (UniDac) reach through
    // base: connection events and settings, the internal default transaction, the connections of a
    // transaction, the script's own settings.

    public partial class TCustomDAConnection
    {
        /// <summary>
        /// The transaction a connection holds for itself; IsInternalTrStored compares a transaction
        /// against it to tell this internal one from a user's.
        /// </summary>
        protected internal TDATransaction FInternalDefTransaction;
        protected internal TNotifyEvent FBeforeConnect;
        protected internal TNotifyEvent FAfterConnect;
        protected internal TNotifyEvent FBeforeDisconnect;
        protected internal TNotifyEvent FAfterDisconnect;
        protected internal TConnectionLostEvent FOnConnectionLost;
        protected internal TCRIOHandler FIOHandler;
        protected internal bool FDebug;
        protected internal bool FConvertEOL;
        protected internal TDAMapRules FDataTypeMap;
        protected internal TCustomConnectDialog FConnectDialog;
        /// <summary>
        /// Statement behind ParamByName, created on first use by CreateSQL and then kept, so
        /// parameters set through it persist between calls.
        /// </summary>
        protected internal TCustomDASQL FCommand;

        /// <summary>
        /// The get_/set_ pairs replace the whole handler, while the event accessors add or remove
        /// one delegate on the same field.
        /// </summary>
        public TNotifyEvent get_BeforeConnect() { return FBeforeConnect; }
        public void set_BeforeConnect(TNotifyEvent Value) { FBeforeConnect = Value; }
        public event TNotifyEvent BeforeConnect { add { FBeforeConnect += value; } remove { FBeforeConnect -= value; } }
        public TNotifyEvent get_AfterConnect() { return FAfterConnect; }
        public void set_AfterConnect(TNotifyEvent Value) { FAfterConnect = Value; }
        public event TNotifyEvent AfterConnect { add { FAfterConnect += value; } remove { FAfterConnect -= value; } }
        public TNotifyEvent get_BeforeDisconnect() { return FBeforeDisconnect; }
        public void set_BeforeDisconnect(TNotifyEvent Value) { FBeforeDisconnect = Value; }
        public event TNotifyEvent BeforeDisconnect { add { FBeforeDisconnect += value; } remove { FBeforeDisconnect -= value; } }
        public TNotifyEvent get_AfterDisconnect() { return FAfterDisconnect; }
        public void set_AfterDisconnect(TNotifyEvent Value) { FAfterDisconnect = Value; }
        public event TNotifyEvent AfterDisconnect { add { FAfterDisconnect += value; } remove { FAfterDisconnect -= value; } }
        public TConnectionLostEvent get_OnConnectionLost() { return FOnConnectionLost; }
        public void set_OnConnectionLost(TConnectionLostEvent Value) { FOnConnectionLost = Value; }
        public event TConnectionLostEvent OnConnectionLost { add { FOnConnectionLost += value; } remove { FOnConnectionLost -= value; } }

        public TCRIOHandler IOHandler { get { return FIOHandler; } set { FIOHandler = value; } }
        public bool Debug { get { return FDebug; } set { FDebug = value; } }
        public bool ConvertEOL { get { return FConvertEOL; } set { FConvertEOL = value; } }
        public TDAMapRules DataTypeMap { get { return FDataTypeMap; } set { FDataTypeMap = value; } }
        public TCustomConnectDialog ConnectDialog { get { return FConnectDialog; } set { FConnectDialog = value; } }

        /// <summary>
        /// Streaming checks: the type map is stored only when one is assigned, the password only
        /// when it is not empty, and Connected whenever it is true.
        /// </summary>
        public bool stored_DataTypeMap() { return FDataTypeMap != null; }
        public bool stored_Password() { return FPassword != ""; }
        protected internal bool IsConnectedStored() { return Connected; }

        /// <summary>
        /// Open and Close are plain aliases of Connect and Disconnect.
        /// </summary>
        public void Open() { Connect(); }
        public void Close() { Disconnect(); }

        /// <summary>
        /// Both read FTransactions as is; List&lt;T&gt; throws ArgumentOutOfRangeException for an
        /// index outside 0..TransactionCount-1.
        /// </summary>
        public int TransactionCount { get { return FTransactions.Count; } }
        public TDATransaction this[int Index] { get { return FTransactions[Index]; } }

        /// <summary>Drops the provider connection, e.g. when the connection's provider changes.</summary>
        protected internal void FreeIConnection()
        {
            // Nothing to drop when no provider connection exists, so repeated calls are harmless.
            if (FIConnection == null)
                return;
            // The old object is kept in a local so that it is freed only after
            // SetIConnection(null) and the field have both been cleared.
            TCRConnection Old = FIConnection;
            SetIConnection(null);
            FIConnection = null;
            Old.Free();
        }

        /// <summary>Shares Source's open provider connection.</summary>
        public void AssignConnect(TCustomDAConnection Source)
        {
            // Disconnects first in every case; with a null Source, or one without a provider
            // connection, that is all the call does.
            Disconnect();
            if (Source != null && Source.FIConnection != null)
            {
                // A provider connection is created for this connection, and its AssignConnect is
                // then given Source's provider connection.
                CreateIConnection();
                FIConnection.AssignConnect(Source.FIConnection);
            }
        }

        /// <summary>A parameter of the statement the connection runs for ExecSQL.</summary>
        public TDAParam ParamByName(string Name)
        {
            if (FCommand == null)
                FCommand = CreateSQL();
            return FCommand.Params.ParamByName(Name);
        }

        /// <summary>Rewrites Fields of every row of TableName through Encryptor.</summary>
        public void EncryptTable(string TableName, TCREncryptor Encryptor, string Fields)
        {
            TCustomDADataSet DataSet = CreateDataSet();
            try
            {
                // Every column and every row of the table is read, so the loop below visits each
                // row once.
                DataSet.SQL.Text = "SELECT * FROM " + TableName;
                // The encryptor and field list are handed over only when the data set has
                // encryption settings.
                if (DataSet.Encryption != null)
                {
                    DataSet.Encryption.FEncryptor = Encryptor;
                    DataSet.Encryption.FFields = Fields;
                }
                DataSet.Open();
                // Names may be separated by ';' or ','; empty pieces are dropped and each name is
                // trimmed below, so "Name; Phone," yields Name and Phone.
                string[] Names = Fields.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                // An empty table is at Eof right after Open, so nothing is edited or posted.
                while (!DataSet.Eof)
                {
                    DataSet.Edit();
                    foreach (string Name in Names)
                    {
                        TField Field = DataSet.FieldByName(Name.Trim());
                        // Assigning a field its own value marks it as changed, so Post writes it
                        // back through the data set's encryption settings.
                        Field.Value = Field.Value;
                    }
                    DataSet.Post();
                    DataSet.Next();
                }
            }
            finally
            {
                // The data set is freed even when an Edit or Post fails part-way through the
                // table.
                DataSet.Free();
            }
        }

        /// <summary>
        /// Fills List with the table names the provider's metadata gives ("Tables"); with
        /// AllTables each name carries its schema, without it only the current schema's tables are
        /// listed (where the provider has schemas); with OnlyTables views are left out.
        /// </summary>
        public void GetTableNames(TStrings List, bool AllTables = false, bool OnlyTables = false)
        {
            TDAMetaData MetaData = CreateMetaData();
            try
            {
                MetaData.MetaDataKind = "Tables";
                // The restrictions are passed as NAME=VALUE strings to the provider's metadata
                // query; neither is added when both flags keep their defaults of AllTables false
                // and OnlyTables true.
                if (!AllTables)
                    MetaData.Restrictions.Add("SCOPE=LOCAL");
                if (OnlyTables)
                    MetaData.Restrictions.Add("TABLE_TYPE=TABLE");
                // Open runs before List.Clear, so if the metadata query fails, List keeps its
                // previous contents.
                MetaData.Open();
                // FindField returns null where the provider gives no schema column, hence the null
                // check below; TABLE_NAME is required, so it is read through FieldByName.
                TField Schema = MetaData.FindField("TABLE_SCHEMA");
                TField Name = MetaData.FieldByName("TABLE_NAME");
                List.Clear();
                while (!MetaData.Eof)
                {
                    // Example: with AllTables, schema HR and table EMP give HR.EMP; an empty or
                    // absent schema gives just EMP, as does every row when AllTables is false.
                    if (AllTables && Schema != null && Schema.AsString != "")
                        List.Add(Schema.AsString + "." + Name.AsString);
                    else
                        List.Add(Name.AsString);
                    MetaData.Next();
                }
            }
            finally
            {
                MetaData.Free();
            }
        }

        /// <summary>
        /// Each of these forwards to UsedTransaction(); if that returns null, the call throws
        /// NullReferenceException.
        /// </summary>
        protected internal void DoCommitRetaining() { UsedTransaction().DoCommitRetaining(); }
        protected internal void DoRollbackRetaining() { UsedTransaction().DoRollbackRetaining(); }
        protected internal void DoSavepoint(string Name) { UsedTransaction().DoSavepoint(Name); }
        protected internal void DoReleaseSavepoint(string Name) { UsedTransaction().DoReleaseSavepoint(Name); }
        protected internal void DoRollbackToSavepoint(string Name) { UsedTransaction().DoRollbackToSavepoint(Name); }
    }

    public partial class TCRConnection
    {
        public TCRIOHandler IOHandler;
    }

    public partial class TCRConnectionParameters
    {
        public TCRIOHandler IOHandler;
    }

    public partial class TDATransaction
    {
        /// <summary>
        /// Connections added explicitly; the default connection is held apart in FDefaultConnection
        /// and merged in by Connections().
        /// </summary>
        protected internal List<TCustomDAConnection> FConnections = new List<TCustomDAConnection>();
        protected internal TTransactionType FTransactionType;
        protected internal bool FReadOnly;
        protected internal TNotifyEvent FOnStart;
        protected internal TNotifyEvent FOnCommit;
        protected internal TNotifyEvent FOnRollback;

        public TTransactionType TransactionType { get { return FTransactionType; } set { FTransactionType = value; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }

        public TNotifyEvent get_OnStart() { return FOnStart; }
        public void set_OnStart(TNotifyEvent Value) { FOnStart = Value; }
        public event TNotifyEvent OnStart { add { FOnStart += value; } remove { FOnStart -= value; } }
        public TNotifyEvent get_OnCommit() { return FOnCommit; }
        public void set_OnCommit(TNotifyEvent Value) { FOnCommit = Value; }
        public event TNotifyEvent OnCommit { add { FOnCommit += value; } remove { FOnCommit -= value; } }
        public TNotifyEvent get_OnRollback() { return FOnRollback; }
        public void set_OnRollback(TNotifyEvent Value) { FOnRollback = Value; }
        public event TNotifyEvent OnRollback { add { FOnRollback += value; } remove { FOnRollback -= value; } }

        /// <summary>The connections the transaction spans: the default connection, then those added.</summary>
        public int ConnectionsCount { get { return Connections().Count; } }
        public TCustomDAConnection this[int Index] { get { return Connections()[Index]; } }

        /// <summary>
        /// Builds a new list on each call, so ConnectionsCount and the indexer each rebuild it: the
        /// default connection first, then the added ones not already present. Example: default A
        /// with FConnections [A, B] gives [A, B], a count of 2.
        /// </summary>
        private List<TCustomDAConnection> Connections()
        {
            List<TCustomDAConnection> Result = new List<TCustomDAConnection>();
            if (FDefaultConnection != null)
                Result.Add(FDefaultConnection);
            foreach (TCustomDAConnection Connection in FConnections)
                if (!Result.Contains(Connection))
                    Result.Add(Connection);
            return Result;
        }

        /// <summary>
        /// Virtual so that a subclass can pick another connection; here the result is the default
        /// connection.
        /// </summary>
        protected internal virtual TCustomDAConnection UsedConnection()
        {
            return FDefaultConnection;
        }

        protected internal void DoAddConnection(TCustomDAConnection Connection)
        {
            // Null and already listed connections are ignored, so adding the same connection twice
            // leaves one entry.
            if (Connection != null && !FConnections.Contains(Connection))
                FConnections.Add(Connection);
        }

        protected internal void DoRemoveConnection(TCustomDAConnection Connection)
        {
            // List.Remove does nothing for a connection that is not in the list; the default
            // connection still appears in Connections() afterwards.
            FConnections.Remove(Connection);
        }

        /// <summary>False for the internal default transaction of a connection.</summary>
        protected internal bool IsInternalTrStored()
        {
            // True when there is no default connection, or when this is not that connection's
            // internal default transaction.
            return FDefaultConnection == null || FDefaultConnection.FInternalDefTransaction != this;
        }
    }

    public partial class TCustomDASQL
    {
        /// <summary>Lets a statement class rewrite its final SQL (the universal one expands its macros).</summary>
        protected internal virtual void ExpandFinalSQL(ref string SQL)
        {
        }
    }

    public partial class TCustomDADataSet
    {
        protected internal void SetCommand(TCustomDASQL Value)
        {
            // Links both ways, so the command's FDataSet points back at this data set; a null
            // Value only clears FCommand.
            FCommand = Value;
            if (Value != null)
                Value.FDataSet = this;
        }

        /// <summary>
        /// Only an explicitly assigned transaction counts as stored; TDAScript and TDAMetaData
        /// below use the same rule.
        /// </summary>
        protected internal bool IsTransactionStored()
        {
            return FTransaction != null;
        }
    }

    public partial class TDAScript
    {
        protected internal bool FAutoCommit;
        /// <summary>
        /// Parameter scanning is on by default; AutoCommit starts false.
        /// </summary>
        protected internal bool FScanParams = true;
        protected internal TCustomDADataSet FDataSet;

        public bool AutoCommit { get { return FAutoCommit; } set { FAutoCommit = value; } }
        public bool ScanParams { get { return FScanParams; } set { FScanParams = value; } }
        public TCustomDADataSet DataSet { get { return FDataSet; } set { FDataSet = value; } }

        protected internal void SetConnection(TCustomDAConnection Value)
        {
            FConnection = Value;
        }

        protected internal virtual TCustomDAConnection UsedConnection()
        {
            // Uses the script's own connection first, then the transaction's default connection,
            // else null.
            return FConnection != null ? FConnection : FTransaction != null ? FTransaction.DefaultConnection : null;
        }

        protected internal bool IsTransactionStored()
        {
            return FTransaction != null;
        }
    }

    public partial class TDAMetaData
    {
        protected internal bool IsTransactionStored()
        {
            return FTransaction != null;
        }
    }

    public partial class TDADataSetOptions
    {
        /// <summary>
        /// Defaults to true; DetailDelay and CacheCalcFields start at 0 and false.
        /// </summary>
        public bool SetFieldsReadOnly = true;
        public int DetailDelay;
        public bool CacheCalcFields;
    }

    public partial class TCustomDADataSet
    {
        public bool DMLRefresh { get { return FDMLRefresh; } set { FDMLRefresh = value; } }

        /// <summary>
        /// Sets SQL to the provider's call of stored procedure Name; Params take the parameters
        /// the provider described, with their types and directions (output ones included).
        /// </summary>
        protected internal void InternalCreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            // EndConnection runs in the finally block even if describing the procedure throws.
            BeginConnection();
            try
            {
                // CheckIRecordSet makes sure FICommand exists before CreateProcCall uses it.
                CheckIRecordSet();
                SQL.Text = FICommand.CreateProcCall(Name, NeedDescribe, IsQuery);
                for (int i = 0; i < FICommand.Params.Count; i++)
                {
                    TParamDesc ParamDesc = FICommand.Params[i];
                    // A parameter already in Params with the described name is reused; otherwise
                    // one is created as ftUnknown/ptUnknown and set right after. Parameters the
                    // provider did not describe are left as they are.
                    TDAParam Param = (TDAParam)(Params.FindParam(ParamDesc.GetName()) ?? Params.CreateParam(TFieldType.ftUnknown, ParamDesc.GetName(), TParamType.ptUnknown));
                    Param.DataType = GetFieldType(ParamDesc.GetDataType());
                    // The cast goes through int, so the provider's direction enum is mapped onto
                    // TParamType by numeric value.
                    Param.ParamType = (TParamType)(int)ParamDesc.GetParamType();
                }
            }
            finally
            {
                EndConnection();
            }
        }

        /// <summary>Opens the next result set of the statement; false when the provider has none.</summary>
        protected internal virtual bool DoOpenNext()
        {
            return false;
        }

        /// <summary>
        /// Does a full Refresh whatever CheckDeleted is.
        /// </summary>
        protected internal void InternalRefreshQuick(bool CheckDeleted)
        {
            Refresh();
        }
        /// <summary>
        /// Reads and writes go through GetCRCursor and SetCRCursor.
        /// </summary>
        public TCRCursor Cursor { get { return GetCRCursor(); } set { SetCRCursor(value); } }
    }

    public partial class TBlob
    {
        /// <summary>Takes a copy of Value as the blob's data.</summary>
        public void SetData(TCRBlobData Value)
        {
            // Writes into the blob's existing FData object rather than replacing it.
            Value.CopyTo(FData);
        }
    }
}

namespace Devart.Dac.Units
{
    /// <summary>The unit of the connection pools (its classes are in Devart.Dac.CRConnectionPool.cs).</summary>
    public sealed partial class CRConnectionPool
    {
    }

    /// <summary>
    /// The clauses of a SELECT text, found with the provider's SQL parser at parenthesis depth 0:
    /// read or replace the FROM table, the WHERE condition and the ORDER BY list.
    /// </summary>
    public sealed partial class DBAccess
    {
        /// <summary>
        /// Words that end a WHERE clause. FROM ends at WHERE or any of these, while ORDER BY ends
        /// only at the words in AfterOrder.
        /// </summary>
        private static readonly string[] AfterWhere = { "GROUP", "HAVING", "ORDER", "UNION", "LIMIT", "FOR" };
        private static readonly string[] AfterOrder = { "UNION", "LIMIT", "FOR" };

        /// <summary>Start positions of the words at depth 0, upper-cased.</summary>
        private static List<KeyValuePair<string, int>> TopLevelWords(string SQL, TSQLParser.SqlParserClass ParserClass)
        {
            List<KeyValuePair<string, int>> Result = new List<KeyValuePair<string, int>>();
            // A null parser class falls back to SqlParserClass.Instance, and a null SQL is parsed
            // as empty text.
            TParser Parser = (TParser)(ParserClass ?? TSQLParser.SqlParserClass.Instance).CreateInstance(SQL ?? "");
            try
            {
                int Depth = 0;
                string Lexem;
                int Code;
                // Depth counts parentheses, so words inside subqueries or function calls, such as
                // a nested WHERE, are not collected.
                while ((Code = Parser.GetNext(out Lexem)) != CRParser.lcEnd)
                {
                    // Only lexems at depth 0 that begin with a letter and are not string or number
                    // literals are kept. They are upper-cased invariantly so the upper-case word
                    // lists match in any case. The parser's PrevPos is stored, and callers slice
                    // from it as the word's start.
                    if (Lexem == "(")
                        Depth++;
                    else if (Lexem == ")")
                        Depth--;
                    else if (Depth == 0 && Code != CRParser.lcString && Code != CRParser.lcNumber && Lexem.Length > 0 && char.IsLetter(Lexem[0]))
                        Result.Add(new KeyValuePair<string, int>(Lexem.ToUpperInvariant(), Parser.PrevPos));
                }
            }
            finally
            {
                // The parser is freed even if tokenizing throws.
                Parser.Free();
            }
            return Result;
        }

        /// <summary>Start of the clause Word and the position where it ends (the next of Ends, or the end).</summary>
        private static bool FindClause(string SQL, TSQLParser.SqlParserClass ParserClass, string Word, string[] Ends, out int Start, out int End)
        {
            List<KeyValuePair<string, int>> Words = TopLevelWords(SQL, ParserClass);
            Start = -1;
            // End stays at the end of the text when no ending word follows.
            End = SQL.Length;
            foreach (KeyValuePair<string, int> W in Words)
            {
                // The first Word at depth 0 sets Start; after that, the first of Ends closes the
                // clause, so any Ends seen before Word are ignored in this loop.
                if (Start < 0 && W.Key == Word)
                    Start = W.Value;
                else if (Start >= 0 && Array.IndexOf(Ends, W.Key) >= 0)
                {
                    End = W.Value;
                    break;
                }
            }
            // With no Word, End still becomes the first ending word anywhere, so _SetWhere and
            // _SetOrderBy can insert a new clause before it. Example: for SELECT * FROM T ORDER BY
            // A, searching WHERE gives Start -1 and End 16.
            if (Start < 0)
                foreach (KeyValuePair<string, int> W in Words)
                    if (Array.IndexOf(Ends, W.Key) >= 0)
                    {
                        End = W.Value;
                        break;
                    }
            return Start >= 0;
        }

        public static string _GetFrom(string SQL, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
        {
            int Start, End;
            if (!FindClause(SQL, ParserClass, "FROM", new string[] { "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "LIMIT", "FOR" }, out Start, out End))
                return "";
            // Start + 4 skips the word FROM, and only the first table name is returned, cut at a
            // comma or whitespace; FROM Emp e, Dept d WHERE ... gives Emp.
            string From = SQL.Substring(Start + 4, End - Start - 4).Trim();
            int i = From.IndexOfAny(new char[] { ',', ' ', '\t', '\r', '\n' });
            return i < 0 ? From : From.Substring(0, i);
        }

        public static string _GetWhere(string SQL, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
        {
            int Start, End;
            // Start + 5 skips WHERE. Example: SELECT * FROM T WHERE A=1 ORDER BY B has WHERE at 16
            // and ORDER at 26, so the slice from 21 with length 5 trims to A=1.
            return FindClause(SQL, ParserClass, "WHERE", AfterWhere, out Start, out End) ? SQL.Substring(Start + 5, End - Start - 5).Trim() : "";
        }

        /// <summary>Replaces the WHERE condition with Condition (none when empty).</summary>
        public static string _SetWhere(string SQL, string Condition, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
        {
            int Start, End;
            bool Found = FindClause(SQL, ParserClass, "WHERE", AfterWhere, out Start, out End);
            // A blank or null Condition makes the clause empty, which removes an existing WHERE; a
            // trailing space is kept when text follows the clause.
            string Clause = (Condition ?? "").Trim() == "" ? "" : "WHERE " + Condition.Trim() + (End < SQL.Length ? " " : "");
            // Found: the text from WHERE up to the next ending word is swapped. Replacing A=1 with
            // X=1 in SELECT * FROM T WHERE A=1 ORDER BY B gives SELECT * FROM T WHERE X=1 ORDER BY
            // B.
            if (Found)
                return SQL.Substring(0, Start) + Clause + SQL.Substring(End);
            // Not found: the clause goes after the trimmed text before End, and the remaining text
            // is appended after a space.
            return SQL.Substring(0, End).TrimEnd() + (Clause == "" ? "" : " " + Clause) + (End < SQL.Length ? " " + SQL.Substring(End) : "");
        }

        /// <summary>Adds Condition to the WHERE clause with AND.</summary>
        public static string _AddWhere(string SQL, string Condition, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
        {
            // A blank or null condition returns SQL unchanged.
            if ((Condition ?? "").Trim() == "")
                return SQL;
            string Where = _GetWhere(SQL, ParserClass, OmitComment);
            // Both conditions are parenthesised so that an OR keeps its grouping: A=1 OR B=2 plus
            // C=3 becomes (A=1 OR B=2) AND (C=3).
            return _SetWhere(SQL, Where == "" ? Condition : "(" + Where + ") AND (" + Condition + ")", ParserClass, OmitComment);
        }

        public static string _GetOrderBy(string SQL, TSQLParser.SqlParserClass ParserClass)
        {
            int Start, End;
            if (!FindClause(SQL, ParserClass, "ORDER", AfterOrder, out Start, out End))
                return "";
            // Start + 5 skips ORDER and a leading BY is removed, so ORDER BY A, B gives A, B.
            string Order = SQL.Substring(Start + 5, End - Start - 5).Trim();
            return Order.StartsWith("BY", StringComparison.OrdinalIgnoreCase) ? Order.Substring(2).Trim() : Order;
        }

        /// <summary>Replaces the ORDER BY list with Fields (none when empty).</summary>
        public static string _SetOrderBy(string SQL, string Fields, TSQLParser.SqlParserClass ParserClass)
        {
            int Start, End;
            bool Found = FindClause(SQL, ParserClass, "ORDER", AfterOrder, out Start, out End);
            // Same rules as _SetWhere: blank Fields removes the ORDER BY clause; otherwise a new
            // clause goes before UNION, LIMIT or FOR, or at the end of the text.
            string Clause = (Fields ?? "").Trim() == "" ? "" : "ORDER BY " + Fields.Trim() + (End < SQL.Length ? " " : "");
            if (Found)
                return SQL.Substring(0, Start) + Clause + SQL.Substring(End);
            return SQL.Substring(0, End).TrimEnd() + (Clause == "" ? "" : " " + Clause) + (End < SQL.Length ? " " + SQL.Substring(End) : "");
        }
    }
}
