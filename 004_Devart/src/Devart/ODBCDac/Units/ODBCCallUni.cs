// ODBCCallUni / ODBCCallCLRUni: the ODBC call interface that ODBCDac's classes use (written from
// their callers). The entry points are the driver manager's wide-character functions, imported
// from "odbc32.dll" as the code names it; under Mono a dllmap points that name at unixODBC's
// libodbc.so.2 (SQLWCHAR is 2 bytes there too). SQLLEN/SQLULEN arguments are pointer-sized.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.ODBCDac
{
    /// <summary>
    /// Ordinals follow declaration order, so ntUnknown is 0 and is also the value of a TDSNType
    /// field that was never set.
    /// </summary>
    public enum TDSNType { ntUnknown, ntName, ntFile, ntConnectionString }

    /// <summary>The shared ODBC environment as the connections and the server enumerator see it.</summary>
    public interface IODBCEnvironment
    {
        /// <summary>
        /// TODBCEnvironment implements this explicitly, so this Cli is reachable only through an
        /// IODBCEnvironment reference, which is what GetODBCEnvironment hands out.
        /// </summary>
        TODBCCliAPI Cli();
        bool IsInited();
        void InitEnvironment();
        IntPtr SQLHEnv();
    }

    public partial class TODBCEnvironment
    {
        /// <summary>
        /// Explicit implementation: it yields whatever GetCliApi returns and adds no public Cli
        /// member to the class.
        /// </summary>
        TODBCCliAPI IODBCEnvironment.Cli()
        {
            return GetCliApi();
        }
    }

    /// <summary>ODBC constants used by the ODBC classes (also reached as SQLConst and CliDefs).</summary>
    public class ODBCConsts
    {
        /// <summary>
        /// IsODBCError treats SQL_NO_DATA and SQL_NEED_DATA as errors, so a caller that ends a
        /// fetch loop on 100 or feeds data-at-execution parameters on 99 must test for those codes
        /// before calling it.
        /// </summary>
        public const short SQL_SUCCESS = 0, SQL_SUCCESS_WITH_INFO = 1, SQL_NO_DATA = 100, SQL_NEED_DATA = 99;
        public const short SQL_HANDLE_ENV = 1, SQL_HANDLE_DBC = 2, SQL_HANDLE_STMT = 3;
        /// <summary>
        /// Direction values for SQLDataSources and SQLDrivers: SQL_FETCH_FIRST restarts the
        /// enumeration, and SQL_FETCH_NEXT continues it until SQL_NO_DATA.
        /// </summary>
        public const ushort SQL_FETCH_NEXT = 1, SQL_FETCH_FIRST = 2;
        /// <summary>
        /// CompletionType values for SQLEndTran.
        /// </summary>
        public const short SQL_COMMIT = 0, SQL_ROLLBACK = 1;
        /// <summary>
        /// SQL_ATTR_QUERY_TIMEOUT is a statement attribute in ODBC, so it is set with
        /// SQLSetStmtAttrInt even though it is listed next to the connection attributes.
        /// </summary>
        public const int SQL_ATTR_AUTOCOMMIT = 102, SQL_ATTR_TXN_ISOLATION = 108, SQL_ATTR_QUERY_TIMEOUT = 0;
        public const int SQL_AUTOCOMMIT_OFF = 0, SQL_AUTOCOMMIT_ON = 1;
        /// <summary>
        /// SQLGetInfo types: the DBMS name and the two version values come back as strings through
        /// SQLGetInfoStr, and SQL_IDENTIFIER_CASE comes back as one of the SQL_IC_ codes on the
        /// next line.
        /// </summary>
        public const ushort SQL_DBMS_NAME = 17, SQL_DBMS_VER = 18, SQL_DRIVER_VER = 7, SQL_IDENTIFIER_CASE = 28;
        public const int SQL_IC_UPPER = 1, SQL_IC_LOWER = 2, SQL_IC_SENSITIVE = 3, SQL_IC_MIXED = 4;
        /// <summary>
        /// Arguments of SQLSpecialColumns: IdentifierType, Scope and Nullable.
        /// </summary>
        public const ushort SQL_BEST_ROWID = 1, SQL_SCOPE_SESSION = 2, SQL_NULLABLE = 1;
        /// <summary>
        /// Arguments of SQLStatistics: Unique picks unique indexes or all indexes, and Reserved
        /// asks for quick, possibly stale, statistics.
        /// </summary>
        public const ushort SQL_INDEX_UNIQUE = 0, SQL_INDEX_ALL = 1, SQL_QUICK = 0;
        /// <summary>
        /// InputOutputType values for SQLBindParameter; the codes are not consecutive, and output
        /// is 4.
        /// </summary>
        public const short SQL_PARAM_INPUT = 1, SQL_PARAM_INPUT_OUTPUT = 2, SQL_PARAM_OUTPUT = 4;
        /// <summary>
        /// SQL_NULL_DATA is written to a length/indicator to mean a NULL value; SQL_NTS, passed as
        /// a length, tells the driver to find the end of a string by its terminator.
        /// </summary>
        public const int SQL_NULL_DATA = -1, SQL_NTS = -3;
        /// <summary>
        /// Option of SQLFreeStmt that closes the open cursor but keeps the statement and its
        /// bindings.
        /// </summary>
        public const ushort SQL_CLOSE = 0;
    }

    /// <summary>
    /// Adds no members, so every constant reads the same whether it is reached through SQLConst or
    /// through ODBCConsts.
    /// </summary>
    public class SQLConst : ODBCConsts { }

    /// <summary>
    /// Sequential layout with 2-byte fields reproduces ODBC's SQL_DATE_STRUCT (6 bytes), so a bound
    /// buffer of this struct can be read directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLDateStruct
    {
        public short Year;
        public ushort Month, Day;
    }

    /// <summary>
    /// Mirrors SQL_TIME_STRUCT: three 2-byte fields, 6 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStruct
    {
        public ushort Hour, Minute, Second;
    }

    /// <summary>
    /// Mirrors SQL_TIMESTAMP_STRUCT: six 2-byte fields and a 4-byte Fraction, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStampStruct
    {
        public short Year;
        public ushort Month, Day, Hour, Minute, Second;
        /// <summary>
        /// Fraction counts billionths of a second, so 12:00:00.5 is stored as Second 0 and Fraction
        /// 500000000.
        /// </summary>
        public uint Fraction;
    }

    /// <summary>
    /// Another member-less alias of ODBCConsts, with the same values as SQLConst.
    /// </summary>
    public class CliDefs : ODBCConsts { }

    /// <summary>
    /// Where ODBC declares SQLLEN or SQLULEN, these delegates use int or uint; the ODBCCallCLRUni
    /// methods with the same names widen those values to pointer size on the way in and narrow them
    /// on the way back.
    /// </summary>
    public delegate short _SQLAllocHandle(short HandleType, IntPtr InputHandle, ref IntPtr OutputHandle);
    public delegate short _SQLBindCol(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, IntPtr StrLen_or_Ind);
    public delegate short _SQLBindParameter(IntPtr StatementHandle, ushort ParameterNumber, short InputOutputType, short ValueType, short ParameterType, uint ColumnSize, short DecimalDigits, IntPtr ParameterValue, int BufferLength, IntPtr StrLen_or_Ind);
    public delegate short _SQLCloseCursor(IntPtr StatementHandle);
    /// <summary>
    /// Numeric shape of SQLColAttribute: the attribute value is returned in NumericAttribute.
    /// </summary>
    public delegate short _SQLColAttributeInt(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, ref int NumericAttribute);
    /// <summary>
    /// Character shape of SQLColAttribute: the text is written into the CharacterAttribute buffer.
    /// </summary>
    public delegate short _SQLColAttributeStr(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, IntPtr NumericAttribute);
    public delegate short _SQLColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string ColumnName, short NameLength4);
    public delegate short _SQLConnect(IntPtr ConnectionHandle, string ServerName, short NameLength1, string UserName, short NameLength2, string Authentication, short NameLength3);
    public delegate short _SQLDataSources(IntPtr EnvironmentHandle, ushort Direction, IntPtr ServerName, short BufferLength1, ref short NameLength1, IntPtr Description, short BufferLength2, ref short NameLength2);
    public delegate short _SQLDescribeCol(IntPtr StatementHandle, ushort ColumnNumber, IntPtr ColumnName, short BufferLength, ref short NameLength, ref short DataType, ref uint ColumnSize, ref short DecimalDigits, ref short Nullable);
    public delegate short _SQLDisconnect(IntPtr ConnectionHandle);
    public delegate short _SQLDriverConnect(IntPtr ConnectionHandle, int WindowHandle, string InConnectionString, short StringLength1, IntPtr OutConnectionString, short BufferLength, ref short StringLength2Ptr, ushort DriverCompletion);
    public delegate short _SQLDrivers(IntPtr EnvironmentHandle, ushort Direction, IntPtr DriverDescription, short BufferLength1, ref short DescriptionLength, IntPtr DriverAttributes, short BufferLength2, ref short AttributesLength);
    public delegate short _SQLEndTran(short HandleType, IntPtr Handle, short CompletionType);
    public delegate short _SQLExecDirect(IntPtr StatementHandle, string StatementText, int TextLength);
    public delegate short _SQLExecute(IntPtr StatementHandle);
    public delegate short _SQLFetch(IntPtr StatementHandle);
    public delegate short _SQLFreeHandle(short HandleType, IntPtr Handle);
    /// <summary>
    /// Integer shape of SQLGetConnectAttr, which writes the value into a 4-byte int; the Str shape
    /// writes it into a caller buffer and reports its length.
    /// </summary>
    public delegate short _SQLGetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, ref int Value, int BufferLength, IntPtr StringLength);
    public delegate short _SQLGetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, IntPtr Value, int BufferLength, ref int StringLength);
    public delegate short _SQLGetData(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, ref int StrLen_or_Ind);
    public delegate short _SQLGetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, ref int Value, int BufferLength, IntPtr StringLength);
    public delegate short _SQLGetDescFieldStr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength, ref int StringLength);
    public delegate short _SQLGetDiagRec(short HandleType, IntPtr Handle, short RecNumber, string Sqlstate, ref int NativeError, IntPtr MessageText, short BufferLength, ref short TextLength);
    public delegate short _SQLGetInfoInt(IntPtr ConnectionHandle, ushort InfoType, ref int InfoValue, short BufferLength, IntPtr StringLength);
    public delegate short _SQLGetInfoStr(IntPtr ConnectionHandle, ushort InfoType, IntPtr InfoValue, short BufferLength, ref short StringLength);
    public delegate short _SQLGetStmtAttrPtr(IntPtr StatementHandle, int Attribute, ref IntPtr Value, int BufferLength, IntPtr StringLength);
    public delegate short _SQLMoreResults(IntPtr StatementHandle);
    public delegate short _SQLNumResultCols(IntPtr StatementHandle, ref short ColumnCount);
    /// <summary>
    /// Returns the ParameterValue pointer bound for the next data-at-execution parameter, which
    /// tells the caller which parameter SQLPutData must feed next.
    /// </summary>
    public delegate short _SQLParamData(IntPtr StatementHandle, ref IntPtr Value);
    public delegate short _SQLPrepare(IntPtr StatementHandle, string StatementText, int TextLength);
    public delegate short _SQLProcedureColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string ProcName, short NameLength3, string ColumnName, short NameLength4);
    public delegate short _SQLProcedures(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string ProcName, short NameLength3);
    /// <summary>
    /// StrLen_or_Ind gives the byte count of this chunk, or SQL_NULL_DATA.
    /// </summary>
    public delegate short _SQLPutData(IntPtr StatementHandle, IntPtr Data, int StrLen_or_Ind);
    public delegate short _SQLRowCount(IntPtr StatementHandle, ref int RowCount);
    public delegate short _SQLSetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, int Value, int StringLength);
    public delegate short _SQLSetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, string Value, int StringLength);
    public delegate short _SQLSetDescFieldPtr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength);
    public delegate short _SQLSetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, int Value, int BufferLength);
    public delegate short _SQLSetEnvAttrInt(IntPtr EnvironmentHandle, int Attribute, int Value, int StringLength);
    public delegate short _SQLSetStmtAttrPtr(IntPtr StatementHandle, int Attribute, IntPtr Value, int StringLength);
    public delegate short _SQLSetStmtAttrInt(IntPtr StatementHandle, int Attribute, int Value, int StringLength);
    public delegate short _SQLSetStmtAttrStr(IntPtr StatementHandle, int Attribute, string Value, int StringLength);
    public delegate short _SQLSpecialColumns(IntPtr StatementHandle, ushort IdentifierType, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Scope, ushort Nullable);
    public delegate short _SQLStatistics(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Unique, ushort Reserved);
    public delegate short _SQLTables(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string TableType, short NameLength4);
}

