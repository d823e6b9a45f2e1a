// Stand-in for the Delphi for .NET database unit Borland.Vcl.Db: TDataSet (record buffers, states,
// bookmarks, fields, field and index definitions, data links, filters and events), TField and its
// subclasses with their class references, TFieldDef(s), TIndexDef(s), TParams/TParam, TDataSource,
// TDataLink, EDatabaseError and the unit class Borland.Vcl.Units.Db. Only the members the converted
// code calls, written from its callers (004_Devart/src/Devart/Dac/TMemDataSet.cs drives TDataSet
// through the virtual Internal* methods, GetRecord and the field data methods).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TFieldType
    {
        ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate,
        ftTime, ftDateTime, ftBytes, ftVarBytes, ftAutoInc, ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle,
        ftDBaseOle, ftTypedBinary, ftCursor, ftFixedChar, ftWideString, ftLargeint, ftADT, ftArray, ftReference,
        ftDataSet, ftOraBlob, ftOraClob, ftVariant, ftInterface, ftIDispatch, ftGuid, ftTimeStamp, ftFMTBcd
    }

    public enum TBlobType
    {
        ftBlob = TFieldType.ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle, ftDBaseOle, ftTypedBinary,
        ftOraBlob = TFieldType.ftOraBlob, ftOraClob
    }

    public enum TDataSetState
    {
        dsInactive, dsBrowse, dsEdit, dsInsert, dsSetKey, dsCalcFields, dsFilter, dsNewValue, dsOldValue,
        dsCurValue, dsBlockRead, dsInternalCalc, dsOpening
    }

    public enum TDataEvent
    {
        deFieldChange, deRecordChange, deDataSetChange, deDataSetScroll, deLayoutChange, deUpdateRecord,
        deUpdateState, deCheckBrowseMode, dePropertyChange, deFieldListChange, deFocusControl, deParentScroll,
        deConnectChange, deReconcileError, deDisabledStateChange
    }

    public enum TFieldKind { fkData, fkCalculated, fkLookup, fkInternalCalc, fkAggregate }
    public enum TGetMode { gmCurrent, gmNext, gmPrior }
    public enum TGetResult { grOK, grBOF, grEOF, grError }
    public enum TBookmarkFlag { bfCurrent, bfBOF, bfEOF, bfInserted }
    public enum TUpdateStatus { usUnmodified, usModified, usInserted, usDeleted }
    public enum TUpdateAction { uaFail, uaAbort, uaSkip, uaRetry, uaApplied }
    public enum TUpdateKind { ukModify, ukInsert, ukDelete }
    public enum TBlobStreamMode { bmRead, bmWrite, bmReadWrite }
    public enum TParamType { ptUnknown, ptInput, ptOutput, ptInputOutput, ptResult }
    public enum TAutoRefreshFlag { arNone, arAutoInc, arDefault }

    [Flags] public enum TResyncMode { rmExact = 1, rmCenter = 2 }
    [Flags] public enum TFilterOptions { foCaseInsensitive = 1, foNoPartialCompare = 2 }
    [Flags] public enum TLocateOptions { loCaseInsensitive = 1, loPartialKey = 2 }
    [Flags] public enum TFieldAttributes { faHiddenCol = 1, faReadonly = 2, faRequired = 4, faLink = 8, faUnNamed = 16, faFixed = 32 }
    [Flags] public enum TIndexOptions { ixPrimary = 1, ixUnique = 2, ixDescending = 4, ixCaseInsensitive = 8, ixExpression = 16, ixNonMaintained = 32 }
    [Flags] public enum TUpdateRecordType { rtModified = 1, rtInserted = 2, rtDeleted = 4, rtUnmodified = 8 }

    public delegate void TDataSetNotifyEvent(TDataSet DataSet);
    public delegate void TFilterRecordEvent(TDataSet DataSet, ref bool Accept);
    public delegate void TFieldNotifyEvent(TField Sender);
    public delegate void TFieldGetTextEvent(TField Sender, ref string Text, bool DisplayText);
    public delegate void TFieldSetTextEvent(TField Sender, string Text);
    public delegate void TConnectChangeEvent(object Sender, bool Connecting);
    public delegate void TUpdateErrorEvent(TDataSet DataSet, EDatabaseError E, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);
    public delegate void TUpdateRecordEvent(TDataSet DataSet, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);

    /// <summary>Delphi EDatabaseError: the error of the database classes.</summary>
    public class EDatabaseError : Exception
    {
        public EDatabaseError() { }
        public EDatabaseError(string Message) : base(Message) { }
        public EDatabaseError(string Message, Exception Inner) : base(Message, Inner) { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class DatabaseErrorClassRef : DelphiClassRef
        {
            public static DatabaseErrorClassRef Prototype;
            public static DatabaseErrorClassRef Instance;

            static DatabaseErrorClassRef()
            {
                Prototype = Instance = new DatabaseErrorClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(EDatabaseError).TypeHandle);
            }

            public DatabaseErrorClassRef() { FInstanceTypeHandle = typeof(EDatabaseError).TypeHandle; }

            public virtual object CreateInstance(string Msg) { return CreateOf(Msg); }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class afu : DatabaseErrorClassRef
        {
            public static afu eho;
            public static afu euw;

            static afu() { eho = new afu(); }

            public virtual object __n44d8890f883820620ec58307() { return CreateOf(); }
            public virtual object __n44d8890f883820620ec58307(string message) { return CreateOf(message); }
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) { return CreateOf(message, innerException); }
        }
    }

    // ==================================================================== data sources and links

    /// <summary>Delphi TDataSource: connects a data set with the data links (controls, detail sets) that follow it.</summary>
    public class TDataSource : Component, IComponentEvents
    {
        private TDataSet FDataSet;
        private bool FEnabled = true;
        private bool FAutoEdit = true;
        private TDataSetState FState;
        internal readonly List<TDataLink> FDataLinks = new List<TDataLink>();

        public TNotifyEvent OnStateChange;
        public TNotifyEvent OnUpdateData;
        public TDataChangeEvent OnDataChange;

        public TDataSource(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TDataSet DataSet
        {
            get { return FDataSet; }
            set
            {
                if (value == FDataSet) return;
                if (value != null && value.IsLinkedTo(this))
                    Units.Db.DatabaseError(Units.DBConsts.SCircularDataLink, this);
                if (FDataSet != null) FDataSet.RemoveDataSource(this);
                if (value != null) value.AddDataSource(this);
            }
        }

        internal void SetDataSetField(TDataSet Value)
        {
            FDataSet = Value;
            NotifyDataLinks();
        }

        public bool Enabled
        {
            get { return FEnabled; }
            set
            {
                if (FEnabled == value) return;
                FEnabled = value;
                NotifyDataLinks();
            }
        }

        public bool AutoEdit { get { return FAutoEdit; } set { FAutoEdit = value; } }

        public TDataSetState State { get { return FState; } }

        /// <summary>Puts the data set in edit mode when AutoEdit allows it.</summary>
        public void Edit()
        {
            if (FAutoEdit && FDataSet != null && FState == TDataSetState.dsBrowse) FDataSet.Edit();
        }

        public bool IsLinkedTo(TDataSet DataSet)
        {
            TDataSource ds = this;
            while (ds != null && ds.FDataSet != null)
            {
                if (ds.FDataSet == DataSet) return true;
                ds = ds.FDataSet.DataSource;
            }
            return false;
        }

        private void NotifyDataLinks()
        {
            SetState(FDataSet != null && FEnabled ? FDataSet.State : TDataSetState.dsInactive);
            foreach (TDataLink l in FDataLinks.ToArray()) l.UpdateState();
        }

        private void SetState(TDataSetState Value)
        {
            if (FState == Value) return;
            FState = Value;
            if (OnStateChange != null) OnStateChange(this);
        }

        internal void DataEvent(TDataEvent Event, object Info)
        {
            if (Event == TDataEvent.deUpdateState)
                NotifyDataLinks();
            else if (FState != TDataSetState.dsInactive)
            {
                foreach (TDataLink l in FDataLinks.ToArray()) l.DataEvent(Event, Info);
                if (Event == TDataEvent.deUpdateRecord && OnUpdateData != null) OnUpdateData(this);
                if ((Event == TDataEvent.deFieldChange || Event == TDataEvent.deRecordChange || Event == TDataEvent.deDataSetChange
                     || Event == TDataEvent.deDataSetScroll || Event == TDataEvent.deLayoutChange) && OnDataChange != null)
                    OnDataChange(this, Event == TDataEvent.deFieldChange ? Info as TField : null);
            }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }

        void IComponentEvents.Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && AComponent == FDataSet) DataSet = null;
        }

        void IComponentEvents.SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) { }
        Component IComponentEvents.GetChildOwner() { return null; }
        Component IComponentEvents.GetChildParent() { return this; }
        void IComponentEvents.Loaded() { Loaded(); }
        void IComponentEvents.PaletteCreated() { }
        void IComponentEvents.ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentEvents.SetChildOrder(Component Child, int Order) { }
        void IComponentEvents.Updating() { TComponentHelper.Updating(this); }
        void IComponentEvents.Updated() { TComponentHelper.Updated(this); }
        void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentEvents.ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentEvents.ValidateInsert(Component AComponent) { }
        void IComponentEvents.WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }

        public void Free() { TObjectHelper.Free(this); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class DataSourceBaseClass : DelphiClassRef
        {
            public static DataSourceBaseClass eip;
            public static DataSourceBaseClass Instance;

            static DataSourceBaseClass()
            {
                eip = Instance = new DataSourceBaseClass();
                RuntimeHelpers.RunClassConstructor(typeof(TDataSource).TypeHandle);
            }

            public DataSourceBaseClass() { FInstanceTypeHandle = typeof(TDataSource).TypeHandle; }

            public virtual object CreateInstance(Component AOwner) { return CreateOf(AOwner); }
        }
    }

    public delegate void TDataChangeEvent(object Sender, TField Field);

    /// <summary>
    /// Delphi TDBBufferList: native (unmanaged) buffers handed out to data sets, such as bookmarks;
    /// it keeps each block it allocates until it is freed through it.
    /// </summary>
    public class TDBBufferList
    {
        private readonly HashSet<IntPtr> FBuffers = new HashSet<IntPtr>();

        /// <summary>A zero-filled native block of Size bytes.</summary>
        public IntPtr AllocHGlobal(int Size)
        {
            if (Size < 1) Size = 1;
            IntPtr p = Marshal.AllocHGlobal(Size);
            for (int i = 0; i < Size; i++) Marshal.WriteByte(p, i, 0);
            lock (FBuffers) FBuffers.Add(p);
            return p;
        }

        /// <summary>Frees a block allocated by AllocHGlobal; other pointers (and Zero) are left alone.</summary>
        public void FreeHGlobal(IntPtr Buffer)
        {
            lock (FBuffers)
                if (!FBuffers.Remove(Buffer)) return;
            Marshal.FreeHGlobal(Buffer);
        }
    }

    /// <summary>
    /// Delphi TDataLink: follows a data source. The data set's events arrive in DataEvent and are
    /// turned into calls of the virtual methods (ActiveChanged, RecordChanged, DataSetChanged ...).
    /// </summary>
    public class TDataLink
    {
        private TDataSource FDataSource;
        private bool FActive;
        private bool FEditing;
        private bool FReadOnly;
        private int FBufferCount = 1;
        private int FUpdating;

        public TDataLink() { }

        public TDataSource DataSource
        {
            get { return FDataSource; }
            set
            {
                if (value == FDataSource) return;
                if (FDataSource != null) FDataSource.FDataLinks.Remove(this);
                FDataSource = value;
                if (value != null) value.FDataLinks.Add(this);
                UpdateState();
            }
        }

        public TDataSet DataSet { get { return FDataSource == null ? null : FDataSource.DataSet; } }
        public bool Active { get { return FActive; } }
        public bool Editing { get { return FEditing; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; UpdateState(); } }
        /// <summary>
        /// Setting this only stores the number. RecordCount is capped by it, but the data set's
        /// window keeps the size given by SetBufferCount. In the VCL, the setter makes the data set
        /// grow its buffer count to the largest count among its links and moves the link's window.
        /// </summary>
        public int BufferCount { get { return FBufferCount; } set { FBufferCount = value; } }
        public bool DataSourceFixed { get; set; }
        public int RecordCount { get { return DataSet == null ? 0 : Math.Min(DataSet.FRecordCount, FBufferCount); } }

        /// <summary>
        /// The value is the data set's active slot as it stands, with no offset and no setter. The
        /// VCL's TDataLink keeps its own first record inside the data set's window, returns the
        /// active record relative to that first record, and allows it to be set.
        /// </summary>
        public int ActiveRecord
        {
            get { return DataSet == null ? 0 : DataSet.FActiveRecord; }
        }

        internal void UpdateState()
        {
            bool active = FDataSource != null && FDataSource.State != TDataSetState.dsInactive;
            if (active != FActive)
            {
                FActive = active;
                ActiveChanged();
            }
            bool editing = active && !FReadOnly && (FDataSource.State == TDataSetState.dsEdit || FDataSource.State == TDataSetState.dsInsert
                || FDataSource.State == TDataSetState.dsSetKey);
            if (editing != FEditing)
            {
                FEditing = editing;
                EditingChanged();
            }
        }

        /// <summary>Turns a data set event into the link's notifications.</summary>
        protected internal virtual void DataEvent(TDataEvent Event, object Info)
        {
            switch (Event)
            {
                case TDataEvent.deFieldChange:
                case TDataEvent.deRecordChange:
                    if (FUpdating == 0) RecordChanged(Info as TField);
                    break;
                case TDataEvent.deDataSetChange:
                    DataSetChanged();
                    break;
                case TDataEvent.deDataSetScroll:
                    DataSetScrolled(Info is int ? (int)Info : 0);
                    break;
                case TDataEvent.deLayoutChange:
                    LayoutChanged();
                    break;
                case TDataEvent.deUpdateRecord:
                    UpdateRecord();
                    break;
                case TDataEvent.deCheckBrowseMode:
                    CheckBrowseMode();
                    break;
                case TDataEvent.deFocusControl:
                    TField f = Info as TField;
                    FocusControl(ref f);
                    break;
            }
        }

        protected internal virtual void ActiveChanged() { }
        protected internal virtual void CheckBrowseMode() { }
        protected internal virtual void DataSetChanged() { RecordChanged(null); }
        protected internal virtual void DataSetScrolled(int Distance) { DataSetChanged(); }
        protected internal virtual void EditingChanged() { }
        protected internal virtual void FocusControl(ref TField Field) { }
        protected internal virtual void LayoutChanged() { DataSetChanged(); }
        protected internal virtual void RecordChanged(TField Field) { }
        protected internal virtual void UpdateData() { }

        /// <summary>Asks the data source to put the data set in edit mode.</summary>
        public bool Edit()
        {
            if (!FReadOnly && FDataSource != null) FDataSource.Edit();
            return FEditing;
        }

        /// <summary>Makes the link write its pending value to the field.</summary>
        public void UpdateRecord()
        {
            FUpdating++;
            try { UpdateData(); }
            finally { FUpdating--; }
        }

        public void Free()
        {
            DataSource = null;
            TObjectHelper.Free(this);
        }
    }

    /// <summary>Delphi TDetailDataLink: a data link that names the detail data set it serves.</summary>
    public class TDetailDataLink : TDataLink
    {
        protected internal virtual TDataSet GetDetailDataSet() { return null; }
        public TDataSet DetailDataSet { get { return GetDetailDataSet(); } }
    }

    // ==================================================================== field definitions

    /// <summary>Delphi TFieldDef: the description of one field of a data set (name, type, size ...).</summary>
    public class TFieldDef : TCollectionItem
    {
        private string FName = "";
        private TFieldType FDataType;
        private int FSize;
        private int FPrecision;
        private int FFieldNo;
        private TFieldAttributes FAttributes;
        private TFieldDefs FChildDefs;
        private bool FInternalCalcField;

        public TFieldDef(TCollection Owner) : base(Owner)
        {
            TFieldDefs defs = Owner as TFieldDefs;
            if (defs != null) FFieldNo = defs.Count;
        }

        public TFieldDef(TFieldDefs Owner, string Name, TFieldType DataType, int Size, bool Required, int FieldNo) : this(Owner)
        {
            FName = Name ?? "";
            FDataType = DataType;
            FSize = Size;
            FFieldNo = FieldNo;
            if (Required) FAttributes |= TFieldAttributes.faRequired;
        }

        public string Name { get { return FName; } set { FName = value ?? ""; } }
        public TFieldType DataType { get { return FDataType; } set { FDataType = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        public int Precision { get { return FPrecision; } set { FPrecision = value; } }
        public int FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }
        public TFieldAttributes Attributes { get { return FAttributes; } set { FAttributes = value; } }
        public bool InternalCalcField { get { return FInternalCalcField; } set { FInternalCalcField = value; } }

        public bool Required
        {
            get { return (FAttributes & TFieldAttributes.faRequired) != 0; }
            set { if (value) FAttributes |= TFieldAttributes.faRequired; else FAttributes &= ~TFieldAttributes.faRequired; }
        }

        public TFieldDefs ChildDefs
        {
            get
            {
                if (FChildDefs == null) FChildDefs = new TFieldDefs(this);
                return FChildDefs;
            }
        }

        public bool HasChildDefs() { return FChildDefs != null && FChildDefs.Count > 0; }

        public TFieldDef ParentDef { get { return Collection == null ? null : ((TFieldDefs)Collection).ParentDef; } }

        public TDataSet DataSet { get { return Collection == null ? null : ((TFieldDefs)Collection).DataSet; } }

        protected internal override string GetDisplayName() { return FName; }

        public override void Assign(MarshalByRefObject Source)
        {
            TFieldDef d = Source as TFieldDef;
            if (d == null) { base.Assign(Source); return; }
            FName = d.FName;
            FDataType = d.FDataType;
            FSize = d.FSize;
            FPrecision = d.FPrecision;
            FAttributes = d.FAttributes;
            FInternalCalcField = d.FInternalCalcField;
            if (d.HasChildDefs()) ChildDefs.Assign(d.ChildDefs);
        }

        /// <summary>The field class the data set uses for this type.</summary>
        public TField.aft FieldClass
        {
            get { return DataSet != null ? DataSet.GetFieldClass(FDataType) : TDataSet.DefaultFieldClass(FDataType); }
        }

        /// <summary>Creates the field of this definition (and its children) owned by Owner.</summary>
        public TField CreateField(Component Owner, TObjectField ParentField = null, string FieldName = "", bool CheckType = true)
        {
            TField.aft fc = FieldClass;
            if (fc == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SUnknownFieldType, new object[] { FName }, null);
            TField f = (TField)fc.CreateInstance(Owner);
            try
            {
                f.FieldName = FieldName == "" ? FName : FieldName;
                f.Size = FSize;
                f.FFieldNo = FFieldNo;
                f.SetFieldType(FDataType);
                f.Required = Required;
                f.ReadOnly = (FAttributes & TFieldAttributes.faReadonly) != 0;
                if (f is TBCDField) ((TBCDField)f).Precision = FPrecision;
                else if (f is TFMTBCDField) ((TFMTBCDField)f).Precision = FPrecision;
                if (FInternalCalcField) f.FieldKind = TFieldKind.fkInternalCalc;
                if (ParentField != null) f.ParentField = ParentField; else f.DataSet = DataSet;
                if (HasChildDefs() && f is TObjectField)
                    for (int i = 0; i < FChildDefs.Count; i++)
                        FChildDefs[i].CreateField(Owner, (TObjectField)f, "", true);
            }
            catch
            {
                f.DataSet = null;
                f.Dispose();
                throw;
            }
            return f;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FieldDefClass : CollectionItemClassRef
        {
            public static new FieldDefClass Instance;

            static FieldDefClass() { Instance = new FieldDefClass(); }

            public FieldDefClass() { FInstanceTypeHandle = typeof(TFieldDef).TypeHandle; }
        }
    }

    /// <summary>Delphi TFieldDefs: the field definitions of a data set or the children of an object field definition.</summary>
    public class TFieldDefs : TCollection
    {
        private readonly MarshalByRefObject FOwner;
        private bool FUpdated;

        public TFieldDefs(MarshalByRefObject AOwner) : base(TFieldDef.FieldDefClass.Instance) { FOwner = AOwner; }

        public new TFieldDef this[int Index] { get { return (TFieldDef)GetItem(Index); } set { SetItem(Index, value); } }
        public new TFieldDef get_Items(int Index) { return (TFieldDef)GetItem(Index); }

        public bool Updated { get { return FUpdated; } set { FUpdated = value; } }

        public TFieldDef ParentDef { get { return FOwner as TFieldDef; } }

        public TDataSet DataSet
        {
            get
            {
                if (FOwner is TDataSet) return (TDataSet)FOwner;
                TFieldDef p = FOwner as TFieldDef;
                return p == null ? null : p.DataSet;
            }
        }

        protected override MarshalByRefObject GetOwner() { return FOwner; }

        public new TFieldDef Add() { return (TFieldDef)base.Add(); }

        public TFieldDef AddFieldDef() { return (TFieldDef)base.Add(); }

        public void Add(string Name, TFieldType DataType, int Size = 0, bool Required = false)
        {
            if (Name == "") Units.Db.DatabaseError(Units.DBConsts.SFieldNameMissing, DataSet);
            BeginUpdate();
            try { new TFieldDef(this, Name, DataType, Size, Required, Count + 1); }
            finally { EndUpdate(); }
        }

        public int IndexOf(string Name)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public TFieldDef Find(string Name)
        {
            int i = IndexOf(Name);
            if (i < 0) Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldNotFound, new object[] { Name }, DataSet);
            return this[i];
        }

        /// <summary>Fills the definitions from the data set when they are not up to date.</summary>
        public void Update()
        {
            TDataSet ds = DataSet;
            if (ds != null && !FUpdated) ds.InitFieldDefs();
        }
    }

    /// <summary>The field definitions of a data set with object fields flattened.</summary>
    public class TFieldDefList
    {
        private readonly TDataSet FDataSet;
        private readonly List<TFieldDef> FList = new List<TFieldDef>();
        private readonly List<string> FNames = new List<string>();

        public TFieldDefList(TDataSet DataSet) { FDataSet = DataSet; }

        public int Count { get { return FList.Count; } }
        public TFieldDef this[int Index] { get { return FList[Index]; } }
        public string get_Strings(int Index) { return FNames[Index]; }

        /// <summary>Flattens the field definitions; only an active data set brings them up to date first (the VCL's UpdateList).</summary>
        public void Update()
        {
            if (FDataSet.Active) FDataSet.FieldDefs.Update();
            FList.Clear();
            FNames.Clear();
            Add(FDataSet.FieldDefs, "");
        }

        private void Add(TFieldDefs Defs, string Prefix)
        {
            for (int i = 0; i < Defs.Count; i++)
            {
                TFieldDef d = Defs[i];
                string name = Prefix + d.Name;
                FList.Add(d);
                FNames.Add(name);
                if (d.HasChildDefs()) Add(d.ChildDefs, name + ".");
            }
        }

        public TFieldDef Find(string Name)
        {
            for (int i = 0; i < FNames.Count; i++)
                if (string.Equals(FNames[i], Name, StringComparison.OrdinalIgnoreCase)) return FList[i];
            return null;
        }

        public TFieldDef FieldByName(string Name)
        {
            TFieldDef d = Find(Name);
            if (d == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldNotFound, new object[] { Name }, FDataSet);
            return d;
        }
    }

    // ==================================================================== index definitions

    /// <summary>Delphi TIndexDef: the description of one index (name, fields, options).</summary>
    public class TIndexDef : TCollectionItem
    {
        private string FName = "";
        private string FFields = "";
        private string FDescFields = "";
        private string FCaseInsFields = "";
        private string FExpression = "";
        private string FSource = "";
        private TIndexOptions FOptions;

        public TIndexDef(TCollection Owner) : base(Owner) { }

        public TIndexDef(TIndexDefs Owner, string Name, string Fields, TIndexOptions Options) : base(Owner)
        {
            FName = Name ?? "";
            FFields = Fields ?? "";
            FOptions = Options;
        }

        public string Name { get { return FName; } set { FName = value ?? ""; } }
        public string Fields { get { return FFields; } set { FFields = value ?? ""; } }
        public string DescFields { get { return FDescFields; } set { FDescFields = value ?? ""; } }
        public string CaseInsFields { get { return FCaseInsFields; } set { FCaseInsFields = value ?? ""; } }
        public string Expression { get { return FExpression; } set { FExpression = value ?? ""; } }
        public string Source { get { return FSource; } set { FSource = value ?? ""; } }
        public TIndexOptions Options { get { return FOptions; } set { FOptions = value; } }

        protected internal override string GetDisplayName() { return FName; }

        public override void Assign(MarshalByRefObject Source)
        {
            TIndexDef d = Source as TIndexDef;
            if (d == null) { base.Assign(Source); return; }
            FName = d.FName;
            FFields = d.FFields;
            FDescFields = d.FDescFields;
            FCaseInsFields = d.FCaseInsFields;
            FExpression = d.FExpression;
            FSource = d.FSource;
            FOptions = d.FOptions;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class IndexDefClass : CollectionItemClassRef
        {
            public static new IndexDefClass Instance;

            static IndexDefClass() { Instance = new IndexDefClass(); }

            public IndexDefClass() { FInstanceTypeHandle = typeof(TIndexDef).TypeHandle; }
        }
    }

    /// <summary>Delphi TIndexDefs: the index definitions of a table.</summary>
    public class TIndexDefs : TCollection
    {
        private readonly TDataSet FDataSet;
        private bool FUpdated;

        public TIndexDefs(TDataSet DataSet) : base(TIndexDef.IndexDefClass.Instance) { FDataSet = DataSet; }

        public new TIndexDef this[int Index] { get { return (TIndexDef)GetItem(Index); } set { SetItem(Index, value); } }
        public new TIndexDef get_Items(int Index) { return (TIndexDef)GetItem(Index); }
        public bool Updated { get { return FUpdated; } set { FUpdated = value; } }
        public TDataSet DataSet { get { return FDataSet; } }

        protected override MarshalByRefObject GetOwner() { return FDataSet; }

        public TIndexDef AddIndexDef() { return (TIndexDef)base.Add(); }

        public void Add(string Name, string Fields, TIndexOptions Options) { new TIndexDef(this, Name, Fields, Options); }

        public int IndexOf(string Name)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public TIndexDef Find(string Name)
        {
            int i = IndexOf(Name);
            if (i < 0) Units.Db.DatabaseErrorFmt(Units.DBConsts.SIndexNotFound, new object[] { Name }, FDataSet);
            return this[i];
        }

        /// <summary>The index whose fields start with Fields (the primary one first), or null.</summary>
        public TIndexDef GetIndexForFields(string Fields, bool CaseInsensitive)
        {
            // The first index in list order whose fields begin with Fields wins, and the case flag
            // must equal CaseInsensitive exactly. The VCL's TIndexDefs.GetIndexForFields differs:
            // it calls Update first, tries an exact match of the field list before a prefix match,
            // skips descending and expression indexes, and on a case-sensitive request also
            // accepts a case-insensitive index.
            for (int i = 0; i < Count; i++)
            {
                TIndexDef d = this[i];
                bool ci = (d.Options & TIndexOptions.ixCaseInsensitive) != 0;
                if (ci == CaseInsensitive && d.Fields.StartsWith(Fields, StringComparison.OrdinalIgnoreCase)
                    && (d.Fields.Length == Fields.Length || d.Fields[Fields.Length] == ';'))
                    return d;
            }
            return null;
        }

        /// <summary>Asks the data set for its indexes when they are not up to date.</summary>
        public void Update()
        {
            if (!FUpdated && FDataSet != null) FDataSet.UpdateIndexDefs();
        }
    }

    // ==================================================================== parameters

    /// <summary>Delphi TParam: one parameter of a query or stored procedure, with its type and value.</summary>
    public class TParam : TCollectionItem
    {
        private string FName = "";
        private TFieldType FDataType;
        private TParamType FParamType;
        private object FData;
        private bool FNull = true;
        private bool FBound;
        private int FSize;
        private int FPrecision;
        private int FNumericScale;

        public TParam(TCollection Collection) : base(Collection) { }

        public TParam(TParams AParams, TParamType AParamType) : base(AParams) { FParamType = AParamType; }

        public string Name { get { return FName; } set { FName = value ?? ""; } }
        public TParamType ParamType { get { return FParamType; } set { FParamType = value; } }
        public bool Bound { get { return FBound; } set { FBound = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        public int Precision { get { return FPrecision; } set { FPrecision = value; } }
        public int NumericScale { get { return FNumericScale; } set { FNumericScale = value; } }
        public TParams ParamsList { get { return Collection as TParams; } }

        public TFieldType DataType { get { return FDataType; } set { SetDataType(value); } }

        protected internal virtual void SetDataType(TFieldType Value)
        {
            FDataType = Value;
        }

        protected internal override string GetDisplayName() { return FName == "" ? base.GetDisplayName() : FName; }

        public bool IsNull { get { return FNull || FData == null || FData is DBNull; } }

        /// <summary>The value, typed after the data type (a null value when the parameter has none).</summary>
        public object Value
        {
            get { return IsNull ? (object)DBNull.Value : FData; }
            set { SetAsVariant(value); }
        }

        protected internal virtual void SetAsVariant(object Value)
        {
            FBound = true;
            if (Value == null || Value is DBNull)
            {
                FData = null;
                FNull = true;
                return;
            }
            if (FDataType == TFieldType.ftUnknown) FDataType = FieldTypeOf(Value);
            FData = Value;
            FNull = false;
        }

        internal static TFieldType FieldTypeOf(object Value)
        {
            if (Value is string || Value is char) return TFieldType.ftString;
            if (Value is short || Value is sbyte || Value is byte) return TFieldType.ftSmallint;
            if (Value is ushort) return TFieldType.ftWord;
            if (Value is int) return TFieldType.ftInteger;
            if (Value is long || Value is uint || Value is ulong) return TFieldType.ftLargeint;
            if (Value is bool) return TFieldType.ftBoolean;
            if (Value is float || Value is double) return TFieldType.ftFloat;
            if (Value is decimal || Value is Currency) return TFieldType.ftCurrency;
            if (Value is TDateTime || Value is DateTime) return TFieldType.ftDateTime;
            if (Value is TBcd) return TFieldType.ftFMTBcd;
            if (Value is TSQLTimeStamp) return TFieldType.ftTimeStamp;
            if (Value is byte[]) return TFieldType.ftBlob;
            if (Value is Guid) return TFieldType.ftGuid;
            return TFieldType.ftVariant;
        }

        private void SetTyped(TFieldType Type, object Value)
        {
            FDataType = Type;
            SetAsVariant(Value);
        }

        public string AsString
        {
            get { return IsNull ? "" : FData is byte[] ? Borland.Delphi.Units.System.FromAnsiText((byte[])FData) : Convert.ToString(FData, CultureInfo.CurrentCulture); }
            set { SetTyped(TFieldType.ftString, value); }
        }

        public string AsMemo { get { return AsString; } set { SetTyped(TFieldType.ftMemo, value); } }
        public string AsWideString { get { return AsString; } set { SetTyped(TFieldType.ftWideString, value); } }
        public string Text { get { return AsString; } set { SetAsVariant(value); } }
        public int AsInteger { get { return IsNull ? 0 : Convert.ToInt32(FData); } set { SetTyped(TFieldType.ftInteger, value); } }
        public int AsSmallInt { get { return AsInteger; } set { SetTyped(TFieldType.ftSmallint, value); } }
        public int AsWord { get { return AsInteger; } set { SetTyped(TFieldType.ftWord, value); } }
        public long AsLargeInt { get { return IsNull ? 0 : Convert.ToInt64(FData); } set { SetTyped(TFieldType.ftLargeint, value); } }
        public bool AsBoolean { get { return !IsNull && Convert.ToBoolean(FData); } set { SetTyped(TFieldType.ftBoolean, value); } }
        public double AsFloat { get { return IsNull ? 0 : Units.Db.ToDouble(FData); } set { SetTyped(TFieldType.ftFloat, value); } }

        public Currency AsCurrency
        {
            get { return IsNull ? default(Currency) : FData is Currency ? (Currency)FData : new Currency(Convert.ToDecimal(Units.Db.ToDouble(FData))); }
            set { SetTyped(TFieldType.ftCurrency, value); }
        }

        public TDateTime AsDateTime
        {
            get { return IsNull ? new TDateTime(0) : Units.Db.ToDateTime(FData); }
            set { SetTyped(TFieldType.ftDateTime, value); }
        }

        public TDateTime AsDate { get { return AsDateTime; } set { SetTyped(TFieldType.ftDate, value); } }
        public TDateTime AsTime { get { return AsDateTime; } set { SetTyped(TFieldType.ftTime, value); } }

        public TBcd AsFMTBCD
        {
            get { return IsNull ? Units.FMTBcd.NullBcd() : Units.FMTBcd.VarToBcd(FData); }
            set { SetTyped(TFieldType.ftFMTBcd, value); }
        }

        public TSQLTimeStamp AsSQLTimeStamp
        {
            get { return IsNull ? Units.SqlTimSt.NullSQLTimeStamp() : Units.SqlTimSt.VarToSQLTimeStamp(FData); }
            set { SetTyped(TFieldType.ftTimeStamp, value); }
        }

        public byte[] AsBlob
        {
            get { return IsNull ? new byte[0] : FData as byte[] ?? Borland.Delphi.Units.System.ToAnsiText(AsString); }
            set { SetTyped(TFieldType.ftBlob, value); }
        }

        public virtual void Clear()
        {
            FData = null;
            FNull = true;
        }

        /// <summary>Copies name, type, direction and value of another parameter, or takes a field's value.</summary>
        public override void Assign(MarshalByRefObject Source)
        {
            TParam p = Source as TParam;
            if (p != null)
            {
                FName = p.FName;
                FDataType = p.FDataType;
                FParamType = p.FParamType;
                FData = p.FData;
                FNull = p.FNull;
                FBound = p.FBound;
                FSize = p.FSize;
                FPrecision = p.FPrecision;
                FNumericScale = p.FNumericScale;
                return;
            }
            TField f = Source as TField;
            if (f != null) { AssignField(f); return; }
            base.Assign(Source);
        }

        public void AssignField(TField Field)
        {
            if (Field == null) return;
            FName = Field.FieldName;
            AssignFieldValue(Field, Field.Value);
        }

        /// <summary>Takes the field's type and size with the given value.</summary>
        public void AssignFieldValue(TField Field, object Value)
        {
            if (Field == null) return;
            FDataType = Field.DataType == TFieldType.ftAutoInc ? TFieldType.ftInteger : Field.DataType;
            FSize = Field.Size;
            if (Value == null || Value is DBNull) Clear(); else { FData = Value; FNull = false; }
            FBound = true;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ParamFactory : TCollectionItem.CollectionItemClassRef
        {
            public static ParamFactory eiu;

            static ParamFactory()
            {
                eiu = new ParamFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TParam).TypeHandle);
            }

            public ParamFactory() { FInstanceTypeHandle = typeof(TParam).TypeHandle; }

            public virtual object CreateInstance(TParams AParams, TParamType AParamType) { return CreateOf(AParams, AParamType); }
        }
    }

    /// <summary>Delphi TParams: the parameter list of a query.</summary>
    public class TParams : TCollection
    {
        protected internal MarshalByRefObject FOwner;

        public TParams() : this((MarshalByRefObject)null) { }

        public TParams(MarshalByRefObject Owner) : base(TParam.ParamFactory.eiu) { FOwner = Owner; }

        public TParams(TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass) { }

        public TParams(MarshalByRefObject Owner, TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass) { FOwner = Owner; }

        public new TParam this[int Index] { get { return (TParam)GetItem(Index); } set { SetItem(Index, value); } }
        public new TParam get_Items(int Index) { return (TParam)GetItem(Index); }

        protected override MarshalByRefObject GetOwner() { return FOwner; }

        public void AddParam(TParam Value) { Value.Collection = this; }
        public void RemoveParam(TParam Value) { Value.Collection = null; }

        public TParam CreateParam(TFieldType FldType, string ParamName, TParamType ParamType)
        {
            TParam p = (TParam)Add();
            p.Name = ParamName;
            p.DataType = FldType;
            p.ParamType = ParamType;
            return p;
        }

        public TParam FindParam(string Value)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(this[i].Name, Value, StringComparison.OrdinalIgnoreCase)) return this[i];
            return null;
        }

        public TParam ParamByName(string Value)
        {
            TParam p = FindParam(Value);
            if (p == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SParameterNotFound, new object[] { Value }, FOwner as Component);
            return p;
        }

        public object get_ParamValues(string ParamName) { return ParamByName(ParamName).Value; }
        public void set_ParamValues(string ParamName, object Value) { ParamByName(ParamName).Value = Value; }

        /// <summary>Copies the values of the parameters of Value that have the same names.</summary>
        public void AssignValues(TParams Value)
        {
            for (int i = 0; i < Value.Count; i++)
            {
                TParam p = FindParam(Value[i].Name);
                if (p != null) p.Assign(Value[i]);
            }
        }

        public bool IsEqual(TParams Value)
        {
            if (Value == null || Value.Count != Count) return false;
            for (int i = 0; i < Count; i++)
                if (!string.Equals(this[i].Name, Value[i].Name, StringComparison.OrdinalIgnoreCase) || this[i].DataType != Value[i].DataType
                    || this[i].ParamType != Value[i].ParamType || !Equals(this[i].Value, Value[i].Value))
                    return false;
            return true;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ParamsFactory : TCollection.CollectionFactoryBase
        {
            public static new ParamsFactory Instance;

            static ParamsFactory()
            {
                Instance = new ParamsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TParams).TypeHandle);
            }

            public ParamsFactory() { FInstanceTypeHandle = typeof(TParams).TypeHandle; }

            public override object CreateInstance(MarshalByRefObject Owner) { return CreateOf(Owner); }
            public override object CreateInstance() { return CreateOf(); }
        }
    }

    // ==================================================================== the field list

    /// <summary>Delphi TFields: the fields of a data set (or the children of an object field), in order.</summary>
    public class TFields
    {
        private readonly List<TField> FList = new List<TField>();
        private readonly TDataSet FDataSet;

        public TFields(TDataSet ADataSet) { FDataSet = ADataSet; }

        public TDataSet DataSet { get { return FDataSet; } }
        public int Count { get { return FList.Count; } }
        public TField this[int Index] { get { return FList[Index]; } set { FList[Index] = value; } }
        public TField get_Fields(int Index) { return FList[Index]; }

        public void Add(TField Field) { if (!FList.Contains(Field)) FList.Add(Field); }
        public void Remove(TField Field) { FList.Remove(Field); }
        public int IndexOf(TField Field) { return FList.IndexOf(Field); }

        /// <summary>Frees every field of the list.</summary>
        public void Clear()
        {
            while (FList.Count > 0)
            {
                TField f = FList[FList.Count - 1];
                f.DataSet = null;
                FList.Remove(f);
                f.Dispose();
            }
        }

        public TField FindField(string FieldName)
        {
            foreach (TField f in FList)
                if (string.Equals(f.FieldName, FieldName, StringComparison.OrdinalIgnoreCase)) return f;
            foreach (TField f in FList)
                if (string.Equals(f.FullName, FieldName, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        public TField FieldByName(string FieldName)
        {
            TField f = FindField(FieldName);
            if (f == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldNotFound, new object[] { FieldName }, FDataSet);
            return f;
        }

        public TField FieldByNumber(int FieldNo)
        {
            foreach (TField f in FList) if (f.FieldNo == FieldNo) return f;
            return null;
        }

        public IEnumerator<TField> GetEnumerator() { return FList.GetEnumerator(); }
    }

    // ==================================================================== session bookkeeping of the unit

    /// <summary>A handle the unit keeps for a database session (its class reference is in 004's Db_Metaclasses.cs).</summary>
    internal partial class SessionHandle : IDisposable
    {
        public SessionHandle() { }

        public void Dispose() { }

        protected internal partial class SessionHandleFactory : DelphiClassRef
        {
            public static SessionHandleFactory eqm;
        }
    }

    /// <summary>A client registered for connection changes: the client and the handler to call (class reference in 004's Db_Metaclasses.cs).</summary>
    public partial class TClientEntry
    {
        public object Client;
        public TConnectChangeEvent Method;

        public TClientEntry(object AClient, TConnectChangeEvent AEvent)
        {
            Client = AClient;
            Method = AEvent;
        }

        public partial class ClientEntryFactory : DelphiClassRef
        {
            public static ClientEntryFactory eqt;
        }
    }
}
namespace Borland.Vcl
{
    // ==================================================================== fields

    /// <summary>
    /// Delphi TField: one column of the data set's current record. The value lives in the data set's
    /// record buffer; the field reads and writes it through GetData/SetData, which hand a buffer to the
    /// data set's GetFieldData/SetFieldData. The typed accessors (AsString, AsInteger ...) are virtual
    /// and the subclasses give them the field type's buffer layout.
    /// </summary>
    public class TField : Component
    {
        private TDataSet FDataSet;
        private string FFieldName = "";
        internal int FFieldNo;
        private TFieldKind FFieldKind = TFieldKind.fkData;
        private TFieldType FDataType;
        private int FSize;
        internal int FOffset;
        private bool FReadOnly;
        private bool FRequired;
        private bool FVisible = true;
        private string FDisplayLabel = "";
        private string FDefaultExpression = "";
        private string FOrigin = "";
        private TAutoRefreshFlag FAutoGenerateValue;
        private TObjectField FParentField;
        private IntPtr FValueBuffer;
        private bool FValidating;

        public TFieldGetTextEvent OnGetText;
        public TFieldSetTextEvent OnSetText;
        public TFieldNotifyEvent OnValidate;
        public TFieldNotifyEvent OnChange;

        public TField(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        // ------------------------------------------------------------ description

        public TDataSet DataSet
        {
            get { return FDataSet; }
            set
            {
                if (value == FDataSet) return;
                // Only the new data set is checked for being open here, and a field name already
                // used in that data set is accepted. The VCL's TField.SetDataSet differs: it also
                // requires the old data set to be inactive, and it raises a duplicate field name
                // error.
                if (value != null && value.Active) value.CheckInactive();
                if (FDataSet != null) FDataSet.Fields.Remove(this);
                FDataSet = value;
                if (value != null) value.Fields.Add(this);
            }
        }

        internal void SetDataSetOnly(TDataSet Value) { FDataSet = Value; }

        public string FieldName { get { return FFieldName; } set { FFieldName = value ?? ""; } }
        public int FieldNo { get { return FFieldNo; } }
        public TFieldKind FieldKind { get { return FFieldKind; } set { FFieldKind = value; } }
        public TFieldType DataType { get { return FDataType; } }
        protected internal void SetDataType(TFieldType Value) { FDataType = Value; }
        /// <summary>Adapts the field to the definition's type (a plain TField takes it as its data type).</summary>
        public virtual void SetFieldType(TFieldType Value) { if (GetType() == typeof(TField)) FDataType = Value; }
        public int Size { get { return FSize; } set { SetSize(value); } }
        protected internal virtual void SetSize(int Value) { FSize = Value; }
        public int DataSize { get { return GetDataSize(); } }
        protected internal virtual int GetDataSize() { return 0; }
        public int Offset { get { return FOffset; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
        public bool Required { get { return FRequired; } set { FRequired = value; } }
        public bool Visible { get { return FVisible; } set { FVisible = value; } }
        private int FDisplayWidth;
        /// <summary>The width to show the field in characters (its size, or 10, unless set).</summary>
        public int DisplayWidth { get { return FDisplayWidth > 0 ? FDisplayWidth : FSize > 0 ? FSize : 10; } set { FDisplayWidth = value; } }
        public string DefaultExpression { get { return FDefaultExpression; } set { FDefaultExpression = value ?? ""; } }
        public string Origin { get { return FOrigin; } set { FOrigin = value ?? ""; } }
        public TAutoRefreshFlag AutoGenerateValue { get { return FAutoGenerateValue; } set { FAutoGenerateValue = value; } }
        public bool Calculated { get { return FFieldKind == TFieldKind.fkCalculated; } }
        public bool Lookup { get { return FFieldKind == TFieldKind.fkLookup; } }

        public TObjectField ParentField
        {
            get { return FParentField; }
            set
            {
                if (value == FParentField) return;
                if (FParentField != null) FParentField.Fields.Remove(this);
                FParentField = value;
                if (value != null)
                {
                    value.Fields.Add(this);
                    FDataSet = value.DataSet;
                }
            }
        }

        public string DisplayLabel { get { return FDisplayLabel == "" ? DisplayName : FDisplayLabel; } set { FDisplayLabel = value == FFieldName ? "" : value ?? ""; } }
        public string DisplayName { get { return FDisplayLabel != "" ? FDisplayLabel : FFieldName; } }

        public string FullName { get { return FParentField == null ? FFieldName : FParentField.FullName + "." + FFieldName; } }

        public bool IsBlob() { return GetType().IsSubclassOf(typeof(TBlobField)) || GetType() == typeof(TBlobField); }

        protected internal virtual bool GetCanModify()
        {
            if (FReadOnly || FDataSet == null) return false;
            if (FFieldKind != TFieldKind.fkData && FFieldKind != TFieldKind.fkInternalCalc)
                return FDataSet.State == TDataSetState.dsSetKey || FDataSet.State == TDataSetState.dsCalcFields;
            return FDataSet.CanModify;
        }

        public bool CanModify { get { return GetCanModify(); } }

        /// <summary>"(Blob)" style description of a field shown as text without a value of its own.</summary>
        protected internal virtual string GetClassDesc()
        {
            string n = GetType().Name;
            if (n.StartsWith("T")) n = n.Substring(1);
            if (n.EndsWith("Field")) n = n.Substring(0, n.Length - 5);
            return IsNull ? "(" + n.ToLowerInvariant() + ")" : "(" + n.ToUpperInvariant() + ")";
        }

        protected internal virtual void DefineProperties(TFiler Filer) { }

        protected internal virtual void Bind(bool Binding) { }

        // ------------------------------------------------------------ buffer access

        /// <summary>Reads the field's value into Buffer; false when the value is null.</summary>
        public bool GetData(IntPtr Buffer, bool NativeFormat = true)
        {
            if (FDataSet == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SDataSetMissing, new object[] { DisplayName }, this);
            if (FValidating)
            {
                if (FValueBuffer == IntPtr.Zero) return false;
                if (Buffer != IntPtr.Zero) Units.DBCommon.CopyBuffer(FValueBuffer, Buffer, (uint)Math.Max(DataSize, 0));
                return true;
            }
            return FDataSet.GetFieldData(this, Buffer, NativeFormat);
        }

        /// <summary>Writes Buffer (null for a null value) as the field's value.</summary>
        public void SetData(IntPtr Buffer, bool NativeFormat = true)
        {
            if (FDataSet == null) Units.Db.DatabaseErrorFmt(Units.DBConsts.SDataSetMissing, new object[] { DisplayName }, this);
            FDataSet.SetFieldData(this, Buffer, NativeFormat);
        }

        /// <summary>Runs OnValidate with Buffer as the field's value.</summary>
        public void Validate(IntPtr Buffer)
        {
            if (OnValidate == null) return;
            FValueBuffer = Buffer;
            FValidating = true;
            try { OnValidate(this); }
            finally { FValidating = false; FValueBuffer = IntPtr.Zero; }
        }

        /// <summary>Called by the data set after the value changed.</summary>
        protected internal virtual void Change() { if (OnChange != null) OnChange(this); }

        public void FocusControl()
        {
            if (FDataSet != null && FDataSet.Active) FDataSet.DataEvent(TDataEvent.deFocusControl, this);
        }

        internal int BufferSize { get { return Math.Max(DataSize, 16); } }

        /// <summary>Reads the value into a scratch buffer; Read is called only for a non-null value.</summary>
        protected internal T ReadValue<T>(bool NativeFormat, Func<IntPtr, T> Read, T NullValue)
        {
            IntPtr buf = Marshal.AllocHGlobal(BufferSize);
            try
            {
                Units.DBCommon.FillZero(buf, BufferSize);
                return GetData(buf, NativeFormat) ? Read(buf) : NullValue;
            }
            finally { Marshal.FreeHGlobal(buf); }
        }

        /// <summary>Writes a value through a scratch buffer filled by Write.</summary>
        protected internal void WriteValue(bool NativeFormat, Action<IntPtr> Write, int Size = 0)
        {
            int size = Math.Max(BufferSize, Size);
            IntPtr buf = Marshal.AllocHGlobal(size);
            try
            {
                Units.DBCommon.FillZero(buf, size);
                Write(buf);
                SetData(buf, NativeFormat);
            }
            finally { Marshal.FreeHGlobal(buf); }
        }

        // ------------------------------------------------------------ values

        public bool IsNull { get { return GetIsNull(); } }
        protected internal virtual bool GetIsNull() { return !GetData(IntPtr.Zero); }

        public virtual void Clear() { SetData(IntPtr.Zero); }

        protected internal EDatabaseError AccessError(string TypeName)
        {
            return new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SFieldAccessError, DisplayName, TypeName));
        }

        public string AsString { get { return GetAsString(); } set { SetAsString(value); } }
        protected internal virtual string GetAsString() { return GetClassDesc(); }
        protected internal virtual void SetAsString(string Value) { throw AccessError("String"); }

        public int AsInteger { get { return GetAsInteger(); } set { SetAsInteger(value); } }
        protected internal virtual int GetAsInteger() { throw AccessError("Integer"); }
        protected internal virtual void SetAsInteger(int Value) { throw AccessError("Integer"); }

        public long AsLargeInt { get { return GetAsLargeInt(); } set { SetAsLargeInt(value); } }
        protected internal virtual long GetAsLargeInt() { return GetAsInteger(); }
        protected internal virtual void SetAsLargeInt(long Value) { SetAsInteger(checked((int)Value)); }

        public double AsFloat { get { return GetAsFloat(); } set { SetAsFloat(value); } }
        protected internal virtual double GetAsFloat() { throw AccessError("Float"); }
        protected internal virtual void SetAsFloat(double Value) { throw AccessError("Float"); }

        public Currency AsCurrency { get { return GetAsCurrency(); } set { SetAsCurrency(value); } }
        protected internal virtual Currency GetAsCurrency() { return new Currency(GetAsFloat()); }
        protected internal virtual void SetAsCurrency(Currency Value) { SetAsFloat(Value.ToDouble()); }

        public bool AsBoolean { get { return GetAsBoolean(); } set { SetAsBoolean(value); } }
        protected internal virtual bool GetAsBoolean() { throw AccessError("Boolean"); }
        protected internal virtual void SetAsBoolean(bool Value) { throw AccessError("Boolean"); }

        public TDateTime AsDateTime { get { return GetAsDateTime(); } set { SetAsDateTime(value); } }
        protected internal virtual TDateTime GetAsDateTime() { throw AccessError("DateTime"); }
        protected internal virtual void SetAsDateTime(TDateTime Value) { throw AccessError("DateTime"); }

        public TSQLTimeStamp AsSQLTimeStamp { get { return GetAsSqlTimeStamp(); } set { SetAsSQLTimeStamp(value); } }
        protected internal virtual TSQLTimeStamp GetAsSqlTimeStamp() { return Units.SqlTimSt.DateTimeToSQLTimeStamp(GetAsDateTime()); }
        protected internal virtual void SetAsSQLTimeStamp(TSQLTimeStamp Value) { SetAsDateTime(Units.SqlTimSt.SQLTimeStampToDateTime(Value)); }

        public TBcd AsBCD { get { return GetAsBCD(); } set { SetAsBCD(value); } }
        protected internal virtual TBcd GetAsBCD() { return Units.FMTBcd.DoubleToBcd(GetAsFloat()); }
        protected internal virtual void SetAsBCD(TBcd Value) { SetAsFloat(Units.FMTBcd.BcdToDouble(Value)); }

        public byte[] AsBytes { get { return GetAsBytes(); } set { SetAsBytes(value); } }
        protected internal virtual byte[] GetAsBytes() { return Borland.Delphi.Units.System.ToAnsiText(GetAsString()); }
        protected internal virtual void SetAsBytes(byte[] Value) { SetAsString(Borland.Delphi.Units.System.FromAnsiText(Value)); }

        /// <summary>The value as a variant: a .NET value, or DBNull for a null field.</summary>
        public object AsVariant { get { return GetAsVariant(); } set { SetAsVariant(value); } }
        public object Value { get { return GetAsVariant(); } set { SetAsVariant(value); } }
        protected internal virtual object GetAsVariant() { throw AccessError("Variant"); }

        protected internal void SetAsVariant(object Value)
        {
            if (Value == null || Value is DBNull) Clear();
            else SetVarValue(Value);
        }

        protected internal virtual void SetVarValue(object Value) { throw AccessError("Variant"); }

        /// <summary>Sets the value from a value of any type (Delphi's AssignValue of an array-of-const item).</summary>
        public void AssignValue(object Value)
        {
            object v = Value is Variant ? ((Variant)Value).Value : Value;
            if (v == null || v is DBNull) Clear();
            else if (v is string) AsString = (string)v;
            else if (v is int || v is short || v is sbyte || v is byte || v is ushort) AsInteger = Convert.ToInt32(v);
            else if (v is long || v is uint) AsLargeInt = Convert.ToInt64(v);
            else if (v is bool) AsBoolean = (bool)v;
            else if (v is double || v is float) AsFloat = Convert.ToDouble(v);
            else if (v is Currency) AsCurrency = (Currency)v;
            else if (v is TDateTime) AsDateTime = (TDateTime)v;
            else if (v is DateTime) AsDateTime = new TDateTime((DateTime)v);
            else if (v is TBcd) AsBCD = (TBcd)v;
            else if (v is TSQLTimeStamp) AsSQLTimeStamp = (TSQLTimeStamp)v;
            else if (v is byte[]) AsBytes = (byte[])v;
            else this.Value = v;
        }

        public object OldValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsOldValue, this); } }

        public object NewValue
        {
            get { return FDataSet.GetStateFieldValue(TDataSetState.dsNewValue, this); }
            set { FDataSet.SetStateFieldValue(TDataSetState.dsNewValue, this, value); }
        }

        public object CurValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsCurValue, this); } }

        /// <summary>The text to show (DisplayText) or to edit.</summary>
        protected internal virtual void GetText(ref string Text, bool DisplayText) { Text = GetAsString(); }
        protected internal virtual void SetText(string Value) { SetAsString(Value); }

        public string Text
        {
            get { string r = ""; if (OnGetText != null) OnGetText(this, ref r, false); else GetText(ref r, false); return r; }
            set { if (OnSetText != null) OnSetText(this, value); else SetText(value); }
        }

        public string DisplayText
        {
            get { string r = ""; if (OnGetText != null) OnGetText(this, ref r, true); else GetText(ref r, true); return r; }
        }

        public virtual bool IsValidChar(char InputChar) { return true; }

        /// <summary>Copies the value of another field (null clears).</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TField f = Source as TField;
            if (Source == null) Clear();
            else if (f != null) Value = f.Value;
            else TPersistentHelper.Assign(this, Source);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }

        public void Free() { TObjectHelper.Free(this); }

        /// <summary>The name of the class a field class reference creates.</summary>
        public static string ClassName(Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            Type t = AClass == null ? null : AClass.InstanceType();
            return t == null ? "" : t.Name;
        }

        // ------------------------------------------------------------ class references

        /// <summary>The class reference of the field classes (Delphi TFieldClass).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aft : DelphiClassRef
        {
            public aft() { FInstanceTypeHandle = typeof(TField).TypeHandle; }

            /// <summary>The virtual constructor: a new field of this class owned by Owner.</summary>
            public virtual object CreateInstance(Component Owner) { return CreateOf(Owner); }

            public virtual bool IsBlob() { return false; }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FieldClass : aft
        {
            public static FieldClass eht;
            public static FieldClass Prototype;
            public static FieldClass FieldClassRef;
            public static FieldClass Instance;

            static FieldClass()
            {
                eht = Prototype = FieldClassRef = Instance = new FieldClass();
                RuntimeHelpers.RunClassConstructor(typeof(TField).TypeHandle);
            }
        }
    }

    // ------------------------------------------------------------------ strings

    public class TStringField : TField
    {
        public TStringField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftString); Size = 20; }

        public bool FixedChar { get; set; }
        public override void SetFieldType(TFieldType Value) { if (Value == TFieldType.ftFixedChar) FixedChar = true; }
        protected internal override int GetDataSize() { return Size + 1; }

        protected internal override string GetAsString()
        {
            return ReadValue(false, delegate (IntPtr b) { return Units.DBCommon.ReadAnsi(b, Size); }, "");
        }

        protected internal override void SetAsString(string Value)
        {
            byte[] bytes = Borland.Delphi.Units.System.ToAnsiText(Value ?? "");
            int n = Math.Min(bytes.Length, Size);
            WriteValue(false, delegate (IntPtr b) { Marshal.Copy(bytes, 0, b, n); Marshal.WriteByte(b, n, 0); }, n + 1);
        }

        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsString(); }
        protected internal override void SetVarValue(object Value) { SetAsString(Units.Db.ToStr(Value)); }
        protected internal override int GetAsInteger() { string s = GetAsString(); return s == "" ? 0 : int.Parse(s.Trim(), CultureInfo.CurrentCulture); }
        protected internal override void SetAsInteger(int Value) { SetAsString(Value.ToString(CultureInfo.CurrentCulture)); }
        protected internal override long GetAsLargeInt() { string s = GetAsString(); return s == "" ? 0 : long.Parse(s.Trim(), CultureInfo.CurrentCulture); }
        protected internal override double GetAsFloat() { string s = GetAsString(); return s == "" ? 0 : double.Parse(s.Trim(), CultureInfo.CurrentCulture); }
        protected internal override void SetAsFloat(double Value) { SetAsString(Value.ToString(CultureInfo.CurrentCulture)); }

        protected internal override bool GetAsBoolean()
        {
            string s = GetAsString().Trim();
            return s != "" && "TtYy".IndexOf(s[0]) >= 0;
        }

        protected internal override void SetAsBoolean(bool Value) { SetAsString(Value ? "T" : "F"); }
        protected internal override TDateTime GetAsDateTime() { return Units.Db.ToDateTime(GetAsString()); }
        protected internal override void SetAsDateTime(TDateTime Value) { SetAsString(Value.ToString()); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class agk : FieldClass
        {
            public static agk eig;
            static agk() { eig = new agk(); }
            public agk() { FInstanceTypeHandle = typeof(TStringField).TypeHandle; }
        }
    }

    /// <summary>UTF-16 text: the buffer holds Size characters and a terminating zero character.</summary>
    public class TWideStringField : TStringField
    {
        public TWideStringField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftWideString); }

        protected internal override int GetDataSize() { return (Size + 1) * 2; }

        protected internal override string GetAsString()
        {
            return ReadValue(true, delegate (IntPtr b) { return Units.DBCommon.ReadUni(b, Size); }, "");
        }

        protected internal override void SetAsString(string Value)
        {
            string s = Value ?? "";
            if (s.Length > Size) s = s.Substring(0, Size);
            char[] chars = s.ToCharArray();
            WriteValue(true, delegate (IntPtr b) { Marshal.Copy(chars, 0, b, chars.Length); Marshal.WriteInt16(b, chars.Length * 2, 0); }, (chars.Length + 1) * 2);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahx : FieldClass
        {
            public static ahx ejt;
            static ahx() { ejt = new ahx(); }
            public ahx() { FInstanceTypeHandle = typeof(TWideStringField).TypeHandle; }
        }
    }

    public class TGuidField : TStringField
    {
        public TGuidField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftGuid); Size = 38; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aic : FieldClass
        {
            public static aic ejy;
            static aic() { ejy = new aic(); }
            public aic() { FInstanceTypeHandle = typeof(TGuidField).TypeHandle; }
        }
    }

    // ------------------------------------------------------------------ numbers

    public class TNumericField : TField
    {
        public TNumericField(Component AOwner) : base(AOwner) { }

        public string DisplayFormat { get; set; }
        public string EditFormat { get; set; }

        public override bool IsValidChar(char InputChar)
        {
            // char.IsDigit also accepts decimal digits of other scripts, and no ValidChars
            // property is kept. The VCL's TNumericField limits input to its ValidChars, which are
            // '0' to '9' and the two signs.
            return char.IsDigit(InputChar) || InputChar == '+' || InputChar == '-';
        }

        protected internal string FormatValue(IFormattable Value, bool DisplayText)
        {
            string f = DisplayText ? DisplayFormat : EditFormat;
            return string.IsNullOrEmpty(f) ? Value.ToString(null, CultureInfo.CurrentCulture) : Value.ToString(f, CultureInfo.CurrentCulture);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class NumericFieldFactoryBase : FieldClass
        {
            public static NumericFieldFactoryBase ejc;
            static NumericFieldFactoryBase() { ejc = new NumericFieldFactoryBase(); }
            public NumericFieldFactoryBase() { FInstanceTypeHandle = typeof(TNumericField).TypeHandle; }
        }
    }

    public class TIntegerField : TNumericField
    {
        public TIntegerField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftInteger); }

        public int MinValue { get; set; }
        public int MaxValue { get; set; }

        protected internal override int GetDataSize() { return 4; }
        protected internal virtual int ReadInt(IntPtr B) { return Marshal.ReadInt32(B); }
        protected internal virtual void WriteInt(IntPtr B, int V) { Marshal.WriteInt32(B, V); }

        protected internal override int GetAsInteger() { return ReadValue(false, ReadInt, 0); }

        protected internal override void SetAsInteger(int Value)
        {
            if ((MinValue != 0 || MaxValue != 0) && (Value < MinValue || Value > MaxValue))
                throw new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SFieldRangeError, Value, DisplayName, MinValue, MaxValue));
            WriteValue(false, delegate (IntPtr b) { WriteInt(b, Value); });
        }

        protected internal override long GetAsLargeInt() { return GetAsInteger(); }
        protected internal override double GetAsFloat() { return GetAsInteger(); }
        protected internal override void SetAsFloat(double Value) { SetAsInteger(checked((int)Math.Round(Value))); }
        protected internal override string GetAsString() { return IsNull ? "" : GetAsInteger().ToString(CultureInfo.CurrentCulture); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsInteger(int.Parse(Value.Trim(), CultureInfo.CurrentCulture));
        }

        protected internal override void GetText(ref string Text, bool DisplayText) { Text = IsNull ? "" : FormatValue(GetAsInteger(), DisplayText); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsInteger(); }
        protected internal override void SetVarValue(object Value) { SetAsInteger(Convert.ToInt32(Value, CultureInfo.CurrentCulture)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahm : FieldClass
        {
            public static ahm eji;
            static ahm() { eji = new ahm(); }
            public ahm() { FInstanceTypeHandle = typeof(TIntegerField).TypeHandle; }
        }
    }

    public class TSmallintField : TIntegerField
    {
        public TSmallintField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftSmallint); }
        protected internal override int GetDataSize() { return 2; }
        protected internal override int ReadInt(IntPtr B) { return Marshal.ReadInt16(B); }
        protected internal override void WriteInt(IntPtr B, int V) { Marshal.WriteInt16(B, checked((short)V)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahl : FieldClass
        {
            public static ahl ejh;
            static ahl() { ejh = new ahl(); }
            public ahl() { FInstanceTypeHandle = typeof(TSmallintField).TypeHandle; }
        }
    }

    public class TWordField : TIntegerField
    {
        public TWordField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftWord); }
        protected internal override int GetDataSize() { return 2; }
        protected internal override int ReadInt(IntPtr B) { return (ushort)Marshal.ReadInt16(B); }
        protected internal override void WriteInt(IntPtr B, int V) { Marshal.WriteInt16(B, unchecked((short)checked((ushort)V))); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahn : FieldClass
        {
            public static ahn ejj;
            static ahn() { ejj = new ahn(); }
            public ahn() { FInstanceTypeHandle = typeof(TWordField).TypeHandle; }
        }
    }

    public class TAutoIncField : TIntegerField
    {
        public TAutoIncField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftAutoInc); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahu : FieldClass
        {
            public static ahu ejq;
            static ahu() { ejq = new ahu(); }
            public ahu() { FInstanceTypeHandle = typeof(TAutoIncField).TypeHandle; }
        }
    }

    public class TLargeintField : TNumericField
    {
        public TLargeintField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftLargeint); }

        public long MinValue { get; set; }
        public long MaxValue { get; set; }

        protected internal override int GetDataSize() { return 8; }
        protected internal override long GetAsLargeInt() { return ReadValue(false, Marshal.ReadInt64, 0L); }

        protected internal override void SetAsLargeInt(long Value)
        {
            if ((MinValue != 0 || MaxValue != 0) && (Value < MinValue || Value > MaxValue))
                throw new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SFieldRangeError, Value, DisplayName, MinValue, MaxValue));
            WriteValue(false, delegate (IntPtr b) { Marshal.WriteInt64(b, Value); });
        }

        protected internal override int GetAsInteger() { return checked((int)GetAsLargeInt()); }
        protected internal override void SetAsInteger(int Value) { SetAsLargeInt(Value); }
        protected internal override double GetAsFloat() { return GetAsLargeInt(); }
        protected internal override void SetAsFloat(double Value) { SetAsLargeInt(checked((long)Math.Round(Value))); }
        protected internal override string GetAsString() { return IsNull ? "" : GetAsLargeInt().ToString(CultureInfo.CurrentCulture); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsLargeInt(long.Parse(Value.Trim(), CultureInfo.CurrentCulture));
        }

        protected internal override void GetText(ref string Text, bool DisplayText) { Text = IsNull ? "" : FormatValue(GetAsLargeInt(), DisplayText); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsLargeInt(); }
        protected internal override void SetVarValue(object Value) { SetAsLargeInt(Convert.ToInt64(Value, CultureInfo.CurrentCulture)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahy : FieldClass
        {
            public static ahy eju;
            static ahy() { eju = new ahy(); }
            public ahy() { FInstanceTypeHandle = typeof(TLargeintField).TypeHandle; }
        }
    }

    public class TFloatField : TNumericField
    {
        private bool FCurrency;

        public TFloatField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftFloat); Precision = 15; }

        public int Precision { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }

        /// <summary>Whether the value is shown as money.</summary>
        public bool currency { get { return FCurrency; } set { FCurrency = value; } }

        protected internal override int GetDataSize() { return 8; }
        protected internal override double GetAsFloat() { return ReadValue(false, delegate (IntPtr b) { return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(b)); }, 0.0); }

        protected internal override void SetAsFloat(double Value)
        {
            if ((MinValue != 0 || MaxValue != 0) && (Value < MinValue || Value > MaxValue))
                throw new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SFieldRangeError, Value, DisplayName, MinValue, MaxValue));
            WriteValue(false, delegate (IntPtr b) { Marshal.WriteInt64(b, BitConverter.DoubleToInt64Bits(Value)); });
        }

        protected internal override int GetAsInteger() { return checked((int)Math.Round(GetAsFloat())); }
        protected internal override void SetAsInteger(int Value) { SetAsFloat(Value); }
        protected internal override long GetAsLargeInt() { return checked((long)Math.Round(GetAsFloat())); }
        /// <summary>
        /// The "R" format can give up to 17 significant digits, so 0.1 + 0.2 reads as
        /// "0.30000000000000004". The VCL's TFloatField.GetAsString uses FloatToStr, which rounds
        /// to 15 digits and gives "0.3".
        /// </summary>
        protected internal override string GetAsString() { return IsNull ? "" : GetAsFloat().ToString("R", CultureInfo.CurrentCulture); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsFloat(double.Parse(Value.Trim(), CultureInfo.CurrentCulture));
        }

        protected internal override void GetText(ref string Text, bool DisplayText)
        {
            if (IsNull) { Text = ""; return; }
            string f = DisplayText ? DisplayFormat : EditFormat;
            if (string.IsNullOrEmpty(f)) f = FCurrency ? "C" : "G" + Precision;
            Text = GetAsFloat().ToString(f, CultureInfo.CurrentCulture);
        }

        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsFloat(); }
        protected internal override void SetVarValue(object Value) { SetAsFloat(Units.Db.ToDouble(Value)); }

        public override bool IsValidChar(char InputChar)
        {
            return base.IsValidChar(InputChar) || InputChar == 'e' || InputChar == 'E'
                || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(InputChar) >= 0;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahp : FieldClass
        {
            public static ahp ejl;
            static ahp() { ejl = new ahp(); }
            public ahp() { FInstanceTypeHandle = typeof(TFloatField).TypeHandle; }
        }
    }

    public class TCurrencyField : TFloatField
    {
        public TCurrencyField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftCurrency); currency = true; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahq : FieldClass
        {
            public static ahq ejm;
            static ahq() { ejm = new ahq(); }
            public ahq() { FInstanceTypeHandle = typeof(TCurrencyField).TypeHandle; }
        }
    }

    /// <summary>BCD numbers: the value in the field's buffer is a Currency (the number times 10000 in 64 bits).</summary>
    public class TBCDField : TNumericField
    {
        public TBCDField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBCD); Size = 4; }

        public int Precision { get; set; }
        public bool currency { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        protected internal override int GetDataSize() { return 34; }

        protected internal override Currency GetAsCurrency()
        {
            return ReadValue(false, delegate (IntPtr b) { return Currency.FromScaled(Marshal.ReadInt64(b)); }, default(Currency));
        }

        protected internal override void SetAsCurrency(Currency Value)
        {
            if ((MinValue != 0 || MaxValue != 0) && (Value.ToDecimal() < MinValue || Value.ToDecimal() > MaxValue))
                throw new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SFieldRangeError, Value, DisplayName, MinValue, MaxValue));
            WriteValue(false, delegate (IntPtr b) { Marshal.WriteInt64(b, Value.FValue); });
        }

        protected internal override double GetAsFloat() { return GetAsCurrency().ToDouble(); }
        protected internal override void SetAsFloat(double Value) { SetAsCurrency(new Currency(Value)); }
        protected internal override int GetAsInteger() { return (int)GetAsCurrency(); }
        protected internal override void SetAsInteger(int Value) { SetAsCurrency(Value); }
        protected internal override string GetAsString() { return IsNull ? "" : GetAsCurrency().ToDecimal().ToString(CultureInfo.CurrentCulture); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsCurrency(decimal.Parse(Value.Trim(), CultureInfo.CurrentCulture));
        }

        protected internal override TBcd GetAsBCD() { return Units.FMTBcd.StrToBcd(GetAsCurrency().ToDecimal().ToString(CultureInfo.InvariantCulture)); }
        protected internal override void SetAsBCD(TBcd Value) { SetAsCurrency(decimal.Parse(Units.FMTBcd.BcdToStr(Value), CultureInfo.CurrentCulture)); }
        protected internal override void GetText(ref string Text, bool DisplayText) { Text = IsNull ? "" : FormatValue(GetAsCurrency().ToDecimal(), DisplayText); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsCurrency(); }

        protected internal override void SetVarValue(object Value)
        {
            if (Value is Currency) SetAsCurrency((Currency)Value);
            else SetAsCurrency(Convert.ToDecimal(Units.Db.ToDouble(Value)));
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahf : FieldClass
        {
            public static ahf ejb;
            static ahf() { ejb = new ahf(); }
            public ahf() { FInstanceTypeHandle = typeof(TBCDField).TypeHandle; }
        }
    }

    /// <summary>Wide BCD numbers: the field's buffer holds a TBcd (34 bytes).</summary>
    public class TFMTBCDField : TNumericField
    {
        public TFMTBCDField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftFMTBcd); Size = 8; Precision = 15; }

        public int Precision { get; set; }
        public bool currency { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }

        protected internal override int GetDataSize() { return 34; }

        protected internal override TBcd GetAsBCD()
        {
            return ReadValue(true, delegate (IntPtr b) { byte[] a = new byte[34]; Marshal.Copy(b, a, 0, 34); return TBcd.FromBytes(a); }, Units.FMTBcd.NullBcd());
        }

        protected internal override void SetAsBCD(TBcd Value)
        {
            byte[] a = TBcd.ToBytes(Value);
            WriteValue(true, delegate (IntPtr b) { Marshal.Copy(a, 0, b, Math.Min(a.Length, 34)); });
        }

        protected internal override string GetAsString() { return IsNull ? "" : Units.FMTBcd.BcdToStr(GetAsBCD()); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsBCD(Units.FMTBcd.StrToBcd(Value.Trim()));
        }

        protected internal override double GetAsFloat() { return IsNull ? 0 : Units.FMTBcd.BcdToDouble(GetAsBCD()); }
        protected internal override void SetAsFloat(double Value) { SetAsBCD(Units.FMTBcd.DoubleToBcd(Value)); }
        protected internal override int GetAsInteger() { return checked((int)Math.Round(GetAsFloat())); }
        protected internal override void SetAsInteger(int Value) { SetAsBCD(Units.FMTBcd.IntegerToBcd(Value)); }
        protected internal override Currency GetAsCurrency() { return IsNull ? default(Currency) : new Currency(decimal.Parse(GetAsString(), CultureInfo.CurrentCulture)); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : (object)GetAsBCD(); }
        protected internal override void SetVarValue(object Value) { SetAsBCD(Units.FMTBcd.VarToBcd(Value)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahh : FieldClass
        {
            public static ahh ejd;
            static ahh() { ejd = new ahh(); }
            public ahh() { FInstanceTypeHandle = typeof(TFMTBCDField).TypeHandle; }
        }
    }

    // ------------------------------------------------------------------ booleans, dates and times

    public class TBooleanField : TField
    {
        public TBooleanField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBoolean); }

        protected internal override int GetDataSize() { return 2; }
        protected internal override bool GetAsBoolean() { return ReadValue(false, delegate (IntPtr b) { return Marshal.ReadInt16(b) != 0; }, false); }
        protected internal override void SetAsBoolean(bool Value) { WriteValue(false, delegate (IntPtr b) { Marshal.WriteInt16(b, (short)(Value ? 1 : 0)); }); }
        /// <summary>
        /// The texts are fixed as "True" and "False" because this stub has no DisplayValues
        /// property. The VCL's TBooleanField takes these texts from DisplayValues, which defaults
        /// to "True;False".
        /// </summary>
        protected internal override string GetAsString() { return IsNull ? "" : GetAsBoolean() ? "True" : "False"; }

        protected internal override void SetAsString(string Value)
        {
            string s = (Value ?? "").Trim();
            // Only the first character after trimming decides the value here: T, t, Y, y or 1
            // gives true, and F, f, N, n or 0 gives false, so "yes" and "0" are both accepted. The
            // VCL's TBooleanField matches the text against the start of its DisplayValues texts
            // instead.
            if (s == "") Clear();
            else if ("TtYy1".IndexOf(s[0]) >= 0) SetAsBoolean(true);
            else if ("FfNn0".IndexOf(s[0]) >= 0) SetAsBoolean(false);
            else throw new EDatabaseError(Units.Db.Fmt(Units.DBConsts.SInvalidBoolValue, Value));
        }

        protected internal override int GetAsInteger() { return GetAsBoolean() ? 1 : 0; }
        protected internal override void SetAsInteger(int Value) { SetAsBoolean(Value != 0); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsBoolean(); }
        protected internal override void SetVarValue(object Value) { if (Value is string) SetAsString((string)Value); else SetAsBoolean(Convert.ToBoolean(Value)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aho : FieldClass
        {
            public static aho ejk;
            static aho() { ejk = new aho(); }
            public aho() { FInstanceTypeHandle = typeof(TBooleanField).TypeHandle; }
        }
    }

    /// <summary>Date and time: the field's buffer holds the TDateTime as a double.</summary>
    public class TDateTimeField : TField
    {
        public TDateTimeField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDateTime); }

        public string DisplayFormat { get; set; }

        protected internal override int GetDataSize() { return 8; }

        protected internal override TDateTime GetAsDateTime()
        {
            return ReadValue(false, delegate (IntPtr b) { return new TDateTime(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(b))); }, new TDateTime(0));
        }

        protected internal override void SetAsDateTime(TDateTime Value)
        {
            WriteValue(false, delegate (IntPtr b) { Marshal.WriteInt64(b, BitConverter.DoubleToInt64Bits(Value.Value)); });
        }

        protected internal override double GetAsFloat() { return GetAsDateTime().Value; }
        protected internal override void SetAsFloat(double Value) { SetAsDateTime(new TDateTime(Value)); }

        protected internal virtual string DefaultFormat() { return "G"; }

        protected internal override string GetAsString()
        {
            string r = "";
            GetText(ref r, false);
            return r;
        }

        protected internal override void GetText(ref string Text, bool DisplayText)
        {
            if (IsNull) { Text = ""; return; }
            DateTime d = GetAsDateTime().ToDateTime();
            // Without a display format, a date-time is shown with the culture's "G" pattern, which
            // always includes the time, even at midnight. The VCL's default format "c" leaves the
            // time out when the value is exactly midnight, so the two can show different text for
            // the same value.
            Text = DisplayText && !string.IsNullOrEmpty(DisplayFormat) ? Borland.Vcl.Units.SysUtils.FormatDateTime(DisplayFormat, GetAsDateTime())
                : d.ToString(DefaultFormat(), CultureInfo.CurrentCulture);
        }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsDateTime(Units.Db.ToDateTime(Value));
        }

        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsDateTime(); }
        protected internal override void SetVarValue(object Value) { SetAsDateTime(Units.Db.ToDateTime(Value)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahs : FieldClass
        {
            public static ahs ejo;
            static ahs() { ejo = new ahs(); }
            public ahs() { FInstanceTypeHandle = typeof(TDateTimeField).TypeHandle; }
        }
    }

    /// <summary>Dates: the native value is the day number (4 bytes); the field reads it as a TDateTime.</summary>
    public class TDateField : TDateTimeField
    {
        public TDateField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDate); }
        protected internal override int GetDataSize() { return 4; }
        protected internal override string DefaultFormat() { return "d"; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahr : FieldClass
        {
            public static ahr ejn;
            static ahr() { ejn = new ahr(); }
            public ahr() { FInstanceTypeHandle = typeof(TDateField).TypeHandle; }
        }
    }

    /// <summary>Times: the native value is the milliseconds of the day (4 bytes).</summary>
    public class TTimeField : TDateTimeField
    {
        public TTimeField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftTime); }
        protected internal override int GetDataSize() { return 4; }
        protected internal override string DefaultFormat() { return "T"; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aht : FieldClass
        {
            public static aht ejp;
            static aht() { ejp = new aht(); }
            public aht() { FInstanceTypeHandle = typeof(TTimeField).TypeHandle; }
        }
    }

    /// <summary>SQL time stamps: the field's buffer holds a TSQLTimeStamp.</summary>
    public class TSQLTimeStampField : TField
    {
        public TSQLTimeStampField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftTimeStamp); }

        protected internal override int GetDataSize() { return TSQLTimeStamp.SizeOf; }

        protected internal override TSQLTimeStamp GetAsSqlTimeStamp()
        {
            return ReadValue(true, delegate (IntPtr b) { byte[] a = new byte[TSQLTimeStamp.SizeOf]; Marshal.Copy(b, a, 0, a.Length); return TSQLTimeStamp.FromBytes(a); },
                Units.SqlTimSt.NullSQLTimeStamp());
        }

        protected internal override void SetAsSQLTimeStamp(TSQLTimeStamp Value)
        {
            byte[] a = TSQLTimeStamp.ToBytes(Value);
            WriteValue(true, delegate (IntPtr b) { Marshal.Copy(a, 0, b, a.Length); });
        }

        protected internal override TDateTime GetAsDateTime() { return IsNull ? new TDateTime(0) : Units.SqlTimSt.SQLTimeStampToDateTime(GetAsSqlTimeStamp()); }
        protected internal override void SetAsDateTime(TDateTime Value) { SetAsSQLTimeStamp(Units.SqlTimSt.DateTimeToSQLTimeStamp(Value)); }
        protected internal override string GetAsString() { return IsNull ? "" : Units.SqlTimSt.SQLTimeStampToStr("", GetAsSqlTimeStamp()); }

        protected internal override void SetAsString(string Value)
        {
            if (string.IsNullOrEmpty(Value)) Clear(); else SetAsSQLTimeStamp(Units.SqlTimSt.StrToSQLTimeStamp(Value));
        }

        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsSqlTimeStamp(); }
        protected internal override void SetVarValue(object Value) { SetAsSQLTimeStamp(Units.SqlTimSt.VarToSQLTimeStamp(Value)); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aid : FieldClass
        {
            public static aid ejz;
            static aid() { ejz = new aid(); }
            public aid() { FInstanceTypeHandle = typeof(TSQLTimeStampField).TypeHandle; }
        }
    }

    // ------------------------------------------------------------------ binary

    public class TBinaryField : TField
    {
        public TBinaryField(Component AOwner) : base(AOwner) { Size = 16; }

        protected internal override byte[] GetAsBytes()
        {
            return ReadValue(true, delegate (IntPtr b) { byte[] a = new byte[DataSize]; Marshal.Copy(b, a, 0, a.Length); return a; }, new byte[0]);
        }

        protected internal override void SetAsBytes(byte[] Value)
        {
            byte[] a = Value ?? new byte[0];
            WriteValue(true, delegate (IntPtr b) { Marshal.Copy(a, 0, b, Math.Min(a.Length, DataSize)); });
        }

        protected internal override string GetAsString() { return IsNull ? "" : Borland.Delphi.Units.System.FromAnsiText(GetAsBytes()); }
        protected internal override void SetAsString(string Value) { SetAsBytes(Borland.Delphi.Units.System.ToAnsiText(Value)); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsBytes(); }
        protected internal override void SetVarValue(object Value) { if (Value is byte[]) SetAsBytes((byte[])Value); else SetAsString(Units.Db.ToStr(Value)); }
    }

    public class TBytesField : TBinaryField
    {
        public TBytesField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBytes); }
        protected internal override int GetDataSize() { return Size; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahd : FieldClass
        {
            public static ahd eiz;
            static ahd() { eiz = new ahd(); }
            public ahd() { FInstanceTypeHandle = typeof(TBytesField).TypeHandle; }
        }
    }

    /// <summary>Variable-length bytes: a 16-bit length, then the bytes.</summary>
    public class TVarBytesField : TBytesField
    {
        public TVarBytesField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftVarBytes); }
        protected internal override int GetDataSize() { return Size + 2; }

        protected internal override byte[] GetAsBytes()
        {
            return ReadValue(true, delegate (IntPtr b)
            {
                int n = Math.Min((ushort)Marshal.ReadInt16(b), Size);
                byte[] a = new byte[n];
                Marshal.Copy(b + 2, a, 0, n);
                return a;
            }, new byte[0]);
        }

        protected internal override void SetAsBytes(byte[] Value)
        {
            byte[] a = Value ?? new byte[0];
            int n = Math.Min(a.Length, Size);
            WriteValue(true, delegate (IntPtr b) { Marshal.WriteInt16(b, (short)n); Marshal.Copy(a, 0, b + 2, n); });
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahc : FieldClass
        {
            public static ahc eiy;
            static ahc() { eiy = new ahc(); }
            public ahc() { FInstanceTypeHandle = typeof(TVarBytesField).TypeHandle; }
        }
    }

    /// <summary>Blobs: the value is read and written through the data set's blob stream.</summary>
    public class TBlobField : TField
    {
        private bool FModified;
        private TBlobType FBlobType = TBlobType.ftBlob;

        public TBlobField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBlob); }

        public bool Modified { get { return FModified; } set { FModified = value; } }

        public TBlobType BlobType
        {
            get { return FBlobType; }
            set { FBlobType = value; SetDataType((TFieldType)(int)value); }
        }

        public bool Transliterate { get; set; }

        public override void SetFieldType(TFieldType Value) { if (IsBlobType(Value)) BlobType = (TBlobType)(int)Value; }

        protected internal override int GetDataSize() { return 0; }

        protected internal override bool GetCanModify() { return base.GetCanModify(); }

        protected internal override bool GetIsNull()
        {
            if (Modified)
            {
                TStream s = DataSet.CreateBlobStream(this, TBlobStreamMode.bmRead);
                try { return s == null || s.Size == 0; }
                finally { if (s != null) s.Dispose(); }
            }
            return base.GetIsNull();
        }

        public override void Clear()
        {
            TStream s = DataSet.CreateBlobStream(this, TBlobStreamMode.bmWrite);
            if (s != null) s.Dispose();
        }

        public void LoadFromStream(TStream Stream)
        {
            TStream s = DataSet.CreateBlobStream(this, TBlobStreamMode.bmWrite);
            try
            {
                byte[] buf = new byte[65536];
                int n;
                while ((n = Stream.Read(buf, 0, buf.Length)) > 0) s.Write(buf, 0, n);
            }
            finally { s.Dispose(); }
        }

        public void SaveToStream(TStream Stream)
        {
            byte[] a = GetAsBytes();
            Stream.Write(a, 0, a.Length);
        }

        protected internal override byte[] GetAsBytes()
        {
            TStream s = DataSet.CreateBlobStream(this, TBlobStreamMode.bmRead);
            if (s == null) return new byte[0];
            try
            {
                List<byte> all = new List<byte>();
                byte[] buf = new byte[65536];
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    for (int i = 0; i < n; i++) all.Add(buf[i]);
                return all.ToArray();
            }
            finally { s.Dispose(); }
        }

        protected internal override void SetAsBytes(byte[] Value)
        {
            TStream s = DataSet.CreateBlobStream(this, TBlobStreamMode.bmWrite);
            try { if (Value != null && Value.Length > 0) s.Write(Value, 0, Value.Length); }
            finally { s.Dispose(); }
        }

        protected internal override string GetAsString() { return Borland.Delphi.Units.System.FromAnsiText(GetAsBytes()); }
        protected internal override void SetAsString(string Value) { SetAsBytes(Borland.Delphi.Units.System.ToAnsiText(Value ?? "")); }
        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : (object)GetAsBytes(); }
        protected internal override void SetVarValue(object Value) { if (Value is byte[]) SetAsBytes((byte[])Value); else SetAsString(Units.Db.ToStr(Value)); }
        protected internal override void GetText(ref string Text, bool DisplayText) { Text = GetClassDesc(); }

        public static bool IsBlobType(TFieldType DataType) { return DataType >= TFieldType.ftBlob && DataType <= TFieldType.ftTypedBinary || DataType == TFieldType.ftOraBlob || DataType == TFieldType.ftOraClob; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahk : FieldClass
        {
            public static ahk ejg;
            static ahk() { ejg = new ahk(); }
            public ahk() { FInstanceTypeHandle = typeof(TBlobField).TypeHandle; }
            public override bool IsBlob() { return true; }
        }
    }

    /// <summary>Text blobs: the text is the blob's bytes.</summary>
    public class TMemoField : TBlobField
    {
        public TMemoField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftMemo); }

        protected internal override object GetAsVariant() { return IsNull ? (object)DBNull.Value : GetAsString(); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahv : ahk
        {
            public static ahv ejr;
            static ahv() { ejr = new ahv(); }
            public ahv() { FInstanceTypeHandle = typeof(TMemoField).TypeHandle; }
        }
    }

    public class TGraphicField : TBlobField
    {
        public TGraphicField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftGraphic); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahw : ahk
        {
            public static ahw ejs;
            static ahw() { ejs = new ahw(); }
            public ahw() { FInstanceTypeHandle = typeof(TGraphicField).TypeHandle; }
        }
    }

    // ------------------------------------------------------------------ object fields

    /// <summary>Fields made of child fields (ADT, array, nested data set, reference).</summary>
    public class TObjectField : TField
    {
        private readonly TFields FFields;

        public TObjectField(Component AOwner) : base(AOwner) { FFields = new TFields(null); }

        public TFields Fields { get { return FFields; } }
        public string ObjectType { get; set; }
        public int FieldCount { get { return FFields.Count; } }

        protected internal override int GetDataSize() { return 0; }
        protected internal override string GetAsString() { return GetClassDesc(); }
        protected internal override bool GetIsNull() { for (int i = 0; i < FFields.Count; i++) if (!FFields[i].IsNull) return false; return true; }

        protected internal override object GetAsVariant()
        {
            object[] r = new object[FFields.Count];
            for (int i = 0; i < r.Length; i++) r[i] = FFields[i].Value;
            return r;
        }

        protected internal override void SetVarValue(object Value)
        {
            object[] a = Value as object[];
            if (a == null) throw AccessError("Variant");
            for (int i = 0; i < a.Length && i < FFields.Count; i++) FFields[i].Value = a[i];
        }
    }

    public class TADTField : TObjectField
    {
        public TADTField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftADT); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ahz : FieldClass
        {
            public static ahz ejv;
            static ahz() { ejv = new ahz(); }
            public ahz() { FInstanceTypeHandle = typeof(TADTField).TypeHandle; }
        }
    }

    public class TArrayField : TObjectField
    {
        public TArrayField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftArray); Size = 10; }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class aia : FieldClass
        {
            public static aia ejw;
            static aia() { ejw = new aia(); }
            public aia() { FInstanceTypeHandle = typeof(TArrayField).TypeHandle; }
        }
    }

    public class TDataSetField : TObjectField
    {
        public TDataSetField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDataSet); }

        public TDataSet NestedDataSet { get; set; }
    }

    public class TReferenceField : TDataSetField
    {
        public TReferenceField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftReference); }

        public string ReferenceTableName { get; set; }
    }
}
namespace Borland.Vcl
{
    /// <summary>
    /// Delphi TDataSet: a cursor over records seen through a window of record buffers. The data set
    /// keeps BufferCount buffers (plus one spare, the TempBuffer) filled by the descendant's GetRecord,
    /// tracks the active buffer and the buffer the descendant's cursor stands on, and moves between
    /// the states Inactive, Browse, Edit, Insert (and the temporary ones: CalcFields, Filter, OldValue
    /// ...). Opening, closing, posting, cancelling and deleting call the Internal* virtuals; field
    /// values go through GetFieldData/SetFieldData.
    /// </summary>
    public class TDataSet : Component, IDisposable
    {
        private readonly TFields FFields;
        private TFieldDefs FFieldDefs;
        private TFieldDefList FFieldDefList;
        private readonly List<TDataSource> FDataSources = new List<TDataSource>();
        private TList FNestedDataSets;
        private TDataSetState FState = TDataSetState.dsInactive;
        private TDataSetState FSavedState;
        private bool FActive;
        private bool FBOF = true;
        private bool FEOF = true;
        private bool FModified;
        private bool FFound;
        private bool FDefaultFields;
        private bool FFiltered;
        private string FFilterText = "";
        private TFilterOptions FFilterOptions;
        private TFilterRecordEvent FOnFilterRecord;
        private int FBlockReadSize;
        private int FDisableCount;
        private bool FChangedWhileDisabled;
        private bool FAutoCalcFields = true;
        private bool FObjectView;
        private bool FSparseArrays;
        private int FBookmarkSize;
        private int FCalcFieldsSize;
        private bool FInternalCalcFields;
        private bool FInOpen;

