/*
 * Runs SQL commands against a PostgreSQL server. ParseSQL and CreateProcCall turn named parameters
 * into numbered $n markers and record each marker's position in FPlaceHolders. Prepare picks the
 * connection to use, splits the parameters into input and output lists, and either prepares the
 * statement on the server or, on the simple protocol, only marks the cursor prepared.
 * InternalExecute then sends either the whole text with the values spliced in or a bind request
 * answered by CallbackBindParamValue, and reads any output parameters from the returned row. All
 * of this works on the statement handle of FCursorRef (the command's own FCursor or an attached
 * cursor) over FUsedConnection (the main connection or its fetch connection), so Prepare must
 * precede execution and Unprepare undoes both choices.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using Devart.PgDac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Runtime = Borland.Delphi.Units.System;

namespace Devart.PgDac
{
    [TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLCommand : TCRCommand
    {
        /// <summary>
        /// Forwards straight to the base property. MakeSPParam passes it to DetectDataType when it
        /// maps a procedure argument's OID to a parameter type.
        /// </summary>
        protected internal bool EnableBCD
        {
            get
            {
                bool _EnableBCD_ = base.EnableBCD;
                return _EnableBCD_;
            }
            set
            {
                base.EnableBCD = value;
            }
        }

        /// <summary>
        /// Forwards straight to the base property. Like EnableBCD, it is only passed on to
        /// DetectDataType in MakeSPParam.
        /// </summary>
        protected internal bool EnableFMTBCD
        {
            get
            {
                bool _EnableFMTBCD_ = base.EnableFMTBCD;
                return _EnableFMTBCD_;
            }
            set
            {
                base.EnableFMTBCD = value;
            }
        }

        /// <summary>
        /// The connection given through SetConnection. It owns the optional fetch connection, which
        /// GetUsedConnection may choose instead.
        /// </summary>
        internal TPgSQLConnection FConnection;

        /// <summary>
        /// The connection that statements really run on: FConnection or its FFetchConnection.
        /// Prepare sets it from GetUsedConnection. Unprepare, or a failed server prepare, points it
        /// back at FConnection and releases the fetch connection.
        /// </summary>
        internal TPgSQLConnection FUsedConnection;

        /// <summary>
        /// The record set this command serves, or null for a standalone execution. Whether it
        /// exists and its flags decide the protocol, the connection, whether the portal is closed
        /// after execution and whether FAfterExecute fires.
        /// </summary>
        internal TPgSQLRecordSet FRecordSet;

        /// <summary>
        /// Set through SetProp 1013 and handed to the protocol's SetTimeout right before each
        /// execution in InternalExecute.
        /// </summary>
        internal int FCommandTimeout;

        /// <summary>
        /// Set through SetProp 1010. It is only passed to DetectDataType in MakeSPParam.
        /// </summary>
        internal bool FOIDAsInt;

        /// <summary>
        /// When set, GetFormatCode asks for every result column in text format, even on the
        /// extended protocol.
        /// </summary>
        internal bool FFieldsAsText;

        /// <summary>
        /// Set through SetProp 1027. When true, Prepare sends the OIDs of the declared input
        /// parameter types with the prepare request instead of null.
        /// </summary>
        internal bool FUseParamTypes;

        /// <summary>
        /// A growable array: only the first FPlaceHoldersCount entries are valid. Position and
        /// EndPosition are 1-based character indexes into the final SQL text, and EndPosition is
        /// one past the last character of the $n marker.
        /// </summary>
        internal TParamPlaceHolder[] FPlaceHolders;

        /// <summary>
        /// The number of valid entries in FPlaceHolders. ClearPlaceHolders resets only this count,
        /// so the array is reused.
        /// </summary>
        internal int FPlaceHoldersCount;

        /// <summary>
        /// The command's own cursor, created in the constructor and freed in Dispose. An attached
        /// cursor is never freed here.
        /// </summary>
        internal TPgCursor FCursor;

        /// <summary>
        /// The cursor whose statement handle and state every operation uses. It equals FCursor
        /// unless SetCursor attached another one, and NativeCursor compares the two.
        /// </summary>
        internal TPgCursor FCursorRef;

        /// <summary>
        /// The next cursor-typed output parameter that GetNextCursor will return. GetFirstCursor
        /// and GetNextCursor maintain it.
        /// </summary>
        internal TPgCursor FNextCursorRef;

        /// <summary>
        /// Set by SetCursor when the attached cursor was not yet prepared. It lets Unprepare clean
        /// up a non-native cursor that this command prepared itself.
        /// </summary>
        internal bool FNativePreparation;

        /// <summary>
        /// Set to stSelect or stUnknown by ParseSQL and to stSelect by CreateProcCall.
        /// GetParsedStmtType replaces it with stCursor for an attached cursor.
        /// </summary>
        internal TParsedStmtType FParsedStmtType;

        /// <summary>
        /// Set through SetProp 1009. It forces UseSimpleProtocol to return true.
        /// </summary>
        internal bool FForceSimpleProtocol;

        /// <summary>
        /// Read from the protocol after each successful execution and returned by GetProp 49.
        /// </summary>
        internal long FLastInsertOID;

        /// <summary>
        /// The number of parameters that supply a value: pdUnknown, pdInput and pdInputOutput.
        /// SplitParams counts them, and DescribeParams checks them against the server's count.
        /// </summary>
        internal int FInParamsCount;

        /// <summary>
        /// The input parameters in declaration order. Index i is the value bound for the i-th
        /// marker. SplitParams rebuilds it only on the extended protocol, and ResetParams empties
        /// it.
        /// </summary>
        internal TPgSQLParamDesc[] FInParamRefs;

        /// <summary>
        /// The number of pdOutput, pdInputOutput and pdResult parameters, counted by SplitParams.
        /// OutParamsReturn reads it to decide whether to read output values.
        /// </summary>
        internal int FOutParamsCount;

        /// <summary>
        /// DescribeFields calls this with IsField true and DescribeParams with IsField false, after
        /// each OID has been mapped to an internal type. The result becomes the item's FormatCode.
        /// </summary>
        internal int GetFormatCode(ushort DataType, int TypeModifier, int Scale, bool IsField)
        {
            int Result;
            // Text format (0) is used for every value on the simple protocol and for fields when
            // FFieldsAsText is set; otherwise binary (1) is used except for the types listed
            // below. The string types (1, 20, 25, 26) are among them: a string is read as text,
            // and an interval or a geometric value held as a string has a binary form that is not
            // (25 is type 1 under UseUnicode: arrays, enums and the rest read as text).
            if (IsField && FFieldsAsText || UseSimpleProtocol())
            {
                Result = 0;
            }
            else if (DataType < 2 || DataType == 20 || DataType == 25 || DataType == 26 || DataType == 29 || DataType >= 100 && DataType <= 102)
            {
                Result = 0;
            }
            else if (DataType == 15)
            {
                // Composite values are binary only when the connection enables composites. For
                // example, DataType 15 with FEnableComposites false gives 0.
                Result = FUsedConnection.FEnableComposites ? 1 : 0;
            }
            else if (DataType == 112)
            {
                // Intervals go binary unless the connection reads them as strings.
                Result = !FUsedConnection.FIntervalAsString ? 1 : 0;
            }
            else if (DataType >= 115 && DataType <= 120)
            {
                // The range 115 to 120 is exchanged in binary only when the connection enables
                // geometric types.
                Result = FUsedConnection.FEnableGeometrics ? 1 : 0;
            }
            else
            {
                // Every type not matched above is exchanged in binary form.
                Result = 1;
            }

            return Result;
        }

        /// <summary>
        /// True when the simple protocol is forced, the connection speaks protocol version pv20, or
        /// a record set holds its cursor across commits while fetching on demand. A null connection
        /// or a null record set does not by itself choose the simple protocol. The answer can
        /// change between Prepare and execution, which InternalExecute detects and handles by
        /// preparing again.
        /// </summary>
        internal bool UseSimpleProtocol()
        {
            int B;
            if (!FForceSimpleProtocol && (FUsedConnection == null || FUsedConnection.FProtocolVersion != TProtocolVersion.pv20) && (FRecordSet == null || !FRecordSet.FCursorWithHold || FRecordSet.IsFetchAll))
            {
                B = 0;
            }
            else
            {
                B = 1;
            }

            bool R = B != 0;
            return R;
        }

        /// <summary>
        /// Sends a SELECT to the separate fetch connection only when a record set fetches on demand
        /// without a hold cursor and the main connection is outside a transaction. Otherwise the
        /// main connection is used. GetParsedStmtType reports stCursor for an attached cursor, so
        /// ref cursors always stay on the main connection.
        /// </summary>
        internal TPgSQLConnection GetUsedConnection()
        {
            TPgSQLConnection Result;
            if (GetParsedStmtType() == TParsedStmtType.stSelect && FRecordSet != null && !FRecordSet.IsFetchAll && !FRecordSet.FCursorWithHold && !FConnection.GetInTransaction())
            {
                // The fetch connection must be ready before FFetchConnection is read on the next
                // line.
                FConnection.PrepareFetchConnection();
                Result = FConnection.FFetchConnection;
            }
            else
            {
                Result = FConnection;
            }

            return Result;
        }

        /// <summary>
        /// Raises the "connection not defined" resource message when no connection has been chosen.
        /// It runs before code that dereferences FUsedConnection.
        /// </summary>
        internal void CheckConnection()
        {
            if (FUsedConnection == null)
            {
                string s = Runtime.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined");
                throw new Exception(s);
            }
        }

        /// <summary>
        /// For an attached ref cursor, the text sent is the cursor's name after NormalizeName, not
        /// FSQL. Otherwise FSQL is returned, the $n-numbered text built by ParseSQL or
        /// CreateProcCall.
        /// </summary>
        internal string GetFinalSQL()
        {
            string Result;
            if (!NativeCursor() && FCursorRef is TPgRefCursor)
            {
                Result = PgClassesUni.PgSQLInfo.NormalizeName((FCursorRef as TPgRefCursor).CursorName, true, false);
            }
            else
            {
                Result = FSQL;
            }

            return Result;
        }

        /// <summary>
        /// Adds one parameter described by a pg_proc mode letter and a type OID. InitProcParams
        /// calls it for the result and for each argument.
        /// </summary>
        internal void MakeSPParam([In] string Name, [In] int Oid, [In] char Direction)
        {
            TParamDesc Param = AddParam();
            Param.SetName(Name);
            // The mode letters i, o, b and r map to input, output, input-output and result. Any
            // other letter fails the assertion.
            switch (Direction)
            {
                case 'i':
                    Param.SetParamType(TParamDirection.pdInput);
                    break;
                case 'o':
                    Param.SetParamType(TParamDirection.pdOutput);
                    break;
                case 'b':
                    Param.SetParamType(TParamDirection.pdInputOutput);
                    break;
                case 'r':
                    Param.SetParamType(TParamDirection.pdResult);
                    break;
                default:
                    Runtime.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 5628);
                    break;
            }

            ushort DataType = default(ushort);
            ushort SubDataType = default(ushort);
            int Scale = default(int);
            int TypeLength = default(int);
            // A type modifier of -1 is passed because the catalog only supplies the bare OID. Only
            // DataType and SubDataType from DetectDataType are kept on the parameter.
            FUsedConnection.FTypes.DecodeTypeLength(Oid, -1, ref Scale, ref TypeLength);
            int ObjTypeInfo = default(int);
            bool ArrayType = default(bool);
            TObjectType ObjType = default(TObjectType);
            FUsedConnection.FTypes.DetectDataType(Oid, null, ref DataType, ref SubDataType, ref Scale, ref TypeLength, ref ObjTypeInfo, ref ArrayType, ref ObjType, true, true, FOIDAsInt, EnableBCD, EnableFMTBCD, false, true, false);
            Param.SetDataType(DataType);
            Param.SetSubDataType(SubDataType);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal in the catalog
        /// query, for example a'b becomes a''b. Null comes back as null.
        /// </summary>
        private static string EscapeSQLString(string Value)
        {
            if (Value == null)
            {
                return null;
            }

            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the catalog row for one overload of a function through a temporary record set on
        /// the used connection, and fills ParamsInfo with the return type, the set flag, argument
        /// OIDs, modes, names and schema. The query text is assembled in this command's SQL
        /// property before being handed to the record set.
        /// </summary>
        internal void GetProcParamsInfo([In] string Schema, [In] string Name, int Overload, ref TProcParamsInfo ParamsInfo)
        {
            int i;
            int n;
            object Param;
            string s;
            IntPtr Buf;
            string[] ParamOIDs = null;
            TPgSQLRecordSet TableInfo = new TPgSQLRecordSet();
            try
            {
                TableInfo.SetProp(1010, (object)VariantHelper.op_Implicit(true));
                TableInfo.SetConnection(FUsedConnection);
                TableInfo.SetProp(1010, (object)VariantHelper.op_Implicit(true));
                // Only servers at 8.0 or above have proallargtypes, proargmodes and proargnames.
                // Older ones get null columns so the field numbers read below stay the same.
                if (TableInfo.FCommand.FConnection.VersionIsEqualOrHigher(8, 0))
                {
                    SQL = "SELECT p.prorettype, p.proretset, p.proargtypes, p.proallargtypes, p.proargmodes, p.proargnames, n.nspname ";
                }
                else
                {
                    SQL = "SELECT p.prorettype, p.proretset, p.proargtypes, null as proallargtypes, null as proargmodes, null as proargnames, n.nspname ";
                }

                // Single-schema lookup: exact schema and name. Overload is 1-based, so OFFSET
                // Overload-1 LIMIT 1 picks it; for example Overload 2 gives OFFSET 1.
                if (!FUsedConnection.FMultipleSchema)
                {
                    string format = SQL + "FROM pg_proc p   INNER JOIN pg_namespace n ON n.oid = p.pronamespace " + "WHERE n.nspname = '%s' AND p.proname = '%s' " + "OFFSET %d LIMIT 1";
                    object[] Args = new object[3];
                    Args[0] = EscapeSQLString(Schema);
                    Args[1] = EscapeSQLString(Name);
                    Args[2] = (object)(Overload - 1);
                    SQL = CRFunctions._Format(format, Args);
                }
                else
                {
                    // Multi-schema lookup: the connection's schema list fills the IN list, and its
                    // second form fills the CASE ordering, so the schemas are ranked before OFFSET
                    // picks the overload.
                    string format = SQL + "FROM pg_proc p   INNER JOIN pg_namespace n ON n.oid = p.pronamespace " + "WHERE n.nspname in (%s) AND p.proname = '%s' " + "ORDER BY CASE n.nspname %s END " + "OFFSET %d LIMIT 1";
                    object[] Args = new object[4];
                    Args[0] = FUsedConnection.GetSchemaNamesForSQL(0);
                    Args[1] = EscapeSQLString(Name);
                    Args[2] = FUsedConnection.GetSchemaNamesForSQL(1);
                    Args[3] = (object)(Overload - 1);
                    SQL = CRFunctions._Format(format, Args);
                }

                TableInfo.SetSQL(SQL);
                ((TCRRecordSet)TableInfo).Open();
                TableInfo.AllocRecBuf(out Buf);
                try
                {
                    ((TCRRecordSet)TableInfo).GetNextRecord(Buf);
                    // No row means no function by that name, or fewer overloads than requested.
                    // The error message is formatted with Name.
                    if (TableInfo.Eof)
                    {
                        string s2 = Runtime.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SStoredProcNotFound");
                        object[] args = new object[1];
                        args[0] = Name;
                        throw ExceptionHelper.CreateFmt(Runtime.GetClassRef(typeof(Exception).TypeHandle), s2, args);
                    }

                    // Field numbers follow the select list from 1: prorettype, proretset,
                    // proargtypes, proallargtypes, proargmodes, proargnames, nspname.
                    TableInfo.GetFieldAsVariant(1, Buf, out Param);
                    ParamsInfo.RetTypeOID = VariantHelper.op_Implicit(Param);
                    TableInfo.GetFieldAsVariant(2, Buf, out Param);
                    ParamsInfo.IsReturnSet = VariantHelper.op_Implicit(Param);
                    // proallargtypes, which also lists output arguments, takes priority. Its array
                    // text such as {10,11} loses the first and last characters through Copy from 2
                    // with length Len-2, and is then split on commas.
                    if (!TableInfo.GetNull(4, Buf))
                    {
                        TableInfo.GetFieldAsVariant(4, Buf, out Param);
                        s = VariantHelper.op_Implicit(Param);
                        s = Runtime.Copy(s, 2, (s != null ? s.Length : 0) - 2);
                        ParamOIDs = SplitByDelimiter(s, ',');
                    }
                    else
                    {
                        // Fallback to proargtypes, which holds input types only, separated by
                        // spaces, for example 10 11. An empty value gives an empty array and so
                        // zero arguments.
                        TableInfo.GetFieldAsVariant(3, Buf, out Param);
                        s = VariantHelper.op_Implicit(Param);
                        ParamOIDs = SplitByDelimiter(s, ' ');
                    }

                    n = ParamOIDs != null ? ParamOIDs.Length : 0;
                    Array.Resize(ref ParamsInfo.TypeOIDs, n);
                    for (i = 0; i < n; i++)
                    {
                        ParamsInfo.TypeOIDs[i] = SysUtils.StrToInt(ParamOIDs[i]);
                    }

                    // Modes stay unset when the column is null. InitProcParams then treats every
                    // argument as input.
                    if (!TableInfo.GetNull(5, Buf))
                    {
                        TableInfo.GetFieldAsVariant(5, Buf, out Param);
                        s = VariantHelper.op_Implicit(Param);
                        s = Runtime.Copy(s, 2, (s != null ? s.Length : 0) - 2);
                        ParamsInfo.Modes = SplitByDelimiter(s, ',');
                    }

                    // proargnames is preferred. Otherwise each argument gets a positional name p1,
                    // p2 and so on, one per type OID.
                    if (!TableInfo.GetNull(6, Buf))
                    {
                        TableInfo.GetFieldAsVariant(6, Buf, out Param);
                        s = VariantHelper.op_Implicit(Param);
                        s = Runtime.Copy(s, 2, (s != null ? s.Length : 0) - 2);
                        ParamsInfo.Names = SplitByDelimiter(s, ',');
                    }
                    else
                    {
                        n = ParamOIDs != null ? ParamOIDs.Length : 0;
                        Array.Resize(ref ParamsInfo.Names, n);
                        for (i = 0; i < n; i++)
                        {
                            ParamsInfo.Names[i] = "p" + SysUtils.IntToStr(i + 1);
                        }
                    }

                    // The schema the function was actually found in. In a multi-schema lookup it
                    // can differ from any schema the caller named.
                    if (!TableInfo.GetNull(7, Buf))
                    {
                        TableInfo.GetFieldAsVariant(7, Buf, out Param);
                        s = VariantHelper.op_Implicit(Param);
                        ParamsInfo.Schema = s;
                    }
                }
                finally
                {
                    // The record buffer is freed before the record set in the outer finally, so
                    // both are released even when the lookup raises.
                    TableInfo.FreeRecBuf(Buf);
                }
            }
            finally
            {
                TableInfo.Free();
            }
        }

        /// <summary>
        /// A reference comparison. It is false only while SetCursor has attached a cursor other
        /// than the command's own.
        /// </summary>
        internal bool NativeCursor()
        {
            bool Result = object.Equals((object)FCursor, (object)FCursorRef);
            return Result;
        }

        /// <summary>
        /// True only when the statement is prepared on the native cursor and returns rows, and
        /// additionally either there are output parameters, the function is void, there is no
        /// record set, or the record set describes on execute. For example, a SELECT run without a
        /// record set and without output parameters still returns true, so InternalExecute reads
        /// its first row, but nothing is assigned.
        /// </summary>
        internal bool OutParamsReturn()
        {
            CheckConnection();
            bool Result = false;
            if (GetPrepared())
            {
                int B;
                if (!NativeCursor() || !FUsedConnection.FProtocol.RowsReturn(FCursorRef.FStmtHandle) || (FOutParamsCount <= 0 && !FUsedConnection.FProtocol.IsVoidFunc(FCursorRef.FStmtHandle) && FRecordSet != null && !FRecordSet.FDescribeExecute))
                {
                    B = 0;
                }
                else
                {
                    B = 1;
                }

                Result = B != 0;
            }

            return Result;
        }

        /// <summary>
        /// True when the statement returns rows that are not used up as output values. With a
        /// record set that describes on execute, rows are reported even when OutParamsReturn is
        /// true.
        /// </summary>
        internal bool RowsReturn()
        {
            CheckConnection();
            bool Result = false;
            if (GetPrepared())
            {
                int B;
                if (!FUsedConnection.FProtocol.RowsReturn(FCursorRef.FStmtHandle) || ((FRecordSet == null || !FRecordSet.FDescribeExecute) && OutParamsReturn()))
                {
                    B = 0;
                }
                else
                {
                    B = 1;
                }

                Result = B != 0;
            }

            return Result;
        }

        /// <summary>
        /// An attached cursor is always reported as stCursor, whatever ParseSQL found. This keeps
        /// ref cursors on the main connection in GetUsedConnection.
        /// </summary>
        internal TParsedStmtType GetParsedStmtType()
        {
            TParsedStmtType Result;
            if (!NativeCursor())
            {
                Result = TParsedStmtType.stCursor;
            }
            else
            {
                Result = FParsedStmtType;
            }

            return Result;
        }

        /// <summary>
        /// Produces the text to send, encoded as UTF-8 under UseUnicode and as ANSI otherwise. Only
        /// on the simple protocol, with the native cursor and at least one marker, are the
        /// parameter values spliced in place of the $n markers.
        /// </summary>
        protected internal AnsiString GetFinalSQLWithParamValues()
        {
            TPgSQLParamDesc ParamDesc;
            int j;
            int i;
            StringBuilder ResultBuf;
            AnsiString Result;
            string s = GetFinalSQL();
            if (UseSimpleProtocol() && NativeCursor() && FPlaceHoldersCount > 0)
            {
                // Starts at four times the text length to leave room for the literals.
                ResultBuf = new StringBuilder((s?.Length ?? 0) << 2);
                try
                {
                    i = 1;
                    string Part;
                    AnsiString S;
                    int PP;
                    int limit = FPlaceHoldersCount - 1;
                    j = 0;
                    if (limit >= j)
                    {
                        limit = limit + 1;
                        do
                        {
                            // Text from i up to the marker is copied, the value is appended, and i
                            // jumps to EndPosition. For example, "SELECT $1, $2" has markers at
                            // 8..10 and 12..14; the copies are "SELECT " and ", ", and the tail
                            // copy from 14 is empty.
                            PP = FPlaceHolders[j].Position;
                            ParamDesc = FPlaceHolders[j].ParamRef;
                            // A marker without a ParamRef came from ParseSQL with ReplaceAll and a
                            // name not in the list. It takes the parameter at the same position,
                            // which is only meaningful when markers and inputs match one to one.
                            if (ParamDesc == null)
                            {
                                if (FPlaceHoldersCount != FInParamsCount)
                                {
                                    Runtime.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 6242);
                                }

                                ParamDesc = Params[j] as TPgSQLParamDesc;
                            }

                            // Each text fragment is encoded the same way as the whole text is in
                            // the non-splicing branches, so both paths produce the same encoding.
                            Part = Runtime.Copy(s, i, PP - i);
                            if (FUsedConnection.FUseUnicode)
                            {
                                S = CRFunctions.Utf8Encode(Part);
                            }
                            else
                            {
                                S.Data = Runtime.ToAnsiText(Part);
                            }

                            ResultBuf.Append(Runtime.FromAnsiText(S.Data));
                            // A null value, or a type 32 parameter (whose object is a
                            // TPgRefCursor, as ReadOutParams shows), is written as the literal
                            // null.
                            if (ParamDesc.GetNull() || ParamDesc.GetDataType() == 32)
                            {
                                ResultBuf.Append("null");
                            }
                            else
                            {
                                // The value is converted to a text literal for its own data type.
                                // The connection's Unicode setting and whether the server is at
                                // 9.0 or above are passed to the converter.
                                ResultBuf.Append(Runtime.FromAnsiText(TPgTextConverter.ValueToText(TPgTextConverter.TextValueKind.Instance, ParamDesc.Value, ParamDesc.GetDataType(), ParamDesc.GetSubDataType(), FUsedConnection.FUseUnicode, true, false, FUsedConnection.VersionIsEqualOrHigher(9, 0)).Data));
                            }

                            i = FPlaceHolders[j].EndPosition;
                            j = j + 1;
                        }
                        while (j != limit);
                    }

                    // The rest of the text after the last marker is appended, up to the end.
                    Part = Runtime.Copy(s, i, int.MaxValue);
                    if (FUsedConnection.FUseUnicode)
                    {
                        S = CRFunctions.Utf8Encode(Part);
                    }
                    else
                    {
                        S.Data = Runtime.ToAnsiText(Part);
                    }

                    ResultBuf.Append(Runtime.FromAnsiText(S.Data));
                    Result.Data = Runtime.ToAnsiText(ResultBuf.ToString());
                }
                finally
                {
                    TObjectHelper.Free(ResultBuf);
                }
            }
            else if (FUsedConnection.FUseUnicode)
            {
                Result = CRFunctions.Utf8Encode(s);
            }
            else
            {
                Result.Data = Runtime.ToAnsiText(s);
            }

            return Result;
        }

        /// <summary>
        /// Called by the protocol during BindExecutePreparedStmt, once per input value. ParamNo is
        /// a 0-based index into FInParamRefs, which SplitParams fills on the extended protocol.
        /// ItemDesc is the server's description of that parameter from DescribeParams.
        /// </summary>
        protected internal void CallbackBindParamValue(TPgSQLNet Dest, int ParamNo, [In] TPgSQLItemDesc ItemDesc)
        {
            int ScaleOnConnection = default(int);
            int TypeLengthOnConnection = default(int);
            int ObjTypeInfoOnConnection = default(int);
            bool IsArrayOnConnection = default(bool);
            TObjectType ObjTypeOnConnection = default(TObjectType);
            ushort TypeOnConnection = default(ushort);
            ushort SubTypeOnConnection = default(ushort);
            TPgSQLParamDesc ParamDesc = FInParamRefs[ParamNo];
            if (ParamDesc == null)
            {
                Runtime.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 6290);
            }

            // A null value is written with data type 0 and no object type. No type lookup is
            // needed for it.
            if (ParamDesc.GetNull())
            {
                TPgBinaryConverter.WriteValue(TPgBinaryConverter.BinaryConverterFactory.Instance, (object) Variants.Null(), Dest, 0, 0, null, FUsedConnection);
            }
            else
            {
                // The value is converted to the type the server reported for this parameter, not
                // to the type declared on the parameter.
                FUsedConnection.FTypes.DecodeTypeLength(ItemDesc.TypeOid, ItemDesc.TypeModifier, ref ScaleOnConnection, ref TypeLengthOnConnection);
                FUsedConnection.FTypes.DetectDataType(ItemDesc.TypeOid, null, ref TypeOnConnection, ref SubTypeOnConnection, ref ScaleOnConnection, ref TypeLengthOnConnection, ref ObjTypeInfoOnConnection, ref IsArrayOnConnection, ref ObjTypeOnConnection, true, true, true, false, false, false, true, false);
                TPgBinaryConverter.WriteValue(TPgBinaryConverter.BinaryConverterFactory.Instance, ParamDesc.Value, Dest, TypeOnConnection, SubTypeOnConnection, ObjTypeOnConnection, FUsedConnection);
            }
        }

        /// <summary>
        /// Clears the flag first, so a failing PrepareStmt leaves it false. The flag is set to true
        /// only on the extended protocol. InternalExecute reads it to tell a server-side prepared
        /// statement from a simple-protocol one.
        /// </summary>
        protected internal void PerformPrepare([In] AnsiString SQL, TParsedStmtType ParsedSQLType, [In] int[] ParamTypes)
        {
            FCursorRef.FStmtHandle.Prepared = false;
            FUsedConnection.FProtocol.PrepareStmt(FCursorRef.FStmtHandle, SQL, ParsedSQLType, ParamTypes);
            if (!UseSimpleProtocol())
            {
                FCursorRef.FStmtHandle.Prepared = true;
            }
        }

        /// <summary>
        /// The flag is cleared even when the connection has no protocol object. In that case
        /// nothing is sent to the server.
        /// </summary>
        protected internal void PerformUnprepare()
        {
            FCursorRef.FStmtHandle.Prepared = false;
            if (FUsedConnection.FProtocol != null)
            {
                FUsedConnection.FProtocol.UnPrepareStmt(FCursorRef.FStmtHandle);
            }
        }

        /// <summary>
        /// Binds every input value through CallbackBindParamValue and executes in one protocol
        /// call.
        /// </summary>
        protected internal void PerformBindExecute()
        {
            FUsedConnection.FProtocol.BindExecutePreparedStmt(FCursorRef.FStmtHandle, new TBindParamProc(CallbackBindParamValue));
        }

        /// <summary>
        /// Acts only when the cursor has gone past csPrepared. It closes the statement's result
        /// portal and steps back to csPrepared, so the statement can run again without a new
        /// prepare.
        /// </summary>
        protected internal void PerformClosePortal()
        {
            if (GetCursorState() > TCursorState.csPrepared)
            {
                if (FUsedConnection.FProtocol != null)
                {
                    FUsedConnection.FProtocol.CloseStmt(FCursorRef.FStmtHandle);
                }
                SetCursorState(TCursorState.csPrepared);
            }
        }

        /// <summary>
        /// Runs one execution. It prepares for just this call if needed and undoes that in the
        /// finally block.
        /// </summary>
        protected internal void InternalExecute()
        {
            TPgSQLParamDesc ParamDesc;
            int j;
            int i;
            TPgSQLLargeObject TempLob;
            bool TempPrepared = !GetPrepared();
            if (TempPrepared)
            {
                Prepare();
            }
            else
            {
                // Prepares again when the protocol choice changed since Prepare: a simple-protocol
                // preparation now needs the extended protocol, or a server-side statement exists
                // but the simple protocol is now required.
                if (!FCursorRef.FStmtHandle.Prepared && !UseSimpleProtocol())
                {
                    Unprepare();
                    Prepare();
                }

                if (FCursorRef.FStmtHandle.Prepared && UseSimpleProtocol())
                {
                    Unprepare();
                    Prepare();
                }
            }

            // Saved so a failed execution can restore the cursor state it started with.
            TCursorState OrigState = GetCursorState();
            try
            {
                i = FParams.Count - 1;
                j = 0;
                if (i >= j)
                {
                    i = i + 1;
                    do
                    {
                        ParamDesc = FParams[j] as TPgSQLParamDesc;
                        ushort DataTypeCurrent = ParamDesc.GetDataType();
                        // Large objects of type 108 that are cached locally are written to the
                        // server first, with the used connection assigned to them.
                        if (DataTypeCurrent == 108)
                        {
                            TempLob = (TPgSQLLargeObject) ParamDesc.GetObject();
                            if (TempLob.Cached)
                            {
                                TempLob.Connection = FUsedConnection;
                                TempLob.WriteBlob();
                            }
                        }

                        j = j + 1;
                    }
                    while (j != i);
                }

                // Applied right before the statement is sent, so a change to FCommandTimeout takes
                // effect on the next execution.
                FUsedConnection.FProtocol.SetTimeout(FCommandTimeout);
                // The simple protocol sends the full text with literal values. The extended
                // protocol binds values to the prepared statement.
                if (UseSimpleProtocol())
                {
                    FUsedConnection.FProtocol.ExecuteStmt(FCursorRef.FStmtHandle, GetFinalSQLWithParamValues(), GetParsedStmtType());
                }
                else
                {
                    PerformBindExecute();
                }

                // Must be set before OutParamsReturn, which requires a prepared or later state,
                // and before PerformClosePortal, which acts only past csPrepared.
                SetCursorState(TCursorState.csExecuted);
                if (OutParamsReturn())
                {
                    ReadOutParams();
                }

                // With no record set, nothing will fetch from the portal, so it is closed now.
                if (FRecordSet == null)
                {
                    PerformClosePortal();
                }

                // Both counters are read from the same handle after the rows and output values
                // have been handled.
                FLastInsertOID = FUsedConnection.FProtocol.LastInsertOID(FCursorRef.FStmtHandle);
                FRowsAffected = FUsedConnection.FProtocol.RowsAffected(FCursorRef.FStmtHandle);
            }
            catch (Exception X)
            {
                Runtime.LastError = X;
                // Restores the cursor state from before the attempt and zeroes the row count, so a
                // failed run does not look executed.
                SetCursorState(OrigState);
                FRowsAffected = 0;
                // A server error goes to the connection's ProcessInternalException. If that
                // returns without raising, the error counts as handled and control moves on to the
                // finally block. Any other exception is rethrown.
                if (X is EPgError)
                {
                    FUsedConnection.ProcessInternalException(X as EPgError, Component);
                }
                else
                {
                    throw;
                }

                Runtime.LastError = null;
            }
            finally
            {
                // Unprepares only when this call did the preparing. A statement prepared
                // beforehand stays prepared.
                if (TempPrepared)
                {
                    Unprepare();
                }
            }
        }

        /// <summary>
        /// Asks the protocol for the result column descriptors and sets each one's format code from
        /// its mapped internal type, with IsField true, so FFieldsAsText applies.
        /// </summary>
        protected internal void DescribeFields()
        {
            int i;
            ushort DataType;
            TPgSQLItemDesc[] FieldDescs = default(TPgSQLItemDesc[]);
            FUsedConnection.FProtocol.DescribeFields(FCursorRef.FStmtHandle, ref FieldDescs);
            int limit = (FieldDescs != null ? FieldDescs.Length : 0) - 1;
            i = 0;
            TObjectType ObjType = default(TObjectType);
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    DataType = FUsedConnection.FTypes.GetInternalType(FieldDescs[i].TypeOid, ref ObjType);
                    FieldDescs[i].FormatCode = (short) GetFormatCode(DataType, FieldDescs[i].TypeModifier, 0, true);
                    i = i + 1;
                }
                while (i != limit);
            }
        }

        /// <summary>
        /// Does nothing for an attached cursor. Otherwise it fetches the server's parameter
        /// descriptors and sets their format codes.
        /// </summary>
        protected internal void DescribeParams()
        {
            int i;
            ushort DataType;
            TPgSQLItemDesc[] ParamsDescs = default(TPgSQLItemDesc[]);
            if (!NativeCursor())
            {
                return;
            }

            FUsedConnection.FProtocol.DescribeParams(FCursorRef.FStmtHandle, ref ParamsDescs);
            // The server's marker count must equal FInParamsCount. For example, text with $1 and
            // $2 but only one input parameter raises the invalid-params message.
            if ((ParamsDescs != null ? ParamsDescs.Length : 0) != FInParamsCount)
            {
                string s = Runtime.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SInvalidParams");
                throw new Exception(s);
            }

            int limit = (ParamsDescs != null ? ParamsDescs.Length : 0) - 1;
            i = 0;
            TObjectType ObjType = default(TObjectType);
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    DataType = FUsedConnection.FTypes.GetInternalType(ParamsDescs[i].TypeOid, ref ObjType);
                    ParamsDescs[i].FormatCode = (short) GetFormatCode(DataType, ParamsDescs[i].TypeModifier, 0, false);
                    i = i + 1;
                }
                while (i != limit);
            }
        }

        /// <summary>
        /// Reads output values from the first row of the statement just executed. A temporary
        /// record set attaches this command's FCursor and opens it.
        /// </summary>
        protected internal void ReadOutParams()
        {
            TPgSQLRecordSet TempRecordSet = new TPgSQLRecordSet();
            try
            {
                TempRecordSet.SetProp(21, (object)VariantHelper.op_Implicit((sbyte) 1));
                TempRecordSet.SetProp(27, (object)VariantHelper.op_Implicit(false));
                TempRecordSet.SetProp(1010, (object)VariantHelper.op_Implicit(true));
                TempRecordSet.SetProp(1014, (object)VariantHelper.op_Implicit(true));
                // The row is read in the format the statement ran with: text on the simple protocol.
                TempRecordSet.SetProp(1009, (object)VariantHelper.op_Implicit(UseSimpleProtocol()));
                TempRecordSet.SetConnection(FUsedConnection);
                // The temporary record set's command shares FCursor, which already holds the
                // executed statement, instead of running anything new.
                TempRecordSet.GetCommand().SetCursor(FCursor);
                ((TCRRecordSet) TempRecordSet).Open();
                TFieldDesc TempRecordSetFields;
                int Index;
                TPgSQLParamDesc theParamDesc;
                int i;
                IntPtr Buf;
                TempRecordSet.AllocRecBuf(out Buf);
                try
                {
                    ((TCRRecordSet) TempRecordSet).GetNextRecord(Buf);
                    // No row means no output values. The parameters keep their current values.
                    if (TempRecordSet.Eof)
                    {
                        Runtime.LastError = null;
                        return;
                    }

                    Index = 0;
                    object Variant;
                    TSharedObject TempObject;
                    ushort TypeOnServer;
                    ushort ParamDataType;
                    int limit = FParams.Count - 1;
                    i = 0;
                    if (limit >= i)
                    {
                        limit = limit + 1;
                        do
                        {
                            theParamDesc = FParams[i] as TPgSQLParamDesc;
                            TParamDirection Dir = theParamDesc.GetParamType();
                            // Output, input-output and result parameters take the next top-level
                            // fields in order. Input parameters use no field.
                            if (Dir == TParamDirection.pdOutput || Dir == TParamDirection.pdInputOutput || Dir == TParamDirection.pdResult)
                            {
                                // When the fields run out, the remaining output parameters keep
                                // their values.
                                if (Index >= TempRecordSet.FieldCount)
                                {
                                    break;
                                }

                                // Skips child fields, those with a ParentField. For example,
                                // fields [row, row.a, row.b, x] give the first output parameter
                                // row and the second x.
                                do
                                {
                                    TempRecordSetFields = TempRecordSet.Fields[Index];
                                    Index = Index + 1;
                                }
                                while (TempRecordSetFields.ParentField != null);

                                // Each field's type must correspond to the parameter's declared
                                // type. Otherwise the error names the parameter.
                                if (!PgClassesUni.CheckTypeCorrespondence(theParamDesc.GetDataType(), TempRecordSetFields.DataType))
                                {
                                    string s2 = Runtime.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SInvalidOutParamDataType");
                                    object[] Args = new object[1];
                                    Args[0] = theParamDesc.GetName();
                                    throw ExceptionHelper.CreateFmt(Runtime.GetClassRef(typeof(Exception).TypeHandle), s2, Args);
                                }

                                // A null field sets the parameter null and leaves its value or
                                // object untouched.
                                if (TempRecordSet.GetNull((ushort)TempRecordSetFields.ActualFieldNo, Buf))
                                {
                                    theParamDesc.SetNull(true);
                                }
                                else
                                {
                                    theParamDesc.SetNull(false);
                                    TypeOnServer = TempRecordSetFields.DataType;
                                    // Complex fields are read as shared objects and copied into
                                    // the parameter's own object or value. Types 20 and 26 are
                                    // excluded and read as a plain variant below.
                                    if ((Runtime.GetClassType(TempRecordSet) as TPgSQLRecordSet.PgSQLRecordSetClass).IsComplexFieldType(TypeOnServer) && TypeOnServer != 20 && TypeOnServer != 26)
                                    {
                                        TempObject = TempRecordSet.InternalGetObject((ushort)TempRecordSetFields.ActualFieldNo, Buf);
                                        switch (TypeOnServer)
                                        {
                                            case 13:
                                            case 14:
                                            case 30:
                                                // A blob-like column goes into a string value when
                                                // the parameter is type 1 (ANSI), 25 (wide) or a memo
                                                // (14, 30: its value is held as text, it has no blob),
                                                // and into a byte array value otherwise (a blob
                                                // parameter holds its bytes, it has no blob either).
                                                if (theParamDesc.GetDataType() == 1)
                                                {
                                                    theParamDesc.Value = (object)VariantHelper.op_Implicit((TempObject as TBlob).AsAnsiString);
                                                }
                                                else if (theParamDesc.GetDataType() == 25 || theParamDesc.GetDataType() == 14 || theParamDesc.GetDataType() == 30)
                                                {
                                                    theParamDesc.Value = (object)VariantHelper.op_Implicit((TempObject as TBlob).AsWideString);
                                                }
                                                else
                                                {
                                                    theParamDesc.Value = (object)(TempObject as TBlob).AsBytes;
                                                }

                                                break;
                                            // The row type is copied before Assign, so the
                                            // parameter's row takes on the field's structure.
                                            case 15:
                                                (theParamDesc.GetObject() as TPgRow).RowType = (TempObject as TPgRow).RowType;
                                                (theParamDesc.GetObject() as TPgRow).Assign(TempObject as TPgRow);
                                                break;
                                            case 109:
                                            case 110:
                                            case 111:
                                            case 113:
                                                (theParamDesc.GetObject() as TCustomPgTimeStamp).Assign(TempObject as TCustomPgTimeStamp);
                                                break;
                                            case 112:
                                                (theParamDesc.GetObject() as TPgInterval).Assign(TempObject as TPgInterval);
                                                break;
                                            case 115:
                                            case 116:
                                            case 117:
                                            case 118:
                                            case 119:
                                            case 120:
                                                (theParamDesc.GetObject() as TPgGeometric).Assign(TempObject as TPgGeometric);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        TempRecordSet.GetFieldAsVariant((ushort)TempRecordSetFields.ActualFieldNo, Buf, out Variant);
                                        ParamDataType = theParamDesc.GetDataType();
                                        // A type 32 parameter binds its ref cursor by the name in
                                        // the field. A type 108 parameter takes the large object's
                                        // OID. Any other parameter takes the variant directly.
                                        if (ParamDataType == 32)
                                        {
                                            (theParamDesc.GetObject() as TPgRefCursor).Assign(FUsedConnection, VariantHelper.op_Implicit(Variant));
                                        }
                                        else if (ParamDataType == 108)
                                        {
                                            (theParamDesc.GetObject() as TPgSQLLargeObject).OID = VariantHelper.op_Implicit(Variant);
                                        }
                                        else
                                        {
                                            theParamDesc.Value = Variant;
                                        }
                                    }
                                }
                            }

                            i = i + 1;
                        }
                        while (i != limit);
                    }
                }
                finally
                {
                    // The buffer is freed and the record set closed even when a type check raises.
                    // The record set itself is freed in the outer finally block.
                    Marshal.FreeHGlobal(Buf);
                    ((TCRRecordSet) TempRecordSet).Close();
                }
            }
            finally
            {
                TempRecordSet.Free();
            }
        }

        /// <summary>
        /// Counts input and output parameters and, on the extended protocol, collects the input
        /// ones in order into FInParamRefs. Input-output parameters count on both sides. For
        /// example, [result r, a i, b b] gives 2 inputs, 2 outputs and FInParamRefs [a, b].
        /// </summary>
        protected internal void SplitParams()
        {
            FInParamsCount = 0;
            FOutParamsCount = 0;
            int limit = FParams.Count - 1;
            int i = 0;
            TParamDirection Dir;
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    Dir = FParams[i].GetParamType();
                    if (Dir == TParamDirection.pdUnknown || Dir == TParamDirection.pdInput || Dir == TParamDirection.pdInputOutput)
                    {
                        FInParamsCount = FInParamsCount + 1;
                    }

                    Dir = FParams[i].GetParamType();
                    if (Dir == TParamDirection.pdOutput || Dir == TParamDirection.pdInputOutput || Dir == TParamDirection.pdResult)
                    {
                        FOutParamsCount = FOutParamsCount + 1;
                    }

                    i = i + 1;
                }
                while (i != limit);
            }

            // On the simple protocol, values are spliced into the text by placeholder, so
            // FInParamRefs is not rebuilt here.
            if (!UseSimpleProtocol())
            {
                Array.Resize(ref FInParamRefs, FInParamsCount);
                int num2 = 0;
                int limit2 = FParams.Count - 1;
                int num = 0;
                if (limit2 >= num)
                {
                    limit2 = limit2 + 1;
                    do
                    {
                        Dir = FParams[num].GetParamType();
                        if (Dir == TParamDirection.pdUnknown || Dir == TParamDirection.pdInput || Dir == TParamDirection.pdInputOutput)
                        {
                            FInParamRefs[num2] = FParams[num] as TPgSQLParamDesc;
                            num2 = num2 + 1;
                        }

                        num = num + 1;
                    }
                    while (num != limit2);
                }
            }
        }

        /// <summary>
        /// Called first by Unprepare, so a later Prepare counts and collects again.
        /// </summary>
        protected internal void ResetParams()
        {
            FInParamsCount = 0;
            FOutParamsCount = 0;
            FInParamRefs = new TPgSQLParamDesc[0];
        }

        /// <summary>
        /// The command starts on its own cursor, so NativeCursor is true until SetCursor attaches
        /// another.
        /// </summary>
        public TPgSQLCommand()
        {
            FCursor = new TPgCursor();
            FCursorRef = FCursor;
        }

        /// <summary>
        /// Disposed_ makes repeated calls no-ops. Only the command's own cursor is freed here.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FCursor.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Parameters created by AddParam come from this factory.
        /// </summary>
        public override TParamDesc.SelfClass GetParamDescType()
        {
            TParamDesc.SelfClass Result = TPgSQLParamDesc.ParamDescFactory.Instance;
            return Result;
        }

        public void ClearPlaceHolders()
        {
            FPlaceHoldersCount = 0;
        }

        /// <summary>
        /// Adds one marker, growing the array by 25 slots when it is full. For example, the 26th
        /// marker grows it from 25 to 50.
        /// </summary>
        public void AddPlaceHolder([In] int Position, [In] int EndPosition, TPgSQLParamDesc ParamRef)
        {
            int i = FPlaceHoldersCount;
            TParamPlaceHolder[] objArray = FPlaceHolders;
            if (i >= (objArray != null ? objArray.Length : 0))
            {
                Array.Resize(ref FPlaceHolders, (FPlaceHolders != null ? FPlaceHolders.Length : 0) + 25);
            }

            FPlaceHolders[FPlaceHoldersCount].Position = Position;
            FPlaceHolders[FPlaceHoldersCount].EndPosition = EndPosition;
            FPlaceHolders[FPlaceHoldersCount].ParamRef = ParamRef;
            FPlaceHoldersCount = FPlaceHoldersCount + 1;
        }

        /// <summary>
        /// Creates the parameter through GetParamDescType, so it is a TPgSQLParamDesc, and appends
        /// it to FParams.
        /// </summary>
        public override TParamDesc AddParam()
        {
            TParamDesc P = GetParamDescType().CreateInstance() as TParamDesc;
            FParams.Add(P);
            return P;
        }

        /// <summary>
        /// The cast yields null if the parameter at Index is not a TPgSQLParamDesc.
        /// </summary>
        public TPgSQLParamDesc GetParam(int Index)
        {
            TPgSQLParamDesc Result = Params[Index] as TPgSQLParamDesc;
            return Result;
        }

        /// <summary>
        /// Copies the SQL token by token with comments dropped, and replaces each :name with $n,
        /// where n is the parameter's index in Params plus 1. Each replacement is recorded as a
        /// placeholder pointing at its parameter. For example, with FScanParams, "SELECT :a, :b,
        /// :a" gives Params [a, b], "SELECT $1, $2, $1" and three placeholders.
        /// </summary>
        public override string ParseSQL([In] string SQL, TParamDescs Params, [DefaultParameterValue(true)] bool ReplaceAll, [In] [DefaultParameterValue("")] string RenamePrefix)
        {
            ParseState PP;
            PP.Params = Params;
            if (PP.Params == null)
            {
                Runtime.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 5522);
            }

            // Placeholders and statement type are reset first, so a parse never mixes with an
            // earlier one.
            ClearPlaceHolders();
            FParsedStmtType = TParsedStmtType.stUnknown;
            // With FScanParams, the list is rebuilt from the names found in the text.
            if (FScanParams)
            {
                PP.Params.Clear();
            }

            string Result;
            // Capacity is one and a half times the input length.
            StringBuilder ResultBuf = new StringBuilder((SQL?.Length ?? 0) + (SQL?.Length ?? 0) / 2);
            try
            {
                TPgParser Lex = new TPgParser(SQL);
                try
                {
                    Lex.OmitBlank = false;
                    Lex.OmitComment = true;
                    Lex.QuotedString = true;
                    Lex.DecSeparator = '.';
                    Lex.ToBegin();
                    int j;
                    string Part;
                    int i;
                    int uniqueParamsCount;
                    char QC1 = '"';
                    char QC2 = '"';
                    uniqueParamsCount = 0;
                    bool FirstKeyword = true;
                    do
                    {
                        bool Stop = false;
                        do
                        {
                            j = Lex.GetNext(out Part);
                            // Only tokens up to the first one outside codes -107 and -108 are
                            // compared, so a later SELECT does not change the type.
                            if (FirstKeyword)
                            {
                                // Only SELECT as the first keyword marks the statement as
                                // stSelect; every other statement stays stUnknown.
                                if (string.Equals(Part, "SELECT", StringComparison.OrdinalIgnoreCase))
                                {
                                    FParsedStmtType = TParsedStmtType.stSelect;
                                }

                                if (j != -107 && j != -108)
                                {
                                    FirstKeyword = false;
                                }
                            }

                            // A colon followed by a token with code -103, -105 or 100 and above
                            // starts a parameter and ends the inner loop. Otherwise the colon and
                            // that token are appended together.
                            if (Part == ":")
                            {
                                string SaveStr = Part;
                                j = Lex.GetNext(out Part);
                                if (j == -103 || j == -105 || j >= 100)
                                {
                                    Stop = true;
                                }
                                else
                                {
                                    Part = SaveStr + Part;
                                }
                            }

                            if (!Stop)
                            {
                                ResultBuf.Append(Part);
                            }
                        }
                        while (!(j == 0 | Stop));
                        if (Stop)
                        {
                            string ParamName = Part;
                            int Len = ParamName?.Length ?? 0;
                            // A name written in double quotes has its quotes removed before the
                            // lookup.
                            if (ParamName[0] == QC1 && ParamName[Len - 1] == QC2)
                            {
                                ParamName = Runtime.Copy(ParamName, 2, Len - 2);
                            }

                            i = FindParamIndexByName(ref PP, ParamName);
                            TPgSQLParamDesc theParamDesc = null;
                            if (i > -1)
                            {
                                theParamDesc = PP.Params[i] as TPgSQLParamDesc;
                            }

                            // An unknown name is added to the list only while scanning. Otherwise
                            // it keeps index -1.
                            if (FScanParams && i == -1)
                            {
                                theParamDesc = new TPgSQLParamDesc();
                                theParamDesc.SetName(ParamName);
                                i = PP.Params.Add(theParamDesc);
                            }

                            // With ReplaceAll, an unknown name still becomes a marker. Its number
                            // is the count of markers so far plus 1, and its ParamRef is null.
                            // Without ReplaceAll, it stays as :name in the text.
                            if (ReplaceAll || i >= 0)
                            {
                                // Position is the 1-based index the $ will occupy, and EndPosition
                                // is one past the marker. This matches the Copy calls in
                                // GetFinalSQLWithParamValues.
                                int Position = ResultBuf.Length + 1;
                                if (i == -1)
                                {
                                    i = uniqueParamsCount;
                                }

                                ResultBuf.Append("$" + SysUtils.IntToStr(i + 1));
                                AddPlaceHolder(Position, ResultBuf.Length + 1, theParamDesc);
                                uniqueParamsCount = uniqueParamsCount + 1;
                            }
                            else
                            {
                                ResultBuf.Append(":" + Part);
                            }
                        }
                    }
                    while (j != 0);
                }
                finally
                {
                    Lex.Free();
                }

                Result = ResultBuf.ToString();
            }
            finally
            {
                TObjectHelper.Free(ResultBuf);
            }

            return Result;
        }

        /// <summary>
        /// Frame of ParseSQL shared with its nested FindParamIndexByName.
        /// </summary>
        private struct ParseState
        {
            public TParamDescs Params;
        }

        /// <summary>
        /// Returns the index of the first entry whose name matches case-insensitively, or -1 when
        /// none does. Null entries are skipped.
        /// </summary>
        private static int FindParamIndexByName([In] ref ParseState PP, string Name)
        {
            int i;
            int limit;
            int Result = -1;
            limit = PP.Params.Count - 1;
            i = 0;
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    if (PP.Params[i] != null && CRFunctions._SameText(PP.Params[i].GetName(), Name))
                    {
                        Result = i;
                        break;
                    }

                    i = i + 1;
                }
                while (i != limit);
            }

            return Result;
        }

        /// <summary>
        /// Splits at every delimiter using 1-based copies. Empty input gives an empty array, and
        /// adjacent delimiters give empty strings; for example "a,b" gives [a, b].
        /// </summary>
        private static string[] SplitByDelimiter([In] string s, char delim)
        {
            int Len = s?.Length ?? 0;
            string[] Result = new string[Len];
            if (Len != 0)
            {
                int Count = 0;
                int Start = 1;
                for (int i = 1; i <= Len; i++)
                {
                    if (s[i - 1] == delim)
                    {
                        Result[Count] = Runtime.Copy(s, Start, i - Start);
                        Count = Count + 1;
                        Start = i + 1;
                    }
                }

                // The text after the last delimiter is always added. Resize then trims the array
                // to the pieces found.
                Result[Count] = Runtime.Copy(s, Start, int.MaxValue);
                Count = Count + 1;
                Array.Resize(ref Result, Count);
            }

            return Result;
        }

        /// <summary>
        /// Rebuilds FParams from the catalog description of one overload. A name without a schema
        /// uses the connection's cached schema.
        /// </summary>
        public void InitProcParams([In] string Name, [In] int Overload)
        {
            int i;
            int i2;
            char c;
            int n;
            string Schema;
            string NameStr;
            TProcParamsInfo ParamsInfo = default(TProcParamsInfo);
            TExtTableInfo TableInfo = default(TExtTableInfo);
            PgClassesUni.PgSQLInfo.SplitObjectName(Name, ref TableInfo);
            if (Runtime.CompareStrings(TableInfo.Schema, "") != 0)
            {
                Schema = PgClassesUni.PgSQLInfo.NormalizeName(TableInfo.Schema, false, true);
            }
            else
            {
                Schema = FUsedConnection.GetCachedSchema();
            }

            NameStr = PgClassesUni.PgSQLInfo.NormalizeName(TableInfo.Table, false, true);
            GetProcParamsInfo(Schema, NameStr, Overload, ref ParamsInfo);
            FParams.Clear();
            bool HasOutParams;
            string s;
            string[] array;
            // A result parameter is added only for a function that is not set-returning, whose
            // return type OID differs from 2278, and whose modes are all i. Missing modes count as
            // all i.
            if (!ParamsInfo.IsReturnSet && ParamsInfo.RetTypeOID != 2278)
            {
                HasOutParams = false;
                array = ParamsInfo.Modes;
                i2 = (array != null ? array.Length : 0) - 1;
                i = 0;
                if (i2 >= i)
                {
                    i2 = i2 + 1;
                    do
                    {
                        if (Runtime.CompareStrings(ParamsInfo.Modes[i], "i") != 0)
                        {
                            HasOutParams = true;
                            break;
                        }

                        i = i + 1;
                    }
                    while (i != i2);
                }

                if (!HasOutParams)
                {
                    MakeSPParam("result", ParamsInfo.RetTypeOID, 'r');
                }
            }

            int[] array2 = ParamsInfo.TypeOIDs;
            n = (array2 != null ? array2.Length : 0) - 1;
            i = 0;
            if (n >= i)
            {
                n = n + 1;
                do
                {
                    if (i < (ParamsInfo.Names != null ? ParamsInfo.Names.Length : 0))
                    {
                        s = ParamsInfo.Names[i];
                        // Names are unquoted and spaces become underscores. An empty or missing
                        // name becomes the 1-based position, for example "2".
                        s = PgClassesUni.PgSQLInfo.UnQuote(s);
                        if (Runtime.CompareStrings(s, "") != 0)
                        {
                            s = SysUtils.StringReplace(s, " ", "_", TReplaceFlags.rfReplaceAll);
                        }
                        else
                        {
                            s = SysUtils.IntToStr(i + 1);
                        }
                    }
                    else
                    {
                        s = SysUtils.IntToStr(i + 1);
                    }

                    // A clashing name gets the first free _1, _2 suffix. For example, two
                    // arguments named x become x and x_1.
                    if (FParams.FindParam(s) != null)
                    {
                        i2 = 1;
                        while (FParams.FindParam(s + "_" + SysUtils.IntToStr(i2)) != null)
                        {
                            i2 = i2 + 1;
                        }

                        s = s + "_" + SysUtils.IntToStr(i2);
                    }

                    string s2;
                    // The first letter of the mode is used. Missing or empty modes count as i.
                    if (i < (ParamsInfo.Modes != null ? ParamsInfo.Modes.Length : 0))
                    {
                        s2 = ParamsInfo.Modes[i];
                        if (Runtime.CompareStrings(s2, "") != 0)
                        {
                            c = s2[0];
                        }
                        else
                        {
                            c = 'i';
                        }
                    }
                    else
                    {
                        c = 'i';
                    }

                    // For a set-returning function, b becomes i and only input arguments are
                    // added.
                    if (ParamsInfo.IsReturnSet && c == 'b')
                    {
                        c = 'i';
                    }

                    if (!ParamsInfo.IsReturnSet || c == 'i')
                    {
                        MakeSPParam(s, ParamsInfo.TypeOIDs[i], c);
                    }

                    i = i + 1;
                }
                while (i != n);
            }
        }

        /// <summary>
        /// Builds the call text for a stored function and returns the form with :name markers. FSQL
        /// receives the same call with $n markers, and placeholders point into it.
        /// </summary>
        public override string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery)
        {
            int i;
            int i2;
            int procParamsCount;
            string ParamSQL;
            string ResultSQL;
            string RealName;
            int ProcParamsCount2 = 1;
            RealName = Name;
            // A name may end in ":n" to pick overload n. For example, "f:2" gives f and overload
            // 2. A non-numeric suffix leaves overload 1 and the whole name unchanged, and 0
            // becomes 1.
            int p = Runtime.Pos(":", Name);
            if (p > 0)
            {
                try
                {
                    ProcParamsCount2 = SysUtils.StrToInt(SysUtils.Trim(Runtime.Copy(Name, p + 1, Name?.Length ?? 0)));
                    RealName = Runtime.Copy(Name, 1, p - 1);
                }
                catch (Exception E)
                {
                    object X = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                    Runtime.LastError = X;
                    Runtime.LastError = null;
                }

                if (ProcParamsCount2 == 0)
                {
                    ProcParamsCount2 = 1;
                }
            }

            if (NeedDescribe)
            {
                InitProcParams(RealName, ProcParamsCount2);
            }

            // Counts parameters whose direction is past pdInput, stopping at 2. Exactly one gives
            // SELECT f(...); any other count gives SELECT * FROM f(...).
            procParamsCount = 0;
            i2 = FParams.Count - 1;
            i = 0;
            if (i2 >= i)
            {
                i2 = i2 + 1;
                do
                {
                    if (FParams[i].GetParamType() > TParamDirection.pdInput)
                    {
                        procParamsCount = procParamsCount + 1;
                        if (procParamsCount > 1)
                        {
                            break;
                        }
                    }

                    i = i + 1;
                }
                while (i != i2);
            }

            if (procParamsCount == 1)
            {
                ParamSQL = "SELECT ";
            }
            else
            {
                ParamSQL = "SELECT * FROM ";
            }

            ParamSQL = ParamSQL + RealName + "(";
            ResultSQL = ParamSQL;
            bool ParamAdded = false;
            int ParamNo = 1;
            ClearPlaceHolders();
            int limit = FParams.Count - 1;
            i = 0;
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    TParamDirection Dir = FParams[i].GetParamType();
                    // Only pdInput and pdInputOutput parameters go into the argument list. Unlike
                    // SplitParams, pdUnknown is not included here.
                    if (Dir == TParamDirection.pdInput || Dir == TParamDirection.pdInputOutput)
                    {
                        if (ParamAdded)
                        {
                            ParamSQL = ParamSQL + ", ";
                            ResultSQL = ResultSQL + ", ";
                        }

                        ParamSQL = ParamSQL + ":" + FParams[i].GetName();
                        // Positions are taken from ResultSQL. For example, "SELECT * FROM f($1,
                        // $2)" has markers at 17..19 and 21..23.
                        int NP = ResultSQL?.Length ?? 0;
                        ResultSQL = ResultSQL + "$" + SysUtils.IntToStr(ParamNo);
                        AddPlaceHolder(NP + 1, (ResultSQL?.Length ?? 0) + 1, FParams[i] as TPgSQLParamDesc);
                        ParamNo = ParamNo + 1;
                        ParamAdded = true;
                    }

                    i = i + 1;
                }
                while (i != limit);
            }

            ParamSQL = ParamSQL + ")";
            ResultSQL = ResultSQL + ")";
            FSQL = ResultSQL;
            FUserSQL = ParamSQL;
            FParsedStmtType = TParsedStmtType.stSelect;
            string result = ParamSQL;
            return result;
        }

        /// <summary>
        /// Relies on the order of the cursor states: csPrepared and every later state count as
        /// prepared.
        /// </summary>
        public override bool GetPrepared()
        {
            bool Result = GetCursorState() >= TCursorState.csPrepared;
            return Result;
        }

        /// <summary>
        /// Does nothing once the cursor is past csPrepared, or when it is prepared with a
        /// server-side prepared handle. On the simple protocol nothing is sent to the server:
        /// parameters are split and the state becomes csPrepared, and the values are spliced in at
        /// execution.
        /// </summary>
        public override void Prepare()
        {
            int i;
            int limit;
            if (GetCursorState() <= TCursorState.csPrepared)
            {
                if (GetCursorState() == TCursorState.csInactive || FCursorRef.FStmtHandle == null || !FCursorRef.FStmtHandle.Prepared)
                {
                    // The connection is chosen on each fresh prepare, so the fetch connection is
                    // picked only when the record set's current state allows it.
                    FUsedConnection = GetUsedConnection();
                    CheckConnection();
                    if (NativeCursor() && Runtime.CompareStrings(SysUtils.Trim(FSQL), "") == 0)
                    {
                        string s = Runtime.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEmptySQLStatement");
                        throw new Exception(s);
                    }

                    // Fetching from an attached ref cursor requires an open transaction on the
                    // used connection.
                    if (!NativeCursor() && !FUsedConnection.GetInTransaction())
                    {
                        string s2 = Runtime.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SRefCursorNeedTransaction");
                        throw new Exception(s2);
                    }

                    // SplitParams runs before type OIDs are collected, because they are read from
                    // FInParamRefs.
                    SplitParams();
                    FCursorRef.CreateStatement();
                    try
                    {
                        if (!UseSimpleProtocol())
                        {
                            AnsiString S;
                            if (FUsedConnection.FUseUnicode)
                            {
                                S = CRFunctions.Utf8Encode(GetFinalSQL());
                            }
                            else
                            {
                                S.Data = Runtime.ToAnsiText(GetFinalSQL());
                            }

                            int[] TypeOIDs;
                            // Without FUseParamTypes, or for an attached cursor, null is sent for
                            // the parameter types.
                            if (FUseParamTypes && NativeCursor())
                            {
                                TypeOIDs = new int[FInParamsCount];
                                limit = FInParamsCount - 1;
                                i = 0;
                                if (limit >= i)
                                {
                                    limit = limit + 1;
                                    do
                                    {
                                        TypeOIDs[i] = FUsedConnection.FTypes.DataTypeToOID(FInParamRefs[i].GetDataType(), FInParamRefs[i].GetSubDataType());
                                        i = i + 1;
                                    }
                                    while (i != limit);
                                }
                            }
                            else
                            {
                                TypeOIDs = null;
                            }

                            try
                            {
                                PerformPrepare(S, GetParsedStmtType(), TypeOIDs);
                            }
                            catch (EPgError X)
                            {
                                Runtime.LastError = X;
                                if (object.Equals((object)FUsedConnection, (object)FConnection.FFetchConnection))
                                {
                                    FUsedConnection = FConnection;
                                    FConnection.ReleaseFetchConnection();
                                }

                                FUsedConnection.ProcessInternalException(X, Component);
                                Runtime.LastError = null;
                            }

                            // Parameters are described before fields. A count mismatch in
                            // DescribeParams stops the prepare before the fields are described.
                            DescribeParams();
                            DescribeFields();
                        }

                        SetCursorState(TCursorState.csPrepared);
                    }
                    catch (Exception E)
                    {
                        object X = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                        Runtime.LastError = X;
                        if (FUsedConnection.FProtocol != null && !UseSimpleProtocol())
                        {
                            PerformUnprepare();
                        }

                        FCursorRef.FreeStatement();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on the command's own cursor or on an attached one it prepared itself. An
        /// attached cursor that arrived already prepared is left alone.
        /// </summary>
        public override void Unprepare()
        {
            if (NativeCursor() || FNativePreparation)
            {
                try
                {
                    ResetParams();
                    if (GetPrepared())
                    {
                        PerformClosePortal();
                        // With protocol version pv20, PerformUnprepare is not called; the portal
                        // is closed and the statement freed as usual.
                        if (FUsedConnection.FProtocolVersion != TProtocolVersion.pv20)
                        {
                            PerformUnprepare();
                        }

                        FCursorRef.FreeStatement();
                        // A fetch connection chosen by Prepare is released, and the command
                        // returns to the main connection.
                        if (object.Equals((object)FUsedConnection, (object)FConnection.FFetchConnection))
                        {
                            FUsedConnection = FConnection;
                            FConnection.ReleaseFetchConnection();
                        }
                    }
                }
                finally
                {
                    // The state becomes csInactive even when the cleanup raises.
                    SetCursorState(TCursorState.csInactive);
                }
            }
        }

        /// <summary>
        /// Runs only when the cursor is at csPrepared or earlier. Without a record set,
        /// FAfterExecute is called with false before the error is rethrown, or with true on
        /// success. A server error that ProcessInternalException absorbed counts as success here.
        /// </summary>
        public override void Execute([DefaultParameterValue(1)] int Iters)
        {
            if (GetCursorState() <= TCursorState.csPrepared)
            {
                try
                {
                    InternalExecute();
                }
                catch (Exception E)
                {
                    object X = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                    Runtime.LastError = X;
                    if (FRecordSet == null && FAfterExecute != null)
                    {
                        FAfterExecute(this, false);
                    }

                    throw;
                }

                if (FRecordSet == null && FAfterExecute != null)
                {
                    FAfterExecute(this, true);
                }
            }
        }

        /// <summary>
        /// Assigning the same connection again does nothing. A new one also resets FUsedConnection,
        /// so any earlier fetch connection choice is dropped.
        /// </summary>
        public override void SetConnection(TCRConnection Value)
        {
            if (!object.Equals((object)Value, (object)FConnection))
            {
                base.SetConnection(Value);
                FConnection = Value as TPgSQLConnection;
                FUsedConnection = FConnection;
            }
        }

        /// <summary>
        /// State lives on FCursorRef, so attaching a cursor changes the state the command reports.
        /// </summary>
        public override TCursorState GetCursorState()
        {
            TCursorState Result = FCursorRef.State;
            return Result;
        }

        public override void SetCursorState(TCursorState Value)
        {
            FCursorRef.State = Value;
        }

        public override TCRCursor GetCursor()
        {
            TCRCursor Result = FCursorRef;
            return Result;
        }

        /// <summary>
        /// The previous attached cursor is released; the command's own cursor is never released.
        /// The new one gets AddRef, and null returns to the own cursor.
        /// </summary>
        public override void SetCursor(TCRCursor Value)
        {
            if (!object.Equals((object)FCursorRef, (object)Value))
            {
                if (!object.Equals((object)FCursorRef, (object)FCursor))
                {
                    FCursorRef.Release();
                }

                if (Value != null)
                {
                    FCursorRef = Value as TPgCursor;
                    FCursorRef.AddRef();
                    // Remembers whether this command will prepare the attached cursor itself,
                    // which Unprepare checks.
                    FNativePreparation = FCursorRef.State < TCursorState.csPrepared;
                }
                else
                {
                    FCursorRef = FCursor;
                }
            }
        }

        /// <summary>
        /// Scans the parameters with direction pdOutput or later and type 32. It returns the first
        /// such cursor, or null if there is none, and stores the second in FNextCursorRef or null
        /// if there is no second.
        /// </summary>
        public TPgCursor GetFirstCursor()
        {
            int i;
            int limit;
            TPgCursor FirstCursor = null;
            limit = Params.Count - 1;
            i = 0;
            if (limit >= i)
            {
                limit = limit + 1;
                do
                {
                    if (Params[i].GetParamType() >= TParamDirection.pdOutput && Params[i].GetDataType() == 32)
                    {
                        if (FirstCursor == null)
                        {
                            FirstCursor = (Params[i] as TPgSQLParamDesc).GetAsCursor();
                        }
                        else
                        {
                            FNextCursorRef = (Params[i] as TPgSQLParamDesc).GetAsCursor();
                            return FirstCursor;
                        }
                    }

                    i = i + 1;
                }
                while (i != limit);
            }

            FNextCursorRef = null;
            return FirstCursor;
        }

        /// <summary>
        /// Returns the cursor stored in FNextCursorRef and moves on to the next cursor parameter
        /// after it that can fetch. For example, with c1, c2 and c3, GetFirstCursor returns c1; the
        /// next calls return c2, then c3, then null, provided each can fetch.
        /// </summary>
        public TPgCursor GetNextCursor()
        {
            int i;
            int limit;
            TPgSQLParamDesc ParamDesc;
            TPgCursor Result = FNextCursorRef;
            if (Result != null)
            {
                TPgCursor Cursor2;
                bool SkipCursor = false;
                limit = FParams.Count - 1;
                i = 0;
                if (limit >= i)
                {
                    limit = limit + 1;
                    do
                    {
                        ParamDesc = FParams[i] as TPgSQLParamDesc;
                        if (Params[i].GetParamType() >= TParamDirection.pdOutput && ParamDesc.GetDataType() == 32)
                        {
                            Cursor2 = ParamDesc.GetAsCursor();
                            if (!SkipCursor)
                            {
                                if (object.Equals((object)Cursor2, (object)FNextCursorRef))
                                {
                                    SkipCursor = true;
                                }
                            }
                            else if (Cursor2.CanFetch())
                            {
                                FNextCursorRef = Cursor2;
                                return Result;
                            }
                        }

                        i = i + 1;
                    }
                    while (i != limit);
                }
            }

            FNextCursorRef = null;
            return Result;
        }

        /// <summary>
        /// Handles 1009, 1010, 1013 and 1027 here and returns true. Any other property goes to the
        /// base class.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 1009:
                    FForceSimpleProtocol = VariantHelper.op_Implicit(Value);
                    break;
                case 1010:
                    FOIDAsInt = VariantHelper.op_Implicit(Value);
                    break;
                case 1013:
                    FCommandTimeout = VariantHelper.op_Implicit(Value);
                    break;
                case 1027:
                    FUseParamTypes = VariantHelper.op_Implicit(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Handles 13 (rows affected), 49 (last insert OID), 1013 and 1027 here. Every other
        /// property, including 1009 and 1010, is answered by the base class.
        /// </summary>
        public override bool GetProp(int Prop, [Variant] out object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 13:
                    Value = (object)VariantHelper.op_Implicit(FRowsAffected);
                    break;
                case 49:
                    Value = (object)VariantHelper.op_Implicit(FLastInsertOID);
                    break;
                case 1013:
                    Value = (object)VariantHelper.op_Implicit(FCommandTimeout);
                    break;
                case 1027:
                    Value = (object)VariantHelper.op_Implicit(FUseParamTypes);
                    break;
                default:
                    Result = base.GetProp(Prop, out Value);
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Forwards a break request to the connection only while the cursor is not inactive and a
        /// connection has been chosen.
        /// </summary>
        public override void BreakExec()
        {
            if (GetCursorState() != TCursorState.csInactive && FUsedConnection != null)
            {
                FUsedConnection.BreakExec();
            }
        }

        /// <summary>
        /// Runs PgClassesUni's static constructor first, so its static members such as PgSQLInfo
        /// are set up before this class uses them.
        /// </summary>
        static TPgSQLCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }
    }
}
