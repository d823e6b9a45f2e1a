/*
 * Runs SQL statements against a database server through a native client API reached via the GDS
 * object. It keeps a native statement handle, a status vector and two SQLDA descriptors in
 * unmanaged memory. A statement is prepared first: the handle is allocated, the statement
 * prepared, its type read, and parameters optionally described. BindParams then points each
 * descriptor slot at a parameter buffer, InternalExecute or Execute runs it, ExecuteNext fetches,
 * and ReadOutParams copies results back into the parameters. Finish frees the handle and returns
 * the cursor state to inactive. ParseSQL and CreateProcCall produce the SQL text, and native
 * status codes pass through Check, which raises from the status vector.
 */
namespace Devart.IbDac
{
    #region Using directives

    using Borland.Delphi;

    using System;

    using Devart.Dac.Units;

using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

using Borland.Vcl;

using Borland.Vcl.Units;

using Devart.IbDac.Units;

    #endregion Using directives

    [TUnitName("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSCommand : Devart.Dac.TCRCommand
    {
        /// <summary>
        /// Statement type read from the server by Prepare, and reset to 0 by Finish; the switches
        /// in GetPlan, GetRowsAffected, DescribeParams, InternalExecute and ExecuteNext choose
        /// their path by it.
        /// </summary>
        internal ushort FSQLType;

        /// <summary>
        /// Type recorded by ParseSQL (2 once its RETURNING handling starts, 100 for the token pair
        /// it watches) or set through SetProp; GetSQLTypeEx reports it only when it is 100, and
        /// CreateProcCall resets it to 0 when done.
        /// </summary>
        internal ushort FParsedSQLType;

        /// <summary>
        /// Initialised from the IBCClassesUni defaults in the constructor.
        /// </summary>
        internal int FIntegerPrecision;

        internal int FFloatPrecision;

        /// <summary>
        /// When false, GetRowsAffected skips the server query and reports -1; set through SetProp
        /// code 1012.
        /// </summary>
        internal bool FQueryRowsAffected;

        /// <summary>
        /// Copied onto each output blob parameter in ReadOutParams; a cached blob with a non-null
        /// value is read in full right after execution.
        /// </summary>
        internal bool FCacheBlobs;

        /// <summary>
        /// Applied to blob parameters in ReadOutParams, InternalExecute and BindParams alike.
        /// </summary>
        internal bool FStreamedBlobs;

        /// <summary>
        /// Copied onto output array parameters in ReadOutParams; cached arrays with a value are
        /// read at once.
        /// </summary>
        internal bool FCacheArrays;

        /// <summary>
        /// When true, Prepare describes every parameter from the server; CreateProcCall turns it on
        /// for its own Prepare and restores it afterwards.
        /// </summary>
        internal bool FUseDescribeParams;

        /// <summary>
        /// Per-kind counts filled by GetRowsAffected; all three are -1 whenever counts are not
        /// queried.
        /// </summary>
        internal int FRowsInserted;

        internal int FRowsUpdated;

        internal int FRowsDeleted;

        /// <summary>
        /// Read and written only through GetCursorState and SetCursorState; GetPrepared relies on
        /// the order of the enum, treating csPrepared and every later state as prepared.
        /// </summary>
        internal Devart.Dac.TCursorState FState;

        /// <summary>
        /// Unmanaged pointer-sized cell holding the native statement handle; the API gets its
        /// address so it can write the handle in place, GetStmtHandle reads it, and a zero stored
        /// value means no statement is allocated.
        /// </summary>
        internal IntPtr FStmtHandle;

        /// <summary>
        /// Zero-terminated Ansi cursor name built once from a new GUID; after executing a type 12
        /// statement it is handed to the server as the cursor name.
        /// </summary>
        internal IntPtr FCursor;

        /// <summary>
        /// Unmanaged status vector each native call writes into; Check gives it to the connection,
        /// which raises the error it describes.
        /// </summary>
        internal IntPtr FStatusVector;

        /// <summary>
        /// Handle to this object, zero until GetGCHandle first allocates it; Dispose frees it.
        /// </summary>
        internal IntPtr FGCHandle;

        /// <summary>
        /// Input descriptor; CheckSQLDA builds it in the layout matching the client library
        /// version, and BindParams and DescribeParams fill its slots.
        /// </summary>
        internal TSQLDA FInXSQLDA;

        /// <summary>
        /// Output descriptor, created and sized like the input one; execution and fetching write
        /// result values through its slots.
        /// </summary>
        internal TSQLDA FOutXSQLDA;

        /// <summary>
        /// Connection whose handles and options (dialect, Unicode, charset) every statement call
        /// here reads; SetConnection finishes an active statement before replacing it.
        /// </summary>
        protected internal TGDSConnection FConnection;

        /// <summary>
        /// Transaction whose handle prepare and execute use; SetTransaction finishes an active
        /// statement before changing it.
        /// </summary>
        protected internal TGDSTransaction FTransaction;

        /// <summary>
        /// Returns true when no connection is set, so ParseSQL's RETURNING handling is not held
        /// back before a connection exists; otherwise the connection's server check decides.
        /// </summary>
        internal bool GetIsFBConnection()
        {
            bool result;
            if (FConnection != null)
            {
                result = FConnection.IsFBServer();
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Allocates the handle on first use and caches it, so every later call returns the same
        /// handle until Dispose frees it.
        /// </summary>
        internal IntPtr GetGCHandle()
        {
            if (FGCHandle == IntPtr.Zero)
            {
                FGCHandle = MemUtils.AllocGCHandle(this, false);
            }

            IntPtr result = FGCHandle;
            return result;
        }

        /// <summary>
        /// Makes sure both descriptors exist in the layout that suits GDS.Version and resizes them
        /// for the given slot counts. A missing descriptor, or one whose layout disagrees with the
        /// version, is freed and rebuilt. For example, under version 6 a vtGDS7 descriptor is
        /// replaced by a vtGDS one, while under version 7 an existing vtGDS7 descriptor is kept and
        /// only resized. The default counts of 0 give empty descriptors, which DescribeParams grows
        /// later.
        /// </summary>
        internal void CheckSQLDA([DefaultParameterValue(0)] int InVarsCount, [DefaultParameterValue(0)] int OutVarsCount)
        {
            Borland.Delphi.Currency Version = GDS.Version;
            if ((FInXSQLDA == null) || (((Version < (Borland.Delphi.Currency)(7)) && (FInXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS7)) || ((Version >= (Borland.Delphi.Currency)(7)) && (FInXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS))))
            {
                FInXSQLDA?.Free();
                if (Version >= (Borland.Delphi.Currency)(7))
                {
                    FInXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS7);
                }
                else
                {
                    FInXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS);
                }
            }

            // Resized on every call, even when the descriptor was kept, so the slot count always
            // follows the caller's numbers.
            FInXSQLDA.AllocSQLDA(InVarsCount);
            if ((FOutXSQLDA == null) || (((Version < (Borland.Delphi.Currency)(7)) && (FOutXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS7)) || ((Version >= (Borland.Delphi.Currency)(7)) && (FOutXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS))))
            {
                FOutXSQLDA?.Free();
                if (Version >= (Borland.Delphi.Currency)(7))
                {
                    FOutXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS7);
                }
                else
                {
                    FOutXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS);
                }
            }

            FOutXSQLDA.AllocSQLDA(OutVarsCount);
        }

        /// <summary>
        /// Returns the server's plan text for a prepared statement of type 1, 3, 4, 8 or 12, and an
        /// empty string in every other case, including an unprepared statement or a reply with an
        /// unexpected first byte.
        /// </summary>
        internal string GetPlan()
        {
            int Status, BufferLength;
            string result = "";
            if (GetPrepared())
            {
                IntPtr Request, Buffer;
                switch (FSQLType)
                {
                    case 1:
                    case 3:
                    case 4:
                    case 8:
                    case 12:
                    {
                        Request = Marshal.AllocHGlobal(1);
                        Buffer = Marshal.AllocHGlobal(16384);
                        try
                        {
                            // The request is a single item byte; a reply that answers it starts
                            // with the same byte, which is tested below.
                            Marshal.WriteByte(Request, (Byte)(22));
                            GDS.Busy();
                            Status = GDS.isc_dsql_sql_info(FStatusVector, FStmtHandle, 2, Request, 16384, Buffer);
                            // Release comes before Check so the busy section is over before any
                            // error is raised.
                            GDS.Release();
                            Check(Status);
                            // The reply is the item byte, a 2-byte length at offset 1, then the
                            // text from offset 3: a length of 40 means bytes 3 to 42 are read as
                            // Ansi text, then trimmed.
                            if (Marshal.ReadByte(Buffer) == 22)
                            {
                                BufferLength = Marshal.ReadInt16(Buffer, 1);
                                result = Marshal.PtrToStringAnsi(Devart.Dac.Units.CRFunctions.PtrOffset(Buffer, 3), BufferLength);
                                result = SysUtils.Trim(result);
                            }
                        }

                        finally
                        {
                            Marshal.FreeHGlobal(Request);
                            Marshal.FreeHGlobal(Buffer);
                        }

                        break;
                    }
                }
            }

            return result;
        }

        internal TGDS GetGDS()
        {
            // Reads FConnection without a null test, so GDS may only be used once a connection is
            // assigned.
            TGDS result = FConnection.FGDS;
            return result;
        }

        /// <summary>
        /// Every check in this class reports through here; the base version throws a plain
        /// exception carrying the message.
        /// </summary>
        protected internal virtual void RaiseError(string Msg)
        {
            throw new System.Exception(Msg);
        }

        /// <summary>
        /// The null test comes first so that GetConnected is only reached through an assigned
        /// connection.
        /// </summary>
        protected internal void CheckDatabase()
        {
            if (FConnection == null)
            {
                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
            }

            if (!FConnection.GetConnected())
            {
                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SConnectionClosed"));
            }
        }

        /// <summary>
        /// Requires both an assigned transaction and one that is active, since prepare and execute
        /// pass its handle to the server.
        /// </summary>
        protected internal void CheckTransaction()
        {
            if (FTransaction == null)
            {
                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned"));
            }

            if (!FTransaction.GetInTransaction())
            {
                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNotInTransaction"));
            }
        }

        /// <summary>
        /// Only positive status codes raise; zero and negative codes pass silently, which is why
        /// ExecuteNext handles its end-of-data code before calling this.
        /// </summary>
        protected internal void Check(int Status)
        {
            if (Status > 0)
            {
                FConnection.IBCError(ref FStatusVector, true, Component);
            }
        }

        /// <summary>
        /// Raises unless the cursor has left csInactive, by the same test that GetActive makes
        /// against FState.
        /// </summary>
        protected internal void CheckActive()
        {
            if (GetCursorState() == Devart.Dac.TCursorState.csInactive)
            {
                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCursorNotOpened"));
            }
        }

        protected internal bool GetActive()
        {
            bool result = FState != Devart.Dac.TCursorState.csInactive;
            return result;
        }

        protected internal int GetRowsAffected()
        {
            int result;
            // Counts are not queried when disabled, when unprepared, for statement type 5, for a
            // COMMIT, ROLLBACK or SET GENERATOR (10, 11, 13: the server gives no count), or for
            // type 8 unless the parsed type marks a RETURNING statement; all three counters then read -1.
            if ((!FQueryRowsAffected) || (!GetPrepared()) || (FSQLType == 5) || (FSQLType == 10) || (FSQLType == 11) || (FSQLType == 13) || ((FSQLType == 8) && (FParsedSQLType != 2)))
            {
                FRowsInserted = -1;
                FRowsUpdated = -1;
                FRowsDeleted = -1;
                result = -1;
            }
            else
            {
                // A one-byte request is sent and the reply is checked to start with the same byte
                // before any counter is read.
                int Status;
                IntPtr Request, Buffer;
                Request = Marshal.AllocHGlobal(1);
                Marshal.WriteByte(Request, (Byte)(23));
                Buffer = Marshal.AllocHGlobal(1024);
                try
                {
                    GDS.Busy();
                    Status = GDS.isc_dsql_sql_info(FStatusVector, FStmtHandle, 1, Request, 1024, Buffer);
                    GDS.Release();
                    Check(Status);
                    if (Marshal.ReadByte(Buffer) != 23)
                    {
                        RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SSQLInfoError"));
                    }

                    // The counters sit at fixed byte offsets 6, 13 and 27 of the reply; for
                    // example, 2 updated, 0 deleted and 1 inserted make a result of 3.
                    FRowsUpdated = Marshal.ReadInt32(Buffer, 6);
                    FRowsDeleted = Marshal.ReadInt32(Buffer, 13);
                    FRowsInserted = Marshal.ReadInt32(Buffer, 27);
                    result = FRowsInserted + FRowsUpdated + FRowsDeleted;
                }

                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                    Marshal.FreeHGlobal(Request);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies values the server wrote into the output descriptor back into the output
        /// parameters. Output parameters are taken in list order and paired with output slots by a
        /// separate counter, matching the inputs-first layout of BindParams. Strings are terminated
        /// or converted from UTF-8, dates and times are converted from server format, and scaled
        /// integers become BCD. Blobs and arrays are refreshed before each parameter rereads its
        /// buffer.
        /// </summary>
        protected internal void ReadOutParams()
        {
            TBcd Value = default(TBcd);
            Value.__Initialize__();
            TIBCParamDesc P;
            int i, j;
            int k = 0;
            int l;
            Devart.Dac.TParamDirection ParamType;
            TSQLVARAccessor column;
            TIBCBlob Blob;
            TCustomIBCArray Obj;
            // Does nothing when no output descriptor or native SQLDA exists yet.
            if ((FOutXSQLDA != null) && (FOutXSQLDA.FXSQLDA != IntPtr.Zero))
            {
                for (i = 0, j = Params.Count - 1; i <= j; i++)
                {
                    ParamType = Params[i].GetParamType();
                    if (ParamType == Devart.Dac.TParamDirection.pdOutput)
                    {
                        P = Params[i] as TIBCParamDesc;
                        // k counts only output parameters, so the nth output parameter reads the
                        // nth output slot whatever its position in Params.
                        column = FOutXSQLDA[k];
                        switch (column.sqltype)
                        {
                            case 448:
                            case 452:
                            {
                                // Without Unicode, or for subtype 1, the bytes stay as they are;
                                // only type 448 needs a terminator after its data.
                                if ((!FConnection.FUseUnicode) || (column.sqlsubtype == 1))
                                {
                                    if (column.sqltype == 448)
                                    {
                                        // The value starts with a 2-byte length, so the byte after
                                        // the data sits at l + 2: a length of 5 zeroes offset 7.
                                        l = Marshal.ReadInt16(P.FValue);
                                        Marshal.WriteByte(P.FValue, (Int32)(l) + 2, 0);
                                    }
                                }
                                else
                                {
                                    // With Unicode the server wrote UTF-8 into the internal
                                    // buffer; it is converted into the value buffer, skipping the
                                    // 2-byte length for type 448 (whose byte count is read from
                                    // that prefix) and taking sqllen bytes for type 452.
                                    int offset;
                                    if (column.sqltype == 452)
                                    {
                                        offset = 0;
                                        l = column.sqllen;
                                    }
                                    else
                                    {
                                        offset = 2;
                                        l = Marshal.ReadInt16(P.FInternalValue);
                                    }

                                    // Parameter types 1 and 102 go through Utf8ToAnsi and types 25
                                    // and 103 through Utf8ToWs, each limited to the value buffer
                                    // size minus the skipped offset.
                                    if ((P.DataType == 1) || (P.DataType == 102))
                                    {
                                        IBCCallUni.Utf8ToAnsi(Devart.Dac.Units.CRFunctions.PtrOffset(P.InternalValuePtr(), offset), l, Devart.Dac.Units.CRFunctions.PtrOffset(P.ValuePtr(), offset), P.FValueSize - offset);
                                    }
                                    else if ((P.DataType == 25) || (P.DataType == 103))
                                    {
                                        IBCCallUni.Utf8ToWs(Devart.Dac.Units.CRFunctions.PtrOffset(P.InternalValuePtr(), offset), l, Devart.Dac.Units.CRFunctions.PtrOffset(P.ValuePtr(), offset), P.FValueSize - offset, true);
                                    }
                                }

                                break;
                            }

                            case 570:
                            {
                                // Server-format date, time and timestamp values in the internal
                                // buffer are converted into the parameter's date-time value
                                // buffer.
                                IBCClassesUni.SQLDateToDateTime(P.InternalValuePtr(), P.ValuePtr());
                                break;
                            }

                            case 560:
                            {
                                IBCClassesUni.SQLTimeToDateTime(P.InternalValuePtr(), P.ValuePtr());
                                break;
                            }

                            case 510:
                            {
                                IBCClassesUni.SQLTimeStampToDateTime(P.InternalValuePtr(), P.ValuePtr());
                                break;
                            }

                            case 580:
                            {
                                // Only parameters of type 28 are converted here: the raw Int64 and
                                // the scale, negated to a positive number of places (sqlscale -2
                                // gives 2), go to DBDecimalToBcd, and the 34-byte BCD image is
                                // copied into the value buffer.
                                ushort DataType = P.GetDataType();
                                if (DataType == 28)
                                {
                                    int Scale;
                                    byte[] Bytes;
                                    Scale = -1 * column.GetSqlScale();
                                    Value = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt64(P.InternalValuePtr()), Scale);
                                    Value.daz();
                                    Bytes = Borland.Vcl.TBcd.ToBytes(Value);
                                    Marshal.Copy(Bytes, 0, P.FValue, 34);
                                }

                                break;
                            }
                        }

                        // Blob and array parameters take the command's caching options; a blob is
                        // closed first, and only cached, non-null values are read now.
                        switch (P.DataType)
                        {
                            case 13:
                            case 14:
                            case 30:
                            {
                                Blob = P.GetObject() as TIBCBlob;
                                Blob.Cached = FCacheBlobs;
                                Blob.Streamed = FStreamedBlobs;
                                Blob.CloseBlob();
                                if ((Blob.Cached) && (!P.GetNull()))
                                {
                                    Blob.ReadBlob();
                                }

                                break;
                            }

                            case 17:
                            {
                                Obj = P.GetObject() as TCustomIBCArray;
                                Obj.Cached = FCacheArrays;
                                if ((Obj.Cached) && (!P.GetNull()))
                                {
                                    Obj.ReadArray();
                                }

                                break;
                            }
                        }

                        // ReadBuffer runs after the type-specific copy so it sees the converted
                        // value; k advances only here, for outputs.
                        P.ReadBuffer();
                        k++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a parameter's name, data type, size, precision and scale from one server descriptor
        /// slot, then allocates a value buffer if none exists. An empty name takes the slot's alias
        /// name. Unsupported server types raise an error.
        /// </summary>
        protected internal void DescribeParam(string Name, TIBCParamDesc Param, TSQLVARAccessor SQLVAR)
        {
            if (Borland.Delphi.Units.System.CompareStr(Name, "") == 0)
            {
                Param.Name = SQLVAR.GetAliasName();
            }
            else
            {
                Param.Name = Name;
            }

            Param.Scale = 0;
            Param.Precision = 0;
            int ASize = SQLVAR.sqllen;
            switch (SQLVAR.sqltype)
            {
                case 448:
                case 452:
                {
                    if (SQLVAR.sqlsubtype == 1)
                    {
                        // Subtype 1 keeps byte semantics: types 21 and 22 with the size in bytes.
                        Param.DataType = (ushort)((SQLVAR.sqltype == 452) ? 21 : 22);
                        Param.SetSize(ASize);
                    }
                    else
                    {
                        if (FConnection.FUseUnicode)
                        {
                            // With Unicode the byte length is turned into characters and sqllen is
                            // rounded back to a whole number of characters: sqllen 42 with 4 bytes
                            // per character gives size 10 and sqllen 40.
                            ASize = ASize / FConnection.GetCharLength(SQLVAR.sqlsubtype, SQLVAR.sqlname);
                            if (SQLVAR.sqltype == 452)
                            {
                                Param.DataType = 103;
                                Param.SetSize(ASize);
                            }
                            else
                            {
                                Param.DataType = 25;
                                Param.SetSize(ASize);
                            }

                            SQLVAR.sqllen = (ushort)(ASize * FConnection.GetCharLength(SQLVAR.sqlsubtype, SQLVAR.sqlname));
                        }
                        else
                        {
                            // Without Unicode the size stays in bytes, with type 102 for 452 and 1
                            // for 448.
                            Param.DataType = (ushort)((SQLVAR.sqltype == 452) ? 102 : 1);
                            Param.SetSize(ASize);
                        }
                    }

                    break;
                }

                case 480:
                case 482:
                {
                    Param.SetDataType((ushort)5);
                    break;
                }

                // Integer slots set a base type and a precision scaled from IntegerPrecision: the
                // full value for 496, half for 500 and double for 580; scale is stored as a
                // positive number of places.
                case 496:
                case 500:
                case 580:
                {
                    int Precision;
                    int Scale;
                    if (SQLVAR.sqltype == 496)
                    {
                        Precision = IBCClassesUni.IntegerPrecision;
                        Param.SetDataType((ushort)4);
                    }
                    else if (SQLVAR.sqltype == 500)
                    {
                        Precision = IBCClassesUni.IntegerPrecision / 2;
                        Param.SetDataType((ushort)3);
                    }
                    else
                    {
                        Precision = IBCClassesUni.IntegerPrecision * 2;
                        Param.SetDataType((ushort)11);
                    }

                    Scale = SQLVAR.sqlscale;
                    Param.Precision = Precision;
                    Param.Scale = System.Math.Abs(Scale);
                    // A zero scale keeps the integer type unless FSimpleNumericMap is on and the
                    // subtype is not 0; in that case it falls through to the BCD rules below.
                    if (Scale == 0)
                    {
                        if ((!FConnection.FSimpleNumericMap) || (SQLVAR.sqlsubtype == 0))
                        {
                            break;
                        }
                    }

                    // Example: sqlscale -2 with BCD enabled on the connection or the command gives
                    // type 27; sqlscale -6 with FMTBCD enabled under a dialect other than 1 gives
                    // 28; otherwise the value becomes type 5.
                    if ((Scale >= -4) && ((FConnection.EnableBCD) || (FEnableBCD)))
                    {
                        Param.SetDataType((ushort)27);
                        break;
                    }

                    if (((FConnection.FSQLDialect != 1) && ((FConnection.EnableFMTBCD) || (FEnableFMTBCD))))
                    {
                        Param.SetDataType((ushort)28);
                        break;
                    }

                    Param.SetDataType((ushort)5);
                    break;
                }

                case 540:
                {
                    Param.SetDataType((ushort)17);
                    break;
                }

                case 560:
                {
                    Param.SetDataType((ushort)7);
                    break;
                }

                case 570:
                {
                    Param.SetDataType((ushort)6);
                    break;
                }

                case 590:
                {
                    Param.SetDataType((ushort)10);
                    break;
                }

                case 510:
                {
                    Param.SetDataType((ushort)8);
                    break;
                }

                // Blob slots become memos only when memos are enabled and the subtype is 1; with
                // Unicode and database charset id 3, 4 or 0 the memo gets type 30, otherwise 14,
                // and all other blobs get 13.
                case 520:
                case 550:
                {
                    if ((FConnection.FEnableMemos) && (SQLVAR.sqlsubtype == 1))
                    {
                        if (FConnection.FUseUnicode)
                        {
                            if ((FConnection.FDBCharsetId == 3) || (FConnection.FDBCharsetId == 4) || (FConnection.FDBCharsetId == 0))
                            {
                                Param.SetDataType((ushort)30);
                                break;
                            }
                        }

                        Param.SetDataType((ushort)14);
                    }
                    else
                    {
                        Param.SetDataType((ushort)13);
                    }

                    break;
                }

                default:
                {
                    RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                    break;
                }
            }

            // Only parameters without a value buffer get one, so a buffer a caller already set up
            // is kept.
            if (Param.ValuePtr() == IntPtr.Zero)
            {
                Param.AllocBuffer();
            }
        }

        /// <summary>
        /// Fetches parameter descriptions from the server. With Full, input slots are described
        /// into the input descriptor and matched to the leading parameters, adding input parameters
        /// when there are too few. Output slots (skipped for statement type 1) follow the
        /// InParamsCount inputs and are matched the same way. Finally, with Full, parameters beyond
        /// inputs plus outputs are freed. Without Full, the caller's InParamsCount is used as
        /// given, and existing outputs keep any data type already set.
        /// </summary>
        protected internal void DescribeParams([DefaultParameterValue(true)] bool Full, [DefaultParameterValue(0)] int InParamsCount)
        {
            int i, j, k, l;
            TIBCParamDesc P;
            if (Full)
            {
                CheckSQLDA(0, 0);
                GDS.Busy();
                try
                {
                    // The describe is done twice when needed: the first call reports the real slot
                    // count, and if it exceeds the allocated count the descriptor is grown and
                    // described again. A statement with 3 inputs against 0 allocated slots gets 3
                    // slots and a second describe.
                    Check(GDS.isc_dsql_describe_bind(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA));
                    InParamsCount = FInXSQLDA.GetSqld();
                    if (InParamsCount > FInXSQLDA.GetSqln())
                    {
                        FInXSQLDA.AllocSQLDA(InParamsCount);
                        Check(GDS.isc_dsql_describe_bind(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA));
                    }
                }

                finally
                {
                    GDS.Release();
                }

                // Existing parameters are reused by position, so their names are kept and passed
                // back to DescribeParam.
                for (i = 0, j = InParamsCount - 1; i <= j; i++)
                {
                    if (i >= Params.Count)
                    {
                        P = AddParam() as TIBCParamDesc;
                        P.ParamType = Devart.Dac.TParamDirection.pdInput;
                    }
                    else
                    {
                        P = Params[i] as TIBCParamDesc;
                    }

                    DescribeParam(P.GetName(), P, FInXSQLDA[i]);
                }
            }

            if (FSQLType != 1)
            {
                GDS.Busy();
                try
                {
                    Check(GDS.isc_dsql_describe(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FOutXSQLDA.FXSQLDA));
                    l = FOutXSQLDA.GetSqld();
                    if (l > FOutXSQLDA.GetSqln())
                    {
                        FOutXSQLDA.AllocSQLDA(l);
                        Check(GDS.isc_dsql_describe(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FOutXSQLDA.FXSQLDA));
                    }
                }

                finally
                {
                    GDS.Release();
                }

                for (i = 0, j = l - 1; i <= j; i++)
                {
                    // Outputs live at InParamsCount + i: with 2 inputs and 3 parameters in all,
                    // output 0 reuses Params[2] and output 1 is added as a new output parameter.
                    if (i >= Params.Count - InParamsCount)
                    {
                        P = AddParam() as TIBCParamDesc;
                        P.ParamType = Devart.Dac.TParamDirection.pdOutput;
                    }
                    else
                    {
                        P = Params[InParamsCount + i] as TIBCParamDesc;
                    }

                    // Without Full, only outputs with data type 0 are described, so types set by
                    // the caller survive.
                    if ((Full) || (P.GetDataType() == 0))
                    {
                        DescribeParam(P.GetName(), P, FOutXSQLDA[i]);
                    }
                }
            }
            else
            {
                l = 0;
            }

            if (Full)
            {
                // Parameters left over beyond inputs plus outputs are freed from the end
                // backwards: with 5 parameters, 2 inputs and 1 output, Params[4] and then
                // Params[3] go.
                for (i = Params.Count - 1, k = InParamsCount + l; i >= k; i--)
                {
                    Params[i].Free();
                }
            }
        }

        /// <summary>
        /// These properties only forward to the base class.
        /// </summary>
        protected internal Devart.Dac.TParamDescs Params
        {
            get
            {
                Devart.Dac.TParamDescs result = base.Params;
                return result;
            }

            set
            {
                base.Params = value;
            }
        }

        protected internal bool Executing
        {
            get
            {
                bool result = base.Executing;
                return result;
            }

            set
            {
                base.Executing = value;
            }
        }

        protected internal bool EnableBCD
        {
            get
            {
                bool result = base.EnableBCD;
                return result;
            }

            set
            {
                base.EnableBCD = value;
            }
        }

        protected internal bool EnableFMTBCD
        {
            get
            {
                bool result = base.EnableFMTBCD;
                return result;
            }

            set
            {
                base.EnableFMTBCD = value;
            }
        }

        protected internal IntPtr GCHandle
        {
            get
            {
                var result = GetGCHandle();
                return result;
            }
        }

        /// <summary>
        /// Sets defaults and allocates the unmanaged blocks Dispose releases: a status vector, a
        /// zeroed statement-handle cell and a cursor name unique to this instance.
        /// </summary>
        public unsafe TGDSCommand()
        {
            FAutoCommit = false;
            FCacheBlobs = true;
            FCacheArrays = true;
            FSQLType = 0;
            FParsedSQLType = 0;
            FIntegerPrecision = IBCClassesUni.IntegerPrecision;
            FFloatPrecision = IBCClassesUni.FloatPrecision;
            // The status vector is twenty status words, each pointer-sized (ISC_STATUS).
            FStatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);
            FState = Devart.Dac.TCursorState.csInactive;
            // The cell starts at zero so GetStmtHandle and Finish see no statement until Prepare
            // allocates one.
            FStmtHandle = Marshal.AllocHGlobal(sizeof(IntPtr));
            Marshal.WriteIntPtr(FStmtHandle, IntPtr.Zero);
            int len;
            Guid GUID;
            string S;
            SysUtils.CreateGUID(out GUID);
            S = CreateCursorName(GUID);
            len = S == null ? 0 : S.Length;
            // One byte beyond the name holds the terminator: a 35-character name uses a 36-byte
            // block with a zero at offset 35.
            FCursor = Marshal.AllocHGlobal(len + 1);
            Marshal.WriteByte(FCursor, len, (Byte)(0));
            AnsiString tempS;
            tempS.Data = Borland.Delphi.Units.System.ToAnsiText(S);
            MemUtils.CopyBufferAnsi(tempS, FCursor, len);
            FQueryRowsAffected = true;
        }

        /// <summary>
        /// Only the first call has any effect, guarded by Disposed_. A statement that is not
        /// inactive is finished first, because Finish still reads the statement-handle cell and the
        /// status vector that are freed right after.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (GetCursorState() != Devart.Dac.TCursorState.csInactive)
                {
                    Finish();
                }

                if (FGCHandle != IntPtr.Zero)
                {
                    MemUtils.FreeGCHandle(FGCHandle);
                }

                FInXSQLDA?.Free();
                FOutXSQLDA?.Free();
                Marshal.FreeHGlobal(FStmtHandle);
                Marshal.FreeHGlobal(FStatusVector);
                Marshal.FreeHGlobal(FCursor);
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Runs the statement once. When it was not prepared, it is prepared here and finished in
        /// the finally, so a one-shot call leaves no statement behind. Parameters are bound, cached
        /// input blobs and arrays are written to the server, and the native execute call is chosen
        /// by statement type. The cursor state is set to csExecuted on success, or restored on
        /// failure before the error is raised. Rows affected are then queried.
        /// </summary>
        public void InternalExecute()
        {
            int ExecStatus;
            TIBCParamDesc Param;
            int i, j;
            TIBCBlob Blob;
            var Prepared = GetPrepared();
            if (!Prepared)
            {
                Prepare();
            }

            try
            {
                BindParams();
                // Blob and array content must reach the server before execute, since their slots
                // carry IDs created by writing.
                for (i = 0, j = FParams.Count - 1; i <= j; i++)
                {
                    Param = FParams[i] as TIBCParamDesc;
                    if (Param.GetIsBound())
                    {
                        switch (Param.DataType)
                        {
                            case 13:
                            case 14:
                            case 30:
                            {
                                Blob = Param.GetObject() as TIBCBlob;
                                // Cached is forced on here, so every non-null input blob is
                                // written; directions up to pdInput count as inputs.
                                Blob.Cached = true;
                                Blob.Streamed = FStreamedBlobs;
                                if ((Blob.Cached) && (!Param.GetNull()) && (Param.ParamType <= Devart.Dac.TParamDirection.pdInput))
                                {
                                    Blob.WriteBlob();
                                }

                                break;
                            }

                            case 17:
                            {
                                if ((Param.ParamType <= Devart.Dac.TParamDirection.pdInput) && (!Param.GetNull()) && ((Param.GetObject() as TCustomIBCArray).Cached))
                                {
                                    ((Param.GetObject() as TCustomIBCArray)).WriteArray();
                                }

                                break;
                            }
                        }
                    }
                }

                // The previous state is kept so a failed execute can put it back; csExecuting also
                // blocks Execute and ExecuteNext while the call runs.
                var prevCurs = GetCursorState();
                SetCursorState(Devart.Dac.TCursorState.csExecuting);
                GDS.Busy();
                try
                {
                    switch (FSQLType)
                    {
                        // Type 1 executes without output data; type 12 does the same and then
                        // names the cursor with FCursor; type 8 receives its outputs into the
                        // output descriptor in the same call; every other type uses the plain
                        // execute.
                        case 1:
                        {
                            ExecStatus = GDS.isc_dsql_execute2(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA, IntPtr.Zero);
                            break;
                        }

                        case 12:
                        {
                            ExecStatus = GDS.isc_dsql_execute2(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA, IntPtr.Zero);
                            Check(GDS.isc_dsql_set_cursor_name(FStatusVector, FStmtHandle, FCursor, 0));
                            break;
                        }

                        case 8:
                        {
                            ExecStatus = GDS.isc_dsql_execute2(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA, FOutXSQLDA.FXSQLDA);
                            break;
                        }

                        default:
                        {
                            ExecStatus = GDS.isc_dsql_execute(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA);
                            break;
                        }
                    }
                }

                finally
                {
                    GDS.Release();
                }

                // The state is set before Check so a failing statement is left in its earlier
                // state rather than in csExecuting.
                if (ExecStatus != 0)
                {
                    SetCursorState(prevCurs);
                }
                else
                {
                    SetCursorState(Devart.Dac.TCursorState.csExecuted);
                }

                Check(ExecStatus);
                // The count is queried only after a successful execute, since Check raises first
                // otherwise.
                FRowsAffected = GetRowsAffected();
            }

            finally
            {
                if (!Prepared)
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// Fetches the next row for statement types 1, 8 and 12 and returns true when a row came
        /// back. It returns false at once when a call is already executing. Otherwise it requires
        /// the csExecuted state and raises for any other statement type. On any failure the
        /// after-execute callback gets false and the exception is rethrown.
        /// </summary>
        public bool ExecuteNext()
        {
            int FetchStatus;
            bool result = false;
            if (GetCursorState() != Devart.Dac.TCursorState.csExecuting)
            {
                FExecuting = true;
                try
                {
                    // Fetching is only allowed after a successful execute, which leaves the state
                    // at csExecuted.
                    if (GetCursorState() != Devart.Dac.TCursorState.csExecuted)
                    {
                        RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCursorNotOpened"));
                    }

                    SetCursorState(Devart.Dac.TCursorState.csExecuting);
                    switch (FSQLType)
                    {
                        case 1:
                        case 8:
                        case 12:
                        {
                            GDS.Busy();
                            FetchStatus = GDS.isc_dsql_fetch(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FOutXSQLDA.FXSQLDA);
                            GDS.Release();
                            // Status 100 marks the end of the data: the result stays false and the
                            // state returns to executed.
                            if (FetchStatus == 100)
                            {
                                SetCursorState(Devart.Dac.TCursorState.csExecuted);
                                result = false;
                                break;
                            }
                            else if (FetchStatus == 0)
                            {
                                SetCursorState(Devart.Dac.TCursorState.csExecuted);
                            }
                            else
                            {
                                // Any other code drops the cursor to csInactive before Check
                                // raises the error from the status vector.
                                SetCursorState(Devart.Dac.TCursorState.csInactive);
                            }

                            Check(FetchStatus);
                            result = true;
                            break;
                        }

                        default:
                        {
                            RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCantExecuteNonSelectStatement"));
                            break;
                        }
                    }
                }

                catch (System.Exception E)
                {
                    object E1 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                    Borland.Delphi.Units.System.LastError = E1;
                    FExecuting = false;
                    if (FAfterExecute != null)
                    {
                        FAfterExecute(this, false);
                    }

                    throw;
                }

                // Output values are copied only after a fetch that returned a row.
                if (result)
                {
                    ReadOutParams();
                }
                FExecuting = false;
                if (FAfterExecute != null)
                {
                    FAfterExecute(this, true);
                }
            }

            return result;
        }

        /// <summary>
        /// Frees the native statement and resets the command to its unprepared state. The server
        /// call is made only with a handle present, an open connection and no fatal alerter error;
        /// otherwise the handle is simply dropped. The handle cell, the statement type and the
        /// cursor state are reset in the finally, even if the free call fails. The free status goes
        /// through Check only after that reset, so an error still leaves a clean, inactive command.
        /// </summary>
        public void Finish()
        {
            int Result = 0;
            try
            {
                if ((GetStmtHandle() != IntPtr.Zero) && (FConnection.GetConnected()) && (!GDS.AlerterFatalError))
                {
                    GDS.Busy();
                    try
                    {
                        // Tested again inside the busy section so the handle is freed once, with
                        // the cell cleared right after.
                        if (GetStmtHandle() != IntPtr.Zero)
                        {
                            Result = GDS.isc_dsql_free_statement(FStatusVector, FStmtHandle, 2);
                            Marshal.WriteIntPtr(FStmtHandle, IntPtr.Zero);
                        }
                    }

                    finally
                    {
                        GDS.Release();
                    }
                }
            }

            finally
            {
                Marshal.WriteIntPtr(FStmtHandle, IntPtr.Zero);
                FSQLType = 0;
                SetCursorState(Devart.Dac.TCursorState.csInactive);
            }

            Check(Result);
        }

        /// <summary>
        /// Rewrites SQL in one token scan. Every token except a recognised parameter is copied back
        /// unchanged, including blanks and comments. A colon followed by a name-like token becomes
        /// '?' or is written back as ':name'. With FScanParams the parameter list is rebuilt with
        /// one entry per occurrence. After the RETURNING trigger, names are gathered into output
        /// parameters instead of being rewritten.
        /// </summary>
        public override string ParseSQL(string SQL, Devart.Dac.TParamDescs Params, [DefaultParameterValue(true)] bool ReplaceAll, [DefaultParameterValue("")] string RenamePrefix)
        {
            string result;
            if (Params == null)
            {
                Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 3686);
            }

            int tok;
            int LastTok;
            bool AddRef;
            bool RetReplace;
            System.Text.StringBuilder StrBld;
            string P, S1 = null;
            TIBCParser Scanner;
            int StartPos;
            int Len;
            const char DQ = '"';
            const char DQ1 = '"';
            FParsedSQLType = 0;
            AddRef = false;
            RetReplace = false;
            tok = 0;
            LastTok = 0;
            // With FScanParams the list is emptied first, so it ends up holding exactly what this
            // scan finds.
            if (FScanParams)
            {
                Params.Clear();
            }

            // The builder starts with room for one and a half times the input, since rewriting
            // changes the length only slightly.
            StrBld = new System.Text.StringBuilder(SQL == null ? 0 : SQL.Length + (int)((SQL == null ? 0 : SQL.Length) / 2));
            try
            {
                Scanner = new TIBCParser(SQL);
                try
                {
                    // Blanks, comments and quoted strings are kept as tokens with their original
                    // case, so text copied token by token matches the input.
                    Scanner.OmitBlank = false;
                    Scanner.OmitComment = false;
                    Scanner.QuotedString = true;
                    Scanner.Uppered = false;
                    Scanner.DecSeparator = '.';
                    Scanner.ToBegin();
                    while (true)
                    {
                        // tok still holds the previous token here, so RETURNING mode starts with
                        // the token after 134. It also needs the check enabled in IBCClassesUni,
                        // GetIsFBConnection true and AddRef still false. Once on, it stays on for
                        // the rest of the text.
                        if ((!RetReplace) && (tok == 134) && (!IBCClassesUni.DisableReturningKeyword) && (GetIsFBConnection()) && (!(AddRef)))
                        {
                            RetReplace = true;
                            S1 = "";
                            FParsedSQLType = 2;
                        }

                        // LastTok skips tokens -107 and -108, so the 109 then 1003 test still
                        // matches when those tokens lie between the two.
                        if ((tok != -107) && (tok != -108))
                        {
                            LastTok = tok;
                        }

                        tok = Scanner.GetNext(out P);
                        // This pair sets the parsed type to 100; if the RETURNING mode also
                        // starts, whichever is set later wins.
                        if ((tok == 1003) && (LastTok == 109))
                        {
                            FParsedSQLType = 100;
                        }

                        {
                            // AddRef latches: after any of the listed token codes it stays true,
                            // and from then on no colon is taken as a parameter and RETURNING mode
                            // cannot begin.
                            bool NewAddRef = true;
                            if (!(AddRef))
                            {
                                NewAddRef = (tok == 103) || (tok == 1005) || (tok == 1009) || (tok == 1000) || (tok == 1007) || (tok == 1012) || (tok == 1018);
                            }

                            AddRef = NewAddRef;
                        }
                        var IsParam = !(AddRef);
                        // Only token 3 outside the AddRef region marks a parameter; that token is
                        // not copied, because the name after it decides what gets written.
                        if (((tok == 3) && (IsParam)))
                        {
                            IsParam = true;
                        }
                        else
                        {
                            IsParam = false;
                        }

                        if (!(IsParam))
                        {
                            StrBld.Append(P);
                        }

                        // Ordinary tokens end the iteration here unless RETURNING mode is on; the
                        // end token 0 always goes on so the loop can stop below.
                        if (!((tok == 0) || (IsParam)))
                        {
                            if (!RetReplace)
                            {
                                continue;
                            }
                        }

                        // In RETURNING mode without FScanParams only colons reach this block, so
                        // the text is copied but no output parameters are made.
                        if (IsParam || (RetReplace && FScanParams))
                        {
                            if (IsParam)
                            {
                                tok = Scanner.GetNext(out P);
                            }

                            // Only tokens -103, -105 or 100 and above are taken as names.
                            if ((tok == -103) || (tok == -105) || (tok >= 100))
                            {
                                string ParamName = P;
                                Len = ParamName == null ? 0 : ParamName.Length;
                                // Surrounding double quotes are removed for the name: a token "My
                                // Par" of length 8 becomes My Par by copying 6 characters from
                                // position 2. An unreplaced parameter is still written with the
                                // original token P.
                                if ((ParamName[0] == DQ) && (ParamName[Len - 1] == DQ1))
                                {
                                    ParamName = Borland.Delphi.Units.System.Copy(ParamName, 2, Len - 2);
                                }

                                // Names in RETURNING mode build one output name: the first gives
                                // RET_ plus the name, and later ones before the next comma join
                                // with underscores, so ID then NAME make RET_ID_NAME.
                                if (RetReplace)
                                {
                                    if (Borland.Delphi.Units.System.CompareStr(S1, "") == 0)
                                    {
                                        S1 = "RET_" + ParamName;
                                    }
                                    else
                                    {
                                        S1 = S1 + "_" + ParamName;
                                    }
                                }
                                else
                                {
                                    S1 = ParamName;
                                }

                                if (!RetReplace)
                                {
                                    if (FScanParams)
                                    {
                                        var Param = new TIBCParamDesc();
                                        Param.SetName(S1);
                                        Params.Add(Param);
                                    }

                                    // Example: with ReplaceAll false, FScanParams false and Params
                                    // holding only A, ':A' becomes '?' while ':B' is written back
                                    // as ':B'.
                                    if (ReplaceAll || (Params.FindParam(S1) != null))
                                    {
                                        StrBld.Append('?');
                                    }
                                    else
                                    {
                                        StrBld.Append(':' + P);
                                    }
                                }
                            }
                            else
                            {
                                if (RetReplace)
                                {
                                    // A comma or the end of the text closes the gathered name: a
                                    // non-empty S1 becomes a new output parameter and is cleared
                                    // for the next one.
                                    if ((Borland.Delphi.Units.System.CompareStr(P, ",") == 0) || (tok == 0))
                                    {
                                        if (Borland.Delphi.Units.System.CompareStr(S1, "") != 0)
                                        {
                                            var Param = new TIBCParamDesc();
                                            Param.SetName(S1);
                                            Param.ParamType = Devart.Dac.TParamDirection.pdOutput;
                                            Params.Add(Param);
                                            S1 = "";
                                        }
                                    }
                                }
                            }
                        }

                        // Token 0 ends the text; it has already been appended above.
                        if (tok == 0)
                        {
                            break;
                        }
                    }
                }

                finally
                {
                    Scanner.Free();
                }

                result = StrBld.ToString();
            }

            finally
            {
                TObjectHelper.Free(StrBld);
            }

            return result;
        }

        /// <summary>
        /// Builds a call to a stored procedure and returns it with ':name' parameter markers, while
        /// FSQL receives the same text with '?' placeholders. With NeedDescribe the input parameter
        /// list is read from the system catalog, and the statement is then prepared and unprepared
        /// so parameters get their types. Without it, the bound input parameters already in the
        /// list are used. The parsed type is reset to 0 in every case.
        /// </summary>
        public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            TIBCParamDesc Param;
            TGDSRecordSet Query;
            int i, j;
            string result;
            // an unquoted name is the engine's upper-case name, as the description below reads it
            string ProcName = SQLInfo.IsQuoted(SysUtils.Trim(Name)) ? Name : Devart.Dac.Units.CRFunctions._UpperCase(SysUtils.Trim(Name));
            // IsQuery picks the SELECT form, which reads the procedure as a row source; otherwise
            // EXECUTE PROCEDURE is used.
            if (IsQuery)
            {

                result = "SELECT * FROM " + NormalizeObjectName(this, ProcName);
            }
            else
            {
                result = "EXECUTE PROCEDURE " + NormalizeObjectName(this, ProcName);
            }

            try
            {
                string Str;
                string ParamName;
                object ParamStr;
                IntPtr AllocPtr;
                bool Flag;
                // The parameter list is cleared and rebuilt from the catalog, so parameters set
                // before are lost; the database and transaction checks run before the helper query
                // uses them.
                if (NeedDescribe)
                {
                    ClearParams();
                    CheckDatabase();
                    CheckTransaction();
                    Query = new TGDSRecordSet();
                    try
                    {
                        Query.SetConnection(FConnection as Devart.Dac.TCRConnection);
                        Query.SetTransaction(FTransaction);
                        if (SQLInfo.IsQuoted(SysUtils.Trim(Name)))
                        {
                            ParamName = SQLInfo.UnQuote(SysUtils.Trim(Name));
                        }
                        else
                        {
                            ParamName = Devart.Dac.Units.CRFunctions._UpperCase(SysUtils.Trim(Name));
                        }

                        // ParamName is the catalog form of the procedure name (unquoted, or
                        // upper-cased when unquoted), quoted here as a string literal; rows come
                        // back in parameter order so placeholders line up with parameters.
                        Str = "SELECT P.RDB$PARAMETER_NAME " + Environment.NewLine +
                        "FROM RDB$PROCEDURE_PARAMETERS P" + Environment.NewLine +
                        "WHERE P.RDB$PROCEDURE_NAME = " + Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'') + Environment.NewLine +
                        "  AND P.RDB$PARAMETER_TYPE = 0 " + Environment.NewLine +
                        "ORDER BY P.RDB$PARAMETER_NUMBER";
                        Query.SetSQL(Str);
                        Query.SetProp(27, false);
                        Query.SetProp(25, true);
                        ((Devart.Dac.TCRRecordSet)Query).Open();
                        Query.FetchAll();
                        ((Devart.Dac.TMemData)Query).SetToBegin();
                        FSQL = "";
                        // Example: catalog rows A and B give "EXECUTE PROCEDURE P(:A, :B)" and
                        // FSQL "EXECUTE PROCEDURE P(?, ?)", with ", " appended while rows remain
                        // and ")" after the last; with no rows neither text gets parentheses.
                        if (Query.RecordCount > 0)
                        {
                            AllocPtr = IntPtr.Zero;
                            Query.AllocRecBuf(out AllocPtr);
                            result = result + '(';
                            FSQL = result;
                            try
                            {
                                ((Devart.Dac.TCRRecordSet)Query).GetNextRecord(AllocPtr);
                                while (!Query.Eof)
                                {
                                    Query.GetFieldAsVariant(1, AllocPtr, out ParamStr);
                                    Param = AddParam() as TIBCParamDesc;
                                    Param.ParamType = Devart.Dac.TParamDirection.pdInput;
                                    Param.Name = SysUtils.Trim((Borland.Vcl.VariantHelper.op_Implicit(ParamStr)));
                                    FSQL = FSQL + "?";
                                    result = result + ":" + NormalizeObjectName(this, Param.Name);
                                    ((Devart.Dac.TCRRecordSet)Query).GetNextRecord(AllocPtr);
                                    if (!Query.Eof)
                                    {
                                        Str = ", ";
                                    }
                                    else
                                    {
                                        Str = ")";
                                    }

                                    FSQL = FSQL + Str;
                                    result = result + Str;
                                }
                            }

                            finally
                            {
                                // The record buffer is freed only if AllocRecBuf set it, even when
                                // reading the rows fails.
                                if (AllocPtr != IntPtr.Zero)
                                {
                                    Query.FreeRecBuf(AllocPtr);
                                }
                            }
                        }
                        else
                        {
                            FSQL = result;
                        }
                    }

                    finally
                    {
                        Query.Free();
                    }

                    // FUserSQL keeps the named form and FSQL the placeholder form that Prepare
                    // sends. Prepare runs with FUseDescribeParams forced on, so the parameters get
                    // their server types and outputs are appended, and Unprepare releases the
                    // statement again. The finally restores the flag even when preparing fails.
                    FUserSQL = result;
                    Flag = FUseDescribeParams;
                    FUseDescribeParams = true;
                    try
                    {
                        Prepare();
                        Unprepare();
                    }

                    finally
                    {
                        FUseDescribeParams = Flag;
                    }
                }
                else
                {
                    // Only bound input parameters, in list order, enter the call: bound X and Y
                    // give "(:X, :Y)" and "(?, ?)", and with none bound no parentheses are added.
                    Str = result;
                    Flag = false;
                    j = FParams.Count - 1;
                    for (i = 0; i <= j; i++)
                    {
                        Param = FParams[i] as TIBCParamDesc;
                        if ((Param.ParamType == Devart.Dac.TParamDirection.pdInput) && (Param.GetIsBound()))
                        {
                            if (!Flag)
                            {
                                Str = Str + '(';
                                result = result + '(';
                            }
                            else
                            {
                                Str = Str + ", ";
                                result = result + ", ";
                            }

                            Str = Str + '?';
                            result = result + ":" + NormalizeObjectName(this, Param.Name);
                            Flag = true;
                        }
                    }

                    if (Flag)
                    {
                        Str = Str + ')';
                        result = result + ')';
                    }

                    FSQL = Str;
                    FUserSQL = result;
                }
            }

            finally
            {
                FParsedSQLType = 0;
            }

            return result;
        }

        /// <summary>
        /// Creates the parameter type this command uses and appends it to FParams, returning it for
        /// the caller to configure.
        /// </summary>
        public override Devart.Dac.TParamDesc AddParam()
        {
            Devart.Dac.TParamDesc result = new TIBCParamDesc();
                {
                    FParams.Add(result);
                }

            return result;
        }

        /// <summary>
        /// Points each descriptor slot at its parameter's buffer and sets the server type, length
        /// and scale from the parameter's data type. A first pass counts inputs and decides whether
        /// outputs need a server description. The descriptors are then sized and described where
        /// required. A second pass fills the slot of every bound parameter, converting strings,
        /// dates and BCD values into their internal buffers for inputs.
        /// </summary>
        public void BindParams()
        {
            byte[] TempBuf = default(byte[]);
            TBcd Value = default(TBcd);
            Value.__Initialize__();
            TIBCParamDesc Param;
            TSQLVARAccessor column;
            int i, j;
            int k = 0;
            int l = 0;
            TIBCBlob Blob;
            TCustomIBCArray Obj;
            bool NeedDescribe = false;
            AnsiString tempAS;
            int tj;
            // Inputs are parameters whose direction is at or before pdInput; k counts them and l
            // counts the unbound ones among them.
            for (i = 0, j = Params.Count - 1; i <= j; i++)
            {
                Param = Params[i] as TIBCParamDesc;
                if (Param.GetParamType() <= Devart.Dac.TParamDirection.pdInput)
                {
                    k++;
                    if (!Param.GetIsBound())
                    {
                        l++;
                    }
                }
                else
                {
                    // An output needs the server's description when its type is 0, when it is one
                    // of 1, 21, 22, 25, 102 or 103 with Size 0, or when it is 28 with Scale 0.
                    // Once set, NeedDescribe stays true. An output of type 25 with Size 20 is
                    // bound as given, while with Size 0 it triggers describing.
                    if ((NeedDescribe) || (Param.GetDataType() == 0) || !((((Param.GetDataType() != 1) && ((Param.GetDataType() < 21) || ((Param.GetDataType() >= 23) && (Param.GetDataType() != 25) && ((Param.GetDataType() < 102) || (Param.GetDataType() >= 104))))) || (Param.Size != 0)) && ((Param.GetDataType() != 28) || (Param.Scale != 0))))
                    {
                        NeedDescribe = true;
                    }
                }
            }

            // The input descriptor is sized for bound inputs only and the output one for all
            // outputs: 3 inputs with 1 unbound and 2 outputs give CheckSQLDA(2, 2).
            CheckSQLDA(k - l, Params.Count - k);
            // EXECUTE PROCEDURE (statement type 8) returns its outputs: those not given are described
            if ((NeedDescribe) || (FSQLType == 8))
            {
                DescribeParams(false, k);
            }

            for (i = 0, tj = Params.Count - 1; i <= tj; i++)
            {
                Param = Params[i] as TIBCParamDesc;
                if (Param.GetIsBound())
                {
                    Param.SyncIndicator();
                    // Parameters are laid out inputs first, so position i below k uses input slot
                    // i and later ones use output slot i - k, the same layout DescribeParams and
                    // ReadOutParams assume.
                    if (i < k)
                    {
                        column = FInXSQLDA[i];
                    }
                    else
                    {
                        column = FOutXSQLDA[i - k];
                    }

                    // Every bound slot shares the parameter's indicator, and precision is cleared
                    // before the type-specific code sets what it needs.
                    column.sqlind = Param.IndicatorPtr();
                    column.sqlprecision = 0;
                    switch (Param.DataType)
                    {
                        // Type 0 is allowed only for a null input, which is sent as a string slot;
                        // anything else raises an error naming the parameter.
                        case 0:
                        {
                            if ((Param.GetNull()) && (Param.ParamType <= Devart.Dac.TParamDirection.pdInput))
                            {
                                column.sqltype = 453;
                            }
                            else
                            {
                                throw new Exception(SysUtils.Format(Borland.Delphi.Units.System.Trm(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownParamDataType"), Param.GetName()));
                            }

                            break;
                        }

                        case 1:
                        case 102:
                        {
                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.DataType == 1))
                            {
                                column.sqltype = 449;
                            }
                            else
                            {
                                column.sqltype = 453;
                            }

                            // An output without a size takes the slot length from the describe, so
                            // its buffer fits what the server returns.
                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.Size == 0))
                            {
                                Param.SetSize(column.sqllen);
                            }

                            if (FConnection.FUseUnicode)
                            {
                                // With Unicode a separate internal buffer is allocated once, when
                                // it still shares the value buffer: Size 10 with 4 bytes per
                                // character gives 40 bytes, or 42 for an output of type 1, which
                                // leaves room for the 2-byte length.
                                if (Param.InternalValuePtr() == Param.FValue)
                                {
                                    Param.FInternalSize = Param.Size * FConnection.FCharLength;
                                    if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.DataType == 1))
                                    {
                                        Param.FInternalSize = Param.FInternalSize + 2;
                                    }

                                    Param.FInternalValue = Marshal.AllocHGlobal(Param.FInternalSize);
                                    MemUtils.FillChar(Param.FInternalValue, Param.FInternalSize, 0);
                                }

                                // Inputs are converted to UTF-8 and the slot length is the
                                // converted byte count; outputs get the full size in bytes.
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    column.sqllen = (ushort)(IBCCallUni.AnsiToUtf8(Param.ValuePtr(), Param.FInternalValue, Param.FInternalSize));
                                }
                                else
                                {
                                    column.sqllen = (ushort)(Param.Size * FConnection.FCharLength);
                                }
                            }
                            else
                            {
                                // Without Unicode an input's length is its zero-terminated length,
                                // or 0 without a buffer; an output keeps the length from the
                                // describe unless it has a size of its own.
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    if (Param.ValuePtr() == IntPtr.Zero)
                                    {
                                        column.sqllen = 0;
                                    }
                                    else
                                    {
                                        column.sqllen = (ushort)(MemUtils.StrLen(Param.ValuePtr()));
                                    }
                                }
                                else
                                {
                                    if (Param.Size > 0)
                                    {
                                        column.sqllen = (ushort)(Param.Size);
                                    }
                                }
                            }

                            break;
                        }

                        case 21:
                        case 22:
                        {
                            if (Param.DataType == 22)
                            {
                                column.sqltype = 449;
                            }
                            else
                            {
                                column.sqltype = 453;
                            }

                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.Size == 0))
                            {
                                Param.SetSize(column.sqllen);
                            }

                            // Outputs and type 21 use their size as the length; an input of type
                            // 22 reads its length from the 2-byte prefix of the value.
                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) || (Param.DataType == 21))
                            {
                                if (Param.Size > 0)
                                {
                                    column.sqllen = (ushort)(Param.Size);
                                }
                            }
                            else
                            {
                                if (Param.ValuePtr() == IntPtr.Zero)
                                {
                                    column.sqllen = 0;
                                }
                                else if (Param.DataType == 22)
                                {
                                    column.sqllen = (ushort)(Marshal.ReadInt16(Param.ValuePtr()));
                                }
                            }