        private readonly List<IntPtr> FBuffers = new List<IntPtr>();
        private int FBufferCount = 1;
        internal int FRecordCount;
        internal int FActiveRecord;
        private int FCurrentRecord = -1;
        private IntPtr FCalcBuffer;

        public TDataSet(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FFields = new TFields(this);
        }

        // ------------------------------------------------------------ events

        private TDataSetNotifyEvent FBeforeOpen, FAfterOpen, FBeforeClose, FAfterClose, FBeforeInsert, FAfterInsert,
            FBeforeEdit, FAfterEdit, FBeforePost, FAfterPost, FBeforeCancel, FAfterCancel, FBeforeDelete, FAfterDelete,
            FBeforeScroll, FAfterScroll, FBeforeRefresh, FAfterRefresh, FOnCalcFields, FOnNewRecord;

        public event TDataSetNotifyEvent BeforeOpen { add { FBeforeOpen += value; } remove { FBeforeOpen -= value; } }
        public event TDataSetNotifyEvent AfterOpen { add { FAfterOpen += value; } remove { FAfterOpen -= value; } }
        public event TDataSetNotifyEvent BeforeClose { add { FBeforeClose += value; } remove { FBeforeClose -= value; } }
        public event TDataSetNotifyEvent AfterClose { add { FAfterClose += value; } remove { FAfterClose -= value; } }
        public event TDataSetNotifyEvent BeforeInsert { add { FBeforeInsert += value; } remove { FBeforeInsert -= value; } }
        public event TDataSetNotifyEvent AfterInsert { add { FAfterInsert += value; } remove { FAfterInsert -= value; } }
        public event TDataSetNotifyEvent BeforeEdit { add { FBeforeEdit += value; } remove { FBeforeEdit -= value; } }
        public event TDataSetNotifyEvent AfterEdit { add { FAfterEdit += value; } remove { FAfterEdit -= value; } }
        public event TDataSetNotifyEvent BeforePost { add { FBeforePost += value; } remove { FBeforePost -= value; } }
        public event TDataSetNotifyEvent AfterPost { add { FAfterPost += value; } remove { FAfterPost -= value; } }
        public event TDataSetNotifyEvent BeforeCancel { add { FBeforeCancel += value; } remove { FBeforeCancel -= value; } }
        public event TDataSetNotifyEvent AfterCancel { add { FAfterCancel += value; } remove { FAfterCancel -= value; } }
        public event TDataSetNotifyEvent BeforeDelete { add { FBeforeDelete += value; } remove { FBeforeDelete -= value; } }
        public event TDataSetNotifyEvent AfterDelete { add { FAfterDelete += value; } remove { FAfterDelete -= value; } }
        public event TDataSetNotifyEvent BeforeScroll { add { FBeforeScroll += value; } remove { FBeforeScroll -= value; } }
        public event TDataSetNotifyEvent AfterScroll { add { FAfterScroll += value; } remove { FAfterScroll -= value; } }
        public event TDataSetNotifyEvent BeforeRefresh { add { FBeforeRefresh += value; } remove { FBeforeRefresh -= value; } }
        public event TDataSetNotifyEvent AfterRefresh { add { FAfterRefresh += value; } remove { FAfterRefresh -= value; } }
        public event TDataSetNotifyEvent OnCalcFields { add { FOnCalcFields += value; } remove { FOnCalcFields -= value; } }
        public event TDataSetNotifyEvent OnNewRecord { add { FOnNewRecord += value; } remove { FOnNewRecord -= value; } }

