/*
 * Adapts an ODBC statement's result set to the record-set framework: it describes columns into
 * field descriptors, binds them to record buffers and fetches rows into blocks managed by
 * BlockMan. Fetch checks the command's cursor state and calls InternalFetch. InternalFetch either
 * binds FFetchRows rows at once directly into the block's records, or fetches row by row, staging
 * complex or converted columns in FFetchBlock and translating them with ReadFetchBlockField. Each
 * record keeps field data at field offsets and, starting at DataSize, one pointer-sized
 * length/indicator slot per field, which GetNull and SetNull use. Cursor state drives the life
 * cycle: ExecCommand sets csExecuted for cursors, fetching moves it to csFetching and then
 * csFetched, and closing or reopening resets it to csPrepared.
 */
namespace Devart.ODBCDac
{
  using System;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using Devart.Dac;
  using Devart.Dac.Units;
  using Devart.ODBCDac.Units;
  using TCommandType = Devart.Dac.TCommandType;

  [TUnitNameAttribute(@"Devart.ODBCDac.ODBCClassesUni")]
  public partial class TODBCRecordSet : TCRRecordSet {
    /// <summary>
    /// Set to RecordCount after each fetch that returned rows.
    /// </summary>
    internal int FRowsFetched;
    /// <summary>
    /// Pointer-sized unmanaged buffer registered as SQL_ATTR_ROWS_FETCHED_PTR for block fetches;
    /// the driver writes the row count there, and Dispose frees it.
    /// </summary>
    internal System.IntPtr FRowsFetchedBuf;
    /// <summary>
    /// Staging buffer for one row's complex and converted columns, sized by AllocFetchBlock;
    /// IntPtr.Zero when not allocated.
    /// </summary>
    internal System.IntPtr FFetchBlock;
    internal int FFetchBlockItemSize;
    /// <summary>
    /// True when any column maps to a converted type; forces InternalFetch onto the row-by-row
    /// path.
    /// </summary>
    internal bool FHasConvertedFields;
    /// <summary>
    /// Set through property 50 and passed to DetectDataType when columns are described.
    /// </summary>
    internal bool FFieldsAsString;
    protected internal TODBCCommand FCommand;
    
    #region Constructors

    /// <include file='Docs/TODBCRecordSet.xml' path='Docs/TODBCRecordSet/Create[@Name="Create"]/*' />
    public unsafe TODBCRecordSet() {
      // Defaults: fetch all rows, in blocks of 25 rows.
      FFetchAll = true;
      FFetchRows = 25;
      FRowsFetchedBuf = Marshal.AllocHGlobal(sizeof(IntPtr));
    }

    #endregion

    #region Methods

    /// <summary>
    /// Frees a record set before it is destroyed or re-created.
    /// </summary>
    public override void Dispose() {
      // The Disposed_ guard turns repeated Dispose calls into no-ops. Close runs before the
      // unmanaged buffers are freed.
      if (!Disposed_) {
        Close();
        Marshal.FreeHGlobal(FRowsFetchedBuf);
        FreeFetchBlock();
        base.Dispose();
        Disposed_ = true;
      }
    }

    internal TODBCCliAPI Cli()    { 
      TODBCCliAPI Result = FCommand.Cli();
      return Result;
    }

