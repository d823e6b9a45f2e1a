/*
 * Provides a dataset component built on TCustomDADataSet that creates its own record set, command,
 * options, encryption and service objects. It keeps its own settings, such as NonBlocking,
 * KeySequence, SequenceMode and the change notification, in fields. It pushes them to FICommand or
 * FDataSetService when set, and again in SetIRecordSet and SetDataSetService, so a newly created
 * inner object picks up the current values. Typed accessors such as GetLob and GetNumber read
 * object values out of the active record buffer through GC handles. ReflectChanges applies
 * change-notification events row by row or falls back to Refresh, and GetKeyList queries
 * dictionary views for primary and unique key columns.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using IntPtr = System.IntPtr;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using EConvertError = Borland.Delphi.EConvertError;

namespace Devart.Odac
{
  public partial class TOraDataSet : Devart.Dac.TCustomDADataSet {
    /// <summary>
    /// Registration with a notification object is two-way: this field points at the notification,
    /// and the notification's FDatasets list holds this dataset; SetChangeNotification and Dispose
    /// keep both sides in step.
    /// </summary>
    internal TOraChangeNotification FChangeNotification;
    internal TSequenceMode FSequenceMode;
    /// <summary>
    /// Stored trimmed by SetKeySequence; SetDataSetService re-sends it to each new service object.
    /// </summary>
    internal string FKeySequence = "";
    internal TCheckMode FCheckMode;
    internal bool FNonBlocking;
    /// <summary>
    /// Read and cleared in DoAfterScroll; nothing in this class sets it to true.
    /// </summary>
    internal bool FFetchCanceled;
    /// <summary>
    /// Property keys passed to SetProp/GetProp on the command, record set or dataset service; the
    /// receiving objects interpret them, so the values are shared keys rather than settings.
    /// </summary>
    private const int prRowsProcessed = 13;
    private const int prFieldsAsString = 50;
    private const int qoKeySequence = 101;
    private const int qoSequenceMode = 102;
    private const int prNonBlocking = 1001;
    private const int prAutoClose = 1003;
    private const int prErrorOffset = 1004;
    private const int prDeferredLobRead = 1007;
    private const int prCacheLobs = 1010;
    private const int prScrollableCursor = 1013;
    private const int prRawAsString = 1019;
    private const int prUseAnsiStrings = 1023;
    private const int prTemporaryLobUpdate = 1026;
    private const int prStatementCache = 1033;
    private const int prPrefetchRows = 1039;

    /// <summary>
    /// Value FICommand.GetSQLType returns for a PL/SQL block; GetIsPLSQL compares against it.
    /// </summary>
    private const int stPLSQL = 34;
    /// <summary>
    /// Error code that InternalExecute intercepts to replace the message with compilation errors
    /// from the session.
    /// </summary>
    private const int ErrSuccessWithCompilationError = 24344;

    /// <summary>
    /// Internal data type codes compared with TFieldDesc.DataType and SubDataType. The range checks
    /// in the typed accessors depend on their order: GetLob accepts 102 to 105 plus the XML code,
    /// GetFile 104 to 105, GetTimeStamp 109 to 111, GetInterval 112 to 113.
    /// </summary>
    private const int dtString = 1;
    private const int dtInteger = 4;
    private const int dtFloat = 5;
    private const int dtDateTime = 8;
    private const int dtFirstObjectType = 15;
    private const int dtLastObjectType = 18;
    private const int dtWideString = 25;
    private const int dtOraDate = 31;
    private const int dtOraBlob = 102;
    private const int dtBFile = 104;
    private const int dtCFile = 105;
    private const int dtTimeStamp = 109;
    private const int dtTimeStampTZ = 110;
    private const int dtTimeStampLTZ = 111;
    private const int dtIntervalYM = 112;
    private const int dtIntervalDS = 113;
    private const int dtNumber = 115;
    private const int dtXML = 123;

    /// <summary>
    /// Field types 100 to 108 form the range that CheckFieldCompatibility checks by exact type
    /// match instead of through the base class.
    /// </summary>
    private const TFieldType ftFirstOraType = (TFieldType)100;
    private const TFieldType ftOraBFile = (TFieldType)100;
    private const TFieldType ftOraTimeStamp = (TFieldType)102;
    private const TFieldType ftOraIntervalYM = (TFieldType)103;
    private const TFieldType ftOraIntervalDS = (TFieldType)104;
    private const TFieldType ftOraTimeStampTZ = (TFieldType)105;
    private const TFieldType ftOraTimeStampLTZ = (TFieldType)106;
    private const TFieldType ftOraNumber = (TFieldType)107;
    private const TFieldType ftLastOraType = (TFieldType)108;

    /// <summary>
    /// Variant type codes as returned by Variants.VarType; CopyFieldValue uses them to choose how a
    /// value is marshalled into unmanaged memory.
    /// </summary>
    private const int varEmpty = 0;
    private const int varNull = 1;
    private const int varSmallint = 2;
    private const int varInteger = 3;
    private const int varSingle = 4;
    private const int varDouble = 5;
    private const int varCurrency = 6;
    private const int varDate = 7;
    private const int varByte = 17;
    private const int varWord = 18;

    internal TOraEncryptionOptions GetEncryption() {
      // The `as` cast yields null when the inherited Encryption object is not a
      // TOraEncryptionOptions; CreateEncryption normally supplies one.
      TOraEncryptionOptions Result = base.Encryption as TOraEncryptionOptions;
      return Result;
    }
    
    internal void SetEncryption(TOraEncryptionOptions Value) {
      // Copies Value's settings into the existing encryption object through Assign instead of
      // replacing the reference.
      Encryption.Assign(Value);
    }
    
    internal TOraSession GetSession() {
      TOraSession Result = Connection as TOraSession;
      return Result;
    }
    
    /// <summary>
    /// Sets the inherited Connection, then moves an attached change notification to the same
    /// session so both use one connection.
    /// </summary>
    internal void SetSession(TOraSession Value) {
      Connection = Value;
      if (FChangeNotification != null)
        FChangeNotification.Session = Value;
    }
    
    internal TOraParams GetParams() {
      TOraParams Result = base.Params as TOraParams;
      return Result;
    }
    
    internal void SetParams(TOraParams Value) {
      base.Params = Value;
    }
    
    internal void SetNonBlocking(bool Value) {
      FNonBlocking = Value;
      // A command that exists now gets the value immediately; a later command gets it from
      // SetIRecordSet, which re-sends FNonBlocking.
      if (FICommand != null)
        FICommand.SetProp(prNonBlocking, Value);
    }
    
    /// <summary>
    /// Reads the row count from the command as an untyped property and converts it; with no command
    /// yet it reports 0 rather than failing.
    /// </summary>
    internal int GetRowsProcessed() {
      int Result = 0;
      if (FICommand != null) {
        object Value;
        FICommand.GetProp(prRowsProcessed, out Value);
        Result = Convert.ToInt32(Value);
      }
      else
        Result = 0;
      return Result;
    }
    
    internal bool GetIsPLSQL() {
      bool Result = false;
      // Prepares the statement first so the command knows its SQL type; a command that is still
      // missing after that is treated as an internal failure.
      CheckPrepared();
      if (FICommand == null)
        throw new InvalidOperationException("Assertion failure");
      Result = FICommand.GetSQLType() == stPLSQL;
      return Result;
    }
    
    /// <summary>
    /// Unlike GetIsPLSQL, this does not prepare; it returns 0 while no command exists.
    /// </summary>
    internal int GetSQLType() {
      int Result = 0;
      if (FICommand != null)
        Result = FICommand.GetSQLType();
      else
        Result = 0;
      return Result;
    }
    
    internal TOraCursor GetCursor() {
      TOraCursor Result = base.Cursor as TOraCursor;
      return Result;
    }
    
    internal TOraDataSetOptions GetOptions() {
      TOraDataSetOptions Result = base.Options as TOraDataSetOptions;
      return Result;
    }
    
    internal void SetOptions(TOraDataSetOptions Value) {
      // Copies settings into the current options object through Assign, so the caller keeps
      // ownership of Value.
      Options.Assign(Value);
    }
    
    internal void SetCursor(TOraCursor Value) {
      base.Cursor = Value;
    }
    
    internal void SetKeySequence(string Value) {
      // Only the field receives the trimmed text; the service call passes Value as given.
      FKeySequence = SysUtils.Trim(Value);
      if (FDataSetService != null)
        ((TCustomOraDataSetService)FDataSetService).SetProp(qoKeySequence, Value);
    }
    
    internal void SetSequenceMode(TSequenceMode Value) {
      FSequenceMode = Value;
      // Pushed to the service at once when one exists, and re-sent by SetDataSetService to any
      // later service.
      if (FDataSetService != null)
        ((TCustomOraDataSetService)FDataSetService).SetProp(qoSequenceMode, FSequenceMode);
    }
    
    internal void SetCheckMode(TCheckMode Value) {
      FCheckMode = Value;
      // Only cmException turns on the updater's CheckOnLock; every other mode turns it off. With
      // no service or updater yet, only the field changes.
      if ((FDataSetService != null) && (FDataSetService.Updater != null))
        FDataSetService.Updater.CheckOnLock = Value == TCheckMode.cmException;
    }
    
    internal TLockMode GetLockMode() {
      TLockMode Result = (TLockMode)base.LockMode;
      return Result;
    }
    
    internal void SetLockMode(TLockMode Value) {
      base.LockMode = (Dac.TLockMode)Value;
    }
    
    internal void SetChangeNotification(TOraChangeNotification Value) {
      // Unregisters from the previous notification first so this dataset is never listed by two
      // notifications at once.
      if (FChangeNotification != null)
        FChangeNotification.FDatasets.Remove(this);
      FChangeNotification = Value;
      if (FChangeNotification != null) {
        // Hands the command the notification's inner object so statements executed from now on are
        // registered with it; SetIRecordSet repeats this for later commands.
        if (FICommand != null)
          FICommand.ChangeNotification = FChangeNotification.FIChangeNotification;
        // Aligns the notification's session with this dataset's session before adding the dataset
        // to its list.
        FChangeNotification.Session = Session;
        FChangeNotification.FDatasets.Add(this);
      }
      else if (FICommand != null)
        FICommand.ChangeNotification = null;
    }
    
    internal bool GetStrictUpdate() {
      bool Result = false;
      Result = Options.StrictUpdate;
      return Result;
    }
    
    internal void SetStrictUpdate(bool Value) {
      Options.StrictUpdate = Value;
    }
    
    internal bool GetReturnParams() {
      bool Result = false;
      Result = Options.ReturnParams;
      return Result;
    }
    
    internal void SetReturnParams(bool Value) {
      Options.ReturnParams = Value;
    }
    
    /// <summary>
    /// Maps the two refresh flags to one mode: both set gives rmAlways, only roAfterUpdate gives
    /// rmAfterUpdate, only roAfterInsert gives rmAfterInsert, neither gives rmNone.
    /// </summary>
    internal TRefreshMode GetRefreshMode() {
      TRefreshMode Result = TRefreshMode.rmNone;
      if ((RefreshOptions & Dac.TRefreshOptions.roAfterUpdate) != 0)
        if ((RefreshOptions & Dac.TRefreshOptions.roAfterInsert) != 0)
          Result = TRefreshMode.rmAlways;
        else
          Result = TRefreshMode.rmAfterUpdate;
      else if ((RefreshOptions & Dac.TRefreshOptions.roAfterInsert) != 0)
        Result = TRefreshMode.rmAfterInsert;
      return Result;
    }
    
    /// <summary>
    /// Inverse of GetRefreshMode: sets or clears just roAfterInsert and roAfterUpdate, leaving any
    /// other bits of RefreshOptions unchanged. For example rmAfterUpdate sets roAfterUpdate and
    /// clears roAfterInsert.
    /// </summary>
    internal void SetRefreshMode(TRefreshMode Value) {
      Dac.TRefreshOptions roVal = RefreshOptions;
      if (Value == TRefreshMode.rmAfterInsert || Value == TRefreshMode.rmAlways)
        roVal |= Dac.TRefreshOptions.roAfterInsert;
      else
        roVal &= ~Dac.TRefreshOptions.roAfterInsert;
      if (Value == TRefreshMode.rmAfterUpdate || Value == TRefreshMode.rmAlways)
        roVal |= Dac.TRefreshOptions.roAfterUpdate;
      else
        roVal &= ~Dac.TRefreshOptions.roAfterUpdate;
      RefreshOptions = roVal;
    }
    
    internal TOraDataSetOptionsDS GetOptionsDS() {
      // Explicit cast, so it throws InvalidCastException if Options is not a TOraDataSetOptionsDS.
      TOraDataSetOptionsDS Result = (TOraDataSetOptionsDS)GetOptions();
      return Result;
    }
    
    internal void SetOptionsDS(TOraDataSetOptionsDS Value) {
      get_OptionsDS().Assign(Value);
    }
    
    /// <summary>
    /// Chooses the default order in three steps: no KeyFields defers to the base class; non-blank
    /// IndexFieldNames builds the order from the in-memory index fields; otherwise it is parsed
    /// from the ORDER BY of the final SQL.
    /// </summary>
    protected internal override TIndexDef PSGetDefaultOrder() {
      TIndexDef Result;
      if (string.IsNullOrEmpty(KeyFields)) Result = base.PSGetDefaultOrder();
      else if (!string.IsNullOrEmpty(SysUtils.Trim(IndexFieldNames))) Result = GetDefaultOrderFromIndexFields(this);
      else Result = DBCommon.GetIndexForOrderBy(GetFinalSQL(), this);
      return Result;
    }
    
    protected internal override void CreateIRecordSet() {
      // Lets the base class create a record set first and only falls back to a TOCIRecordSet when
      // none was made.
      base.CreateIRecordSet();
      if (FIRecordSet == null)
        SetIRecordSet(new TOCIRecordSet());
    }
    
    protected internal override void SetIRecordSet(Dac.TData Value) {
      base.SetIRecordSet(Value);
      // Keeps a typed reference to the new record set and takes its command from it; the command
      // is then used without a null check, so the record set must return a TOCICommand.
      FIRecordSet = Value as TOCIRecordSet;
      if (FIRecordSet != null) {
        FICommand = FIRecordSet.GetCommand() as TOCICommand;
        // A fresh record set and command do not carry this dataset's options, so each option is
        // re-sent here; Options can still be null during construction, in which case they are
        // skipped.
        if (Options != null) {
          FIRecordSet.SetProp(prAutoClose, Options.AutoClose);
          FICommand.SetProp(prFieldsAsString, Options.FieldsAsString);
          FIRecordSet.SetProp(prDeferredLobRead, Options.DeferredLobRead);
          FICommand.SetProp(prCacheLobs, Options.CacheLobs);
          FICommand.SetProp(prScrollableCursor, Options.ScrollableCursor);
          FICommand.SetProp(prRawAsString, Options.RawAsString);
          FICommand.SetProp(prTemporaryLobUpdate, Options.TemporaryLobUpdate);
          FICommand.SetProp(prStatementCache, Options.StatementCache);
          FICommand.SetProp(prPrefetchRows, Options.PrefetchRows);
        }
        // NonBlocking and the change notification are re-sent even when Options is null, because
        // they live in this class's own fields.
        FICommand.SetProp(prNonBlocking, FNonBlocking);
        if (FChangeNotification != null)
          FICommand.ChangeNotification = FChangeNotification.FIChangeNotification;
      }
      else
        FICommand = null;
    }
    
    protected internal override Dac.TDataSetService.DataSetServiceFactory GetDataSetServiceClass() {
      Dac.TDataSetService.DataSetServiceFactory Result = TOraDataSetService.OraDataSetServiceClass.Instance;
      return Result;
    }
    
    /// <summary>
    /// A new service object starts without this dataset's key sequence, sequence mode or
    /// scrollable-cursor setting, so they are pushed right after it is attached.
    /// </summary>
    protected internal override void SetDataSetService(Dac.TDataSetService Value) {
      base.SetDataSetService(Value);
      FDataSetService = Value as TOraDataSetService;
      if (FDataSetService != null) {
        ((TCustomOraDataSetService)FDataSetService).SetProp(qoKeySequence, FKeySequence);
        ((TCustomOraDataSetService)FDataSetService).SetProp(qoSequenceMode, FSequenceMode);
        ((TCustomOraDataSetService)FDataSetService).SetProp(prScrollableCursor, Options.ScrollableCursor);
      }
    }
    
    protected internal override void CreateCommand() {
      TOraSQL Command = new TOraSQL(this);
      SetCommand(Command);
    }
    
    protected internal override Dac.TDADataSetOptions CreateOptions() {
      Dac.TDADataSetOptions Result = new TOraDataSetOptions(this);
      return Result;
    }
    
    protected internal override Dac.TDAEncryption CreateEncryption() {
      Dac.TDAEncryption Result = new TOraEncryptionOptions(this);
      return Result;
    }
    
    /// <summary>
    /// Prefers the assigned Connection; without one it falls back to Ora.DefSession only when
    /// Ora.UseDefSession is on, else returns null, which callers such as InternalExecute and
    /// GetKeyList then cast and use.
    /// </summary>
    protected internal override Dac.TCustomDAConnection UsedConnection() {
      Dac.TCustomDAConnection Result;
      if (Connection != null)
        Result = Connection;
      else if (Ora.UseDefSession)
        Result = Ora.DefSession;
      else
        Result = null;
      return Result;
    }
    
    protected internal override void CheckInactive() {
      base.CheckInactive();
    }
    
    protected internal override void OpenCursor(bool InfoQuery) {
      base.OpenCursor(InfoQuery);
    }
    
    protected internal override void CloseCursor() {
      base.CloseCursor();
      // Marks the field definitions stale so the next open reads them again from the statement.
      FieldDefs.Updated = false;
    }
    
    /// <summary>
    /// Rethrows server errors as new EOraError objects. For the compilation-error code the message
    /// is replaced with the text the session returns from GetCompilationError for FinalSQL; other
    /// errors keep their code, message and component.
    /// </summary>
    protected internal override void InternalExecute() {
      try {
        base.InternalExecute();
      }
      catch (EOraError E) {
        if (E.ErrorCode == ErrSuccessWithCompilationError)
          throw new EOraError(E.ErrorCode, (UsedConnection() as TOraSession).GetCompilationError(FinalSQL), E.Component);
        throw new EOraError(E.ErrorCode, E.Message, E.Component);
      }
    }
    
    /// <summary>
    /// If either the persistent field or the field definition has a type in the 100 to 108 range,
    /// the two types must match exactly. A mismatch raises a type-mismatch error naming the field
    /// and the field classes chosen for each type; all other pairs go through the base check.
    /// </summary>
    protected internal override void CheckFieldCompatibility(TField Field, TFieldDef FieldDef) {
      bool NonStdCheck = false;
      Dac.TFieldDesc FieldDesc;
      if (Field.DataType >= ftFirstOraType && Field.DataType <= ftLastOraType)
        NonStdCheck = true;
      if (FieldDef.DataType >= ftFirstOraType && FieldDef.DataType <= ftLastOraType)
        NonStdCheck = true;
      if (NonStdCheck) {
        if (Field.DataType != FieldDef.DataType) {
          // FieldNo is 1-based while Data.Fields is 0-based, so FieldNo 1 reads index 0.
          FieldDesc = (Dac.TFieldDesc)(Data.Fields[FieldDef.FieldNo - 1]);
          Db.DatabaseErrorFmt(DBConsts.SFieldTypeMismatch, new object[] {
              Field.DisplayName, TField.ClassName(Ora.GetODACFieldClass(Field.DataType, FieldDesc.DataType)), TField.ClassName(Ora.GetODACFieldClass(FieldDef.DataType, FieldDesc.DataType))}, this);
        }
      }
      else
        base.CheckFieldCompatibility(Field, FieldDef);
    }
    
    protected internal override void DoAfterOpen() {
      TDataSet DS;
      int i;
      base.DoAfterOpen();
      // After this dataset opens, every active nested dataset receives a parent-scroll data event;
      // inactive ones are skipped.
      for (i = 0; i <= NestedDataSets.Count - 1; i++) {
        DS = NestedDataSets[i] as TDataSet;
        if (DS.Active)
          DS.DataEvent(TDataEvent.deParentScroll, null);
      }
    }
    
    protected internal override void DoAfterScroll() {
      // When a fetch was flagged as canceled, the dataset resyncs unless AutoClose is on, and the
      // flag is cleared before the base after-scroll handlers run.
      if (FFetchCanceled) {
        if (!Options.FAutoClose)
          Resync(default(TResyncMode));
        FFetchCanceled = false;
      }
      base.DoAfterScroll();
    }
    
    protected internal override bool NeedComplexUpdateFieldDefList() {
      bool Result = true;
      return Result;
    }
    
    protected internal override void AssignFieldValue(Dac.TDAParam Param, TField Field, bool Old) {
      // Old values of timestamp, interval and number fields are passed as Field.OldValue; other
      // fields take the switch below.
      if (Old && (Field.DataType == TFieldType.ftTimeStamp || Field.DataType == ftOraTimeStamp || Field.DataType == ftOraTimeStampTZ || Field.DataType == ftOraTimeStampLTZ || Field.DataType == ftOraIntervalYM || Field.DataType == ftOraIntervalDS || Field.DataType == ftOraNumber))
        Param.AssignFieldValue(Field, Field.OldValue);
      else {
        Dac.TFieldDesc FieldDesc;
        switch (Field.DataType) {
          // A memo whose stored subtype is a plain or wide string is bound as a string parameter
          // with its type details copied from the descriptor; memos of any other subtype, or
          // without a descriptor, go to the base class.
          case TFieldType.ftMemo:
            FieldDesc = (Field.DataSet as Dac.TCustomDADataSet).GetFieldDesc(Field);
            if (FieldDesc != null && FieldDesc.SubDataType == dtString) {
              Param.DataType = TFieldType.ftString;
              Param.AsString = Field.AsString;
              AssignFieldType(Param, FieldDesc);
            }
            else if (FieldDesc != null && FieldDesc.SubDataType == dtWideString) {
              Param.DataType = TFieldType.ftWideString;
              Param.AsString = Field.AsString;
              AssignFieldType(Param, FieldDesc);
            }
            else
              base.AssignFieldValue(Param, Field, Old);
            break;
          default:
            base.AssignFieldValue(Param, Field, Old);
            break;
        }
      }
    }
    
    protected internal override void AssignFieldValue(Dac.TDAParam Param, Dac.TFieldDesc FieldDesc, bool Old) {
      // Only the dtOraDate type is handled here; it reads the value from the old or new record
      // buffer as a variant, and a zero buffer counts as null.
      if (FieldDesc.DataType == dtOraDate) {
        AssignFieldType(Param, FieldDesc);
        object Value;
        IntPtr Buffer;
        if (Old)
          Buffer = GetOldRecBuf();
        else
          Buffer = GetNewRecBuf();
        if (Buffer != IntPtr.Zero)
          Data.GetFieldAsVariant(FieldDesc.FieldNo, Buffer, out Value);
        else
          Value = Variants.Null();
        // A null value clears the parameter instead of assigning a null variant.
        if (Variants.VarIsNull(Value))
          Param.Clear();
        else
          Param.Value = Value;
      }
      else
        base.AssignFieldValue(Param, FieldDesc, Old);
    }
    
    /// <summary>
    /// Besides the base properties, copies NonBlocking and CheckMode when the target is also a
    /// TOraDataSet.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest) {
      base.AssignTo(Dest);
      if (Dest is TOraDataSet) {
        ((TOraDataSet)Dest).NonBlocking = NonBlocking;
        ((TOraDataSet)Dest).CheckMode = CheckMode;
      }
    }
    
    /// <summary>
    /// Decides whether a detail dataset must refresh by comparing the parameter's current object
    /// with the master field value, and always copies the new value into the parameter so the next
    /// call compares against it. Returns true when nullness differs or both are non-null and
    /// Compare is nonzero; for example a null parameter and a null field give false.
    /// </summary>
    protected internal virtual bool NeedDetailRefresh(Dac.TDAParam Param, Dac.TSharedObject FieldValue) {
      bool Result;
      TOraNumber LValue;
      TOraTimeStamp STValue;
      TOraInterval IValue;
      switch (Param.DataType) {
        case ftOraTimeStamp:
        case ftOraTimeStampTZ:
        case ftOraTimeStampLTZ:
          STValue = (Param as TOraParam).ParamObject as TOraTimeStamp;
          // A null master value sets the parameter to null and reports a change only if the
          // parameter held a value before.
          if (FieldValue == null) {
            Result = !STValue.IsNull;
            STValue.IsNull = true;
          }
          else {
            TOraTimeStamp Value = FieldValue as TOraTimeStamp;
            Result = STValue.IsNull != Value.IsNull;
            if ((!Result) && !(STValue.IsNull || Value.IsNull))
              Result = STValue.Compare(Value) != 0;
            Value.AssignTo(STValue);
          }
          break;
        case ftOraIntervalYM:
        case ftOraIntervalDS:
          IValue = (Param as TOraParam).ParamObject as TOraInterval;
          if (FieldValue == null) {
            Result = !IValue.IsNull;
            IValue.IsNull = true;
          }
          else {
            TOraInterval Value = FieldValue as TOraInterval;
            Result = IValue.IsNull != Value.IsNull;
            if ((!Result) && !(IValue.IsNull || Value.IsNull))
              Result = IValue.Compare(Value) != 0;
            Value.AssignTo(IValue);
          }
          break;
        case ftOraNumber:
          LValue = (Param as TOraParam).ParamObject as TOraNumber;
          if (FieldValue == null) {
            Result = !LValue.IsNull;
            LValue.IsNull = true;
          }
          else {
            TOraNumber Value = FieldValue as TOraNumber;
            Result = LValue.IsNull != Value.IsNull;
            if ((!Result) && !(LValue.IsNull || Value.IsNull))
              Result = Value.Compare(LValue) != 0;
            Value.AssignTo(LValue);
          }
          break;
        default:
          Result = base.NeedDetailRefresh(Param, FieldValue);
          break;
      }
      return Result;
    }
    
    /// <summary>
    /// For date, timestamp, interval and number descriptors, converts a variant into a newly
    /// allocated unmanaged buffer and reports the type actually written in ValueType. Empty or null
    /// values give IntPtr.Zero; unsupported variant types raise EConvertError. This method does not
    /// free the buffer it returns.
    /// </summary>
    protected internal override void CopyFieldValue([In()] object Value, out IntPtr ValuePtr, out int ValueType, Dac.TFieldDesc FieldDesc, [DefaultParameterValue(true)] bool UseFieldType) {
      ValueType = FieldDesc.DataType;
      int VarType;
      switch (ValueType) {
        case dtOraDate:
        case dtTimeStamp:
        case dtTimeStampTZ:
        case dtTimeStampLTZ:
          VarType = Variants.VarType(Value);
          if (VarType == varEmpty || VarType == varNull)
            ValuePtr = IntPtr.Zero;
          else if (VarType == varDate) {
            // A variant date is stored as its 8-byte double and reported as dtDateTime.
            ValuePtr = Marshal.AllocHGlobal(8);
            Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
            ValueType = dtDateTime;
          }
          else if (Variants.VarIsStr(Value)) {
            // Strings are encoded with Encoding.Default and zero-terminated, so "abc" becomes 3
            // bytes plus a terminating zero in a 4-byte buffer reported as dtString.
            byte[] ValueAnsi = Encoding.Default.GetBytes(Convert.ToString(Value));
            ValuePtr = Marshal.AllocHGlobal(ValueAnsi.Length + 1);
            Marshal.Copy(ValueAnsi, 0, ValuePtr, ValueAnsi.Length);
            Marshal.WriteByte(ValuePtr, ValueAnsi.Length, 0);
            ValueType = dtString;
          }
          else
            throw new EConvertError(Devart.Dac.Units.DAConsts.SCannotConvertType);
          break;
        // Intervals accept only strings; a date or number variant raises EConvertError here.
        case dtIntervalYM:
        case dtIntervalDS:
          VarType = Variants.VarType(Value);
          if (VarType == varEmpty || VarType == varNull)
            ValuePtr = IntPtr.Zero;
          else if (Variants.VarIsStr(Value)) {
            byte[] ValueAnsi = Encoding.Default.GetBytes(Convert.ToString(Value));
            ValuePtr = Marshal.AllocHGlobal(ValueAnsi.Length + 1);
            Marshal.Copy(ValueAnsi, 0, ValuePtr, ValueAnsi.Length);
            Marshal.WriteByte(ValuePtr, ValueAnsi.Length, 0);
            ValueType = dtString;
          }
          else
            throw new EConvertError(Devart.Dac.Units.DAConsts.SCannotConvertType);
          break;
        // Numbers go to the narrowest matching form: small integer variants become a 4-byte
        // dtInteger, single, double and currency become an 8-byte dtFloat, and strings are passed
        // as text.
        case dtNumber:
          VarType = Variants.VarType(Value);
          if (VarType == varEmpty || VarType == varNull)
            ValuePtr = IntPtr.Zero;
          else if (VarType == varSmallint || VarType == varInteger || VarType == varByte || VarType == varWord) {
            ValuePtr = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(ValuePtr, Convert.ToInt32(Value));
            ValueType = dtInteger;
          }
          else if (VarType == varSingle || VarType == varDouble || VarType == varCurrency) {
            ValuePtr = Marshal.AllocHGlobal(8);
            Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
            ValueType = dtFloat;
          }
          else if (Variants.VarIsStr(Value)) {
            byte[] ValueAnsi = Encoding.Default.GetBytes(Convert.ToString(Value));
            ValuePtr = Marshal.AllocHGlobal(ValueAnsi.Length + 1);
            Marshal.Copy(ValueAnsi, 0, ValuePtr, ValueAnsi.Length);
            Marshal.WriteByte(ValuePtr, ValueAnsi.Length, 0);
            ValueType = dtString;
          }
          else
            throw new EConvertError(Devart.Dac.Units.DAConsts.SCannotConvertType);
          break;
        default:
          base.CopyFieldValue(Value, out ValuePtr, out ValueType, FieldDesc, UseFieldType);
          break;
      }
    }
    
    /// <summary>
    /// Server errors raised while opening are rethrown as new EOraError objects with the same code,
    /// message and component.
    /// </summary>
    protected internal override void InternalOpen() {
      try {
        base.InternalOpen();
      }
      catch (EOraError E) {
        throw new EOraError(E.ErrorCode, E.Message, E.Component);
      }
    }
    
    /// <summary>
    /// The four SQL text helpers below delegate WHERE and ORDER BY editing to the Ora unit's
    /// parser.
    /// </summary>
    protected internal override string SQLAddWhere(string SQLText, string Condition) {
      string Result = Ora.AddWhere(SQLText, Condition);
      return Result;
    }
    
    protected internal override string SQLDeleteWhere(string SQLText) {
      string Result = Ora.DeleteWhere(SQLText);
      return Result;
    }
    
    protected internal override string SQLSetOrderBy(string SQLText, string Fields) {
      string Result = Ora.SetOrderBy(SQLText, Fields);
      return Result;
    }
    
    protected internal override string SQLGetOrderBy(string SQLText) {
      string Result = Ora.GetOrderBy(SQLText);
      return Result;
    }
    
    protected internal new void SetModified(bool Value) {
      base.SetModified(Value);
    }
    
    protected internal new bool GetActiveRecBuf(ref IntPtr RecBuf) {
      bool Result = base.GetActiveRecBuf(out RecBuf);
      return Result;
    }
    
    protected internal new Dac.TData GetData() {
      Dac.TData Result = base.Data;
      return Result;
    }
    
    /// <summary>
    /// Applies a change-notification event to cached rows. A changed table that this dataset reads
    /// but does not update by identity field forces a full Refresh; otherwise it works row by row,
    /// locating each change by ROWID, so only that table's rows are touched.
    /// </summary>
    protected internal void ReflectChanges(TNotifyTableChanges TableChanges) {
      int i, j, k;
      TNotifyTableChange TableChange = null;
      TNotifyRowChanges RowChanges;
      string TableName;
      TNotifyRowChange RowChange;
      Dac.PRecBookmark LBookmark;
      IntPtr Buffer;
      bool B;
      for (i = 0; i <= TablesInfo.Count - 1; i++) {
        // Names are uppercased and schema-qualified by NormalizeName, so they compare equal to the
        // notification's table names.
        TableName = NormalizeName(this, TablesInfo[i].TableName);
        for (j = 0; j <= TableChanges.Count - 1; j++)
          if (TableChanges[j].TableName == TableName) {
            // Row-level handling needs both an identity field and the match to be the table being
            // updated; any other match refreshes the whole dataset and returns at once.
            if (FDataSetService.IdentityField != null && i == FDataSetService.UpdatingTableInfoIdx) {
              TableChange = TableChanges[j];
              break;
            }
            else {
              Refresh();
              return;
            }
          }
      }
      if (TableChange != null) {
        // A drop on the table cannot be applied row by row, so the whole dataset is refreshed.
        if ((Convert.ToByte(TableChange.Operations) & Convert.ToByte(TNotifyOperations.opDrop)) != 0)
          Refresh();
        else {
          // A pending edit or insert is canceled before records are added or removed underneath
          // it.
          if (State == TDataSetState.dsEdit || State == TDataSetState.dsInsert)
            Cancel();
          RowChanges = TableChange.RowChanges;
          // Saves the current position in unmanaged memory so it can be restored after
          // LocateRecord moves through the changed rows; the finally block frees it.
          LBookmark = (Dac.PRecBookmark)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Dac.TRecBookmark)));
          try {
            Data.GetBookmark(LBookmark);
            for (k = 0; k <= RowChanges.Count - 1; k++) {
              RowChange = RowChanges[k];
              B = LocateRecord("ROWID", RowChange.RowId, default(Dac.TLocateExOptions), false);
              // Deleted rows are removed from the cache only when found and not locally modified,
              // so pending local changes are kept.
              if ((Convert.ToByte(RowChange.Operations) & Convert.ToByte(TNotifyRowOperations.roDelete)) != 0) {
                if (B && FIRecordSet.GetUpdateStatus() == Dac.TItemStatus.isUnmodified)
                  FIRecordSet.RemoveRecord();
              }
              else if ((Convert.ToByte(RowChange.Operations) & Convert.ToByte(TNotifyRowOperations.roInsert)) != 0) {
                // An inserted row missing from the cache is appended with only its identity field
                // set to the ROWID, then resynced and fetched in full by PerformRefreshRecord. A
                // row already present is refreshed only if it has no local changes.
                if (!B) {
                  FIRecordSet.SetToEnd();
                  Buffer = AllocRecordBuffer();
                  try {
                    InitRecord(Buffer);
                    FIRecordSet.PutFieldAsVariant(FDataSetService.IdentityField.FieldNo, Buffer, RowChange.RowId, false);
                    FIRecordSet.AddRecord(Buffer);
                  }
                  finally {
                    Marshal.FreeHGlobal(Buffer);
                  }
                  Resync(default(TResyncMode));
                  (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
                }
                else if (FIRecordSet.GetUpdateStatus() == Dac.TItemStatus.isUnmodified)
                  (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
              }
              else if ((Convert.ToByte(RowChange.Operations) & Convert.ToByte(TNotifyRowOperations.roUpdate)) != 0)
                if (B && FIRecordSet.GetUpdateStatus() == Dac.TItemStatus.isUnmodified)
                  (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
            }
            // The saved position is restored unless the data is both at Eof and Bof.
            if ((!Data.Eof) || (!Data.Bof))
              Data.SetToBookmark(LBookmark);
            Resync(default(TResyncMode));
          }
          finally {
            Marshal.FreeHGlobal((IntPtr)LBookmark);
          }
        }
      }
    }
    
    protected internal TOraUpdateSQL GetUpdateObject() {
      TOraUpdateSQL Result = base.UpdateObject as TOraUpdateSQL;
      return Result;
    }
    
    protected internal void SetUpdateObject(TOraUpdateSQL Value) {
      base.UpdateObject = Value;
    }
    
    public TOraDataSet(Component Owner) : 
        base(Owner) {
      // Defaults: no lock checking and key values taken from the sequence at post time; nested
      // tables are created through the TOraNestedTable factory.
      FCheckMode = TCheckMode.cmNone;
      FSequenceMode = TSequenceMode.smPost;
      NestedDataSetClass = TOraNestedTable.OraNestedTableClass.Instance;
    }
    
    /// <summary>
    /// Removes this dataset from its notification's list before the base dispose; the Disposed_
    /// flag makes a second call do nothing.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        if (FChangeNotification != null)
          FChangeNotification.FDatasets.Remove(this);
        base.Dispose();
        Disposed_ = true;
      }
    }
    
    public void ExecSQL() {
      Execute();
    }
    
    public override bool Fetched() {
      // Reports not fetched while a statement is still executing, even if the base class would
      // report fetched.
      bool Result = (!Executing()) && base.Fetched();
      return Result;
    }
    
    /// <summary>
    /// Reads the error position recorded by the command; with no command it returns 0, which
    /// GetErrorPos treats as no position.
    /// </summary>
    public int ErrorOffset() {
      int Result = 0;
      if (FICommand != null) {
        object Value;
        FICommand.GetProp(prErrorOffset, out Value);
        Result = Convert.ToInt32(Value);
      }
      else
        Result = 0;
      return Result;
    }
    
    /// <summary>
    /// Converts ErrorOffset into a 1-based row and column by walking FinalSQL, counting CR, LF or
    /// CRLF as one line break and stopping at a NUL character. For "SELECT\r\nFROM x" with offset 8
    /// the walk passes CRLF, giving row 2, column 1; offset 3 gives row 1, column 4. An offset of 0
    /// or less gives 0 for both.
    /// </summary>
    public void GetErrorPos(ref int Row, ref int Col) {
      int i;
      int LineNo;
      string SQL = FinalSQL;
      i = 1;
      LineNo = i;
      int ErrorOfs = ErrorOffset();
      if (ErrorOfs > 0) {
        Row = 1;
        while (((i - 1) < SQL.Length) && (SQL[i - 1] != '\0') && ((i - 1) < ErrorOfs)) {
          if (SQL[i - 1] == '\r' || SQL[i - 1] == '\n') {
            // A CR followed by LF is skipped as one break so CRLF text is not counted as two
            // lines.
            if (SQL[i - 1] == '\r' && i < SQL.Length && SQL[(i + 1) - 1] == '\n')
              i += 2;
            else
              i += 1;
            Row += 1;
            LineNo = i;
          }
          else
            i += 1;
        }
        Col = i - LineNo + 1;
      }
      else {
        Row = 0;
        Col = 0;
      }
    }
    
    /// <summary>
    /// Appends the overload number after a colon, so CreateProcCall("PKG.PROC", 2) passes
    /// "PKG.PROC:2" and the default gives "PKG.PROC:0".
    /// </summary>
    public void CreateProcCall(string Name, [DefaultParameterValue(0)] int Overload) {
      InternalCreateProcCall(Name + ":" + SysUtils.IntToStr(Overload), true, false);
    }
    
    /// <summary>
    /// Lists the primary and unique key columns of TableName and returns the first entry in List.
    /// Rows are ordered by constraint name and column position. Columns of one constraint are
    /// joined with ';' and each constraint becomes one list entry, so constraints A(ID) and B(CODE,
    /// REGION) give "ID" and "CODE;REGION" and return "ID". Returns null when List ends up empty.
    /// </summary>
    public string GetKeyList(string TableName, TStrings List) {
      string Result = null;
      int DotPos;
      string Schema = "";
      bool IsNull;
      bool OwnList;
      string ColumnName = "";
      string ConstraintName = "";
      string PrevConstraintName = "";
      string KeyList = "";
      TOCIRecordSet RecordSet;
      TOCIConnection PhConnection;
      TOraParamDesc Param;
      object UseAnsiStrings;
      IntPtr Buffer;
      IntPtr TmpBuffer;
      // Opens the connection for the duration of the query; the outer finally calls EndConnection
      // to balance it.
      BeginConnection(true);
      OwnList = List == null;
      // When the caller passes null, a temporary list is created and freed before returning; a
      // caller's list is only appended to.
      if (OwnList)
        List = new TStringList();
      RecordSet = new TOCIRecordSet();
      try {
        PhConnection = TOraUtils.GetIConnection(TOraUtils.OraUtilsClass.Instance, UsedConnection() as TOraSession);
        PhConnection.GetProp(prUseAnsiStrings, out UseAnsiStrings);
        RecordSet.SetConnection(PhConnection);
        // Uses the same Component as the main record set, so both record sets share that setting.
        RecordSet.Component = FIRecordSet.Component;
        RecordSet.SetSQL(
@"SELECT
  Column_Name Col, Con.Constraint_Name Con
FROM
  All_Constraints Con, All_Cons_Columns Col
WHERE
  Con.Owner = :Owner and
  Col.Owner = :Owner and
  Con.Table_Name = :Name and
  Col.Table_Name = :Name and
  Con.Constraint_Type in ('P', 'U') and
  Con.Constraint_Name = Col.Constraint_Name
ORDER BY
  Con.Constraint_Name,Col.Position");
        // Pos is 1-based: "HR.EMP" gives 3, splitting into schema "HR" and table "EMP". Without a
        // dot the schema is the connection's uppercased user name, and the table name is used as
        // given.
        DotPos = Borland.Delphi.Units.System.Pos(".", TableName);
        if (DotPos == 0)
          Schema = CRFunctions._UpperCase(UsedConnection().Username);
        else {
          Schema = TableName.Substring(0, DotPos - 1);
          TableName = TableName.Substring(DotPos);
        }
        Param = RecordSet.GetCommand().AddParam() as TOraParamDesc;
        Param.SetName("Name");
        Param.SetDataType(dtString);
        Param.SetParamType(Dac.TParamDirection.pdInput);
        // Each bind parameter is sized to the length of its own text.
        Param.SetSize(TableName != null ? TableName.Length : 0);
        Param.SetItemAsVariant(1, TableName);
        Param = RecordSet.GetCommand().AddParam() as TOraParamDesc;
        Param.SetName("Owner");
        Param.SetDataType(dtString);
        Param.SetParamType(Dac.TParamDirection.pdInput);
        Param.SetSize(Schema != null ? Schema.Length : 0);
        Param.SetItemAsVariant(1, Schema);
        RecordSet.Open();
        RecordSet.AllocRecBuf(out Buffer);
        // The field text is read into a 4000-byte unmanaged scratch buffer.
        TmpBuffer = Marshal.AllocHGlobal(4000);
        try {
          for (; ;) {
            RecordSet.GetNextRecord(Buffer);
            if (RecordSet.Eof)
              break;
            RecordSet.GetField(1, Buffer, TmpBuffer, false, out IsNull);
            if (!IsNull) {
              if (!Convert.ToBoolean(UseAnsiStrings))
                ColumnName = Marshal.PtrToStringAnsi(TmpBuffer);
              else
                ColumnName = Marshal.PtrToStringUni(TmpBuffer);
              RecordSet.GetField(2, Buffer, TmpBuffer, false, out IsNull);
              if (!IsNull) {
                if (!Convert.ToBoolean(UseAnsiStrings))
                  ConstraintName = Marshal.PtrToStringAnsi(TmpBuffer);
                else
                  ConstraintName = Marshal.PtrToStringUni(TmpBuffer);
                // A new constraint name closes the previous group: its columns are added to the
                // list before the current one starts.
                if (ConstraintName != PrevConstraintName) {
                  PrevConstraintName = ConstraintName;
                  if (KeyList != "") {
                    List.Add(KeyList);
                    KeyList = "";
                  }
                }
                if (KeyList != "")
                  KeyList = KeyList + ";";
                KeyList = KeyList + ColumnName;
              }
            }
          }
          // The last constraint's group is added after the loop, as nothing follows it to trigger
          // the add.
          if (KeyList != "")
            List.Add(KeyList);
          if (List.Count > 0)
            Result = List[0];
        }
        finally {
          Marshal.FreeHGlobal(Buffer);
          Marshal.FreeHGlobal(TmpBuffer);
          RecordSet.Close();
        }
      }
      finally {
        RecordSet.Free();
        if (OwnList)
          List.Free();
        EndConnection();
      }
      return Result;
    }
    
    /// <summary>
    /// FindParam and ParamByName cast the inherited parameter lookups to TOraParam; the cast throws
    /// if the collection holds another parameter type.
    /// </summary>
    public TOraParam FindParam(string Value) {
      TOraParam Result = (TOraParam)Params.FindParam(Value);
      return Result;
    }
    
    public TOraParam ParamByName(string Value) {
      TOraParam Result = (TOraParam)Params.ParamByName(Value);
      return Result;
    }
    
    /// <summary>
    /// BFILE fields get a dedicated TBFileStream; every other field uses the base blob stream.
    /// </summary>
    public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode) {
      TStream Result;
      if (Field.DataType == ftOraBFile)
        Result = new TBFileStream((TBlobField)Field, Mode);
      else
        Result = base.CreateBlobStream(Field, Mode);
      return Result;
    }
    
    /// <summary>
    /// Returns the LOB object behind a field of the active record, or null when there is no active
    /// record buffer. GetField writes a GC handle into a pre-zeroed pointer slot, and the handle is
    /// resolved back to the managed object; a field of the wrong type raises a database error
    /// first.
    /// </summary>
    public TOraLob GetLob(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraLob Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          // Accepts the LOB codes from dtOraBlob through dtCFile and also dtXML.
          if (FieldDesc.DataType < dtOraBlob || (FieldDesc.DataType > dtCFile && FieldDesc.DataType != dtXML))
            Db.DatabaseError(OraConsts.SNeedLobType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraLob;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    /// <summary>
    /// Same pattern as GetLob but accepts only the two file types, dtBFile and dtCFile.
    /// </summary>
    public TOraFile GetFile(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraFile Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          if (FieldDesc.DataType < dtBFile || FieldDesc.DataType > dtCFile)
            Db.DatabaseError(OraConsts.SNeedFileType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraFile;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    /// <summary>
    /// Same pattern as GetLob for object-typed fields in the dtFirstObjectType to dtLastObjectType
    /// range; GetRef, GetArray and GetTable build on it.
    /// </summary>
    public TOraObject GetObject(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraObject Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          if (FieldDesc.DataType < dtFirstObjectType || FieldDesc.DataType > dtLastObjectType)
            Db.DatabaseError(OraConsts.SNeedObjectType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraObject;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    public TOraRef GetRef(string FieldName) {
      // The `as` cast yields null when the field's object is of another kind; GetArray and
      // GetTable behave the same.
      TOraRef Result = GetObject(FieldName) as TOraRef;
      return Result;
    }
    
    public TOraArray GetArray(string FieldName) {
      TOraArray Result = GetObject(FieldName) as TOraArray;
      return Result;
    }
    
    public TOraNestTable GetTable(string FieldName) {
      TOraNestTable Result = GetObject(FieldName) as TOraNestTable;
      return Result;
    }
    
    /// <summary>
    /// Returns the timestamp object for a field typed as timestamp, timestamp with time zone or
    /// with local time zone, or null without an active record.
    /// </summary>
    public TOraTimeStamp GetTimeStamp(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraTimeStamp Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          if (FieldDesc.DataType < dtTimeStamp || FieldDesc.DataType > dtTimeStampLTZ)
            Db.DatabaseError(OraConsts.SNeedTimeStampType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraTimeStamp;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    /// <summary>
    /// Returns the interval object for a year-month or day-second interval field, or null without
    /// an active record.
    /// </summary>
    public TOraInterval GetInterval(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraInterval Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          if (FieldDesc.DataType < dtIntervalYM || FieldDesc.DataType > dtIntervalDS)
            Db.DatabaseError(OraConsts.SNeedIntervalType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraInterval;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    /// <summary>
    /// Requires exactly dtNumber; returns the number object or null without an active record.
    /// </summary>
    public TOraNumber GetNumber(string FieldName) {
      Dac.TFieldDesc FieldDesc;
      TOraNumber Result;
      bool IsNull;
      IntPtr Buffer = IntPtr.Zero;
      IntPtr BufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
      Marshal.WriteIntPtr(BufferPtr, IntPtr.Zero);
      try {
        if (GetActiveRecBuf(ref Buffer)) {
          FieldDesc = Data.FieldByName(FieldName);
          if (FieldDesc.DataType != dtNumber)
            Db.DatabaseError(OraConsts.SNeedNumberType, null);
          Data.GetField(FieldDesc.FieldNo, Buffer, BufferPtr, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(BufferPtr)) as TOraNumber;
        }
        else
          Result = null;
      }
      finally {
        Marshal.FreeHGlobal(BufferPtr);
      }
      return Result;
    }
    
    public TOraLob GetLobLocator(string FieldName) {
      return GetLob(FieldName);
    }
    
    [Browsable(false)]
    public TOraEncryptionOptions Encryption {
      get { return GetEncryption(); }
      set { SetEncryption(value); }
    }
    
    /// <summary>
    /// Setting Session also moves any attached change notification to the new session.
    /// </summary>
    [Browsable(false)]
    public TOraSession Session {
      get { return GetSession(); }
      set { SetSession(value); }
    }
    
    public TOraParams get_Params() {
      return GetParams();
    }
    
    public void set_Params(TOraParams Value) {
      SetParams(Value);
    }
    
    /// <summary>
    /// Returns false; every stored_ method in this class does the same.
    /// </summary>
    public bool stored_Params() {
      bool Result = false;
      return Result;
    }
    
    /// <summary>
    /// The property reads the field, so it reflects the value even before a command exists.
    /// </summary>
    [Browsable(false)]
    public bool NonBlocking {
      get { return FNonBlocking; }
      set { SetNonBlocking(value); }
    }
    
    [Browsable(false)]
    public int RowsProcessed {
      get { return GetRowsProcessed(); }
    }
    
    [Browsable(false)]
    public bool IsQuery {
      get { return GetIsQuery(); }
    }
    
    [Browsable(false)]
    public bool IsPLSQL {
      get { return GetIsPLSQL(); }
    }
    
    [Browsable(false)]
    public int SQLType {
      get { return GetSQLType(); }
    }
    
    [Browsable(false)]
    public TOraCursor Cursor {
      get { return GetCursor(); }
      set { SetCursor(value); }
    }
    
    [Browsable(false)]
    public TLockMode LockMode {
      get { return GetLockMode(); }
      set { SetLockMode(value); }
    }
    
    [Browsable(false)]
    public TCheckMode CheckMode {
      get { return FCheckMode; }
      set { SetCheckMode(value); }
    }
    
    [Browsable(false)]
    public TOraDataSetOptions Options {
      get { return GetOptions(); }
      set { SetOptions(value); }
    }
    
    [Browsable(false)]
    public string KeySequence {
      get { return FKeySequence; }
      set { SetKeySequence(value); }
    }
    
    [Browsable(false)]
    public TSequenceMode SequenceMode {
      get { return FSequenceMode; }
      set { SetSequenceMode(value); }
    }
    
    [Browsable(false)]
    public TOraChangeNotification ChangeNotification {
      get { return FChangeNotification; }
      set { SetChangeNotification(value); }
    }
    
    /// <summary>
    /// The RefreshMode accessors translate to and from the inherited RefreshOptions flags rather
    /// than storing a separate value.
    /// </summary>
    public TRefreshMode get_RefreshMode() {
      return GetRefreshMode();
    }
    
    public void set_RefreshMode(TRefreshMode Value) {
      SetRefreshMode(Value);
    }
    
    public bool stored_RefreshMode() {
      bool Result = false;
      return Result;
    }
    
    public bool get_StrictUpdate() {
      return GetStrictUpdate();
    }
    
    public void set_StrictUpdate(bool Value) {
      SetStrictUpdate(Value);
    }
    
    public bool stored_StrictUpdate() {
      bool Result = false;
      return Result;
    }
    
    public bool get_LocalConstraints() {
      return base.LocalConstraints;
    }
    
    public void set_LocalConstraints(bool Value) {
      base.LocalConstraints = Value;
    }
    
    public bool stored_LocalConstraints() {
      bool Result = false;
      return Result;
    }
    
    public bool get_ReturnParams() {
      return GetReturnParams();
    }
    
    public void set_ReturnParams(bool Value) {
      SetReturnParams(Value);
    }
    
    public bool stored_ReturnParams() {
      bool Result = false;
      return Result;
    }
    
    public TOraDataSetOptionsDS get_OptionsDS() {
      return GetOptionsDS();
    }
    
    public void set_OptionsDS(TOraDataSetOptionsDS Value) {
      SetOptionsDS(Value);
    }
    
    public bool stored_OptionsDS() {
      bool Result = false;
      return Result;
    }
    
    [Browsable(false)]
    public TOraUpdateSQL UpdateObject {
      get { return GetUpdateObject(); }
      set { SetUpdateObject(value); }
    }
    
    [Browsable(false)]
    public bool AutoCommit {
      get { return base.AutoCommit; }
      set { base.AutoCommit = value; }
    }
    
    [Browsable(false)]
    public bool FetchAll {
      get { return base.FetchAll; }
      set { base.FetchAll = value; }
    }
    
    [Browsable(false)]
    public string KeyFields {
      get { return base.KeyFields; }
      [param: In()]
      set { base.KeyFields = value; }
    }
    
    [Browsable(false)]
    public bool DMLRefresh {
      get { return base.DMLRefresh; }
      set { base.DMLRefresh = value; }
    }
    
    /// <summary>
    /// Runs the Ora unit's static initializer first, so the Ora statics this class reads, such as
    /// UseDefSession and DefSession, are set up before any dataset is used.
    /// </summary>
    static TOraDataSet() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
    }
    
    /// <summary>
    /// Uppercases the parsed name and adds the session's cached schema when no schema is given, so
    /// "emp" becomes, for example, "APP.EMP". ReflectChanges compares these qualified names with
    /// notification table names.
    /// </summary>
    private static string NormalizeName([In()] TOraDataSet Self, [In()] string Name) {
      string Result = CRFunctions._UpperCase(Devart.Odac.Units.OraClasses.OCISQLInfo.NormalizeName(Name, false, false));
      if (Borland.Delphi.Units.System.Pos(".", Result) == 0)
        Result = (Self.UsedConnection() as TOraSession).GetCachedSchema() + "." + Result;
      return Result;
    }
    
    /// <summary>
    /// Builds an index definition from the in-memory index fields, opening the dataset first if it
    /// is closed. For fields ID ascending and NAME descending it gives Fields "ID;NAME" and
    /// DescFields "NAME". Returns null when there are no index fields or the joined field list is
    /// empty.
    /// </summary>
    private static TIndexDef GetDefaultOrderFromIndexFields([In()] TOraDataSet Self) {
      TIndexDef Result = null;
      int i;
      if (!Self.Active)
        Self.Active = true;
      Self.Data.InitFields();
      if ((Self.Data as Dac.TMemData).IndexFields.Count > 0) {
        Result = new TIndexDef(null);
        string FieldName;
        string FieldNames = "";
        string DescFieldNames = "";
        for (i = 0; i <= (Self.Data as Dac.TMemData).IndexFields.Count - 1; i++) {
          FieldName = (Self.Data as Dac.TMemData).IndexFields[i].FieldDesc.Name;
          if (FieldNames != "")
            FieldNames = FieldNames + ";" + FieldName;
          else
            FieldNames = FieldName;
          if ((Self.Data as Dac.TMemData).IndexFields[i].DescendingOrder)
            if (DescFieldNames != "")
              DescFieldNames = DescFieldNames + ";" + FieldName;
            else
              DescFieldNames = FieldName;
        }
        Result.Fields = FieldNames;
        Result.DescFields = DescFieldNames;
        if (string.IsNullOrEmpty(Result.Fields)) {
          Result.Free();
          Result = null;
        }
      }
      return Result;
    }
    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class OraDataSetClass : Devart.Dac.TCustomDADataSet.CustomDataSetClassFactory {
      public static OraDataSetClass Instance;

      public OraDataSetClass() {
        FInstanceTypeHandle = typeof(TOraDataSet).TypeHandle;
        FClassParent = Dac.TCustomDADataSet.CustomDataSetClassFactory.Instance;
      }
      
      /// <summary>
      /// Creates the single Instance, then forces TOraDataSet's static initializer so the Ora
      /// statics are ready before the factory creates a dataset.
      /// </summary>
      static OraDataSetClass() {
        Instance = new TOraDataSet.OraDataSetClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSet).TypeHandle);
      }
      
      public override object CreateInstance(Component Owner) {
        return new TOraDataSet(Owner);
      }
    }
  }
}
