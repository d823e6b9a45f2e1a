/*
 * Runs a command, fetches its rows into blocks of item headers linked as a doubly linked list, and
 * walks that list forward or backward for navigation. The constructor asks the subclass for the
 * command, then builds the tables info and the data-type map from the command's class. Opening
 * goes through InternalOpen, ExecFetch and ExecCommand, then InitFields, then a single Fetch or
 * FetchAll. CreateBlockStruct links each fetched block into the list, puts unused slots on the
 * block manager's free list and decrypts fields named in the encrypted-fields setting in place.
 * InitFields also binds map rules and on-demand converters, which GetFieldData and PutFieldData
 * apply when conversion is requested.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;


namespace Devart.Dac
{
  [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
  public abstract partial class TCRRecordSet : TMemData
  {
    /// <summary>
    /// Marker written into the header of every slot that CreateBlockStruct fills with a fetched
    /// row.
    /// </summary>
    private const byte ItemFlagUsed = 238;
    /// <summary>
    /// Marker written into the header of each spare slot that CreateBlockStruct pushes onto the
    /// block manager's free list.
    /// </summary>
    private const byte ItemFlagFree = 221;

    /// <summary>
    /// Runs the SQL and holds the cursor state that CanDisconnect, FilterUpdated and DoBeforeFetch
    /// read; the subclass creates it in CreateCommand, and Dispose frees it through FreeCommand.
    /// </summary>
    protected internal TCRCommand FCommand;
    /// <summary>
    /// Set by SetProp code 20. When true, SetProp clears FFetchAll, GetPriorRecord only sets BOF,
    /// and GetNextRecord restarts at FirstItem after each new fetch.
    /// </summary>
    protected internal bool FUniDirectional;
    /// <summary>
    /// Set by SetProp code 21.
    /// </summary>
    protected internal int FFetchRows;
    /// <summary>
    /// Set by CreateBlockStruct when a forward fetch fills only part of a block. It is reset on
    /// open and close, and while it is set InitFetchedBlock stops adding forward rows to
    /// FRecordCount.
    /// </summary>
    protected internal bool FNoData;
    /// <summary>
    /// When true, ExecFetch fetches every row at open and InitFetchedBlock skips per-item filter
    /// setup; SetProp keeps it false while FUniDirectional is set.
    /// </summary>
    protected internal bool FFetchAll;
    /// <summary>
    /// While true, SetProp code 22 leaves FFetchAll unchanged.
    /// </summary>
    protected internal bool FLockFetchAll;
    protected internal bool FLongStrings;
    protected internal bool FFlatBuffers;
    protected internal bool FExtendedFieldsInfo;
    protected internal bool FDefaultValues;
    protected internal bool FFieldsOrigin;
    protected internal TBoolProc FAfterExecFetch;
    protected internal TBoolProc FAfterFetchAll;
    protected internal TBeforeFetchProc FOnBeforeFetch;
    protected internal TAfterFetchProc FOnAfterFetch;
    protected internal TDataChangeProc FOnDataChanged;
    /// <summary>
    /// Raised by BreakFetch and cleared by ExecCommand; DoBeforeFetch uses it as the starting
    /// Cancel value.
    /// </summary>
    protected internal bool FWaitForFetchBreak;
    protected internal TCommandType FCommandType;
    /// <summary>
    /// Field names to encrypt, as one string that the command's SQLInfo.NamesToList splits; set by
    /// SetProp code 56.
    /// </summary>
    protected internal string FEncryptedFields;
    /// <summary>
    /// Created in the constructor from the command's table-info class and cleared by UnPrepare.
    /// </summary>
    protected internal TCRTablesInfo FTablesInfo;
    /// <summary>
    /// Must leave FCommand assigned, because the constructor reads the command's class right after
    /// this call to build the tables info and the map.
    /// </summary>
    protected internal abstract void CreateCommand();
    protected internal void FreeCommand()
    {
      // Goes through SetCommand rather than assigning the field, so that overrides of SetCommand
      // also see the command being detached.
      FCommand.Free();
      SetCommand(null);
    }
    protected internal virtual void SetCommand(TCRCommand Value)
    {
      FCommand = Value;
    }
    protected internal TCRMapRules CreateDataTypeMap()
    {
      // The map-rules class comes from the command's class, so the command type that a subclass
      // creates decides which rule set the record set uses.
      TCRMapRules Result_ = (Borland.Delphi.Units.System.ClassOf(FCommand) as TCRCommand.CommandClass).GetMapRulesClass().CreateInstance() as TCRMapRules;
      return Result_;
    }
    /// <summary>
    /// True only when an encryptor is set, the encrypted-fields list is not empty and FieldName
    /// appears in the parsed list; otherwise false.
    /// </summary>
    protected internal bool FieldIsEncrypted(string FieldName)
    {
      TStrings Strings;
      bool Result_ = false;
      if (((object)FEncryptor != null) && (!System.String.IsNullOrEmpty(FEncryptedFields)))
      {
        Strings = new TStringList();
        try
        {
          FCommand.SQLInfo.NamesToList(FEncryptedFields, Strings);
          Result_ = Strings.IndexOf(FieldName) > -1;
        }
        finally
        {
          Strings.Free();
        }
      }
      return Result_;
    }
    /// <summary>
    /// Used to name the field's type in the SEncryptionNotSupported message.
    /// </summary>
    protected internal string GetDataTypeName(TCRFieldDesc FieldDesc)
    {
      TDBTypeInfo TypeInfo;
      string Result_;
      // Falls back to the numeric data type code as text when the field's DB type has no entry in
      // the type map.
      TypeInfo = CRDataTypeMap.DBTypeInfos.FindTypeInfo(FieldDesc.DBType);
      if (TypeInfo != null)
        Result_ = TypeInfo.Name;
      else
        Result_ = SysUtils.IntToStr((int)FieldDesc.DataType);
      return Result_;
    }
    /// <summary>
    /// The base class cannot fetch backward, so GetPriorRecord uses the inherited behavior unless a
    /// subclass overrides this.
    /// </summary>
    protected internal virtual bool CanFetchBack()
    {
      bool Result_ = false;
      return Result_;
    }
    protected internal override bool NeedConvertEOL()
    {
      bool Result_;
      if ((FCommand == null) || (FCommand.FConnection == null))
        Result_ = false;
      else
        Result_ = FCommand.FConnection.FConvertEOL;
      return Result_;
    }
    /// <summary>
    /// Fields are described at prepare time only for cursor commands; other commands get their
    /// fields in ExecFetch.
    /// </summary>
    protected internal virtual bool NeedInitFieldsOnPrepare()
    {
      bool Result_ = CommandType == TCommandType.ctCursor;
      return Result_;
    }
    protected internal override void InternalPrepare()
    {
      FCommand.Prepare();
    }
    protected internal override void InternalUnPrepare()
    {
      FCommand.Unprepare();
    }
    protected internal override void InternalOpen(bool DisableInitFields = false)
    {
      try
      {
        // Reset before opening so that a short block left by an earlier open does not stop record
        // counting.
        FNoData = false;
        base.InternalOpen(DisableInitFields);
        FEOF = false;
        ExecFetch(DisableInitFields);
      }
      catch (System.Exception E)
      {
        // Non-Exception throws are unwrapped so that LastError holds the thrown object itself
        // before the rethrow.
        object EError = E is System.Runtime.CompilerServices.RuntimeWrappedException ?
        ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        Borland.Delphi.Units.System.LastError = EError;

        // Unprepares only when the set is not marked Prepared, which leaves an explicit Prepare in
        // place.
        if (!Prepared)
          InternalUnPrepare();
        // A cursor left in the executed state by the failed open is set inactive, so CanDisconnect
        // and later opens see it idle.
        if (FCommand.GetCursorState() == TCursorState.csExecuted)
          FCommand.SetCursorState(TCursorState.csInactive);
        throw;
      }
    }
    protected internal override void InternalClose()
    {
      FNoData = false;
    }
    protected internal virtual bool NeedInitFieldsOnFetch()
    {
      bool Result_ = false;
      return Result_;
    }
    /// <summary>
    /// Executes, describes the fields, then fetches. Fields are rebuilt when the set is not
    /// prepared, when there are none yet, or when NeedInitFieldsOnFetch asks for it, unless the
    /// caller disables this.
    /// </summary>
    protected internal virtual void ExecFetch(bool DisableInitFields)
    {
      ExecCommand();
      if (!DisableInitFields)
        if ((!Prepared) || (Fields.Count == 0) || NeedInitFieldsOnFetch())
          InitFields();
      // With fetch-all every row is read now; otherwise only one forward fetch runs, and
      // navigation fetches the rest on demand.
      if (FFetchAll)
        FetchAll();
      else
        Fetch(false);
    }
    /// <summary>
    /// Adds a signed byte offset using the pointer width of the process; negative offsets step
    /// backward, as with -Delta and -2. Example: 0x1000 plus 24 gives 0x1018.
    /// </summary>
    private static System.IntPtr OffsetPtr(System.IntPtr Ptr, int Offset)
    {
      System.IntPtr Result_;
      if (System.IntPtr.Size == 4)
        Result_ = new System.IntPtr(Ptr.ToInt32() + Offset);
      else
        Result_ = new System.IntPtr(Ptr.ToInt64() + Offset);
      return Result_;
    }
    /// <summary>
    /// For each field that has a decryptor and a non-null value, finds the stored bytes, decrypts
    /// them in place through the field's decryptor, then restores the terminator, length prefix or
    /// blob content, and sets the field to NULL when decryption fails and leaves zero bytes.
    /// </summary>
    protected internal unsafe void DecryptBuffer(PItemHeader Item)
    {
      TCRFieldDesc FieldDesc;
      ushort DataType;
      int I;
      System.IntPtr DataPtr;
      ushort DestType;
      uint DataLen;
      TBlob Blob;
      Borland.Delphi.AnsiString Data = default(Borland.Delphi.AnsiString);
      string WData;
      bool Succ;
      if ((object)FEncryptor != null)
      {
        // The record data begins right after the item header.
        System.IntPtr pRecordBuffer = OffsetPtr((System.IntPtr)Item, sizeof(TItemHeader));
        for (I = 0; I <= Fields.Count - 1; I++)
        {
          FieldDesc = (TCRFieldDesc)Fields[I];
          if ((FieldDesc.get_Decryptor() != null) && (!GetNull(FieldDesc.FieldNo, pRecordBuffer)))
          {
            // Lets a subclass map a field type to one of the codes handled below; the base version
            // returns the type unchanged.
            DataType = GetDecryptDataType(FieldDesc.DataType);
            DataPtr = OffsetPtr(pRecordBuffer, FieldDesc.Offset);
            DataLen = (uint)FieldDesc.Length;
            // Codes 1, 25 and 21 are decrypted where they sit. Codes 20, 26 and 23 hold a pointer
            // in the record that is followed first. Codes 22 and 23 start with a 2-byte length
            // that becomes DataLen and is skipped.
            switch (DataType)
            {
              case 1:
                DestType = 1;
                break;
              case 20:
                DataPtr = Marshal.ReadIntPtr(DataPtr);
                DestType = 1;
                break;
              case 25:
                DestType = 25;
                break;
              case 26:
                DataPtr = Marshal.ReadIntPtr(DataPtr);
                DestType = 25;
                break;
              case 21:
                DestType = 21;
                break;
              case 22:
                DataLen = (ushort)Marshal.ReadInt16(DataPtr);
                DataPtr = OffsetPtr(DataPtr, 2);
                DestType = 21;
                break;
              case 23:
                DataPtr = Marshal.ReadIntPtr(DataPtr);
                DataLen = (ushort)Marshal.ReadInt16(DataPtr);
                DataPtr = OffsetPtr(DataPtr, 2);
                DestType = 21;
                break;
              case 14:
              case 30:
                // Blob content is copied into unmanaged memory for the decryptor, and DataLen
                // counts bytes, two per character for wide text. Example: 5 characters give
                // DataLen 10.
                Blob = (InternalGetObject(FieldDesc.FieldNo, pRecordBuffer) as TBlob);
                if (Blob.IsUnicode)
                {
                  WData = Blob.AsWideString;
                  DataLen = (uint)(((WData != null) ? WData.Length * 2 : 0));
                  if (DataLen > 0)
                    DataPtr = Marshal.StringToHGlobalUni(WData);
                  else
                    DataPtr = System.IntPtr.Zero;
                  DestType = 25;
                }
                else
                {
                  Data = Blob.AsAnsiString;
                  DataLen = (uint)(((Data.Data != null) ? Data.Data.Length : 0));
                  if (DataLen > 0)
                    DataPtr = Marshal.StringToHGlobalAnsi(System.Text.Encoding.Default.GetString(Data.Data));
                  else
                    DataPtr = System.IntPtr.Zero;
                  DestType = 1;
                }
                break;
              // Passes the blob's handle and its stored size straight to the decryptor, without a
              // copy.
              case 13:
                Blob = (InternalGetObject(FieldDesc.FieldNo, pRecordBuffer) as TBlob);
                DataPtr = Blob.GCHandle;
                DataLen = GetBlobSize(FieldDesc.FieldNo, pRecordBuffer, false, false);
                DestType = 13;
                break;
              // Any other type raises SEncryptionNotSupported, naming the type through
              // GetDataTypeName.
              default:
                throw Borland.Vcl.ExceptionHelper.CreateFmt(
                Borland.Delphi.Units.System.ClassFromHandle(typeof(System.Exception).TypeHandle),
                Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEncryptionNotSupported"),
                new System.Object[] { GetDataTypeName(FieldDesc) });
            }

            // Zero-length values are skipped entirely; no unmanaged copy was made for them, so
            // nothing needs freeing.
            if (DataLen > 0)
            {
              // The decryptor works in place and writes the decrypted length back into DataLen.
              Succ = FieldDesc.get_Decryptor()(DataPtr, DestType, ref DataLen);
              // After decryption, in-place text gets a terminator at the new length, and
              // length-prefixed data gets the new length written into its 2-byte prefix two bytes
              // before the data.
              switch (DataType)
              {
                case 1:
                case 20:
                  Marshal.WriteByte(DataPtr, (int)DataLen, (byte)(0));
                  break;
                case 25:
                case 26:
                  Marshal.WriteInt16(DataPtr, (int)DataLen, (short)(0));
                  break;
                case 22:
                case 23:
                  Marshal.WriteInt16(OffsetPtr(DataPtr, -2), (short)(ushort)DataLen);
                  break;
                case 14:
                case 30:
                  Blob = (InternalGetObject(FieldDesc.FieldNo, pRecordBuffer) as TBlob);
                  if (Blob.IsUnicode)
                  {
                    Marshal.WriteInt16(DataPtr, (int)DataLen, (short)0);
                    // DataLen >> 1 turns bytes into characters. Example: 10 bytes become 5
                    // characters.
                    WData = Marshal.PtrToStringUni(DataPtr, (int)(DataLen >> 1));
                    // The unmanaged copy is freed once its text has been read back.
                    Marshal.FreeHGlobal(DataPtr);
                    Blob.AsWideString = WData;
                  }
                  else
                  {
                    Marshal.WriteByte(DataPtr, (int)DataLen, (byte)(0));
                    // the decrypted bytes as they are (under ihIgnoreError they may be no valid text)
                    Data.Data = new byte[DataLen];
                    Marshal.Copy(DataPtr, Data.Data, 0, (int)DataLen);
                    Marshal.FreeHGlobal(DataPtr);
                    Blob.AsAnsiString = Data;
                  }

                  // Commits the rewritten content so the blob keeps the decrypted value.
                  Blob.Commit();
                  break;
                case 13:
                  // A blob that decrypts to zero bytes is cleared.
                  if (DataLen == 0)
                  {
                    Blob = (InternalGetObject(FieldDesc.FieldNo, pRecordBuffer) as TBlob);
                    Blob.Clear();
                  }
                  break;
              }

              // A failed decryption that leaves no bytes marks the field NULL, instead of keeping
              // an empty value.
              if ((!Succ) && (DataLen == 0))
                SetNull(FieldDesc.FieldNo, pRecordBuffer, true);
            }
          }
        }
      }
    }
    /// <summary>
    /// Takes a block whose first RowsObtained slots hold fetched rows. It initialises their headers
    /// and links them into the item list, appending for a forward fetch or prepending before
    /// FirstItem for a fetch-back. It then updates the counts, frees the spare slots and decrypts
    /// the new rows.
    /// </summary>
    protected internal unsafe void CreateBlockStruct(PBlockHeader Block, int RowsObtained, bool FetchBack = false)
    {
      PItemHeader pItem;
      int I;
      int Delta, EmptyCount;
      pItem = (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader));
      // Stride between slots: the header plus one record. Example: a 32-byte header and a 100-byte
      // record give 132.
      Delta = (int)RecordSize + sizeof(TItemHeader);
      // Each fetched row starts used, unmodified, without rollback and with its filter state not
      // yet checked.
      for (I = 1; I <= RowsObtained; I++)
      {
        pItem.Block = Block;
        pItem.Flag = ItemFlagUsed;
        pItem.Rollback = (PItemHeader)System.IntPtr.Zero;
        pItem.Status = TItemStatus.isUnmodified;
        pItem.UpdateResult = TUpdateRecAction.urNone;
        pItem.FilterResult = TItemFilterState.fsNotChecked;
        pItem = (PItemHeader)OffsetPtr((System.IntPtr)pItem, Delta);
      }


      if (FetchBack)
      {
        // Starts at the block's last row and walks backward, prepending each row, so the block's
        // rows stay in ascending order ahead of the old FirstItem.
        pItem = (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader) + ((RowsObtained - 1) * Delta));
        if ((System.IntPtr)LastItem == System.IntPtr.Zero)
          LastItem = pItem;
        for (I = RowsObtained; I >= 1; I--)
        {
          pItem.Prev = (PItemHeader)System.IntPtr.Zero;
          pItem.Next = FirstItem;
          if ((System.IntPtr)FirstItem != System.IntPtr.Zero)
          {
            FirstItem.Prev = pItem;
            // Each prepended item's Order is one less than its successor's. Example: with
            // FirstItem at Order 1, prepending three rows gives 0, -1 and -2, so the block's first
            // row ends at -2. On an empty list the first item prepended gets FRecordCount.
            pItem.Order = FirstItem.Order - 1;
          }
          else
            pItem.Order = FRecordCount;
          FirstItem = pItem;
          pItem = (PItemHeader)OffsetPtr((System.IntPtr)pItem, -Delta);
        }
      }
      else
      {
        // Appends each row after LastItem with Order one higher; the first item in an empty list
        // gets Order 1.
        pItem = (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader));
        if ((System.IntPtr)FirstItem == System.IntPtr.Zero)
          FirstItem = pItem;
        for (I = 1; I <= RowsObtained; I++)
        {
          pItem.Prev = LastItem;
          pItem.Next = (PItemHeader)System.IntPtr.Zero;
          if ((System.IntPtr)LastItem != System.IntPtr.Zero)
          {
            LastItem.Next = pItem;
            pItem.Order = LastItem.Order + 1;
          }
          else
            pItem.Order = 1;
          LastItem = pItem;
          pItem = (PItemHeader)OffsetPtr((System.IntPtr)pItem, Delta);
        }
      }


      // Clears the outer links at both ends in either mode, so the list never points outside
      // itself.
      FirstItem.Prev = (PItemHeader)System.IntPtr.Zero;
      LastItem.Next = (PItemHeader)System.IntPtr.Zero;
      // Passes the first and last new slots of this block.
      UpdateCachedBuffer((PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader)),
      (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader) + ((RowsObtained - 1) * Delta)));
      // Runs before FNoData is updated below, so the short block that ends a forward fetch is
      // still counted.
      InitFetchedBlock(Block, RowsObtained, FetchBack);
      // Example: a block of 25 slots with 10 rows leaves 15 slots for the free list.
      EmptyCount = Block.ItemCount - RowsObtained;
      if (EmptyCount > 0)
      {
        // A short forward block means the cursor returned no more rows; a fetch-back never sets
        // this flag.
        if (!FetchBack)
          FNoData = true;
        pItem = (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader) + (RowsObtained * Delta));
        for (I = 1; I <= EmptyCount; I++)
        {
          pItem.Prev = (PItemHeader)System.IntPtr.Zero;
          // Each spare slot is pushed onto the front of the block manager's free list.
          pItem.Next = BlockMan.FirstFree;
          pItem.Block = Block;
          pItem.Flag = ItemFlagFree;
          pItem.Rollback = (PItemHeader)System.IntPtr.Zero;
          pItem.Status = TItemStatus.isUnmodified;
          pItem.UpdateResult = TUpdateRecAction.urNone;
          if ((System.IntPtr)BlockMan.FirstFree != System.IntPtr.Zero)
            BlockMan.FirstFree.Prev = pItem;
          BlockMan.FirstFree = pItem;
          // Releases any complex-field objects in the spare slot, so it holds no references when
          // reused.
          if (HasComplexFields)
            FreeComplexFields(OffsetPtr((System.IntPtr)pItem, sizeof(TItemHeader)), true);
          pItem = (PItemHeader)OffsetPtr((System.IntPtr)pItem, Delta);
        }
      }
      Block.UsedItems = (ushort)RowsObtained;
      pItem = (PItemHeader)OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader));
      // Walks by Next from the block's first slot. In both modes the block's rows are linked in
      // order, so RowsObtained steps stay inside this block.
      for (I = 1; I <= RowsObtained; I++)
      {
        DecryptBuffer(pItem);
        pItem = pItem.Next;
      }
    }
    /// <summary>
    /// With a filter active and fetch-all off, hands InitFetchedItems the new rows' start item: the
    /// first slot, or the last slot for a fetch-back. Otherwise forward fetches add to FRecordCount
    /// until FNoData is set.
    /// </summary>
    protected internal virtual unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack)
    {
      if (Filtered() && (!FFetchAll))
      {
        if (FetchBack)
          InitFetchedItems(OffsetPtr((System.IntPtr)Block,
          sizeof(TBlockHeader) + ((RowsObtained - 1) * (sizeof(TItemHeader) + RecordSize))), FNoData, FetchBack);
        else
          InitFetchedItems(OffsetPtr((System.IntPtr)Block, sizeof(TBlockHeader)), FNoData, FetchBack);
      }
      else if ((!FetchBack) && (!FNoData))
        FRecordCount += RowsObtained;
    }
    /// <summary>
    /// Cancel starts from any pending BreakFetch and the handler may change it; a cancelled
    /// fetch-all cursor drops back to plain fetching.
    /// </summary>
    protected internal virtual void DoBeforeFetch(out bool Cancel)
    {
      Cancel = FWaitForFetchBreak;
      if (FOnBeforeFetch != null)
        FOnBeforeFetch(ref Cancel);
      if (Cancel && (FCommand.GetCursorState() == TCursorState.csFetchingAll))
        FCommand.SetCursorState(TCursorState.csFetching);
    }
    protected internal virtual void DoAfterFetch()
    {
      if (FOnAfterFetch != null)
        FOnAfterFetch();
    }
    protected internal TCRTableInfo.TableInfoClassBase GetTableInfoClass()
    {
      TCRTableInfo.TableInfoClassBase Result_ = (Borland.Delphi.Units.System.ClassOf(FCommand) as TCRCommand.CommandClass).GetTableInfoClass();
      return Result_;
    }
    /// <summary>
    /// The connection's default sort type replaces the base default when a connection is set.
    /// </summary>
    protected internal override void SetSortDefaults(TSortColumn SortColumn)
    {
      base.SetSortDefaults(SortColumn);
      if (FCommand.FConnection != null)
        SortColumn.SortType = FCommand.FConnection.FDefaultSortType;
    }
    protected internal object GetComponent()
    {
      object Result_ = FCommand.Component;
      return Result_;
    }
    protected internal void SetComponent(object Value)
    {
      FCommand.Component = Value;
    }
    /// <summary>
    /// CreateCommand must run first, because the tables info and the data-type map both come from
    /// the command's class.
    /// </summary>
    public TCRRecordSet() : base()
    {
      FAfterExecFetch = null;
      FAfterFetchAll = null;
      CreateCommand();
      FTablesInfo = new TCRTablesInfo(GetTableInfoClass());
      FDataTypeMap = CreateDataTypeMap();
      FLongStrings = true;
      FFlatBuffers = true;
    }
    /// <summary>
    /// The Disposed_ guard makes repeat calls do nothing; the command, map and tables info are
    /// freed before the base class.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FreeCommand();
        FDataTypeMap.Free();
        FTablesInfo.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override TFieldDesc.FieldDescKind2 GetFieldDescType()
    {
      TFieldDesc.FieldDescKind2 Result_ = TCRFieldDesc.FieldDescClassBase.Instance;
      return Result_;
    }
    /// <summary>
    /// Rebuilds the field descriptors. If the map is enabled, it attaches a map rule and converter
    /// to each field that needs them. It then binds the encryptor's methods to every field named in
    /// the encrypted-fields list.
    /// </summary>
    public override void InitFields()
    {
      int I;
      TCRFieldDesc FieldDesc;
      TStrings Strings;
      TOnDemandConverter Converter;
      TCRMapRule MapRule;
      // A record set describes its fields from the statement each time.
      ClearFields();
      base.InitFields();
      if (FDataTypeMap.Enabled)
      {
        for (I = 0; I <= FieldCount - 1; I++)
        {
          FieldDesc = (TCRFieldDesc)Fields[I];
          // Cleared first so that a mapping from an earlier describe does not carry over to a
          // field that no longer matches a rule.
          FieldDesc.MapRule = null;
          FieldDesc.OnDemandConverter = null;
          Converter = GetMapOnDemandConverter(FieldDesc, out MapRule);
          // Mapping is applied only when a rule exists and differs from the field's own type,
          // length or scale.
          if (((object)MapRule != null) && (!IsEqualDataTypes(FieldDesc, MapRule)))
          {
            if (Converter != null)
            {
              FieldDesc.MapRule = MapRule;
              FieldDesc.OnDemandConverter = Converter;
              // MapLength is the rule's length if it sets one, else the converter's CalcLength
              // applied to the field length, else 20 for the listed codes, else the field length.
              // Example: rule length -1, no CalcLength and destination code 1 give 20.
              if (MapRule.FieldLength > -1)
                FieldDesc.MapLength = MapRule.FieldLength;
              else if (Converter.CalcLength != null)
              {
                FieldDesc.MapLength = FieldDesc.Length;
                FieldDesc.MapLength = Converter.CalcLength(FieldDesc.MapLength);
              }
              else
                switch (Converter.DestDataType)
                {
                  case 1:
                  case 20:
                  case 21:
                  case 22:
                  case 23:
                  case 25:
                  case 26:
                    FieldDesc.MapLength = 20;
                    break;
                  default:
                    FieldDesc.MapLength = FieldDesc.Length;
                    break;
                }

              // Scale is chosen the same way, except the last fallback is always the field's own
              // scale.
              if (MapRule.FieldScale > -1)
                FieldDesc.MapScale = MapRule.FieldScale;
              else if (Converter.CalcScale != null)
              {
                FieldDesc.MapScale = FieldDesc.Scale;
                FieldDesc.MapScale = Converter.CalcScale(FieldDesc.MapScale);
              }
              else
                FieldDesc.MapScale = FieldDesc.Scale;
            }
            else
              if (Converter == null)
                FieldDesc.MapRule = MapRule;
          }
        }
      }
      if (((object)FEncryptor != null) && (!System.String.IsNullOrEmpty(FEncryptedFields)))
      {
        Strings = new TStringList();
        try
        {
          FCommand.SQLInfo.NamesToList(FEncryptedFields, Strings);
          for (I = 0; I <= FieldCount - 1; I++)
          {
            FieldDesc = (TCRFieldDesc)Fields[I];
            // A field is encrypted when either its Name or its ActualName appears in the list.
            if ((Strings.IndexOf(FieldDesc.Name) > -1) || (Strings.IndexOf(FieldDesc.ActualName) > -1))
            {
              // Calculated fields, child fields and types rejected by IsEncryptableDataType raise
              // SEncryptionNotSupported.
              if ((FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated) || (
              FieldDesc.HasParent()) || (!IsEncryptableDataType(FieldDesc.DataType)))
                throw Borland.Vcl.ExceptionHelper.CreateFmt(
                Borland.Delphi.Units.System.ClassFromHandle(typeof(System.Exception).TypeHandle),
                Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEncryptionNotSupported"),
                new System.Object[] { GetDataTypeName(FieldDesc) });
              FieldDesc.set_Encryptor(new TEncryptionMethod(FEncryptor.Encrypt));
              FieldDesc.set_Decryptor(new TDecryptionMethod(FEncryptor.Decrypt));
            }
          }
        }
        finally
        {
          Strings.Free();
        }
      }
    }
    /// <summary>
    /// The type codes must match. The listed codes also need equal length, and codes 27 and 28 need
    /// equal length and scale, but a rule value of -1 matches anything. Example: code 1, rule
    /// length 50 and field length 40 give false.
    /// </summary>
    public bool IsEqualDataTypes(TFieldDesc FieldDesc, TCRMapRule MapRule)
    {
      bool Result_;
      if (FieldDesc.DataType == MapRule.DataType)
        switch (FieldDesc.DataType)
        {
          case 1:
          case 20:
          case 21:
          case 22:
          case 23:
          case 25:
          case 26:
            if ((MapRule.FieldLength != -1) && (MapRule.FieldLength != FieldDesc.Length))
              Result_ = false;
            else
              Result_ = true;
            break;

          case 27:
          case 28:
            if (((MapRule.FieldLength != -1) && (MapRule.FieldLength != FieldDesc.Length)) ||
            ((MapRule.FieldScale != -1) && (MapRule.FieldScale != FieldDesc.Scale)))
              Result_ = false;
            else
              Result_ = true;
            break;

          default:
            Result_ = true;
            break;
        }

      else
        Result_ = false;
      return Result_;
    }
    /// <summary>
    /// Runs only when not yet prepared. If fields must be described now and that fails, the set is
    /// marked unprepared and the command is unprepared before rethrowing.
    /// </summary>
    public override void Prepare()
    {
      if (!Prepared)
      {
        base.Prepare();
        if (NeedInitFieldsOnPrepare())
          try
          {
            InitFields();
            Prepared = true;
          }
          catch (System.Exception E)
          {
            object EError = E is System.Runtime.CompilerServices.RuntimeWrappedException ?
            ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
            Borland.Delphi.Units.System.LastError = EError;

            Prepared = false;
            InternalUnPrepare();
            throw;
          }

      }
    }
    /// <summary>
    /// TablesInfo is cleared even when the base unprepare throws.
    /// </summary>
    public override void UnPrepare()
    {
      try
      {
        base.UnPrepare();
      }
      finally
      {
        FTablesInfo.Clear();
      }
    }
    /// <summary>
    /// Unprepares the command and clears the flag without closing the record set.
    /// </summary>
    public virtual void Disconnect()
    {
      InternalUnPrepare();
      Prepared = false;
    }
    public override void Open()
    {
      base.Open();
    }
    public override void Close()
    {
      base.Close();
    }
    /// <summary>
    /// Clears any earlier break request so that fetches after this execution are not cancelled at
    /// once.
    /// </summary>
    public virtual void ExecCommand()
    {
      FCommand.Execute(1);
      FWaitForFetchBreak = false;
    }
    /// <summary>
    /// With NeedConvert and a converter, date and time codes 6, 7 and 8 are first unpacked by
    /// GetDateFromBuf into a temporary 4- or 8-byte buffer; other types are converted straight from
    /// the record buffer.
    /// </summary>
    public override void GetFieldData(TFieldDesc Field, System.IntPtr FieldBuf, System.IntPtr Dest, bool NeedConvert)
    {
      if (!(Field is TCRFieldDesc))
        Borland.Delphi.Units.System.AssertError("Assertion failure",
        "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2781);
      if (NeedConvert && (((Field as TCRFieldDesc)).OnDemandConverter != null))
      {
        System.IntPtr NeedMemory;
        switch (Field.DataType)
        {
          case 6:
            NeedMemory = Marshal.AllocHGlobal(4);
            GetDateFromBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfDate);
            break;
          case 7:
            NeedMemory = Marshal.AllocHGlobal(4);
            GetDateFromBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfTime);
            break;
          case 8:
            NeedMemory = Marshal.AllocHGlobal(8);
            GetDateFromBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfMSecs);
            break;
          default:
            NeedMemory = FieldBuf;
            break;
        }

        try
        {
          (Field as TCRFieldDesc).OnDemandConverter.GetDataConverter(StringHeap, NeedMemory, Field.Length, Field.Scale,
          Dest, (Field as TCRFieldDesc).MapLength, (Field as TCRFieldDesc).MapScale, (Field as TCRFieldDesc).MapRule.IgnoreErrors);
        }
        catch (System.Exception E)
        {
          Borland.Delphi.Units.System.LastError = E;
          throw;
        }
        finally
        {
          // The temporary is told apart from the record buffer by identity, so only buffers
          // allocated above are freed.
          if (NeedMemory != FieldBuf)
            Marshal.FreeHGlobal(NeedMemory);
        }
      }
      else
        base.GetFieldData(Field, FieldBuf, Dest, NeedConvert);
    }
    /// <summary>
    /// Reverses GetFieldData: the converter turns Source into the field's own format, and for codes
    /// 6, 7 and 8 the temporary is then packed into the record with PutDateToBuf.
    /// </summary>
    public override void PutFieldData(TFieldDesc Field, System.IntPtr FieldBuf, System.IntPtr Source, bool NeedConvert,
    bool IsDatabaseValue = false)
    {
      if (!(Field is TCRFieldDesc))
        Borland.Delphi.Units.System.AssertError("Assertion failure",
        "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2830);
      if (NeedConvert && (((Field as TCRFieldDesc)).OnDemandConverter != null))
      {
        System.IntPtr NeedMemory;
        switch (Field.DataType)
        {
          case 6:
            NeedMemory = Marshal.AllocHGlobal(4);
            break;
          case 7:
            NeedMemory = Marshal.AllocHGlobal(4);
            break;
          case 8:
            NeedMemory = Marshal.AllocHGlobal(8);
            break;
          default:
            NeedMemory = FieldBuf;
            break;
        }

        try
        {
          try
          {
            (Field as TCRFieldDesc).OnDemandConverter.PutDataConverter(StringHeap, Source,
            (Field as TCRFieldDesc).MapLength, (Field as TCRFieldDesc).MapScale, NeedMemory, Field.Length,
            Field.Scale, (Field as TCRFieldDesc).MapRule.IgnoreErrors);
          }
          catch (System.Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            throw;
          }
          // Packing into the record happens only after the converter has succeeded, so a failed
          // conversion leaves the stored date unchanged.
          switch (Field.DataType)
          {
            case 6:
              PutDateToBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfDate);
              break;
            case 7:
              PutDateToBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfTime);
              break;
            case 8:
              PutDateToBuf(FieldBuf, Field, NeedMemory, TDateFormat.dfMSecs);
              break;
          }
        }
        finally
        {
          if (NeedMemory != FieldBuf)
            Marshal.FreeHGlobal(NeedMemory);
        }
      }
      else
        base.PutFieldData(Field, FieldBuf, Source, NeedConvert, IsDatabaseValue);
    }
    /// <summary>
    /// Moves to the next item, fetching more rows when the list is empty or its end is reached, and
    /// skips records that OmitRecord rejects; EOF is set when a fetch returns no rows.
    /// </summary>
    public override void GetNextRecord(System.IntPtr RecBuf)
    {
      if (!Eof)
      {
        if ((System.IntPtr)FirstItem == System.IntPtr.Zero)
        {
          // An empty list gets its first fetch here; if that returns nothing the set is at EOF.
          if (!Fetch(false))
          {
            FEOF = true;
            return;
          }
          CurrentItem = FirstItem;
        }
        else if ((System.IntPtr)CurrentItem == System.IntPtr.Zero)
          CurrentItem = FirstItem;
        else
          CurrentItem = CurrentItem.Next;
        bool Found;
        do
        {
          // Past the end: fetch another block, then resume after the old last item, or at
          // FirstItem when nothing follows it or the set is unidirectional.
          if ((System.IntPtr)CurrentItem == System.IntPtr.Zero)
          {
            PItemHeader OldLastItem;
            OldLastItem = LastItem;
            if (!Fetch(false))
            {
              FEOF = true;
              return;
            }
            // Clears the outer links when unidirectional or when fetching backward is possible.
            if (FUniDirectional || CanFetchBack())
            {
              FirstItem.Prev = (PItemHeader)System.IntPtr.Zero;
              LastItem.Next = (PItemHeader)System.IntPtr.Zero;
            }
            if (((System.IntPtr)OldLastItem.Next == System.IntPtr.Zero) || FUniDirectional)
              CurrentItem = FirstItem;
            else
              CurrentItem = OldLastItem.Next;
          }
          // Skipping filtered records can run off the end, which triggers the fetch at the top of
          // the loop.
          Found = !OmitRecord(CurrentItem);
          if (!Found)
            CurrentItem = CurrentItem.Next;
        } while (!Found);
        FBOF = false;
        FEOF = false;
        // A zero RecBuf moves the position without copying the record.
        if (RecBuf != System.IntPtr.Zero)
          GetRecord(RecBuf);
      }
    }
    /// <summary>
    /// A unidirectional set cannot move back, so it only sets BOF and clears the current item.
    /// Without fetch-back the base walk is used; otherwise this mirrors GetNextRecord, using
    /// Fetch(true) and the Prev links.
    /// </summary>
    public override void GetPriorRecord(System.IntPtr RecBuf)
    {
      if (FUniDirectional)
      {
        FBOF = true;
        CurrentItem = (PItemHeader)System.IntPtr.Zero;
      }
      else if (!CanFetchBack())
        base.GetPriorRecord(RecBuf);
      else if (!Bof)
      {
        if ((System.IntPtr)LastItem == System.IntPtr.Zero)
        {
          if (!Fetch(true))
          {
            FBOF = true;
            return;
          }
          CurrentItem = LastItem;
        }
        else if ((System.IntPtr)CurrentItem == System.IntPtr.Zero)
          CurrentItem = LastItem;
        else
          CurrentItem = CurrentItem.Prev;
        bool Found;
        do
        {
          if ((System.IntPtr)CurrentItem == System.IntPtr.Zero)
          {
            PItemHeader OldFirstItem;
            OldFirstItem = FirstItem;
            if (!Fetch(true))
            {
              FBOF = true;
              return;
            }
            FirstItem.Prev = (PItemHeader)System.IntPtr.Zero;
            LastItem.Next = (PItemHeader)System.IntPtr.Zero;
            // Continues before the old first item, or from LastItem when nothing came before it.
            if ((System.IntPtr)OldFirstItem.Prev == System.IntPtr.Zero)
              CurrentItem = LastItem;
            else
              CurrentItem = OldFirstItem.Prev;
          }
          Found = !OmitRecord(CurrentItem);
          if (!Found)
            CurrentItem = CurrentItem.Prev;
        } while (!Found);
        FBOF = false;
        FEOF = false;
        if (RecBuf != System.IntPtr.Zero)
          GetRecord(RecBuf);
      }
    }
    /// <summary>
    /// Repeats forward fetches until Fetch reports no more rows.
    /// </summary>
    public virtual void FetchAll()
    {
      while (Fetch(false))
        ;
    }
    /// <summary>
    /// Only raises the flag; DoBeforeFetch reads it before the next fetch.
    /// </summary>
    public virtual void BreakFetch()
    {
      FWaitForFetchBreak = true;
    }
    /// <summary>
    /// Only an inactive or fully fetched cursor allows a disconnect.
    /// </summary>
    public virtual bool CanDisconnect()
    {
      if (FCommand == null)
        Borland.Delphi.Units.System.AssertError("Assertion failure",
        "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3433);
      bool Result_;
      switch (FCommand.GetCursorState())
      {
        case TCursorState.csInactive:
        case TCursorState.csFetched:
          Result_ = true;
          break;
        default:
          Result_ = false;
          break;
      }

      return Result_;
    }
    public virtual bool RowsReturn()
    {
      bool Result_ = CommandType == TCommandType.ctCursor;
      return Result_;
    }
    public TCRCommand GetCommand()
    {
      TCRCommand Result_ = FCommand;
      return Result_;
    }
    public virtual void SetConnection(TCRConnection Value)
    {
      FCommand.SetConnection(Value);
    }
    public virtual void SetTransaction(TCRTransaction Value)
    {
      FCommand.SetTransaction(Value);
    }
    public virtual void SetSQL(string Value)
    {
      FCommand.SetSQL(Value);
    }
    /// <summary>
    /// Applies one setting by its integer code. Codes 44 and 55 are accepted with no effect;
    /// unknown codes assert and return false. FFetchAll can never end up true while the set is
    /// unidirectional, whichever of codes 20 and 22 is set first.
    /// </summary>
    public virtual bool SetProp(int Prop, object Value)
    {
      bool Result_ = true;
      switch (Prop)
      {
        case 20:
          FUniDirectional = System.Convert.ToBoolean(Value);
          if (FUniDirectional)
            FFetchAll = false;
          break;
        case 21:
          FFetchRows = System.Convert.ToInt32(Value);
          break;
        case 22:
          if (!FLockFetchAll)
            FFetchAll = System.Convert.ToBoolean(Value) && (!FUniDirectional);
          break;
        case 25:
          FLongStrings = System.Convert.ToBoolean(Value);
          break;
        case 27:
          FFlatBuffers = System.Convert.ToBoolean(Value);
          break;
        case 29:
          SetIndexFieldNames(System.Convert.ToString(Value));
          break;
        case 44:
          break;
        case 47:
          FLockFetchAll = System.Convert.ToBoolean(Value);
          break;
        case 51:
          FExtendedFieldsInfo = System.Convert.ToBoolean(Value);
          break;
        case 52:
          FDefaultValues = System.Convert.ToBoolean(Value);
          break;
        case 53:
          FFieldsOrigin = System.Convert.ToBoolean(Value);
          break;
        case 55:
          break;
        case 56:
          FEncryptedFields = System.Convert.ToString(Value);
          break;
        default:
          Borland.Delphi.Units.System.AssertError(Borland.Vcl.Units.SysUtils.IntToStr(Prop),
          "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3502);
          Result_ = false;
          break;
      }

      return Result_;
    }
    /// <summary>
    /// Only codes 22, 51, 52 and 53 can be read; others assert, set Value to null and return false.
    /// </summary>
    public virtual bool GetProp(int Prop, out object Value)
    {
      bool Result_ = true;
      switch (Prop)
      {
        case 22:
          Value = FFetchAll;
          break;
        case 51:
          Value = FExtendedFieldsInfo;
          break;
        case 52:
          Value = FDefaultValues;
          break;
        case 53:
          Value = FFieldsOrigin;
          break;
        default:
          Value = null;
          Borland.Delphi.Units.System.AssertError(Borland.Vcl.Units.SysUtils.IntToStr(Prop),
          "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3530);
          Result_ = false;
          break;
      }

      return Result_;
    }
    public virtual bool IsCaseSensitive()
    {
      bool Result_ = true;
      return Result_;
    }
    /// <summary>
    /// WasFiltered is true only when the cursor state's ordinal is between 1 and 9. Afterwards EOF
    /// stays set only if it was set and WasFiltered is false.
    /// </summary>
    public override void FilterUpdated()
    {
      bool WasFiltered;
      WasFiltered = !(((byte)(FCommand.GetCursorState()) >= 10) || ((byte)(FCommand.GetCursorState()) == 0));
      base.FilterUpdated();
      FEOF = FEOF && (!WasFiltered) ? true : false;
    }
    public TCRMapRule GetMapRule(TCRFieldDesc Field)
    {
      TCRMapRule Result_ = GetMapRule(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);
      return Result_;
    }
    /// <summary>
    /// Lookup order is: field-name rule in this map, then in the connection's map, then DB-type
    /// rule in this map, then in the connection's map. The first match wins, and a null connection
    /// skips its map.
    /// </summary>
    public virtual TCRMapRule GetMapRule(string FieldName, ushort DBType, int DBLength, int DBScale)
    {
      TCRMapRule Result_ =
      FDataTypeMap.DetectFieldNameMapRule(FieldName, DBType, DBLength, DBScale);
      if (((object)Result_ == null) && (FCommand.FConnection != null))
        Result_ = FCommand.FConnection.DataTypeMap.DetectFieldNameMapRule(FieldName, DBType, DBLength,
        DBScale);
      if ((object)Result_ == null)
        Result_ = FDataTypeMap.DetectDBTypeMapRule(DBType, DBLength, DBScale);
      if (((object)Result_ == null) && (FCommand.FConnection != null))
        Result_ = FCommand.FConnection.DataTypeMap.DetectDBTypeMapRule(DBType, DBLength, DBScale);
      return Result_;
    }
    public TFetchConverter GetMapFetchConverter(ushort DBType, int DBLength, int DBScale)
    {
      TFetchConverter Result_ = GetMapFetchConverter("", DBType, DBLength, DBScale);
      return Result_;
    }
    /// <summary>
    /// Encrypted fields get no fetch converter; otherwise a converter is found from the DB type to
    /// the rule's type, and the result is null when no rule applies.
    /// </summary>
    public TFetchConverter GetMapFetchConverter(string FieldName, ushort DBType, int DBLength, int DBScale)
    {
      TCRMapRule MapRule;
      TFetchConverter Result_;
      if (FieldIsEncrypted(FieldName))
        Result_ = null;
      else
      {
        MapRule = GetMapRule(FieldName, DBType, DBLength, DBScale);
        if ((object)MapRule != null)
          Result_ = (Borland.Delphi.Units.System.ClassOf(FDataTypeMap) as TCRMapRules.MapRulesClass).GetConverterManager().DetectFetchConverter(DBType, DBLength,
          DBScale, MapRule.DataType);
        else
          Result_ = null;
      }
      return Result_;
    }
    public TOnDemandConverter GetMapOnDemandConverter(TCRFieldDesc Field, out TCRMapRule MapRule)
    {
      TOnDemandConverter Result_ = GetMapOnDemandConverter(Field.Name, Field.DataType, Field.DBType, Field.DBLength,
      Field.DBScale, out MapRule);
      return Result_;
    }
    public TOnDemandConverter GetMapOnDemandConverter(ushort DataType, ushort DBType, int DBLength, int DBScale,
    out TCRMapRule MapRule)
    {
      TOnDemandConverter Result_ = GetMapOnDemandConverter("", DataType, DBType, DBLength, DBScale, out
      MapRule);
      return Result_;
    }
    /// <summary>
    /// When the rule matches the field exactly in type, length and scale, both MapRule and the
    /// result are cleared; otherwise the converter manager of the map class supplies a converter
    /// from the field's type to the rule's type.
    /// </summary>
    public virtual TOnDemandConverter GetMapOnDemandConverter(string FieldName, ushort DataType, ushort DBType,
    int DBLength, int DBScale, out TCRMapRule MapRule)
    {
      MapRule = GetMapRule(FieldName, DBType, DBLength, DBScale);
      TOnDemandConverter Result_;
      if ((object)MapRule != null)
      {
        if ((MapRule.DataType != DataType) || ((MapRule.FieldLength != -1) && (MapRule.FieldLength !=
        DBLength)) || ((MapRule.FieldScale != -1) && (MapRule.FieldScale != DBScale)))
          Result_ = (Borland.Delphi.Units.System.ClassOf(FDataTypeMap) as TCRMapRules.MapRulesClass).GetConverterManager().DetectOnDemandConverter(DataType,
          MapRule.DataType);
        else
        {
          MapRule = null;
          Result_ = null;
        }
      }
      else
        Result_ = null;
      return Result_;
    }
    /// <summary>
    /// Type codes accepted by InitFields for encryption; any other code makes it raise
    /// SEncryptionNotSupported.
    /// </summary>
    public virtual bool IsEncryptableDataType(ushort DataType)
    {
      bool Result_;
      switch (DataType)
      {
        case 1:
        case 13:
        case 14:
        case 20:
        case 22:
        case 23:
        case 25:
        case 26:
        case 30:
          Result_ = true;
          break;
        default:
          Result_ = false;
          break;
      }
      return Result_;
    }
    /// <summary>
    /// The base version returns the type unchanged; DecryptBuffer switches on the value this
    /// returns.
    /// </summary>
    public virtual ushort GetDecryptDataType(ushort DataType)
    {
      ushort Result_ = DataType;
      return Result_;
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TCRMapRules DataTypeMap
    {
      get
      {
        TCRMapRules Result_ = FDataTypeMap;
        return Result_;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TCREncryptor Encryptor
    {
      get
      {
        TCREncryptor Result_ = FEncryptor;
        return Result_;
      }
      set
      {
        FEncryptor = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TCommandType CommandType
    {
      get
      {
        TCommandType Result_ = FCommandType;
        return Result_;
      }
      set
      {
        FCommandType = value;
      }
    }
    /// <summary>
    /// The accessors synchronize on the instance. Adding a handler replaces the single stored
    /// delegate rather than combining, and removing clears it only when the same delegate is
    /// passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBoolProc get_AfterExecFetch()
    {
      TBoolProc Result_ = FAfterExecFetch;
      return Result_;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_AfterExecFetch(TBoolProc Value)
    {
      FAfterExecFetch = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TBoolProc AfterExecFetch
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_AfterExecFetch(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_AfterExecFetch() == (object)value)
          set_AfterExecFetch(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBoolProc get_AfterFetchAll()
    {
      TBoolProc Result_ = FAfterFetchAll;
      return Result_;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_AfterFetchAll(TBoolProc Value)
    {
      FAfterFetchAll = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TBoolProc AfterFetchAll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_AfterFetchAll(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_AfterFetchAll() == (object)value)
          set_AfterFetchAll(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBeforeFetchProc get_OnBeforeFetch()
    {
      TBeforeFetchProc Result_ = FOnBeforeFetch;
      return Result_;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeFetch(TBeforeFetchProc Value)
    {
      FOnBeforeFetch = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TBeforeFetchProc OnBeforeFetch
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnBeforeFetch(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnBeforeFetch() == (object)value)
          set_OnBeforeFetch(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAfterFetchProc get_OnAfterFetch()
    {
      TAfterFetchProc Result_ = FOnAfterFetch;
      return Result_;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterFetch(TAfterFetchProc Value)
    {
      FOnAfterFetch = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TAfterFetchProc OnAfterFetch
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAfterFetch(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAfterFetch() == (object)value)
          set_OnAfterFetch(null);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataChangeProc get_OnDataChanged()
    {
      TDataChangeProc Result_ = FOnDataChanged;
      return Result_;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataChanged(TDataChangeProc Value)
    {
      FOnDataChanged = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TDataChangeProc OnDataChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnDataChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnDataChanged() == (object)value)
          set_OnDataChanged(null);
      }
    }
    /// <summary>
    /// Reads every row before sorting so that the sort sees the complete set; with no index fields
    /// it does nothing.
    /// </summary>
    public override void SortItems()
    {
      if (IndexFields.Count != 0)
      {
        FetchAll();
        base.SortItems();
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TCRTablesInfo TablesInfo
    {
      get
      {
        TCRTablesInfo Result_ = FTablesInfo;
        return Result_;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public object Component
    {
      get
      {
        object Result_ = GetComponent();
        return Result_;
      }
      set
      {
        SetComponent(value);
      }
    }
    /// <summary>
    /// Forces the unit's class constructor to run before any instance of this class is used.
    /// </summary>
    static TCRRecordSet()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    }
  }

}
