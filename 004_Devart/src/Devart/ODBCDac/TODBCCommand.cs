/*
 * Runs SQL through an ODBC driver for one connection: Prepare allocates a statement handle and
 * prepares the text in which ParseSQL has turned each ':name' marker into '?', then Execute binds
 * the parameter values and runs it. The cursor state ties these together: leaving the fetch states
 * closes the driver cursor, and going back to inactive frees the handle together with every
 * unmanaged parameter buffer. When Execute has to prepare the statement itself, it unprepares it
 * again afterwards, unless FRecordSetExec keeps the cursor open for fetching. The remaining
 * methods map the record set's data types to ODBC C and SQL types for binding, and ODBC column
 * types back to data types for reading, including long values read piece by piece.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
    /// <summary>
    /// ODBC statement: owns the statement handle of the connection, prepares and executes the
    /// SQL (':name' parameters are sent as '?' markers, bound in order), and maps ODBC SQL types
    /// to the record set's data types and back.
    /// </summary>
    public partial class TODBCCommand
    {
        /// <summary>
        /// Hides the base field so the ODBC connection's members, such as its CLI and database
        /// handle, can be reached; SetConnection keeps both fields set.
        /// </summary>
        protected internal new TODBCConnection FConnection;
        /// <summary>
        /// IntPtr.Zero means no statement is allocated; AllocStmt and FreeStmt test this.
        /// </summary>
        protected internal IntPtr FStmt;
        /// <summary>
        /// Query timeout passed to the statement when it is allocated; 0 or less leaves the
        /// driver's default.
        /// </summary>
        protected internal int FCommandTimeout;
        /// <summary>
        /// When true, Execute leaves the cursor open and the statement prepared so rows can be
        /// fetched afterwards.
        /// </summary>
        protected internal bool FRecordSetExec;
        /// <summary>
        /// Unmanaged memory given to the driver by SQLBindParameter. The driver reads it only at
        /// SQLExecute, so it must live until then; FreeParamBuffers releases it on the next bind or
        /// when the statement is freed.
        /// </summary>
        private readonly List<IntPtr> FParamBuffers = new List<IntPtr>();

        public TODBCCommand()
        {
        }

        public TODBCCliAPI Cli()
        {
            return FConnection.Cli;
        }

        public override void SetConnection(TCRConnection Value)
        {
            base.SetConnection(Value);
            // The 'as' cast leaves FConnection null when the value is not a TODBCConnection.
            FConnection = Value as TODBCConnection;
        }

        protected internal void Check(short ErrorCode)
        {
            // Only codes that IsODBCError treats as errors reach ProcessError with the statement
            // handle; other return codes pass without comment.
            if (ODBCCallUni.IsODBCError(ErrorCode))
                FConnection.ProcessError(ODBCConsts.SQL_HANDLE_STMT, FStmt, ErrorCode, Component);
        }

        protected internal virtual void InitParser()
        {
        }

        protected internal void AllocStmt()
        {
            // Calling this again is harmless: an existing handle is kept.
            if (FStmt != IntPtr.Zero)
                return;
            // The result is checked through the connection because FStmt holds no handle yet to
            // report a statement error on.
            FConnection.Check(Cli().SQLAllocHandle(ODBCConsts.SQL_HANDLE_STMT, FConnection.FSQLHDbc, ref FStmt));
            if (FCommandTimeout > 0)
                Check(Cli().SQLSetStmtAttrInt(FStmt, ODBCConsts.SQL_ATTR_QUERY_TIMEOUT, FCommandTimeout, 0));
        }

        protected internal void FreeStmt()
        {
            // Runs before the handle test, so buffers are released even when no statement is
            // allocated.
            FreeParamBuffers();
            if (FStmt == IntPtr.Zero)
                return;
            Cli().SQLFreeHandle(ODBCConsts.SQL_HANDLE_STMT, FStmt);
            // Reset so that AllocStmt makes a new handle and SetCursorState skips SQLCloseCursor.
            FStmt = IntPtr.Zero;
        }

        /// <summary>The SQL as the driver gets it: each ':name' outside quotes and comments becomes '?'.</summary>
        protected internal string GetODBCSQL()
        {
            // With no parameters the text is sent unchanged, so any ':name' in it reaches the
            // driver as written.
            if (FParams == null || FParams.Count == 0)
                return FSQL;
            return ParseSQL(FSQL, null, true, "");
        }

        /// <summary>
        /// Replaces the ':name' (or ':"name"') markers by '?'. When Params is given it receives one
        /// parameter per marker, in order (a name used twice is one parameter bound twice).
        /// </summary>
        public override string ParseSQL(string SQL, TParamDescs Params, bool ReplaceAll, string RenamePrefix)
        {
            StringBuilder Result = new StringBuilder(SQL.Length);
            // Rebuilt from scratch on each call, so the list matches the markers of this SQL only.
            if (Params != null)
                Params.Clear();
            int i = 0;
            while (i < SQL.Length)
            {
                char C = SQL[i];
                if (C == '\'' || C == '"')
                {
                    // A quoted string or quoted identifier is copied as is. With no closing quote,
                    // j becomes the last index and the rest of the text is copied.
                    int j = SQL.IndexOf(C, i + 1);
                    j = j < 0 ? SQL.Length - 1 : j;
                    Result.Append(SQL, i, j - i + 1);
                    i = j + 1;
                }
                else if (C == '-' && i + 1 < SQL.Length && SQL[i + 1] == '-')
                {
                    // A '--' comment runs to the newline, which is copied too; with no newline it
                    // runs to the end of the text.
                    int j = SQL.IndexOf('\n', i);
                    j = j < 0 ? SQL.Length - 1 : j;
                    Result.Append(SQL, i, j - i + 1);
                    i = j + 1;
                }
                else if (C == ':' && i + 1 < SQL.Length && SQL[i + 1] == ':')
                {
                    // A doubled colon, such as a '::' cast, is kept and both characters are
                    // skipped, so the second colon never starts a marker.
                    Result.Append("::");
                    i += 2;
                }
                else if (C == ':' && i + 1 < SQL.Length && (char.IsLetterOrDigit(SQL[i + 1]) || SQL[i + 1] == '_' || SQL[i + 1] == '"'))
                {
                    int j = i + 1;
                    if (SQL[j] == '"')
                        j = SQL.IndexOf('"', j + 1) < 0 ? SQL.Length : SQL.IndexOf('"', j + 1) + 1;
                    else
                        while (j < SQL.Length && (char.IsLetterOrDigit(SQL[j]) || SQL[j] == '_' || SQL[j] == '.'))
                            j++;
                    if (Params != null)
                    {
                        TParamDesc Param = GetParamDescType().CreateInstance() as TParamDesc;
                        // The name lies between the colon and j, with quotes trimmed: ':"a b"'
                        // gives 'a b', ':id.x' gives 'id.x'.
                        Param.SetName(SQL.Substring(i + 1, j - i - 1).Trim('"'));
                        Params.Add(Param);
                    }
                    Result.Append('?');
                    i = j;
                }
                else
                {
                    Result.Append(C);
                    i++;
                }
            }
            return Result.ToString();
        }

        public override void Prepare()
        {
            // A statement that is already prepared or open is left as it is.
            if (GetCursorState() != TCursorState.csInactive)
                return;
            AllocStmt();
            try
            {
                string SQL = GetODBCSQL();
                Check(Cli().SQLPrepare(FStmt, SQL, SQL.Length));
            }
            catch
            {
                // On failure the handle is freed and the state stays inactive, so a later Prepare
                // starts over.
                FreeStmt();
                throw;
            }
            SetCursorState(TCursorState.csPrepared);
        }

        public override void Unprepare()
        {
            if (GetCursorState() == TCursorState.csInactive)
                return;
            // The state changes before the handle is freed, so SetCursorState can still close an
            // open cursor on a valid FStmt.
            SetCursorState(TCursorState.csInactive);
            FreeStmt();
        }

        public override bool GetPrepared()
        {
            return GetCursorState() != TCursorState.csInactive;
        }

        /// <summary>Leaving the fetch states closes the driver's cursor; going inactive frees the statement.</summary>
        public override void SetCursorState(TCursorState Value)
        {
            // Relies on the enum order: states above csPrepared are fetch states. Going from such
            // a state to csPrepared or csInactive closes the cursor.
            if (FStmt != IntPtr.Zero && FCursorState > TCursorState.csPrepared && Value <= TCursorState.csPrepared)
                Cli().SQLCloseCursor(FStmt);
            base.SetCursorState(Value);
        }

        public override void Execute(int Iters = 1)
        {
            // Records whether this call did the preparing, so that only then is the statement
            // unprepared again.
            bool NeedPrepare = !GetPrepared();
            if (NeedPrepare)
                Prepare();
            try
            {
                BindParams();
                short RetCode = Cli().SQLExecute(FStmt);
                // SQL_NO_DATA, which a searched UPDATE or DELETE returns when it touches no rows,
                // is not treated as an error.
                if (RetCode != ODBCConsts.SQL_NO_DATA)
                    Check(RetCode);
                // Reset first so a failed SQLRowCount does not leave the count of an earlier run.
                FRowsAffected = 0;
                Check(Cli().SQLRowCount(FStmt, ref FRowsAffected));
                if (!FRecordSetExec)
                {
                    // A plain command reads no rows: its cursor (if any) is closed at once.
                    Cli().SQLCloseCursor(FStmt);
                    if (FAfterExecute != null)
                        FAfterExecute.Invoke(this, true);
                }
            }
            catch
            {
                // AfterExecute is told of the failure only for plain commands, matching the
                // success path.
                if (!FRecordSetExec && FAfterExecute != null)
                    FAfterExecute.Invoke(this, false);
                if (NeedPrepare)
                    Unprepare();
                throw;
            }
            // A record-set execution keeps the statement prepared and its cursor open for the
            // fetch that follows.
            if (NeedPrepare && !FRecordSetExec)
                Unprepare();
        }

        private void FreeParamBuffers()
        {
            foreach (IntPtr P in FParamBuffers)
                Marshal.FreeHGlobal(P);
            FParamBuffers.Clear();
        }

        private IntPtr NewParamBuffer(int Size)
        {
            // At least 8 bytes, so an empty string or byte array still gets a valid buffer: Size 0
            // allocates 8.
            IntPtr P = Marshal.AllocHGlobal(Math.Max(Size, 8));
            FParamBuffers.Add(P);
            return P;
        }

        /// <summary>
        /// Binds each parameter as input, by its data type (the type of its value when none is
        /// set): numbers as 64-bit integers or doubles, dates as timestamps, bytes as binary,
        /// anything else as text.
        /// </summary>
        protected internal virtual void BindParams()
        {
            // Buffers from the previous binding are released here, so only the current values are
            // held.
            FreeParamBuffers();
            if (FParams == null)
                return;
            for (int i = 0; i < FParams.Count; i++)
            {
                // Null when the parameter is not an ODBC parameter; then milliseconds are sent and
                // SetSpecificParamPrec is skipped.
                TODBCParamDesc Param = FParams[i] as TODBCParamDesc;
                TParamDesc P = FParams[i];
                object Value = P.GetValue();
                // Length or indicator cell for this parameter; it is pointer-sized because ODBC
                // uses SQLLEN here.
                IntPtr Ind = NewParamBuffer(IntPtr.Size);
                ushort DataType = P.GetDataType();
                if (DataType == MemData.dtUnknown && Value != null && !(Value is DBNull))
                    DataType = DataTypeOfValue(Value);
                // A NULL value is bound with no data buffer, only the SQL_NULL_DATA indicator. The
                // SQL type comes from the data type, or is SQL_VARCHAR (12) when none is known.
                if (Value == null || Value is DBNull || P.GetNull())
                {
                    Marshal.WriteIntPtr(Ind, (IntPtr)ODBCConsts.SQL_NULL_DATA);
                    Check(Cli().SQLBindParameter(FStmt, (ushort)(i + 1), ODBCConsts.SQL_PARAM_INPUT, 1 /*SQL_C_CHAR*/,
                        DataType == MemData.dtUnknown ? (short)12 : GetSQLDataType(DataType, P.GetSubDataType()), 1, 0, IntPtr.Zero, 0, Ind));
                    continue;
                }
                short CType, SQLType;
                int Size;
                IntPtr Buf;
                int Prec = 0, Scale = 0;
                switch (DataType)
                {
                    case MemData.dtSmallint: case MemData.dtInteger: case MemData.dtWord: case MemData.dtLargeint: case MemData.dtBoolean:
                        // Every integer type and Boolean goes through a 64-bit buffer;
                        // Convert.ToInt64(true) gives 1, sent as SQL_BIT by GetSQLDataType.
                        CType = -25 /*SQL_C_SBIGINT*/;
                        SQLType = GetSQLDataType(DataType, P.GetSubDataType());
                        Size = 8;
                        Buf = NewParamBuffer(Size);
                        Marshal.WriteInt64(Buf, Convert.ToInt64(Value));
                        break;
                    case MemData.dtFloat: case MemData.dtCurrency:
                        CType = 8 /*SQL_C_DOUBLE*/;
                        SQLType = 8 /*SQL_DOUBLE*/;
                        Size = 8;
                        Buf = NewParamBuffer(Size);
                        // The double's bit pattern is written as an Int64, since Marshal has no
                        // WriteDouble.
                        Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
                        break;
                    case MemData.dtDate: case MemData.dtTime: case MemData.dtDateTime: case MemData.dtSQLTimeStamp:
                        // Values that are not DateTime are parsed from their text.
                        DateTime D = Value is DateTime ? (DateTime)Value : Convert.ToDateTime(Value.ToString());
                        TSQLTimeStampStruct TS = default(TSQLTimeStampStruct);
                        TS.Year = (short)D.Year; TS.Month = (ushort)D.Month; TS.Day = (ushort)D.Day;
                        TS.Hour = (ushort)D.Hour; TS.Minute = (ushort)D.Minute; TS.Second = (ushort)D.Second;
                        bool MSec = Param == null || Param.FEnableMSec;
                        // ODBC counts the fraction in nanoseconds: 250 ms becomes 250,000,000.
                        TS.Fraction = MSec ? (uint)(D.Millisecond * 1000000) : 0;
                        CType = 93 /*SQL_C_TYPE_TIMESTAMP*/;
                        SQLType = 93 /*SQL_TYPE_TIMESTAMP*/;
                        Size = Marshal.SizeOf(typeof(TSQLTimeStampStruct));
                        Buf = NewParamBuffer(Size);
                        Marshal.StructureToPtr(TS, Buf, false);
                        // 23 is the length of 'yyyy-mm-dd hh:mm:ss.fff' and 19 is the length
                        // without the fraction; the scale is the number of fraction digits.
                        Prec = MSec ? 23 : 19; Scale = MSec ? 3 : 0;
                        break;
                    case MemData.dtBytes: case MemData.dtVarBytes: case MemData.dtExtVarBytes: case MemData.dtBlob:
                        // Non-byte values are sent as their text in UTF-8.
                        byte[] Bytes = Value as byte[] ?? Encoding.UTF8.GetBytes(Value.ToString());
                        CType = -2 /*SQL_C_BINARY*/;
                        // Blobs go as SQL_LONGVARBINARY and other byte types as SQL_VARBINARY.
                        SQLType = DataType == MemData.dtBlob ? (short)-4 : (short)-3;
                        Size = Bytes.Length;
                        Buf = NewParamBuffer(Size);
                        Marshal.Copy(Bytes, 0, Buf, Bytes.Length);
                        break;
                    default:
                        // Floating and decimal values use the invariant culture, so 1.5 is sent as
                        // '1.5' in any locale.
                        string S = Value is double || Value is decimal || Value is float
                            ? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) : Value.ToString();
                        CType = -8 /*SQL_C_WCHAR*/;
                        SQLType = DataType == MemData.dtUnknown ? (short)-9 : GetSQLDataType(DataType, P.GetSubDataType());
                        // Size is in bytes of UTF-16: 'abc' gives Size 6, a buffer of 8 with two
                        // zero terminator bytes at offset 6, and Prec 3.
                        Size = S.Length * 2;
                        Buf = NewParamBuffer(Size + 2);
                        Marshal.Copy(S.ToCharArray(), 0, Buf, S.Length);
                        Marshal.WriteInt16(Buf, Size, 0);
                        Prec = Math.Max(S.Length, 1);
                        break;
                }
                // The indicator holds the data length in bytes, not counting the terminator.
                Marshal.WriteIntPtr(Ind, (IntPtr)Size);
                if (Prec == 0)
                    Prec = Size;
                if (Param != null)
                    SetSpecificParamPrec(Param, ref Prec, ref Scale);
                // ODBC numbers parameters from 1, hence i + 1.
                Check(Cli().SQLBindParameter(FStmt, (ushort)(i + 1), ODBCConsts.SQL_PARAM_INPUT, CType, SQLType, (uint)Prec, (short)Scale, Buf, Size, Ind));
            }
        }

        private static ushort DataTypeOfValue(object Value)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.Boolean: return MemData.dtBoolean;
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: return MemData.dtInteger;
                // UInt32 goes to Largeint because its range exceeds a 32-bit signed integer.
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return MemData.dtLargeint;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return MemData.dtFloat;
                case TypeCode.DateTime: return MemData.dtDateTime;
                case TypeCode.String: return MemData.dtWideString;
                // Other types give dtUnknown, which BindParams sends as wide text through
                // ToString.
                default: return Value is byte[] ? MemData.dtVarBytes : MemData.dtUnknown;
            }
        }

        protected internal virtual void SetSpecificParamPrec(TODBCParamDesc Param, ref int Prec, ref int Scale)
        {
        }

        /// <summary>C type the driver converts a column of this data type to.</summary>
        protected internal virtual short GetCDataType(ushort DataType, ushort SubDataType)
        {
            switch (DataType)
            {
                case MemData.dtString: case MemData.dtExtString: case MemData.dtMemo:
                // BCD, FMTBCD and GUID columns are fetched as character text.
                case MemData.dtBCD: case MemData.dtFMTBCD: case MemData.dtGuid:
                    return 1 /*SQL_C_CHAR*/;
                case MemData.dtWideString: case MemData.dtExtWideString: case MemData.dtWideMemo:
                    return -8 /*SQL_C_WCHAR*/;
                // Boolean is read as a signed short.
                case MemData.dtSmallint: case MemData.dtBoolean: return -15 /*SQL_C_SSHORT*/;
                case MemData.dtWord: return -17 /*SQL_C_USHORT*/;
                case MemData.dtInteger: return -16 /*SQL_C_SLONG*/;
                case MemData.dtLargeint: return -25 /*SQL_C_SBIGINT*/;
                case MemData.dtFloat: case MemData.dtCurrency: return 8 /*SQL_C_DOUBLE*/;
                case MemData.dtDate: return 91 /*SQL_C_TYPE_DATE*/;
                case MemData.dtTime: return 92 /*SQL_C_TYPE_TIME*/;
                case MemData.dtDateTime: case MemData.dtSQLTimeStamp: return 93 /*SQL_C_TYPE_TIMESTAMP*/;
                default: return -2 /*SQL_C_BINARY*/;
            }
        }

        /// <summary>SQL type a parameter of this data type is sent as.</summary>
        protected internal virtual short GetSQLDataType(ushort DataType, ushort SubDataType)
        {
            switch (DataType)
            {
                case MemData.dtString: case MemData.dtExtString: return 12 /*SQL_VARCHAR*/;
                case MemData.dtWideString: case MemData.dtExtWideString: return -9 /*SQL_WVARCHAR*/;
                case MemData.dtMemo: return -1 /*SQL_LONGVARCHAR*/;
                case MemData.dtWideMemo: return -10 /*SQL_WLONGVARCHAR*/;
                // Word is sent as SQL_SMALLINT too.
                case MemData.dtSmallint: case MemData.dtWord: return 5 /*SQL_SMALLINT*/;
                case MemData.dtInteger: return 4 /*SQL_INTEGER*/;
                case MemData.dtLargeint: return -5 /*SQL_BIGINT*/;
                case MemData.dtBoolean: return -7 /*SQL_BIT*/;
                case MemData.dtFloat: case MemData.dtCurrency: return 8 /*SQL_DOUBLE*/;
                case MemData.dtBCD: case MemData.dtFMTBCD: return 3 /*SQL_DECIMAL*/;
                case MemData.dtDate: return 91 /*SQL_TYPE_DATE*/;
                case MemData.dtTime: return 92 /*SQL_TYPE_TIME*/;
                case MemData.dtDateTime: case MemData.dtSQLTimeStamp: return 93 /*SQL_TYPE_TIMESTAMP*/;
                case MemData.dtGuid: return -11 /*SQL_GUID*/;
                case MemData.dtBytes: return -2 /*SQL_BINARY*/;
                case MemData.dtBlob: return -4 /*SQL_LONGVARBINARY*/;
                // Types not listed here, dtVarBytes among them, are sent as SQL_VARBINARY.
                default: return -3 /*SQL_VARBINARY*/;
            }
        }

        /// <summary>
        /// Data type, length and scale of a result column from its ODBC SQL type and size. Long or
        /// unsized character and binary columns (Length 0) are read piece by piece (ReadBlob).
        /// </summary>
        protected internal virtual void DetectDataType(short SQLType, uint Size, short SQLScale, ref ushort DataType, ref ushort SubDataType,
            ref int Length, ref int Scale, ref bool Fixed, bool LongStrings, bool FlatBuffers, bool FieldsAsString)
        {
            SubDataType = 0;
            Length = 0;
            Scale = 0;
            Fixed = false;
            // Example: VARCHAR(300) is long (dtMemo, Length 0) unless LongStrings is set; with it,
            // any size up to 65535 stays a string of that length.
            bool Long = Size == 0 || Size > 65535 || (!LongStrings && Size > 255);
            switch (SQLType)
            {
                case 1: case 12:
                    DataType = Long ? MemData.dtMemo : MemData.dtString;
                    Length = Long ? 0 : (int)Size;
                    // Only SQL_CHAR and SQL_WCHAR columns are fixed-length.
                    Fixed = SQLType == 1;
                    return;
                case -8: case -9:
                    DataType = Long ? MemData.dtWideMemo : MemData.dtWideString;
                    Length = Long ? 0 : (int)Size;
                    Fixed = SQLType == -8;
                    return;
                case -1: DataType = MemData.dtMemo; return;
                case -10: DataType = MemData.dtWideMemo; return;
                case -2: case -3:
                    // Binary columns ignore LongStrings: only size 0 or more than 65535 makes them
                    // blobs.
                    DataType = Size == 0 || Size > 65535 ? MemData.dtBlob : (SQLType == -2 ? MemData.dtBytes : MemData.dtVarBytes);
                    Length = DataType == MemData.dtBlob ? 0 : (int)Size;
                    return;
                case -4: DataType = MemData.dtBlob; return;
                // 38 characters holds a GUID in '{8-4-4-4-12}' form: 32 hex digits, 4 dashes and 2
                // braces.
                case -11: DataType = MemData.dtGuid; Length = 38; return;
            }
            // Reached only for types outside the character, binary and GUID cases above, which map
            // the same way in either mode.
            if (FieldsAsString)
            {
                DataType = MemData.dtString;
                // Room for the value's text: NUMERIC(10) gets 40, a size of 50 gets 52.
                Length = Math.Max((int)Size + 2, 40);
                return;
            }
            switch (SQLType)
            {
                case 5: case -6: DataType = MemData.dtSmallint; break;
                case 4: DataType = MemData.dtInteger; break;
                case -5: DataType = MemData.dtLargeint; break;
                case 6: case 7: case 8: DataType = MemData.dtFloat; break;
                case -7: DataType = MemData.dtBoolean; break;
                case 2: case 3:
                    Length = (int)Size;
                    Scale = SQLScale;
                    // Whole numbers of up to 9 digits fit in a 32-bit integer and up to 18 digits
                    // in a 64-bit one. NUMERIC(12,2) becomes dtBCD when only BCD is enabled, and
                    // NUMERIC(20,2) becomes dtFloat unless FMTBCD is enabled.
                    if (SQLScale == 0 && Size <= 9)
                        DataType = MemData.dtInteger;
                    else if (SQLScale == 0 && Size <= 18)
                        DataType = MemData.dtLargeint;
                    else if (FEnableFMTBCD)
                        DataType = MemData.dtFMTBCD;
                    else if (FEnableBCD && Size <= 18 && SQLScale <= 4)
                        DataType = MemData.dtBCD;
                    else
                        DataType = MemData.dtFloat;
                    break;
                // Both the ODBC 2 codes (9, 10, 11) and the ODBC 3 codes (91, 92, 93) for date,
                // time and timestamp are accepted.
                case 9: case 91: DataType = MemData.dtDate; break;
                case 10: case 92: DataType = MemData.dtTime; break;
                case 11: case 93: DataType = MemData.dtDateTime; break;
                default:
                    DataType = MemData.dtString;
                    // Unknown types are read as text of at least 255 characters.
                    Length = Math.Max((int)Size, 255);
                    break;
            }
        }

        /// <summary>
        /// Reads an unbound long column of the current row with SQLGetData, a piece at a time
        /// through SharedPiece, into Blob. False when the value is NULL.
        /// </summary>
        protected internal virtual bool ReadBlob(TBlob Blob, ushort FieldNo, ushort DataType, ref PPieceHeader SharedPiece)
        {
            short CType = GetCDataType(DataType, 0);
            // The driver ends character pieces with a terminator (2 bytes for wide text, 1 for
            // narrow), which takes room in a full buffer but is not data.
            int Terminator = CType == -8 ? 2 : (CType == 1 ? 1 : 0);
            // The data area starts right after the piece header; the header's Size gives its
            // capacity.
            IntPtr Buf = CRFunctions.PtrOffset((IntPtr)SharedPiece, Marshal.SizeOf(typeof(TPieceHeader)));
            int BufSize = SharedPiece.Size;
            // Cleared first, so a read that ends in NULL leaves the blob empty.
            Blob.Clear();
            while (true)
            {
                int Ind = 0;
                short RetCode = Cli().SQLGetData(FStmt, FieldNo, CType, Buf, BufSize, ref Ind);
                // SQL_NO_DATA means every piece has been read.
                if (RetCode == ODBCConsts.SQL_NO_DATA)
                    break;
                Check(RetCode);
                if (Ind == ODBCConsts.SQL_NULL_DATA)
                    return false;
                // SQL_NO_TOTAL (-4) or a length beyond the buffer: the buffer is full.
                int Count = (Ind < 0 || Ind > BufSize - Terminator) ? BufSize - Terminator : Ind;
                Blob.Write(Blob.Size, (uint)Count, Buf);
                // SQL_SUCCESS marks the last piece; SQL_SUCCESS_WITH_INFO means the data was cut
                // short and more pieces follow.
                if (RetCode == ODBCConsts.SQL_SUCCESS)
                    break;
            }
            return true;
        }
    }
}