        public TDataSetNotifyEvent get_BeforeOpen() { return FBeforeOpen; }
        public void set_BeforeOpen(TDataSetNotifyEvent Value) { FBeforeOpen = Value; }
        public TDataSetNotifyEvent get_AfterOpen() { return FAfterOpen; }
        public void set_AfterOpen(TDataSetNotifyEvent Value) { FAfterOpen = Value; }
        public TDataSetNotifyEvent get_BeforeClose() { return FBeforeClose; }
        public void set_BeforeClose(TDataSetNotifyEvent Value) { FBeforeClose = Value; }
        public TDataSetNotifyEvent get_AfterClose() { return FAfterClose; }
        public void set_AfterClose(TDataSetNotifyEvent Value) { FAfterClose = Value; }
        public TDataSetNotifyEvent get_BeforeInsert() { return FBeforeInsert; }
        public void set_BeforeInsert(TDataSetNotifyEvent Value) { FBeforeInsert = Value; }
        public TDataSetNotifyEvent get_AfterInsert() { return FAfterInsert; }
        public void set_AfterInsert(TDataSetNotifyEvent Value) { FAfterInsert = Value; }
        public TDataSetNotifyEvent get_BeforeEdit() { return FBeforeEdit; }
        public void set_BeforeEdit(TDataSetNotifyEvent Value) { FBeforeEdit = Value; }
        public TDataSetNotifyEvent get_AfterEdit() { return FAfterEdit; }
        public void set_AfterEdit(TDataSetNotifyEvent Value) { FAfterEdit = Value; }
        public TDataSetNotifyEvent get_BeforePost() { return FBeforePost; }
        public void set_BeforePost(TDataSetNotifyEvent Value) { FBeforePost = Value; }
        public TDataSetNotifyEvent get_AfterPost() { return FAfterPost; }
        public void set_AfterPost(TDataSetNotifyEvent Value) { FAfterPost = Value; }
        public TDataSetNotifyEvent get_BeforeCancel() { return FBeforeCancel; }
        public void set_BeforeCancel(TDataSetNotifyEvent Value) { FBeforeCancel = Value; }
        public TDataSetNotifyEvent get_AfterCancel() { return FAfterCancel; }
        public void set_AfterCancel(TDataSetNotifyEvent Value) { FAfterCancel = Value; }
        public TDataSetNotifyEvent get_BeforeDelete() { return FBeforeDelete; }
        public void set_BeforeDelete(TDataSetNotifyEvent Value) { FBeforeDelete = Value; }
        public TDataSetNotifyEvent get_AfterDelete() { return FAfterDelete; }
        public void set_AfterDelete(TDataSetNotifyEvent Value) { FAfterDelete = Value; }
        public TDataSetNotifyEvent get_BeforeScroll() { return FBeforeScroll; }
        public void set_BeforeScroll(TDataSetNotifyEvent Value) { FBeforeScroll = Value; }
        public TDataSetNotifyEvent get_AfterScroll() { return FAfterScroll; }
        public void set_AfterScroll(TDataSetNotifyEvent Value) { FAfterScroll = Value; }
        public TDataSetNotifyEvent get_BeforeRefresh() { return FBeforeRefresh; }
        public void set_BeforeRefresh(TDataSetNotifyEvent Value) { FBeforeRefresh = Value; }
        public TDataSetNotifyEvent get_AfterRefresh() { return FAfterRefresh; }
        public void set_AfterRefresh(TDataSetNotifyEvent Value) { FAfterRefresh = Value; }
        public TDataSetNotifyEvent get_OnCalcFields() { return FOnCalcFields; }
        public void set_OnCalcFields(TDataSetNotifyEvent Value) { FOnCalcFields = Value; }
        public TDataSetNotifyEvent get_OnNewRecord() { return FOnNewRecord; }
        public void set_OnNewRecord(TDataSetNotifyEvent Value) { FOnNewRecord = Value; }

