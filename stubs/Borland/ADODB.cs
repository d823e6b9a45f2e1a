// Stand-in for the Delphi for .NET unit Borland.Vcl.ADODB (data access through ADO/OLE DB, a Windows
// COM service that does not run here): the classes and members the converted code calls. The
// components keep their settings; opening a connection or running a command raises EDatabaseError
// because no ADO provider exists on this machine.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>The error of the ADO components (its class reference is in 004's Borland.Vcl.Adodb.EADOError.cs).</summary>
    public partial class EADOError : EDatabaseError
    {
        public EADOError() { }
        public EADOError(string message) : base(message) { }
        public EADOError(string message, Exception innerException) : base(message, innerException) { }
    }

    public enum TCommandType { cmdUnknown, cmdText, cmdTable, cmdStoredProc, cmdFile, cmdTableDirect }

    /// <summary>The access an ADO connection asks for.</summary>
    public enum TConnectMode { cmUnknown, cmRead, cmWrite, cmReadWrite, cmShareDenyRead, cmShareDenyWrite, cmShareExclusive, cmShareDenyNone }

    /// <summary>The parameters of an ADO command.</summary>
    public class TParameters : TCollection
    {
        public TParameters() : base(TParam.ParamFactory.eiu) { }
    }

    /// <summary>The ADO connection: its settings and transaction state; there is no ADO provider to connect to.</summary>
    public class TADOConnection : Component
    {
        private int FTransLevel;

        public TADOConnection(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public string ConnectionString { get; set; }
        public string Provider { get; set; }
        public bool LoginPrompt { get; set; }
        public int CommandTimeout { get; set; }
        public TConnectMode Mode { get; set; }
        public bool Connected { get { return false; } set { if (value) Open(); } }
        public bool InTransaction { get { return FTransLevel > 0; } }

        /// <summary>The tables of the database; reading them needs the connection, which opens first.</summary>
        public void GetTableNames(TStrings List, bool SystemTables = false) { Open(); }

        public void Open() { Borland.Vcl.Units.ADODB.NoProvider(this); }
        public void Close() { FTransLevel = 0; }
        public int BeginTrans() { Borland.Vcl.Units.ADODB.NoProvider(this); return 0; }
        public void CommitTrans() { if (FTransLevel > 0) FTransLevel--; }
        public void RollbackTrans() { if (FTransLevel > 0) FTransLevel--; }
        public void Free() { TObjectHelper.Free(this); }
    }

    /// <summary>The command of an ADO data set: text, type and parameters.</summary>
    public class TADOCommand
    {
        public string CommandText { get; set; }
        public string CommandTextAlias { get; set; }
        public TCommandType CommandType { get; set; }
        public TADOConnection Connection { get; set; }
        public void Execute() { Borland.Vcl.Units.ADODB.NoProvider(Connection); }
    }

    /// <summary>Delphi TCustomADODataSet: a data set over an ADO command.</summary>
    public class TCustomADODataSet : TDataSet
    {
        private readonly TADOCommand FCommand = new TADOCommand();
        private TParameters FParameters = new TParameters();
        private TDataSource FDataSource;

        public TCustomADODataSet(Component AOwner) : base(AOwner)
        {
            CommandTimeout = 30;
            EnableBCD = true;
        }

        protected internal TADOCommand Command { get { return FCommand; } }
        public TADOConnection Connection { get { return FCommand.Connection; } set { FCommand.Connection = value; } }
        public int CommandTimeout { get; set; }
        public bool EnableBCD { get; set; }
        public bool Prepared { get; set; }
        public TParameters Parameters { get { return FParameters; } set { FParameters = value; } }
        public new TDataSource DataSource { get { return FDataSource; } set { FDataSource = value; } }
        protected internal override TDataSource GetDataSource() { return FDataSource; }
        protected internal string GetCommandText() { return FCommand.CommandText; }
        protected internal void SetCommandText(string Value) { FCommand.CommandText = Value; }

        protected internal override void InternalOpen() { Borland.Vcl.Units.ADODB.NoProvider(Connection); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bxh : DelphiClassRef
        {
            public static bxh fzb;
            public static bxh ggo;

            static bxh()
            {
                fzb = new bxh();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomADODataSet).TypeHandle);
            }

            public bxh() { FInstanceTypeHandle = typeof(TCustomADODataSet).TypeHandle; }

            public virtual object CreateInstance(Component AOwner) { return CreateOf(AOwner); }
        }
    }

    public class TADOQuery : TCustomADODataSet
    {
        private readonly TStringList FSQL = new TStringList();

        public TADOQuery(Component AOwner) : base(AOwner) { Command.CommandType = TCommandType.cmdText; }

        public TStrings SQL { get { return FSQL; } }

        public int ExecSQL()
        {
            SetCommandText(FSQL.Text);
            Borland.Vcl.Units.ADODB.InitializeMasterFields(this);
            Command.Execute();
            return 0;
        }
    }

    public class TADOTable : TCustomADODataSet
    {
        private TIndexDefs FIndexDefs;

        public TADOTable(Component AOwner) : base(AOwner) { Command.CommandType = TCommandType.cmdTable; }

        public string TableName { get { return GetCommandText(); } set { SetCommandText(value); } }

        public TIndexDefs IndexDefs
        {
            get
            {
                if (FIndexDefs == null) FIndexDefs = new TIndexDefs(this);
                return FIndexDefs;
            }
        }

        public new TDataSetNotifyEvent BeforeOpen { get { return get_BeforeOpen(); } set { set_BeforeOpen(value); } }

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
    /// <summary>Unit class of ADODB.</summary>
    [TUnitName("Borland.Vcl.ADODB")]
    public static class ADODB
    {
        /// <summary>Copies the master data set's values into the parameters named after the master fields.</summary>
        public static void InitializeMasterFields(TCustomADODataSet Dataset)
        {
            TDataSource ds = Dataset.DataSource;
            if (ds == null || ds.DataSet == null || !ds.DataSet.Active) return;
            for (int i = 0; i < Dataset.Parameters.Count; i++)
            {
                TParam p = Dataset.Parameters[i] as TParam;
                if (p == null) continue;
                TField f = ds.DataSet.FindField(p.Name);
                if (f != null) p.AssignField(f);
            }
        }

        internal static void NoProvider(Component Component)
        {
            Db.DatabaseError("ADO (OLE DB) is not available on this system", Component);
        }
    }
}
