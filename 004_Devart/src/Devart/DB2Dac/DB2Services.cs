/*
 * Adds the DB2 layer over the ODBC data set services: factories for the server enumerator, data
 * set service, updater, SQL generator and script processor, plus the DB2 behaviour of those
 * classes. The data set service stores a key sequence name and a TDB2SequenceMode set through
 * SetProp, finds the key generator and identity fields, and creates the DB2 updater and SQL
 * generator. The updater reads FKeySequence and FSequenceMode from that service. It fetches the
 * next sequence value either when a record is appended or just before the insert, and reads
 * identity values with DB2 VALUES queries. The generator names index fields with an "F__" prefix,
 * which DecodeFieldIndex checks for.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ServerEnumerator : TCRServerEnumerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2ServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			public static DB2ServerEnumeratorFactory Instance;

			public DB2ServerEnumeratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ServerEnumerator).TypeHandle;
				this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
			}

			static DB2ServerEnumeratorFactory()
			{
				// Instance is set before TDB2ServerEnumerator's static constructor is forced, so
				// that constructor finds a finished factory.
				DB2ServerEnumeratorFactory.Instance = new DB2ServerEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TDB2ServerEnumerator();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetService : TCustomODBCDataSetService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2DataSetServiceFactory : TCustomODBCDataSetService.ODBCDataSetServiceFactory
		{
			public static DB2DataSetServiceFactory Instance;

			public DB2DataSetServiceFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2DataSetService).TypeHandle;
				this.FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance;
			}

			static DB2DataSetServiceFactory()
			{
				DB2DataSetServiceFactory.Instance = new DB2DataSetServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetService).TypeHandle);
			}

			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomDB2DataSetService(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetUpdater : TCustomODBCDataSetUpdater
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2DataSetUpdaterFactory : TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
		{
			public static DB2DataSetUpdaterFactory Instance;

			public DB2DataSetUpdaterFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2DataSetUpdater).TypeHandle;
				this.FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance;
			}

			static DB2DataSetUpdaterFactory()
			{
				DB2DataSetUpdaterFactory.Instance = new DB2DataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetUpdater).TypeHandle);
			}

			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomDB2DataSetUpdater(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2SQLGenerator : TDASQLGenerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2SQLGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
		{
			public static DB2SQLGeneratorFactory Instance;

			public DB2SQLGeneratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2SQLGenerator).TypeHandle;
				this.FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
			}

			static DB2SQLGeneratorFactory()
			{
				DB2SQLGeneratorFactory.Instance = new DB2SQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2SQLGenerator).TypeHandle);
			}

			public override object CreateInstance(TDADataSetService AOwner)
			{
				object result = new TCustomDB2SQLGenerator(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ScriptProcessor : TODBCScriptProcessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2ScriptProcessorFactory : TODBCScriptProcessor.ODBCScriptProcessorFactory
		{
			public static DB2ScriptProcessorFactory Instance;

			public DB2ScriptProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ScriptProcessor).TypeHandle;
				this.FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
			}

			static DB2ScriptProcessorFactory()
			{
				DB2ScriptProcessorFactory.Instance = new DB2ScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ScriptProcessor).TypeHandle);
			}

			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TDB2ScriptProcessor(Owner);
				return result;
			}
		}
	}
}

namespace Devart.DB2Dac {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.ODBCDac;
    using SysUtils = Borland.Vcl.Units.SysUtils;

  /// <summary>
  /// In smInsert mode, PrepareAppend fetches the next sequence value as soon as a record is
  /// appended. In smPost mode, PerformAppend fetches it just before base.PerformAppend runs.
  /// </summary>
  public enum TDB2SequenceMode { smInsert, smPost }

  public partial class TCustomDB2DataSetService : Devart.ODBCDac.TCustomODBCDataSetService {
    /// <summary>
    /// Set through SetProp code 101. It is inserted unquoted into the NEXT VALUE FOR query, and
    /// DetectKeyGeneratorField checks its trimmed value before looking for a field.
    /// </summary>
    internal string FKeySequence;
    /// <summary>
    /// Set through SetProp code 102. As a default enum field it starts as smInsert, the first
    /// member.
    /// </summary>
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
      // The cached schema is returned inside double quotes, e.g. MYSCHEMA becomes "MYSCHEMA".
      RET = "\"" + RET + "\"";
      return RET;
    }
    protected internal override Devart.Dac.TCRFieldDesc DetectIdentityField() {
      Devart.Dac.TCRFieldDesc RET;
      Devart.Dac.TCRRecordSet SourceRecordSet;
      int I;
      Devart.Dac.TCRFieldDesc FD;
      SourceRecordSet = this.GetIRecordSet();
      // Returns the first auto-increment field whose TableInfo equals UpdatingTableInfo. Fields of
      // other tables are skipped, and null means no field was found.
      for (I = 0; I <= (SourceRecordSet.FieldCount - 1); I++) {
        FD = SourceRecordSet.Fields[I] as Devart.Dac.TCRFieldDesc;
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
      // A field is looked up only when the __n5c13c701d68c16d38d30a747 comparisons of the trimmed
      // FKeySequence and of GetKeyFields() against an empty string both give a nonzero result.
      // Otherwise null is returned.
      if ((global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SysUtils.Trim(this.FKeySequence), "") != 0) && (global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.GetKeyFields(), "") != 0)) {
        // Pos starts at 1 and ExtractFieldName is called once, so only the first key field can
        // become the generator field.
        Pos = 1;
        FN = Borland.Vcl.Units.Db.ExtractFieldName(this.GetKeyFields(), ref Pos);
        FN = this.SQLGenerator.SQLInfo().NormalizeName(FN, false, true);
        FD = this.GetIRecordSet().FindField(FN) as Devart.Dac.TCRFieldDesc;
        if (FD == null) {
          // If the normalized name matches no field name, the lookup falls back to the fields'
          // actual names.
          FD = this.GetIRecordSet().FindFieldByActualName(FN) as Devart.Dac.TCRFieldDesc;
        }
        if (FD != null) {
          // The result is the data set's TField for the description, not the description itself.
          RET = this.FDataSet.GetField(FD);
        }
      }
      return RET;
    }
    public override bool SetProp(int Prop, [In]object Value) {
      bool RET;
      RET = true;
      switch (Prop) {
        // Codes 101 and 102 are handled here and return true. Every other code goes to the ODBC
        // service, and its result is returned.
        case 101 :
          this.FKeySequence = Convert.ToString(Value);
          break;
        case 102 :
          // This unboxing cast needs Value to hold a boxed TDB2SequenceMode or int; anything else
          // raises InvalidCastException.
          this.FSequenceMode = ((Devart.DB2Dac.TDB2SequenceMode) (Value));
          break;
        default :
          RET = base.SetProp(Prop, Value);
          break;
      }
      return RET;
    }
    static TCustomDB2DataSetService() {
      // Forces DB2ServicesUni's static initialization before the service class is first used; the
      // updater, generator and script processor do the same.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    }
    public TCustomDB2DataSetService(Devart.Dac.TMemDataSet AOwner) : 
        base(AOwner) {
    }
  }

  public partial class TCustomDB2DataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater {
    /// <summary>
    /// Set once by the constructor with an as-cast, so it is null when the owner is not a
    /// TCustomDB2DataSetService.
    /// </summary>
    protected internal Devart.DB2Dac.TCustomDB2DataSetService FDataSetService;
    internal void GetSequenceNextVal() {
      // Both callers check KeyGeneratorField before calling, so this branch is reached only by a
      // call without a generator field.
      if ((FDataSetService.KeyGeneratorField == null)) {
        global::Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\DB2\\Source\\DB2Services.pas", 168);
      }
      // The sequence name is inserted as given, e.g. MYSEQ gives VALUES (NEXT VALUE FOR MYSEQ).
      // The fetched value becomes the generator field's NewValue.
      FDataSetService.KeyGeneratorField.NewValue = this.SelectDbValue("Get sequence value", ("VALUES (NEXT VALUE FOR " + FDataSetService.FKeySequence + ")"));
    }
    protected internal override bool IsNeedInsertPreconnect() {
      bool RET;
      // True only in smInsert mode, which is the mode where PrepareAppend runs a sequence query
      // when a record is inserted.
      RET = (FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert);
      return RET;
    }
    protected internal override void PrepareAppend() {
      // In smInsert mode the field holds the sequence value from the moment the record is
      // appended, before it is posted.
      if ((FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert)) {
        this.GetSequenceNextVal();
      }
    }
    protected internal override bool PerformAppend() {
      bool RET;
      // In smPost mode the value is fetched here, so the field already holds it when
      // base.PerformAppend runs.
      if ((FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == TDB2SequenceMode.smPost)) {
        this.GetSequenceNextVal();
      }
      RET = base.PerformAppend();
      return RET;
    }
    protected internal override bool GetIdentityFieldValue([Variant]out object Value) {
      // IDENTITY_VAL_LOCAL gives the identity value most recently assigned in the current
      // connection. The method then reports success unconditionally.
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

  public partial class TCustomDB2SQLGenerator : Devart.Dac.TDASQLGenerator {
    protected internal override string GenerateIndexName(string Name) {
      string RET;
      // E.g. Name 5 gives F__5, the prefix DecodeFieldIndex looks for.
      RET = "F__" + Name;
      return RET;
    }
    public override int DecodeFieldIndex(string FieldName) {
      int RET;
      int Error = 0;
      RET = -1;
      // RET stays -1 unless FieldName has at least four characters and the
      // __n5c13c701d68c16d38d30a747 comparison of __n96faef23f3f411bd0cf79c45(FieldName, 1, 3)
      // with "F__" gives zero.
      if ((FieldName != null) && (FieldName.Length >= 4) && (global::Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(global::Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FieldName, 1, 3), "F__") == 0)) {
        RET = global::Borland.Delphi.Units.System.__ndd13dd50ccc03bb80af9f485(global::Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FieldName, 4, int.MaxValue), ref Error);
        // A nonzero Error set by __ndd13dd50ccc03bb80af9f485 also turns the result back into -1.
        if ((Error != 0)) {
          RET = -1;
        }
      }
      return RET;
    }
    public override string GenerateSelectValues([In]string ValuesList) {
      string RET;
      // DB2 selects bare values with VALUES, e.g. "1, 2" becomes VALUES (1, 2).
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

  public partial class TDB2ScriptProcessor : Devart.ODBCDac.TODBCScriptProcessor {
    protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit) {
      // Only lexem code 103 changes anything: it sets StatementType to 32768. Omit is never
      // touched, and the base CheckLexem is not called.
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

}