        public event TFilterRecordEvent OnFilterRecord
        {
            add { SetOnFilterRecord((TFilterRecordEvent)Delegate.Combine(FOnFilterRecord, value)); }
            remove { SetOnFilterRecord((TFilterRecordEvent)Delegate.Remove(FOnFilterRecord, value)); }
        }

        public TFilterRecordEvent get_OnFilterRecord() { return FOnFilterRecord; }
        public void set_OnFilterRecord(TFilterRecordEvent Value) { SetOnFilterRecord(Value); }
        protected internal virtual void SetOnFilterRecord(TFilterRecordEvent Value) { FOnFilterRecord = Value; }

        protected internal virtual void DoBeforeOpen() { if (FBeforeOpen != null) FBeforeOpen(this); }
        protected internal virtual void DoAfterOpen() { if (FAfterOpen != null) FAfterOpen(this); }
        protected internal virtual void DoBeforeClose() { if (FBeforeClose != null) FBeforeClose(this); }
        protected internal virtual void DoAfterClose() { if (FAfterClose != null) FAfterClose(this); }
        protected internal virtual void DoBeforeInsert() { if (FBeforeInsert != null) FBeforeInsert(this); }
        protected internal virtual void DoAfterInsert() { if (FAfterInsert != null) FAfterInsert(this); }
        protected internal virtual void DoBeforeEdit() { if (FBeforeEdit != null) FBeforeEdit(this); }
        protected internal virtual void DoAfterEdit() { if (FAfterEdit != null) FAfterEdit(this); }
        protected internal virtual void DoBeforePost() { if (FBeforePost != null) FBeforePost(this); }
        protected internal virtual void DoAfterPost() { if (FAfterPost != null) FAfterPost(this); }
        protected internal virtual void DoBeforeCancel() { if (FBeforeCancel != null) FBeforeCancel(this); }
        protected internal virtual void DoAfterCancel() { if (FAfterCancel != null) FAfterCancel(this); }
        protected internal virtual void DoBeforeDelete() { if (FBeforeDelete != null) FBeforeDelete(this); }
        protected internal virtual void DoAfterDelete() { if (FAfterDelete != null) FAfterDelete(this); }
        protected internal virtual void DoBeforeScroll() { if (FBeforeScroll != null) FBeforeScroll(this); }
        protected internal virtual void DoAfterScroll() { if (FAfterScroll != null) FAfterScroll(this); }
        protected internal virtual void DoBeforeRefresh() { if (FBeforeRefresh != null) FBeforeRefresh(this); }
        protected internal virtual void DoAfterRefresh() { if (FAfterRefresh != null) FAfterRefresh(this); }
        protected internal virtual void DoOnCalcFields() { if (FOnCalcFields != null) FOnCalcFields(this); }
        protected internal virtual void DoOnNewRecord() { if (FOnNewRecord != null) FOnNewRecord(this); }