namespace Devart.ODBCDac.Units
{
    using Devart.ODBCDac;

    public sealed class ODBCCallUni
    {
        /// <summary>The environment shared by every ODBC connection of the process.</summary>
        public static TODBCEnvironment ODBCEnv;
        /// <summary>
        /// One lock both serialises creation of ODBCEnv and is passed into TODBCEnvironment's
        /// constructor, so the environment holds a reference to the same lock.
        /// </summary>
        private static readonly Borland.Vcl.TCriticalSection ODBCEnvLock = new Borland.Vcl.TCriticalSection();

        /// <summary>
        /// Lazily creates the shared environment. The check runs under the lock, so two threads
        /// calling at once still get one instance, and every later call returns the object already
        /// stored in ODBCEnv.
        /// </summary>
        public static IODBCEnvironment GetODBCEnvironment()
        {
            // Enter comes before try, so Leave in finally runs only after the lock was actually
            // taken and never releases a lock that is not held.
            ODBCEnvLock.Enter();
            try
            {
                // Tested inside the lock: a thread that waited on Enter sees the instance the
                // first thread stored and does not build a second one.
                if (ODBCEnv == null)
                    ODBCEnv = new TODBCEnvironment(ODBCEnvLock);
                // The return value is read before finally runs, so the lock is released after
                // ODBCEnv has been read.
                return ODBCEnv;
            }
            finally
            {
                ODBCEnvLock.Leave();
            }
        }

