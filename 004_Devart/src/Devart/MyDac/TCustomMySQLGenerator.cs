/*
 * Generates MySQL-specific SQL for a data set. It builds the table query either as SELECT with
 * ORDER BY and LIMIT or, when UseHandler is set, as a HANDLER READ statement. Lock statements end
 * in FOR UPDATE or LOCK IN SHARE MODE, and refresh conditions match null TIMESTAMP fields to a
 * zero literal. As parameters are added, it records the builder and position of each one.
 * GetParamOffset turns these into an absolute position, assuming the header, field, middle,
 * field-parameter and condition builders are concatenated in that order, and
 * TCustomMyDataSetUpdater sends the result to the command.
 */
namespace Devart.MyDac {
    using Borland.Vcl;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    [Borland.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
    public class TCustomMySQLGenerator : Devart.Dac.TDASQLGenerator {
        protected internal TCustomMyDataSetService FDataSetService;
        /// <summary>
        /// -1, set by the constructor, means no limit; any other value is the LIMIT row count.
        /// </summary>
        protected internal int FLimit;
        /// <summary>
        /// Rows to skip in LIMIT; 0 by default.
        /// </summary>
        protected internal int FOffset;
        protected internal bool FUseHandler;
        protected internal string FHandlerIndex;
        /// <summary>
        /// Makes every new parameter info a MySqlParamInfo, which AddParam's cast relies on.
        /// </summary>
        protected internal override Devart.Dac.TDAParamInfo.ParamInfoFactory GetParamInfoClass() {
            Devart.Dac.TDAParamInfo.ParamInfoFactory Result = MySqlParamInfo.ParamInfoClasses.fnp;
            return Result;
        }
        /// <summary>
        /// In a refresh limited to modified fields, a null TIMESTAMP field is compared to
        /// '00000000' instead of a parameter; other fields go to the base. Fields without TableInfo
        /// add nothing.
        /// </summary>
        protected internal override void AddFieldToCondition(System.Text.StringBuilder SB, Devart.Dac.TCRFieldDesc FieldDesc, [In] Devart.Dac.TStatementType StatementType, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index) {
            if (!(FieldDesc is TMySQLFieldDesc)) {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 255);
            }
            if (!(FieldDesc.TableInfo == null)) {
                if (ModifiedFieldsOnly && StatementType == Devart.Dac.TStatementType.stRefresh && FieldIsNull(FieldDesc, true) && (FieldDesc as TMySQLFieldDesc).MySQLType == TMySqlFieldType.mtTimestamp) {
                    {
                        string FieldName;
                        FieldName = GetActualFieldName(FieldDesc, StatementType == Devart.Dac.TStatementType.stRefresh);
                        // " AND " is written only between conditions, never before the first.
                        if (SB.Length > 0) {
                            SB.Append(" AND ");
                        }
                        SB.Append(FieldName);
                        SB.Append(" = '00000000'");
                    }
                }
                else {
                    base.AddFieldToCondition(SB, FieldDesc, StatementType, ModifiedFieldsOnly, Index);
                }
            }
        }
        /// <summary>
        /// After the base appends the parameter, records in the newest info entry the builder used
        /// and the index of its last character. Example: a builder of length 12 gives Offset 11.
        /// Nothing is recorded when FParams is null.
        /// </summary>
        protected internal override void AddParam(System.Text.StringBuilder SB, Devart.Dac.TFieldDesc FieldDesc, [In] Devart.Dac.TStatementType StatementType, [In] TParamType ParamType, [DefaultParameterValue(-1)] int Index, [DefaultParameterValue(false)] bool Old) {
            base.AddParam(SB, FieldDesc, StatementType, ParamType, Index, Old);
            if (!(this.FParams == null)) {
                MySqlParamInfo SpecificParamInfo = FParamsInfo[FParamsInfo.Count - 1] as MySqlParamInfo;
                SpecificParamInfo.Offset = SB.Length - 1;
                SpecificParamInfo.SB = SB;
            }
        }
        /// <summary>
        /// Produces "SELECT * FROM table", a newline, "WHERE", a newline and two spaces, then the
        /// conditions in FCondSB. The footer gets a newline plus a lock clause matching FLockType;
        /// other lock types add only the newline.
        /// </summary>
        protected internal override void GenerateLockSQL([In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, [In] [DefaultParameterValue(-1)] int Index) {
            FHeaderSB.Append("SELECT * FROM ");
            FHeaderSB.Append(FTableInfo.TableName);
            FMiddleSB.Append("\r\n");
            FMiddleSB.Append("WHERE");
            FMiddleSB.Append("\r\n");
            FMiddleSB.Append("  ");
            GenerateConditions(FCondSB, Devart.Dac.TStatementType.stLock, false, KeyAndDataFields, Index);
            FFooterSB.Append("\r\n");
            switch (FDataSetService.FLockType) {
                case (TLockRecordTypeI.ilrImmediately):
                    FFooterSB.Append("FOR UPDATE");
                    break;
                case (TLockRecordTypeI.ilrDelayed):
                    FFooterSB.Append("LOCK IN SHARE MODE");
                    break;
            }
        }
        public TCustomMySQLGenerator(Devart.Dac.TDADataSetService AOwner) : 
                base(AOwner) {
            this.FDataSetService = AOwner as TCustomMyDataSetService;
            FLimit = -1;
        }
        /// <summary>
        /// Adds the lengths of all segments before the parameter's builder, then Offset + 1.
        /// Example: header 14, field 0, middle 9, field-parameter 0 and Offset 7 in FCondSB give 14
        /// + 0 + 9 + 0 + 8 = 31, the position just past the parameter.
        /// </summary>
        public int GetParamOffset([In] int Index) {
            int Result;
            MySqlParamInfo SpecificParamInfo = ParamsInfo[Index] as MySqlParamInfo;
            Result = 0;
            if (object.Equals(SpecificParamInfo.SB, FFldSB)) {
                Result = FHeaderSB.Length;
            }
            else {
                if (object.Equals(SpecificParamInfo.SB, FFldParamSB)) {
                    Result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length;
                }
                else {
                    if (object.Equals(SpecificParamInfo.SB, FCondSB)) {
                        Result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length 
                                    + FFldParamSB.Length;
                    }
                    else {
                        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 382);
                    }
                }
            }
            Result += SpecificParamInfo.Offset + 1;
            return Result;
        }
        public override string GenerateTableSQL([In] string TableName, [In] string OrderFields) {
            TMyParser Parser;
            bool NeedCloseHandler;
            int Limit1;
            string Lexem;
            string Result;
            // The name is normalized and quoted according to the data set's QuoteNames option.
            string FormatedTableName = MyClassesUni.MySQLInfo.NormalizeName(TableName, FDataSet.Options.QuoteNames, false);
            if (!FUseHandler) {
                Result = "SELECT * FROM " + FormatedTableName;
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(OrderFields, "") != 0) {
                    Result += " ORDER BY " + OrderFields;
                }
                // LIMIT is written when a limit or an offset is set, and a missing limit becomes
                // int.MaxValue. Example: FLimit -1 and FOffset 50 give " LIMIT 50, 2147483647".
                if (FLimit != -1 
                            || FOffset != 0) {
                    if (FLimit == -1) {
                        Limit1 = int.MaxValue;
                    }
                    else {
                        Limit1 = FLimit;
                    }
                    Result += " LIMIT " + SysUtils.IntToStr(FOffset) + ", " 
                                + SysUtils.IntToStr(Limit1);
                }
            }
            else {
                // When IsClient41 and IsServer41 are both true, the READ is wrapped in HANDLER
                // OPEN and HANDLER CLOSE inside one semicolon-separated string.
                NeedCloseHandler = FDataSetService.GetIConnection().IsClient41 
                            && FDataSetService.GetIConnection().IsServer41;
                Result = "";
                if (NeedCloseHandler) {
                    Result = "HANDLER " + FormatedTableName + " OPEN; ";
                }
                Result += "HANDLER " + FormatedTableName + " READ";
                // The trimmed index text is stored back into the field.
                FHandlerIndex = SysUtils.Trim(FHandlerIndex);
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FHandlerIndex, "") != 0) {
                    Result += " " + FHandlerIndex;
                    Parser = new TMyParser(FHandlerIndex);
                    try {
                        Parser.OmitBlank = true;
                        Parser.OmitComment = true;
                        // After GetNextCode, the next lexem decides: =, < or > keeps the user's
                        // key comparison, and any other lexem appends FIRST.
                        Parser.GetNextCode();
                        Parser.GetNext(out Lexem);
                        if (((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Lexem, "=") != 0 
                                    && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Lexem, "<") != 0) 
                                    && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Lexem, ">") != 0)) {
                            Result += " FIRST";
                        }
                    }
                    finally {
                        // The parser is freed even if parsing throws.
                        Parser.Free();
                    }
                }
                else {
                    Result += " FIRST";
                }
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDataSet.FilterSQL, "") != 0) {
                    Result += " WHERE " + FDataSet.FilterSQL;
                }
                // The handler path always writes LIMIT, for example "HANDLER t READ FIRST LIMIT 0,
                // 2147483647" with no limit or offset set.
                if (FLimit == -1) {
                    Limit1 = int.MaxValue;
                }
                else {
                    Limit1 = FLimit;
                }
                Result += " LIMIT " + SysUtils.IntToStr(FOffset) + ", " 
                            + SysUtils.IntToStr(Limit1);
                if (NeedCloseHandler) {
                    Result += ";";
                    Result += " HANDLER " + FormatedTableName + " CLOSE";
                }
            }
            return Result;
        }
        /// <summary>
        /// Limit, Offset, UseHandler and HandlerIndex only read and write their fields, hidden from
        /// the designer; GenerateTableSQL reads the fields on each call.
        /// </summary>
        [Browsable(false)]
        public int Limit {
            get {
                int Result = this.FLimit;
                return Result;
            }
            set {
                this.FLimit = value;
            }
        }
        [Browsable(false)]
        public int Offset {
            get {
                int Result = this.FOffset;
                return Result;
            }
            set {
                this.FOffset = value;
            }
        }
        [Browsable(false)]
        public bool UseHandler {
            get {
                bool Result = this.FUseHandler;
                return Result;
            }
            set {
                this.FUseHandler = value;
            }
        }
        [Browsable(false)]
        public string HandlerIndex {
            get {
                string Result = this.FHandlerIndex;
                return Result;
            }
            set {
                this.FHandlerIndex = value;
            }
        }
        /// <summary>
        /// Returns the first TIMESTAMP data field, replaced by any later one marked
        /// IsCurrentTimestamp, so for timestamps A, B (current) and C the result is B. It is null
        /// when there is none; each data field must be a TMySQLFieldDesc.
        /// </summary>
        private static Devart.Dac.TCRFieldDesc FindTimestampField([In] ref UpdateKeyContext Context) {
            int i;
            Devart.Dac.TCRFieldDesc Result = null;
            int _step_ = 0;
            Devart.Dac.TCRFieldDesc[] _temp_ = Context.KeyAndDataFields.DataFieldDescs;
            int toVal = (_temp_ != null ? _temp_.Length : 0) - 1;
            i = _step_;
            if (toVal >= i) {
                toVal++;
                do {
                    if ((Context.KeyAndDataFields.DataFieldDescs[i] as TMySQLFieldDesc).MySQLType == Devart.MyDac.TMySqlFieldType.mtTimestamp) {
                        if ((Result == null) || (Context.KeyAndDataFields.DataFieldDescs[i] as TMySQLFieldDesc).IsCurrentTimestamp) {
                            Result = Context.KeyAndDataFields.DataFieldDescs[i];
                        }
                    }
                    i++;
                } while (i != toVal);
            }
            return Result;
        }
        /// <summary>
        /// Raises a database error when there is no timestamp field desc or no matching data set
        /// field. Otherwise it appends "name &gt;= value" to FCondSB, formatting the table's
        /// MaxTimestamp with ValueToSQL and Context.Major; no " AND " is added before it.
        /// </summary>
        private static void AppendTimestampCondition([In] ref UpdateKeyContext Context, [In] TCustomMySQLGenerator Self, Devart.Dac.TFieldDesc TimestampFieldDesc) {
            if (TimestampFieldDesc == null) {
                Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(MyConstsUni), "Devart.MyDac.MyConstsUni:STimestampFieldRequired"), null);
            }
            TField TimestampField = Self.FDataSet.GetField(TimestampFieldDesc);
            if (TimestampField == null) {
                Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(MyConstsUni), "Devart.MyDac.MyConstsUni:STimestampFieldRequired"), null);
            }
            Borland.Delphi.AnsiString ParamValue = MyClassesUni.ValueToSQL(8, VariantHelper.op_Implicit(((TimestampFieldDesc as TMySQLFieldDesc).TableInfo as TMyTableInfo).MaxTimestamp), false, false, Context.Major);
            Self.FCondSB.Append(Self.GetActualFieldName((Devart.Dac.TCRFieldDesc)Self.FDataSet.GetFieldDesc(TimestampField), true) + " >= " + Borland.Delphi.Units.System.__n295aa26e710f203661a48328(ParamValue.Data));
        }
    }
}

namespace Devart.MyDac {
    /// <summary>
    /// Carries the key and data fields and the Major value that AppendTimestampCondition passes to
    /// ValueToSQL.
    /// </summary>
    internal struct UpdateKeyContext {
        public Devart.Dac.TKeyAndDataFields KeyAndDataFields;
        public int Major;
    }
}