        // ------------------------------------------------------------ the descendant's part

        protected internal virtual IntPtr AllocRecordBuffer() { return IntPtr.Zero; }
        protected internal virtual void FreeRecordBuffer(ref IntPtr Buffer) { Buffer = IntPtr.Zero; }
        protected internal virtual TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck) { return TGetResult.grError; }
        protected internal virtual ushort GetRecordSize() { return 0; }
        protected internal virtual void GetBookmarkData(IntPtr Buffer, ref IntPtr Bookmark) { }
        protected internal virtual void SetBookmarkData(IntPtr Buffer, IntPtr Bookmark) { }
        protected internal virtual TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return TBookmarkFlag.bfCurrent; }
        protected internal virtual void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { }
        protected internal virtual bool IsCursorOpen() { return false; }
        protected internal virtual void InternalOpen() { }
        protected internal virtual void InternalClose() { }
        protected internal virtual void InternalFirst() { }
        protected internal virtual void InternalLast() { }
        protected internal virtual void InternalEdit() { }
        protected internal virtual void InternalInsert() { }
        protected internal virtual void InternalDelete() { }
        protected internal virtual void InternalCancel() { }
        protected internal virtual void InternalRefresh() { }
        protected internal virtual void InternalInitFieldDefs() { }
        protected internal virtual void InternalInitRecord(IntPtr Buffer) { }
        protected internal virtual void InternalAddRecord(IntPtr Buffer, bool Append) { }
        protected internal virtual void InternalGotoBookmark(IntPtr Bookmark) { }
        protected internal virtual void InternalSetToRecord(IntPtr Buffer) { }
        protected internal virtual void InternalHandleException() { }

        /// <summary>The base part of posting: the required fields must have values.</summary>
        protected internal virtual void InternalPost() { CheckRequiredFields(); }

        protected internal virtual int GetRecNo() { return -1; }
        protected internal virtual void SetRecNo(int Value) { }
        protected internal virtual int GetRecordCount() { return -1; }
        protected internal virtual bool GetCanModify() { return true; }
        protected internal virtual TDataSource GetDataSource() { return null; }
        protected internal virtual void ClearCalcFields(IntPtr Buffer) { }
        protected internal virtual void CloseBlob(TField Field) { }
        public virtual TStream CreateBlobStream(TField Field, TBlobStreamMode Mode) { return null; }
        public virtual bool IsSequenced() { return true; }
        public virtual TUpdateStatus UpdateStatus() { return TUpdateStatus.usUnmodified; }
        public virtual bool BookmarkValid(IntPtr Bookmark) { return false; }
        public virtual int CompareBookmarks(IntPtr Bookmark1, IntPtr Bookmark2) { return 0; }
        public virtual bool Locate(string KeyFields, object KeyValues, TLocateOptions Options) { return false; }
        public virtual object Lookup(string KeyFields, object KeyValues, string ResultFields) { return DBNull.Value; }
        protected internal virtual bool FindRecord(bool Restart, bool GoForward) { return false; }
        public virtual void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields) { MasterFields.Clear(); DetailFields.Clear(); }
        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }

        /// <summary>Index definitions are the business of the table classes.</summary>
        protected internal virtual void UpdateIndexDefs() { }

        // ------------------------------------------------------------ fields and definitions

        public TFields Fields { get { return FFields; } }
        public int FieldCount { get { return FFields.Count; } }

        public TFieldDefs FieldDefs
        {
            get
            {
                if (FFieldDefs == null) FFieldDefs = new TFieldDefs(this);
                return FFieldDefs;
            }
            set { FieldDefs.Assign(value); }
        }

        public TFieldDefList FieldDefList
        {
            get
            {
                if (FFieldDefList == null) FFieldDefList = new TFieldDefList(this);
                return FFieldDefList;
            }
        }

        public bool DefaultFields { get { return FDefaultFields; } }
        public bool ObjectView { get { return FObjectView; } set { FObjectView = value; } }
        public bool SparseArrays { get { return FSparseArrays; } set { FSparseArrays = value; } }
        public bool AutoCalcFields { get { return FAutoCalcFields; } set { FAutoCalcFields = value; } }
        public int CalcFieldsSize { get { return FCalcFieldsSize; } }
        public int RecordSize { get { return GetRecordSize(); } }

        /// <summary>The class of the data sets created for the nested data set fields.</summary>
        public DelphiClassRef NestedDataSetClass { get; set; }

        public TList NestedDataSets
        {
            get
            {
                if (FNestedDataSets == null) FNestedDataSets = new TList();
                return FNestedDataSets;
            }
        }

        public TField FindField(string FieldName) { return FFields.FindField(FieldName); }
        public TField FieldByName(string FieldName) { return FFields.FieldByName(FieldName); }
        public TField FieldByNumber(int FieldNo) { return FFields.FieldByNumber(FieldNo); }

        public void GetFieldNames(TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                if (FFields.Count > 0) foreach (TField f in FFields) List.Add(f.FieldName);
                else { FieldDefs.Update(); for (int i = 0; i < FieldDefs.Count; i++) List.Add(FieldDefs[i].Name); }
            }
            finally { List.EndUpdate(); }
        }

        /// <summary>The values of the ';'-separated fields: one value, or an array of values.</summary>
        public object get_FieldValues(string FieldName)
        {
            if (FieldName.IndexOf(';') < 0) return FieldByName(FieldName).Value;
            List<object> values = new List<object>();
            int pos = 1;
            string name;
            while ((name = Units.Db.ExtractFieldName(FieldName, ref pos)) != "") values.Add(FieldByName(name).Value);
            return values.ToArray();
        }

        public void set_FieldValues(string FieldName, object Value)
        {
            if (FieldName.IndexOf(';') < 0) { FieldByName(FieldName).Value = Value; return; }
            object[] values = Value as object[];
            int pos = 1, i = 0;
            string name;
            while ((name = Units.Db.ExtractFieldName(FieldName, ref pos)) != "")
                FieldByName(name).Value = values == null ? Value : values[i++];
        }

        /// <summary>Brings the field definitions up to date: from the open cursor, or from a cursor opened for information only.</summary>
        public void InitFieldDefs()
        {
            if (IsCursorOpen() || FInOpen) InternalInitFieldDefs();
            else
            {
                try { OpenCursor(true); }
                finally { CloseCursor(); }
            }
        }

        /// <summary>The field class for a field type (Delphi's DefaultFieldClasses).</summary>
        internal static TField.aft DefaultFieldClass(TFieldType FieldType)
        {
            switch (FieldType)
            {
                case TFieldType.ftString: case TFieldType.ftFixedChar: return TStringField.agk.eig;
                case TFieldType.ftSmallint: return TSmallintField.ahl.ejh;
                case TFieldType.ftInteger: return TIntegerField.ahm.eji;
                case TFieldType.ftWord: return TWordField.ahn.ejj;
                case TFieldType.ftBoolean: return TBooleanField.aho.ejk;
                case TFieldType.ftFloat: return TFloatField.ahp.ejl;
                case TFieldType.ftCurrency: return TCurrencyField.ahq.ejm;
                case TFieldType.ftBCD: return TBCDField.ahf.ejb;
                case TFieldType.ftDate: return TDateField.ahr.ejn;
                case TFieldType.ftTime: return TTimeField.aht.ejp;
                case TFieldType.ftDateTime: return TDateTimeField.ahs.ejo;
                case TFieldType.ftBytes: return TBytesField.ahd.eiz;
                case TFieldType.ftVarBytes: return TVarBytesField.ahc.eiy;
                case TFieldType.ftAutoInc: return TAutoIncField.ahu.ejq;
                case TFieldType.ftMemo: case TFieldType.ftOraClob: return TMemoField.ahv.ejr;
                case TFieldType.ftGraphic: return TGraphicField.ahw.ejs;
                case TFieldType.ftBlob: case TFieldType.ftFmtMemo: case TFieldType.ftParadoxOle: case TFieldType.ftDBaseOle:
                case TFieldType.ftTypedBinary: case TFieldType.ftOraBlob: return TBlobField.ahk.ejg;
                case TFieldType.ftWideString: return TWideStringField.ahx.ejt;
                case TFieldType.ftLargeint: return TLargeintField.ahy.eju;
                case TFieldType.ftADT: return TADTField.ahz.ejv;
                case TFieldType.ftArray: return TArrayField.aia.ejw;
                case TFieldType.ftGuid: return TGuidField.aic.ejy;
                case TFieldType.ftTimeStamp: return TSQLTimeStampField.aid.ejz;
                case TFieldType.ftFMTBcd: return TFMTBCDField.ahh.ejd;
                // ftCursor, ftDataSet, ftReference, ftVariant, ftInterface and ftIDispatch have no
                // class here. CreateField then raises the unknown field type error, and
                // CreateFields does not skip these types. The VCL maps ftDataSet to TDataSetField,
                // ftReference to TReferenceField and ftVariant to TVariantField.
                default: return null;
            }
        }

        protected internal virtual TField.aft GetFieldClass(TFieldType FieldType) { return DefaultFieldClass(FieldType); }

        /// <summary>Creates one field for each field definition (the default fields).</summary>
        protected internal void CreateFields()
        {
            if (FObjectView)
            {
                for (int i = 0; i < FieldDefs.Count; i++)
                    if (FieldDefs[i].DataType != TFieldType.ftUnknown && (FieldDefs[i].Attributes & TFieldAttributes.faHiddenCol) == 0)
                        FieldDefs[i].CreateField(this);
            }
            else
            {
                FieldDefList.Update();
                for (int i = 0; i < FieldDefList.Count; i++)
                {
                    TFieldDef d = FieldDefList[i];
                    if (d.DataType != TFieldType.ftUnknown && d.DataType != TFieldType.ftADT && d.DataType != TFieldType.ftArray
                        && (d.Attributes & TFieldAttributes.faHiddenCol) == 0)
                        d.CreateField(this, null, FieldDefList.get_Strings(i));
                }
            }
        }

        protected internal void DestroyFields() { FFields.Clear(); }

        // ------------------------------------------------------------ provider support (IProviderSupport)

        /// <summary>Whether a transaction of the data set's database is open; a plain data set has none.</summary>
        protected internal virtual bool PSInTransaction() { return false; }

        /// <summary>Starts a transaction for a provider's updates; a plain data set has none to start.</summary>
        protected internal virtual void PSStartTransaction() { }

        /// <summary>The index that gives the records' default order; none for a plain data set.</summary>
        protected internal virtual TIndexDef PSGetDefaultOrder() { return null; }

        /// <summary>Ties the fields to the definitions (field numbers) and lays out the calculated fields.</summary>
        protected internal void BindFields(bool Binding)
        {
            FCalcFieldsSize = 0;
            FInternalCalcFields = false;
            for (int i = 0; i < FFields.Count; i++)
            {
                TField f = FFields[i];
                if (Binding)
                {
                    if (f.FieldKind == TFieldKind.fkCalculated || f.FieldKind == TFieldKind.fkLookup)
                    {
                        f.FFieldNo = -1;
                        f.FOffset = FCalcFieldsSize;
                        FCalcFieldsSize += f.DataSize + 1;
                    }
                    else
                    {
                        if (f.FieldKind == TFieldKind.fkInternalCalc) FInternalCalcFields = true;
                        TFieldDef d = FieldDefList.Find(f.FullName);
                        if (d == null) d = FieldDefList.Find(f.FieldName);
                        if (d == null)
                        {
                            if (f.FieldKind == TFieldKind.fkData)
                                Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldNotFound, new object[] { f.DisplayName }, this);
                        }
                        else
                        {
                            if (f.FieldKind == TFieldKind.fkData) CheckFieldCompatibility(f, d);
                            f.FFieldNo = d.FieldNo;
                        }
                    }
                }
                f.Bind(Binding);
            }
        }

        private static int TypeFamily(TFieldType T)
        {
            switch (T)
            {
                case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftWideString: case TFieldType.ftGuid: return 1;
                case TFieldType.ftSmallint: case TFieldType.ftInteger: case TFieldType.ftWord: case TFieldType.ftAutoInc: case TFieldType.ftLargeint: return 2;
                case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return 3;
                case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftDateTime: case TFieldType.ftTimeStamp: return 4;
                case TFieldType.ftBytes: case TFieldType.ftVarBytes: return 5;
                default: return TBlobField.IsBlobType(T) ? 6 : 100 + (int)T;
            }
        }

        /// <summary>A persistent field must be of the definition's kind of type (text, integer, real, date, bytes, blob).</summary>
        protected internal virtual void CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
        {
            TFieldType a = Field.DataType, b = FieldDef.DataType;
            if (a == b || a == TFieldType.ftUnknown || b == TFieldType.ftUnknown || TypeFamily(a) == TypeFamily(b)) return;
            Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldTypeMismatch, new object[] { Field.DisplayName, a.ToString().Substring(2), b.ToString().Substring(2) }, this);
        }

        protected internal void CheckRequiredFields()
        {
            foreach (TField f in FFields)
                if (f.Required && !f.ReadOnly && f.FieldKind == TFieldKind.fkData && f.IsNull)
                {
                    f.FocusControl();
                    Units.Db.DatabaseErrorFmt(Units.DBConsts.SFieldRequired, new object[] { f.DisplayName }, null);
                }
        }

        // ------------------------------------------------------------ field values

        /// <summary>Reads a field's native value from the active record into Buffer; false when null.</summary>
        public virtual bool GetFieldData(TField Field, IntPtr Buffer) { return false; }

        public virtual bool GetFieldData(int FieldNo, IntPtr Buffer) { return GetFieldData(FieldByNumber(FieldNo), Buffer); }

        /// <summary>Reads a field's value, converted from the native format when NativeFormat is false.</summary>
        public virtual bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
        {
            if (NativeFormat || Buffer == IntPtr.Zero) return GetFieldData(Field, Buffer);
            int size = Math.Max(Field.DataSize, 64);
            IntPtr native = Marshal.AllocHGlobal(size);
            try
            {
                Units.DBCommon.FillZero(native, size);
                bool result = GetFieldData(Field, native);
                if (result) DataConvert(Field, native, Buffer, false);
                return result;
            }
            finally { Marshal.FreeHGlobal(native); }
        }

        /// <summary>Writes a field's native value (null Buffer for a null value) into the active record.</summary>
        protected internal virtual void SetFieldData(TField Field, IntPtr Buffer) { }

        /// <summary>Writes a field's value, converted to the native format when NativeFormat is false.</summary>
        protected internal virtual void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
        {
            if (NativeFormat || Buffer == IntPtr.Zero) { SetFieldData(Field, Buffer); return; }
            int size = Math.Max(Field.DataSize, 64);
            IntPtr native = Marshal.AllocHGlobal(size);
            try
            {
                Units.DBCommon.FillZero(native, size);
                DataConvert(Field, Buffer, native, true);
                SetFieldData(Field, native);
            }
            finally { Marshal.FreeHGlobal(native); }
        }

        /// <summary>
        /// Converts between a field's value (TDateTime as a double) and the native format (dates as
        /// day numbers, times as milliseconds of the day, date-times as milliseconds); other types are
        /// the same in both and are copied.
        /// </summary>
        protected internal virtual void DataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
        {
            const double MSecsPerDay = 86400000.0;
            const int DateDelta = 693594;
            switch (Field.DataType)
            {
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    if (ToNative)
                    {
                        double dt = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
                        long ms = (long)Math.Round(Math.Abs(dt) * MSecsPerDay);
                        int days = (int)(ms / 86400000L) * Math.Sign(dt == 0 ? 1 : dt);
                        int time = (int)(ms % 86400000L);
                        if (Field.DataType == TFieldType.ftDate) Marshal.WriteInt32(Dest, days + DateDelta);
                        else if (Field.DataType == TFieldType.ftTime) Marshal.WriteInt32(Dest, time);
                        else Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)(days + DateDelta) * MSecsPerDay + time));
                    }
                    else
                    {
                        double r;
                        if (Field.DataType == TFieldType.ftDate) r = Marshal.ReadInt32(Source) - DateDelta;
                        else if (Field.DataType == TFieldType.ftTime) r = Marshal.ReadInt32(Source) / MSecsPerDay;
                        else
                        {
                            double ms = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
                            double days = Math.Floor(ms / MSecsPerDay);
                            r = days - DateDelta + (ms - days * MSecsPerDay) / MSecsPerDay;
                        }
                        Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(r));
                    }
                    break;
                default:
                    // ftBCD falls into this plain copy, so the native buffer of a BCD field holds
                    // the same Currency value that TBCDField writes. The VCL converts ftBCD here
                    // between a TBcd on the native side and a Currency on the field side.
                    if (Field.DataSize > 0) Units.DBCommon.CopyBuffer(Source, Dest, (uint)Field.DataSize);
                    break;
            }
        }

        /// <summary>A field's value in another state (old value, new value ...).</summary>
        protected internal virtual object GetStateFieldValue(TDataSetState State, TField Field)
        {
            TDataSetState save = SetTempState(State);
            try { return Field.AsVariant; }
            finally { RestoreState(save); }
        }

        protected internal virtual void SetStateFieldValue(TDataSetState State, TField Field, object Value)
        {
            TDataSetState save = SetTempState(State);
            try { Field.AsVariant = Value; }
            finally { RestoreState(save); }
        }

        // ------------------------------------------------------------ calculated fields

        public IntPtr CalcBuffer { get { return FCalcBuffer; } }

        /// <summary>Computes the calculated fields of Buffer in the CalcFields state.</summary>
        protected internal void GetCalcFields(IntPtr Buffer)
        {
            if (FCalcFieldsSize > 0 || FInternalCalcFields)
            {
                TDataSetState save = SetTempState(TDataSetState.dsCalcFields);
                try { CalculateFields(Buffer); }
                finally { RestoreState(save); }
            }
        }

        protected internal void CalculateFields(IntPtr Buffer)
        {
            FCalcBuffer = Buffer;
            if (FState != TDataSetState.dsInternalCalc)
            {
                ClearCalcFields(Buffer);
                DoOnCalcFields();
            }
        }

        // ------------------------------------------------------------ state

        public TDataSetState State { get { return FState; } }
        public bool Active { get { return FActive; } set { SetActive(value); } }
        public bool Bof { get { return FBOF; } }
        public bool Eof { get { return FEOF; } }
        public bool Modified { get { return FModified; } }
        public bool Found { get { return FFound; } }
        public bool CanModify { get { return GetCanModify(); } }
        public TDataSource DataSource { get { return GetDataSource(); } }

        protected internal void SetModified(bool Value) { FModified = Value; }
        protected internal void SetFound(bool Value) { FFound = Value; }

        protected internal void SetState(TDataSetState Value)
        {
            if (FState == Value) return;
            FState = Value;
            FModified = false;
            DataEvent(TDataEvent.deUpdateState, null);
        }

        /// <summary>Enters a temporary state without notifying anyone; RestoreState leaves it.</summary>
        protected internal TDataSetState SetTempState(TDataSetState Value)
        {
            TDataSetState result = FState;
            FState = Value;
            FDisableCount++;
            FModified = false;
            return result;
        }

        protected internal void RestoreState(TDataSetState Value)
        {
            if (Value == TDataSetState.dsBrowse || Value == TDataSetState.dsEdit || Value == TDataSetState.dsInsert) FModified = false;
            FState = Value;
            FDisableCount--;
        }

        public void Open() { Active = true; }
        public void Close() { Active = false; }

        public void CheckActive()
        {
            if (!FActive) Units.Db.DatabaseError(Units.DBConsts.SDataSetClosed, this);
        }

        protected internal virtual void CheckInactive()
        {
            if (FActive)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csUpdating) != 0) Close();
                else Units.Db.DatabaseError(Units.DBConsts.SDataSetOpen, this);
            }
        }

        protected internal void CheckCanModify()
        {
            if (!CanModify) Units.Db.DatabaseError(Units.DBConsts.SDataSetReadOnly, this);
        }

        protected internal virtual void SetActive(bool Value)
        {
            if (FActive == Value || FInOpen) return;
            if (Value)
            {
                FInOpen = true;
                try
                {
                    DoBeforeOpen();
                    try
                    {
                        OpenCursor(false);
                        FActive = true;
                        ClearBuffers();
                        InternalFirst();
                        if (GetNextRecord()) GetNextRecords();
                        FBOF = true;
                        FEOF = FRecordCount == 0;
                        FState = TDataSetState.dsBrowse;
                        DataEvent(TDataEvent.deUpdateState, null);
                    }
                    catch
                    {
                        FActive = false;
                        FState = TDataSetState.dsInactive;
                        CloseCursor();
                        throw;
                    }
                }
                finally { FInOpen = false; }
                DoAfterOpen();
                if (!IsEmpty()) DoAfterScroll();
            }
            else
            {
                if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert || FState == TDataSetState.dsSetKey)
                    Cancel();
                DoBeforeClose();
                FActive = false;
                SetState(TDataSetState.dsInactive);
                CloseCursor();
                DoAfterClose();
            }
        }

        /// <summary>Opens the cursor (InternalOpen) and makes the record buffers, or with InfoQuery only reads the field definitions.</summary>
        protected internal virtual void OpenCursor(bool InfoQuery)
        {
            if (InfoQuery)
            {
                InternalInitFieldDefs();
                return;
            }
            FDefaultFields = FFields.Count == 0;
            InternalOpen();
            if (!IsCursorOpen()) Units.Db.DatabaseError(Units.DBConsts.SDataSetClosed, this);
            SetBufListSize(FBufferCount + 1);
            FCalcBuffer = AllocRecordBuffer();
        }

        /// <summary>Frees the record buffers and closes the cursor (InternalClose).</summary>
        protected internal virtual void CloseCursor()
        {
            SetBufListSize(0);
            if (FCalcBuffer != IntPtr.Zero) FreeRecordBuffer(ref FCalcBuffer);
            FCalcBuffer = IntPtr.Zero;
            ClearBuffers();
            InternalClose();
            FDefaultFields = false;
        }

        // ------------------------------------------------------------ record buffers

        public int BufferCount { get { return FBufferCount; } }

        /// <summary>The buffer of the given window slot; slot BufferCount is the spare (TempBuffer).</summary>
        public IntPtr this[int Index] { get { return Index < FBuffers.Count ? FBuffers[Index] : IntPtr.Zero; } }

        public IntPtr ActiveBuffer() { return FActiveRecord < FBuffers.Count ? FBuffers[FActiveRecord] : IntPtr.Zero; }
        public IntPtr TempBuffer() { return FBufferCount < FBuffers.Count ? FBuffers[FBufferCount] : IntPtr.Zero; }

        protected internal int ActiveRecord { get { return FActiveRecord; } }
        protected internal int CurrentRecord { get { return FCurrentRecord; } }
        protected internal int BookmarkSize { get { return FBookmarkSize; } set { FBookmarkSize = value; } }

        private void SetBufListSize(int Value)
        {
            while (FBuffers.Count < Value) FBuffers.Add(AllocRecordBuffer());
            while (FBuffers.Count > Value)
            {
                IntPtr b = FBuffers[FBuffers.Count - 1];
                FBuffers.RemoveAt(FBuffers.Count - 1);
                FreeRecordBuffer(ref b);
            }
        }

        /// <summary>Changes the number of records kept in the window (at least one).</summary>
        protected internal void SetBufferCount(int Value)
        {
            if (Value < 1) Value = 1;
            if (Value == FBufferCount) return;
            if (FActive)
            {
                UpdateCursorPos();
                FBufferCount = Value;
                SetBufListSize(FBufferCount + 1);
                Resync(0);
            }
            else FBufferCount = Value;
        }

        protected internal void ClearBuffers()
        {
            FRecordCount = 0;
            FActiveRecord = 0;
            FCurrentRecord = -1;
            FBOF = true;
            FEOF = true;
        }

        public void CursorPosChanged() { FCurrentRecord = -1; }

        /// <summary>Puts the descendant's cursor on the record of window slot Index.</summary>
        private void SetCurrentRecord(int Index)
        {
            if (FCurrentRecord == Index) return;
            IntPtr buf = FBuffers[Index];
            switch (GetBookmarkFlag(buf))
            {
                case TBookmarkFlag.bfCurrent:
                case TBookmarkFlag.bfInserted:
                    InternalSetToRecord(buf);
                    break;
                case TBookmarkFlag.bfBOF:
                    InternalFirst();
                    break;
                case TBookmarkFlag.bfEOF:
                    InternalLast();
                    break;
            }
            FCurrentRecord = Index;
        }

        /// <summary>Puts the descendant's cursor on the active record.</summary>
        public void UpdateCursorPos()
        {
            if (FRecordCount > 0) SetCurrentRecord(FActiveRecord);
        }

        /// <summary>Fetches the record after the window's last one into the window (shifting it when full).</summary>
        protected internal bool GetNextRecord()
        {
            if (FRecordCount > 0) SetCurrentRecord(FRecordCount - 1);
            IntPtr spare = FBuffers[FBufferCount];
            if (GetRecord(spare, TGetMode.gmNext, true) != TGetResult.grOK)
            {
                CursorPosChanged();
                return false;
            }
            FBuffers.RemoveAt(FBufferCount);
            if (FRecordCount == FBufferCount)
            {
                IntPtr first = FBuffers[0];
                FBuffers.RemoveAt(0);
                FBuffers.Insert(FBufferCount - 1, spare);
                FBuffers.Add(first);
                if (FActiveRecord > 0) FActiveRecord--;
            }
            else
            {
                FBuffers.Insert(FRecordCount, spare);
                FRecordCount++;
            }
            FCurrentRecord = FRecordCount - 1;
            return true;
        }

        /// <summary>Fetches the record before the window's first one into the window (shifting it when full).</summary>
        protected internal bool GetPriorRecord()
        {
            if (FRecordCount > 0) SetCurrentRecord(0);
            IntPtr spare = FBuffers[FBufferCount];
            if (GetRecord(spare, TGetMode.gmPrior, true) != TGetResult.grOK)
            {
                CursorPosChanged();
                return false;
            }
            FBuffers.RemoveAt(FBufferCount);
            if (FRecordCount == FBufferCount)
            {
                IntPtr last = FBuffers[FBufferCount - 1];
                FBuffers.RemoveAt(FBufferCount - 1);
                FBuffers.Insert(0, spare);
                FBuffers.Add(last);
            }
            else
            {
                FBuffers.Insert(0, spare);
                FRecordCount++;
            }
            if (FRecordCount > 1 && FActiveRecord < FRecordCount - 1) FActiveRecord++;
            FCurrentRecord = 0;
            return true;
        }

        protected internal int GetNextRecords()
        {
            int n = 0;
            while (FRecordCount < FBufferCount && GetNextRecord()) n++;
            return n;
        }

        protected internal int GetPriorRecords()
        {
            int n = 0;
            while (FRecordCount < FBufferCount && GetPriorRecord()) n++;
            return n;
        }

        /// <summary>
        /// Refills the window around the descendant's current record: with rmExact the record must
        /// still be there; with rmCenter it is put in the middle of the window, otherwise it keeps its slot.
        /// </summary>
        public void Resync(TResyncMode Mode)
        {
            if (FBuffers.Count <= FBufferCount) return;
            IntPtr spare = FBuffers[FBufferCount];
            if ((Mode & TResyncMode.rmExact) != 0)
            {
                CursorPosChanged();
                if (GetRecord(spare, TGetMode.gmCurrent, true) != TGetResult.grOK)
                    Units.Db.DatabaseError(Units.DBConsts.SRecordNotFound, this);
            }
            else if (GetRecord(spare, TGetMode.gmCurrent, false) != TGetResult.grOK
                && GetRecord(spare, TGetMode.gmNext, false) != TGetResult.grOK
                && GetRecord(spare, TGetMode.gmPrior, false) != TGetResult.grOK)
            {
                ClearBuffers();
                DataEvent(TDataEvent.deDataSetChange, null);
                return;
            }
            int keep = (Mode & TResyncMode.rmCenter) != 0 ? (FBufferCount - 1) / 2 : FActiveRecord;
            FBuffers.RemoveAt(FBufferCount);
            FBuffers.Insert(0, spare);
            FRecordCount = 1;
            FActiveRecord = 0;
            FCurrentRecord = 0;
            int prior = 0;
            while (prior < keep && FRecordCount < FBufferCount)
            {
                if (!GetPriorRecord()) break;
                prior++;
            }
            FActiveRecord = prior;
            GetNextRecords();
            FBOF = false;
            FEOF = false;
            DataEvent(TDataEvent.deDataSetChange, null);
        }

        public bool IsEmpty() { return FActiveRecord >= FRecordCount; }

        // ------------------------------------------------------------ navigation

        public void First()
        {
            CheckBrowseMode();
            DoBeforeScroll();
            ClearBuffers();
            try
            {
                InternalFirst();
                if (GetNextRecord()) GetNextRecords();
            }
            finally
            {
                FBOF = true;
                FEOF = FRecordCount == 0;
                DataEvent(TDataEvent.deDataSetChange, null);
            }
            DoAfterScroll();
        }

        public void Last()
        {
            CheckBrowseMode();
            DoBeforeScroll();
            ClearBuffers();
            try
            {
                InternalLast();
                if (GetPriorRecord()) GetPriorRecords();
                FActiveRecord = Math.Max(FRecordCount - 1, 0);
            }
            finally
            {
                FEOF = true;
                FBOF = FRecordCount == 0;
                DataEvent(TDataEvent.deDataSetChange, null);
            }
            DoAfterScroll();
        }

        public void Next()
        {
            if (FState == TDataSetState.dsBlockRead) BlockReadNext();
            else MoveBy(1);
        }

        public void Prior() { MoveBy(-1); }

        /// <summary>Moves Distance records (negative: back); returns how many it moved.</summary>
        public int MoveBy(int Distance)
        {
            CheckBrowseMode();
            int result = 0;
            DoBeforeScroll();
            if ((Distance > 0 && !FEOF) || (Distance < 0 && !FBOF))
            {
                FBOF = false;
                FEOF = false;
                int oldActive = FActiveRecord;
                try
                {
                    while (Distance > 0)
                    {
                        if (FActiveRecord < FRecordCount - 1) FActiveRecord++;
                        else if (GetNextRecord()) FActiveRecord = FRecordCount - 1;
                        else { FEOF = true; break; }
                        Distance--;
                        result++;
                    }
                    while (Distance < 0)
                    {
                        if (FActiveRecord > 0) FActiveRecord--;
                        else if (GetPriorRecord()) FActiveRecord = 0;
                        else { FBOF = true; break; }
                        Distance++;
                        result--;
                    }
                }
                finally
                {
                    DataEvent(TDataEvent.deDataSetScroll, FActiveRecord - oldActive);
                }
                DoAfterScroll();
            }
            return result;
        }

        public int BlockReadSize { get { return FBlockReadSize; } set { SetBlockReadSize(value); } }

        /// <summary>Block reading: positive sizes move through the records without events; 0 ends it.</summary>
        protected internal virtual void SetBlockReadSize(int Value)
        {
            if (Value > 0)
            {
                CheckActive();
                FBlockReadSize = Value;
                SetState(TDataSetState.dsBlockRead);
            }
            else
            {
                FBlockReadSize = Value;
                if (FState == TDataSetState.dsBlockRead)
                {
                    SetState(TDataSetState.dsBrowse);
                    if (FRecordCount > 0)
                    {
                        CursorPosChanged();
                        Resync(0);
                    }
                }
            }
        }

        protected internal virtual void BlockReadNext()
        {
            if (GetNextRecord()) FActiveRecord = FRecordCount - 1;
            else FEOF = true;
            DataEvent(TDataEvent.deDataSetScroll, -1);
        }

        public int RecNo { get { return GetRecNo(); } set { SetRecNo(value); } }
        public int RecordCount { get { return GetRecordCount(); } }

        // ------------------------------------------------------------ bookmarks

        protected internal bool BookmarkAvailable()
        {
            return FActive && !IsEmpty() && GetBookmarkFlag(ActiveBuffer()) == TBookmarkFlag.bfCurrent;
        }

        public virtual IntPtr GetBookmark()
        {
            if (!BookmarkAvailable()) return IntPtr.Zero;
            IntPtr result = Marshal.AllocHGlobal(Math.Max(FBookmarkSize, 1));
            GetBookmarkData(ActiveBuffer(), ref result);
            return result;
        }

        public virtual void FreeBookmark(ref IntPtr Bookmark)
        {
            if (Bookmark != IntPtr.Zero) Marshal.FreeHGlobal(Bookmark);
            Bookmark = IntPtr.Zero;
        }

        public void GotoBookmark(IntPtr Bookmark)
        {
            if (Bookmark == IntPtr.Zero) return;
            CheckBrowseMode();
            DoBeforeScroll();
            InternalGotoBookmark(Bookmark);
            Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
            DoAfterScroll();
        }

        // ------------------------------------------------------------ editing

        protected internal void UpdateRecord()
        {
            if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert && FState != TDataSetState.dsSetKey)
                Units.Db.DatabaseError(Units.DBConsts.SNotEditing, this);
            DataEvent(TDataEvent.deUpdateRecord, null);
        }

        /// <summary>Leaves Edit or Insert (posting a modified record, cancelling an untouched one).</summary>
        public void CheckBrowseMode()
        {
            CheckActive();
            DataEvent(TDataEvent.deCheckBrowseMode, null);
            switch (FState)
            {
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                    UpdateRecord();
                    if (FModified) Post(); else Cancel();
                    break;
                case TDataSetState.dsSetKey:
                    Post();
                    break;
            }
        }

        public void Edit()
        {
            if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert) return;
            if (FRecordCount == 0) { Insert(); return; }
            CheckBrowseMode();
            CheckCanModify();
            DoBeforeEdit();
            UpdateCursorPos();
            // InternalEdit is called directly, so an exception from it reaches the caller while
            // the state is still browse. The data set has no OnEditError event to retry or skip
            // the operation, unlike the VCL.
            InternalEdit();
            GetCalcFields(ActiveBuffer());
            SetState(TDataSetState.dsEdit);
            DataEvent(TDataEvent.deRecordChange, null);
            DoAfterEdit();
        }

        private void BeginInsertAppend()
        {
            CheckBrowseMode();
            CheckCanModify();
            DoBeforeInsert();
            DoBeforeScroll();
        }

        private void EndInsertAppend()
        {
            SetState(TDataSetState.dsInsert);
            try { DoOnNewRecord(); }
            catch
            {
                UpdateCursorPos();
                SetState(TDataSetState.dsBrowse);
                Resync(0);
                throw;
            }
            FModified = false;
            DataEvent(TDataEvent.deDataSetChange, null);
            DoAfterInsert();
            DoAfterScroll();
        }

        /// <summary>Inserts a new record before the active one.</summary>
        public void Insert()
        {
            BeginInsertAppend();
            UpdateCursorPos();
            IntPtr bookmark = IntPtr.Zero;
            bool hadRecords = FRecordCount > 0;
            if (hadRecords)
            {
                bookmark = Marshal.AllocHGlobal(Math.Max(FBookmarkSize, 1));
                GetBookmarkData(ActiveBuffer(), ref bookmark);
            }
            try
            {
                IntPtr buf = FBuffers[FBufferCount];
                FBuffers.RemoveAt(FBufferCount);
                FBuffers.Insert(FActiveRecord, buf);
                if (FRecordCount < FBufferCount) FRecordCount++;
                InitRecord(buf);
                if (hadRecords) SetBookmarkData(buf, bookmark);
                else SetBookmarkFlag(buf, TBookmarkFlag.bfBOF);
            }
            finally
            {
                if (bookmark != IntPtr.Zero) Marshal.FreeHGlobal(bookmark);
            }
            FCurrentRecord = -1;
            FBOF = false;
            FEOF = false;
            InternalInsert();
            EndInsertAppend();
        }

        /// <summary>Adds a new record after the last one.</summary>
        public void Append()
        {
            BeginInsertAppend();
            ClearBuffers();
            InternalLast();
            while (FRecordCount < FBufferCount - 1 && GetPriorRecord()) { }
            IntPtr buf = FBuffers[FRecordCount];
            InitRecord(buf);
            SetBookmarkFlag(buf, TBookmarkFlag.bfEOF);
            FRecordCount++;
            FActiveRecord = FRecordCount - 1;
            FCurrentRecord = -1;
            FBOF = false;
            FEOF = false;
            InternalInsert();
            EndInsertAppend();
        }

        /// <summary>Makes an empty record in Buffer (the descendant's part, no calculated values, bookmark flag inserted).</summary>
        protected internal virtual void InitRecord(IntPtr Buffer)
        {
            InternalInitRecord(Buffer);
            ClearCalcFields(Buffer);
            SetBookmarkFlag(Buffer, TBookmarkFlag.bfInserted);
        }

        public virtual void Post()
        {
            UpdateRecord();
            if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
            {
                DataEvent(TDataEvent.deCheckBrowseMode, null);
                DoBeforePost();
                UpdateCursorPos();
                // InternalPost is called directly, with no OnPostError event. An exception from
                // the descendant or from CheckRequiredFields leaves the data set in Edit or Insert
                // and reaches the caller. The VCL instead routes the call through its error event,
                // whose handler can ask for a retry, an abort or a failure.
                InternalPost();
                SetState(TDataSetState.dsBrowse);
                Resync(0);
                DoAfterPost();
            }
        }

        public virtual void Cancel()
        {
            if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
            {
                DataEvent(TDataEvent.deCheckBrowseMode, null);
                DoBeforeCancel();
                UpdateCursorPos();
                InternalCancel();
                SetState(TDataSetState.dsBrowse);
                Resync(0);
                DoAfterCancel();
            }
            else if (FState == TDataSetState.dsSetKey)
            {
                SetState(TDataSetState.dsBrowse);
                DataEvent(TDataEvent.deDataSetChange, null);
            }
        }

        public void Delete()
        {
            CheckActive();
            if (FState == TDataSetState.dsInsert || FState == TDataSetState.dsSetKey) { Cancel(); return; }
            if (FRecordCount == 0) Units.Db.DatabaseError(Units.DBConsts.SDataSetEmpty, this);
            DataEvent(TDataEvent.deCheckBrowseMode, null);
            DoBeforeDelete();
            DoBeforeScroll();
            UpdateCursorPos();
            // InternalDelete is called directly, with no OnDeleteError event. An exception from it
            // skips the state change, the Resync and the after-events.
            InternalDelete();
            SetState(TDataSetState.dsBrowse);
            Resync(0);
            DoAfterDelete();
            DoAfterScroll();
        }

        public void Refresh()
        {
            CheckBrowseMode();
            DoBeforeRefresh();
            UpdateCursorPos();
            InternalRefresh();
            Resync(0);
            DoAfterRefresh();
        }

        /// <summary>Adds a record with the given values (null leaves a field empty).</summary>
        public void InsertRecord(object[] Values) { if (Values == null) Insert(); else { Insert(); SetFields(Values); Post(); } }
        /// <summary>
        /// InsertRecord and AppendRecord here go through Insert or Append, SetFields and Post, so a
        /// descendant's InternalAddRecord is never called by this stub. The VCL adds such a record
        /// through InternalAddRecord. A null array here only enters Insert or Append state and does
        /// not post.
        /// </summary>
        public void AppendRecord(object[] Values) { if (Values == null) Append(); else { Append(); SetFields(Values); Post(); } }

        public void SetFields(object[] Values)
        {
            for (int i = 0; i < Values.Length && i < FFields.Count; i++)
                if (Values[i] != null) FFields[i].Value = Values[i];
        }

        public void ClearFields()
        {
            if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert) Units.Db.DatabaseError(Units.DBConsts.SNotEditing, this);
            DataEvent(TDataEvent.deCheckBrowseMode, null);
            InternalInitRecord(ActiveBuffer());
            if (FState != TDataSetState.dsSetKey) GetCalcFields(ActiveBuffer());
            DataEvent(TDataEvent.deRecordChange, null);
        }

        public bool FindFirst() { return FindRecord(true, true); }
        public bool FindLast() { return FindRecord(true, false); }
        public bool FindNext() { return FindRecord(false, true); }
        public bool FindPrior() { return FindRecord(false, false); }

        // ------------------------------------------------------------ filters

        public string Filter { get { return FFilterText; } set { SetFilterText(value); } }
        public bool Filtered { get { return FFiltered; } set { SetFiltered(value); } }
        public TFilterOptions FilterOptions { get { return FFilterOptions; } set { SetFilterOptions(value); } }

        protected internal virtual void SetFilterText(string Value) { FFilterText = Value ?? ""; }
        protected internal virtual void SetFiltered(bool Value) { FFiltered = Value; }
        protected internal virtual void SetFilterOptions(TFilterOptions Value) { FFilterOptions = Value; }

        // ------------------------------------------------------------ data sources, links and events

        internal void AddDataSource(TDataSource DataSource)
        {
            FDataSources.Add(DataSource);
            DataSource.SetDataSetField(this);
        }

        internal void RemoveDataSource(TDataSource DataSource)
        {
            FDataSources.Remove(DataSource);
            DataSource.SetDataSetField(null);
        }

        /// <summary>Whether DataSource follows this data set, directly or through a chain of master data sets.</summary>
        public bool IsLinkedTo(TDataSource DataSource)
        {
            while (DataSource != null && DataSource.DataSet != null)
            {
                if (DataSource.DataSet == this) return true;
                DataSource = DataSource.DataSet.DataSource;
            }
            return false;
        }

        public void DisableControls()
        {
            if (FDisableCount == 0) FChangedWhileDisabled = false;
            FDisableCount++;
        }

        public void EnableControls()
        {
            if (FDisableCount == 0) return;
            FDisableCount--;
            if (FDisableCount == 0 && FChangedWhileDisabled) DataEvent(TDataEvent.deDataSetChange, null);
        }

        public bool ControlsDisabled() { return FDisableCount != 0; }

        /// <summary>Reacts to an event (a changed field marks the record modified) and passes it to the data sources.</summary>
        protected internal virtual void DataEvent(TDataEvent Event, object Info)
        {
            if (Event == TDataEvent.deFieldChange)
            {
                TField f = Info as TField;
                if (f != null && (f.FieldKind == TFieldKind.fkData || f.FieldKind == TFieldKind.fkInternalCalc))
                {
                    FModified = true;
                    if (FState != TDataSetState.dsSetKey && FAutoCalcFields && FCalcFieldsSize > 0 && FState != TDataSetState.dsCalcFields)
                        GetCalcFields(ActiveBuffer());
                }
                if (f != null) f.Change();
            }
            if (FDisableCount != 0 && Event != TDataEvent.deUpdateState)
            {
                FChangedWhileDisabled = true;
                return;
            }
            foreach (TDataSource ds in FDataSources.ToArray()) ds.DataEvent(Event, Info);
        }

        // ------------------------------------------------------------ destruction

        private bool FDestroying;

        /// <summary>Closes the data set, leaves its data sources and frees its fields, then the component.</summary>
        public new virtual void Dispose()
        {
            if (FDestroying) return;
            FDestroying = true;
            if (FActive) Close();
            foreach (TDataSource ds in FDataSources.ToArray()) ds.DataSet = null;
            DestroyFields();
            base.Dispose();
        }

        /// <summary>Disposal by the owner (Component.Dispose) runs the virtual Dispose above.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !FDestroying) { Dispose(); return; }
            base.Dispose(disposing);
        }

        public void Free() { Dispose(); }
    }
}
namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Db: the database error functions and the field-name list parser.</summary>
    [TUnitName("Borland.Vcl.Db")]
    public static class Db
    {
        /// <summary>Raises EDatabaseError, naming the component when there is one.</summary>
        public static void DatabaseError(string Message, Component Component = null)
        {
            string name = Component == null ? "" : TComponentHelper.get_Name(Component);
            if (name != "") throw new EDatabaseError(name + ": " + Message);
            throw new EDatabaseError(Message);
        }

        public static void DatabaseErrorFmt(string Message, object[] Args, Component Component = null)
        {
            DatabaseError(Borland.Vcl.Units.SysUtils.Format(Message, Args), Component);
        }

        /// <summary>The next name of a ';'-separated field list, from the 1-based position Pos (which moves past it).</summary>
        public static string ExtractFieldName(string Fields, ref int Pos)
        {
            if (Fields == null) return "";
            int i = Pos;
            while (i <= Fields.Length && Fields[i - 1] != ';') i++;
            string result = Fields.Substring(global::System.Math.Min(Pos, Fields.Length + 1) - 1, global::System.Math.Max(i - Pos, 0)).Trim();
            if (i <= Fields.Length && Fields[i - 1] == ';') i++;
            Pos = i;
            return result;
        }

        internal static string Fmt(string Message, params object[] Args)
        {
            object[] a = new object[Args.Length];
            for (int i = 0; i < a.Length; i++) a[i] = Args[i] is string ? Args[i] : ToStr(Args[i]);
            return Borland.Vcl.Units.SysUtils.Format(Message, a);
        }

        internal static string ToStr(object Value)
        {
            if (Value == null || Value is DBNull) return "";
            if (Value is byte[]) return Borland.Delphi.Units.System.FromAnsiText((byte[])Value);
            return Convert.ToString(Value, CultureInfo.CurrentCulture);
        }

        internal static double ToDouble(object Value)
        {
            if (Value is TDateTime) return ((TDateTime)Value).Value;
            if (Value is Currency) return ((Currency)Value).ToDouble();
            if (Value is TBcd) return FMTBcd.BcdToDouble((TBcd)Value);
            if (Value is string) return double.Parse((string)Value, CultureInfo.CurrentCulture);
            return Convert.ToDouble(Value, CultureInfo.CurrentCulture);
        }

        internal static TDateTime ToDateTime(object Value)
        {
            if (Value is TDateTime) return (TDateTime)Value;
            if (Value is DateTime) return new TDateTime((DateTime)Value);
            if (Value is TSQLTimeStamp) return SqlTimSt.SQLTimeStampToDateTime((TSQLTimeStamp)Value);
            if (Value is string) return new TDateTime(DateTime.Parse((string)Value, CultureInfo.CurrentCulture));
            return new TDateTime(Convert.ToDouble(Value, CultureInfo.CurrentCulture));
        }
    }
}
