/*
 * Loads the ODBC client library and binds the CLI calls into a TODBCCliAPI object. It then
 * allocates and frees the ODBC environment handle. Each method that changes FLib, FCli or FSQLHEnv
 * does so inside the critical section supplied by the caller. The getters read the fields without
 * the lock. InitEnvironment loads the library on demand. FreeLib releases the environment handle
 * before it unloads the library and drops the API object.
 */
using System;

namespace Devart.ODBCDac
{
    public partial class TODBCEnvironment : IODBCEnvironment, IDisposable
    {
        /// <summary>
        /// Handle of the loaded library. Zero means the library is not loaded, and the other
        /// methods test for it.
        /// </summary>
        protected internal int FLib;
        /// <summary>
        /// Lock owned by the caller and possibly shared; this class only enters and leaves it.
        /// </summary>
        protected internal Borland.Vcl.TCriticalSection FLock;
        /// <summary>
        /// Stays null until InitFunctions runs, and goes back to null in FreeLib.
        /// </summary>
        protected internal TODBCCliAPI FCli;
        /// <summary>
        /// Zero when no environment is allocated; IsInited and the early returns depend on this.
        /// </summary>
        protected internal IntPtr FSQLHEnv;
        protected internal bool Disposed_;

        public TODBCEnvironment(Borland.Vcl.TCriticalSection Lock)
        {
            FLock = Lock;
            FCli = null;
            FSQLHEnv = IntPtr.Zero;
        }

        /// <summary>
        /// Virtual so a subclass can name a different client library.
        /// </summary>
        protected internal virtual string GetLibName()
        {
            return "odbc32.dll";
        }

        protected internal virtual TODBCCliAPI CreateAPI()
        {
            return new TODBCCliAPI(this);
        }

