using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using SysUtils = Borland.Vcl.Units.SysUtils;

using System.Runtime.CompilerServices;
namespace Devart.DB2Dac {
using Devart.ODBCDac;

  public class TDB2ConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager {
    protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
      Devart.Dac.TCRConnectionPool RET;
      RET = new Devart.DB2Dac.TDB2LocalConnectionPool(this, ConnectionParameters);
      return RET;
    }
    public static void Clear() {
      if ((Devart.DB2Dac.Units.DB2ConnectionPoolUni.ConnectionPoolManager != null)) {
        Devart.DB2Dac.Units.DB2ConnectionPoolUni.ConnectionPoolManager.InternalClear();
      }
    }
    static TDB2ConnectionPoolManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
    }
    public TDB2ConnectionPoolManager() : 
        base() {
    }
  }

  public class TDB2Connection : Devart.ODBCDac.TODBCConnection {
    internal string FDatabase;
    internal int FPort;
    internal string FSchema;
    internal string FFunctionPath;
    internal Devart.DB2Dac.TDB2CliAPI GetCli() {
      Devart.DB2Dac.TDB2CliAPI RET;
      RET = base.Cli as Devart.DB2Dac.TDB2CliAPI;
      return RET;
    }
    protected internal override Devart.ODBCDac.IODBCEnvironment GetODBCEnv() {
      Devart.ODBCDac.IODBCEnvironment RET;
      RET = Devart.DB2Dac.Units.DB2CallUni.GetDB2Environment();
      return RET;
    }
    protected internal override string GetConnectionString() {
      string RET;
      int Port1;
      string S;
      Port1 = this.FPort;
      // A zero port means the port was never set, so the connection string falls back to 50000.
      if ((Port1 == 0)) {
        Port1 = 50000;
      }
      // Only the database name is trimmed; server, user name and password go into the string
      // exactly as stored.
      S = SysUtils.Trim(this.FDatabase);
      RET = Devart.Dac.Units.CRFunctions._Format(
        "driver={IBM DB2 ODBC DRIVER};database=%s;hostname=%s;port=%d;protocol=TCPIP; uid=%s; " +
        "pwd=%s", 
        new object[] {
          S, 
          this.FServer, 
          Port1, 
          this.FUsername, 
          this.FPassword});
      return RET;
    }
    protected internal override void ApplyConnectProps() {
      base.ApplyConnectProps();
      // Schema and function path are sent only when they are non-empty, so an unset value leaves
      // the server defaults in place.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FSchema, "") != 0)) {
        this.SetCurrentSchema(this.FSchema);
      }
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FFunctionPath, "") != 0)) {
        this.SetCurrentPath(this.FFunctionPath);
      }
    }
    public override Devart.Dac.TCRCommand.CommandClass GetCommandClass() {
      Devart.Dac.TCRCommand.CommandClass RET;
      RET = Devart.DB2Dac.TDB2Command.DB2CommandFactory.Instance;
      return RET;
    }
    public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass() {
      Devart.Dac.TCRTransaction.TransactionClass RET;
      RET = Devart.DB2Dac.TDB2Transaction.DB2TransactionFactory.Instance;
      return RET;
    }
    public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass() {
      Devart.Dac.TCRRecordSet.RecordSetClass RET;
      RET = Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance;
      return RET;
    }
    public override bool SetProp(int Prop, [In]object Value) {
      bool RET;
      RET = true;
      switch (Prop) {
        case 38 :
          this.FDatabase = Convert.ToString(Value);
          break;
        case 39 :
          this.FPort = Convert.ToInt32(Value);
          break;
        case 2001 :
          // Setting the same schema again is a no-op. While connected, the server-side SET SCHEMA
          // runs before the field is stored, so if it throws, the stored schema keeps its old
          // value.
          if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Convert.ToString(Value), this.FSchema) != 0)) {
            if (this.GetConnected()) {
              this.SetCurrentSchema(Convert.ToString(Value));
            }
            this.FSchema = Convert.ToString(Value);
          }
          break;
        case 2002 :
          // Same rule as the schema case: an unchanged path is skipped, and the field is stored
          // only after SET PATH succeeds on an open connection.
          if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Convert.ToString(Value), this.FFunctionPath) != 0)) {
            if (this.GetConnected()) {
              this.SetCurrentPath(Convert.ToString(Value));
            }
            this.FFunctionPath = Convert.ToString(Value);
          }
          break;
        default :
          RET = base.SetProp(Prop, Value);
          break;
      }
      return RET;
    }
    public override bool GetProp(int Prop, [Variant]out object Value) {
      bool RET;
      RET = true;
      switch (Prop) {
        case 38 :
          Value = this.FDatabase;
          break;
        case 39 :
          Value = this.FPort;
          break;
        case 2001 :
          Value = this.FSchema;
          break;
        case 2002 :
          Value = this.FFunctionPath;
          break;
        default :
          RET = base.GetProp(Prop, out Value);
          break;
      }
      return RET;
    }
    public override void Assign(Devart.Dac.TCRConnection Source) {
      base.Assign(Source);
      // Source must be a TDB2Connection; any other type makes the cast yield null and the field
      // reads throw.
      this.FDatabase = (Source as Devart.DB2Dac.TDB2Connection).FDatabase;
      this.FPort = (Source as Devart.DB2Dac.TDB2Connection).FPort;
      this.FSchema = (Source as Devart.DB2Dac.TDB2Connection).FSchema;
      this.FFunctionPath = (Source as Devart.DB2Dac.TDB2Connection).FFunctionPath;
    }
    public override string GetCurrentSchema() {
      string RET;
      if (!this.FConnected) {
        throw new System.Exception(global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
      }
      this.CheckRecordSet();
      this.FRecordSet.SetSQL("VALUES (CURRENT SCHEMA)");
      ((Devart.Dac.TCRRecordSet)(this.FRecordSet)).Open();
      IntPtr P;
      object v;
      this.FRecordSet.AllocRecBuf(out P);
      try {
        ((Devart.Dac.TCRRecordSet)(this.FRecordSet)).GetNextRecord(P);
        // With no row the method returns an empty string. It returns before Close, so the record
        // set stays open, while the finally block still frees the buffer.
        if (this.FRecordSet.Eof) {
          RET = "";
          global::Borland.Delphi.Units.System.LastError = null;
          return RET;
        }
        this.FRecordSet.GetFieldAsVariant(1, P, out v);
        RET = SysUtils.Trim(Devart.Dac.Units.CRFunctions._VarToStr(v));
        ((Devart.Dac.TCRRecordSet)(this.FRecordSet)).Close();
      }
      finally {
        Marshal.FreeHGlobal(P);
      }
      return RET;
    }
    public void SetCurrentSchema(string Value) {
      if (!this.FConnected) {
        throw new System.Exception(global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
      }
      // An empty value switches the schema to one named after the user name.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)) {
        Value = this.FUsername;
      }
      this.ExecSQL(("SET SCHEMA " + Value));
      this.FSchema = Value;
      // Clearing the cache makes the next GetCachedSchema rebuild it from the new schema.
      this.FCachedSchema = "";
    }
    public override string GetCachedSchema() {
      string RET;
      // An empty cache counts as not yet computed. A configured schema is normalized locally;
      // otherwise the server is asked, which needs an open connection.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FCachedSchema, "") == 0)) {
        if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FSchema, "") != 0)) {
          this.FCachedSchema = this.FRecordSet.GetCommand().SQLInfo.NormalizeName(this.FSchema, false, true);
        } else {
          this.FCachedSchema = this.GetCurrentSchema();
        }
      }
      RET = this.FCachedSchema;
      return RET;
    }
    public void SetCurrentPath(string Value) {
      if (!this.FConnected) {
        throw new System.Exception(global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
      }
      // An empty path is replaced with "SYSTEM PATH, USER" rather than being sent empty.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)) {
        Value = "SYSTEM PATH, USER";
      }
      this.CheckRecordSet();
      this.FRecordSet.SetSQL(("SET PATH " + Value));
      this.FRecordSet.ExecCommand();
      this.FFunctionPath = Value;
    }
    [Browsable(false)]
    public Devart.DB2Dac.TDB2CliAPI Cli {
      get {
        Devart.DB2Dac.TDB2CliAPI RET;
        RET = this.GetCli();
        return RET;
      }
    }
    static TDB2Connection() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2Connection() : 
        base() {
    }
  }

  public class TDB2Command : Devart.ODBCDac.TODBCCommand {
    protected internal override short GetCDataType(ushort DataType, ushort SubDataType) {
      short RET;
      RET = base.GetCDataType(DataType, SubDataType);
      return RET;
    }
    protected internal override short GetSQLDataType(ushort DataType, ushort SubDataType) {
      short RET;
      RET = base.GetSQLDataType(DataType, SubDataType);
      return RET;
    }
    static TDB2Command() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2Command() : 
        base() {
    }
  }

  public class TDB2Transaction : Devart.ODBCDac.TODBCTransaction {
    public override void Savepoint([In]string Name) {
      this.CheckActive();
      (this.FConnections[0] as Devart.DB2Dac.TDB2Connection).ExecSQL(("SAVEPOINT " + Name + " ON ROLLBACK RETAIN CURSORS"));
    }
    static TDB2Transaction() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2Transaction() : 
        base() {
    }
  }

  public class TDB2RecordSet : Devart.ODBCDac.TODBCRecordSet {
    protected internal override void CreateCommand() {
      this.SetCommand(new Devart.DB2Dac.TDB2Command());
    }
    protected internal override int GetFieldFetchBlockSize(Devart.Dac.TFieldDesc Field) {
      int RET;
      RET = base.GetFieldFetchBlockSize(Field);
      return RET;
    }
    protected internal override int GetFieldBindSize(Devart.Dac.TFieldDesc Field) {
      int RET;
      RET = base.GetFieldBindSize(Field);
      return RET;
    }
    protected internal override bool ReadFetchBlockField(Devart.Dac.TFieldDesc Field, IntPtr Source, IntPtr Dest, int Len, ref Devart.Dac.PPieceHeader SharedPiece) {
      bool RET;
      RET = base.ReadFetchBlockField(Field, Source, Dest, Len, ref SharedPiece);
      return RET;
    }
    public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob) {
      base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
    }
    static TDB2RecordSet() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2RecordSet() : 
        base() {
    }
  }

  public class TDB2ServerEnumerator : Devart.Dac.TCRServerEnumerator {
    public override void GetServerList(Borland.Vcl.TStrings List) {
      // The list is always left empty, so no servers are ever enumerated.
      List.Clear();
    }
    static TDB2ServerEnumerator() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TDB2ServerEnumerator() : 
        base() {
    }
  }

  public class TCustomDB2DataSetService : Devart.ODBCDac.TCustomODBCDataSetService {
    internal string FKeySequence;
    internal Devart.DB2Dac.TDB2SequenceMode FSequenceMode;
    protected internal override void CreateDataSetUpdater() {
      this.SetDataSetUpdater(new Devart.DB2Dac.TCustomDB2DataSetUpdater(this));
    }
    protected internal override void CreateSQLGenerator() {
      this.SetSQLGenerator(new Devart.DB2Dac.TCustomDB2SQLGenerator(this));
    }
    protected internal override string GetCurrentSchema() {
      string RET;
      RET = (Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.UsedConnection()) as Devart.DB2Dac.TDB2Connection).GetCachedSchema();
      // The cached schema is wrapped in double quotes here; embedded quotes are not escaped.
      RET = "\"" + RET + "\"";
      return RET;
    }
    protected internal override Devart.Dac.TCRFieldDesc DetectIdentityField() {
      Devart.Dac.TCRFieldDesc RET;
      Devart.Dac.TCRRecordSet SourceRecordSet;
      int I;
      Devart.Dac.TCRFieldDesc FD;
      SourceRecordSet = this.GetIRecordSet();
      for (I = 0; I <= (SourceRecordSet.FieldCount - 1); I++) {
        FD = SourceRecordSet.Fields[I] as Devart.Dac.TCRFieldDesc;
        // A field is the identity only if it is auto-increment and belongs to the table being
        // updated, so identity columns from joined tables are skipped. The first match wins.
        if (FD.IsAutoIncrement && object.Equals((object)FD.TableInfo, (object)this.UpdatingTableInfo)) {
          RET = FD;
          return RET;
        }
      }
      RET = null;
      return RET;
    }
    protected internal override bool IdentityFieldIsData() {
      bool RET;
      RET = true;
      return RET;
    }
    protected internal override Borland.Vcl.TField DetectKeyGeneratorField() {
      Borland.Vcl.TField RET;
      Devart.Dac.TCRFieldDesc FD;
      string FN;
      int Pos;
      RET = null;
      // A key field is looked for only when both a non-blank sequence name and key fields are set.
      // Only the first name in the key field list is used.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SysUtils.Trim(this.FKeySequence), "") != 0) && (global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.GetKeyFields(), "") != 0)) {
        Pos = 1;
        FN = Borland.Vcl.Units.Db.ExtractFieldName(this.GetKeyFields(), ref Pos);
        FN = this.SQLGenerator.SQLInfo().NormalizeName(FN, false, true);
        FD = this.GetIRecordSet().FindFieldByName(FN) as Devart.Dac.TCRFieldDesc;
        if (FD == null) {
          // If the field cannot be found by its display name, the actual column name is tried
          // next.
          FD = this.GetIRecordSet().FindFieldByActualName(FN) as Devart.Dac.TCRFieldDesc;
        }
        if (FD != null) {
          RET = this.FDataSet.GetField(FD);
        }
      }
      return RET;
    }
    public override bool SetProp(int Prop, [In]object Value) {
      bool RET;
      RET = true;
      switch (Prop) {
        case 101 :
          this.FKeySequence = Convert.ToString(Value);
          break;
        case 102 :
          this.FSequenceMode = ((Devart.DB2Dac.TDB2SequenceMode) (Value));
          break;
        default :
          RET = base.SetProp(Prop, Value);
          break;
      }
      return RET;
    }
    static TCustomDB2DataSetService() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TCustomDB2DataSetService(Devart.Dac.TMemDataSet AOwner) : 
        base(AOwner) {
    }
  }

  public class TCustomDB2DataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater {
    protected internal Devart.DB2Dac.TCustomDB2DataSetService FDataSetService;
    internal void GetSequenceNextVal() {
      // Both callers check for a key generator field first, so reaching this branch means a caller
      // broke that precondition.
      if ((FDataSetService.KeyGeneratorField == null)) {
        global::Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\DB2\\Source\\DB2Services.pas", 168);
      }
      // The sequence name is spliced into the SQL as stored, without quoting.
      FDataSetService.KeyGeneratorField.NewValue = this.SelectDbValue("Get sequence value", ("VALUES (NEXT VALUE FOR " + FDataSetService.FKeySequence + ")"));
    }
    protected internal override bool IsNeedInsertPreconnect() {
      bool RET;
      // In smInsert mode the sequence value is fetched when the row is appended, so a connection
      // is needed at that point. In smPost mode it is fetched only when the row is posted.
      RET = (FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert);
      return RET;
    }
    protected internal override void PrepareAppend() {
      if ((FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert)) {
        this.GetSequenceNextVal();
      }
    }
    protected internal override bool PerformAppend() {
      bool RET;
      if ((FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == TDB2SequenceMode.smPost)) {
        this.GetSequenceNextVal();
      }
      RET = base.PerformAppend();
      return RET;
    }
    protected internal override bool GetIdentityFieldValue([Variant]out object Value) {
      // IDENTITY_VAL_LOCAL returns the value generated by the most recent insert in this session,
      // so it has to run after the insert on the same connection.
      Value = this.SelectDbValue("Get identity value", "VALUES (IDENTITY_VAL_LOCAL())");
      bool RET;
      RET = true;
      return RET;
    }
    public TCustomDB2DataSetUpdater(Devart.Dac.TDataSetService AOwner) : 
        base(AOwner) {
      this.FDataSetService = AOwner as Devart.DB2Dac.TCustomDB2DataSetService;
    }
    static TCustomDB2DataSetUpdater() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
  }

  public class TCustomDB2SQLGenerator : Devart.Dac.TDASQLGenerator {
    protected internal override string GenerateIndexName(string Name) {
      string RET;
      // The prefix has to stay "F__" to match DecodeFieldIndex. For example, "7" becomes "F__7",
      // and decoding "F__7" gives 7.
      RET = "F__" + Name;
      return RET;
    }
    protected internal override int DecodeFieldIndex(string FieldName) {
      int RET;
      int Error = 0;
      RET = -1;
      // Names shorter than four characters, without the prefix, or with a suffix that does not
      // convert to an integer all decode to -1.
      if ((FieldName != null) && (FieldName.Length >= 4) && (global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(global::Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FieldName, 1, 3), "F__") == 0)) {
        RET = global::Borland.Delphi.Units.System.__ndd13dd50ccc03bb80af9f485(global::Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FieldName, 4, int.MaxValue), ref Error);
        if ((Error != 0)) {
          RET = -1;
        }
      }
      return RET;
    }
    public override string GenerateSelectValues([In]string ValuesList) {
      string RET;
      RET = "VALUES (" + ValuesList + ")";
      return RET;
    }
    static TCustomDB2SQLGenerator() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TCustomDB2SQLGenerator(Devart.Dac.TDADataSetService AOwner) : 
        base(AOwner) {
    }
  }

  public class TDB2ScriptProcessor : Devart.ODBCDac.TODBCScriptProcessor {
    protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit) {
      // Lexem code 103 sets the statement type to 32768. Omit is never changed here.
      if ((Code == 103)) {
        StatementType = 32768;
      }
    }
    static TDB2ScriptProcessor() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TDB2ScriptProcessor(Devart.Dac.TDAScript Owner) : 
        base(Owner) {
    }
  }

  public class TDB2Loader : Devart.ODBCDac.TODBCLoader {
    protected internal override void CreateCommand() {
      FCommand = new Devart.DB2Dac.TDB2Command();
    }
    static TDB2Loader() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2Loader() : 
        base() {
    }
  }
}