    /// <summary>
    /// Fills a descriptor for zero-based column Index; ODBC column numbers are one-based, so every
    /// call passes Index + 1.
    /// </summary>
    internal unsafe void DescribeFieldDesc(TCRFieldDesc Field, int Index) {
        
      Field.FieldNo = (ushort)(Index + 1);
      Field.ActualFieldNo = (ushort)(Index + 1);
      uint FActualFieldSize;
      IntPtr P = Marshal.AllocHGlobal(512);
      short NameLen = default;
      short colType = default;
      short colScale = default;
      short colNullable = default;
      uint ColSize = 0;
      try {
        Check(Cli().SQLDescribeCol(FCommand.FStmt, (ushort)(Index + 1), P, 256, ref NameLen, ref colType, ref ColSize, 
          ref colScale, ref colNullable));
        FActualFieldSize = ColSize;
        Field.Name = ODBCCallUni.PtrToXString(P);
        Field.ActualName = Field.Name;
      } finally {
        // Freed in finally, so the name buffer is released even when Check throws.
        Marshal.FreeHGlobal(P);
      }

      // A nullability result of 0 marks the field Required.
      Field.Required = (colNullable == 0);
      int IsAutoIncrement = default;
      Check(Cli().SQLColAttributeInt(FCommand.FStmt, (ushort)(Index + 1), 11 /*SQL_DESC_AUTO_UNIQUE_VALUE*/, IntPtr.Zero, 0, ref NameLen, 
        ref IsAutoIncrement));
      // Auto-increment columns are never Required, even when SQLDescribeCol reported them as
      // non-nullable.
      if (IsAutoIncrement == 1) {
        Field.IsAutoIncrement = true;
        Field.Required = false;
      }
      // Seeded with the auto-increment flag before the call; a result of 0 marks the field
      // read-only.
      int colIsUpdateable = IsAutoIncrement;
      Check(Cli().SQLColAttributeInt(FCommand.FStmt, (ushort)(Index + 1), 10 /*SQL_DESC_UPDATABLE*/, IntPtr.Zero, 0, ref NameLen, 
        ref colIsUpdateable));
      if (colIsUpdateable == 0) {
        Field.ReadOnly = true;
      }

      // The server-side DBType comes from the raw ODBC SQL type, through the converter manager of
      // DataTypeMap.
      Field.DBType = (Borland.Delphi.Units.System.GetClassRef(
        (Borland.Delphi.Units.System.GetClassRef(DataTypeMap) as TCRMapRules.MapRulesClass).GetConverterManager() as TODBCConverterManager)
        as TODBCConverterManager.ODBCConverterManagerFactory).GetDBType(colType);
      Field.DBLength = (int)FActualFieldSize;
      Field.DBScale = colScale;

      ushort DataType = default;
      ushort SubDataType = default;

      int Length = default;
      int Scale = default;
      bool Fixed = default;
      // Maps the SQL type, column size and scale to the internal type codes. The result also
      // depends on FLongStrings, FFlatBuffers and FFieldsAsString.
      FCommand.DetectDataType(colType, FActualFieldSize, colScale, ref DataType, ref SubDataType, ref Length, 
        ref Scale, ref Fixed, FLongStrings, FFlatBuffers, FFieldsAsString);
      Field.DataType = DataType;
      Field.SubDataType = SubDataType;
      // Truncated to ushort without overflow checks, so lengths above 65535 wrap.
      Field.Length = unchecked((ushort)Length);
      Field.Scale = unchecked((ushort)Scale);
      Field.Fixed = Fixed;

      // Size is the number of bytes the field takes in the record buffer. For Length 10, types 1
      // and 29 get 11 bytes, type 25 gets 22 and type 22 gets 12, which covers the two-byte length
      // prefix that ReadFetchBlockField writes. Types whose record slot holds a heap pointer or
      // blob handle fall to the pointer-sized default.
      switch (Field.DataType) {
        case 1: case 29: Field.Size = Field.Length + 1; break;
        case 25: Field.Size = (Field.Length + 1) * 2; break;
        case 22: Field.Size = (Field.Length + 2); break;
        case 21: Field.Size = Field.Length; break;
        
        case 2: Field.Size = 1; break;
        case 3: case 9: Field.Size = 2; break;
        case 4: Field.Size = 4; break;
        case 11: Field.Size = 8; break;
        case 10: Field.Size = 2; break;
        case 5: case 12: case 27: Field.Size = 8; break;
        case 28: Field.Size = sizeof(TBcd); break;
        case 6: case 7: case 8: Field.Size = sizeof(TDateTime); break;

        default: Field.Size = sizeof(IntPtr); break;
      }
    }

