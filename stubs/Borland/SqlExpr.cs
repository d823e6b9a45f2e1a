// Stand-in for the Delphi for .NET unit Borland.Vcl.SqlExpr (dbExpress, whose drivers are Windows
// libraries that do not run here): the classes and members the converted code calls. The components
// keep their settings; connecting or running a statement raises EDatabaseError.
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    [Flags] public enum TTableScopes { tsSynonym = 1, tsSysTable = 2, tsTable = 4, tsView = 8 }

    public class TSQLConnection : Component
    {
        public TSQLConnection(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        private readonly TStringList FParams = new TStringList();

        public string ConnectionName { get; set; }
        public string DriverName { get; set; }
        public string LibraryName { get; set; }
        public string VendorLib { get; set; }
        public string GetDriverFunc { get; set; }
        public bool LoginPrompt { get; set; }
        public TTableScopes TableScope { get; set; }
        /// <summary>The driver's connection parameters (Name=Value lines).</summary>
        public TStrings Params { get { return FParams; } }
        public TNotifyEvent AfterConnect;

        /// <summary>The tables of the database (TableScope); reading them needs the connection, which opens first.</summary>
        public void GetTableNames(TStrings List, bool SystemObjects = false) { Open(); }
        public bool Connected { get { return false; } set { if (value) Open(); } }
        public void Open() { Borland.Vcl.Units.SqlExpr.NoDriver(this); }
        public void Close() { }
        public void Free() { TObjectHelper.Free(this); }
    }

    /// <summary>The base of the dbExpress data sets.</summary>
    public class TCustomSQLDataSet : TDataSet
    {
        public TCustomSQLDataSet(Component AOwner) : base(AOwner) { }

        public TSQLConnection SQLConnection { get; set; }
        public bool Prepared { get; set; }
        protected internal override void InternalOpen() { Borland.Vcl.Units.SqlExpr.NoDriver(SQLConnection); }
    }

    public class TSQLQuery : TCustomSQLDataSet
    {
        private readonly TStringList FSQL = new TStringList();

        public TSQLQuery(Component AOwner) : base(AOwner) { }

        public TStrings SQL { get { return FSQL; } }

        public int ExecSQL(bool ExecDirect = false)
        {
            Borland.Vcl.Units.SqlExpr.NoDriver(SQLConnection);
            return 0;
        }
    }

    public class TSQLTable : TCustomSQLDataSet
    {
        public TSQLTable(Component AOwner) : base(AOwner) { }

        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public new TDataSetNotifyEvent BeforeOpen { get { return get_BeforeOpen(); } set { set_BeforeOpen(value); } }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SqlExpr.</summary>
    [TUnitName("Borland.Vcl.SqlExpr")]
    public static class SqlExpr
    {
        internal static void NoDriver(Component Component)
        {
            Db.DatabaseError("dbExpress drivers are not available on this system", Component);
        }
    }
}
