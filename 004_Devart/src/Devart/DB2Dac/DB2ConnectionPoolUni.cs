/*
 * Adapts the generic ODBC data-access classes to DB2. TDB2Connection builds the driver connection
 * string from its database, server, port and credentials, and sends its schema and function path
 * to the server after connecting. It also returns DB2 factories for commands, transactions and
 * record sets, so each object it creates is a DB2 subclass. FSchema, FFunctionPath and
 * FCachedSchema are shared state: SetProp, the SET statements and GetCachedSchema keep them in
 * step with the session. Each class's static constructor runs a unit class constructor before the
 * type is first used.
 */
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

  public partial class TDB2ConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager {
    /// <summary>
    /// Builds a TDB2LocalConnectionPool that holds this manager and the given connection
    /// parameters.
    /// </summary>
    protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
      Devart.Dac.TCRConnectionPool RET;
      RET = new Devart.DB2Dac.TDB2LocalConnectionPool(this, ConnectionParameters);
      return RET;
    }
    /// <summary>
    /// Static entry point: does nothing when the unit's ConnectionPoolManager is null, otherwise
    /// calls InternalClear on that shared instance.
    /// </summary>
    public static void Clear() {
      if ((Devart.DB2Dac.Units.DB2ConnectionPoolUni.ConnectionPoolManager != null)) {
        Devart.DB2Dac.Units.DB2ConnectionPoolUni.ConnectionPoolManager.InternalClear();
      }
    }
    static TDB2ConnectionPoolManager() {
      // RunClassConstructor forces DB2ConnectionPoolUni's static initialization to run before this
      // type is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
    }
    public TDB2ConnectionPoolManager() : 
        base() {
    }
  }

  public partial class TDB2Connection : Devart.ODBCDac.TODBCConnection {
    /// <summary>
    /// SetProp writes these connection settings and GetProp reads them. ApplyConnectProps also
    /// sends FSchema and FFunctionPath to the server on connect.
    /// </summary>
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
    /// <summary>
    /// Example: FDatabase " SAMPLE ", FServer "db1" and FPort 0 give
    /// database=SAMPLE;hostname=db1;port=50000, followed by the fixed protocol part and the uid and
    /// pwd values.
    /// </summary>
    protected internal override string GetConnectionString() {
      string RET;
      int Port1;
      string S;
      Port1 = this.FPort;
      if ((Port1 == 0)) {
        Port1 = 50000;
      }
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
    /// <summary>
    /// Runs after the base connect steps, so the session exists before SET SCHEMA or SET PATH is
    /// sent. Each statement is sent only when the helper's result for its field against "" is
    /// nonzero.
    /// </summary>
    protected internal override void ApplyConnectProps() {
      base.ApplyConnectProps();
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
    /// <summary>
    /// Handles the four DB2 property IDs and returns true for them. Every other ID goes to the ODBC
    /// base, whose result is returned.
    /// </summary>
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
          // Acts only when the helper reports the new value differs from FSchema. When connected,
          // the server is updated first, so an exception from SET SCHEMA leaves FSchema unchanged.
          // When disconnected, the value is only stored, and ApplyConnectProps applies it at the
          // next connect.
          if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Convert.ToString(Value), this.FSchema) != 0)) {
            if (this.GetConnected()) {
              this.SetCurrentSchema(Convert.ToString(Value));
            }
            this.FSchema = Convert.ToString(Value);
          }
          break;
        case 2002 :
          // Same order as the schema case: the server's path is changed first and FFunctionPath
          // afterwards.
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
    /// <summary>
    /// Mirrors SetProp's IDs. The port comes back as a boxed int, and unknown IDs are answered by
    /// the ODBC base.
    /// </summary>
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
    /// <summary>
    /// Copies the base settings first, then the four DB2 fields. Source is cast with as to
    /// TDB2Connection.
    /// </summary>
    public override void Assign(Devart.Dac.TCRConnection Source) {
      base.Assign(Source);
      this.FDatabase = (Source as Devart.DB2Dac.TDB2Connection).FDatabase;
      this.FPort = (Source as Devart.DB2Dac.TDB2Connection).FPort;
      this.FSchema = (Source as Devart.DB2Dac.TDB2Connection).FSchema;
      this.FFunctionPath = (Source as Devart.DB2Dac.TDB2Connection).FFunctionPath;
    }
    /// <summary>
    /// Requires an open connection. Runs VALUES (CURRENT SCHEMA) through the shared FRecordSet and
    /// reads field 1 of the first row into a record buffer allocated here.
    /// </summary>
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
        // No row: returns an empty string and clears LastError. The finally block still frees P.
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
        // Frees the record buffer on every exit path, including the early return and exceptions.
        Marshal.FreeHGlobal(P);
      }
      return RET;
    }
    /// <summary>
    /// Sends SET SCHEMA with Value appended as given. When Value compares equal to "", FUsername is
    /// used instead.
    /// </summary>
    public void SetCurrentSchema(string Value) {
      if (!this.FConnected) {
        throw new System.Exception(global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
      }
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)) {
        Value = this.FUsername;
      }
      this.ExecSQL(("SET SCHEMA " + Value));
      this.FSchema = Value;
      // Clearing the cache makes the next GetCachedSchema call recompute the schema from the new
      // FSchema.
      this.FCachedSchema = "";
    }
    /// <summary>
    /// Fills FCachedSchema lazily. When FSchema is set, it normalizes FSchema with the command's
    /// SQLInfo; otherwise it queries the server through GetCurrentSchema. The value stays cached
    /// until SetCurrentSchema clears it.
    /// </summary>
    public override string GetCachedSchema() {
      string RET;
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
    /// <summary>
    /// Unlike SetCurrentSchema, this runs SET PATH through the shared record set's ExecCommand.
    /// Values equal to "" become "SYSTEM PATH, USER". FFunctionPath changes only after the
    /// statement returns without an exception.
    /// </summary>
    public void SetCurrentPath(string Value) {
      if (!this.FConnected) {
        throw new System.Exception(global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
      }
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
      // Forces DB2ClassesUni's class constructor to run before this type is first used. The other
      // classes below use the same pattern.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    }
    public TDB2Connection() : 
        base() {
    }
  }

  public partial class TDB2Command : Devart.ODBCDac.TODBCCommand {
    /// <summary>
    /// Returns the ODBC base mapping unchanged; GetSQLDataType below does the same.
    /// </summary>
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

  public partial class TDB2Transaction : Devart.ODBCDac.TODBCTransaction {
    /// <summary>
    /// Calls CheckActive, then sends the savepoint on the first connection in FConnections. Name is
    /// concatenated as given, followed by the ON ROLLBACK RETAIN CURSORS clause.
    /// </summary>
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

  public partial class TDB2RecordSet : Devart.ODBCDac.TODBCRecordSet {
    /// <summary>
    /// Gives each DB2 record set a TDB2Command instead of the plain ODBC command.
    /// </summary>
    protected internal override void CreateCommand() {
      this.SetCommand(new Devart.DB2Dac.TDB2Command());
    }
    /// <summary>
    /// This override and the fetch and bind overrides below delegate to the ODBC base without
    /// change.
    /// </summary>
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

  public partial class TDB2ServerEnumerator : Devart.Dac.TCRServerEnumerator {
    /// <summary>
    /// Only clears List, so callers always receive an empty server list.
    /// </summary>
    public override void GetServerList(Borland.Vcl.TStrings List) {
      List.Clear();
    }
    static TDB2ServerEnumerator() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TDB2ServerEnumerator() : 
        base() {
    }
  }

  public partial class TDB2Loader : Devart.ODBCDac.TODBCLoader {
    protected internal override void CreateCommand() {
      // The loader uses the same DB2 command class that TDB2RecordSet.CreateCommand creates.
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