    /// <summary>
    /// Fetches up to FFetchRows rows into one block and returns true when at least one row arrived.
    /// </summary>
    internal unsafe bool InternalFetch() {
      int RowCount;
      short RetCode;
      bool result;
      // A new block is allocated when none exists yet or when the set is not unidirectional. A
      // unidirectional set with an existing block instead clears and reuses its first block.
      bool FirstFetch = ((IntPtr)BlockMan.FirstBlock == IntPtr.Zero) || !FUniDirectional;

      PBlockHeader P;
      if (FirstFetch) {
        BlockMan.AllocBlock(out P, unchecked((ushort)FFetchRows));
        // Complex field objects are created for every slot before binding, but only when complex
        // or converted fields exist.
        if (HasComplexFields || FHasConvertedFields) {
          if (FFetchBlock == IntPtr.Zero) AllocFetchBlock();
          InitBlock((IntPtr)P);
        }
      } else {
        P = BlockMan.FirstBlock;
        ClearBlock((IntPtr)P, 0);
        InitBlock((IntPtr)P);
      }
      // Saved so the item chain can be restored if the fetch throws.
      IntPtr PriorItem = (IntPtr)FirstItem;
      IntPtr OldLastItem = (IntPtr)LastItem;
      try {
        // Pos points at the first item header, just past the block header.
        IntPtr Pos = CRFunctions.PtrOffset((IntPtr)P, sizeof(TBlockHeader));

        RowCount = -1;
        // The block path needs more than one row per fetch, permission from the connection, no
        // complex or converted fields, and successful statement attributes. If
        // BindColumnsForBlockFetch fails, RowCount stays -1 and the row-by-row loop runs instead.
        if (FFetchRows > 1 && FCommand.FConnection.IsBlockFetchAllowed() && !HasComplexFields && !FHasConvertedFields && (!ODBCCallUni.IsODBCError(BindColumnsForBlockFetch()))) {
          IntPtr RecBuf = CRFunctions.PtrOffset(Pos, sizeof(TItemHeader));
          BindColumns(RecBuf, FFetchRows);
          RetCode = Cli().SQLFetch(FCommand.FStmt);
          // SQL_NO_DATA means zero rows; otherwise the driver's count is read from
          // FRowsFetchedBuf.
          if (RetCode == 100 /*SQL_NO_DATA*/) {
            RowCount = 0;
          } else {
            Check(RetCode);
            RowCount = Marshal.ReadInt32(FRowsFetchedBuf);
          }
        }
        if (RowCount == -1) {
          RowCount = 0;
          // One scratch piece is shared by all rows of this call for long columns.
          // ReadFetchBlockField allocates it lazily, and it is freed after the loop.
          PPieceHeader SharedPiece = (PPieceHeader)IntPtr.Zero;
          while (true) {
            IntPtr RecBuf = CRFunctions.PtrOffset(Pos, sizeof(TItemHeader));
            // Columns are rebound for each row because each row has its own RecBuf, with the row
            // array size set to 1.
            BindColumns(RecBuf, 1);
            RetCode = Cli().SQLFetch(FCommand.FStmt);
            if (RetCode == 100 /*SQL_NO_DATA*/) {
              break;
            }
            Check(RetCode);
            RowCount++;
            ReadFetchBlock(RecBuf, ref SharedPiece);
            // Stops at FFetchRows so the block is not overrun; Pos advances only when another row
            // will be read.
            if (RowCount == FFetchRows) {
              break;
            }
            Pos = CRFunctions.PtrOffset(Pos, RecordSize + sizeof(TItemHeader));
          }
          if ((IntPtr)SharedPiece != IntPtr.Zero) {
            Marshal.FreeHGlobal((IntPtr)SharedPiece);
          }
        }
        if (FCommand.GetCursorState() < TCursorState.csFetching) {
          FCommand.SetCursorState(TCursorState.csFetching);
        }
        // Fewer rows than requested marks the cursor as fully fetched. With FFetchRows 25,
        // receiving 7 rows sets csFetched; receiving 25 keeps csFetching, and the next call
        // fetches again, possibly zero rows.
        if (RowCount < FFetchRows) {
          FCommand.SetCursorState(TCursorState.csFetched);
          FreeFetchBlock();
        }
        // Frees complex fields in the unused slots; after 7 rows, slots 7 to 24 are cleared.
        ClearBlock((IntPtr)P, RowCount);

        // Filled rows are linked into the record list; an empty block goes back to BlockMan.
        if (RowCount > 0) {
          CreateBlockStruct(P, RowCount, false);

          FRowsFetched = RecordCount;
        } else {
          BlockMan.FreeBlock(P);
        }
        result = RowCount > 0;
      } catch {
        // When this call allocated the block, it is freed, FirstItem and LastItem are restored,
        // and their outer links are cut before the exception is rethrown.
        if (FirstFetch && (IntPtr)BlockMan.FirstBlock != IntPtr.Zero) {
          BlockMan.FreeBlock(P);
          FirstItem = (PItemHeader)PriorItem;
          LastItem = (PItemHeader)OldLastItem;

          if ((IntPtr)FirstItem != IntPtr.Zero) {
            FirstItem.Prev = (PItemHeader)IntPtr.Zero;
          }
          if ((IntPtr)LastItem != IntPtr.Zero) {
            LastItem.Next = (PItemHeader)IntPtr.Zero;
          }
        }
        throw;
      }
      return result;
    }

    /// <summary>
    /// Sums the staging size of each field. If the total is 0, FFetchBlock stays IntPtr.Zero. Two
    /// fields of types 8 and 29, for example, need sizeof(TSQLTimeStampStruct) + 39 bytes.
    /// </summary>
    internal void AllocFetchBlock() {
      if (FFetchBlock != IntPtr.Zero) FreeFetchBlock();

      FFetchBlockItemSize = 0;
      for (int i = 0; i <= FieldCount - 1; i++) {
        TFieldDesc F = Fields[i];
        FFetchBlockItemSize += GetFieldFetchBlockSize(F);
      }
      if (FFetchBlockItemSize > 0) {
        FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize);
      }
    }

    internal void FreeFetchBlock() {
      if (FFetchBlock != IntPtr.Zero) {
        Marshal.FreeHGlobal(FFetchBlock);
      }
      // Resetting the pointer and the size lets later calls and AllocFetchBlock see that no buffer
      // exists.
      FFetchBlock = IntPtr.Zero;
      FFetchBlockItemSize = 0;
    }

    /// <summary>
    /// Walks all FFetchRows slots, not only the fetched ones, and creates complex fields in each
    /// record's data area just past its item header.
    /// </summary>
    internal unsafe void InitBlock(IntPtr pHBlock) {
      if (HasComplexFields) {
        IntPtr recPtr = CRFunctions.PtrOffset(pHBlock, sizeof(TBlockHeader));
        for (int i = 0; i <= FFetchRows - 1; i++) {
          IntPtr P = CRFunctions.PtrOffset(recPtr, sizeof(TItemHeader));

          CreateComplexFields(P, true);

          recPtr = CRFunctions.PtrOffset(recPtr, RecordSize + sizeof(TItemHeader));
        }
      }
    }

    /// <summary>
    /// Frees complex fields in slots FromRow through FFetchRows - 1. Slot i starts at
    /// sizeof(TBlockHeader) + i * (RecordSize + sizeof(TItemHeader)), and its data follows the item
    /// header.
    /// </summary>
    internal unsafe void ClearBlock(IntPtr pHBlock, int FromRow) {
      if (HasComplexFields) {
        var RecSize = RecordSize + sizeof(TItemHeader);
        for (int i = FromRow; i <= FFetchRows - 1; i++) {
          IntPtr P = CRFunctions.PtrOffset(pHBlock, sizeof(TBlockHeader) + i * RecSize + sizeof(TItemHeader));
          FreeComplexFields(P, true);
        }
      }
    }

