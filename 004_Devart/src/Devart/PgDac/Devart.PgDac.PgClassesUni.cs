using System;
using System.Collections.Generic;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    /// <summary>
    /// Frontend/backend protocol spoken with the server: 2.0 (before PostgreSQL 7.4) or 3.0.
    /// </summary>
    public enum TProtocolVersion
    {
        pv20,
        pv30
    }

    /// <summary>
    /// The libpq sslmode values, in the same order.
    /// </summary>
    public enum TSSLMode
    {
        smDisable,
        smRequire,
        smPrefer,
        smAllow
    }

    /// <summary>
    /// What the parser found first in a statement: a query that returns rows, a cursor, or other.
    /// </summary>
    public enum TParsedStmtType
    {
        stUnknown,
        stSelect,
        stCursor
    }

    /// <summary>
    /// Where a parameter marker stands in the SQL text (Position up to EndPosition) and which parameter it is.
    /// </summary>
    public struct TParamPlaceHolder
    {
        public int Position;
        public int EndPosition;
        public TPgSQLParamDesc ParamRef;
    }

    /// <summary>
    /// What pg_proc holds about a function's parameters: their type OIDs, modes and names.
    /// </summary>
    public struct TProcParamsInfo
    {
        public string Schema;
        public int RetTypeOID;
        public bool IsReturnSet;
        public int[] TypeOIDs;
        public string[] Modes;
        public string[] Names;
    }

    /// <summary>
    /// Creates the object that a complex field of this data type holds (blob, large object, cursor, row).
    /// </summary>
    public delegate TSharedObject TCreateFieldObjectFunc(ushort DataType);

    /// <summary>
    /// A NOTIFY received on a LISTEN channel: channel name, sending backend and payload.
    /// </summary>
    public delegate void TPgSQLNotificationEvent(string Name, int PID, string Message);

    /// <summary>
    /// Constants of the PgClasses unit.
    /// </summary>
    public static class PgClassesConsts
    {
        /// <summary>
        /// Separators of a schema list by its use: an IN list (0) or the WHEN branches of a CASE (1).
        /// </summary>
        public static readonly string[] ListDelimiters = new string[] { ", ", " " };
    }

    /// <summary>
    /// The cursor of a command: its statement on the server and how far it has got.
    /// </summary>
    public partial class TPgCursor
    {
        protected internal TPgSQLStatement FStmtHandle;
        protected internal TCursorState FState;

        public TCursorState State
        {
            get { return FState; }
            set { FState = value; }
        }

        public void CreateStatement()
        {
            if (FStmtHandle == null)
                FStmtHandle = new TPgSQLStatement();
        }

        public void FreeStatement()
        {
            FStmtHandle = null;
        }
    }

    public partial class TPgSQLFieldDesc
    {
        public int TableOID;
        public short TableCol;
        protected internal bool FIsTextMode;
    }

    public partial class TPgSQLParamDesc
    {
        public TPgCursor GetAsCursor()
        {
            return GetObject() as TPgCursor;
        }
    }

    public partial class TPgSQLRecordSet
    {
        public partial class PgSQLRecordSetClass
        {
            /// <summary>
            /// The shared class reference under the name the object units use.
            /// </summary>
            public static PgSQLRecordSetClass fon { get { return Instance; } }
        }
    }

    /// <summary>
    /// A transaction block on the connection: BEGIN with the isolation level, COMMIT, ROLLBACK
    /// and savepoints.
    /// </summary>
    public partial class TPgSQLTransaction
    {
        private void Exec(string SQL)
        {
            for (int i = 0; i < ConnectionsCount; i++)
                ((TPgSQLConnection)GetConnection(i)).ExecCommand(SQL);
        }

        private void SetInTransaction(bool Value)
        {
            for (int i = 0; i < ConnectionsCount; i++)
                ((TPgSQLConnection)GetConnection(i)).FInTransaction = Value;
        }

        public override void StartTransaction()
        {
            string Level;
            switch (FIsolationLevel)
            {
                case TCRIsolationLevel.ilReadUnCommitted: Level = "READ UNCOMMITTED"; break;
                case TCRIsolationLevel.ilRepeatableRead: Level = "REPEATABLE READ"; break;
                case TCRIsolationLevel.ilIsolated:
                case TCRIsolationLevel.ilSnapshot: Level = "SERIALIZABLE"; break;
                default: Level = "READ COMMITTED"; break;
            }
            Exec("BEGIN ISOLATION LEVEL " + Level + (FReadOnly ? " READ ONLY" : ""));
            SetInTransaction(true);
            base.StartTransaction();
        }

        public override void Commit()
        {
            Exec("COMMIT");
            SetInTransaction(false);
            base.Commit();
        }

        public override void Rollback()
        {
            Exec("ROLLBACK");
            SetInTransaction(false);
            base.Rollback();
        }

        public override void Savepoint(string Name)
        {
            Exec("SAVEPOINT " + Units.PgClassesUni.PgSQLInfo.QuoteIfNeed(Name));
        }

        public override void ReleaseSavepoint(string Name)
        {
            Exec("RELEASE SAVEPOINT " + Units.PgClassesUni.PgSQLInfo.QuoteIfNeed(Name));
        }

        public override void RollbackToSavepoint(string Name)
        {
            Exec("ROLLBACK TO SAVEPOINT " + Units.PgClassesUni.PgSQLInfo.QuoteIfNeed(Name));
        }
    }
}