        /// <summary>Any return code other than SQL_SUCCESS and SQL_SUCCESS_WITH_INFO (SQL_NO_DATA included).</summary>
        public static bool IsODBCError(short ErrorCode)
        {
            // Example: 0 and 1 give false; 100 (SQL_NO_DATA), 99 (SQL_NEED_DATA), -1 (SQL_ERROR)
            // and -2 (SQL_INVALID_HANDLE) all give true.
            return ErrorCode != ODBCConsts.SQL_SUCCESS && ErrorCode != ODBCConsts.SQL_SUCCESS_WITH_INFO;
        }

        /// <summary>Reads a null-terminated SQLWCHAR string written by the driver manager.</summary>
        public static string PtrToXString(IntPtr P)
        {
            // A zero pointer gives "" rather than null. Otherwise the text is read as UTF-16 up to
            // the first 2-byte zero, which matches SQLWCHAR because both are 2 bytes wide.
            return P == IntPtr.Zero ? "" : Marshal.PtrToStringUni(P);
        }
    }

    /// <summary>The entry points of the ODBC driver manager, in the shapes of the _SQL... delegates.</summary>
    public sealed class ODBCCallCLRUni
    {
        /// <summary>
        /// Every import below names this single library, so pointing the process at another driver
        /// manager means changing or mapping only this name.
        /// </summary>
        private const string OdbcDll = "odbc32.dll";