    /// <summary>
    /// Runs after a single-row fetch. It walks the data fields in the same order as BindColumns, so
    /// FDPtr tracks the staging offsets. An indicator of -1 (NULL) skips the field.
    /// </summary>
    internal unsafe void ReadFetchBlock(IntPtr RecBuf, ref PPieceHeader SharedPiece) {
      TFieldDesc F;
      int FDPtr = 0;
      for (int i = 0; i < Fields.Count; i++) {
        F = Fields[i];
        if (F.FieldDescKind == TFieldDescKind.fdkData) {
          int Len = Marshal.ReadInt32(RecBuf, (int)DataSize + i * sizeof(IntPtr));
          if (Len != -1) {
            IntPtr P = CRFunctions.PtrOffset(FFetchBlock, FDPtr);
            IntPtr Dest = CRFunctions.PtrOffset(RecBuf, (int)F.Offset);
            if (!ReadFetchBlockField(F, P, Dest, Len, ref SharedPiece)) {
              // When the conversion reports no value, the indicator is set to -1 so the field
              // reads as null.
              Marshal.WriteIntPtr(RecBuf, (int)DataSize + i * sizeof(IntPtr), (IntPtr)(-1));
            }
          }
          // Advanced even for NULL fields so later fields keep their staging offsets.
          FDPtr += GetFieldFetchBlockSize(F);
        }
      }
    }

    /// <summary>
    /// Sets row-wise binding with a stride of one item (record plus header), so the driver writes
    /// row n at n strides from each bound address. Returns the first error code without throwing,
    /// which lets InternalFetch fall back.
    /// </summary>
    internal unsafe short BindColumnsForBlockFetch() {
      short RetCode = Cli().SQLSetStmtAttrInt(FCommand.FStmt, 5 /*SQL_ATTR_ROW_BIND_TYPE*/, RecordSize + sizeof(TItemHeader), 0);
      if (!ODBCCallUni.IsODBCError(RetCode)) {
        RetCode = Cli().SQLSetStmtAttrPtr(FCommand.FStmt, 26 /*SQL_ATTR_ROWS_FETCHED_PTR*/, FRowsFetchedBuf, 0);
      }
      return RetCode;
    }

    internal unsafe void BindColumns(IntPtr RecBuf, int FetchRows) {
      // The row array size tells the driver how many rows one SQLFetch fills.
      Check(Cli().SQLSetStmtAttrInt(FCommand.FStmt, 27 /*SQL_ATTR_ROW_ARRAY_SIZE*/, FetchRows, 0));

      TFieldDesc F;
      int FDPtr = 0;
      for (int i = 0; i < Fields.Count; i++) {
        F = Fields[i];
        if (F.FieldDescKind == TFieldDescKind.fdkData) {
          int Size = GetFieldBindSize(F);
          // A bind size of -1 (types 13, 14 and 30 with Length 0) leaves the column unbound and
          // zeroes its indicator. ReadFetchBlockField later reads such columns through
          // FCommand.ReadBlob.
          if (Size == -1) {
            IntPtr pNullInd = CRFunctions.PtrOffset(RecBuf, DataSize + i * sizeof(IntPtr));
            Marshal.WriteIntPtr(pNullInd, IntPtr.Zero);
            continue;
          }
          short CType = FCommand.GetCDataType(F.DataType, F.SubDataType);
          IntPtr Pos;
          // Complex and converted types are bound into the staging buffer at the running offset
          // FDPtr; others are bound directly at F.Offset in the record. The length/indicator
          // always lives in the record's indicator area.
          if ((Borland.Delphi.Units.System.GetClassRef(this) as ODBCRecordSetClass).IsComplexFieldType(F.DataType) || IsConvertedFieldType(F.DataType)) {
            Pos = CRFunctions.PtrOffset(FFetchBlock, FDPtr);
            FDPtr += GetFieldFetchBlockSize(F);
          } else {
            Pos = CRFunctions.PtrOffset(RecBuf, F.Offset);
          }
          IntPtr pLenOrInd = CRFunctions.PtrOffset(RecBuf, DataSize + i * sizeof(IntPtr));
          Check(Cli().SQLBindCol(FCommand.FStmt, F.FieldNo, CType, Pos, Size, pLenOrInd));
        }
      }
    }

    /// <summary>
    /// Only error codes are passed on; success-with-info and other non-error codes return quietly.
    /// </summary>
    protected internal void Check(short ErrorCode) {
      if (ODBCCallUni.IsODBCError(ErrorCode)) {
        // The connection handles the error using the statement handle and SQL_HANDLE_STMT.
        FCommand.FConnection.ProcessError(3 /*SQL_HANDLE_STMT*/, FCommand.FStmt, ErrorCode, Component);
      }
    }

    #region Overriden methods

    internal protected override void CreateCommand() {
      SetCommand(new TODBCCommand());
    }

    internal protected override void SetCommand(TCRCommand Value) {
      base.SetCommand(Value);
      // Keeps a typed reference to the command; it is null if Value is not a TODBCCommand.
      FCommand = Value as TODBCCommand;
    }

