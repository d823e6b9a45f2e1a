/*
 * Reads SQLite query results into the record set's block-based row buffers. InternalInitFields
 * calls DescribeFieldDesc once per result column to fix each field's internal type, length and
 * in-record size from column metadata and the declared type name. InternalFetch then steps the
 * statement and fills up to FFetchRows records per block through ReadFieldValues, or through
 * ReadFieldValuesForDump when dump mode turns every value into SQL literal text. ExecCommand
 * performs the first step and sets the cursor state, which Fetch, InternalClose and Reopen then
 * read. The layout chosen in DescribeFieldDesc must match what the read methods write.
 */
#nullable disable
#pragma warning disable 1591

namespace Devart.SQLiteDac {

using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
  using Devart.SQLiteDac.Units;
  using TCommandType = Devart.Dac.TCommandType;

  [TUnitName("Devart.SQLiteDac.LiteClassesUni")]
  public partial class TSQLiteRecordSet : TCRRecordSet {
    /// <summary>
    /// The base record set's command cast to TSQLiteCommand by SetCommand; every statement call
    /// here goes through its FStmt and FConnection.FAPI, and it is null if SetCommand received
    /// another command type.
    /// </summary>
    internal TSQLiteCommand FCommand;
    /// <summary>
    /// Set to RecordCount after each successful InternalFetch, so it counts all rows buffered so
    /// far, not just the last block.
    /// </summary>
    internal int FRowsFetched;
    /// <summary>
    /// Dump mode, set through SetProp code 1003: DescribeFieldDesc gives every field type 30 and
    /// InternalFetch reads rows with ReadFieldValuesForDump.
    /// </summary>
    internal bool FDumpData;

