// Stand-in for the InterBase Express units of Delphi for .NET (Borland.Vcl.IBDatabase, IBSQL, IBQuery,
// IBTable, IBCustomDataSet): the component classes and members the converted code calls, with their
// unit classes. No InterBase client library is loaded here: the components keep their settings and
// transaction state; connecting or executing raises EIBError.
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public class TIBDatabase : Component
    {
        private readonly TStringList FParams = new TStringList();

        public TIBDatabase(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public string DatabaseName { get; set; }
        public TStrings Params { get { return FParams; } }
        public bool LoginPrompt { get; set; }
        public int SQLDialect { get; set; } = 3;
        public TIBTransaction DefaultTransaction { get; set; }
        /// <summary>
        /// Connected always reads false here, and setting it false does nothing, unlike IBX, where
        /// it reports and closes the connection; setting it true raises EIBError through Open.
        /// </summary>
        public bool Connected { get { return false; } set { if (value) Open(); } }
        public void Open() { Borland.Vcl.Units.IBDatabase.NoClient(); }

        /// <summary>The tables of the database; reading them needs the connection, which opens first.</summary>
        public void GetTableNames(TStrings List, bool SystemTables = false) { Open(); }
        public void Close() { }
        public void Free() { TObjectHelper.Free(this); }
    }

    public class TIBTransaction : Component
    {
        private bool FInTransaction;

        public TIBTransaction(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TIBDatabase DefaultDatabase { get; set; }
        public bool InTransaction { get { return FInTransaction; } }
        public bool Active { get { return FInTransaction; } set { if (value) StartTransaction(); else if (FInTransaction) Rollback(); } }

        public void StartTransaction()
        {
            if (FInTransaction) throw new EIBError("Transaction is active");
            if (DefaultDatabase == null) throw new EIBError("Database not assigned");
            // Open always raises EIBError in this stub, so StartTransaction never succeeds and
            // InTransaction stays false.
            DefaultDatabase.Open();
            FInTransaction = true;
        }

        /// <summary>
        /// Commit and Rollback here only clear the flag and raise nothing when no transaction is
        /// active, unlike IBX, which raises an error then.
        /// </summary>
        public void Commit() { FInTransaction = false; }
        public void Rollback() { FInTransaction = false; }
        public void Free() { TObjectHelper.Free(this); }
    }

    public class TIBSQL : Component
    {
        private readonly TStringList FSQL = new TStringList();

        public TIBSQL(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TIBDatabase Database { get; set; }
        public TIBTransaction Transaction { get; set; }
        public TStrings SQL { get { return FSQL; } }
        public void ExecQuery() { Borland.Vcl.Units.IBDatabase.NoClient(); }
        public void Free() { TObjectHelper.Free(this); }
    }

    /// <summary>The base of the InterBase data sets.</summary>
    public class TIBCustomDataSet : TDataSet
    {
        public TIBCustomDataSet(Component AOwner) : base(AOwner) { }

        public TIBDatabase Database { get; set; }
        public TIBTransaction Transaction { get; set; }
        protected internal override void InternalOpen() { Borland.Vcl.Units.IBDatabase.NoClient(); }
    }

    public class TIBQuery : TIBCustomDataSet
    {
        private readonly TStringList FSQL = new TStringList();

        public TIBQuery(Component AOwner) : base(AOwner) { }

        public TStrings SQL { get { return FSQL; } }
        public void ExecSQL() { Borland.Vcl.Units.IBDatabase.NoClient(); }
    }

    public class TIBTable : TIBCustomDataSet
    {
        private TIndexDefs FIndexDefs;

        public TIBTable(Component AOwner) : base(AOwner) { }

        public string TableName { get; set; }

        public TIndexDefs IndexDefs
        {
            get
            {
                if (FIndexDefs == null) FIndexDefs = new TIndexDefs(this);
                return FIndexDefs;
            }
        }

        public void GetIndexNames(TStrings List)
        {
            IndexDefs.Update();
            List.Clear();
            for (int i = 0; i < IndexDefs.Count; i++) if (IndexDefs[i].Name != "") List.Add(IndexDefs[i].Name);
        }
    }
}

namespace Borland.Vcl.Units
{
    [TUnitName("Borland.Vcl.IBDatabase")]
    public static class IBDatabase
    {
        internal static void NoClient() { throw new EIBError("The InterBase client library is not available on this system"); }
    }

    [TUnitName("Borland.Vcl.IBSQL")]
    public static class IBSQL { }

    [TUnitName("Borland.Vcl.IBQuery")]
    public static class IBQuery { }

    [TUnitName("Borland.Vcl.IBTable")]
    public static class IBTable { }

    [TUnitName("Borland.Vcl.IBCustomDataSet")]
    public static class IBCustomDataSet { }
}