    /// <summary>
    /// A statement with one or more result columns is treated as a cursor; zero columns means a
    /// plain statement.
    /// </summary>
    internal protected virtual void DetectCommandType() {
      short FActualFieldSize = 0;
      Check(Cli().SQLNumResultCols(FCommand.FStmt, ref FActualFieldSize));
      if (FActualFieldSize > 0) {
        CommandType = TCommandType.ctCursor;
      } else {
        CommandType = TCommandType.ctStatement;
      }
    }

    internal protected override void InternalPrepare() {
      base.InternalPrepare();
      // Detection at prepare time depends on a connection flag; without it, ExecCommand detects
      // the type after execution.
      if (FCommand.FConnection.FDetectFieldsOnPrepare)
        DetectCommandType();
    }

    internal protected override void InternalUnPrepare() {
      base.InternalUnPrepare();
      // InternalUnPrepare resets CommandType; callers that need it later must save and restore it,
      // as Fetch does.
      CommandType = TCommandType.ctUnknown;
    }

    /// <summary>
    /// Prepares temporarily when the cursor is inactive and unprepares in finally, so the cursor
    /// state is left as it was. Statements without rows raise SNotRows.
    /// </summary>
    internal protected override void InternalInitFields() {
      TCursorState InitialState = FCommand.GetCursorState();
      if (InitialState == TCursorState.csInactive) {
        InternalPrepare();
      }
      short ColumnCount = 0;
      try {
        if (CommandType != TCommandType.ctCursor) {
          throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
        }
        // Table name matching is case-insensitive only when identifiers are stored in mixed case.
        TablesInfo.CaseSensitive = !(FCommand.SQLInfo.IdentCase() == TIdentCase.icMixed);
        FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
        FHasConvertedFields = false;
        Check(Cli().SQLNumResultCols(FCommand.FStmt, ref ColumnCount));
        for (int i = 0; i <= ColumnCount - 1; i++) {
          TCRFieldDesc Field = GetFieldDescType().CreateInstance() as TCRFieldDesc;
          DescribeFieldDesc(Field, i);
          // Accumulates across columns, so one converted column is enough to disable block
          // fetching.
          FHasConvertedFields = (FHasConvertedFields || IsConvertedFieldType(Field.DataType));
          FFields.Add(Field);
        }
      } finally {
        if (InitialState == TCursorState.csInactive) {
          InternalUnPrepare();
        }
      }
    }

    internal protected override void InternalClose() {
      // The cursor state is reset before the base close, and the staging buffer is released
      // afterwards.
      if (FCommand.GetCursorState() > TCursorState.csPrepared) {
        FCommand.SetCursorState(TCursorState.csPrepared);
      }
      base.InternalClose();
      FreeFetchBlock();
      // A statement that was not explicitly prepared is unprepared on close.
      if (!Prepared) {
        InternalUnPrepare();
      }
    }

    /// <summary>
    /// Does nothing when the cursor is inactive or fully fetched. If DoBeforeFetch sets Processed,
    /// the call returns false without fetching. A failed fetch sets FEOF, and DoAfterFetch always
    /// runs.
    /// </summary>
    internal protected override bool Fetch([DefaultParameterValue(false)] bool FetchBack) {
      bool result = false;
      switch (FCommand.GetCursorState()) {
        case TCursorState.csInactive: break;
        case TCursorState.csFetched: break;
        default:
        {
          bool Processed;
          DoBeforeFetch(out Processed);
          if (Processed) {
            return result;
          }
          try {
            try {
              result = InternalFetch();
            } catch {
              FEOF = true;
              throw;
            }
          } finally {
            DoAfterFetch();
          }
          break;
        }
      }

      TCommandType Old;
      // Once every row is fetched, a statement that was not explicitly prepared is unprepared.
      // CommandType is restored afterwards because InternalUnPrepare resets it.
      if ((FCommand.GetCursorState() == TCursorState.csFetched) && !Prepared) {
        Old = CommandType;
        InternalUnPrepare();
        CommandType = Old;
      }
      return result;
    }

    public override unsafe ushort GetIndicatorSize() {
      // One pointer-sized slot per field: 5 fields on a 64-bit process take 40 bytes. The ushort
      // cast wraps above 65535.
      ushort Result = unchecked((ushort)(FieldCount * sizeof(IntPtr)));
      return Result;
    }

    public override bool SetProp(int Prop, object Value) {
      bool Result = true;
      switch (Prop) {
        // Convert.ToBoolean and Convert.ToInt32 throw on values they cannot convert; unknown
        // property ids go to the base class.
        case 50: FFieldsAsString = Convert.ToBoolean(Value); break;
        case 1003: FCommand.FCommandTimeout = Convert.ToInt32(Value); break;
        default: Result = base.SetProp(Prop, Value); break;
      }
      return Result;
    }

    public override bool GetProp(int Prop, out object Value) {
      bool Result = true;
      switch (Prop) {
        case 50: Value = FFieldsAsString; break;
        case 1003: Value = FCommand.FCommandTimeout; break;
        default: Result = base.GetProp(Prop, out Value); break;
      }
      return Result;
    }

