/*
 * Oracle-specific half of a dataset component. It narrows the generic data-access base class to
 * Oracle sessions, parameters, options and record sets, and adds operations for Oracle value
 * types. When a record set is attached, SetIRecordSet caches it together with its command and
 * pushes the current option values, the non-blocking flag and the change-notification link into
 * them. Later property setters push their changes into the same cached objects while those objects
 * exist. Typed getters such as GetLob or GetTimeStamp read a handle from the active record buffer
 * and resolve it to a managed object. ReflectChanges applies server change notifications to the
 * cached rows, and GetKeyList reads unique-key columns from the data dictionary.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Devart.Odac.Units.OraClasses;

namespace Devart.Odac {
	[Borland.Delphi.TUnitName("Devart.Odac.Ora")]
	public partial class TOraDataSet : TCustomDADataSet {
		/// <summary>
		/// Field type codes outside the standard enumeration, used for Oracle-specific fields.
		/// CheckFieldCompatibility treats every code from FirstOraFieldType to LastOraFieldType
		/// (100 to 108 inclusive) as one of this dataset's own types.
		/// </summary>
		private const TFieldType ftBFile = (TFieldType)100;
		private const TFieldType ftOraTimeStamp = (TFieldType)102;
		private const TFieldType ftOraIntervalYM = (TFieldType)103;
		private const TFieldType ftOraIntervalDS = (TFieldType)104;
		private const TFieldType ftOraTimeStampTZ = (TFieldType)105;
		private const TFieldType ftOraTimeStampLTZ = (TFieldType)106;
		private const TFieldType ftOraNumber = (TFieldType)107;
		private const int FirstOraFieldType = 100;
		private const int LastOraFieldType = 108;
		
		/// <summary>
		/// Internal data type codes compared with TFieldDesc.DataType and SubDataType.
		/// CopyFieldValue and AssignString also report dtString, dtInteger, dtFloat and dtDateTime
		/// as the type of a converted buffer.
		/// </summary>
		private const ushort dtString = 1;
		private const ushort dtInteger = 4;
		private const ushort dtFloat = 5;
		private const ushort dtDateTime = 8;
		private const ushort dtObject = 15;
		private const ushort dtReference = 16;
		private const ushort dtArray = 17;
		private const ushort dtTable = 18;
		private const ushort dtWideString = 25;
		private const ushort dtSQLTimeStamp = 31;
		private const ushort dtOraBlob = 102;
		private const ushort dtOraClob = 103;
		private const ushort dtBFile = 104;
		private const ushort dtCFile = 105;
		private const ushort dtTimeStamp = 109;
		private const ushort dtTimeStampTZ = 110;
		private const ushort dtTimeStampLTZ = 111;
		private const ushort dtIntervalYM = 112;
		private const ushort dtIntervalDS = 113;
		private const ushort dtNumber = 115;
		private const ushort dtNClob = 123;
		
		/// <summary>
		/// Bit flags tested against the Operations masks of table and row changes in
		/// ReflectChanges. A mask can carry several of them; for example, 3 means insert plus
		/// update.
		/// </summary>
		private const int cnoInsert = 1;
		private const int cnoUpdate = 2;
		private const int cnoDelete = 4;
		private const int cnoAllRows = 8;
		
		/// <summary>
		/// The cast yields null rather than throwing when the base encryption object is not a
		/// TOraEncryption.
		/// </summary>
		internal TOraEncryption GetEncryption() {
			TOraEncryption _result;
			_result = base.Encryption as TOraEncryption;
			return _result;
		}
		
		/// <summary>
		/// Copies the settings of Value into the existing encryption object instead of storing
		/// Value itself.
		/// </summary>
		internal void SetEncryption(TOraEncryption Value) {
			Encryption.Assign(Value);
		}
		
		internal TOraSession GetSession() {
			TOraSession _result;
			_result = Connection as TOraSession;
			return _result;
		}
		
		/// <summary>
		/// Also points an attached change notification at the new session, so the notification and
		/// the dataset use the same connection.
		/// </summary>
		internal void SetSession(TOraSession Value) {
			Connection = Value;
			if (FChangeNotification != null)
				FChangeNotification.Session = Value;
		}
		
		/// <summary>
		/// The cast yields null if the inherited Params collection is of another type.
		/// </summary>
		internal TOraParams GetParams() {
			TOraParams _result;
			Borland.Vcl.TParams BaseParams;
			BaseParams = base.Params;
			_result = BaseParams as TOraParams;
			return _result;
		}
		
		internal void SetParams(TOraParams Value) {
			base.Params = Value;
		}
		
		/// <summary>
		/// Stores the flag and, when a command exists, passes it to that command as property 1001.
		/// SetIRecordSet re-sends the stored value to any command created later.
		/// </summary>
		internal void SetNonBlocking(bool Value) {
			FNonBlocking = Value;
			if (FICommand != null)
				FICommand.SetProp(1001, Value);
		}
		
		/// <summary>
		/// Reads property 13 from the command. Before any command exists the count is 0.
		/// </summary>
		internal int GetRowsProcessed() {
			int _result;
			object P;
			if (FICommand != null) {
				{P = null;
				FICommand.GetProp(13, out P);
				_result = Convert.ToInt32(P);
				return _result;}
			}
			else
				_result = 0;
			return _result;
		}
		
		/// <summary>
		/// Prepares the statement first so the command can report its SQL type. The statement
		/// counts as PL/SQL only when that type equals 34.
		/// </summary>
		internal bool GetIsPLSQL() {
			bool _result;
			CheckPrepared();
			if (FICommand == null)
				Borland.Delphi.Units.System.Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\Ora.pas", 7949);
			_result = FICommand.GetSQLType() == 34;
			return _result;
		}
		
		/// <summary>
		/// Unlike IsPLSQL, this does not prepare the statement, and it returns 0 while no command
		/// exists.
		/// </summary>
		internal int GetSQLType() {
			int _result;
			if (FICommand != null)
				_result = FICommand.GetSQLType();
			else
				_result = 0;
			return _result;
		}
		
		internal TOraNestedCursor GetCursor() {
			TOraNestedCursor _result;
			_result = base.Cursor as TOraNestedCursor;
			return _result;
		}
		
		internal TOraDataSetOptions GetOptions() {
			TOraDataSetOptions _result;
			_result = base.Options as TOraDataSetOptions;
			return _result;
		}
		
		internal void SetOptions(TOraDataSetOptions Value) {
			Options.Assign(Value);
		}
		
		internal void SetCursor(TOraNestedCursor Value) {
			base.Cursor = Value;
		}
		
		/// <summary>
		/// Keeps a trimmed copy for record sets created later. When a live service exists, the
		/// value is also forwarded to it as property 101. SetDataSetService re-sends FKeySequence
		/// whenever a new service is attached.
		/// </summary>
		internal void SetKeySequence(string Value) {
			FKeySequence = SysUtils.Trim(Value);
			if (FDataSetService != null)
				FDataSetService.SetProp(101, Value);
		}
		
		/// <summary>
		/// Stored so SetDataSetService can re-send it, and forwarded as property 102 to a service
		/// that already exists.
		/// </summary>
		internal void SetSequenceMode(TSequenceMode Value) {
			FSequenceMode = Value;
			if (FDataSetService != null)
				FDataSetService.SetProp(102, FSequenceMode);
		}
		
		/// <summary>
		/// Converts between the two lock-mode enumerations by ordinal value, so both enumerations
		/// must keep their members in the same order.
		/// </summary>
		internal TLockMode GetLockMode() {
			TLockMode _result;
			Devart.Dac.TLockMode BaseLockMode;
			BaseLockMode = base.LockMode;
			_result = unchecked((Devart.Odac.TLockMode)(BaseLockMode));
			return _result;
		}
		
		internal void SetLockMode(TLockMode Value) {
			base.LockMode = unchecked((Devart.Dac.TLockMode)(Value));
		}
		
		/// <summary>
		/// Leaves the previous notification's dataset list before joining the new one, so the
		/// dataset sits in at most one list at a time. Attaching links the command to the
		/// notification's internal object and points the notification at this dataset's session.
		/// Passing null unlinks the command.
		/// </summary>
		internal void SetChangeNotification(TOraChangeNotification Value) {
			if (FChangeNotification != null)
				FChangeNotification.FDatasets.Remove(this);
			
			FChangeNotification = Value;
			if (FChangeNotification != null) {
				if (FICommand != null)
					FICommand.ChangeNotification = FChangeNotification.FIChangeNotification;
				
				FChangeNotification.Session = Session;
				FChangeNotification.FDatasets.Add(this);
			}
			else {
				if (FICommand != null)
					FICommand.ChangeNotification = null;
				
			}
		}
		
		internal bool GetStrictUpdate() {
			bool _result;
			_result = Options.StrictUpdate;
			return _result;
		}
		
		internal void SetStrictUpdate(bool Value) {
			Options.StrictUpdate = Value;
		}
		
		internal bool GetReturnParams() {
			bool _result;
			_result = Options.ReturnParams;
			return _result;
		}
		
		internal void SetReturnParams(bool Value) {
			Options.ReturnParams = Value;
		}
		
		/// <summary>
		/// Maps the two refresh flags to a single mode. Both flags set gives rmAlways, only
		/// roAfterUpdate gives rmAfterUpdate, only roAfterInsert gives rmAfterInsert, and neither
		/// gives rmNone.
		/// </summary>
		internal TRefreshMode GetRefreshMode() {
			TRefreshMode _result;
			{_result = TRefreshMode.rmNone;
			if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterUpdate) != 0) {
				if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterInsert) != 0)
					_result = TRefreshMode.rmAlways;
				else
					_result = TRefreshMode.rmAfterUpdate;
				
				return _result;}
			}
			if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterInsert) != 0) {
				_result = TRefreshMode.rmAfterInsert;
				return _result;}
			return _result;
		}
		
		/// <summary>
		/// Inverse of GetRefreshMode. It sets or clears only roAfterInsert and roAfterUpdate and
		/// leaves every other RefreshOptions bit as it was. For example, rmAfterUpdate clears the
		/// insert bit and sets the update bit.
		/// </summary>
		internal void SetRefreshMode(TRefreshMode Value) {
			Devart.Dac.TRefreshOptions V;
			V = RefreshOptions;
			if ((Value == TRefreshMode.rmAfterInsert) || (Value == TRefreshMode.rmAlways))
				V = (Devart.Dac.TRefreshOptions)((byte)V | (byte)Devart.Dac.TRefreshOptions.roAfterInsert);
			else
				V = (Devart.Dac.TRefreshOptions)((byte)V & ~(byte)Devart.Dac.TRefreshOptions.roAfterInsert);
			
			if ((Value == TRefreshMode.rmAfterUpdate) || (Value == TRefreshMode.rmAlways))
				V = (Devart.Dac.TRefreshOptions)((byte)V | (byte)Devart.Dac.TRefreshOptions.roAfterUpdate);
			else
				V = (Devart.Dac.TRefreshOptions)((byte)V & ~(byte)Devart.Dac.TRefreshOptions.roAfterUpdate);
			
			RefreshOptions = V;
		}
		
		/// <summary>
		/// Returns the same object that Options returns, seen through its DS-typed view.
		/// </summary>
		internal TOraDataSetOptionsDS GetOptionsDS() {
			TOraDataSetOptionsDS _result;
			{_result = GetOptions();
			return _result;}
		}
		
		internal void SetOptionsDS(TOraDataSetOptionsDS Value) {
			OptionsDS.Assign(Value);
		}
		
		/// <summary>
		/// Chooses the default order in three steps. Without KeyFields it defers to the base class.
		/// With a non-blank IndexFieldNames it builds an index from the record set's index fields.
		/// Otherwise it derives the order from the ORDER BY clause of the final SQL.
		/// </summary>
		protected internal override TIndexDef PSGetDefaultOrder() {
			TIndexDef _result;
			if (string.IsNullOrEmpty(KeyFields)) {
				_result = base.PSGetDefaultOrder();
				return _result;}
			if (!string.IsNullOrEmpty(SysUtils.Trim(IndexFieldNames))) {
				_result = CreateIndexDef(this);
				return _result;}
			_result = DBCommon.GetIndexForOrderBy(GetFinalSQL(), this);
			return _result;
		}
		
		/// <summary>
		/// Falls back to an Oracle record set only when the base class created none.
		/// </summary>
		protected internal override void CreateIRecordSet() {
			base.CreateIRecordSet();
			if (FIRecordSet == null)
				SetIRecordSet(new TOCIRecordSet());
		}
		
		/// <summary>
		/// Caches the typed record set and its command, then copies option values into them,
		/// because these objects hold their own settings. While no options object exists, only the
		/// non-blocking flag and the notification link are applied. A value of another type clears
		/// the cached command.
		/// </summary>
		protected internal override void SetIRecordSet(TData Value) {
			TCRCommand RecordSetCommand;
			base.SetIRecordSet(Value);
			FIRecordSet = Value as TOCIRecordSet;
			if (FIRecordSet != null) {
				{RecordSetCommand = FIRecordSet.GetCommand();
				FICommand = RecordSetCommand as TOCICommand;
				}
				
				if (Options != null) {
					FIRecordSet.SetProp(1003, Options.AutoClose);
					FICommand.SetProp(50, Options.FieldsAsString);
					FIRecordSet.SetProp(1007, Options.DeferredLobRead);
					FICommand.SetProp(1010, Options.CacheLobs);
					FICommand.SetProp(1013, Options.ScrollableCursor);
					FICommand.SetProp(1019, Options.RawAsString);
					FICommand.SetProp(1026, Options.TemporaryLobUpdate);
					FICommand.SetProp(1033, Options.StatementCache);
					FICommand.SetProp(1039, Options.PrefetchRows);
				}
				
				// Sent regardless of Options, so a NonBlocking value set before the record set
				// existed still takes effect.
				FICommand.SetProp(1001, FNonBlocking);
				if (FChangeNotification != null) {
					FICommand.ChangeNotification = FChangeNotification.FIChangeNotification;
				}
				
			}
			else {
				FICommand = null;
			}
		}
		
		/// <summary>
		/// Names the service class the base class instantiates. SetDataSetService then receives the
		/// resulting instance.
		/// </summary>
		protected internal override TDataSetService.FactoryClass GetDataSetServiceClass() {
			TDataSetService.FactoryClass _result;
			_result = TOraDataSetService.FactoryClass.FClass;
			return _result;
		}
		
		/// <summary>
		/// Re-sends the values kept in fields, so settings made before the service existed reach
		/// it.
		/// </summary>
		protected internal override void SetDataSetService(TDataSetService Value) {
			base.SetDataSetService(Value);
			FDataSetService = Value as TOraDataSetService;
			if (FDataSetService != null) {
				FDataSetService.SetProp(101, FKeySequence);
				FDataSetService.SetProp(102, FSequenceMode);
				FDataSetService.SetProp(1013, Options.ScrollableCursor);
			}
		}
		
		/// <summary>
		/// The command object is created with this dataset as its owner.
		/// </summary>
		protected internal override void CreateCommand() {
			TOraSQL Command_ = new TOraSQL(this);
			SetCommand(Command_);
		}
		
		protected internal override TDADataSetOptions CreateOptions() {
			TDADataSetOptions _result;
			TDADataSetOptions Options_;
			{Options_ = new TOraDataSetOptions(this);
			_result = Options_;
			return _result;}
		}
		
		protected internal override TDAEncryption CreateEncryption() {
			TDAEncryption _result;
			TDAEncryption Encryption_;
			{Encryption_ = new TOraEncryption(this);
			_result = Encryption_;
			return _result;}
		}
		
		/// <summary>
		/// Resolves the connection in this order: the assigned Connection, else the shared default
		/// session when Ora.UseDefSession is set, else null.
		/// </summary>
		protected internal override TCustomDAConnection UsedConnection() {
			TCustomDAConnection _result;
			if (Connection != null)
				_result = Connection;
			else
				if (Ora.UseDefSession)
				_result = Ora.DefSession;
			else
				_result = null;
			
			return _result;
		}
		
		protected internal override void CheckInactive() {
			base.CheckInactive();
		}
		
		protected internal override void OpenCursor(bool InfoQuery) {
			base.OpenCursor(InfoQuery);
		}
		
		/// <summary>
		/// Marks the field definitions as not updated after closing, so they are read again on the
		/// next open.
		/// </summary>
		protected internal override void CloseCursor() {
			base.CloseCursor();
			FieldDefs.Updated = false;
		}
		
		/// <summary>
		/// Re-raises Oracle errors as new EOraError instances. For code 24344, the session's
		/// compilation error text for FinalSQL is appended to the message.
		/// </summary>
		protected internal override void InternalExecute() {
			try {
				base.InternalExecute();
			}
			catch (EOraError E) {
				if (E.ErrorCode == 24344)
					throw new EOraError(E.ErrorCode, E.Message + (UsedConnection() as TOraSession).GetCompilationError(FinalSQL), 
						E.Component);
				else
					throw new EOraError(E.ErrorCode, E.Message, E.Component);
			}
		}
		
		/// <summary>
		/// When either the field or its definition uses an Oracle-specific type code (100 to 108),
		/// the two types must match exactly. Otherwise a field type mismatch error names both field
		/// classes; for example, a field of code 102 against a definition of code 105 fails. All
		/// other pairs go to the base check.
		/// </summary>
		protected internal override void CheckFieldCompatibility(TField Field, TFieldDef FieldDef) {
			bool NeedCheck;
			TFieldDesc FDesc;
			NeedCheck = false;
			if (((int)Field.DataType >= FirstOraFieldType) && ((int)Field.DataType <= LastOraFieldType))
				NeedCheck = true;
			if (((int)FieldDef.DataType >= FirstOraFieldType) && ((int)FieldDef.DataType <= LastOraFieldType))
				NeedCheck = true;
			if (NeedCheck) {
				if (Field.DataType != FieldDef.DataType) {
					// FieldNo is 1-based and the Fields list is 0-based. The descriptor's data
					// type helps choose the field class names shown in the message.
					FDesc = Data.Fields[FieldDef.FieldNo - 1];
					Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.DBConsts), "Borland.Vcl.DBConsts:SFieldTypeMismatch"), new object [] {Field.DisplayName, TField.ClassName(Ora.GetODACFieldClass(Field.DataType, FDesc.DataType)), TField.ClassName(Ora.GetODACFieldClass(FieldDef.DataType, FDesc.DataType))}, this);
				}
			}
			else
				base.CheckFieldCompatibility(Field, FieldDef);
		}
		
		/// <summary>
		/// After the base open, sends deParentScroll to each active nested dataset so it can react
		/// to the master's current row.
		/// </summary>
		protected internal override void DoAfterOpen() {
			int i;
			TDataSet ds;
			base.DoAfterOpen();
			{
				int _stop = NestedDataSets.Count - 1;
				for (i = 0; i <= _stop; i++) {
					ds = NestedDataSets[i] as TDataSet;
					if (ds.Active)
						ds.DataEvent(Borland.Vcl.TDataEvent.deParentScroll, null);
				}
			}
		}
		
		/// <summary>
		/// After a canceled fetch, the record buffers are resynchronized unless auto close is on.
		/// The flag is cleared before the base handlers run.
		/// </summary>
		protected internal override void DoAfterScroll() {
			if (FFetchCanceled) {
				if (!Options.FAutoClose)
					Resync(default(TResyncMode));
				FFetchCanceled = false;
			}
			base.DoAfterScroll();
		}
		
		/// <summary>
		/// This dataset always asks for the complex field-definition update.
		/// </summary>
		protected internal override bool NeedComplexUpdateFieldDefList() {
			bool _result;
			_result = true;
			return _result;
		}
		
		/// <summary>
		/// For old values of timestamp, interval and number fields, the raw OldValue is passed to
		/// the parameter unchanged. A memo whose descriptor has a string or wide-string subtype is
		/// bound as ftString or ftWideString, with its descriptor's type details. Every other case
		/// uses the base assignment.
		/// </summary>
		protected internal override void AssignFieldValue(TDAParam Param, TField Field, bool Old) {
			TFieldDesc FDesc;
			TFieldType FieldType = Field.DataType;
			if (Old) {
				if ((FieldType == TFieldType.ftTimeStamp) || (FieldType == ftOraTimeStamp) || (FieldType == ftOraTimeStampTZ) || (FieldType == ftOraTimeStampLTZ) || (FieldType == ftOraIntervalYM)
					|| (FieldType == ftOraIntervalDS) || (FieldType == ftOraNumber)) {
					Param.AssignFieldValue(Field, Field.OldValue);
					return;
				}
			}
			if (FieldType == TFieldType.ftMemo) {
				FDesc = (Field.DataSet as TCustomDADataSet).GetFieldDesc(Field);
				if ((FDesc != null) && (FDesc.SubDataType == dtString)) {
					Param.DataType = TFieldType.ftString;
					Param.AsString = Field.AsString;
					AssignFieldType(Param, FDesc);
					return;
				}
				if ((FDesc != null) && (FDesc.SubDataType == dtWideString)) {
					Param.DataType = TFieldType.ftWideString;
					Param.AsString = Field.AsString;
					AssignFieldType(Param, FDesc);
					return;
				}
			}
			base.AssignFieldValue(Param, Field, Old);
		}
		
		/// <summary>
		/// SQL timestamp fields are read straight from the old or new record buffer as a variant. A
		/// missing buffer or a null value clears the parameter, so an absent record binds NULL.
		/// </summary>
		protected internal override void AssignFieldValue(TDAParam Param, TFieldDesc FieldDesc, bool Old) {
			IntPtr Buffer;
			object V;
			if (FieldDesc.DataType == dtSQLTimeStamp) {
				AssignFieldType(Param, FieldDesc);
				if (Old)
					Buffer = GetOldRecBuf();
				else
					Buffer = GetNewRecBuf();
				
				if (Buffer != IntPtr.Zero)
					Data.GetFieldAsVariant(FieldDesc, Buffer, out V);
				else
					V = Variants.Null();
				
				if (Variants.VarIsNull(V))
					Param.Clear();
				else
					Param.Value = V;
			}
			else
				base.AssignFieldValue(Param, FieldDesc, Old);
		}
		
		/// <summary>
		/// After the base copy, also carries NonBlocking and CheckMode across when the target is
		/// another TOraDataSet.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest) {
			base.AssignTo(Dest);
			if ((Dest) is TOraDataSet) {
				((TOraDataSet)Dest).NonBlocking = NonBlocking;
				((TOraDataSet)Dest).CheckMode = CheckMode;
			}
		}
		
		/// <summary>
		/// Decides whether a detail dataset must refresh because a master value bound to Param
		/// changed. It also copies the new value into the parameter object, so the next call
		/// compares against it. A null field value returns true only if the parameter was non-null,
		/// then marks the parameter null. Otherwise the result is true when exactly one side is
		/// null, or when both are set and compare unequal. For example, a null parameter against
		/// field value 5 returns true and leaves 5 in the parameter.
		/// </summary>
		protected internal override bool NeedDetailRefresh(TDAParam Param, TSharedObject FieldValue) {
			bool _result;
			InternalTimeStamp TimeStampValue;
			InternalInterval IntervalValue;
			InternalOraNumber NumberValue;
			TFieldType ParamType = Param.DataType;
			if ((ParamType == ftOraTimeStamp) || (ParamType == ftOraTimeStampTZ) || (ParamType == ftOraTimeStampLTZ)) {
				TimeStampValue = (Param as TOraParam).ParamObject as InternalTimeStamp;
				if (FieldValue == null) {
					_result = !TimeStampValue.IsNull;
					TimeStampValue.IsNull = true;
				}
				else {
					{InternalTimeStamp FieldTS = FieldValue as InternalTimeStamp;
					_result = TimeStampValue.IsNull ^ FieldTS.IsNull;
					if ((!_result) && !TimeStampValue.IsNull && !FieldTS.IsNull)
						_result = TimeStampValue.Compare(FieldTS) != 0;
					FieldTS.AssignTo(TimeStampValue);
					}
				}
			}
			else
				if ((ParamType == ftOraIntervalYM) || (ParamType == ftOraIntervalDS)) {
				IntervalValue = (Param as TOraParam).ParamObject as InternalInterval;
				if (FieldValue == null) {
					_result = !IntervalValue.IsNull;
					IntervalValue.IsNull = true;
				}
				else {
					{InternalInterval FieldInterval = FieldValue as InternalInterval;
					_result = IntervalValue.IsNull ^ FieldInterval.IsNull;
					if ((!_result) && !IntervalValue.IsNull && !FieldInterval.IsNull)
						_result = IntervalValue.Compare(FieldInterval) != 0;
					FieldInterval.AssignTo(IntervalValue);
					}
				}
			}
			else
				if (ParamType == ftOraNumber) {
				NumberValue = (Param as TOraParam).ParamObject as InternalOraNumber;
				if (FieldValue == null) {
					_result = !NumberValue.IsNull;
					NumberValue.IsNull = true;
				}
				else {
					{InternalOraNumber FieldNumber = FieldValue as InternalOraNumber;
					_result = NumberValue.IsNull ^ FieldNumber.IsNull;
					if ((!_result) && !NumberValue.IsNull && !FieldNumber.IsNull)
						_result = FieldNumber.Compare(NumberValue) != 0;
					FieldNumber.AssignTo(NumberValue);
					}
				}
			}
			else
				_result = base.NeedDetailRefresh(Param, FieldValue);
			return _result;
		}
		
		/// <summary>
		/// Converts a variant into an unmanaged buffer for a field descriptor and reports the
		/// buffer's type, which can differ from the field's type. Buffers come from AllocHGlobal.
		/// ValuePtr stays zero for empty or null values, and the type then stays the field's type.
		/// </summary>
		protected internal override void CopyFieldValue([In] [Borland.Vcl.Variant] object Value, out IntPtr ValuePtr, out int ValueType, TFieldDesc FieldDesc, [DefaultParameterValue(true)] bool UseFieldType) {
			VariantValue ValueField = new VariantValue();
			ValueField.Value = Value;
			ValuePtr = IntPtr.Zero;
			ValueType = FieldDesc.DataType;
			switch (ValueType) {
				// Timestamp types accept a date, written as an 8-byte OLE Automation double and
				// tagged dtDateTime, or a string. Any other variant type raises EConvertError.
				case dtSQLTimeStamp: 	case dtTimeStamp: 	case dtTimeStampTZ: 	case dtTimeStampLTZ: 
					switch (Variants.VarType(ValueField.Value)) {
						case Variants.varEmpty: 	case Variants.varNull: 
							ValuePtr = IntPtr.Zero;
							break;
						case Variants.varDate: 
							ValuePtr = Marshal.AllocHGlobal(8);
							Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDateTime(ValueField.Value).ToOADate()));
							ValueType = dtDateTime;
							break;
						default: 
							if (Variants.VarIsStr(ValueField.Value))
								AssignString(ref ValueType, ref ValuePtr, ref ValueField);
							else
								throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
							break;
					}
					break;
				// Interval types accept only strings, which are passed on as text. Empty or null
				// gives a zero pointer.
				case dtIntervalYM: 	case dtIntervalDS: 
					switch (Variants.VarType(ValueField.Value)) {
						case Variants.varEmpty: 	case Variants.varNull: 
							ValuePtr = IntPtr.Zero;
							break;
						default: 
							if (Variants.VarIsStr(ValueField.Value))
								AssignString(ref ValueType, ref ValuePtr, ref ValueField);
							else
								throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
							break;
					}
					break;
				// Small integer kinds become a 4-byte dtInteger, and single, double and currency
				// become an 8-byte double tagged dtFloat. For example, a byte variant holding 7
				// yields a 4-byte buffer holding 7. Strings go through AssignString.
				case dtNumber: 
					switch (Variants.VarType(ValueField.Value)) {
						case Variants.varEmpty: 	case Variants.varNull: 
							ValuePtr = IntPtr.Zero;
							break;
						case Variants.varSmallint: 	case Variants.varInteger: 	case Variants.varByte: 	case Variants.varWord: 
							ValuePtr = Marshal.AllocHGlobal(4);
							Marshal.WriteInt32(ValuePtr, Convert.ToInt32(ValueField.Value));
							ValueType = dtInteger;
							break;
						case Variants.varSingle: 	case Variants.varDouble: 	case Variants.varCurrency: 
							ValuePtr = Marshal.AllocHGlobal(8);
							Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(ValueField.Value)));
							ValueType = dtFloat;
							break;
						default: 
							if (Variants.VarIsStr(ValueField.Value))
								AssignString(ref ValueType, ref ValuePtr, ref ValueField);
							else
								throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
							break;
					}
					break;
				// Every other field type uses the base conversion, which fills both out values
				// itself.
				default: 
					base.CopyFieldValue(ValueField.Value, out ValuePtr, out ValueType, FieldDesc, UseFieldType);
					return;
			}
		}
		
		/// <summary>
		/// Re-raises Oracle errors from opening as a new EOraError with the same code, message and
		/// component.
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
		/// Clause editing of the SQL text is delegated to the Ora helper functions, as are the
		/// three overrides that follow.
		/// </summary>
		protected internal override string SQLAddWhere(string SQLText, string Condition) {
			string _result;
			_result = Ora.AddWhere(SQLText, Condition);
			return _result;
		}
		
		protected internal override string SQLDeleteWhere(string SQLText) {
			string _result;
			_result = Ora.DeleteWhere(SQLText);
			return _result;
		}
		
		protected internal override string SQLSetOrderBy(string SQLText, string Fields) {
			string _result;
			_result = Ora.SetOrderBy(SQLText, Fields);
			return _result;
		}
		
		protected internal override string SQLGetOrderBy(string SQLText) {
			string _result;
			_result = Ora.GetOrderBy(SQLText);
			return _result;
		}
		
		protected internal void SetModified(bool Value) {
			base.SetModified(Value);
		}
		
		protected internal bool GetActiveRecBuf(ref IntPtr RecBuf) {
			bool _result;
			_result = base.GetActiveRecBuf(out RecBuf);
			return _result;
		}
		
		/// <summary>
		/// Gives code outside the class hierarchy access to the underlying record data.
		/// </summary>
		protected internal TData GetData() {
			TData _result;
			_result = Data;
			return _result;
		}
		
		/// <summary>
		/// Applies a batch of change notifications to the cached rows. A full Refresh happens when
		/// a changed table is not the table updates are posted to, when no identity field exists,
		/// or when a change covers all rows. Otherwise each row change is applied locally by ROWID.
		/// </summary>
		unsafe protected internal void ReflectChanges(TTableChanges TableChanges) {
			int j;
			int k;
			IntPtr V;
			string TableName;
			TRowChange Change;
			TTableChange TableChange = null;
            {
                // Each table in TablesInfo is matched by its schema-qualified name. A match on a
                // table other than the updating one, or any match without an identity field,
                // triggers Refresh and ends the method.
                int _stop = TablesInfo.Count - 1;
                for (k = 0; k <= _stop; k++) {
                    TableName = GetFullTableName(this, TablesInfo[k].TableName);
                    {
                        int _stop_1 = TableChanges.Count - 1;
                        for (j = 0; j <= _stop_1; j++) {
                            if (TableChanges[j].TableName == TableName) {
                                if ((FDataSetService.IdentityField == null) || (k != FDataSetService.UpdatingTableInfoIdx)) {
                                    Refresh();
                                    return;
                                }
                                else {
                                    TableChange = TableChanges[j];
                                    // Only the first matching change for the updating table is
                                    // kept. Later tables are still checked and can still force a
                                    // Refresh.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (TableChange != null) {
                // With cnoAllRows set, no per-row list is used and the whole dataset is refreshed.
                if (((int)TableChange.Operations & cnoAllRows) != 0)
                    Refresh();
                else {
                    TDataSetState State_;
                    TRowChanges RowChanges_;
                    PRecBookmark Bookmark;
                    bool Located;
                    State_ = State;
                    // A pending edit or insert is canceled before any rows are located or changed.
                    if ((State_ == TDataSetState.dsEdit) || (State_ == TDataSetState.dsInsert)) 
                        Cancel();

                    RowChanges_ = TableChange.RowChanges;
                    Bookmark = Marshal.AllocHGlobal(sizeof(TRecBookmark));
                    try
                    {
                        // Saves the current position so it can be restored after each changed row
                        // has been located.
                        Data.GetBookmark(Bookmark);
                        int _stop_2 = RowChanges_.Count - 1;
                        for (j = 0; j <= _stop_2; j++) {
                            Change = RowChanges_[j];
                            // Rows are found by ROWID. Operation bits are tested in the order
                            // delete, insert, update, so a mask with several bits is handled by
                            // the first match only.
                            Located = LocateRecord("ROWID", Change.RowId, default(TLocateExOptions), false);
                            if (((int)Change.Operations & cnoDelete) != 0) {
                                // Only unmodified cached rows are removed or refreshed, so rows
                                // with local pending changes are left as they are.
                                if (Located && (((TMemData)FIRecordSet).GetUpdateStatus() == Borland.Vcl.TUpdateStatus.usUnmodified))
                                    FIRecordSet.RemoveRecord();
                            }
                            else
                                if (((int)Change.Operations & cnoInsert) != 0) {
                                // A new row that is not in the cache is appended with only its
                                // identity field set to the ROWID. After a resync, it is refreshed
                                // through the updater to fill its other columns.
                                if (!Located) {
                                    FIRecordSet.SetToEnd();
                                    V = AllocRecordBuffer();
                                    try
                                    {
                                        InitRecord(V);
                                        FIRecordSet.PutFieldAsVariant(FDataSetService.IdentityField, V, Change.RowId, false);
                                        FIRecordSet.AddRecord(V);
                                    }
                                    finally
                                    {
                                        // The temporary record buffer is freed even if adding the
                                        // record fails.
                                        Marshal.FreeHGlobal(V);
                                    }
                                    Resync(default(TResyncMode));
                                    (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
                                }
                                else
                                    if (((TMemData)FIRecordSet).GetUpdateStatus() == Borland.Vcl.TUpdateStatus.usUnmodified)
                                    (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
                            }
                            else
                                 if ((((int)Change.Operations & cnoUpdate) != 0) && Located && 
                                    (((TMemData)FIRecordSet).GetUpdateStatus() == Borland.Vcl.TUpdateStatus.usUnmodified))
                                (FDataSetService.Updater as TOraDataSetUpdater).PerformRefreshRecord();
                        }
                        
                        // Restores the saved position unless the cache is empty (both Eof and
                        // Bof), then resyncs the visible records.
                        if (!Data.Eof || !Data.Bof)
                            Data.SetToBookmark(Bookmark);
                        Resync(default(TResyncMode));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal((IntPtr)Bookmark);
                    }
                }
            }
		}
		
		protected internal TOraUpdateSQL GetUpdateObject() {
			TOraUpdateSQL _result;
			_result = base.UpdateObject as TOraUpdateSQL;
			return _result;
		}
		
		protected internal void SetUpdateObject(TOraUpdateSQL Value) {
			base.UpdateObject = Value;
		}
		
		/// <summary>
		/// Defaults are no check mode, sequence mode smPost, and TOraNestedTable as the class for
		/// nested datasets.
		/// </summary>
		public TOraDataSet(Component Owner) : base(Owner) {
			CheckMode = Devart.Dac.TCheckMode.cmNone;
			FSequenceMode = TSequenceMode.smPost;
			NestedDataSetClass = TOraNestedTable.FactoryClass.FClass;
		}

		/// <summary>
		/// Removes the dataset from its notification's list before disposal. Disposed_ makes
		/// repeated calls do nothing.
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				if (FChangeNotification != null)
					FChangeNotification.FDatasets.Remove(this);
				
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Alias of Execute.
		/// </summary>
		public void ExecSQL() {
			Execute();
		}
		
		/// <summary>
		/// A dataset that is still executing never counts as fetched, even if the base class says
		/// otherwise.
		/// </summary>
		public override bool Fetched() {
			bool _result;
			_result = ((!Executing()) && base.Fetched());
			return _result;
		}
		
		/// <summary>
		/// The offset is read from command property 1004, and is 0 without a command. GetErrorPos
		/// turns it into a row and column.
		/// </summary>
		public int ErrorOffset() {
			int _result;
			object P;
			if (FICommand != null) {
				{P = null;
				FICommand.GetProp(1004, out P);
				_result = Convert.ToInt32(P);
				return _result;}
			}
			else
				_result = 0;
			return _result;
		}
		
		/// <summary>
		/// Converts ErrorOffset into a 1-based row and column of FinalSQL by counting line breaks
		/// before the offset; CR LF counts as a single break. For example, with the text SELECT,
		/// then CR LF, then X, offset 8 stops at X and gives row 2, column 1. An offset of 0 or
		/// less yields 0, 0. The scan also stops at a NUL character or at the end of the text.
		/// </summary>
		public void GetErrorPos(ref int Row, ref int Col) {
			int i;
			int j;
			int c;
			string C;
			C = FinalSQL;
			c = 1;
			j = c;
			i = ErrorOffset();
			if (i > 0) {
				Row = 1;
				while ((j - 1 < i) && (j - 1 < C.Length) && (C[j-1] != (char)(0))) {
					if ((C[j-1] == '\x000D') || (C[j-1] == '\x000A')) {
						if ((C[j-1] == '\x000D') && (j + 1 - 1 < C.Length) && (C[j + 1 - 1] == '\x000A'))
							j = j + 2;
						else
							j++;
						Row = Row + 1;
						c = j;
					}
					else
						j++;
				}
				Col = j - c + 1;
			}
			else {
				Row = 0;
				Col = 0;
			}
		}
		
		/// <summary>
		/// Encodes the overload number into the name; for example, P with overload 2 becomes P:2,
		/// and 0 is used when no overload is given.
		/// </summary>
		public void CreateProcCall(string Name, [DefaultParameterValue(0)] int Overload) {
			InternalCreateProcCall(Name + ":" + SysUtils.IntToStr(Overload), true, false);
		}
		
		/// <summary>
		/// Lists the columns of each primary or unique key of TableName, one semicolon-joined entry
		/// per constraint, in constraint-name order. The entries are added to List, and the method
		/// returns List's first item, or null when List ends up empty. For example, constraints
		/// A_PK (ID) and B_UK (CODE, REGION) give the entries ID and CODE;REGION, and the method
		/// returns ID. If the caller's List already held items, its existing first item is
		/// returned. A null List is replaced by a temporary list that is freed before returning.
		/// </summary>
		public string GetKeyList(string TableName, Borland.Vcl.TStrings List) {
			string _result = default(string);
			TOCIRecordSet nt;
			TCRCommand Command;
			TOraParamDesc Param;
			TOCIConnection OCIConnection;
			bool Destroy;
			string FieldName;
			string Key;
			string OldKey;
			string Names;
			IntPtr RecBuf;
			IntPtr FieldBuf;
			bool Nulls;
			object UseUnicode;
			string DBLink;
			string Schema;
			TExtTableInfo TableInfo = default(TExtTableInfo);
			// Paired with EndConnection in the outer finally block.
			BeginConnection(true);
            Destroy = List == null;
			if (Destroy)
				List = new TStringList();

            Key = "";
			OldKey = "";
			Names = "";
			Schema = "";
			
			// A separate low-level record set on the same connection runs the dictionary query, so
			// this dataset's own cursor is not moved.
			nt = new TOCIRecordSet();
			try
            {
			    OCIConnection = TOraUtils.GetIConnection(TOraUtils.FactoryClass.FClass, UsedConnection() as TOraSession);
			    // The connection property read into UseUnicode decides, further down, whether
			    // fetched names are read as ANSI or UTF-16 strings.
			    OCIConnection.GetProp(1023, out UseUnicode);
                nt.SetConnection(OCIConnection);
                nt.Component = FIRecordSet.Component;

                // An explicit schema is used when given. Without one, a table reached over a
                // database link takes the schema found through that link; otherwise the
                // connection's cached schema is used.
                FICommand.SQLInfo.SplitObjectName(TableName, ref TableInfo);
			    TableName = OCISQLInfo.NormalizeName(TableInfo.Table, false, false);
			    DBLink = OCISQLInfo.NormalizeName(TableInfo.DBLink, false, false);
			    if (string.IsNullOrEmpty(TableInfo.Schema)) {
				    if (!string.IsNullOrEmpty(DBLink)) {
					    GetDBLinkSchema(this, OCIConnection, ref TableInfo);
					    Schema = OCISQLInfo.NormalizeName(TableInfo.Schema, false, false);
				    }
				    else
					    Schema = OCISQLInfo.NormalizeName(OCIConnection.GetCachedSchema(), false, false);
			    }
			    else
				    Schema = OCISQLInfo.NormalizeName(TableInfo.Schema, false, false);
			
            // Both dictionary views are read through the same link suffix when a link is given.
            // Ordering by constraint name and then column position keeps each key's columns
            // together and in key order, which the grouping loop relies on.
            nt.SetSQL("SELECT\r\n  Column_Name Col, Con.Constraint_Name Con\r\nFROM\r\n  sys.All_Constraints" + GetDBLinkSuffix(DBLink) + " Con, sys.All_Cons_Columns" + GetDBLinkSuffix(DBLink) + " Col\r\n" + 
                "WHERE\r\n" + 
                "  Con.Owner = :Owner and\r\n" + 
                "  Col.Owner = :Owner and\r\n" + 
                "  Con.Table_Name = :Name and\r\n" + 
                "  Col.Table_Name = :Name and\r\n" + 
                "  Con.Constraint_Type in ('P', 'U') and\r\n" + 
                "  Con.Constraint_Name = Col.Constraint_Name\r\n" + 
                "ORDER BY\r\n" + 
                "  Con.Constraint_Name,Col.Position");
			
			    Command = nt.GetCommand();
			    // Parameters are bound by name, with sizes taken from the string lengths; a null
			    // string gives size 0.
			    Param = Command.AddParam() as TOraParamDesc;
			    Param.SetName("Name");
			    Param.SetDataType(dtString);
			    Param.SetParamType(Devart.Dac.TParamDirection.pdInput);
			    Param.SetSize(TableName == null ? 0 : TableName.Length);
			    Param.SetItemAsVariant(1, TableName);
			
			    Param = Command.AddParam() as TOraParamDesc;
			    Param.SetName("Owner");
			    Param.SetDataType(dtString);
			    Param.SetParamType(Devart.Dac.TParamDirection.pdInput);
			    Param.SetSize(Schema == null ? 0 : Schema.Length);
			    Param.SetItemAsVariant(1, Schema);

			    nt.Open();

                nt.AllocRecBuf(out RecBuf);
                // Each column value is copied into this 4000-byte buffer and read back as a
                // null-terminated string.
                FieldBuf = Marshal.AllocHGlobal(4000);
                try
                {
                    while(true)
                    {
                        nt.GetNextRecord(RecBuf);
                        if (nt.Eof)
                            break;

                        nt.GetField(nt.Fields[0], RecBuf, FieldBuf, false, out Nulls);
                        // Rows with a null column name or a null constraint name are skipped.
                        if (!Nulls)
                        {
                            if (!Convert.ToBoolean(UseUnicode))
                                FieldName = Marshal.PtrToStringAnsi(FieldBuf);
                            else
                                FieldName = Marshal.PtrToStringUni(FieldBuf);

                            nt.GetField(nt.Fields[1], RecBuf, FieldBuf, false, out Nulls);
                            if (!Nulls)
                            {
                                if (!Convert.ToBoolean(UseUnicode))
                                    Key = Marshal.PtrToStringAnsi(FieldBuf);
                                else
                                    Key = Marshal.PtrToStringUni(FieldBuf);

                                // A new constraint name closes the previous group. For example,
                                // the rows (ID, A_PK), (CODE, B_UK), (REGION, B_UK) close ID at
                                // CODE and leave CODE;REGION open.
                                if (Key != OldKey)
                                {
                                    OldKey = Key;
                                    if (Names != "")
                                    {
                                        List.Add(Names);
                                        Names = "";
                                    }
                                }

                                if (Names != "")
                                    Names += ";";
                                Names += FieldName;
                            }
                        }
                    }

                    // The last group is added after the loop, because no later row closes it.
                    if (Names != "")
                        List.Add(Names);

                    if (List.Count > 0)
                        _result = List[0];
                }
                finally
                {
                    // The buffers and the query record set are released even when fetching fails.
                    Marshal.FreeHGlobal(RecBuf);
                    Marshal.FreeHGlobal(FieldBuf);
                    nt.Close();
                }
			}
			finally
			{
				nt.Free();

				if (Destroy)
					List.Free();

				EndConnection();
			}
			return _result;
		}
		
		/// <summary>
		/// Typed versions that return a TOraParam from the Oracle parameter collection.
		/// </summary>
		public new TOraParam FindParam([In] string Value) {
			TOraParam _result;
			_result = get_Params().FindParam(Value);
			return _result;
		}
		
		public TOraParam ParamByName([In] string Value) {
			TOraParam _result;
			_result = get_Params().ParamByName(Value);
			return _result;
		}
		
		/// <summary>
		/// BFILE fields get a dedicated file stream; every other field uses the base blob stream.
		/// </summary>
		public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode) {
			TStream _result;
			if (Field.DataType == ftBFile)
				_result = new TBFileStream(Field as TBlobField, Mode);
			else
				_result = base.CreateBlobStream(Field, Mode);
			return _result;
		}
		
		/// <summary>
		/// Returns the LOB object behind a LOB or file field of the active record, or null when
		/// there is no active record. A pointer-sized unmanaged slot, zeroed first, receives the
		/// field's handle from GetField, and that handle is then resolved to its managed target. A
		/// field of any other type raises a database error.
		/// </summary>
		public unsafe TOraLob GetLob([In] string FieldName) {
			TOraLob _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtOraBlob: 	case dtOraClob: 	case dtBFile: 	case dtCFile: 	case dtNClob: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedLobType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as TOraLob;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// Same pattern as GetLob, limited to BFILE and CFILE fields.
		/// </summary>
		public unsafe TOraFile GetFile([In] string FieldName) {
			TOraFile _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtBFile: 	case dtCFile: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedFileType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as TOraFile;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// Same pattern as GetLob, for object, reference, array and nested-table fields.
		/// </summary>
		public unsafe TOraNested GetObject([In] string FieldName) {
			TOraNested _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtObject: 	case dtReference: 	case dtArray: 	case dtTable: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedObjectType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as TOraNested;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// These three narrow GetObject's result and yield null when the field holds another kind
		/// of object.
		/// </summary>
		public TOraRef GetRef([In] string FieldName) {
			TOraRef _result;
			_result = GetObject(FieldName) as TOraRef;
			return _result;
		}
		
		public TOraArray GetArray([In] string FieldName) {
			TOraArray _result;
			_result = GetObject(FieldName) as TOraArray;
			return _result;
		}
		
		public TOraTable GetTable([In] string FieldName) {
			TOraTable _result;
			_result = GetObject(FieldName) as TOraTable;
			return _result;
		}
		
		/// <summary>
		/// Same pattern as GetLob, for the three timestamp kinds.
		/// </summary>
		public unsafe InternalTimeStamp GetTimeStamp([In] string FieldName) {
			InternalTimeStamp _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtTimeStamp: 	case dtTimeStampTZ: 	case dtTimeStampLTZ: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedTimeStampType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as InternalTimeStamp;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// Same pattern as GetLob, for year-to-month and day-to-second interval fields.
		/// </summary>
		public unsafe InternalInterval GetInterval([In] string FieldName) {
			InternalInterval _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtIntervalYM: 	case dtIntervalDS: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedIntervalType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as InternalInterval;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// Same pattern as GetLob, for Oracle number fields.
		/// </summary>
		public unsafe InternalOraNumber GetNumber([In] string FieldName) {
			InternalOraNumber _result;
			TFieldDesc FieldDesc;
			IntPtr Buffer;
			IntPtr Ptr;
			bool Nulls;
			Ptr = Marshal.AllocHGlobal(sizeof(System.IntPtr));
			Marshal.WriteIntPtr(Ptr, System.IntPtr.Zero);
			Buffer = IntPtr.Zero;
			try
			{
				if (GetActiveRecBuf(ref Buffer)) {
				    FieldDesc = Data.FieldByName(FieldName);
				    switch (FieldDesc.DataType) {
					    case dtNumber: 
					    	break;
					    default: 
						    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNeedNumberType"), null);
						    break;
				    }
				    Data.GetField(FieldDesc, Buffer, Ptr, false, out Nulls);
				    _result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as InternalOraNumber;
				}
				else
					_result = null;
			}
			finally
			{
			Marshal.FreeHGlobal(Ptr);
			}
			return _result;
		}
		
		/// <summary>
		/// Alias of GetLob.
		/// </summary>
		public TOraLob GetLobLocator([In] string FieldName) {
			TOraLob _result;
			_result = GetLob(FieldName);
			return _result;
		}
		
		/// <summary>
		/// Hides the base property with the Oracle-typed encryption object; the getter yields null
		/// when the object is of another type.
		/// </summary>
		[BrowsableAttribute(false)]
		public new TOraEncryption Encryption {
			get { return GetEncryption(); }
			set { SetEncryption(value); }
		}
		
		/// <summary>
		/// Setting Session also retargets the change notification, as SetSession does.
		/// </summary>
		[BrowsableAttribute(false)]
		public new TOraSession Session {
			get { return GetSession(); }
			set { SetSession(value); }
		}
		
		public new TOraParams get_Params() {
			TOraParams _result;
			{_result = GetParams();
			return _result;}
		}
		
		public new void set_Params(TOraParams Value) {
			SetParams(Value);
		}
		
		public new bool stored_Params() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		/// <summary>
		/// The value is kept in a field so that a record set attached later receives it in
		/// SetIRecordSet.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool NonBlocking {
			get { return FNonBlocking; }
			set { SetNonBlocking(value); }
		}
		
		[BrowsableAttribute(false)]
		public int RowsProcessed {
			get { return GetRowsProcessed(); }
		}
		
		[BrowsableAttribute(false)]
		public new bool IsQuery {
			get { return GetIsQuery(); }
		}
		
		[BrowsableAttribute(false)]
		public bool IsPLSQL {
			get { return GetIsPLSQL(); }
		}
		
		[BrowsableAttribute(false)]
		public int SQLType {
			get { return GetSQLType(); }
		}
		
		[BrowsableAttribute(false)]
		public TOraNestedCursor Cursor {
			get { return GetCursor(); }
			set { SetCursor(value); }
		}
		
		/// <summary>
		/// Exposed through the Oracle enumeration; GetLockMode maps the two enumerations by
		/// ordinal.
		/// </summary>
		[BrowsableAttribute(false)]
		public TLockMode LockMode {
			get { return GetLockMode(); }
			set { SetLockMode(value); }
		}
		
		[BrowsableAttribute(false)]
		public new Devart.Dac.TCheckMode CheckMode {
			get { Devart.Dac.TCheckMode Mode; Mode = base.CheckMode; return Mode; }
			set { base.CheckMode = value; }
		}
		
		[BrowsableAttribute(false)]
		public TOraDataSetOptions Options {
			get { return GetOptions(); }
			set { SetOptions(value); }
		}
		
		[BrowsableAttribute(false)]
		public string KeySequence {
			get { return FKeySequence; }
			set { SetKeySequence(value); }
		}
		
		[BrowsableAttribute(false)]
		public TSequenceMode SequenceMode {
			get { return FSequenceMode; }
			set { SetSequenceMode(value); }
		}
		
		/// <summary>
		/// Setting this moves the dataset between notification lists; see SetChangeNotification.
		/// </summary>
		[BrowsableAttribute(false)]
		public TOraChangeNotification ChangeNotification {
			get { return FChangeNotification; }
			set { SetChangeNotification(value); }
		}
		
		/// <summary>
		/// The refresh mode is a view over RefreshOptions and holds no state of its own.
		/// </summary>
		public new TRefreshMode get_RefreshMode() {
			TRefreshMode _result;
			{_result = GetRefreshMode();
			return _result;}
		}
		
		public new void set_RefreshMode(TRefreshMode Value) {
			SetRefreshMode(Value);
		}
		
		public new bool stored_RefreshMode() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		public new bool get_StrictUpdate() {
			bool _result;
			{_result = GetStrictUpdate();
			return _result;}
		}
		
		public new void set_StrictUpdate(bool Value) {
			SetStrictUpdate(Value);
		}
		
		public new bool stored_StrictUpdate() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		public new bool get_LocalConstraints() {
			bool _result;
			bool BaseValue;
			{BaseValue = base.LocalConstraints;
			_result = BaseValue;
			return _result;}
		}
		
		public new void set_LocalConstraints(bool Value) {
			base.LocalConstraints = Value;
		}
		
		public new bool stored_LocalConstraints() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		public new bool get_ReturnParams() {
			bool _result;
			{_result = GetReturnParams();
			return _result;}
		}
		
		public new void set_ReturnParams(bool Value) {
			SetReturnParams(Value);
		}
		
		public new bool stored_ReturnParams() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		public new TOraDataSetOptionsDS get_OptionsDS() {
			TOraDataSetOptionsDS _result;
			{_result = GetOptionsDS();
			return _result;}
		}
		
		public new void set_OptionsDS(TOraDataSetOptionsDS Value) {
			SetOptionsDS(Value);
		}
		
		public new bool stored_OptionsDS() {
			bool _result;
			{_result = false;
			return _result;}
		}
		
		[BrowsableAttribute(false)]
		public new TOraUpdateSQL UpdateObject {
			get { return GetUpdateObject(); }
			set { SetUpdateObject(value); }
		}
		
		[BrowsableAttribute(false)]
		public new bool AutoCommit {
			get { bool BaseValue; BaseValue = base.AutoCommit; return BaseValue; }
			set { base.AutoCommit = value; }
		}
		
		[BrowsableAttribute(false)]
		public new bool FetchAll {
			get { bool BaseValue; BaseValue = base.FetchAll; return BaseValue; }
			set { base.FetchAll = value; }
		}
		
		[BrowsableAttribute(false)]
		public new string KeyFields {
			get { string BaseValue; BaseValue = base.KeyFields; return BaseValue; }
			[param: In]
			set { base.KeyFields = value; }
		}
		
		[BrowsableAttribute(false)]
		public new bool DMLRefresh {
			get { bool BaseValue; BaseValue = base.DMLRefresh; return BaseValue; }
			set { base.DMLRefresh = value; }
		}
		
		/// <summary>
		/// Runs the Ora unit's static constructor first, so shared members such as the default
		/// session used by UsedConnection are initialized.
		/// </summary>
		static TOraDataSet() {
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		
		/// <summary>
		/// Copies the variant's text as ANSI into a new unmanaged buffer one byte longer than the
		/// text, ends it with a zero byte and retypes it as dtString. For example, the string 12.5
		/// takes 5 bytes. The caller receives the buffer through ValuePtr.
		/// </summary>
		static void AssignString([In] ref int ValueType, [In] ref IntPtr ValuePtr, [In] ref VariantValue Value) {
			int Len;
			Borland.Delphi.AnsiString S = Variants.VarToStr(Value.Value);
			Len = Devart.Dac.Units.CRFunctions.LengthA(S);
			ValuePtr = Marshal.AllocHGlobal(Len + 1);
			Devart.Dac.Units.MemUtils.CopyBufferAnsi(S, ValuePtr, Len);
			Marshal.WriteByte(ValuePtr, Len, 0);
			ValueType = dtString;
		}
		
		/// <summary>
		/// Returns @ plus the link name, or null when there is no link, which concatenates as
		/// nothing.
		/// </summary>
		static string GetDBLinkSuffix(string DBLink) {
			string _result = default(string);
			if (!string.IsNullOrEmpty(DBLink)) {
				_result = "@" + DBLink;
				return _result;}
			return _result;
		}
		
		/// <summary>
		/// Finds the remote schema for a table reached over a database link by reading the link's
		/// stored user name. When the link stores none, or stores CURRENT_USER, it falls back to
		/// the connection's user name and, if that is empty, to the session user the server
		/// reports.
		/// </summary>
		static void GetDBLinkSchema([In] TOraDataSet Self, TOCIConnection OCIConnection, ref TExtTableInfo TableInfo) {
			TCustomDADataSet Select;
			Select = Self.UsedConnection().CreateDataSet();
			try
			{
				{Borland.Vcl.TStrings SQLLines = Select.SQL;
				// The decode in ORDER BY sorts a link owned by the current schema before a PUBLIC
				// link with the same name.
				SQLLines.Text = "SELECT username, db_link FROM sys.all_db_links\r\n" + " WHERE owner IN (:Owner, 'PUBLIC')\r\n" + " AND db_link = :DBLink\r\n" + " ORDER BY decode(owner, 'PUBLIC', 1, 0)";
				Select.Params.ParamByName("Owner").AsString = OCISQLInfo.NormalizeName(OCIConnection.GetCachedSchema(), false, false);
				Select.Params.ParamByName("DBLink").AsString = TableInfo.DBLink;
				Select.Open();
				// Moves to the first row for this link, which because of the ordering is the
				// schema's own link when both exist.
				Select.Locate("db_link", TableInfo.DBLink, default(TLocateOptions));

				// With no matching row the value is null and the schema becomes empty, which
				// triggers the user fallback below.
				TableInfo.Schema = Variants.VarToStr(Select.Fields[0].Value);
				Select.Close();
				if (!string.IsNullOrEmpty(TableInfo.DBLink)) {
					if (string.IsNullOrEmpty(TableInfo.Schema) || (TableInfo.Schema == "CURRENT_USER")) {
						{string User;
						User = Self.UsedConnection().Username;
						User = OCISQLInfo.NormalizeName(User, false, true);
						if (string.IsNullOrEmpty(User)) {
							Select.SQL.Text = "SELECT sys_context('USERENV', 'SESSION_USER') FROM dual";
							Select.Open();
							User = Variants.VarToStr(Select.Fields[0].Value);
							Select.Close();
						}
						TableInfo.Schema = User;}
					}
				}
				
				}
			}
			finally
			{
			Select.Free();
			}
		}
		
		/// <summary>
		/// Normalizes Name and, when it has no dot, prefixes the connection's cached schema. For
		/// example, EMP becomes S.EMP when the cached schema is S, while a name already holding a
		/// dot stays as normalized.
		/// </summary>
		static string GetFullTableName([In] TOraDataSet Self, [In] string Name) {
			string _result = default(string);
			_result = OCISQLInfo.NormalizeName(Name, false, false);
			if (Borland.Delphi.Units.System.Pos(".", _result) == 0) {
				_result = (Self.UsedConnection() as TOraSession).GetCachedSchema() + "." + _result;
				return _result;}
			return _result;
		}
		
		/// <summary>
		/// Builds an index definition from the record set's index fields, opening the dataset first
		/// if needed. For example, NAME ascending and AGE descending give Fields NAME;AGE and
		/// DescFields AGE. Returns null when there are no index fields or the joined field list is
		/// empty.
		/// </summary>
		static TIndexDef CreateIndexDef([In] TOraDataSet Self) {
			TIndexDef _result = default(TIndexDef);
			int j;
			string Field;
			string FieldNames;
			string DescFields;
			_result = null;
			if (!Self.Active)
				Self.Active = true;

			Self.Data.InitFields();
			if ((((TMemData)Self.Data).IndexFields != null ? ((TMemData)Self.Data).IndexFields.Length : 0) > 0) {
				_result = new TIndexDef(null);
				FieldNames = "";
				DescFields = "";
				{
					int _stop = (((TMemData)Self.Data).IndexFields != null ? ((TMemData)Self.Data).IndexFields.Length : 0) - 1;
					for (j = 0; j <= _stop; j++) {
						Field = ((TMemData)Self.Data).IndexFields[j].FieldDesc.Name;
						if (!string.IsNullOrEmpty(FieldNames))
							FieldNames = FieldNames + ";" + Field;
						else
							FieldNames = Field;
						
						if (((TMemData)Self.Data).IndexFields[j].DescendingOrder) {
							if (!string.IsNullOrEmpty(DescFields))
								DescFields = DescFields + ";" + Field;
							else
								DescFields = Field;
						}
					}
				}
				_result.Fields = FieldNames;
				_result.DescFields = DescFields;
				if (string.IsNullOrEmpty(_result.Fields)) {
					_result.Free();
					_result = null;
				}
			}
			
			return _result;
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class FactoryClass : TCustomDADataSet.FactoryClass {
			/// <summary>
			/// Registers TOraDataSet as the instance type and the base dataset factory as the
			/// parent.
			/// </summary>
			public FactoryClass() : base() {
				FInstanceTypeHandle = typeof(TOraDataSet).TypeHandle;
				FClassParent = Devart.Dac.TCustomDADataSet.FactoryClass.FClass;
			}
			
			/// <summary>
			/// Creates the single shared factory in FClass and forces TOraDataSet's static
			/// constructor, so the Ora unit is initialized before the first instance is built.
			/// </summary>
			static FactoryClass() {
				FClass = new TOraDataSet.FactoryClass();
				RuntimeHelpers.RunClassConstructor(typeof(TOraDataSet).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new dataset owned by Owner.
			/// </summary>
			public override object Create(Component Owner) {
				object _result;
				_result = new TOraDataSet(Owner);
				return _result;
			}
		}
	}
}
