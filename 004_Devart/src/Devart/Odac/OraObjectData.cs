/*
 * Presents the single object reached through an OraRefObject as a one-record dataset built on
 * Devart.Dac.TData. The cursor has three positions: before the record, on it, and after it,
 * tracked by FBOF and FEOF. GetNextRecord and GetPriorRecord step between these positions.
 * GetRecord copies the reference's GC handle into the record buffer only when the cursor is on the
 * record and the reference is not null. PutRecord reads a handle back from a buffer into FRef, and
 * UpdateRecord writes through the reference. Fields of types 15 and 16 hold handles to shared
 * objects, which FreeComplexFields frees and CopyComplexFields copies through Assign.
 */
namespace Devart.Odac {
    
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
    public partial class OraObjectData : Devart.Dac.TData {
        
        /// <summary>
        /// Source of the one record. InternalPrepare refuses to continue while it is null.
        /// </summary>
        internal OraRefObject FRef;
        
        internal bool FIncludeObjectField;
        
        /// <summary>
        /// Preparation step. It raises an error when no reference has been assigned, so a dataset
        /// without one fails here rather than later, when FRef is dereferenced.
        /// </summary>
        protected internal override void InternalPrepare() {
            if ((FRef == null)) {
                Devart.Odac.Units.OraError.RaiseError("Reference is not defined");
            }
        }
        
        /// <summary>
        /// Opens through the base class, then clears FEOF so a reopened cursor can move onto the
        /// record again. Fields are rebuilt unless DisableInitFields is set.
        /// </summary>
        protected internal override void InternalOpen([System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool DisableInitFields) {
            base.InternalOpen(DisableInitFields);
            FEOF = false;
            if ((!(DisableInitFields))) {
                InitFields();
            }
        }
        
        public OraObjectData() {
            FRequireEmptyStrToNull = true;
        }
        
        /// <summary>
        /// Rebuilds from scratch. Existing data is freed before InitData sets it up again, and
        /// InternalOpen(false) then reinitialises the fields and clears FEOF.
        /// </summary>
        public override void Reopen() {
            FreeData();
            InitData();
            InternalOpen(false);
        }
        
        public override void AppendRecord(nint RecBuf) {
        }
        
        /// <summary>
        /// Insert takes the same path as append, so any change to AppendRecord covers both.
        /// </summary>
        public override void InsertRecord(nint RecBuf) {
            AppendRecord(RecBuf);
        }
        
        public override void DeleteRecord() {
        }

        /// <summary>
        /// Stores the reference's GC handle in the first pointer-sized slot of RecBuf. Off the
        /// record, or with a null reference, the buffer is left as it was.
        /// </summary>
        public override void GetRecord(nint RecBuf) {
            if ((!FEOF) && (!FBOF) && (!FRef.IsNull))
                System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, FRef.GCHandle);
        }

        /// <summary>
        /// The else binds to the inner Bof test. Before the record, the cursor moves onto it when
        /// the reference is non-null, and otherwise jumps straight to the end. On the record, it
        /// moves to the end. At the end, nothing changes. Example: Bof with a non-null reference
        /// clears FBOF and fills RecBuf; a second call then sets FEOF.
        /// </summary>
        public override void GetNextRecord(nint RecBuf) {
            if (!Eof)
                if (Bof) {
                    if (!FRef.IsNull) {
                        FBOF = false;
                        GetRecord(RecBuf);
                    }
                    else
                        FEOF = true;
                }
                else
                    FEOF = true;
        }

        /// <summary>
        /// Mirror of GetNextRecord. From the end, it steps back onto the record when the reference
        /// is non-null, and otherwise to the start. From the record, it steps to the start.
        /// </summary>
        public override void GetPriorRecord(nint RecBuf) {
            if (!Bof)
                if (Eof) {
                    if (!FRef.IsNull) {
                        FEOF = false;
                        GetRecord(RecBuf);
                    }
                    else
                        FBOF = true;
                }
                else
                    FBOF = true;
        }

