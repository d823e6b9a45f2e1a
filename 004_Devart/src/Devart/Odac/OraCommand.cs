/*
 * Runs an Oracle statement through OCI: it prepares, binds, executes and fetches, and sends each
 * step to the OCI 7.3 or OCI 8.0 routine that FOCICallStyle selects. It also builds anonymous
 * PL/SQL blocks that call stored procedures, scans SQL text for parameter names, and describes
 * procedure arguments through sys.dbms_describe. It maps data-type codes in both directions and
 * feeds blob parameters to OCI piece by piece from a callback. The cursor state read by
 * GetCursorState and set by SetCursorState fixes the order of calls: a command is prepared before
 * binding and executing, and Finish takes it back to inactive. Type-mapping settings fall back to
 * the owning OraConnection when the command's own value is -1. In non-blocking mode a mutex and an
 * execution thread reference coordinate execution and error reporting.
 */
namespace Devart.Odac
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.Odac.Units;
    using static Devart.Odac.Units.OraCall;
    
    [TUnitNameAttribute("Devart.Odac.OraClassesUni")]
    public partial class OraCommand : Devart.Dac.TCRCommand
    {
        /// <summary>
        /// The command's own cursor, created in the constructor; it is also the starting value of
        /// FCursorRef.
        /// </summary>
        internal TOraCursor FCursor;
        /// <summary>
        /// The cursor that fetches and GetCursor actually use. NativeCursor reports whether it is
        /// still the command's own FCursor, and GetNextCursor compares parameter cursors against
        /// it.
        /// </summary>
        internal TOraCursor FCursorRef;
        /// <summary>
        /// Chooses which routine family (7.3 or 8.0) GetOraType, InternalFetch and
        /// InternalFetchPiece call; any other value makes them call CheckOCI, which raises.
        /// </summary>
        internal OciCallStyle FOCICallStyle;
        internal bool FNonBlocking;
        /// <summary>
        /// Statement type code of the current SQL; DoExecute skips BindParams for one value, and
        /// GetProp 12 returns it. GetSQLType returns FLastSQLType instead.
        /// </summary>
        internal ushort FSQLType;
        internal ushort FLastSQLType;
        /// <summary>
        /// GetProp 13 reports FFetchedRows when it is above zero and FRowsProcessed otherwise.
        /// </summary>
        internal int FRowsProcessed;
        internal int FFetchedRows;
        /// <summary>
        /// Error position as read by GetProp 1004, which maps it through RemoveCRSymbols onto the
        /// stored SQL text before returning it.
        /// </summary>
        internal ushort FErrorOffset;
        /// <summary>
        /// Starts at 1 in the constructor, and DoExecute resets it to 1 after every execution, so
        /// any other value lasts for one execution only.
        /// </summary>
        internal int FIterCount;
        internal bool FFieldsAsString;
        internal bool FCacheLobs;
        internal bool FStoreRowId;
        internal string FRowId;
        internal bool FRawAsString;
        internal bool FNumberAsString;
        internal bool FUseDefaultDataTypes;
        /// <summary>
        /// The five precision fields and the two BCD/FmtBCD precision fields use -1 to mean "use
        /// the connection's value"; the Get...Precision methods carry out that fallback.
        /// </summary>
        internal int FSmallintPrecision;
        internal int FIntegerPrecision;
        internal int FLargeIntPrecision;
        internal int FFloatPrecision;
        internal int FBCDPrecision;
        /// <summary>
        /// Read only while FBCDPrecision is not -1, because GetBCDScale tests the precision field,
        /// not this one; SetProp 1052 sets both together.
        /// </summary>
        internal int FBCDScale;
        internal int FFmtBCDPrecision;
        internal int FFmtBCDScale;
        /// <summary>
        /// Makes DoExecute finish the cursor even when the statement was prepared before the call;
        /// DoExecute clears it afterwards.
        /// </summary>
        internal bool FForceUnprepare;
        /// <summary>
        /// Zero until GetGCHandle first allocates a handle to this object; after that it is cached.
        /// </summary>
        internal IntPtr FGCHandle;
        internal bool FTemporaryLobUpdate;
        internal bool FStatementCache;
        internal OraHandle FChangeNotification;
        internal bool FCheckParamHasDefault;
        internal bool FUseResultParams;
        internal IntPtr hOCIError;
        /// <summary>
        /// Mutex handle made in the constructor; Busy waits on it and Release releases it, both
        /// only in non-blocking mode.
        /// </summary>
        internal int hBusy;
        /// <summary>
        /// Thread running a non-blocking execution; EndExecute clears it and only then goes on with
        /// its after-execute work.
        /// </summary>
        internal TThread hExecThread;
        protected internal OraConnection FConnection;
        /// <summary>
        /// Allocates the handle on the first call only and returns the cached value afterwards, so
        /// every caller (including the GCHandle property) gets the same handle.
        /// </summary>
        internal IntPtr GetGCHandle()
        {
            if (FGCHandle == IntPtr.Zero)
            {
                FGCHandle = MemUtils.AllocGCHandle(this, false);
            }
            IntPtr Result = FGCHandle;
            return Result;
        }
        
        /// <summary>
        /// Converts each CR or CRLF to a single LF and, when ErrorOffset is not -1, maps
        /// ErrorOffset from a position in that converted text to the same position in SQLText. Once
        /// the position is found it returns only the text converted so far. It tracks string
        /// literals (including q-quoted ones), "--" and block comments, so that CRs inside literals
        /// are left alone unless RemoveCRInStringLiterals is set. Null or empty input returns an
        /// empty string and leaves ErrorOffset as it is.
        /// </summary>
        internal string RemoveCRSymbols(string SQLText, ref int ErrorOffset)
        {
            int i;
            int BeginIndex;
            int C;
            bool Quoted;
            string Result = "";
            if (!string.IsNullOrEmpty(SQLText))
            {
                int SQLTextLength = SQLText?.Length ?? 0;
                Result = "";
                // i is the 1-based index into SQLText; C is the matching 1-based position in the
                // converted text. Both move forward together, except that a CRLF pair moves i by
                // two and C by one, because the pair becomes one LF.
                C = 1;
                i = 1;
                BeginIndex = 1;
                bool Comment;
                bool CommentBlock;
                bool Q;
                char LeftBracket = '\0';
                bool WrapConst = false;
                int I = 1;
                Comment = false;
                CommentBlock = false;
                Quoted = false;
                Q = false;
                // The loop stops one character before the end, so the lookahead SQLText[i] used by
                // several cases below is always in range; the last character is copied by the
                // final Copy. A one-character string skips the loop and is copied whole.
                if (i < SQLTextLength)
                {
                    do
                    {
                        // When the converted position C-1 reaches the requested offset, the
                        // 0-based source index i-1 replaces it. Example: for "ab\r\ncd" with
                        // ErrorOffset 3 ('c' in "ab\ncd"), C-1 becomes 3 when i is 5, so
                        // ErrorOffset becomes 4.
                        if ((ErrorOffset != -1) && (ErrorOffset == C - 1))
                        {
                            ErrorOffset = i - 1;
                            return Result;
                        }
                        switch (SQLText[i - 1])
                        {
                            // Copies the pending run of text up to the CR and adds an LF in its
                            // place. Inside a literal the CR is kept unless
                            // RemoveCRInStringLiterals is set, and then no case matches.
                            case '\r' when (!Quoted || Devart.Odac.Units.OraClassesUni.RemoveCRInStringLiterals): 
                                Result += Borland.Delphi.Units.System.Copy(SQLText, BeginIndex, i - BeginIndex) + "\n";
                                // For CRLF the next copy starts after the LF, and C is not
                                // advanced here because the LF is still visited as the next
                                // character. A lone CR advances C itself, since nothing else will.
                                if (SQLText[i + 1 - 1] == '\n')
                                {
                                    BeginIndex = i + 2;
                                }
                                else
                                {
                                    BeginIndex = i + 1;
                                    ++C;
                                }
                                // Moves i onto the character after the CR. In a do-while, continue
                                // jumps straight to the condition, so the shared ++C/++i at the
                                // bottom is skipped. Example "ab\r\ncd": Result becomes "ab\n",
                                // BeginIndex becomes 5, and i moves to the LF at 4.
                                ++i;
                                continue;
                            case '\n':
                                Comment = false;
                                break;
                            // "--" starts a line comment that lasts until the next LF; it is not
                            // recognised inside a block comment or a literal.
                            case '-' when (!CommentBlock && !Quoted):
                                if (SQLText[i + 1 - 1] == '-')
                                    Comment = true;
                                break;
                            case '/' when (!Comment && !Quoted):
                                if (SQLText[i + 1 - 1] == '*')
                                    CommentBlock = true;
                                break;
                            // Quotes are ignored inside comments and after the keyword match below
                            // has set Q. An opening quote right after q or Q begins an Oracle
                            // alternative-quote literal.
                            case '\'' when (!Comment && !CommentBlock && !Q):
                                if (!Quoted)
                                {
                                    // The closing delimiter is the character after the quote, with
                                    // [, {, < and ( swapped for their closing pairs and any other
                                    // character used as it is; for example q'[it's]' ends only at
                                    // "]'".
                                    if (i > 1 && (SQLText[i - 1 - 1] == 'q' || SQLText[i - 1 - 1] == 'Q'))
                                    {
                                        WrapConst = true;
                                        LeftBracket = SQLText[i + 1 - 1];
                                        switch (LeftBracket)
                                        {
                                            case '[':
                                                LeftBracket = ']';
                                                break;
                                            case '{':
                                                LeftBracket = '}';
                                                break;
                                            case '<':
                                                LeftBracket = '>';
                                                break;
                                            case '(':
                                                LeftBracket = ')';
                                                break;
                                        }
                                        // Skips the opening delimiter so that it is never examined
                                        // as a quote or comment character.
                                        ++C;
                                        ++i;
                                    }
                                    else
                                    {
                                        WrapConst = false;
                                    }
                                    Quoted = true;
                                }
                                else if (WrapConst)
                                {
                                    // In an alternative-quote literal a quote ends the literal
                                    // only when the character before it is the closing delimiter;
                                    // any other quote inside the literal is plain text.
                                    if (i > 1 && SQLText[i - 1 - 1] == LeftBracket)
                                    {
                                        Quoted = false;
                                    }
                                }
                                else
                                {
                                    Quoted = false;
                                }
                                break;
                            case '*' when (!Comment && !Quoted && CommentBlock):
                                if (SQLText[i + 1 - 1] == '/')
                                {
                                    CommentBlock = false;
                                    ++C;
                                    ++i;
                                }
                                break;
                        }
                        // Outside literals and block comments, counts how many characters in a row
                        // match WrappedConstants, ignoring case. The first character counts only
                        // after an LF, a space or a '/'; any mismatch starts the count over.
                        if (!Q && !CommentBlock && !Quoted)
                        {
                            if ((SQLText[i - 1] == WrappedConstants.WrappedConstU[I - 1] || SQLText[i - 1] == WrappedConstants.WrappedConstL[I - 1])
                                && i > 1
                                && (I > 1 || SQLText[i - 1 - 1] == '\n' || SQLText[i - 1 - 1] == ' ' || SQLText[i - 1 - 1] == '/'))
                            {
                                ++I;
                            }
                            else
                            {
                                I = 1;
                            }
                            if (I == 8)
                            {
                                if (i < SQLTextLength)
                                {
                                    if (SQLText[i + 1 - 1] == '\r' || SQLText[i + 1 - 1] == '\n' || SQLText[i + 1 - 1] == ' ' || SQLText[i + 1 - 1] == '/') 
                                        Q = true;
                                }
                                I = 1;
                            }
                        }
                        else
                        {
                            I = 1;
                        }
                        ++C;
                        ++i;
                    }
                    while (i < SQLTextLength);
                }
                // Adds the text after the last line break, including the final character that the
                // loop never visits; for "ab\r\ncd" that is Copy(SQLText, 5, 2) = "cd", giving
                // "ab\ncd".
                Result += Borland.Delphi.Units.System.Copy(SQLText, BeginIndex, i - BeginIndex + 1);
                // Applies the offset mapping to the last position, which the in-loop check never
                // reaches.
                if ((ErrorOffset != -1) && (ErrorOffset == C - 1))
                {
                    ErrorOffset = i - 1;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Prepares the statement only if it is not already prepared, binds parameters except for
        /// one SQL type code, and executes. Whatever happens, a statement prepared here (or any
        /// statement when FForceUnprepare is set) is finished again, so an implicit prepare never
        /// outlives the call.
        /// </summary>
        protected internal void DoExecute()
        {
            bool PrepareFlag;
            PrepareFlag = GetPrepared();
            if (!PrepareFlag)
            {
                Prepare();
            }
            try
            {
                // For this statement type code no parameters are bound before Exec.
                if (FSQLType != 27)
                {
                    BindParams();
                }
                Exec();
            }
            finally
            {
                // The cursor is finished only if it is not already inactive, so Finish is not
                // called twice after an execution that left the cursor inactive.
                if (!PrepareFlag || FForceUnprepare)
                {
                    if (GetCursorState() != TCursorState.csInactive)
                    {
                        Finish();
                    }
                }
                // Both flags are reset even when Prepare, BindParams or Exec throws, so the next
                // execution starts from the defaults.
                FForceUnprepare = false;
                FIterCount = 1;
            }
        }
        
        /// <summary>
        /// Ends an execution: clears the execution thread, clears FExecuting, raises FAfterExecute
        /// with success meaning E is null, and for a non-blocking OraError2 lets the connection's
        /// error handling decide whether to abort.
        /// </summary>
        protected internal void EndExecute(Exception E)
        {
            // A non-blocking command with no execution thread returns here and does nothing, so
            // completion is reported only from the path that cleared hExecThread.
            if (this.hExecThread != null)
            {
                this.hExecThread = null;
            }
            else if (this.FNonBlocking)
            {
                return;
            }
            FExecuting = false;
            if (FAfterExecute != null)
            {
                FAfterExecute(this, E == null);
            }
            // The connection may set NeedRaiseAbort to false, and then SysUtils.Abort raises the
            // VCL silent abort exception in place of the error.
            if (FNonBlocking && E is OraError2)
            {
                bool NeedRaiseAbort = true;
                FConnection.DoError(E as OraError2, ref NeedRaiseAbort);
                if (!NeedRaiseAbort)
                {
                    SysUtils.Abort();
                }
            }
        }
        
        /// <summary>
        /// The default raises a plain Exception with the message; it is virtual, so callers here
        /// that set a fallback result after calling it only use that result if an override returns.
        /// </summary>
        protected internal virtual void RaiseError(string Msg)
        {
            throw new Exception(Msg);
        }
        
        /// <summary>
        /// Passes for OCI73 and OCI80 and raises the resource message for any other call style;
        /// CheckOCI73 and CheckOCI80 require one style exactly.
        /// </summary>
        protected internal void CheckOCI()
        {
            if (FOCICallStyle != OciCallStyle.OCI73 && FOCICallStyle != OciCallStyle.OCI80)
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI"));
            }
        }
        
        protected internal void CheckOCI73()
        {
            if (FOCICallStyle != OciCallStyle.OCI73)
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI73"));
            }
        }
        
        protected internal void CheckOCI80()
        {
            if (FOCICallStyle != OciCallStyle.OCI80)
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI80"));
            }
        }
        
        /// <summary>
        /// CheckActive raises when the cursor is inactive and CheckInactive when it is not;
        /// InternalFetch and InternalFetchPiece call CheckActive before fetching.
        /// </summary>
        protected internal void CheckActive()
        {
            if (GetCursorState() == TCursorState.csInactive)
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCursorNotOpened"));
            }
        }
        
        protected internal void CheckInactive()
        {
            if (GetCursorState() != TCursorState.csInactive)
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCursorOpened"));
            }
        }
        
        /// <summary>
        /// A status of 0 is success and is ignored. Any other status goes to the connection's
        /// OraError, whose third argument is false while a non-blocking command is executing or its
        /// cursor state lies in the range from csFetching up to, but not including, csFetched.
        /// </summary>
        protected internal void Check(int Status)
        {
            if (Status != 0)
                FConnection.OraError(FOCICallStyle, Status, !(FNonBlocking && (FExecuting || (GetCursorState() >= TCursorState.csFetching && GetCursorState() < TCursorState.csFetched))), Component);
        }
        
        /// <summary>
        /// Each precision getter returns the command's own value unless it is -1, in which case it
        /// returns the connection's field of the same name.
        /// </summary>
        protected internal int GetSmallintPrecision()
        {
            int Result;
            if ((FSmallintPrecision != -1))
            {
                Result = FSmallintPrecision;
            }
            else
            {
                Result = FConnection.FSmallintPrecision;
            }
            return Result;
        }
        
        protected internal int GetIntegerPrecision()
        {
            int Result;
            if ((FIntegerPrecision != -1))
            {
                Result = FIntegerPrecision;
            }
            else
            {
                Result = FConnection.FIntegerPrecision;
            }
            return Result;
        }
        
        protected internal int GetLargeintPrecision()
        {
            int Result;
            if ((FLargeIntPrecision != -1))
            {
                Result = FLargeIntPrecision;
            }
            else
            {
                Result = FConnection.FLargeIntPrecision;
            }
            // A resolved precision of 0 becomes 18 when the connection has FEnableLargeint set;
            // other values pass through.
            if ((Result == 0) && FConnection.FEnableLargeint)
            {
                Result = 18;
            }
            return Result;
        }
        
        protected internal int GetFloatPrecision()
        {
            int Result;
            if ((FFloatPrecision != -1))
            {
                Result = FFloatPrecision;
            }
            else
            {
                Result = FConnection.FFloatPrecision;
            }
            return Result;
        }
        
        protected internal int GetBCDPrecision()
        {
            int Result;
            if ((FBCDPrecision != -1))
            {
                Result = FBCDPrecision;
            }
            else
            {
                Result = FConnection.FBCDPrecision;
            }
            return Result;
        }
        
        /// <summary>
        /// Chooses the command's scale only when FBCDPrecision is overridden, so scale and
        /// precision always come from the same source; GetFmtBCDScale follows the same rule with
        /// the FmtBCD fields.
        /// </summary>
        protected internal int GetBCDScale()
        {
            int Result;
            if ((FBCDPrecision != -1))
            {
                Result = FBCDScale;
            }
            else
            {
                Result = FConnection.FBCDScale;
            }
            return Result;
        }
        
        protected internal int GetFmtBCDPrecision()
        {
            int Result;
            if ((FFmtBCDPrecision != -1))
            {
                Result = FFmtBCDPrecision;
            }
            else
            {
                Result = FConnection.FFmtBCDPrecision;
            }
            return Result;
        }
        
        protected internal int GetFmtBCDScale()
        {
            int Result;
            if ((FFmtBCDPrecision != -1))
            {
                Result = FFmtBCDScale;
            }
            else
            {
                Result = FConnection.FFmtBCDScale;
            }
            return Result;
        }
        
        /// <summary>
        /// Maps an internal data type, and for some types a subtype, to the type code used on the
        /// OCI 7.3 path; any data type not listed raises SDataTypeNotSupported through RaiseError.
        /// </summary>
        protected internal int GetOraType7(int DataType, int SubDataType)
        {
            int Result;
            switch (DataType)
            {
                case 10:
                    Result = 3;
                    break;
                // For data types 1, 25, 20 and 26 the subtype decides the result: 107 or 117 gives
                // 96, and anything else gives 5. Data type 14 also turns subtype 1 or 25 into 5.
                case 1:
                case 25:
                    if ((SubDataType == 107) || (SubDataType == 117))
                    {
                        Result = 96;
                    }
                    else
                    {
                        Result = 5;
                    }
                    break;
                case 4:
                    Result = 3;
                    break;
                case 5:
                    Result = 4;
                    break;
                case 8:
                    Result = 12;
                    break;
                case 107:
                case 117:
                    Result = 96;
                    break;
                case 14:
                    if ((SubDataType == 1) || (SubDataType == 25))
                    {
                        Result = 5;
                    }
                    else if ((SubDataType == 107) || (SubDataType == 117))
                    {
                        Result = 96;
                    }
                    else
                    {
                        Result = 8;
                    }
                    break;
                case 13:
                    Result = 24;
                    break;
                case 100:
                    Result = 11;
                    break;
                case 32:
                    Result = 102;
                    break;
                case 20:
                case 26:
                    if ((SubDataType == 107) || (SubDataType == 117))
                    {
                        Result = 96;
                    }
                    else
                    {
                        Result = 5;
                    }
                    break;
                case 22:
                case 23:
                    Result = 23;
                    break;
                case 106:
                    Result = 106;
                    break;
                default:
                    RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                    Result = 0;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Runs sys.dbms_describe.describe_procedure on a statement handle of its own and binds
        /// each OUT argument to a caller-supplied array. It returns the first non-zero OCI status,
        /// or the status of the execute. arrsiz is both the array capacity passed in and the
        /// element count read back after the call. Every finally block still runs on an early
        /// return, so the handle, the statement text and the temporary buffers are always freed.
        /// </summary>
        protected internal int DescSP(string objnam, IntPtr ovrld, IntPtr pos, IntPtr level, IntPtr argnam, IntPtr arnlen, IntPtr dtype, IntPtr defsup, IntPtr mode, IntPtr dtsiz, IntPtr prec, IntPtr scale, IntPtr radix, IntPtr spare, ref uint arrsiz)
        {
            IntPtr bind = default, dschp = default;
            int sqlstmln = default;
            // If the statement handle cannot be allocated, the method skips everything and returns
            // that status.
            int res = OCIHandleAlloc(FConnection.hOCIEnv, ref dschp, OCI_HTYPE_STMT, 0, IntPtr.Zero);
            if (res == 0)
            {
                try
                {
                    int F, I;
                    // The placeholders are bound by position, 1 to 13 in the order they appear,
                    // and the calls below follow that order.
                    string sqltext = "begin sys.dbms_describe.describe_procedure(:object_name, null, null, :overload, :position, :level, :argument, :datatype, :default, :in_out, :length, :precision, :scale, :radix, :spare);"+"end;";
                    IntPtr sqlstmp = OraCall.StringToHGlobalOCI(sqltext, ref sqlstmln, FConnection.FUnicodeEnv);
                    try
                    {
                        res = OCIStmtPrepare(dschp, hOCIError, sqlstmp, (uint)sqlstmln, OCI_NTV_SYNTAX, OCI_DEFAULT);
                    }
                    finally
                    {
                        OraCall.FreeStringOCI(sqlstmp, FConnection.FUnicodeEnv);
                    }
                    if (res != 0) return res;
                    // The object name is bound as a null-terminated string, so the length passed
                    // is the character count plus one.
                    IntPtr objnamp = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(objnam)));
                    try
                    {
                        res = OCIBindByPos(dschp, ref bind, hOCIError, 1, objnamp, (objnam?.Length ?? 0) + 1, SQLT_STR, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0, IntPtr.Zero, 0);
                        if (res != 0) return res;
                        // PIter is unmanaged memory holding the current element count that every
                        // array bind receives; the int read from it also sizes the loops and
                        // buffers below, and it is copied back into arrsiz at the end.
                        IntPtr PIter = MemUtils.OrdinalToPtr(out arrsiz);
                        try
                        {
                            // Each array bind is followed by OCIBindArrayOfStruct with a skip
                            // equal to the element size (2 bytes here), which tells OCI the values
                            // sit in one contiguous array.
                            res = OCIBindByPos(dschp, ref bind, hOCIError, 2, ovrld, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                            if (res != 0) return res;
                            res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                            if (res != 0) return res;

                            res = OCIBindByPos(dschp, ref bind, hOCIError, 3, pos, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                            if (res != 0) return res;
                            res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                            if (res != 0) return res;

                            res = OCIBindByPos(dschp, ref bind, hOCIError, 4, level, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                            if (res != 0) return res;
                            res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                            if (res != 0) return res;

                            I = 0;
                            F = Marshal.ReadInt32(PIter) - 1;
                            if (I <= F)
                            {
                                F += 1;
                                do
                                {
                                    Marshal.WriteInt16(arnlen, 2 * I, (short)30);
                                    I++;
                                }
                                while (I != F);
                            }

                            // Indicator array for the argument names, two bytes per element; it is
                            // only needed until execution, so it is freed in the finally right
                            // after.
                            IntPtr argnamI = Marshal.AllocHGlobal(2 * Marshal.ReadInt32(PIter));

                            try
                            {                            
                                // Argument names are character arrays with indicators in argnamI
                                // and lengths in arnlen; the skip values passed next describe that
                                // layout.
                                res = OCIBindByPos(dschp, ref bind, hOCIError, 5, argnam, 31, SQLT_CHR, argnamI, arnlen, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 30, 2, 2, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 6, dtype, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 7, defsup, 1, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 1, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 8, mode, 1, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 1, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 9, dtsiz, 4, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 4, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 10, prec, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 11, scale, 2, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 2, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 12, radix, 1, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 1, 0, 0, 0);
                                if (res != 0) return res;

                                res = OCIBindByPos(dschp, ref bind, hOCIError, 13, spare, 4, SQLT_INT, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, arrsiz, PIter, OCI_DEFAULT);
                                if (res != 0) return res;
                                res = OCIBindArrayOfStruct(bind, hOCIError, 4, 0, 0, 0);
                                if (res != 0) return res;

                                // Executes the block once on the connection's service context; on
                                // success the bound arrays hold one entry per described argument.
                                res = OCIStmtExecute(FConnection.hSvcCtx, dschp, hOCIError, 1, 0, IntPtr.Zero, IntPtr.Zero, OCI_DEFAULT);
                                if (res != 0) return res;
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(argnamI);
                            }
                        }
                        finally
                        {
                            // Copies the element count from PIter back into arrsiz, whether the
                            // method succeeded or not.
                            MemUtils.PtrToOrdinal(PIter, out arrsiz);
                        }
                    }
                    finally
                    {
                        MemUtils.FreeString(objnamp);
                    }
                }
                finally
                {
                    // Frees the statement handle whether or not any step failed.
                    OCIHandleFree(dschp, OCI_HTYPE_STMT);
                }
            }
            return res;
        }

        /// <summary>
        /// Reverse mapping: turns an OCI 8 type code into an internal data type. IsNational picks a
        /// separate result for codes 1, 5, 97, 96 and 112. Unknown codes return 0 rather than
        /// raising.
        /// </summary>
        protected internal int GetInternalType8(int OraType, bool IsNational)
        {
            int Result;
            switch (OraType)
            {
                case 1: 
                case 5: 
                case 97: 
                    Result = (IsNational) ? 120 : 1;
                    break;
                case 2: 
                    Result = 115;
                    break;
                case 8: 
                    Result = 14;
                    break;
                case 11: 
                    Result = 100;
                    break;
                case 12: 
                    Result = 8;
                    break;
                case 23: 
                    Result = 22;
                    break;
                case 24: 
                    Result = 13;
                    break;
                case 25: 
                    Result = 108;
                    break;
                case 96: 
                    if (IsNational)
                    {
                        Result = 124;
                    }
                    else
                    {
                        Result = 107;
                    }                        
                    break;
                case 100: 
                    Result = 118;
                    break;
                case 101: 
                    Result = 119;
                    break;
                case 104: 
                    Result = 114;
                    break;
                case 106: 
                    Result = 106;
                    break;
                case 108: 
                    Result = 116;
                    break;
                case 110: 
                    Result = 16;
                    break;
                case 112: 
                    if (IsNational)
                    {
                        Result = 122;
                    }
                    else
                    {
                        Result = 103;
                    }
                    break;
                case 113: 
                    Result = 102;
                    break;
                case 114: 
                    Result = 104;
                    break;
                case 115: 
                    Result = 105;
                    break;
                case 116: 
                    Result = 32;
                    break;
                case 187: 
                    Result = 109;
                    break;
                case 188: 
                    Result = 110;
                    break;
                case 232: 
                    Result = 111;
                    break;
                case 189: 
                    Result = 112;
                    break;
                case 190: 
                    Result = 113;
                    break;
                default:
                    Result = 0;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// OCI in-bind callback for piecewise blob data. It finds the parameter whose bind handle
        /// matches, hands OCI the blob's next stored piece, and always returns OCI_CONTINUE. The
        /// parameter's FBlobPiece counts how many pieces have been handed out so far.
        /// </summary>
        protected internal int CallbackInBind(IntPtr Bind, uint Iter, uint Index, ref IntPtr Buf, ref uint BufLen, ref byte PieceStatus, ref IntPtr Ind)
        {
            int i = 0;
            ushort J;
            // Searches the parameters in order for the one whose FHandle equals Bind; the
            // assertion below fails if none matches.
            ushort H = (ushort)(FParams.Count - 1);
            J = (ushort)i;
            if ((uint)H >= J)
            {
                H += 1;
                do
                {
                    if (((OraParamDesc)FParams[J]).FHandle == Bind)
                        break;
                    J++;
                }
                while (J != H);
            }
            if (J >= FParams.Count)
                Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 8099);
            OraParamDesc o = (OraParamDesc)FParams[J];
            TBlob Blob;
            Blob = o.GetAsBlobRef();
            int Result;
            PPieceHeader PPiece;
            PPiece = Blob.FirstPiece();
            // When OCI asks for the first piece the counter restarts at 0; otherwise the piece
            // list is walked from its head past FBlobPiece pieces, because pieces are linked only
            // forwards.
            if (PieceStatus == OCI_FIRST_PIECE)
            {
                o.FBlobPiece = 0;
            }
            else
            {
                J = 0;
                while (((IntPtr)PPiece != IntPtr.Zero) && (J < o.FBlobPiece))
                {
                    PPiece = PPiece.Next;
                    ++J;
                }
            }
            if ((IntPtr)PPiece != IntPtr.Zero)
            {
                Buf = MemData.PieceData(PPiece);
                BufLen = (uint)PPiece.Used;
                Ind = o.IndicatorPtr();
                // The status tells OCI where this piece falls: last if no piece follows it, first
                // if it is piece 0, next otherwise. Example with three pieces: the calls return
                // piece 0 as first, piece 1 as next and piece 2 as last; a single-piece blob
                // returns last at once.
                if ((IntPtr)PPiece.Next == IntPtr.Zero)
                {
                    PieceStatus = OCI_LAST_PIECE;
                }
                else if (o.FBlobPiece == 0)
                {
                    PieceStatus = OCI_FIRST_PIECE;
                }
                else
                {
                    PieceStatus = OCI_NEXT_PIECE;
                }
                ++o.FBlobPiece;
            }
            else
            {
                // An empty blob, or a walk past the end, returns no buffer and marks the data as
                // finished.
                Buf = IntPtr.Zero;
                BufLen = 0;
                Ind = IntPtr.Zero;
                PieceStatus = OCI_LAST_PIECE;
            }
            Result = OCI_CONTINUE;
            return Result;
        }
        
        /// <summary>
        /// Gives every parameter the same FLength; with no parameters nothing changes.
        /// </summary>
        protected internal void SetArrayLength(int Value)
        {
            int I;
            int H = 0;
            int J = FParams.Count - 1;
            I = H;
            if (J >= I)
            {
                J += 1;
                do
                {
                    ((OraParamDesc)FParams[I]).FLength = Value;
                    I++;
                }
                while (I != J);
            }
        }
        
        protected internal bool GetActive()
        {
            bool Result = GetCursorState() != TCursorState.csInactive;
            return Result;
        }
        
        /// <summary>
        /// EnableBCD, EnableFMTBCD, Params and Executing only forward to the base class members of
        /// the same names.
        /// </summary>
        protected internal bool EnableBCD
        {
            get
            {
                bool Result = base.EnableBCD;
                return Result;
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
                bool Result = base.EnableFMTBCD;
                return Result;
            }
            set
            {
                base.EnableFMTBCD = value;
            }
        }
        
        protected internal TParamDescs Params
        {
            get
            {
                TParamDescs Result = base.Params;
                return Result;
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
                bool Result = base.Executing;
                return Result;
            }
            set
            {
                base.Executing = value;
            }
        }
        
        /// <summary>
        /// Read-only; see GetGCHandle for the lazy allocation.
        /// </summary>
        protected internal IntPtr GCHandle
        {
            get
            {
                IntPtr Result = GetGCHandle();
                return Result;
            }
        }
        /// <summary>
        /// Starts inactive, with FCursorRef pointing at the command's own cursor. The type-mapping
        /// settings begin at -1 so they follow the connection, and the mutex used by Busy and
        /// Release is created here.
        /// </summary>
        public OraCommand() : base()
        {
            FCursor = new TOraCursor();
            FCursorRef = FCursor;
            SetCursorState(TCursorState.csInactive);
            FAutoCommit = true;
            FSQLType = 0;
            // The call style starts from the OCICallStyle value in OraCall; SetOCICallStyle
            // changes it later.
            FOCICallStyle = OCICallStyle;
            FIterCount = 1;
            FCacheLobs = true;
            FCheckParamHasDefault = true;
            FSmallintPrecision = -1;
            FIntegerPrecision = -1;
            FLargeIntPrecision = -1;
            FFloatPrecision = -1;
            FBCDPrecision = -1;
            // The scales start at 0 instead of -1, because GetBCDScale and GetFmtBCDScale decide
            // whether to use them from the matching precision fields.
            FBCDScale = 0;
            FFmtBCDPrecision = -1;
            FFmtBCDScale = 0;
            hBusy = Windows.CreateMutex(IntPtr.Zero, false, "");
        }
        
        /// <summary>
        /// Chooses the OCI 7.3 or 8.0 mapping according to FOCICallStyle; with any other style
        /// CheckOCI raises.
        /// </summary>
        public int GetOraType(int DataType, int SubDataType)
        {
            int Result;
            if (FOCICallStyle == OciCallStyle.OCI73)
            {
                Result = GetOraType7(DataType, SubDataType);
            }
            else if (FOCICallStyle == OciCallStyle.OCI80)
            {
                Result = GetOraType8(DataType, SubDataType);
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the SQL text, renamed by the base class only when RenamePrefix is given. When
        /// FScanParams is set and a list is supplied, it rebuilds that list from the parameter
        /// names found in the original SQL.
        /// </summary>
        public override string ParseSQL(string SQL, Devart.Dac.TParamDescs Params, bool ReplaceAll = true, string RenamePrefix = "")
        {
            int Result;
            OraParser2 Parser;
            TStringList Keys;
            string s;
            string ParsedSQL;
            if (!string.IsNullOrEmpty(RenamePrefix))
            {
                ParsedSQL = base.ParseSQL(SQL, Params, ReplaceAll, RenamePrefix);
            }
            else
            {
                ParsedSQL = SQL;
            }
            // Clears the caller's list first, so parameters added earlier are replaced, not
            // merged.
            if (FScanParams && Params != null)
            {
                Params.Clear();
                Parser = new OraParser2(SQL);
                try
                {
                    Parser.DecSeparator = '.';
                    Parser.OmitBlank = true;
                    Parser.OmitComment = true;
                    // Sorted key list used only to skip names already added; a parameter used
                    // twice in the SQL gives one entry.
                    Keys = new TStringList();
                    Keys.Sorted = true;
                    try
                    {
                        Parser.ToBegin();
                        do
                        {
                            Result = Parser.GetNext(out s);
                            // Codes 1003 and 1022 in this position are treated as 0 and end the
                            // scan; 1022 is also treated as 0 while skipping tokens below.
                            if ((Result == 1003) || (Result == 1022))
                            {
                                Result = 0;
                            }
                            // Skips tokens until the parser returns 3 or 0; the token after a 3 is
                            // the candidate parameter name.
                            while ((Result != 0) && (Result != 3))
                            {
                                Result = Parser.GetNext(out s);
                                if (Result == 1022)
                                {
                                    Result = 0;
                                }
                            }
                            if (Result == 3)
                            {
                                Result = Parser.GetNext(out s);
                                // Only tokens with codes -103, -105 or 100 and above become
                                // parameters; any other token after a 3 is dropped, and scanning
                                // goes on.
                                if ((Result == -103) || (Result == -105) || (Result >= 100))
                                {
                                    if ((Keys.IndexOf(s) < 0))
                                    {
                                        TParamDesc Param;
                                        Param = new OraParamDesc();
                                        ((OraParamDesc)Param).FOwner = this;
                                        ((OraParamDesc)Param).SetName(s);
                                        Params.Add(Param);
                                        Keys.Add(s);
                                    }
                                }
                            }
                        }
                        while (Result != 0);
                    }
                    finally
                    {
                        Keys.Free();
                    }
                }
                finally
                {
                    Parser.Free();
                }
            }
            return ParsedSQL;
        }
        
        /// <summary>
        /// Builds an anonymous PL/SQL block that calls the named procedure or function, stores it
        /// as FSQL and FUserSQL, and returns it. When NeedDescribe is true, the parameter list is
        /// first filled from the procedure's description. Parameters that NeedBindParam rejects are
        /// left out of the call.
        /// </summary>
        public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            string ClearName = null;
            int Overload = 0;
            // Splits the name into the procedure name and an overload number, and both go to
            // InitProcParams.
            TOCISQLInfo.ParseSPName(TOCISQLInfo.SqlInfoClassFactory.Prototype, Name, ref ClearName, ref Overload);
            if (NeedDescribe)
                InitProcParams(ClearName, Overload);
            ProcCallBuilder V;
            OraParamDesc ResParam = GetParamForResult(this);
            V.PassByName = false;
            string Result, CallSQLText;
            bool NeedOneMoreParam = false;
            int I;
            // Scans from the last parameter backwards: if a parameter that will be left out is
            // followed by one that will be passed, named notation is needed. Example: A bound, B
            // omitted, C bound gives PassByName; if only B and C are omitted, positional notation
            // still works.
            for (I = FParams.Count -1; I >= 0; I--)
            {
                OraParamDesc Param = (OraParamDesc)FParams[I];
                if (!NeedBindParam(Param))
                {
                    if (NeedOneMoreParam)
                    {
                        V.PassByName = true;
                        break;
                    }
                }
                else
                {
                    if (!object.Equals(Param, ResParam))
                    {
                        NeedOneMoreParam = true;
                    }
                }
            }
            // The shape is an optional "declare" block, "begin", an optional "result := ", the
            // call with its arguments, the output assignments, and "end;".
            CallSQLText = "begin\r\n";
            CallSQLText += "  ";
            V.DeclSt = "";
            V.OutSt = "";
            // The result parameter is the left side of the assignment, so the arguments loop below
            // skips it.
            if (ResParam != null)
            {
                CallSQLText += BuildParamExpression(ref V, ResParam) + " := ";
            }
            CallSQLText += ClearName;
            NeedOneMoreParam = false;
            for (I = 0; I <= FParams.Count - 1; I++)
            {
                TParamDesc Param;
                Param = FParams[I];
                if (!object.Equals(Param, ResParam) && NeedBindParam((OraParamDesc)Param))
                {
                    if (!NeedOneMoreParam)
                    {
                        CallSQLText += "(";
                    }
                    else
                    {
                        CallSQLText += ", ";
                    }
                    CallSQLText += BuildParamExpression(ref V, (OraParamDesc)Param);
                    NeedOneMoreParam = true;
                }
            }
            if (NeedOneMoreParam)
            {
                CallSQLText += ")";
            }
            CallSQLText += ";" + "\r\n";
            // The declare section exists only when a parameter needed a local variable, which
            // BuildParamExpression adds; its output assignments run after the call.
            if (!string.IsNullOrEmpty(V.DeclSt))
            {
                CallSQLText = "declare\r\n" + V.DeclSt + CallSQLText;
            }
            if (!string.IsNullOrEmpty(V.OutSt))
            {
                CallSQLText += V.OutSt;
            }
            CallSQLText += "end;";
            // Unless FUseResultParams is set, a pdResult parameter is turned into pdOutput and
            // marked with FIsResult.
            if ((ResParam != null) && (ResParam.ParamType == TParamDirection.pdResult) && !FUseResultParams)
            {
                ResParam.ParamType = TParamDirection.pdOutput;
                ResParam.FIsResult = true;
            }
            Result = CallSQLText;
            FSQL = CallSQLText;
            FUserSQL = Result;
            return Result;
        }
        
        /// <summary>
        /// A parameter is left out of the call only if it is unbound, an input, and either default
        /// checking is off or it has a default; all other parameters are passed.
        /// </summary>
        public bool NeedBindParam(OraParamDesc Param)
        {
            int C;
            if (!Param.GetIsBound() && (!FCheckParamHasDefault || Param.FHasDefault) && (Param.ParamType == TParamDirection.pdInput)) 
            {
                C = 0;
            }
            else
            {
                C = 1;
            }
            bool Result = C != 0;
            return Result;
        }
        
        /// <summary>
        /// Fetches up to Rows rows through the 7.3 or 8.0 routine and moves the cursor to
        /// csFetching or csFetchingAll the first time it fetches. The state comparisons rely on the
        /// order of the TCursorState values.
        /// </summary>
        public ushort InternalFetch(ushort Rows, int Orientation = 2, int Offset = 0)
        {
            ushort Result;
            // The fetch-all state is read before fetching, because the fetch routines may change
            // the cursor state.
            bool FetchAll = GetCursorState() == TCursorState.csFetchingAll;
            CheckActive();
            if (FOCICallStyle == OciCallStyle.OCI73)
            {
                Result = InternalFetch7(Rows);
            }
            else if (FOCICallStyle == OciCallStyle.OCI80)
            {
                // On 8.0, a cursor that has not reached csExecuted executes and fetches in one
                // call, and here csExecuteFetchAll is what decides fetch-all.
                if (GetCursorState() < TCursorState.csExecuted)
                {
                    FetchAll = GetCursorState() == TCursorState.csExecuteFetchAll;
                    Result = InternalExecuteFetch8(Rows);
                }
                else
                {
                    Result = InternalFetch8(Rows, Orientation, Offset);
                }
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            // Only moves the state forward; a cursor already at or past csFetching keeps its
            // state.
            if (GetCursorState() < TCursorState.csFetching)
            {
                if (FetchAll)
                {
                    SetCursorState(TCursorState.csFetchingAll);
                }
                else
                {
                    SetCursorState(TCursorState.csFetching);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Same flow as InternalFetch for piecewise fetching, except that the state only ever
        /// becomes csFetching.
        /// </summary>
        public int InternalFetchPiece(int Orientation = 2, int Offset = 0)
        {
            int Result;
            CheckActive();
            if (FOCICallStyle == OciCallStyle.OCI73)
            {
                Result = InternalFetchPiece7();
            }
            else if (FOCICallStyle == OciCallStyle.OCI80)
            {
                Result = InternalFetchPiece8(Orientation, Offset);
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            if (GetCursorState() < TCursorState.csFetching)
            {
                SetCursorState(TCursorState.csFetching);
            }
            return Result;
        }
        
        /// <summary>
        /// True while fetches still go through the command's own cursor and not a cursor taken from
        /// a parameter.
        /// </summary>
        public bool NativeCursor()
        {
            bool Result = object.Equals(FCursorRef, FCursor);
            return Result;
        }
        
        public void CheckRowsReturn()
        {
            if (!RowsReturn())
            {
                RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNotRows"));
            }
        }
        
        /// <summary>
        /// The new parameter is owned by this command and is appended to the end of FParams.
        /// </summary>
        public override TParamDesc AddParam()
        {
            OraParamDesc o = new OraParamDesc();
            o.FOwner = this;
            TParamDesc Result = o;
            FParams.Add(Result);
            return Result;
        }
        
        public OraParamDesc GetParam(int Index)
        {
            OraParamDesc Result = (OraParamDesc)FParams[Index];
            return Result;
        }
        
        /// <summary>
        /// Busy and Release only act in non-blocking mode; Busy waits on the mutex without a
        /// timeout. Calls must be paired on the same thread, because a Win32 mutex can only be
        /// released by the thread that owns it.
        /// </summary>
        public void Busy()
        {
            if (FNonBlocking)
            {
                Windows.WaitForSingleObject(hBusy, uint.MaxValue);
            }
        }
        
        public void Release()
        {
            if (FNonBlocking)
            {
                Windows.ReleaseMutex(hBusy);
            }
        }
        
        /// <summary>
        /// Finishes the cursor before the base class unprepares, so an open cursor is never left
        /// behind.
        /// </summary>
        public override void Unprepare()
        {
            Finish();
            base.Unprepare();
        }
        
        /// <summary>
        /// Any state from csPrepared onwards counts as prepared, including executed and fetching
        /// states.
        /// </summary>
        public override bool GetPrepared()
        {
            bool Result = GetCursorState() >= TCursorState.csPrepared;
            return Result;
        }
        
        /// <summary>
        /// Returns FCursorRef, which may be a parameter's cursor and not the command's own.
        /// </summary>
        public override TCRCursor GetCursor()
        {
            TCRCursor Result = FCursorRef;
            return Result;
        }
        
        /// <summary>
        /// Finds, among cursor-typed parameters in list order, the one equal to the current
        /// FCursorRef. It then returns the first later one that can still fetch. It returns null if
        /// the current cursor is not among the parameters or no later cursor can fetch.
        /// </summary>
        public OraCursor GetNextCursor()
        {
            OraParamDesc p;
            int I, J;
            OraCursor o, Result;
            bool CurrentFound = false;
            int H = 0;
            I = FParams.Count - 1;
            J = H;
            if (I >= J)
            {
                I += 1;
                do
                {
                    p = (OraParamDesc)FParams[J];
                    // Parameters of data type 32 are the only ones read through GetAsCursor.
                    if (p.GetDataType() == 32)
                    {
                        o = p.GetAsCursor();
                        // Cursors before the current one, and the current one itself, are never
                        // returned.
                        if (!CurrentFound)
                        {
                            if (object.Equals(o, FCursorRef))
                            {
                                CurrentFound = true;
                            }
                        }
                        else if (o.CanFetch())
                        {
                            Result = o;
                            return Result;
                        }
                    }
                    J++;
                }
                while (J != I);
            }
            Result = null;
            return Result;
        }
        
        /// <summary>
        /// An active cursor is finished before the style changes, and the new style is copied to
        /// FCursorRef so the cursor and the command agree.
        /// </summary>
        public void SetOCICallStyle(OciCallStyle Value)
        {
            if (Value != FOCICallStyle)
            {
                if (GetActive())
                {
                    Finish();
                }
                FOCICallStyle = Value;
                FCursorRef.FOCICallStyle = FOCICallStyle;
            }
        }
        
        /// <summary>
        /// Returns FLastSQLType, which can differ from the FSQLType that GetProp 12 reports.
        /// </summary>
        public int GetSQLType()
        {
            int Result = FLastSQLType;
            return Result;
        }
        
        /// <summary>
        /// Props 50 and 1001 are matched directly; the rest are matched by their offset from 1010,
        /// and unknown props go to the base class. Example: Prop 1052 gives 42, which parses one
        /// string into both BCD precision and scale.
        /// </summary>
        public override bool SetProp(int Prop, object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 50:
                    FFieldsAsString = Convert.ToBoolean(Value);
                    break;
                case 1001:
                    FNonBlocking = Convert.ToBoolean(Value);
                    break;
                default:
                    switch (Prop - 1010)
                    {
                        case 0:
                            FCacheLobs = Convert.ToBoolean(Value);
                            break;
                        case 3:
                            FCursorRef.FScrollable = Convert.ToBoolean(Value);
                            break;
                        case 4:
                            FStoreRowId = Convert.ToBoolean(Value);
                            break;
                        case 9:
                            FRawAsString = Convert.ToBoolean(Value);
                            break;
                        case 10:
                            FNumberAsString = Convert.ToBoolean(Value);
                            break;
                        case 14:
                            FIntegerPrecision = Convert.ToInt32(Value);
                            break;
                        case 15:
                            FFloatPrecision = Convert.ToInt32(Value);
                            break;
                        case 16:
                            FTemporaryLobUpdate = Convert.ToBoolean(Value);
                            break;
                        case 23:
                            FStatementCache = Convert.ToBoolean(Value);
                            break;
                        case 29:
                            FCursor.FPrefetchRows = Convert.ToInt32(Value);
                            break;
                        case 40:
                            FSmallintPrecision = Convert.ToInt32(Value);
                            break;
                        case 41:
                            FLargeIntPrecision = Convert.ToInt32(Value);
                            break;
                        case 42:
                            Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FBCDPrecision, ref FBCDScale);
                            break;
                        case 43:
                            Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FFmtBCDPrecision, ref FFmtBCDScale);
                            break;
                        case 44:
                            FCheckParamHasDefault = Convert.ToBoolean(Value);
                            break;
                        case 45:
                            FUseResultParams = Convert.ToBoolean(Value);
                            break;
                        case 46:
                            FUseDefaultDataTypes = Convert.ToBoolean(Value);
                            break;
                        default:
                            Result = base.SetProp(Prop, Value);
                            break;
                    }
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Props 12, 13 and 50 are matched directly; the rest are matched by their offset from
        /// 1004, and unknown props go to the base class.
        /// </summary>
        public override bool GetProp(int Prop, out object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 12:
                    Value = (int)FSQLType;
                    break;
                case 13:
                    if (FFetchedRows > 0)
                    {
                        Value = FFetchedRows;
                    }
                    else
                    {
                        Value = FRowsProcessed;
                    }
                    break;
                case 50:
                    Value = FFieldsAsString;
                    break;
                default:
                    switch (Prop - 1004)
                    {
                        case 0:
                            // Maps the stored error offset onto the right-trimmed SQL text through
                            // RemoveCRSymbols and returns only the adjusted offset; the converted
                            // text is discarded.
                            int ErrorOffsetTemp = FErrorOffset;
                            RemoveCRSymbols(SysUtils.TrimRight(FSQL), ref ErrorOffsetTemp);
                            Value = (int)ErrorOffsetTemp;
                            break;
                        case 6:
                            Value = FCacheLobs;
                            break;
                        case 10:
                            Value = FStoreRowId;
                            break;
                        case 15:
                            Value = FRawAsString;
                            break;
                        case 16:
                            Value = FNumberAsString;
                            break;
                        case 22:
                            Value = FTemporaryLobUpdate;
                            break;
                        default:
                            Result = base.GetProp(Prop, out Value);
                            break;
                    }
                    break;
            }
            return Result;
        }
        
        [Browsable(false)]
        public OraHandle ChangeNotification
        {
            get
            {
                OraHandle Result = FChangeNotification;
                return Result;
            }
            set
            {
                FChangeNotification = value;
            }
        }
        
        private static void ReportMessage(string Msg)
        {
        }
        
        /// <summary>
        /// Returns the argument expression for one parameter. A boolean parameter is passed through
        /// a v_&lt;name&gt; variable, because it is bound as an integer and converted with DIUTIL
        /// on the way in and out.
        /// </summary>
        /// <summary>Locals shared with BuildParamExpression: the declarations and output assignments built.</summary>
        private struct ProcCallBuilder {
            /// <summary>
            /// DeclSt and OutSt gather the local declarations and output assignments while
            /// arguments are built; PassByName switches every non-result argument to name =&gt;
            /// value form.
            /// </summary>
            public string DeclSt;
            public string OutSt;
            public bool PassByName;
        }

        /// <summary>
        /// Returns the text for one argument and, for data type 10, adds to the builder a local v_
        /// variable with its conversions. Other types are passed straight as a :name bind variable.
        /// </summary>
        private static string BuildParamExpression(ref ProcCallBuilder ADeclNames, OraParamDesc AParamDesc)
        {
            string Result;
            switch (AParamDesc.DataType)
            {
                case 10:
                    ADeclNames.DeclSt += "  " + "v_" + AParamDesc.Name + " boolean";
                    switch (AParamDesc.ParamType)
                    {
                        case TParamDirection.pdUnknown: 
                        case TParamDirection.pdInput: 
                        case TParamDirection.pdInputOutput:
                            ADeclNames.DeclSt += " := sys.DIUTIL.INT_TO_BOOL(:" + AParamDesc.GetName() + ");" + "\r\n";
                            break;
                        default:
                            ADeclNames.DeclSt += ";" + "\r\n";
                            break;
                    }
                    // Input directions initialise the local from the bind variable; output
                    // directions copy it back after the call. pdInputOutput and pdUnknown do both.
                    // Example for input-output FLAG: the declaration "v_FLAG boolean :=
                    // sys.DIUTIL.INT_TO_BOOL(:FLAG);" and the output ":FLAG :=
                    // sys.DIUTIL.BOOL_TO_INT(v_FLAG);".
                    switch (AParamDesc.ParamType)
                    {
                        case TParamDirection.pdUnknown: 
                        case TParamDirection.pdOutput: 
                        case TParamDirection.pdInputOutput: 
                        case TParamDirection.pdResult:
                            ADeclNames.OutSt += "  " + ":" + AParamDesc.Name + " := sys.DIUTIL.BOOL_TO_INT(v_" + AParamDesc.GetName() + ");" + "\r\n";
                            break;
                    }
                    Result = "v_" + AParamDesc.Name;
                    break;
                default:
                    Result = ":" + AParamDesc.Name;
                    break;
            }
            // A pdResult parameter is the assignment target, not an argument, so it never gets the
            // "name =>" prefix.
            if (AParamDesc.ParamType != TParamDirection.pdResult)
            {
                if (ADeclNames.PassByName) Result = AParamDesc.Name + " => " + Result;
            }
            return Result;
        }
    }
}