        protected internal virtual void InitFunctions()
        {
            // The early return keeps repeated calls from replacing an API object that is already
            // bound.
            if (FCli != null)
                return;

            FCli = CreateAPI();
            // Each entry point is bound to a static managed method in Units.ODBCCallCLRUni.
            FCli.SQLAllocHandle = new _SQLAllocHandle(Units.ODBCCallCLRUni.SQLAllocHandle);
            FCli.SQLBindCol = new _SQLBindCol(Units.ODBCCallCLRUni.SQLBindCol);
            FCli.SQLBindParameter = new _SQLBindParameter(Units.ODBCCallCLRUni.SQLBindParameter);
            FCli.SQLCloseCursor = new _SQLCloseCursor(Units.ODBCCallCLRUni.SQLCloseCursor);
            FCli.SQLColAttributeInt = new _SQLColAttributeInt(Units.ODBCCallCLRUni.SQLColAttributeInt);
            FCli.SQLColAttributeStr = new _SQLColAttributeStr(Units.ODBCCallCLRUni.SQLColAttributeStr);
            FCli.SQLColumns = new _SQLColumns(Units.ODBCCallCLRUni.SQLColumns);
            FCli.SQLConnect = new _SQLConnect(Units.ODBCCallCLRUni.SQLConnect);
            FCli.SQLDataSources = new _SQLDataSources(Units.ODBCCallCLRUni.SQLDataSources);
            FCli.SQLDescribeCol = new _SQLDescribeCol(Units.ODBCCallCLRUni.SQLDescribeCol);
            FCli.SQLDisconnect = new _SQLDisconnect(Units.ODBCCallCLRUni.SQLDisconnect);
            FCli.SQLDriverConnect = new _SQLDriverConnect(Units.ODBCCallCLRUni.SQLDriverConnect);
            FCli.SQLDrivers = new _SQLDrivers(Units.ODBCCallCLRUni.SQLDrivers);
            FCli.SQLEndTran = new _SQLEndTran(Units.ODBCCallCLRUni.SQLEndTran);
            FCli.SQLExecDirect = new _SQLExecDirect(Units.ODBCCallCLRUni.SQLExecDirect);
            FCli.SQLExecute = new _SQLExecute(Units.ODBCCallCLRUni.SQLExecute);
            FCli.SQLFetch = new _SQLFetch(Units.ODBCCallCLRUni.SQLFetch);
            FCli.SQLFreeHandle = new _SQLFreeHandle(Units.ODBCCallCLRUni.SQLFreeHandle);
            FCli.SQLGetConnectAttrInt = new _SQLGetConnectAttrInt(Units.ODBCCallCLRUni.SQLGetConnectAttrInt);
            FCli.SQLGetConnectAttrStr = new _SQLGetConnectAttrStr(Units.ODBCCallCLRUni.SQLGetConnectAttrStr);
            FCli.SQLGetData = new _SQLGetData(Units.ODBCCallCLRUni.SQLGetData);
            FCli.SQLGetDescFieldInt = new _SQLGetDescFieldInt(Units.ODBCCallCLRUni.SQLGetDescFieldInt);
            FCli.SQLGetDescFieldStr = new _SQLGetDescFieldStr(Units.ODBCCallCLRUni.SQLGetDescFieldStr);
            FCli.SQLGetDiagRec = new _SQLGetDiagRec(Units.ODBCCallCLRUni.SQLGetDiagRec);
            FCli.SQLGetInfoInt = new _SQLGetInfoInt(Units.ODBCCallCLRUni.SQLGetInfoInt);
            FCli.SQLGetInfoStr = new _SQLGetInfoStr(Units.ODBCCallCLRUni.SQLGetInfoStr);
            FCli.SQLGetStmtAttrPtr = new _SQLGetStmtAttrPtr(Units.ODBCCallCLRUni.SQLGetStmtAttrPtr);
            FCli.SQLMoreResults = new _SQLMoreResults(Units.ODBCCallCLRUni.SQLMoreResults);
            FCli.SQLNumResultCols = new _SQLNumResultCols(Units.ODBCCallCLRUni.SQLNumResultCols);
            FCli.SQLParamData = new _SQLParamData(Units.ODBCCallCLRUni.SQLParamData);
            FCli.SQLPrepare = new _SQLPrepare(Units.ODBCCallCLRUni.SQLPrepare);
            FCli.SQLProcedureColumns = new _SQLProcedureColumns(Units.ODBCCallCLRUni.SQLProcedureColumns);
            FCli.SQLProcedures = new _SQLProcedures(Units.ODBCCallCLRUni.SQLProcedures);
            FCli.SQLPutData = new _SQLPutData(Units.ODBCCallCLRUni.SQLPutData);
            FCli.SQLRowCount = new _SQLRowCount(Units.ODBCCallCLRUni.SQLRowCount);
            FCli.SQLSetConnectAttrInt = new _SQLSetConnectAttrInt(Units.ODBCCallCLRUni.SQLSetConnectAttrInt);
            FCli.SQLSetConnectAttrStr = new _SQLSetConnectAttrStr(Units.ODBCCallCLRUni.SQLSetConnectAttrStr);
            FCli.SQLSetDescFieldPtr = new _SQLSetDescFieldPtr(Units.ODBCCallCLRUni.SQLSetDescFieldPtr);
            FCli.SQLSetDescFieldInt = new _SQLSetDescFieldInt(Units.ODBCCallCLRUni.SQLSetDescFieldInt);
            FCli.SQLSetEnvAttrInt = new _SQLSetEnvAttrInt(Units.ODBCCallCLRUni.SQLSetEnvAttrInt);
            FCli.SQLSetStmtAttrPtr = new _SQLSetStmtAttrPtr(Units.ODBCCallCLRUni.SQLSetStmtAttrPtr);
            FCli.SQLSetStmtAttrInt = new _SQLSetStmtAttrInt(Units.ODBCCallCLRUni.SQLSetStmtAttrInt);
            FCli.SQLSetStmtAttrStr = new _SQLSetStmtAttrStr(Units.ODBCCallCLRUni.SQLSetStmtAttrStr);
            FCli.SQLSpecialColumns = new _SQLSpecialColumns(Units.ODBCCallCLRUni.SQLSpecialColumns);
            FCli.SQLStatistics = new _SQLStatistics(Units.ODBCCallCLRUni.SQLStatistics);
            FCli.SQLTables = new _SQLTables(Units.ODBCCallCLRUni.SQLTables);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Clears the global environment reference in ODBCCallUni before the library is
                // released.
                Units.ODBCCallUni.ODBCEnv = null;
                FreeLib();
                Disposed_ = true;
            }
        }