        /// <summary>
        /// With no EntryPoint, the method name itself is the export. For SQL_HANDLE_ENV the
        /// InputHandle is IntPtr.Zero; for a DBC it is the environment handle, and for a STMT it is
        /// the connection handle.
        /// </summary>
        [DllImport(OdbcDll)] public static extern short SQLAllocHandle(short HandleType, IntPtr InputHandle, ref IntPtr OutputHandle);
        /// <summary>
        /// Pointer-sized shape of the real export; only the public wrapper below is visible to
        /// callers.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLBindCol")] private static extern short SQLBindColL(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, IntPtr BufferLength, IntPtr StrLen_or_Ind);
        /// <summary>
        /// TargetValue and StrLen_or_Ind are deferred: the driver writes them on each fetch, so
        /// both must stay at a fixed address until the column is unbound, and the indicator slot
        /// must be pointer-sized.
        /// </summary>
        public static short SQLBindCol(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, IntPtr StrLen_or_Ind)
        {
            // The int is sign-extended to IntPtr, so a BufferLength of 100 passes as 100 on both
            // 32-bit and 64-bit processes.
            return SQLBindColL(StatementHandle, ColumnNumber, TargetType, TargetValue, (IntPtr)BufferLength, StrLen_or_Ind);
        }
        [DllImport(OdbcDll, EntryPoint = "SQLBindParameter")] private static extern short SQLBindParameterL(IntPtr StatementHandle, ushort ParameterNumber, short InputOutputType, short ValueType, short ParameterType, UIntPtr ColumnSize, short DecimalDigits, IntPtr ParameterValue, IntPtr BufferLength, IntPtr StrLen_or_Ind);
        /// <summary>
        /// ParameterValue and StrLen_or_Ind are read at SQLExecute or SQLExecDirect time, not here,
        /// so they must remain valid and unmoved until execution completes.
        /// </summary>
        public static short SQLBindParameter(IntPtr StatementHandle, ushort ParameterNumber, short InputOutputType, short ValueType, short ParameterType, uint ColumnSize, short DecimalDigits, IntPtr ParameterValue, int BufferLength, IntPtr StrLen_or_Ind)
        {
            // ColumnSize is zero-extended to UIntPtr and BufferLength is sign-extended to IntPtr,
            // matching SQLULEN and SQLLEN.
            return SQLBindParameterL(StatementHandle, ParameterNumber, InputOutputType, ValueType, ParameterType, (UIntPtr)ColumnSize, DecimalDigits, ParameterValue, (IntPtr)BufferLength, StrLen_or_Ind);
        }
        [DllImport(OdbcDll)] public static extern short SQLCloseCursor(IntPtr StatementHandle);
        /// <summary>
        /// In the W entry point, NumericAttribute is an SQLLEN pointer, which is why this import
        /// takes a ref IntPtr.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLColAttributeW")] private static extern short SQLColAttributeL(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, ref IntPtr NumericAttribute);
        public static short SQLColAttributeInt(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, ref int NumericAttribute)
        {
            // The caller's value goes in as the starting value, so for a field where the driver
            // writes nothing, the same number comes back unchanged.
            IntPtr Value = (IntPtr)NumericAttribute;
            short Result = SQLColAttributeL(StatementHandle, ColumnNumber, FieldIdentifier, CharacterAttribute, BufferLength, ref StringLength, ref Value);
            // Narrowing keeps the low 32 bits in the default unchecked context: a driver value of
            // 0x100000005 arrives as 5, while -1 stays -1.
            NumericAttribute = (int)(long)Value;
            return Result;
        }
        public static short SQLColAttributeStr(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, IntPtr NumericAttribute)
        {
            // The driver's numeric slot is a local that is discarded; only the CharacterAttribute
            // buffer and StringLength carry the result back.
            IntPtr Value = IntPtr.Zero;
            return SQLColAttributeL(StatementHandle, ColumnNumber, FieldIdentifier, CharacterAttribute, BufferLength, ref StringLength, ref Value);
        }
        /// <summary>
        /// CharSet.Unicode marshals each string as a terminated UTF-16 copy, and a null string
        /// reaches the driver as a null pointer. The result rows are then read with SQLFetch, the
        /// same way as a query's rows.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLColumnsW", CharSet = CharSet.Unicode)] public static extern short SQLColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string ColumnName, short NameLength4);
        [DllImport(OdbcDll, EntryPoint = "SQLConnectW", CharSet = CharSet.Unicode)] public static extern short SQLConnect(IntPtr ConnectionHandle, string ServerName, short NameLength1, string UserName, short NameLength2, string Authentication, short NameLength3);
        /// <summary>
        /// No CharSet is needed because the names are written into caller buffers; loop from
        /// SQL_FETCH_FIRST with SQL_FETCH_NEXT until the call returns SQL_NO_DATA.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLDataSourcesW")] public static extern short SQLDataSources(IntPtr EnvironmentHandle, ushort Direction, IntPtr ServerName, short BufferLength1, ref short NameLength1, IntPtr Description, short BufferLength2, ref short NameLength2);
        [DllImport(OdbcDll, EntryPoint = "SQLDescribeColW")] private static extern short SQLDescribeColL(IntPtr StatementHandle, ushort ColumnNumber, IntPtr ColumnName, short BufferLength, ref short NameLength, ref short DataType, ref UIntPtr ColumnSize, ref short DecimalDigits, ref short Nullable);
        public static short SQLDescribeCol(IntPtr StatementHandle, ushort ColumnNumber, IntPtr ColumnName, short BufferLength, ref short NameLength, ref short DataType, ref uint ColumnSize, ref short DecimalDigits, ref short Nullable)
        {
            // ColumnSize is an SQLULEN, so the driver writes into this pointer-sized local rather
            // than into the caller's uint.
            UIntPtr Size = UIntPtr.Zero;
            short Result = SQLDescribeColL(StatementHandle, ColumnNumber, ColumnName, BufferLength, ref NameLength, ref DataType, ref Size, ref DecimalDigits, ref Nullable);
            // Clamped instead of truncated: a reported size of 0x100000000 becomes 4294967295
            // rather than 0. On a 32-bit process UIntPtr never exceeds the bound.
            ColumnSize = (uint)Math.Min((ulong)Size, uint.MaxValue);
            return Result;
        }
        [DllImport(OdbcDll)] public static extern short SQLDisconnect(IntPtr ConnectionHandle);
        [DllImport(OdbcDll, EntryPoint = "SQLDriverConnectW", CharSet = CharSet.Unicode)] private static extern short SQLDriverConnectL(IntPtr ConnectionHandle, IntPtr WindowHandle, string InConnectionString, short StringLength1, IntPtr OutConnectionString, short BufferLength, ref short StringLength2Ptr, ushort DriverCompletion);
        public static short SQLDriverConnect(IntPtr ConnectionHandle, int WindowHandle, string InConnectionString, short StringLength1, IntPtr OutConnectionString, short BufferLength, ref short StringLength2Ptr, ushort DriverCompletion)
        {
            // WindowHandle is sign-extended to a pointer, and 0 becomes a null handle.
            // OutConnectionString receives the completed connection string, up to BufferLength
            // characters.
            return SQLDriverConnectL(ConnectionHandle, (IntPtr)WindowHandle, InConnectionString, StringLength1, OutConnectionString, BufferLength, ref StringLength2Ptr, DriverCompletion);
        }
        [DllImport(OdbcDll, EntryPoint = "SQLDriversW")] public static extern short SQLDrivers(IntPtr EnvironmentHandle, ushort Direction, IntPtr DriverDescription, short BufferLength1, ref short DescriptionLength, IntPtr DriverAttributes, short BufferLength2, ref short AttributesLength);
        /// <summary>
        /// Pass SQL_HANDLE_DBC with the connection, and SQL_COMMIT or SQL_ROLLBACK as the
        /// completion type.
        /// </summary>
        [DllImport(OdbcDll)] public static extern short SQLEndTran(short HandleType, IntPtr Handle, short CompletionType);
        /// <summary>
        /// TextLength is either the character count of StatementText or SQL_NTS.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLExecDirectW", CharSet = CharSet.Unicode)] public static extern short SQLExecDirect(IntPtr StatementHandle, string StatementText, int TextLength);
        [DllImport(OdbcDll)] public static extern short SQLExecute(IntPtr StatementHandle);
        [DllImport(OdbcDll)] public static extern short SQLFetch(IntPtr StatementHandle);
        /// <summary>
        /// Handles are freed child first: statements, then the connection once it has been
        /// disconnected, and the environment last.
        /// </summary>
        [DllImport(OdbcDll)] public static extern short SQLFreeHandle(short HandleType, IntPtr Handle);
        /// <summary>
        /// Two imports share one export because the value parameter differs: a 4-byte int here, and
        /// a caller buffer plus returned length in the Str form.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLGetConnectAttrW")] public static extern short SQLGetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, ref int Value, int BufferLength, IntPtr StringLength);
        [DllImport(OdbcDll, EntryPoint = "SQLGetConnectAttrW")] public static extern short SQLGetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, IntPtr Value, int BufferLength, ref int StringLength);
        [DllImport(OdbcDll, EntryPoint = "SQLGetData")] private static extern short SQLGetDataL(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, IntPtr BufferLength, ref IntPtr StrLen_or_Ind);
        public static short SQLGetData(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, ref int StrLen_or_Ind)
        {
            IntPtr Ind = IntPtr.Zero;
            // BufferLength is widened to an SQLLEN; Ind receives the pointer-sized length or
            // indicator.
            short Result = SQLGetDataL(StatementHandle, ColumnNumber, TargetType, TargetValue, (IntPtr)BufferLength, ref Ind);
            // Negative indicators survive the narrowing: SQL_NULL_DATA comes back as -1, not as a
            // large positive count.
            StrLen_or_Ind = (int)(long)Ind;
            return Result;
        }
        /// <summary>
        /// Same pairing as the connection attributes: an int-valued form and a buffer form of one
        /// entry point.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLGetDescFieldW")] public static extern short SQLGetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, ref int Value, int BufferLength, IntPtr StringLength);
        [DllImport(OdbcDll, EntryPoint = "SQLGetDescFieldW")] public static extern short SQLGetDescFieldStr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength, ref int StringLength);
        /// <summary>
        /// Records are numbered from 1; keep increasing RecNumber until the call stops succeeding
        /// to collect every diagnostic for the handle.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLGetDiagRecW", CharSet = CharSet.Unicode)] public static extern short SQLGetDiagRec(short HandleType, IntPtr Handle, short RecNumber, string Sqlstate, ref int NativeError, IntPtr MessageText, short BufferLength, ref short TextLength);
        [DllImport(OdbcDll, EntryPoint = "SQLGetInfoW")] public static extern short SQLGetInfoInt(IntPtr ConnectionHandle, ushort InfoType, ref int InfoValue, short BufferLength, IntPtr StringLength);
        [DllImport(OdbcDll, EntryPoint = "SQLGetInfoW")] public static extern short SQLGetInfoStr(IntPtr ConnectionHandle, ushort InfoType, IntPtr InfoValue, short BufferLength, ref short StringLength);
        /// <summary>
        /// The value is written into a pointer-sized slot, which suits attributes that return a
        /// handle or an address.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLGetStmtAttrW")] public static extern short SQLGetStmtAttrPtr(IntPtr StatementHandle, int Attribute, ref IntPtr Value, int BufferLength, IntPtr StringLength);
        /// <summary>
        /// Returns SQL_NO_DATA when the statement has no further result set.
        /// </summary>
        [DllImport(OdbcDll)] public static extern short SQLMoreResults(IntPtr StatementHandle);
        /// <summary>
        /// A count of 0 means the statement produced no result set, for example after an UPDATE.
        /// </summary>
        [DllImport(OdbcDll)] public static extern short SQLNumResultCols(IntPtr StatementHandle, ref short ColumnCount);
        [DllImport(OdbcDll)] public static extern short SQLParamData(IntPtr StatementHandle, ref IntPtr Value);
        /// <summary>
        /// A prepared statement runs through SQLExecute, which can be called repeatedly with new
        /// values in the bound parameter buffers.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLPrepareW", CharSet = CharSet.Unicode)] public static extern short SQLPrepare(IntPtr StatementHandle, string StatementText, int TextLength);
        [DllImport(OdbcDll, EntryPoint = "SQLProcedureColumnsW", CharSet = CharSet.Unicode)] public static extern short SQLProcedureColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string ProcName, short NameLength3, string ColumnName, short NameLength4);
        [DllImport(OdbcDll, EntryPoint = "SQLProceduresW", CharSet = CharSet.Unicode)] public static extern short SQLProcedures(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string ProcName, short NameLength3);
        [DllImport(OdbcDll, EntryPoint = "SQLPutData")] private static extern short SQLPutDataL(IntPtr StatementHandle, IntPtr Data, IntPtr StrLen_or_Ind);
        public static short SQLPutData(IntPtr StatementHandle, IntPtr Data, int StrLen_or_Ind)
        {
            // Sign extension keeps the special lengths: SQL_NULL_DATA stays -1 and SQL_NTS stays
            // -3 at pointer size.
            return SQLPutDataL(StatementHandle, Data, (IntPtr)StrLen_or_Ind);
        }
        [DllImport(OdbcDll, EntryPoint = "SQLRowCount")] private static extern short SQLRowCountL(IntPtr StatementHandle, ref IntPtr RowCount);
        public static short SQLRowCount(IntPtr StatementHandle, ref int RowCount)
        {
            IntPtr Count = IntPtr.Zero;
            short Result = SQLRowCountL(StatementHandle, ref Count);
            // A driver that cannot report a count returns -1, and the narrowing preserves it.
            RowCount = (int)(long)Count;
            return Result;
        }
        [DllImport(OdbcDll, EntryPoint = "SQLSetConnectAttrW")] private static extern short SQLSetConnectAttrL(IntPtr ConnectionHandle, int Attribute, IntPtr Value, int StringLength);
        public static short SQLSetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, int Value, int StringLength)
        {
            // For integer attributes, ODBC carries the number in the pointer argument itself, so
            // SQL_ATTR_AUTOCOMMIT with SQL_AUTOCOMMIT_OFF passes (IntPtr)0.
            return SQLSetConnectAttrL(ConnectionHandle, Attribute, (IntPtr)Value, StringLength);
        }
        /// <summary>
        /// The marshaller appends a terminator to Value, so SQL_NTS is a valid StringLength here.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLSetConnectAttrW", CharSet = CharSet.Unicode)] public static extern short SQLSetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, string Value, int StringLength);
        [DllImport(OdbcDll, EntryPoint = "SQLSetDescFieldW")] public static extern short SQLSetDescFieldPtr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength);
        public static short SQLSetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, int Value, int BufferLength)
        {
            // The int is passed as the pointer value itself, as the integer form of
            // SQLSetDescField expects.
            return SQLSetDescFieldPtr(DescriptorHandle, RecNumber, FieldIdentifier, (IntPtr)Value, BufferLength);
        }
        /// <summary>
        /// ODBC has no W form of SQLSetEnvAttr. ODBC requires SQL_ATTR_ODBC_VERSION to be set on
        /// the environment before any connection handle is allocated from it.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLSetEnvAttr")] private static extern short SQLSetEnvAttrL(IntPtr EnvironmentHandle, int Attribute, IntPtr Value, int StringLength);
        public static short SQLSetEnvAttrInt(IntPtr EnvironmentHandle, int Attribute, int Value, int StringLength)
        {
            // The value travels in the pointer argument, as with SQLSetConnectAttrInt.
            return SQLSetEnvAttrL(EnvironmentHandle, Attribute, (IntPtr)Value, StringLength);
        }
        [DllImport(OdbcDll, EntryPoint = "SQLSetStmtAttrW")] public static extern short SQLSetStmtAttrPtr(IntPtr StatementHandle, int Attribute, IntPtr Value, int StringLength);
        public static short SQLSetStmtAttrInt(IntPtr StatementHandle, int Attribute, int Value, int StringLength)
        {
            // The int is passed as the pointer value itself, for integer statement attributes such
            // as SQL_ATTR_QUERY_TIMEOUT.
            return SQLSetStmtAttrPtr(StatementHandle, Attribute, (IntPtr)Value, StringLength);
        }
        [DllImport(OdbcDll, EntryPoint = "SQLSetStmtAttrW", CharSet = CharSet.Unicode)] public static extern short SQLSetStmtAttrStr(IntPtr StatementHandle, int Attribute, string Value, int StringLength);
        /// <summary>
        /// Like the other catalog calls, this opens a cursor on the statement, which must be closed
        /// with SQLCloseCursor before the handle is used for another statement.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLSpecialColumnsW", CharSet = CharSet.Unicode)] public static extern short SQLSpecialColumns(IntPtr StatementHandle, ushort IdentifierType, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Scope, ushort Nullable);
        /// <summary>
        /// Unique takes SQL_INDEX_UNIQUE or SQL_INDEX_ALL; Reserved takes SQL_QUICK or its
        /// alternative.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLStatisticsW", CharSet = CharSet.Unicode)] public static extern short SQLStatistics(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Unique, ushort Reserved);
        /// <summary>
        /// A null argument reaches the driver as a null pointer, which places no restriction on
        /// that column.
        /// </summary>
        [DllImport(OdbcDll, EntryPoint = "SQLTablesW", CharSet = CharSet.Unicode)] public static extern short SQLTables(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string TableType, short NameLength4);
    }
}