        /// <summary>
        /// Reverse of GetRecord, done only when on a record with a non-null reference. The pointer
        /// at the start of RecBuf is resolved as a GC handle and replaces FRef. A target that is
        /// not an OraRefObject gives null through the as cast.
        /// </summary>
        public override void PutRecord(nint RecBuf) {
            if ((!FEOF) && (!FBOF) && (!FRef.IsNull))
                FRef = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf)) as OraRefObject;
        }

        /// <summary>
        /// Writes the change to the database through the reference.
        /// </summary>
        public override void UpdateRecord(nint RecBuf) {
            // RecBuf is not read; the change is taken from FRef itself, which must be non-null
            // here.
            FRef.MarkUpdate();
            FRef.Flush();
        }
        
        /// <summary>
        /// Walks fields 0 to FieldCount-1 with a do-while whose bound is raised by one so that the
        /// last index is included. With no fields, the guard skips the loop entirely.
        /// </summary>
        public override void FreeComplexFields(nint RecBuf, bool WithBlob) {
            int i = 0;
            int Loopie1 = 0;
            int Loopie1_Cond = (FieldCount - 1);
            if (Loopie1_Cond >= Loopie1) {
                Loopie1_Cond++;
                do {
                    // Only top-level fields are handled, and blob-typed ones only when WithBlob is
                    // set.
                    if (((!(Fields[i].HasParent())) 
                                && ((!(((OraObjectDataRef)(Borland.Delphi.Units.System.TypeOf(this))).IsBlobFieldType(Fields[i].DataType))) 
                                || WithBlob))) {
                        // Fields of type 15 or 16 store a GC handle at their offset. The object
                        // behind it is freed here, before the base class call that follows the
                        // loop.
                        if (((Fields[i].DataType == ((ushort)(15))) 
                                    || (Fields[i].DataType == ((ushort)(16))))) {
                            (Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Fields[i].Offset)) as Devart.Dac.TSharedObject).Free();
                        }
                    }
                    i = (i + 1);
                } while (!(i == Loopie1_Cond));
            }
            base.FreeComplexFields(RecBuf, WithBlob);
        }
        
        public override void CopyComplexFields(nint Source, nint Dest, bool WithBlob) {
            // Base copying runs first. The loop then goes over the same top-level fields so that
            // each destination handle object receives the source object's content through Assign.
            base.CopyComplexFields(Source, Dest, WithBlob);
            int i = 0;
            int Loopie1 = 0;
            int Loopie1_Cond = (FieldCount - 1);
            if (Loopie1_Cond >= Loopie1) {
                Loopie1_Cond++;
                do {
                    if (((!(Fields[i].HasParent())) 
                                && ((!(((OraObjectDataRef)(Borland.Delphi.Units.System.TypeOf(this))).IsBlobFieldType(Fields[i].DataType))) 
                                || WithBlob))) {
                        OraDBObject SourceBuf = default(OraDBObject);
                        OraDBObject DestBuf = default(OraDBObject);
                        // Both pointers are read for every selected field, but only the 15/16 case
                        // uses them. A destination object must already exist at that offset,
                        // because DestBuf is dereferenced.
                        nint P = System.Runtime.InteropServices.Marshal.ReadIntPtr(Source, Fields[i].Offset);
                        nint P0 = System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest, Fields[i].Offset);
                        if (((Fields[i].DataType == ((ushort)(15))) 
                                    || (Fields[i].DataType == ((ushort)(16))))) {
                            SourceBuf = Devart.Dac.Units.MemUtils.GetGCHandleTarget(P) as OraDBObject;
                            DestBuf = Devart.Dac.Units.MemUtils.GetGCHandleTarget(P0) as OraDBObject;
                            DestBuf.Assign(SourceBuf);
                        }
                    }
                    i = (i + 1);
                } while (!(i == Loopie1_Cond));
            }
        }
        
        public override void GetBookmark(Devart.Dac.PRecBookmark Bookmark) {
        }
        
        /// <summary>
        /// Any bookmark leads to the one record: clearing both boundary flags leaves the cursor on
        /// it.
        /// </summary>
        public override void SetToBookmark(Devart.Dac.PRecBookmark Bookmark) {
            FEOF = false;
            FBOF = false;
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public OraRefObject Ref {
            get {
                OraRefObject Result = FRef;
                return Result;
            }
            set {
                SetRef(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IncludeObjectField {
            get {
                bool Result = FIncludeObjectField;
                return Result;
            }
            set {
                FIncludeObjectField = value;
            }
        }
        
        /// <summary>
        /// Runs the OraObjectsUni unit initializer before this class is first used.
        /// </summary>
        static OraObjectData() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjectsUni).TypeHandle);
        }
    }
}
