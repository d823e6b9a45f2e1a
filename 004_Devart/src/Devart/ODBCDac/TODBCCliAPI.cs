/*
 * Holds one delegate field per ODBC call used by the connection code, plus the environment whose
 * handle it hands out. GetODBCError reads the first diagnostic record of a failed call into an
 * unmanaged buffer. If that read fails it tries the environment's diagnostics instead, then wraps
 * the message, state text and native code in an EODBCError. The remaining members forward
 * Delphi-style object queries to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
    public partial class TODBCCliAPI
    {
        /// <summary>
        /// Set only by the constructor; SQLHEnv asks it for the environment handle on every call
        /// rather than caching one.
        /// </summary>
        internal TODBCEnvironment FODBCEnv;
        /// <summary>
        /// Invoking any of these fields while it holds null throws NullReferenceException, so each
        /// must be assigned before GetODBCError or the connection code calls it.
        /// </summary>
        public _SQLAllocHandle SQLAllocHandle;
        public _SQLBindCol SQLBindCol;
        public _SQLBindParameter SQLBindParameter;
        public _SQLCloseCursor SQLCloseCursor;
        public _SQLColAttributeInt SQLColAttributeInt;
        public _SQLColAttributeStr SQLColAttributeStr;
        public _SQLColumns SQLColumns;
        public _SQLConnect SQLConnect;
        public _SQLDataSources SQLDataSources;
        public _SQLDescribeCol SQLDescribeCol;
        public _SQLDisconnect SQLDisconnect;
        public _SQLDriverConnect SQLDriverConnect;
        public _SQLDrivers SQLDrivers;
        public _SQLEndTran SQLEndTran;
        public _SQLExecDirect SQLExecDirect;
        public _SQLExecute SQLExecute;
        public _SQLFetch SQLFetch;
        public _SQLFreeHandle SQLFreeHandle;
        public _SQLGetConnectAttrInt SQLGetConnectAttrInt;
        public _SQLGetConnectAttrStr SQLGetConnectAttrStr;
        public _SQLGetData SQLGetData;
        public _SQLGetDescFieldInt SQLGetDescFieldInt;
        public _SQLGetDescFieldStr SQLGetDescFieldStr;
        public _SQLGetDiagRec SQLGetDiagRec;
        public _SQLGetInfoInt SQLGetInfoInt;
        public _SQLGetInfoStr SQLGetInfoStr;
        public _SQLGetStmtAttrPtr SQLGetStmtAttrPtr;
        public _SQLMoreResults SQLMoreResults;
        public _SQLNumResultCols SQLNumResultCols;
        public _SQLParamData SQLParamData;
        public _SQLPrepare SQLPrepare;
        public _SQLProcedureColumns SQLProcedureColumns;
        public _SQLProcedures SQLProcedures;
        public _SQLPutData SQLPutData;
        public _SQLRowCount SQLRowCount;
        public _SQLSetConnectAttrInt SQLSetConnectAttrInt;
        public _SQLSetConnectAttrStr SQLSetConnectAttrStr;
        public _SQLSetDescFieldPtr SQLSetDescFieldPtr;
        public _SQLSetDescFieldInt SQLSetDescFieldInt;
        public _SQLSetEnvAttrInt SQLSetEnvAttrInt;
        public _SQLSetStmtAttrPtr SQLSetStmtAttrPtr;
        public _SQLSetStmtAttrInt SQLSetStmtAttrInt;
        public _SQLSetStmtAttrStr SQLSetStmtAttrStr;
        public _SQLSpecialColumns SQLSpecialColumns;
        public _SQLStatistics SQLStatistics;
        public _SQLTables SQLTables;

        public TODBCCliAPI(TODBCEnvironment ODBCEnv)
        {
            FODBCEnv = ODBCEnv;
        }

        public IntPtr SQLHEnv()
        {
            IntPtr Result = FODBCEnv.SQLHEnv();
            return Result;
        }

        public EODBCError GetODBCError(short HandleType, IntPtr Handle, short ErrorCode)
        {
            short RetCode;
            EODBCError Result;
            IntPtr ptr;
            // Six characters leave room for a five-character SQLSTATE plus terminator; the first
            // slot starts as '\0', so the array still begins with a terminator if neither
            // diagnostic call fills it.
            char[] sstate = new char[6];
            { sstate[0] = '\0'; };
            int NativeError = 0;
            string msg = null;
            short msglen = 0;
            // Room for 8192 two-byte characters, matching the 8192 length passed to SQLGetDiagRec;
            // the finally block frees it even when a delegate throws.
            ptr = Marshal.AllocHGlobal(2 * 8192);
            try
            {
                // Record number 1 means only the first diagnostic is read; any further records for
                // the same handle are ignored.
                RetCode = SQLGetDiagRec.Invoke(HandleType, Handle, 1, Borland.Delphi.Units.System.__n9f8204a02822eba8753911a9(sstate, 0, 6), ref NativeError, ptr, 8192, ref msglen);
                if (!ODBCCallUni.IsODBCError(RetCode))
                {
                    msg = ODBCCallUni.PtrToXString(ptr);
                }
                else
                {
                    // When the handle's own diagnostics cannot be read, the environment handle's
                    // first record is tried instead; if that also fails, msg stays null.
                    RetCode = SQLGetDiagRec.Invoke(SQLConst.SQL_HANDLE_ENV, SQLHEnv(), 1, Borland.Delphi.Units.System.__n9f8204a02822eba8753911a9(sstate, 0, 6), ref NativeError, ptr, 8192, ref msglen);
                    if (!ODBCCallUni.IsODBCError(RetCode))
                    {
                        msg = ODBCCallUni.PtrToXString(ptr);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            };
            // The error is built after the buffer is freed, from the already copied msg and the
            // same state array; ErrorCode passes through unchanged and NativeError keeps whatever
            // the last diagnostic call wrote.
            Result = new EODBCError(ErrorCode, msg, Borland.Delphi.Units.System.__n9f8204a02822eba8753911a9(sstate, 0, 6), NativeError);
            return Result;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            DelphiClassRef Result = TObjectHelper.ClassType(this);
            return Result;
        }

        /// <summary>
        /// Like the instance members around them, these static methods take the object as Self and
        /// return whatever TObjectHelper reports, adding no logic of their own.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(ODBCCliAPIObject Self)
        {
            string Result = TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ODBCCliAPIObject Self, string Name)
        {
            bool Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(ODBCCliAPIObject Self)
        {
            DelphiClassRef Result = TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(ODBCCliAPIObject Self)
        {
            System.Type Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ODBCCliAPIObject Self, DelphiClassRef AClass)
        {
            bool Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ODBCCliAPIObject Self, string AName)
        {
            System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethodAttribute(4u)]
        public static string MethodName(ODBCCliAPIObject Self, System.Reflection.MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        /// <summary>
        /// FieldAddress and Dispatch likewise forward to TObjectHelper with this object as the
        /// target.
        /// </summary>
        public object FieldAddress(string AName)
        {
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

    }
}