    public override void ExecCommand() {
      // FRecordSetExec stays true only while the command executes. AfterExecute receives false on
      // failure and true on success.
      FCommand.FRecordSetExec = true;
      try {
        bool NeedPrepare = !Prepared;
        if (NeedPrepare) {
          InternalPrepare();
        }
        try {
          base.ExecCommand();
          // The command type is detected after execution when prepare-time detection is off or
          // when it found no columns. If there are no columns, SQLMoreResults advances to the next
          // result, and a return of 0 triggers a second detection.
          if (!FCommand.FConnection.FDetectFieldsOnPrepare || CommandType == TCommandType.ctStatement) {
            DetectCommandType();
            if (CommandType == TCommandType.ctStatement) {
              short RetCode = Cli().SQLMoreResults(FCommand.FStmt);
              if (RetCode == 0) {
                DetectCommandType();
              }
            }
          }
          if (CommandType == TCommandType.ctCursor) {
            // Only cursors move to csExecuted, which lets Fetch read rows.
            FCommand.SetCursorState(TCursorState.csExecuted);
          }
        } catch {
          if (NeedPrepare) {
            InternalUnPrepare();
          }
          throw;
        }
        // A non-cursor command that was prepared just for this call is unprepared right away.
        if (CommandType != TCommandType.ctCursor) {
          if (NeedPrepare) {
            InternalUnPrepare();
          }
        }
      } catch {
        FCommand.FRecordSetExec = false;
        if (FCommand.AfterExecute != null) {
          FCommand.AfterExecute.Invoke(FCommand, false);
        }
        throw;
      }
      FCommand.FRecordSetExec = false;
      if (FCommand.AfterExecute != null) {
        FCommand.AfterExecute.Invoke(FCommand, true);
      }
    }

    public override bool IsFullReopen() {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Resets the cursor state, discards the fetched data, notifies listeners, and then reopens
    /// through InternalOpen(true).
    /// </summary>
    public override void Reopen() {
      if (FCommand.GetCursorState() > TCursorState.csPrepared) {
        FCommand.SetCursorState(TCursorState.csPrepared);
      }
      FreeData();
      InitData();
      if (FOnDataChanged != null) {
        FOnDataChanged.Invoke();
      }
      InternalOpen(true);
    }

    public override void SetToEnd() {
      // All rows are fetched first so the base class moves to the real last record.
      FetchAll();
      base.SetToEnd();
    }

    public override unsafe bool GetNull(ushort FieldNo, IntPtr RecBuf) {
      // An indicator of -1 means null; GetNullByBlob then has the final say for that case.
      bool Result = Marshal.ReadInt32(RecBuf, DataSize + (FieldNo - 1) * sizeof(IntPtr)) == -1;
      if (Result) {
        Result = GetNullByBlob(FieldNo, RecBuf);
      }
      return Result;
    }

    public override unsafe void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value) {
      TFieldDesc Field = Fields[FieldNo - 1];
      int Flag;
      if (Value) {
        Flag = -1;
      } else {
        Flag = 0;
      }
      // Writes -1 for null and 0 otherwise. A blob field set to null also has its blob contents
      // cleared.
      Marshal.WriteIntPtr(RecBuf, DataSize + (FieldNo - 1) * sizeof(IntPtr), (IntPtr)Flag);
      if (Value && (Borland.Delphi.Units.System.GetClassRef(this) as ODBCRecordSetClass).IsBlobFieldType(Field.DataType)) {
        TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TBlob;
        if (Blob != null) {
          Blob.Clear();
        }
      }
    }
    #endregion


    #region Additional methods

    /// <summary>
    /// True for types 6, 7, 8, 22, 27, 28 and 29; for example, 22 is converted and 23 is not.
    /// </summary>
    internal protected bool IsConvertedFieldType(ushort DataType) {
      bool Result;
      if (((DataType >= 6) && (DataType <= 8)) || (DataType == 22) || ((DataType >= 27) && (DataType <= 29)))
        Result = true;
      else
        Result = false;
      return Result;
    }

    /// <summary>
    /// Number of staging bytes a field needs in FFetchBlock. Types 13, 14 and 30 with Length 0 need
    /// none because they are read through ReadBlob. With Length 50, type 20 needs 51 bytes and type
    /// 26 needs 102.
    /// </summary>
    internal protected virtual unsafe int GetFieldFetchBlockSize(TFieldDesc Field) {
      int Result;
      if ((Field.DataType == 13 || Field.DataType == 14 || Field.DataType == 30) && (Field.Length == 0)) {
        Result = 0;
        return Result;
      }
      switch (Field.DataType) {
        case 14: case 20: 
          Result = Field.Length + 1; break;
        case 26: case 30:
          Result = (Field.Length + 1) * 2; break;
        case 13: case 22: case 23:
          Result = Field.Length; break;
        
        case 6: Result = sizeof(TSQLDateStruct); break;
        case 7: Result = sizeof(TSQLTimeStruct); break;
        case 8: Result = sizeof(TSQLTimeStampStruct); break;
        case 27: case 28: Result = 256; break;
        case 29: Result = 39; break;
        default: Result = 0; break;
      }
      return Result;
    }
     