                            break;
                        }

                        case 25:
                        case 103:
                        {
                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.DataType == 25))
                            {
                                column.sqltype = 449;
                            }
                            else
                            {
                                column.sqltype = 453;
                            }

                            if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.Size == 0))
                            {
                                // With more than one byte per character the size in characters is
                                // the byte length divided by that width, plus one: sqllen 40 with
                                // 4 bytes per character gives size 11.
                                if (FConnection.FCharLength > 1u)
                                {
                                    Param.SetSize((Int32)(column.sqllen) / (Int32)((byte)(FConnection.FCharLength)) + (Int32)(1));
                                }
                                else
                                {
                                    Param.SetSize(column.sqllen);
                                }
                            }

                            if (FConnection.FUseUnicode)
                            {
                                if (Param.InternalValuePtr() == Param.FValue)
                                {
                                    Param.FInternalSize = Param.Size * FConnection.FCharLength;
                                    if ((Param.ParamType == Devart.Dac.TParamDirection.pdOutput) && (Param.DataType == 25))
                                    {
                                        Param.FInternalSize = Param.FInternalSize + 2;
                                    }

                                    Param.FInternalValue = Marshal.AllocHGlobal(Param.FInternalSize);
                                    MemUtils.FillChar(Param.FInternalValue, Param.FInternalSize, 0);
                                }

                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    // Wide input text is converted to UTF-8 into the internal
                                    // buffer, and the slot length is the resulting byte count.
                                    column.sqllen = (ushort)(IBCCallUni.WsToUtf8(Param.ValuePtr(), Param.FInternalValue, Param.FInternalSize));
                                }
                                else
                                {
                                    column.sqllen = (ushort)(Param.Size * FConnection.FCharLength);
                                }
                            }
                            else
                            {
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    if (Param.ValuePtr() == IntPtr.Zero)
                                    {
                                        column.sqllen = 0;
                                    }
                                    else
                                    {
                                        // Without Unicode the wide text is turned into Ansi bytes
                                        // in an internal buffer of 6 bytes per character,
                                        // allocated once; the slot length is the Ansi byte count.
                                        if (Param.InternalValuePtr() == Param.FValue)
                                        {
                                            Param.FInternalSize = Param.Size * 6;
                                            Param.FInternalValue = Marshal.AllocHGlobal(Param.FInternalSize);
                                        }

                                        tempAS.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringUni(Param.FValue));
                                        Marshal.Copy(tempAS.Data, 0, Param.FInternalValue, tempAS.Data == null ? 0 : tempAS.Data.Length);
                                        column.sqllen = (ushort)(tempAS.Data == null ? 0 : tempAS.Data.Length);
                                    }
                                }
                                else
                                {
                                    if (Param.Size > 0)
                                    {
                                        column.sqllen = (ushort)(Param.Size);
                                    }
                                }
                            }

                            break;
                        }

                        case 6:
                        case 7:
                        case 8:
                        {
                            // Under dialect 3 and above, dates and times get 4-byte slots of their
                            // own; otherwise each of the three types is sent as an 8-byte
                            // timestamp. Only inputs are converted now, while outputs are
                            // converted back by ReadOutParams.
                            if ((Param.DataType == 6) && (FConnection.FDBSQLDialect >= 3))
                            {
                                column.sqltype = 571;
                                column.sqllen = 4;
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    IBCClassesUni.DateTimeToSQLDate(Param.GetAsDateTime(), Param.InternalValuePtr());
                                }
                            }
                            else if ((Param.DataType == 7) && (FConnection.FDBSQLDialect >= 3))
                            {
                                column.sqltype = 561;
                                column.sqllen = 4;
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    IBCClassesUni.DateTimeToSQLTime(Param.GetAsDateTime(), Param.InternalValuePtr());
                                }
                            }
                            else
{
                                column.sqltype = 511;
                                column.sqllen = 8;
                                if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                                {
                                    IBCClassesUni.DateTimeToSQLTimeStamp(Param.GetAsDateTime(), Param.InternalValuePtr());
                                }
                            }

                            break;
                        }

                        // These data types all use the same 2-byte integer slot with scale 0.
                        case 2:
                        case 3:
                        {
                            column.sqltype = 501;
                            column.sqlscale = 0;
                            column.sqllen = 2;
                            break;
                        }

                        case 9:
                        case 34:
                        {
                            column.sqltype = 501;
                            column.sqlscale = 0;
                            column.sqllen = 2;
                            break;
                        }

                        case 4:
                        {
                            column.sqltype = 497;
                            column.sqlscale = 0;
                            column.sqllen = 4;
                            break;
                        }

                        case 5:
                        {
                            column.sqlscale = 0;
                            column.sqltype = 481;
                            column.sqllen = 8;
                            break;
                        }

                        case 11:
                        {
                            column.sqltype = 581;
                            column.sqlscale = 0;
                            column.sqllen = 8;
                            break;
                        }

                        // These types share an 8-byte slot with the scale fixed at -4, that is
                        // four decimal places.
                        case 12:
                        case 27:
                        {
                            column.sqltype = 581;
                            column.sqlscale = -4;
                            column.sqllen = 8;
                            break;
                        }

                        // FMTBCD values travel as an 8-byte scaled integer. For inputs the scale
                        // comes from the BCD value itself. For outputs the slot takes the
                        // parameter's scale and precision when Scale is set, and otherwise the
                        // parameter takes the described ones: Scale 3 gives sqlscale -3.
                        case 28:
                        {
                            column.sqltype = 581;
                            column.sqllen = 8;
                            if (Param.ParamType <= Devart.Dac.TParamDirection.pdInput)
                            {
                                Array.Resize(ref TempBuf, 34);
                                Marshal.Copy(Param.FValue, TempBuf, 0, 34);
                                Value = Borland.Vcl.TBcd.FromBytes(TempBuf);
                                Value.daz();
                                column.sqlscale = (short)(-1 * Borland.Vcl.Units.FMTBcd.BcdScale(Value));
                                // Clearing all of byte 1 but its top bit keeps the digits and sign
                                // but drops the decimal places, so BcdToStr yields the scaled
                                // integer: 123.45 gives sqlscale -2 and the Int64 12345.
                                TempBuf[1] = (byte)(TempBuf[1] & 128);
                                Value = Borland.Vcl.TBcd.FromBytes(TempBuf);
                                Value.daz();
                                if (!Param.GetNull())
                                {
                                    Marshal.WriteInt64(Param.InternalValuePtr(), SysUtils.StrToInt64(Borland.Vcl.Units.FMTBcd.BcdToStr(Value)));
                                }
                            }
                            else
                            {
                                if (Param.Scale == 0)
                                {
                                    Param.Scale = -1 * column.sqlscale;
                                    Param.Precision = column.sqlprecision;
                                }
                                else
                                {
                                    column.sqlscale = (short)(-1 * Param.Scale);
                                    column.sqlprecision = (short)(Param.Precision);
                                }
                            }

                            break;
                        }

                        case 10:
                        {
                            // Client libraries older than version 7 get this type as a 2-byte
                            // integer slot.
                            if (GDS.Version < (Borland.Delphi.Currency)(7))
                            {
                                column.sqltype = 501;
                            }
                            else
                            {
                                column.sqltype = 591;
                            }

                            column.sqlscale = 0;
                            column.sqllen = 2;
                            break;
                        }

                        case 13:
                        case 14:
                        case 30:
                        {
                            // A value (the text or bytes a dataset hands on) goes into a blob of its own.
                            object ParamValue = Param.GetValue();
                            if (!(ParamValue is TIBCBlob))
                            {
                                Blob = new TIBCBlob(Param.DataType == 30);
                                if (ParamValue is byte[])
                                    Blob.AsBytes = (byte[])ParamValue;
                                else if (!Param.GetNull())
                                    Blob.AsString = Convert.ToString(ParamValue);
                                // the value, encrypted already by SetValue, goes in as it is (SetObject would encrypt it again)
                                Param.FData = Blob;
                            }

                            // The blob takes the command's connection, transaction and streaming
                            // option before its ID pointer is taken.
                            Blob = Param.GetObject() as TIBCBlob;
                            Blob.Connection = FConnection;
                            Blob.Transaction = FTransaction;
                            Blob.Streamed = FStreamedBlobs;
                            // Blobs and arrays bind their server ID, not their content, as the
                            // column data. A memo's is a text blob in the connection's charset (the
                            // scale), which the server converts into a CHAR or VARCHAR column.
                            Param.FInternalValue = Blob.GetIDPtr();
                            column.sqltype = 521;
                            column.sqlsubtype = (short)(Param.DataType == 13 ? Blob.SubType : 1);
                            column.sqlscale = (short)(Param.DataType == 13 ? 0 : FConnection.FCharsetId);
                            column.sqllen = 8;
                            break;
                        }

                        case 17:
                        {
                            // An array binds its ID like a blob, with the slot scale taken from
                            // the array's item scale.
                            Obj = Param.GetObject() as TCustomIBCArray;
                            Obj.Connection = FConnection;
                            Obj.Transaction = FTransaction;
                            Param.FInternalValue = TIBCArrayUtils.GetArrayIDPtr(TIBCArrayUtils.ArrayUtilsClassInfo.Instance, Obj);
                            column.sqltype = 541;
                            column.sqlscale = (short)(Obj.ItemScale);
                            column.sqllen = 8;
                            break;
                        }
                    }

                    // The slot's data pointer is set last, after the cases above may have replaced
                    // the internal buffer.
                    column.sqldata = Param.InternalValuePtr();
                }
            }
        }

        public override Devart.Dac.TParamDesc.SelfClass GetParamDescType()
        {
            Devart.Dac.TParamDesc.SelfClass result = TIBCParamDesc.ParamDescClassInfo.Instance;
            return result;
        }

        public TIBCParamDesc GetParam(int Index)
        {
            TIBCParamDesc result = Params[Index] as TIBCParamDesc;
            return result;
        }

        /// <summary>
        /// Asks the server to cancel the running operation on this connection, only while executing
        /// with a statement allocated.
        /// </summary>
        public override void BreakExec()
        {
            if ((Executing) && (GetStmtHandle() != IntPtr.Zero))
            {
                Check(GDS.fb_cancel_operation(FStatusVector, FConnection.FDatabaseHandle, IBCCallUni.CANCEL_OPTION));
            }
        }

        /// <summary>
        /// Allocates and prepares the native statement for FSQL, then reads its type from the
        /// server. It does nothing unless the cursor is inactive, and it raises for empty SQL.
        /// Statement types 6, 7 and 9 are refused. With FUseDescribeParams all parameters are
        /// described before base.Prepare runs. Any failure finishes the statement, so a
        /// half-prepared handle is released before the exception is rethrown.
        /// </summary>
        public override void Prepare()
        {
            CheckDatabase();
            CheckTransaction();
            if (GetCursorState() == Devart.Dac.TCursorState.csInactive)
            {
                FSQLType = 0;
                if (Borland.Delphi.Units.System.CompareStr(SysUtils.Trim(FSQL), "") == 0)
                {
                    RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SEmptySQL"));
                }

                try
                {
                    GDS.Busy();
                    try
                    {
                        IntPtr Request, Buffer;
                        int Status;
                        byte[] Str;
                        Check(GDS.isc_dsql_alloc_statement2(FStatusVector, FConnection.FDatabaseHandle, FStmtHandle));
                        // The SQL is converted according to the connection's Unicode setting and
                        // freed right after the prepare call, whether it succeeds or not.
                        Str = IBCCallUni.StringToPtrGDS(FSQL, FConnection.FUseUnicode);
                        try
                        {
                            Check(GDS.isc_dsql_prepare(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, 0, Str, (ushort)FConnection.FSQLDialect, IntPtr.Zero));
                        }

                        finally
                        {
                            IBCCallUni.FreeStringGDS(Str, FConnection.FUseUnicode);
                        }

                        // The type is asked for with a one-byte request into an 8-byte reply,
                        // which must start with the same byte.
                        Request = Marshal.AllocHGlobal(1);
                        Marshal.WriteByte(Request, (Byte)(21));
                        Buffer = Marshal.AllocHGlobal(8);
                        try
                        {
                            Check(GDS.isc_dsql_sql_info(FStatusVector, FStmtHandle, 1, Request, 8, Buffer));
                            if (Marshal.ReadByte(Buffer) != 21)
                            {
                                RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SSQLInfoError"));
                            }

                            // The 2-byte length at offset 1 says whether the value at offset 3 is
                            // 2 or 4 bytes wide; any other length leaves FSQLType at 0.
                            Status = Marshal.ReadInt16(Buffer, 1);
                            switch (Status)
                            {
                                case 2:
                                {
                                    FSQLType = (ushort)(Marshal.ReadInt16(Buffer, 3));
                                    break;
                                }

                                case 4:
                                {
                                    FSQLType = (ushort)(Marshal.ReadInt32(Buffer, 3));
                                    break;
                                }
                            }
                        }

                        finally
                        {
                            Marshal.FreeHGlobal(Buffer);
                            Marshal.FreeHGlobal(Request);
                        }
                    }

                    finally
                    {
                        GDS.Release();
                    }

                    if ((FSQLType == 7) || (FSQLType == 6) || (FSQLType == 9))
                    {
                        RaiseError(Borland.Delphi.Units.System.Trm(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SWrongSQLType"));
                    }

                    // Describing happens before base.Prepare, so the parameters are complete when
                    // the prepared state is reached.
                    if (FUseDescribeParams)
                    {
                        DescribeParams(true, 0);
                    }

                    base.Prepare();
                }

                catch (System.Exception E)
                {
                    object E1 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                    Borland.Delphi.Units.System.LastError = E1;
                    Finish();
                    throw;
                }
            }
        }

        /// <summary>
        /// Does nothing while inactive; otherwise the native statement is freed before the base
        /// class unprepares.
        /// </summary>
        public override void Unprepare()
        {
            if (GetCursorState() != Devart.Dac.TCursorState.csInactive)
            {
                Finish();
                base.Unprepare();
            }
        }

        /// <summary>
        /// Any state from csPrepared onward counts as prepared, so an executed command stays
        /// prepared until Finish.
        /// </summary>
        public override bool GetPrepared()
        {
            bool result = GetCursorState() >= Devart.Dac.TCursorState.csPrepared;
            return result;
        }

        /// <summary>
        /// Runs the statement through InternalExecute unless a call is already executing, then
        /// copies output values with ReadOutParams. On failure the last error is recorded, the
        /// executing flag is cleared and the after-execute callback gets false before the exception
        /// is rethrown; on success it gets true.
        /// </summary>
        public override void Execute([DefaultParameterValue(1)] int Iters)
        {
            if (GetCursorState() != Devart.Dac.TCursorState.csExecuting)
            {
                FExecuting = true;
                try
                {
                    InternalExecute();
                }

                catch (System.Exception E)
                {
                    object E1 = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                    Borland.Delphi.Units.System.LastError = E1;
                    FExecuting = false;
                    if (FAfterExecute != null)
                    {
                        FAfterExecute(this, false);
                    }

                    throw;
                }

                // Outputs are read only after a successful execute, which for type 8 statements
                // has filled the output descriptor.
                ReadOutParams();
                FExecuting = false;
                if (FAfterExecute != null)
                {
                    FAfterExecute(this, true);
                }
            }
        }

        /// <summary>
        /// Sends several statements to the server in one immediate batch call under the command's
        /// transaction. Each statement is converted and copied into its own zero-terminated
        /// unmanaged block, and the block addresses form the array the call reads. A null or empty
        /// array does nothing. Every block is freed in the finally, whether the call succeeds or
        /// fails.
        /// </summary>
        public unsafe void ExecuteBatch(string[] Statements)
        {
            int j;
            int statements_length = Statements == null ? 0 : Statements.Length;
            if (statements_length != 0)
            {
                int i, i_ub;
                int Status, SZ;
                IntPtr StatusVector, ResVector;
                byte[][] Ptrs = default(byte[][]);
                IntPtr[] P = default(IntPtr[]);
                Array.Resize(ref Ptrs, statements_length);
                // The local vector allows 4 bytes per statement; errors are reported through the
                // command's own status vector.
                StatusVector = Marshal.AllocHGlobal(statements_length << 2);
                // One pointer per statement, and 4 bytes per statement for the results: 3
                // statements on a 64-bit process take 24 and 12 bytes.
                ResVector = Marshal.AllocHGlobal(statements_length * sizeof(IntPtr));
                Array.Resize(ref P, statements_length);
                IntPtr ResultPtr = Marshal.AllocHGlobal(statements_length << 2);
                try
                {
                    for (i = 0, i_ub = statements_length - 1; i <= i_ub; i++)
                    {
                        Ptrs[i] = IBCCallUni.StringToPtrGDS(Statements[i], FConnection.FUseUnicode);
                        SZ = Ptrs[i] == null ? 0 : Ptrs[i].Length;
                        P[i] = Marshal.AllocHGlobal(SZ + 1);
                        Marshal.Copy(Ptrs[i], 0, P[i], SZ);
                        Marshal.WriteByte(P[i], SZ, (Byte)(0));
                        Marshal.WriteIntPtr(ResVector, i * sizeof(IntPtr), P[i]);
                    }

                    GDS.Busy();
                    Status = GDS.isc_dsql_batch_execute_immed(FStatusVector, FConnection.FDatabaseHandle, FTransaction.FTransactionHandle, FConnection.FSQLDialect, (uint)(statements_length), ResVector, ResultPtr);
                    GDS.Release();
                    // The batch status is checked after Release, so a failure raises from the
                    // command's status vector.
                    Check(Status);
                }

                finally
                {
                    Marshal.FreeHGlobal(StatusVector);
                    Marshal.FreeHGlobal(ResultPtr);
                    for (i = 0, j = statements_length - 1; i <= j; i++)
                    {
                        IBCCallUni.FreeStringGDS(Ptrs[i], FConnection.FUseUnicode);
                        Marshal.FreeHGlobal(P[i]);
                    }

                    Marshal.FreeHGlobal(ResVector);
                }
            }
        }

        /// <summary>
        /// On a change of connection an active statement is finished first, since its handle
        /// belongs to the old connection; the same connection passed again changes nothing.
        /// </summary>
        public override void SetConnection(Devart.Dac.TCRConnection Value)
        {
            if (!Equals(Value, FConnection))
            {
                if (GetActive())
                {
                    Finish();
                }

                base.SetConnection(Value);
                FConnection = Value as TGDSConnection;
            }
        }

        /// <summary>
        /// As with the connection, a change finishes an active statement before the new transaction
        /// is stored.
        /// </summary>
        public override void SetTransaction(Devart.Dac.TCRTransaction Value)
        {
            if (!Equals(Value, FTransaction))
            {
                if (GetActive())
                {
                    Finish();
                }

                FTransaction = Value as TGDSTransaction;
            }
        }

        public int GetSQLType()
        {
            int result = FSQLType;
            return result;
        }

        /// <summary>
        /// Reports 100 when ParseSQL or SetProp marked the statement that way, and the server's
        /// statement type otherwise.
        /// </summary>
        public int GetSQLTypeEx()
        {
            int result;
            if (FParsedSQLType == 100)
            {
                result = FParsedSQLType;
            }
            else
            {
                result = FSQLType;
            }

            return result;
        }

        /// <summary>
        /// Returns zero when the cell itself is gone, otherwise the handle stored in it.
        /// </summary>
        public IntPtr GetStmtHandle()
        {
            IntPtr result = IntPtr.Zero;
            if (FStmtHandle != IntPtr.Zero)
            {
                result = Marshal.ReadIntPtr(FStmtHandle);
            }

            return result;
        }

        public override Devart.Dac.TCursorState GetCursorState()
        {
            Devart.Dac.TCursorState result = FState;
            return result;
        }

        public override void SetCursorState(Devart.Dac.TCursorState Value)
        {
            FState = Value;
        }

        /// <summary>
        /// Handles the property codes this command owns by storing them in its fields, and passes
        /// every other code to the base class and returns its result.
        /// </summary>
        public override bool SetProp(int Prop, [Borland.Vcl.Variant] object Value)
        {
            bool result = true;
            switch (Prop)
            {
                case 1012:
                {
                    FQueryRowsAffected = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                }

                case 1013:
                {
                    FParsedSQLType = (ushort)((Borland.Vcl.VariantHelper.op_Implicit(Value)));
                    break;
                }

                case 1016:
                {
                    FStreamedBlobs = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                }

                case 1017:
                {
                    FCacheBlobs = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                }

                case 1019:
                {
                    FCacheArrays = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                }

                case 54:
                {
                    FUseDescribeParams = Borland.Vcl.VariantHelper.op_Implicit(Value);
                    break;
                }

                default:
                {
                    result = base.SetProp(Prop, Value);
                    break;
                }
            }

            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public TGDS GDS
        {
            get
            {
                TGDS result = GetGDS();
                return result;
            }
        }

        /// <summary>
        /// Makes sure IBCClassesUni's static state, read by the instance constructor, is
        /// initialised before any command is created.
        /// </summary>
        static TGDSCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
        }

        /// <summary>
        /// Builds a 35-character cursor name: "IBC" followed by the five hex groups of the
        /// upper-cased GUID text without braces and dashes. The Copy calls are 1-based, so position
        /// 2 skips the opening brace and 11, 16, 21 and 26 each skip a dash. A GUID shown as
        /// {0A1B2C3D-4E5F-...} therefore starts the name with IBC0A1B2C3D4E5F.
        /// </summary>
        private static string CreateCursorName(Guid GUID)
        {
            System.Text.StringBuilder StrBld = new System.Text.StringBuilder(35);
            string result;
            try
            {
                result = SysUtils.UpperCase(SysUtils.GUIDToString(GUID));
                StrBld.Append("IBC");
                StrBld.Append(Borland.Delphi.Units.System.Copy(result, 2, 8));
                StrBld.Append(Borland.Delphi.Units.System.Copy(result, 11, 4));
                StrBld.Append(Borland.Delphi.Units.System.Copy(result, 16, 4));
                StrBld.Append(Borland.Delphi.Units.System.Copy(result, 21, 4));
                StrBld.Append(Borland.Delphi.Units.System.Copy(result, 26, 12));
                result = StrBld.ToString();
            }

            finally
            {
                TObjectHelper.Free(StrBld);
            }

            return result;
        }

        /// <summary>
        /// Under dialect 3 the name goes to SQLInfo.NormalizeName with the command's quoting
        /// option. Under other dialects, or without a connection, it is trimmed and upper-cased, so
        /// " myProc " becomes "MYPROC".
        /// </summary>
        private static string NormalizeObjectName(TGDSCommand Self, string Value)
        {
            string result = SysUtils.Trim(Value);
            if (((Self.FConnection != null) && (Self.FConnection.FSQLDialect == 3)))
            {
                result = Self.SQLInfo.NormalizeName(Value, Self.FQuoteNames, false);
            }
            else
            {
                result = Devart.Dac.Units.CRFunctions._UpperCase(result);
            }

            return result;
        }
    }
}