    /// <summary>
    /// Describes column Index of the prepared statement into Field: names and table info from
    /// column metadata, then the internal data type from the declared type name or else the storage
    /// class, then Length, Scale and Size. The type chosen here selects the ReadFieldValues branch
    /// that fills the field, and Size is the space reserved for it, so the two must change
    /// together.
    /// </summary>
    unsafe internal void DescribeFieldDesc (TCRFieldDesc Field, int Index) {
        DeclaredTypeInfo ts = new DeclaredTypeInfo();
        TCRTableInfo ti;
        TFetchConverter Converter;
        int SQLType;
        string SQLTableName;
        string SQLTableSchema;
        int SQLTypeLen = 0;
        int SQLTypeScale = 0;

        // Field numbers are 1-based while SQLite column indexes start at 0.
        Field.FieldNo = (ushort)(Index + 1);
        Field.ActualFieldNo = (ushort)(Index + 1);
        Field.Name = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_name(FCommand.FStmt, Index))) });
        // The origin, table and database name calls exist only when SQLite has column metadata;
        // without it the actual name falls back to the result column name and no table info is
        // attached here.
        if (FCommand.FConnection.FAPI.IsMetaDataAPIAvailable())
        {
          Field.ActualName = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_origin_name(FCommand.FStmt, Index))) });
        } /* if */
        else
        {
          Field.ActualName = Field.Name;
        } /* if */
        Field.TableInfo = null;
        if (FCommand.FConnection.FAPI.IsMetaDataAPIAvailable())
        {
          SQLTableName = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_table_name(FCommand.FStmt, Index))) });

          // An empty table name means the column has no source table, so TableInfo stays null.
          if (!string.IsNullOrEmpty(SQLTableName)) {
            SQLTableName = LiteClassesUni.SQLiteInfo.QuoteIfNeed(SQLTableName);
            // Each table enters TablesInfo once; later columns of the same table reuse the entry
            // found by its quoted name.
            ti = TablesInfo.FindByName(SQLTableName);
            if (ti == null) {
              ti = TablesInfo.Add();
              ti.TableName = SQLTableName;
              ti.TableAlias = "";
              SQLTableSchema = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_database_name(FCommand.FStmt, Index))) });
              // The full name is database, a dot and table: table orders in database main gives
              // main.orders.
              if (!string.IsNullOrEmpty(SQLTableSchema))
                SQLTableName = SQLTableSchema + "." + SQLTableName;
              ti.TableNameFull = SQLTableName;
            } /* if */
            Field.TableInfo = ti;
          } /* if */
        } /* if */

        // In dump mode the declared type is ignored; length and scale stay 0, and type 30 later
        // gets a pointer-sized slot.
        if (FDumpData)
          Field.DataType = 30;
        else
        {
          // Upper-casing lets the comparisons below match however the schema spelled the type.
          ts.DataTypeName = CRFunctions._UpperCase(FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_decltype(FCommand.FStmt, Index))) }));

          if (!string.IsNullOrEmpty(ts.DataTypeName)) {
            // Both ref arguments are ts.DataTypeName, so the parser shortens the name in place:
            // VARCHAR(50) leaves VARCHAR with length 50 and scale -1, DECIMAL(10, 2) leaves
            // DECIMAL with 10 and 2, and a name without parentheses keeps -1 for both.
            ParseSqlTypeLength(ref ts, ref ts.DataTypeName, ref SQLTypeLen, ref SQLTypeScale);
            Field.DBLength = SQLTypeLen;
            Field.DBScale = SQLTypeScale;
            Field.DBType = TLiteConverterManager.GetDBType(TLiteConverterManager.LiteConverterManagerMeta.Instance, ref ts.DataTypeName);
            // A fetch converter mapped for this field name or database type takes precedence over
            // every name rule below.
            Converter = GetMapFetchConverter(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);
            // The rules run in order and the first match wins: exact integer names come before the
            // substring test for INT, so any other name containing INT, such as UNSIGNED INTEGER,
            // gets type 4; only then are CHAR, the TEXT, CLOB, BLOB and floating prefixes and the
            // remaining exact names tried, and an unrecognised name ends as type 1.
            if (Converter != null)
              Field.DataType = Converter.InternalDataType;
            else if (string.Compare(ts.DataTypeName, "INT2") == 0 || 
                string.Compare(ts.DataTypeName, "SMALLINT") == 0 || 
                string.Compare(ts.DataTypeName, "SMALL INT") == 0 ||
                string.Compare(ts.DataTypeName, "TINYINT") == 0 || 
                string.Compare(ts.DataTypeName, "TINY INT") == 0)
              Field.DataType = 3;
            else if (string.Compare(ts.DataTypeName, "BIGINT") == 0 || 
                string.Compare(ts.DataTypeName, "BIG INT") == 0 ||
                string.Compare(ts.DataTypeName, "UNSIGNED BIG INT") == 0 ||
                string.Compare(ts.DataTypeName, "UNSIGNED BIGINT") == 0 ||
                string.Compare(ts.DataTypeName, "INT8") == 0 ||
                string.Compare(ts.DataTypeName, "INT64") == 0)
              Field.DataType = 11;
            else if (string.Compare(ts.DataTypeName, "INT") == 0 ||
                string.Compare(ts.DataTypeName, "INTEGER") == 0 ||
                string.Compare(ts.DataTypeName, "MEDIUMINT") == 0 ||
                string.Compare(ts.DataTypeName, "MEDIUM INT") == 0)
              Field.DataType = 4;
            else if (Borland.Delphi.Units.System.Pos("INT", ts.DataTypeName) > 0)
              Field.DataType = 4;
            else if (Borland.Delphi.Units.System.Pos("CHAR", ts.DataTypeName) > 0)
              Field.DataType = 1;
            else if (ts.DataTypeName.StartsWith("TEXT") || ts.DataTypeName.StartsWith("CLOB"))
              Field.DataType = 14;
            else if (ts.DataTypeName.StartsWith("BLOB"))
              Field.DataType = 13;
            else if (ts.DataTypeName.StartsWith("REAL") ||
                ts.DataTypeName.StartsWith("FLOAT") ||
                ts.DataTypeName.StartsWith("DOUBLE"))
              Field.DataType = 5;
            else if (string.Compare(ts.DataTypeName, "NUMERIC") == 0 ||
                string.Compare(ts.DataTypeName, "DECIMAL") == 0 ||
                string.Compare(ts.DataTypeName, "NUMBER") == 0) {
              // EnableFMTBCD wins over EnableBCD when both are on, and either may come from the
              // command or the connection; with neither, these columns get type 5 and are read
              // with sqlite3_column_double.
              if (FCommand.EnableFMTBCD || FCommand.FConnection.EnableFMTBCD)
                Field.DataType = 28;
              else if (FCommand.EnableBCD || FCommand.FConnection.EnableBCD)
                Field.DataType = 27;
              else
                Field.DataType = 5;
            }
            else if (string.Compare(ts.DataTypeName, "MONEY") == 0)
              Field.DataType = 12;
            else if (ts.DataTypeName.StartsWith("BOOL"))
              Field.DataType = 10;
            else if (string.Compare(ts.DataTypeName, "BINARY") == 0 ||
                string.Compare(ts.DataTypeName, "VARBINARY") == 0)
              Field.DataType = 22;
            else if (string.Compare(ts.DataTypeName, "DATE") == 0)
              Field.DataType = 6;
            else if (string.Compare(ts.DataTypeName, "TIME") == 0)
              Field.DataType = 7;
            else if (string.Compare(ts.DataTypeName, "DATETIME") == 0 ||
                string.Compare(ts.DataTypeName, "TIMESTAMP") == 0)
              Field.DataType = 8;
            else
              Field.DataType = 1;
          } /* if */
          else {
            // An empty actual name means the column has no origin column, so the type comes from
            // the storage class the statement reports for this column at the moment of the call.
            if (string.IsNullOrEmpty(Field.ActualName)) {
              SQLType = FCommand.FConnection.FAPI.sqlite3_column_type(FCommand.FStmt, Index);

              // The name is empty here, so this call only sets length and scale to -1.
              ParseSqlTypeLength(ref ts, ref ts.DataTypeName, ref SQLTypeLen, ref SQLTypeScale);
              Field.DBLength = SQLTypeLen;
              Field.DBScale = SQLTypeScale;
              Field.DBType = TLiteConverterManager.GetDBType(TLiteConverterManager.LiteConverterManagerMeta.Instance, SQLType);
              Converter = GetMapFetchConverter(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);
              if (Converter != null) {
                Field.DataType = Converter.InternalDataType;
              }
              else
                switch (SQLType)
                {
                  case 1: /* SQLITE_INTEGER */
                    Field.DataType = 11;
                    break;
                  case 2: /* SQLITE_FLOAT */
                    Field.DataType = 5;
                    break;
                  // A NULL storage class is given the same type as text.
                  case 3: /* SQLITE_TEXT */
                  case 5: /* SQLITE_NULL */
                    Field.DataType = 1;
                    break;
                  case 4: /* SQLITE_BLOB */
                    Field.DataType = 13;
                    break;
                  default:
                    Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteClasses.pas", 2314);
                    break;
                }
            } /* if */
            else
            {
              // A column with an origin but no declared type gets type 1 with database type 605
              // and no length.
              Field.DataType = 1;
              Field.DBType = 605;
              Field.DBLength = 0;
              Field.DBScale = 0;
            } /* if */
          } /* if */
          if (Field.DataType == 1)
          {
            // A declared length of 255 or more moves type 1 to type 14 unless FLongStrings is set:
            // VARCHAR(300) becomes 14, VARCHAR(50) stays 1, and a missing length (-1) stays 1.
            if (Field.DBLength >= 0xff && (!FLongStrings))
              Field.DataType = 14;
          } /* if */
          else if (Field.DataType == 22)
          {
            // Type 22 without a positive declared length becomes type 13.
            if (Field.DBLength <= 0)
              Field.DataType = 13;
          } /* if */
          // With UseUnicode, types 1 and 14 become 25 and 30, which ReadFieldValues fills as
          // UTF-16 from DecodeStringW instead of bytes from DecodeStringA.
          if (FCommand.FConnection.FUseUnicode)
          {
            switch (Field.DataType)
            {
              case 1:
                Field.DataType = 25;
                break;
              case 14:
                Field.DataType = 30;
                break;
              default:
                break;
            }
          } /* if */
        } /* if */
      
        // Unset length and scale are -1; clamping them keeps the ushort casts below from turning
        // -1 into 65535.
        if (SQLTypeLen < 0)
          SQLTypeLen = 0;
        if (SQLTypeScale < 0)
          SQLTypeScale = 0;

      Field.Length = (ushort)SQLTypeLen;
      Field.Scale = (ushort)SQLTypeScale;

      if (Field.DataType == 22)
      {
          // Type 22 of 32 bytes or more becomes type 23 unless flat buffers are requested:
          // VARBINARY(100) becomes 23, VARBINARY(16) stays 22.
          if (Field.Length > 0 && Field.Length >= 32 && (!FFlatBuffers))
              Field.DataType = 23;
      } /* if */
      else if (Field.DataType == 28)
      {
          // Type 28 precision is capped at 32 and defaults to 32, and scale cannot exceed it:
          // DECIMAL(40, 5) gives 32 and 5, plain DECIMAL gives 32 and 0.
          if (SQLTypeLen > 32 || SQLTypeLen <= 0)
              Field.Length = 32;
          else
              Field.Length = (ushort)SQLTypeLen;
          if (SQLTypeScale > Field.Length)
              Field.Scale = Field.Length;
          else
              Field.Scale = (ushort)SQLTypeScale;
      } /* if */
      else if (Field.DataType == 27)
      {
          // Type 27 keeps at most 18 digits and 4 decimals: NUMERIC(10, 6) gives length 10 and
          // scale 4, and a missing length gives 18.
          if (SQLTypeLen > 18 || SQLTypeLen <= 0)
              Field.Length = 18;
          else
              Field.Length = (ushort)SQLTypeLen;
          if (SQLTypeScale > 4)
              Field.Scale = 4;
          else
              Field.Scale = (ushort)SQLTypeScale;
      } /* if */
      else if (Field.DataType == 1 ||
        Field.DataType == 25)
      {
          // A string column with no declared length gets 8192 characters. From a length of 32 up,
          // unless flat buffers are requested, the value moves out of the record into a separately
          // allocated buffer (type 20 or 26) and the record holds only its pointer.
          if (Field.Length <= 0)
              Field.Length = 8 * 1024;
          // a string without UseUnicode holds SQLite's text as UTF-8 bytes: its length is in bytes,
          // four a character; with UseUnicode it is the declared length, in characters
          if (Field.DataType == 1)
              Field.Length *= 4;
          // VARCHAR(50) without UseUnicode reaches 200 bytes and becomes type 20; VARCHAR(5)
          // reaches 20 and stays type 1 with Size 21.
          if ((!(FFlatBuffers)) && Field.Length >= 32)
          {
              if (Field.DataType == 1)
                  Field.DataType = 20;
              else if (Field.DataType == 25)
                  Field.DataType = 26;
          } /* if */
      } /* if */

      // Size is the byte count reserved in the record at Field.Offset, within which
      // ReadFieldValues writes.
      switch (Field.DataType)
      {
        case 1:
          // One extra byte holds the terminating zero written after the text.
          Field.Size = Field.Length + 1;
          break;
        case 25:
          // Length characters plus a terminator, two bytes each: a 10-character field takes 22
          // bytes.
          Field.Size = ((Field.Length + 1) << 1);
          break;
        case 22:
          // Two bytes of length prefix precede the data, as ReadFieldValues writes it: a 16-byte
          // field takes 18.
          Field.Size = Field.Length + 2;
          break;
        case 3:
          Field.Size = 2;
          break;
        case 4:
          Field.Size = 4;
          break;
        case 11:
          Field.Size = 8;
          break;
        case 10:
          Field.Size = 2;
          break;

        case 5:
        case 12:
        case 27:
          Field.Size = 8;
          break;
        case 28:
          Field.Size = sizeof(TBcd);
          break;

        case 6:
        case 7:
        case 8:
          Field.Size = sizeof(TDateTime);
          break;

        default:
          // Types held outside the record, such as 13, 14, 20, 23, 26 and 30, keep only a pointer
          // or handle here.
          Field.Size = sizeof(IntPtr);
          break;
      } /* case */
    }

    /// <summary>
    /// Fills one block with up to FFetchRows records and links it in; returns false once
    /// sqlite3_step reports SQLITE_DONE. Each pass reads the row the statement already stands on
    /// and only then steps, so the first row comes from ExecCommand's step or the previous call's
    /// last step. With FFetchRows 25 and 30 rows, the first call reads rows 1 to 25 and stands on
    /// row 26; the second reads 26 to 30, gets SQLITE_DONE with Counter 5 and marks the cursor
    /// fetched.
    /// </summary>
    unsafe internal bool InternalFetch () {
        int pError = 0;
        int Counter;
        PBlockHeader pHBlock;
        bool buf_created;
        PItemHeader FirstOldItem;
        PItemHeader LastOldItem;
        IntPtr pBuf;
        bool Result = true;
        buf_created = false;
        // A unidirectional record set reuses its single block; every other case allocates a new
        // block sized for FFetchRows records.
        if ((IntPtr)BlockMan.FirstBlock != IntPtr.Zero && FUniDirectional)
          buf_created = false;
        else
          buf_created = true;

        if (buf_created)
          BlockMan.AllocBlock(out pHBlock, (ushort)FFetchRows);
        else
        {
          pHBlock = BlockMan.FirstBlock;
          // The reused block's complex field data is freed before its records are overwritten.
          FreeBlockComplexFields(this, pHBlock);
        } /* if */

        // Pointer slots of all FFetchRows records start at zero before any row is read into the
        // block.
        ClearComplexFieldPointers(this, pHBlock);
        // The list ends are saved so a failed fetch can unlink the new block again.
        FirstOldItem = FirstItem;
        LastOldItem = LastItem;

        try
        {
          // Each record follows its item header, and the first item header follows the block
          // header.
          pBuf = CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader));
          Counter = 1;
          while (true)
          {
            if (FDumpData)
              ReadFieldValuesForDump(CRFunctions.PtrOffset(pBuf, sizeof(TItemHeader)));
            else
              ReadFieldValues(CRFunctions.PtrOffset(pBuf, sizeof(TItemHeader)));

            // Any result other than SQLITE_ROW or SQLITE_DONE goes to Check, and a raised error
            // reaches the catch below.
            pError = FCommand.FConnection.FAPI.sqlite3_step(FCommand.FStmt);
            if (pError == 101) /* SQLITE_DONE */
            {
              Result = false;
              break;
            } /* if */
            else if (pError != 100) /* SQLITE_ROW */
              Check(pError);

            // Stopping at FFetchRows leaves the statement on an unread row, which the next call
            // reads first.
            if (Counter == FFetchRows)
              break;
            Counter++;
            pBuf = CRFunctions.PtrOffset(pBuf, RecordSize + sizeof(TItemHeader));
          } /* while */
          // The state becomes fetching on the first block and fetched once rows run out, after
          // which Fetch stops calling this method.
          if (FCommand.GetCursorState() < TCursorState.csFetching)
            FCommand.SetCursorState(TCursorState.csFetching);
          if (Result == false)
            FCommand.SetCursorState(TCursorState.csFetched);
          // Counter is the number of records actually filled, so a partial last block is linked
          // with only those.
          CreateBlockStruct(pHBlock, Counter, false);
          FRowsFetched = RecordCount;
        } /* try */
        catch (Exception E)
        {
          Borland.Delphi.Units.System.LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
          // Only a newly allocated block is freed; the saved list ends are restored and their
          // outer links cleared so nothing points into freed memory.
          if (buf_created && (IntPtr)BlockMan.FirstBlock != IntPtr.Zero)
          {
            BlockMan.FreeBlock(pHBlock);
            FirstItem = FirstOldItem;
            LastItem = LastOldItem;
            if ((IntPtr)FirstItem != IntPtr.Zero)
              FirstItem.Prev = (PItemHeader)IntPtr.Zero;
            if ((IntPtr)LastItem != IntPtr.Zero)
              LastItem.Next = (PItemHeader)IntPtr.Zero;
          } /* if */
          throw;
        } /* catch */

        return Result;
    }

    /// <summary>
    /// Writes the current statement row into the record at RecBuf: per field, a null flag byte at
    /// DataSize plus the column index, then the value in its type's layout. Field index and SQL
    /// column index are the same, so FFields must hold one field per result column in column order,
    /// as InternalInitFields builds it.
    /// </summary>
    unsafe internal void ReadFieldValues (IntPtr RecBuf) {
      PPieceHeader piece = default(PPieceHeader);
      TBcd TempBcd = new TBcd();
      TFormatSettings TempSettings = new TFormatSettings();
      TempBcd.__Initialize__();
      TempSettings.__Initialize__();
      // Called before the loop because types 13, 14 and 30 read a blob handle back from the
      // field's slot.
      CreateComplexFields(RecBuf, true);
      int FieldCounter = 0;
      for (int SQLColIndex = FieldCounter; SQLColIndex <= (FFields.Count - 1); SQLColIndex ++) { 
          TFieldDesc FieldDesc = FFields[SQLColIndex];
          IntPtr Buf = CRFunctions.PtrOffset(RecBuf, FieldDesc.Offset);
          int ColEntryType = FCommand.FConnection.FAPI.sqlite3_column_type(FCommand.FStmt, SQLColIndex);

          // A NULL sets the flag to 1 and leaves the field's bytes untouched.
          if (ColEntryType == 5) /* SQLITE_NULL */ {
            Marshal.WriteByte(RecBuf, DataSize + SQLColIndex, 1);
          } /* if */
          else {

          Marshal.WriteByte(RecBuf, DataSize + SQLColIndex, 0);
          IntPtr Bin;
          IntPtr Data;
          TBlob Blob;
          int BufLen;
          long longTemp;
          double doubleTemp;
          Currency CurrencyTemp;
          string Str;
          string WideStr;
          AnsiString AnsiStr;
          TDateTime DateTimeTemp;
          byte[] ByteArray;
          switch (FieldDesc.DataType)
          {
            case 1:
              // Decoded bytes are cut to Length and zero-terminated within the Length+1 bytes
              // reserved by DescribeFieldDesc.
              AnsiStr = FCommand.FConnection.DecodeStringA(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) });
              if (AnsiStr.Data == null)
                BufLen = 0;
              else
                BufLen = AnsiStr.Data.Length;
              BufLen = Borland.Vcl.Units.Math.Min(BufLen, (int)FieldDesc.Length);
              CopyAnsiToBuffer(AnsiStr, Buf, BufLen);
              Marshal.WriteByte(Buf, BufLen, 0);
              break;
            
            case 3:
              // Type 3 has two bytes, so only the low 16 bits of the column value are stored.
              BufLen = FCommand.FConnection.FAPI.sqlite3_column_int(FCommand.FStmt, SQLColIndex);
              Marshal.WriteInt16(Buf, (short)BufLen);
              break;
            
            case 4:
              BufLen = FCommand.FConnection.FAPI.sqlite3_column_int(FCommand.FStmt, SQLColIndex);
              Marshal.WriteInt32(Buf, BufLen);
              break;

            case 5:
            case 12:
              doubleTemp = FCommand.FConnection.FAPI.sqlite3_column_double(FCommand.FStmt, SQLColIndex);
              // Doubles are stored as their raw 64-bit pattern.
              Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(doubleTemp));
              break;
            
            case 6:
            case 7:
            case 8:
              // Text is parsed with the command's date and time separators and short formats; text
              // that fails to parse gives 0.
              Str = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) });
              TempSettings.DateSeparator = FCommand.FDateSeparator.ToString();
              TempSettings.ShortDateFormat = FCommand.FShortDateFormat;
              TempSettings.TimeSeparator = FCommand.FTimeSeparator.ToString();
              TempSettings.ShortTimeFormat = FCommand.FShortTimeFormat;
              DateTimeTemp = SysUtils.StrToDateTimeDef(Str, (TDateTime)0, TempSettings);
              // A date keeps whole days and a time only the fraction: a parsed 45000.75 is stored
              // as 45000 for type 6, 0.75 for type 7, and whole for type 8.
              if (FieldDesc.DataType == 6)
                DateTimeTemp = (TDateTime)TDateTime.op_Trunc(DateTimeTemp);
              else if (FieldDesc.DataType == 7) {
                DateTimeTemp = (TDateTime)System.Math.Abs(Borland.Delphi.Units.System.Frac((double)DateTimeTemp));
              } /* if */
              Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits((double)DateTimeTemp));
              break;

            case 10:
              longTemp = FCommand.FConnection.FAPI.sqlite3_column_int64(FCommand.FStmt, SQLColIndex);
              // Any nonzero integer is stored as 1, so 5 and -1 both read as true.
              if (longTemp != 0)
                longTemp = 1;
              Marshal.WriteInt16(Buf, (short)longTemp);
              break;

            case 11:
              longTemp = FCommand.FConnection.FAPI.sqlite3_column_int64(FCommand.FStmt, SQLColIndex);
              Marshal.WriteInt64(Buf, longTemp);
              break;

            case 13:
              // An empty blob appends no piece.
              BufLen = FCommand.FConnection.FAPI.sqlite3_column_bytes(FCommand.FStmt, SQLColIndex);
              if (BufLen <= 0)
                break;
              Data = FCommand.FConnection.FAPI.sqlite3_column_blob(FCommand.FStmt, SQLColIndex);
              // The slot holds a handle to the field's TBlob; the bytes go into one new piece of
              // exactly BufLen bytes appended to it.
              Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buf)) as TBlob;
              TBlob.AllocPiece((object)Borland.Delphi.Units.System.ClassOf((object)Blob) as TBlob.TBlobClass, ref piece, BufLen);
              Bin = CRFunctions.PtrOffset((IntPtr)piece, sizeof(TPieceHeader));
              MemUtils.CopyBuffer(Data, Bin, BufLen);
              piece.Used = BufLen;
              Blob.AppendPiece(piece);
              break;

            case 14:
              // Text goes into a blob piece with no terminator; Used records its byte count.
              AnsiStr = FCommand.FConnection.DecodeStringA(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) });
              if (AnsiStr.Data == null)
                BufLen = 0;
              else
                BufLen = AnsiStr.Data.Length;
              if (BufLen <= 0)
                break;
              Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buf)) as TBlob;
              TBlob.AllocPiece((object)Borland.Delphi.Units.System.ClassOf((object)Blob) as TBlob.TBlobClass, ref piece, BufLen);
              Bin = CRFunctions.PtrOffset((IntPtr)piece, sizeof(TPieceHeader));
              CopyAnsiToBuffer(AnsiStr, Bin, BufLen);
              piece.Used = BufLen;
              Blob.AppendPiece(piece);
              break;

            case 20:
              AnsiStr = FCommand.FConnection.DecodeStringA(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) });
              if (AnsiStr.Data == null)
                BufLen = 0;
              else
                BufLen = AnsiStr.Data.Length;
              BufLen = Borland.Vcl.Units.Math.Min(BufLen, (int)FieldDesc.Length);
              // The text lives in a StringHeap buffer of BufLen+1 bytes and the record keeps its
              // address, a slot ClearComplexFieldPointers zeroes for the next block.
              Bin = StringHeap.NewBuf(BufLen + 1);
              CopyAnsiToBuffer(AnsiStr, Bin, BufLen);
              Marshal.WriteByte(Bin, BufLen, 0);
              Marshal.WriteIntPtr(Buf, Bin);
              break;

            case 22:
              // Data is cut to Length; the two-byte prefix records the copied count even when it
              // is 0.
              BufLen = FCommand.FConnection.FAPI.sqlite3_column_bytes(FCommand.FStmt, SQLColIndex);
              BufLen = Borland.Vcl.Units.Math.Min(BufLen, (int)FieldDesc.Length);
              Marshal.WriteInt16(Buf, (short)BufLen);
              if (BufLen <= 0)
                break;
              Data = FCommand.FConnection.FAPI.sqlite3_column_blob(FCommand.FStmt, SQLColIndex);
              MemUtils.CopyBuffer(Data, CRFunctions.PtrOffset(Buf, sizeof(short)), BufLen);
              break;
            
            case 23:
              // Unlike type 22, the whole blob is copied, into a heap buffer with a two-byte
              // length prefix.
              BufLen = FCommand.FConnection.FAPI.sqlite3_column_bytes(FCommand.FStmt, SQLColIndex);
              Bin = StringHeap.NewBuf(BufLen + 2);
              Marshal.WriteInt16(Bin, (short)BufLen);
              if (BufLen > 0) {
                Data = FCommand.FConnection.FAPI.sqlite3_column_blob(FCommand.FStmt, SQLColIndex);
                MemUtils.CopyBuffer(Data, CRFunctions.PtrOffset(Bin, sizeof(short)), BufLen);
              } /* if */
              Marshal.WriteIntPtr(Buf, Bin);
              break;

            case 25:
              // Decoded UTF-16 text is cut to Length characters and ends with a zero character at
              // byte offset 2*BufLen.
              WideStr = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) }, true);
              if (WideStr == null)
                BufLen = 0;
              else
                BufLen = WideStr.Length;
              BufLen = Borland.Vcl.Units.Math.Min(BufLen, (int)FieldDesc.Length);
              CopyUnicodeToBuffer(WideStr, Buf, BufLen);
              Marshal.WriteInt16(Buf, (BufLen << 1), 0);
              break;

            case 26:
              WideStr = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) }, true);
              if (WideStr == null)
                BufLen = 0;
              else
                BufLen = WideStr.Length;
              BufLen = Borland.Vcl.Units.Math.Min(BufLen, (int)FieldDesc.Length);
              // Heap copy of the type 25 layout: (BufLen+1)*2 bytes for characters and terminator.
              Bin = StringHeap.NewBuf((BufLen + 1) << 1);
              CopyUnicodeToBuffer(WideStr, Bin, BufLen);
              Marshal.WriteInt16(Bin, (BufLen << 1), 0);
              Marshal.WriteIntPtr(Buf, Bin);
              break;

            case 27:
              // Integer storage is read as int64 so whole values skip a round trip through double.
              if (ColEntryType == 1) /* SQLITE_INTEGER */
                CurrencyTemp = (Currency)FCommand.FConnection.FAPI.sqlite3_column_int64(FCommand.FStmt, SQLColIndex);
              else
                CurrencyTemp = (Currency)FCommand.FConnection.FAPI.sqlite3_column_double(FCommand.FStmt, SQLColIndex);
              // The slot holds currency as the value times 10000 in 64 bits: 12.5 is stored as
              // 125000.
              longTemp = decimal.ToOACurrency((decimal)CurrencyTemp);
              Marshal.WriteInt64(Buf, longTemp);
              break;

            case 28:
              // The value passes through text to build the BCD; 34 bytes of its byte form go into
              // the slot.
              if (ColEntryType == 1) /* SQLITE_INTEGER */
                Str = SysUtils.IntToStr(FCommand.FConnection.FAPI.sqlite3_column_int64(FCommand.FStmt, SQLColIndex));
              else
                Str = SysUtils.FloatToStr(FCommand.FConnection.FAPI.sqlite3_column_double(FCommand.FStmt, SQLColIndex));
              TempBcd = FMTBcd.StrToBcd(Str);
              TempBcd.SetStates();
              ByteArray = TBcd.ToBytes(TempBcd);
              Marshal.Copy(ByteArray, 0, Buf, 34);
              break;

            case 30:
              // UTF-16 text goes into a blob piece of two bytes per character, without a
              // terminator.
              WideStr = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex))) }, true);
              if (WideStr == null)
                BufLen = 0;
              else
                BufLen = WideStr.Length;
              if (BufLen <= 0)
                break;
              Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buf)) as TBlob;
              TBlob.AllocPiece((object)Borland.Delphi.Units.System.ClassOf((object)Blob) as TBlob.TBlobClass, ref piece, BufLen << 1);
              Bin = CRFunctions.PtrOffset((IntPtr)piece, sizeof(TPieceHeader));
              CopyUnicodeToBuffer(WideStr, Bin, BufLen);
              piece.Used = (BufLen << 1);
              Blob.AppendPiece(piece);
              break;

            default:
              Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteClasses.pas", 2831);
              break;
          } /* case */
          } /* if */
      } /* for */

    }

    /// <summary>
    /// Dump counterpart of ReadFieldValues: each column, whatever its field type, becomes SQL
    /// literal text stored as UTF-16 in the field's blob, and the null flag is always 0 because
    /// NULL is written as the word NULL.
    /// </summary>
    unsafe internal void ReadFieldValuesForDump (IntPtr RecBuf) {
      CreateComplexFields(RecBuf, true);
      int FieldCounter = 0;
      TFieldDesc FieldDesc;
      IntPtr Buf;
      IntPtr Bin;
      TBlob Blob;
      PPieceHeader Piece = default(PPieceHeader);
      string Str = default(string);
      int BufLen;
      int ColEntryType;
      IntPtr pData;
      byte[] DataStr;
      byte[] HexStr;
      AnsiString ByteArrayAsStr = new AnsiString();

      for (int SQLColIndex = FieldCounter; SQLColIndex <= (FFields.Count - 1); SQLColIndex ++) {
        FieldDesc = FFields[SQLColIndex];

        Marshal.WriteByte(RecBuf, DataSize + SQLColIndex, 0);
        Buf = CRFunctions.PtrOffset(RecBuf, FieldDesc.Offset);
        ColEntryType = FCommand.FConnection.FAPI.sqlite3_column_type(FCommand.FStmt, SQLColIndex);

        switch (ColEntryType)
        {
          case 1: /* SQLITE_INTEGER */
            Str = SysUtils.IntToStr(FCommand.FConnection.FAPI.sqlite3_column_int64(FCommand.FStmt, SQLColIndex));
            break;
          case 2: /* SQLITE_FLOAT */
            // The locale decimal separator becomes a point, so 3,5 under a comma locale is written
            // 3.5.
            Str = SysUtils.StringReplace(SysUtils.FloatToStr(FCommand.FConnection.FAPI.sqlite3_column_double(FCommand.FStmt, SQLColIndex)), SysUtils.DecimalSeparator, ".", default(TReplaceFlags));
            break;
          case 3: /* SQLITE_TEXT */
            // Text is quoted with embedded quotes doubled, so it's becomes 'it''s'.
            Str = FCommand.FConnection.DecodeStringW(new AnsiString { Data = Borland.Delphi.Units.System.ToAnsiText(SysUtils.QuotedStr(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FCommand.FConnection.FAPI.sqlite3_column_text(FCommand.FStmt, SQLColIndex)))))) });
            break;
          case 4: /* SQLITE_BLOB */
            BufLen = FCommand.FConnection.FAPI.sqlite3_column_bytes(FCommand.FStmt, SQLColIndex);
            pData = FCommand.FConnection.FAPI.sqlite3_column_blob(FCommand.FStmt, SQLColIndex);
            // Blobs become hex literals of two digits per byte: a 2-byte blob gives X' with four
            // hex digits and a closing quote, an empty one gives X''.
            DataStr = new byte[BufLen < 0 ? 0 : BufLen];
            if (BufLen > 0)
              Marshal.Copy(pData, DataStr, 0, BufLen);
            HexStr = new byte[(BufLen << 1) < 0 ? 0 : (BufLen << 1)];
            Classes.BinToHex(DataStr, 0, ref HexStr, 0, BufLen);
            ByteArrayAsStr.Data = Borland.Delphi.Units.System.ArrayToAnsiText(HexStr);
            Str = "X\'" + Borland.Delphi.Units.System.FromAnsiText(ByteArrayAsStr.Data) + "\'";
            break;
          case 5: /* SQLITE_NULL */
            Str = "NULL";
            break;
          default:
            break;
        } /* case */
        
        BufLen = Str == null ? 0 : Str.Length;
        if (BufLen > 0) {
          Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buf)) as TBlob;
          // The piece holds two bytes per character, matching CopyDumpTextToBuffer's UTF-16
          // output.
          TBlob.AllocPiece((object)Borland.Delphi.Units.System.ClassOf((object)Blob) as TBlob.TBlobClass, ref Piece, BufLen << 1);
          Bin = CRFunctions.PtrOffset((IntPtr)Piece, sizeof(TPieceHeader));
          CopyDumpTextToBuffer(Str, Bin, BufLen);
          Piece.Used = (BufLen << 1);
          Blob.AppendPiece(Piece);
        } /* if */
        } /* for */
    }

    /// <summary>
    /// Passes a SQLite result code to the connection's Check.
    /// </summary>
    protected internal void Check (int ErrorCode) {
      FCommand.FConnection.Check(ErrorCode);
    }

    protected internal override void CreateCommand () {
      SetCommand(new TSQLiteCommand());
    }

    /// <summary>
    /// Base setup first, then the typed alias that the other methods use.
    /// </summary>
    protected internal override void SetCommand (TCRCommand Value) {
      base.SetCommand(Value);
      FCommand = Value as TSQLiteCommand;
    }

    /// <summary>
    /// After preparing, a statement with result columns, such as a SELECT, becomes a cursor and one
    /// without, such as an INSERT, a plain statement; ExecCommand and InternalInitFields depend on
    /// this.
    /// </summary>
    protected internal override void InternalPrepare () {
      base.InternalPrepare();
      if (FCommand.FConnection.FAPI.sqlite3_column_count(FCommand.FStmt) > 0) {
        CommandType = TCommandType.ctCursor;
      } /* if */
      else {
        CommandType = TCommandType.ctStatement;
      } /* if */
    }

    protected internal override void InternalUnPrepare () {
      base.InternalUnPrepare();
      // Unpreparing clears the classification, which is why Fetch saves and restores CommandType
      // around its own unprepare.
      CommandType = TCommandType.ctUnknown;
    }

    /// <summary>
    /// Builds one field description per result column. An inactive command is prepared only for the
    /// duration and unprepared in the finally block, so the cursor state ends as it began.
    /// </summary>
    protected internal override void InternalInitFields () {
        TCRFieldDesc field;
        int i, ColumnCount;
        TCursorState ReasonCursorState = FCommand.GetCursorState();

        if (ReasonCursorState == TCursorState.csInactive)
        {
          InternalPrepare();
        } /* if */

        try
        {

          // Only cursors have fields; a plain statement raises the SNotRows resource message.
          if (CommandType != TCommandType.ctCursor)
            throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
          // Without column metadata the table list is parsed from the SQL text, matching names
          // case-insensitively.
          if (!FCommand.FConnection.FAPI.IsMetaDataAPIAvailable())
          {
            TablesInfo.CaseSensitive = false;
            FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
          } /* if */

          ColumnCount = FCommand.FConnection.FAPI.sqlite3_column_count(FCommand.FStmt);

          for (i = 0; i <= ColumnCount - 1; i ++) { 
            // Fields are created through GetFieldDescType so a derived record set can supply its
            // own description class.
            field = (object)(GetFieldDescType().CreateInstance() as TFieldDesc) as TCRFieldDesc;
            DescribeFieldDesc(field, i);
            FFields.Add(field);
          } /* for */

        } /* try */
        finally
        {
          if (ReasonCursorState == TCursorState.csInactive)
            InternalUnPrepare();
        } /* try */
    }

    /// <summary>
    /// Any state past prepared drops back to prepared before the base close; a statement not kept
    /// prepared is then unprepared.
    /// </summary>
    protected internal override void InternalClose () {
      if (FCommand.GetCursorState() > TCursorState.csPrepared)
        FCommand.SetCursorState(TCursorState.csPrepared);

      base.InternalClose();
      if (!Prepared)
        InternalUnPrepare();
    }


    /// <summary>
    /// Fetches one block when the cursor is executed or fetching; inactive or fully fetched cursors
    /// return false, as does a fetch DoBeforeFetch reports handled. The result is true whenever
    /// InternalFetch ran, even at the end; a failure sets FEOF and rethrows, and DoAfterFetch runs
    /// either way.
    /// </summary>
    protected internal override bool Fetch ([DefaultParameterValue(false)] bool FetchBack) {
        bool Result = false;
        TCommandType InternalCommandType = TCommandType.ctUnknown;
        switch (FCommand.GetCursorState())
        {
          case TCursorState.csInactive:
          case TCursorState.csFetched:
            break;

          default:
            bool Handled;
            DoBeforeFetch(out Handled);
            if (Handled)
              return Result;
            try
            {
              try
              {
                InternalFetch();
                Result = true;
              } /* try */
              catch (Exception E)
              {
                Borland.Delphi.Units.System.LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                FEOF = true;
                throw;
              } /* catch */
            } /* try */
            finally
            {
              DoAfterFetch();
            } /* try */
            break;
        } /* case */
        // After the last row a statement not kept prepared is unprepared at once, with CommandType
        // saved because InternalUnPrepare resets it to ctUnknown.
        if (FCommand.GetCursorState() == TCursorState.csFetched && !Prepared)
        {
          /* if the last fetch is incomplete, InternalClose will free query */
          InternalCommandType = CommandType;
          InternalUnPrepare();
          CommandType = InternalCommandType;
        } /* if */
      return Result;
    }

    /// <summary>
    /// Rows are fetched on demand, 25 per block.
    /// </summary>
    public TSQLiteRecordSet () {
      FFetchAll = false;
      FFetchRows = 25;
    } /* TSQLiteRecordSet */

    static TSQLiteRecordSet () {
      // Runs LiteClassesUni's static constructor first, so its static state exists before any
      // record set uses it.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
    } /* TSQLiteRecordSet */

    #region Addon. finalization

    /// <summary>
    /// Disposed_ makes repeated calls do nothing, so Close runs once.
    /// </summary>
    public override void Dispose () {
      if (!Disposed_) {
        Close();
        base.Dispose();
        Disposed_ = true;
      }
    }

    #endregion Addon. finalization

    public override bool SetProp (int Prop, [In] [Variant] object Value) {
      bool Result = true;
      // Code 1003 sets dump mode; other codes go to the base class, whose result is returned.
      if (Prop == 1003)
        FDumpData = Convert.ToBoolean(Value);
      else
        Result = base.SetProp(Prop, Value);
      return Result;
    }

    public override bool GetProp (int Prop, [Variant] out object Value) {
      bool Result = true;
      // Code 23 returns FRecordCount directly; other codes go to the base class.
      if (Prop == 23)
        Value = FRecordCount;
      else
        Result = base.GetProp(Prop, out Value);
      return Result;
    }

    /// <summary>
    /// Executes the statement, preparing it only for this call when not already prepared, and
    /// reports the outcome through AfterExecute exactly once, with true or false, after clearing
    /// FLockAfterExecute.
    /// </summary>
    public override void ExecCommand () {
      FCommand.InitFormatSettings();
      FCommand.FLockAfterExecute = true;
      try
      {
        bool NeedPrepare = !Prepared;
        if (NeedPrepare)
          InternalPrepare();
        try
        {
          base.ExecCommand();
          if (CommandType == TCommandType.ctCursor)
          {
            // The execute step already produced the first result: SQLITE_DONE means no rows, so
            // the cursor is marked fetched and Fetch does nothing; otherwise a row is pending for
            // InternalFetch to read first.
            if (FCommand.FExecResult == 101) /* SQLITE_DONE */
              FCommand.SetCursorState(TCursorState.csFetched);
            else
              FCommand.SetCursorState(TCursorState.csExecuted);
          } /* if */
        } /* try */
        catch (Exception E)
        {
          Borland.Delphi.Units.System.LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
          // A failure undoes the temporary prepare before the outer handler reports it.
          if (NeedPrepare)
            InternalUnPrepare();
          throw;
        } /* catch */
        // A plain statement prepared here is unprepared at once; a cursor stays prepared until its
        // rows are fetched or it is closed.
        if (CommandType != TCommandType.ctCursor)
        {
          if (NeedPrepare)
            InternalUnPrepare();
        } /* if */
      } /* try */
      catch (Exception E)
      {
        // Failures from InternalPrepare and the inner block both land here, and AfterExecute still
        // gets false.
        Borland.Delphi.Units.System.LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
        FCommand.FLockAfterExecute = false;
        if (FCommand.AfterExecute != null)
          FCommand.AfterExecute(FCommand, false);
        throw;
      } /* catch */
      FCommand.FLockAfterExecute = false;
      if (FCommand.AfterExecute != null)
        FCommand.AfterExecute(FCommand, true);
    }

    public override bool IsFullReopen () {
      return false;
    }

    /// <summary>
    /// Resets the cursor to prepared, discards buffered rows and reinitialises data, notifies
    /// FOnDataChanged, then opens again through InternalOpen(true).
    /// </summary>
    public override void Reopen () {
      if (FCommand.GetCursorState() > TCursorState.csPrepared)
        FCommand.SetCursorState(TCursorState.csPrepared);
      FreeData();
      InitData();
      if (FOnDataChanged != null)
        FOnDataChanged();
      InternalOpen(true);
    }

    /// <summary>
    /// All remaining rows are fetched first so the base class can move to the true last record.
    /// </summary>
    public override void SetToEnd () {
      FetchAll();
      base.SetToEnd();
    }

    /// <summary>
    /// Splits NAME(len) or NAME(len, scale) into its parts using the first opening and first
    /// closing parenthesis; a missing or non-integer part comes back as -1, so DECIMAL(10, x) gives
    /// length 10 and scale -1.
    /// </summary>
    private static void ParseSqlTypeLength (ref DeclaredTypeInfo TypeEntry, ref string SQLTypeName, ref int SQLTypeLen, ref int SQLTypeScale) {  
        SQLTypeLen = -1;
        SQLTypeScale = -1;
        int lPos = Borland.Delphi.Units.System.Pos("(", SQLTypeName);
        int rPos = Borland.Delphi.Units.System.Pos(")", SQLTypeName);
        if (lPos > 0 && rPos > 0) {
            string strLen = SysUtils.Trim(Borland.Delphi.Units.System.Copy(SQLTypeName, lPos + 1, rPos - lPos - 1));
            // In DescribeFieldDesc's call this target and SQLTypeName are the same string, so
            // SQLTypeName is shortened too; strLen was taken before.
            TypeEntry.DataTypeName = Borland.Delphi.Units.System.Copy(SQLTypeName, 1, lPos - 1);
            lPos = Borland.Delphi.Units.System.Pos(",", strLen);
            if (lPos > 0) {
                SQLTypeLen = SysUtils.StrToIntDef(SysUtils.Trim(Borland.Delphi.Units.System.Copy(strLen, 1, lPos - 1)), -1);
                SQLTypeScale = SysUtils.StrToIntDef(SysUtils.Trim(Borland.Delphi.Units.System.Copy(strLen, lPos + 1, (strLen == null ? 0 : strLen.Length) - lPos)), -1);
            } /* if */
            else
                SQLTypeLen = SysUtils.StrToIntDef(SysUtils.Trim(strLen), -1);
        } /* if */
    }

    /// <summary>
    /// Zeroes the pointer slot of each field of type 13, 14, 19, 20, 23, 26 or 30 in all FFetchRows
    /// records of the block, skipping fields with a parent and calculated fields.
    /// </summary>
    private static unsafe void ClearComplexFieldPointers (TSQLiteRecordSet Self, PBlockHeader pHBlock) {
      if (Self.HasComplexFields) {
        TFieldDesc FieldDesc;
        int FieldCounter;
        int i;
        int RecSize = Self.RecordSize + sizeof(TItemHeader);
        for (i = 0; i <= (Self.FFetchRows - 1); i ++) {
          // Record i begins after the block header, i strides of RecordSize plus an item header,
          // and its own item header; record 2 begins two strides past record 0.
          IntPtr pRecord = CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + i * RecSize + sizeof(TItemHeader));
          for (FieldCounter = 0; FieldCounter <= (Self.FieldCount - 1); FieldCounter ++) {
            FieldDesc = Self.Fields[FieldCounter];
            if ((!FieldDesc.HasParent() && FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated))
              switch (FieldDesc.DataType)
              {
                case 13:
                case 14:
                case 19:
                case 20:
                case 23:
                case 26:
                case 30:
                  Marshal.WriteIntPtr(pRecord, FieldDesc.Offset, IntPtr.Zero);
                  break;
              } /* case */
          } /* for */
        } /* for */
      } /* if */
    }

    /// <summary>
    /// Calls FreeComplexFields on all FFetchRows records of a block InternalFetch is about to
    /// reuse.
    /// </summary>
    private static unsafe void FreeBlockComplexFields (TSQLiteRecordSet Self, PBlockHeader pHBlock) {
      if (Self.HasComplexFields) {
        int i;
        int RecSize = Self.RecordSize + sizeof(TItemHeader);
        for (i = 0; i <= (Self.FFetchRows - 1); i ++) {
          Self.FreeComplexFields(CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + i * RecSize + sizeof(TItemHeader)), true);
        } /* for */
      } /* if */
    }

    /// <summary>
    /// Copies the first Len bytes of Str.Data; callers keep Len within the data and write any
    /// terminator themselves.
    /// </summary>
    private static void CopyAnsiToBuffer (AnsiString Str, IntPtr Buf, int Len) {
      System.Runtime.InteropServices.Marshal.Copy(Str.Data, 0, Buf, Len);
    }

    /// <summary>
    /// Encodes the first Len characters as UTF-16 and copies the 2*Len bytes to Buf without a
    /// terminator; Len must not exceed the string's length.
    /// </summary>
    private static void CopyUnicodeToBuffer (string Str, IntPtr Buf, int Len) {
        byte[] Arr;
        int ByteLen = Len << 1;
        Arr = new byte[ByteLen < 0 ? 0 : ByteLen];
        System.Text.Encoding.Unicode.GetBytes(Str, 0, Len, Arr, 0);
        System.Runtime.InteropServices.Marshal.Copy(Arr, 0, Buf, Len << 1);
    }

    /// <summary>
    /// Same UTF-16 copy as CopyUnicodeToBuffer, used for dump text.
    /// </summary>
    private static void CopyDumpTextToBuffer (string Str, IntPtr Buf, int Len) {
        byte[] Arr;
        int ByteLen = Len << 1;
        Arr = new byte[ByteLen < 0 ? 0 : ByteLen];
        System.Text.Encoding.Unicode.GetBytes(Str, 0, Len, Arr, 0);
        System.Runtime.InteropServices.Marshal.Copy(Arr, 0, Buf, Len << 1);
    }

  } /* TSQLiteRecordSet */

} /* Devart.SQLiteDac */