    /// <summary>
    /// Buffer length passed to SQLBindCol, where -1 means the column is not bound. Types 1, 25 and
    /// 21 match the record Size from DescribeFieldDesc, since they are bound straight into the
    /// record.
    /// </summary>
    internal protected virtual int GetFieldBindSize(TFieldDesc Field) {
      int Result;
      if ((Field.DataType == 13 || Field.DataType == 14 || Field.DataType == 30) && (Field.Length == 0)) {
        Result = -1;
        return Result;
      }
      switch (Field.DataType) {
        case 1: case 14: case 20: 
          Result = Field.Length + 1; break;
        case 25: case 26: case 30:
          Result = (Field.Length + 1) * 2; break;
        case 13: case 21:
        case 22: case 23: 
          Result = Field.Length; break;
        
        case 27: case 28: Result = 256; break;
        case 29: Result = 39; break;
        default: Result = 0; break;
      }
      return Result;
    }
    
    /// <summary>
    /// Converts a value of Len bytes from Source into the record at Dest. A false result makes the
    /// caller mark the field null.
    /// </summary>
    internal protected virtual unsafe bool ReadFetchBlockField(TFieldDesc Field, IntPtr Source, IntPtr Dest,
        int Len, ref PPieceHeader SharedPiece) {
      bool Result = true;
      TBlob Blob;
      Int64 fCurrency;
      IntPtr fStr;
      PPieceHeader NewPiece = default;
      TDateTime fDateTime;
      TSQLDateStruct sd;
      TSQLTimeStruct st;
      string s;
      Currency ds;
      AnsiString DataStr = default;
      TBcd fBcd = default;
      fBcd.__Initialize__();
      byte[] b;
      
      switch (Field.DataType) {
        case 1:
          // The driver does not add a terminator within Len, so one is written at offset Len. For
          // wide text, a 2-byte zero is written at byte offset Len.
          Marshal.WriteByte(Dest, Len, (byte)0); 
          break;
        case 25:
          Marshal.WriteInt16(Dest, Len, 0);
          break;
        // Copies Len bytes into the string heap and stores the pointer. Type 26 passes Len / 2
        // because Len counts bytes, not characters.
        case 20: Marshal.WriteIntPtr(Dest, StringHeap.AllocStr(Source, (Field.Fixed && TrimFixedChar), Len)); break;
        case 26: Marshal.WriteIntPtr(Dest, StringHeap.AllocWideStr(Source, Field.Fixed && TrimFixedChar, Len / 2)); break;
        // With Length 0 the column was not bound, so it is read through ReadBlob using the shared
        // scratch piece, allocated once with DefaultPieceSize. Otherwise the bound bytes go into a
        // new piece of exactly Len bytes, and Used is set so the blob length equals Len.
        case 14:
          if (Field.Length == 0) {
            if ((IntPtr)SharedPiece == IntPtr.Zero) TBlob.AllocPiece(TBlob.TBlobClass.Instance, ref SharedPiece, MemData.DefaultPieceSize);
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece); 
          } else if (Len > 0) {
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            TBlob.AllocPiece(Borland.Delphi.Units.System.GetClassRef(Blob) as TBlob.TBlobClass, ref NewPiece, Len);
            Blob.AppendPiece(NewPiece);
            MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset((IntPtr)Blob.FirstPiece(), sizeof(TPieceHeader)), Len);
            PPieceHeader _NewPiece2 = Blob.FirstPiece();
            _NewPiece2.Used = Len;
          }
          break;
        case 30:
          if (Field.Length == 0) {
            if ((IntPtr)SharedPiece == IntPtr.Zero) TBlob.AllocPiece(TBlob.TBlobClass.Instance, ref SharedPiece, MemData.DefaultPieceSize);
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece); 
          } else if (Len > 0) {
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            TBlob.AllocPiece(Borland.Delphi.Units.System.GetClassRef(Blob) as TBlob.TBlobClass, ref NewPiece, Len);
            Blob.AppendPiece(NewPiece);
            MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset((IntPtr)Blob.FirstPiece(), sizeof(TPieceHeader)), Len);
            PPieceHeader _NewPiece2 = Blob.FirstPiece();
            _NewPiece2.Used = Len;
          }
          break;
        case 22:
          // A two-byte length prefix is followed by the bytes; 16 bytes of data take 18 bytes,
          // which matches Size = Length + 2.
          Marshal.WriteInt16(Dest, unchecked((short)Len));
          MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset(Dest, sizeof(ushort)), Len);
          break;
        case 23:
          // Same prefix layout as type 22, but in a heap buffer of Len + 2 bytes whose pointer is
          // stored in the record.
          fStr = StringHeap.NewBuf(Len + 2);
          Marshal.WriteIntPtr(Dest, fStr);
          Marshal.WriteInt16(fStr, unchecked((short)Len));
          MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset(fStr, sizeof(ushort)), Len);
          break;
        case 13:
          if (Field.Length == 0) {
            if ((IntPtr)SharedPiece == IntPtr.Zero) TBlob.AllocPiece(TBlob.TBlobClass.Instance, ref SharedPiece, MemData.DefaultPieceSize);
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            Result = FCommand.ReadBlob(Blob, Field.FieldNo, Field.DataType, ref SharedPiece); 
          } else if (Len > 0) {
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
            TBlob.AllocPiece(Borland.Delphi.Units.System.GetClassRef(Blob) as TBlob.TBlobClass, ref NewPiece, Len);
            Blob.AppendPiece(NewPiece);
            MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset((IntPtr)Blob.FirstPiece(), sizeof(TPieceHeader)), Len);
            PPieceHeader _NewPiece2 = Blob.FirstPiece();
            _NewPiece2.Used = Len;
          }
          break;
        case 6:
          sd = (TSQLDateStruct)Marshal.PtrToStructure(Source, typeof(TSQLDateStruct));
          // An invalid date becomes MinDateTime; the value is stored as the 8-byte bit pattern of
          // the double.
          if (!SysUtils.TryEncodeDate((ushort)sd.Year, sd.Month, sd.Day, out fDateTime))
            fDateTime = SysUtils.MinDateTime();
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)fDateTime));
          break;
        case 7:
          st = (TSQLTimeStruct)Marshal.PtrToStructure(Source, typeof(TSQLTimeStruct));
          // An invalid time becomes 0.
          if (!SysUtils.TryEncodeTime(st.Hour, st.Minute, st.Second, (ushort)0, out fDateTime))
            fDateTime = (TDateTime)0;
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)fDateTime));
          break;
        case 8:
          TSQLTimeStampStruct sts = (TSQLTimeStampStruct)Marshal.PtrToStructure(Source, typeof(TSQLTimeStampStruct));
          TDateTime fTime;
          // An invalid date becomes MinDateTime. The time part is added only when it is valid.
          // Fraction is in nanoseconds, so 250000000 becomes 250 ms.
          if (!SysUtils.TryEncodeDate((ushort)sts.Year, sts.Month, sts.Day, out fDateTime))
            fDateTime = SysUtils.MinDateTime();
          else if (SysUtils.TryEncodeTime(sts.Hour, sts.Minute, sts.Second, (int)(sts.Fraction / 1000000), out fTime))
            fDateTime = (double)fDateTime + (double)fTime;
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)fDateTime));
          break;
        case 27:
          // Both '.' and the locale separator are rewritten to SysUtils.DecimalSeparator before
          // parsing; with ',' as the separator, "12.5" becomes "12,5". Text that cannot be parsed
          // becomes 0. The value is stored as an OLE Automation currency scaled by 10000, so 12.5
          // is written as 125000. Empty text returns false.
          s = Marshal.PtrToStringAnsi(Source);
          if (s != "") {
            if (SysUtils.DecimalSeparator != ".") s = SysUtils.StringReplace(s, ".", SysUtils.DecimalSeparator, default(TReplaceFlags));
            if (SysUtils.DecimalSeparator != ODBCClassesUni.LocaleDecSeparator.ToString()) s = SysUtils.StringReplace(s, ODBCClassesUni.LocaleDecSeparator.ToString(), SysUtils.DecimalSeparator, default(TReplaceFlags));
            ds = SysUtils.StrToCurrDef(s, (Currency)0);
            fCurrency = decimal.ToOACurrency((decimal)ds);
            Marshal.WriteInt64(Dest, fCurrency);
          } else {
            Result = false;
          }
          break;
        case 28:
          s = Marshal.PtrToStringAnsi(Source);
          if (s != "") {
            if (SysUtils.DecimalSeparator != ".") s = SysUtils.StringReplace(s, ".", SysUtils.DecimalSeparator, default(TReplaceFlags));
            if (SysUtils.DecimalSeparator != ODBCClassesUni.LocaleDecSeparator.ToString()) s = SysUtils.StringReplace(s, ODBCClassesUni.LocaleDecSeparator.ToString(), SysUtils.DecimalSeparator, default(TReplaceFlags));
            // Text that cannot be parsed becomes NullBcd, and the first 34 bytes of the BCD's byte
            // form are copied into the record.
            if (FMTBcd.TryStrToBcd(s, ref fBcd) == false) {
              fBcd = FMTBcd.NullBcd();
            }
            b = TBcd.ToBytes(fBcd);
            Marshal.Copy(b, 0, Dest, 34);
          } else {
            Result = false;
          }
          break;
        case 29:
          DataStr.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
          // Braces are added when the text lacks a leading '{'. The result is cut to 38 bytes plus
          // a terminator, which fits the 39-byte bind size.
          if (DataStr.Data != null && DataStr.Data.Length > 0 && DataStr.Data[0] != (byte)'{') {
            byte[] Braced = new byte[DataStr.Data.Length + 2];
            Braced[0] = (byte)'{';
            Buffer.BlockCopy(DataStr.Data, 0, Braced, 1, DataStr.Data.Length);
            Braced[Braced.Length - 1] = (byte)'}';
            DataStr.Data = Braced;
          }
          Len = (null == DataStr.Data ? 0 : DataStr.Data.Length);
          if (Len > 38) {
            Len = 38;
          }
          Marshal.Copy(DataStr.Data, 0, Dest, Len);
          Marshal.WriteByte(Dest, Len, (byte)0);
          break;
      }
      return Result;
    }

    #endregion

    #endregion
  }
}