namespace Devart.UniDac.DB2 {
  public class TDB2Formatter : TUniSqlFormatter {
    public TDB2Formatter() : 
        base() {
      FFunctions = Devart.UniDac.DB2.Units.DB2UniProvider.DB2Functions;
      FPredefinedMacros = Devart.UniDac.DB2.Units.DB2UniProvider.DB2Macros;
    }
    static TDB2Formatter() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);
    }
  }
}

namespace Devart.ASEDac {

  public class TASEConverterManager : Devart.ODBCDac.TODBCConverterManager {
    static TASEConverterManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEDataTypeMapUni).TypeHandle);
    }
    public TASEConverterManager() : 
        base() {
    }
  }

  public class TASEConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager {
    protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
      Devart.Dac.TCRConnectionPool RET;
      RET = new Devart.ASEDac.TASELocalConnectionPool(this, ConnectionParameters);
      return RET;
    }
    public static void Clear() {
      if ((Devart.ASEDac.Units.ASEConnectionPoolUni.ConnectionPoolManager != null)) {
        Devart.ASEDac.Units.ASEConnectionPoolUni.ConnectionPoolManager.InternalClear();
      }
    }
    static TASEConnectionPoolManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEConnectionPoolUni).TypeHandle);
    }
    public TASEConnectionPoolManager() : 
        base() {
    }
  }
}