        public void LoadLib()
        {
            FLock.Enter();
            try
            {
                // The return happens inside try, so finally still leaves the lock.
                if (FLib != 0)
                    return;

                string libName = GetLibName();
                FLib = Borland.Vcl.Units.Windows.LoadLibraryEx(libName, 0, 8u);
                if (FLib == 0)
                    throw new Exception("Cannot load client library: " + libName);

                try
                {
                    // If binding fails, the library is released again so FLib returns to zero
                    // before the exception is rethrown.
                    InitFunctions();
                }
                catch
                {
                    FreeLib();
                    throw;
                }
            }
            finally
            {
                FLock.Leave();
            }
        }

        public void FreeLib()
        {
            FLock.Enter();
            try
            {
                if (FLib == 0)
                    return;

                // The environment handle is freed through the API while the library and FCli are
                // still available.
                FreeEnvironment();
                Borland.Vcl.Units.Windows.FreeLibrary(FLib);
                FLib = 0;
                // FreeAndNil takes an object by ref, so the field goes through a local variable
                // and is read back as null. The next LoadLib then re-creates the API object.
                object cli = FCli;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref cli);
                FCli = cli as TODBCCliAPI;
            }
            finally
            {
                FLock.Leave();
            }
        }

        public bool IsLoaded()
        {
            return FLib != 0;
        }

        public void InitEnvironment()
        {
            FLock.Enter();
            try
            {
                if (SQLHEnv() != IntPtr.Zero)
                    return;

                // LoadLib enters FLock again while this method already holds it, so the lock must
                // allow re-entry by the same thread.
                if (FLib == 0)
                    LoadLib();

                // Handle type 1 is also the type that FreeEnvironment passes to SQLFreeHandle.
                short res = GetCliApi().SQLAllocHandle(1, IntPtr.Zero, ref FSQLHEnv);
                if (Units.ODBCCallUni.IsODBCError(res))
                    ThrowInitError(res);

                try
                {
                    res = GetCliApi().SQLSetEnvAttrInt(FSQLHEnv, 200, 3, 0);
                    if (Units.ODBCCallUni.IsODBCError(res))
                        ThrowInitError(res);
                }
                catch
                {
                    // If the attribute cannot be set, the new handle is released before rethrowing
                    // so IsInited stays false.
                    FreeEnvironment();
                    throw;
                }
            }
            finally
            {
                FLock.Leave();
            }
        }

        public void FreeEnvironment()
        {
            FLock.Enter();
            try
            {
                if (SQLHEnv() == IntPtr.Zero)
                    return;

                // The return code is not checked; the handle field is zeroed either way.
                GetCliApi().SQLFreeHandle(1, FSQLHEnv);
                FSQLHEnv = IntPtr.Zero;
            }
            finally
            {
                FLock.Leave();
            }
        }

        public bool IsInited()
        {
            return SQLHEnv() != IntPtr.Zero;
        }

        public IntPtr SQLHEnv()
        {
            return FSQLHEnv;
        }

        public TODBCCliAPI GetCliApi()
        {
            return FCli;
        }

        private static void ThrowInitError(short Res)
        {
            // The message carries the raw ODBC return code.
            throw new Exception(string.Format("Can't initialize SQL environment. Error {0}", Res));
        }
    }
}
