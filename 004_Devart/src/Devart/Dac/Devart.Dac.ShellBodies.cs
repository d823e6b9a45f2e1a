/*
 * Gives bodies to the Dac classes: a bulk loader, a dataset service with its updater, dispose and
 * free stubs, a protection chain and hash classes. Without a bulk path of its own, the loader
 * reads the table's columns from an empty query and builds a prepared INSERT with one parameter
 * per column. It then sends each row as the first value of the next row arrives, and DoLoad sends
 * the last one. The order is Prepare, PutColumnData for each value, DoLoad, then Finish. The
 * dataset service creates and owns its updater, whose base actions write nothing and report
 * success. Each protection forwards init, buffer and done to an optional inner one, and the hash
 * classes wrap the framework's hash objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    // Bodies of Dac classes whose files hold only their class reference: the members that their
    // subclasses override and that the other Dac files call.

    /// <summary>
    /// Free as Delphi has it: nothing happens for a nil reference.
    /// </summary>
    public static class TDataSetServiceFree
    {
        /// <summary>
        /// An extension method can be called on a null reference, so Free on null does nothing
        /// instead of throwing, as Delphi's Free does.
        /// </summary>
        public static void Free(this TDataSetService Self)
        {
            if (Self != null)
                Self.Dispose();
        }
    }

    /// <summary>
    /// Bulk loader of the provider layer: columns, the rows put column by column, then loaded.
    /// </summary>
    public partial class TCRLoader
    {
        protected internal TCRConnection FConnection;
        protected internal TCRTransaction FTransaction;
        protected internal string FTableName = "";
        protected internal TCRLoaderColumns FColumns;
        /// <summary>
        /// Rows already sent. Prepare sets it to 0, and each send sets it to the number of the last
        /// row sent, with rows numbered from 1.
        /// </summary>
        protected internal int FLoadedRows;
        /// <summary>
        /// Highest row put so far, counting from 0, with -1 meaning none. DoLoad compares it with
        /// FLoadedRows to tell whether a put row is still waiting.
        /// </summary>
        protected internal int FLastRow = -1;
        /// <summary>
        /// Set by Dispose so that a second Dispose does not free the columns again.
        /// </summary>
        protected internal bool Disposed_;

        public TCRLoader()
        {
            // The loader owns its column list, and Dispose frees it.
            FColumns = new TCRLoaderColumns();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FColumns.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        /// <summary>
        /// Created by DoPrepare and freed by Finish. It is null outside a Prepare to Finish span,
        /// which DoLoad and Finish both check.
        /// </summary>
        protected internal TCRCommand FInsertCommand;

        /// <summary>
        /// A loader with no way of its own sends the rows one at a time through a prepared INSERT
        /// with one parameter per column, on a command of its connection's class.
        /// </summary>
        protected internal virtual void DoPrepare()
        {
            // The command class comes from the connection, so the SQLInfo used for quoting below
            // is the dialect of the connection's provider.
            FInsertCommand = (TCRCommand)FConnection.GetCommandClass().CreateInstance();
            FInsertCommand.SetConnection(FConnection);
            FInsertCommand.SetTransaction(FTransaction);
            string Names = "", Values = "";
            for (int i = 0; i < Columns.Count; i++)
            {
                // A name is quoted only where the dialect needs it. Under the base upper-case
                // rules, columns ID and Name give ID, "Name".
                Names += (i > 0 ? ", " : "") + FInsertCommand.SQLInfo.NormalizeName(Columns[i].Name, false, false);
                // Parameters are named by column position: three columns give :P0, :P1, :P2.
                Values += (i > 0 ? ", :P" : ":P") + i;
            }
            // For table T with columns ID and Name this becomes INSERT INTO T (ID, "Name") VALUES
            // (:P0, :P1). ParseSQL is handed the command's Params along with this text.
            FInsertCommand.SetSQL(FInsertCommand.ParseSQL(GetInsertHead() + FInsertCommand.SQLInfo.NormalizeName(FTableName, false, false) + " (" + Names + ") VALUES (" + Values + ")", FInsertCommand.Params, true, ""));
            // Params[i] is taken as the parameter of column i, which holds as long as the
            // parameters keep the order of the :P placeholders.
            for (int i = 0; i < Columns.Count; i++)
                FInsertCommand.Params[i].SetDataType(Columns[i].DataType);
            // The first row starts with every parameter null, so a column that is never put goes
            // in as null.
            ClearRow(FInsertCommand);
            FInsertCommand.Prepare();
        }

        /// <summary>
        /// The words that start the loader's INSERT; a loader's insert mode may give others.
        /// </summary>
        protected internal virtual string GetInsertHead()
        {
            return "INSERT INTO ";
        }

        public virtual void Prepare()
        {
            // Prepare may run again after Finish. The counters restart, so LoadedRows counts only
            // this load.
            FLoadedRows = 0;
            FLastRow = -1;
            DoPrepare();
        }

        /// <summary>
        /// A value for a later row (rows are put numbered from 1) sends the row before it, whose
        /// values the parameters hold; then they are null, as is a column that a row is not given.
        /// </summary>
        protected internal virtual void DoPutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            // Trace from Prepare: putting row 1, column 0 tests 0 > 0, which is false, so the
            // value is only set. Putting row 2 tests 1 > 0, so row 1 is executed, FLoadedRows
            // becomes 1 and the parameters are cleared before row 2's value is set.
            if (Row - 1 > FLoadedRows)
            {
                // Execute(1) sends the single row that the parameters hold.
                FInsertCommand.Execute(1);
                // Assigned from Row rather than incremented, so it always names the row before the
                // one now being put.
                FLoadedRows = Row - 1;
                ClearRow(FInsertCommand);
            }
            // Col indexes the parameters directly, so it must be the column's 0-based position in
            // Columns.
            FInsertCommand.Params[Col].SetValue(Value);
        }

        /// <summary>
        /// Sets the parameters of the loader's INSERT null before a row is put.
        /// </summary>
        protected internal static void ClearRow(TCRCommand Command)
        {
            for (int i = 0; i < Command.Params.Count; i++)
                Command.Params[i].SetValue(null);
        }

        public virtual void PutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            // Rows are put numbered from 1; FLastRow counts from 0 (-1: none put yet).
            if (Row - 1 > FLastRow)
                FLastRow = Row - 1;
            // PutColumnData raises FLastRow before DoPutColumnData decides whether to send. Both
            // counters then drive DoLoad.
            DoPutColumnData(Col, Row, Value);
        }

        public virtual void DiscardRow()
        {
            // The parameters are not cleared. Trace: after rows 1 and 2 are put, FLoadedRows is 1
            // and FLastRow is 1; DiscardRow makes FLastRow 0, so DoLoad's test 0 >= 1 fails and
            // row 2 is never sent.
            if (FLastRow >= 0)
                FLastRow--;
        }

        /// <summary>
        /// Sends the last row put, which no later row has sent.
        /// </summary>
        public virtual void DoLoad()
        {
            // Continuing the trace without a discard, FLastRow 1 >= FLoadedRows 1, so row 2 is
            // sent and FLoadedRows becomes 2. With no row put, -1 >= 0 fails and nothing is sent.
            if (FInsertCommand != null && FLastRow >= FLoadedRows)
            {
                FInsertCommand.Execute(1);
                FLoadedRows = FLastRow + 1;
            }
        }

        public virtual void Finish()
        {
            if (FInsertCommand != null)
            {
                // FLoadedRows is kept, so LoadedRows still reports the count after Finish.
                FInsertCommand.Unprepare();
                FInsertCommand.Free();
                FInsertCommand = null;
            }
            FLastRow = -1;
        }

        public virtual void Reset()
        {
            // Unlike Finish, Reset also drops the columns, but it leaves any prepared command in
            // place.
            FLoadedRows = 0;
            FLastRow = -1;
            FColumns.Clear();
        }

        /// <summary>
        /// Reads the columns of the table: the field descriptions of a query on it that gives no
        /// row, through a record set of the loader's class over the loader's connection.
        /// </summary>
        public virtual void CreateColumns()
        {
            FColumns.Clear();
            // The loader's class reference is taken as a CRLoaderClass, which supplies both the
            // record set class and the column class.
            CRLoaderClass LoaderClass = TObjectHelper.ClassType(this) as CRLoaderClass;
            TCRRecordSet RecordSet = LoaderClass.GetRecordSetClass().CreateInstance() as TCRRecordSet;
            try
            {
                RecordSet.SetConnection(FConnection);
                RecordSet.SetTransaction(FTransaction);
                // WHERE 1 = 0 returns no row but still brings back the description of every column
                // of the table.
                RecordSet.SetSQL("SELECT * FROM " + RecordSet.GetCommand().SQLInfo.NormalizeName(FTableName, false, false) + " WHERE 1 = 0");
                RecordSet.Open();
                for (int i = 0; i < RecordSet.Fields.Count; i++)
                {
                    TFieldDesc FieldDesc = RecordSet.Fields[i];
                    // Child fields of a structured field are skipped, so only top-level fields
                    // become columns. Read-only fields are skipped too when
                    // FSkipReadOnlyFieldDescs is set.
                    if (FieldDesc.ParentField != null || (FSkipReadOnlyFieldDescs && FieldDesc.ReadOnly))
                        continue;
                    TCRLoaderColumn Column = LoaderClass.GetColumnClass().CreateInstance() as TCRLoaderColumn;
                    FillColumn(Column, FieldDesc);
                    FColumns.Add(Column);
                }
                // The close sits inside the try, so the finally only has to free the record set,
                // even when Open or a column throws.
                RecordSet.Close();
            }
            finally
            {
                RecordSet.Free();
            }
        }

        protected internal virtual void SetConnection(TCRConnection Value)
        {
            FConnection = Value;
        }

        protected internal virtual void SetTransaction(TCRTransaction Value)
        {
            FTransaction = Value;
        }

        /// <summary>
        /// Describes a loader column after a field of the table: name, data type and sizes.
        /// </summary>
        protected internal virtual void FillColumn(TCRLoaderColumn Column, TFieldDesc FieldDesc)
        {
            Column.FName = FieldDesc.Name;
            Column.FDataType = FieldDesc.DataType;
            Column.FSize = FieldDesc.Length;
            // Size and Precision both take the field's Length, and FFieldType keeps its default.
            Column.FPrecision = FieldDesc.Length;
            Column.FScale = FieldDesc.Scale;
        }

        /// <summary>
        /// Sets a loader option by its number; the base loader knows none and returns false.
        /// </summary>
        public virtual bool SetProp(int Prop, [Borland.Vcl.Variant] object Value)
        {
            // A false result tells the caller the option was not taken.
            return false;
        }

        public virtual bool GetProp(int Prop, [Borland.Vcl.Variant] ref object Value)
        {
            return false;
        }

        public TCRConnection Connection { get { return FConnection; } set { SetConnection(value); } }
        public TCRTransaction Transaction { get { return FTransaction; } set { SetTransaction(value); } }
        /// <summary>
        /// Null is stored as an empty string, so the SQL that NormalizeName builds from it never
        /// meets null.
        /// </summary>
        public string TableName { get { return FTableName; } set { FTableName = value ?? ""; } }
        public TCRLoaderColumns Columns { get { return FColumns; } }
        public int LoadedRows { get { return FLoadedRows; } }
    }

    public partial class TCRLoaderColumn
    {
        protected internal string FName = "";
        protected internal ushort FDataType;
        protected internal TFieldType FFieldType;
        protected internal int FSize;
        protected internal int FPrecision;
        protected internal int FScale;

        public TCRLoaderColumn()
        {
        }

        public virtual void Assign(TCRLoaderColumn Source)
        {
            // All six fields are copied by value from Source.
            FName = Source.FName;
            FDataType = Source.FDataType;
            FFieldType = Source.FFieldType;
            FSize = Source.FSize;
            FPrecision = Source.FPrecision;
            FScale = Source.FScale;
        }

        public void Free()
        {
        }

        public string Name { get { return FName; } set { FName = value ?? ""; } }
        public ushort DataType { get { return FDataType; } set { FDataType = value; } }
        public TFieldType FieldType { get { return FFieldType; } set { FFieldType = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        public int Precision { get { return FPrecision; } set { FPrecision = value; } }
        public int Scale { get { return FScale; } set { FScale = value; } }
    }

    public partial class TCRLoaderColumns
    {
        /// <summary>
        /// The indexer is published under the name Items rather than the default Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TCRLoaderColumn this[int Index]
        {
            // The cast throws when an item is not a TCRLoaderColumn.
            get { return (TCRLoaderColumn)base[Index]; }
            set { base[Index] = value; }
        }

        public int GetColumnIndexByName(string Name)
        {
            // The match ignores case and the first one wins, so a name given twice is found at its
            // first index.
            for (int i = 0; i < Count; i++)
                if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase))
                    return i;
            // No match gives -1, which FindColumnByName turns into null.
            return -1;
        }

        public TCRLoaderColumn FindColumnByName(string Name)
        {
            int i = GetColumnIndexByName(Name);
            return i >= 0 ? this[i] : null;
        }
    }

    /// <summary>
    /// Service of a TMemDataSet: its updater writes the changes made through the dataset.
    /// </summary>
    public partial class TDataSetService
    {
        protected internal TMemDataSet FDataSet;
        protected internal TDataSetUpdater FUpdater;
        protected internal bool Disposed_;

        public TDataSetService(TMemDataSet AOwner)
        {
            // FDataSet has to be set before CreateDataSetUpdater, because the updater's
            // constructor reads its owner's FDataSet.
            FDataSet = AOwner;
            // This virtual call runs from the constructor, so a subclass's override runs before
            // that subclass's own constructor body and can rely only on the fields the base has
            // set.
            CreateDataSetUpdater();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // The service owns its updater and frees it exactly once, guarded by Disposed_.
                FreeDataSetUpdater();
                Disposed_ = true;
            }
        }

        protected internal virtual void CreateDataSetUpdater()
        {
            SetDataSetUpdater(new TDataSetUpdater(this));
        }

        protected internal virtual void SetDataSetUpdater(TDataSetUpdater Value)
        {
            FUpdater = Value;
        }

        protected internal void FreeDataSetUpdater()
        {
            if (FUpdater != null)
                FUpdater.Free();
            // Nulled after the free, so nothing afterwards reaches the freed updater through this
            // field.
            FUpdater = null;
        }

        public virtual void PreInitCursor()
        {
        }

        public virtual bool IsFullRefresh()
        {
            return false;
        }

        public virtual bool IsDMLRefresh()
        {
            return false;
        }

        public virtual bool IsInCacheProcessing()
        {
            // The answer comes from a flag of the dataset itself, so it follows the dataset's
            // state.
            return FDataSet.FInCacheProcessing;
        }

        public virtual bool IsAutoCommit()
        {
            return true;
        }

        public virtual void SetNumberRange(TFieldDef FieldDef)
        {
        }

        public virtual TField.FieldClass GetFieldClass(TFieldType FieldType)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes the changes of a dataset. For a TMemDataSet on its own the records live only in
    /// its TData, so there is nothing to write: the change is applied as is.
    /// </summary>
    public partial class TDataSetUpdater
    {
        protected internal TDataSetService FDataSetService;
        protected internal TMemDataSet FDataSet;
        protected internal bool Disposed_;

        public TDataSetUpdater(TDataSetService AOwner)
        {
            FDataSetService = AOwner;
            // The dataset reference is copied once at construction, so the service must already
            // hold it.
            FDataSet = AOwner.FDataSet;
        }

        public virtual void Dispose()
        {
            // Only marks the updater disposed, since it owns nothing to free.
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual bool PerformAppend()
        {
            // True means the change counts as applied; a false result makes DoApplyRecord report
            // urFail.
            return true;
        }

        protected internal virtual bool PerformDelete()
        {
            return true;
        }

        protected internal virtual bool PerformUpdate()
        {
            return true;
        }

        protected internal virtual bool CacheChanged()
        {
            return true;
        }

        protected internal virtual bool CacheApplied()
        {
            return true;
        }

        protected internal virtual bool CacheCanceled()
        {
            return true;
        }

        protected internal virtual bool BatchUpdate()
        {
            // The base updater never batches, so CanFlushBatch is false and FlushBatch does
            // nothing.
            return false;
        }

        protected internal virtual bool CanFlushBatch()
        {
            return false;
        }

        protected internal virtual void FlushBatch()
        {
        }

        public void DoPerformAppend()
        {
            // The result is dropped: these Do methods run the step without telling the caller
            // whether it worked.
            PerformAppend();
        }

        public void DoPerformDelete()
        {
            PerformDelete();
        }

        public void DoPerformUpdate()
        {
            PerformUpdate();
        }

        /// <summary>
        /// Applies one cached change: through the updater's Perform method, leaving Action as
        /// urApplied when it succeeds and urFail when it does not.
        /// </summary>
        public virtual void DoApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem)
        {
            bool Done;
            // ukModify and any other kind fall to PerformUpdate, just as UpdateKindToStatementType
            // maps them to stUpdate.
            switch (UpdateKind)
            {
                case TUpdateRecKind.ukInsert:
                    Done = PerformAppend();
                    break;
                case TUpdateRecKind.ukDelete:
                    Done = PerformDelete();
                    break;
                default:
                    Done = PerformUpdate();
                    break;
            }
            // With the base Perform methods, which all return true, the action is always
            // urApplied.
            Action = Done ? TUpdateRecAction.urApplied : TUpdateRecAction.urFail;
        }

        public void DoCacheChanged()
        {
            CacheChanged();
        }

        public void DoCacheApplied()
        {
            CacheApplied();
        }

        public void DoCacheCanceled()
        {
            CacheCanceled();
        }
    }

    public partial class TDADumpProcessor
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }
    }

    public partial class TDAScriptProcessor
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }
    }

    public partial class TCRNetManager
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }

    public partial class TCRMetaData
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

    }

    public partial class TCRVioHttp
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }

    public partial class TDataBuffer
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }

    public partial class TCallStackItem
    {
        public virtual void Dispose()
        {
        }
    }

    public partial class TDASQLGenerator
    {
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }
    }

    public partial class TDBTypeInfos
    {
        public virtual void Dispose()
        {
        }
    }

    public partial class TDataHelper
    {
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Base of the hash, cipher and random generator classes: an optional inner protection
    /// applied first, and the init, buffer and done steps of one pass.
    /// </summary>
    public partial class TProtection
    {
        /// <summary>
        /// The inner protection is not owned, and Dispose leaves it alone.
        /// </summary>
        protected internal TProtection FProtection;
        protected internal bool Disposed_;

        public TProtection()
        {
        }

        public TProtection(TProtection AProtection)
        {
            FProtection = AProtection;
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual void CodeInit(TPAction Action)
        {
            // The inner protection sees each step first. With no inner protection the base step
            // does nothing, and an override keeps the chain only by calling the base.
            if (FProtection != null)
                FProtection.CodeInit(Action);
        }

        protected internal virtual void CodeDone(TPAction Action)
        {
            if (FProtection != null)
                FProtection.CodeDone(Action);
        }

        protected internal virtual void CodeBuf([In] byte[] Buffer, [In] int BufferSize, TPAction Action)
        {
            if (FProtection != null)
                FProtection.CodeBuf(Buffer, BufferSize, Action);
        }

        public static string ClassName(DelphiClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Inner protection, applied to the data first.
        /// </summary>
        public TProtection Protection
        {
            get { return FProtection; }
            set { FProtection = value; }
        }

        /// <summary>
        /// One whole pass over Size bytes of Buffer: init, the buffer, done.
        /// </summary>
        public void CodeBuffer(byte[] Buffer, int Size, TPAction Action)
        {
            // The three steps run in this order over the whole chain. Calling CodeBuf on its own
            // runs neither init nor done.
            CodeInit(Action);
            CodeBuf(Buffer, Size, Action);
            CodeDone(Action);
        }
    }

    public partial class TScRandom
    {
        protected internal int FSize;

        protected internal virtual void SetSize(int Value)
        {
            FSize = Value;
        }

        public virtual void Randomize([In] byte[] Seed, [In] int Offset, [In] int Count)
        {
        }

        public virtual void Random(ref byte[] buf, [In] int Offset, [In] int Count)
        {
        }
    }

    /// <summary>
    /// Hash algorithms; the MD5, SHA-1 and RIPEMD-160 classes compute through the framework's
    /// implementations of those algorithms.
    /// </summary>
    public abstract partial class THashAlgorithm
    {
        protected internal System.Security.Cryptography.HashAlgorithm FNetHash;
        protected internal byte[] FHashValue;

        protected internal virtual System.Security.Cryptography.HashAlgorithm CreateNetHash()
        {
            // The framework algorithm is picked by the object's runtime type, so a subclass of
            // THash_MD5 also gets MD5.
            if (this is THash_MD5)
                return System.Security.Cryptography.MD5.Create();
            if (this is THash_SHA1)
                return System.Security.Cryptography.SHA1.Create();
            if (this is THash_RipeMD160)
                return new System.Security.Cryptography.RIPEMD160Managed();
            // Any other hash class has to override CreateNetHash, or it throws here on first use.
            throw new NotSupportedException(GetType().Name + " is not supported");
        }

        protected internal System.Security.Cryptography.HashAlgorithm NetHash
        {
            get
            {
                // Created on first use and then kept, so the running state of one hash carries
                // across TransformBlock calls until the final block.
                if (FNetHash == null)
                    FNetHash = CreateNetHash();
                return FNetHash;
            }
        }

        public virtual void Initialize()
        {
            NetHash.Initialize();
            // Hash reads null from here until the next TransformFinalBlock or ComputeHash.
            FHashValue = null;
        }

        /// <summary>
        /// Size of the hash in bits.
        /// </summary>
        public int HashSize
        {
            // 128 for MD5, 160 for SHA-1 and RIPEMD-160.
            get { return NetHash.HashSize; }
        }

        public byte[] Hash
        {
            get { return FHashValue; }
        }

        public bool CanReuseTransform
        {
            get { return true; }
        }

        public bool CanTransformMultipleBlocks
        {
            get { return true; }
        }

        public int InputBlockSize
        {
            get { return 1; }
        }

        public int OutputBlockSize
        {
            get { return 1; }
        }

        public void TransformBlock([In] byte[] InputBuffer, int InputOffset, int InputCount)
        {
            // With a null output buffer the bytes only feed the hash and nothing is copied out.
            NetHash.TransformBlock(InputBuffer, InputOffset, InputCount, null, 0);
        }

        public int TransformBlock([In] byte[] InputBuffer, int InputOffset, int InputCount, ref byte[] OutputBuffer, int OutputOffset)
        {
            return NetHash.TransformBlock(InputBuffer, InputOffset, InputCount, OutputBuffer, OutputOffset);
        }

        public void TransformFinalBlock([In] byte[] InputBuffer, int InputOffset, int InputCount)
        {
            // A null input becomes an empty array, which is valid only with InputCount 0. Hash can
            // be read only after this final block closes the computation.
            NetHash.TransformFinalBlock(InputBuffer ?? new byte[0], InputOffset, InputCount);
            FHashValue = NetHash.Hash;
        }

        public void TransformBlock(IntPtr Buffer, int Count)
        {
            // The unmanaged bytes are copied into a managed array, because the framework hash
            // takes only arrays.
            byte[] Bytes = new byte[Count];
            // The copy is skipped for zero bytes, so an empty block never reads Buffer.
            if (Count > 0)
                Marshal.Copy(Buffer, Bytes, 0, Count);
            NetHash.TransformBlock(Bytes, 0, Count, null, 0);
        }

        public byte[] ComputeHash(byte[] Buffer)
        {
            // A one-shot hash of the whole buffer, kept in FHashValue so that Hash also returns
            // it.
            FHashValue = NetHash.ComputeHash(Buffer);
            return FHashValue;
        }
    }

    public abstract partial class TDAMapRules
    {
        protected internal abstract ushort GetDataType(TFieldType FieldType);
        protected internal abstract TFieldTypeInfos GetFieldTypeInfos();
        protected internal abstract void DoRulesChanged();

        public partial class TDAMapRulesFactory
        {
            public static TDAMapRulesFactory MapRulesClassRef;

            public virtual object CreateInstance(TCustomDADataSet DataSet)
            {
                // Both overloads build through CreateOf, one from a dataset and the other from a
                // connection.
                return CreateOf(DataSet);
            }

            public virtual object CreateInstance(TCustomDAConnection Connection)
            {
                return CreateOf(Connection);
            }
        }
    }
}
