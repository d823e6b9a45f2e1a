using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Class methods that reach the internals of the data access components (their provider
    /// objects, SQL and parameters) for the other units of the library. Self is the class
    /// reference, as the Delphi class methods take it.
    /// </summary>
    public partial class TDBAccessUtils
    {
        public static TCRConnection GetIConnection(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            return Obj.FIConnection;
        }

        public static void CreateIConnection(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.CreateIConnection();
        }

        public static void InternalConnect(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            if (!Obj.Connected)
                Obj.Connect();
        }

        public static void InternalDisconnect(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
        }

        public static void CheckConnection(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            if (Obj == null)
                throw new EDAError("Connection is not defined");
        }

        public static bool IsMultipleTransactionsSupported(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            return Obj.IsMultipleTransactionsSupported();
        }

        public static TDATransaction UsedTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            return Obj.UsedTransaction();
        }

        public static bool GetAutoCommit(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            return Obj.AutoCommit;
        }

        public static TCRTransaction GetITransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            Obj.CheckITransaction();
            return Obj.FITransaction;
        }

        /// <summary>
        /// Starts the transaction for a statement that needs one, unless it is active already;
        /// under AutoCommit the statements that write commit it, as does the close of the last
        /// data set open in it.
        /// </summary>
        public static void GainTransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            if (!Obj.Active)
            {
                Obj.StartTransaction();
                Obj.FImplicitlyStarted = true;
            }
        }

        public static void ReleaseTransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
        }

        public static void DisconnectTransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
        }

        /// <summary>
        /// Ends the transaction the connection's statements use before the connection goes (what
        /// was not committed is rolled back).
        /// </summary>
        public static void DisconnectTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            TDATransaction Transaction = Obj.UsedTransaction();
            if (Transaction != null && Transaction.Active)
                Transaction.Rollback();
        }

        /// <summary>
        /// Commits a transaction the statement started, when AutoCommit is set.
        /// </summary>
        public static void AutoCommitTransaction(DBAccessUtilsFactory Self, TDATransaction Obj, bool NeedCommit)
        {
            if (NeedCommit && Obj != null && Obj.Active)
                Obj.Commit();
        }

        public static TCRRecordSet GetIRecordSet(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Obj.CheckIRecordSet();
            return Obj.FIRecordSet;
        }

        public static TCRCommand GetICommand(DBAccessUtilsFactory Self, Component Obj)
        {
            if (Obj is TCustomDADataSet)
            {
                ((TCustomDADataSet)Obj).CheckIRecordSet();
                return ((TCustomDADataSet)Obj).FICommand;
            }
            TCustomDASQL SQL = (TCustomDASQL)Obj;
            if (SQL.FICommand == null)
                SQL.CreateICommand();
            return SQL.FICommand;
        }

        public static TDAParams GetParams(DBAccessUtilsFactory Self, Component Obj)
        {
            if (Obj is TCustomDADataSet)
                return ((TCustomDADataSet)Obj).Params;
            return ((TCustomDASQL)Obj).Params;
        }

        public static TStrings GetSQL(DBAccessUtilsFactory Self, Component Obj)
        {
            if (Obj is TCustomDADataSet)
                return ((TCustomDADataSet)Obj).SQL;
            return ((TCustomDASQL)Obj).SQL;
        }

        public static string GetSQLText(DBAccessUtilsFactory Self, Component Obj)
        {
            return GetSQL(Self, Obj).Text;
        }

        /// <summary>
        /// Sets the statement's text; parameters are parsed from it unless OptionParams keeps
        /// the ones already set.
        /// </summary>
        public static void SetSQLText(DBAccessUtilsFactory Self, Component Obj, string SQL, bool Unprepare, bool OptionParams)
        {
            if (Unprepare)
            {
                if (Obj is TCustomDADataSet)
                    ((TCustomDADataSet)Obj).UnPrepare();
                else
                    ((TCustomDASQL)Obj).UnPrepare();
            }
            GetSQL(Self, Obj).Text = SQL;
        }

        public static void SetLockDebug(DBAccessUtilsFactory Self, Component Obj, bool Value)
        {
            if (Obj is TCustomDADataSet)
                ((TCustomDADataSet)Obj).FLockDebug = Value;
        }

        public static void SetAutoCommit(DBAccessUtilsFactory Self, Component Obj, bool Value)
        {
            if (Obj is TCustomDADataSet)
                ((TCustomDADataSet)Obj).AutoCommit = Value;
            else if (Obj is TCustomDASQL)
                ((TCustomDASQL)Obj).AutoCommit = Value;
        }

        public static int GetRowsAffected(DBAccessUtilsFactory Self, Component Obj)
        {
            if (Obj is TCustomDADataSet)
                return ((TCustomDADataSet)Obj).RowsAffected;
            return ((TCustomDASQL)Obj).RowsAffected;
        }

        public static void Execute(DBAccessUtilsFactory Self, Component Obj)
        {
            if (Obj is TCustomDADataSet)
                ((TCustomDADataSet)Obj).Execute();
            else
                ((TCustomDASQL)Obj).Execute();
        }
    }
}
