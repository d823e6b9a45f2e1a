/*
 * Holds data type map rules, pool settings and a cursor field. A rule maps a database type,
 * optionally limited by length and scale ranges, or a bracketed field name, to a field type with
 * optional length, scale and an IgnoreErrors flag. Rules come from the typed AddDBTypeRule and
 * AddFieldNameRule overloads or from text read by ParseRule, and both paths pass through AddRule:
 * the virtual Validate runs first, then DoAddRule appends the item. Connection and dataset
 * subclasses get type data from their owner's field type map, and any rule change disconnects or
 * closes that owner. WriteTo copies the rules into a TCRMapRules, and every class's static
 * constructor forces the Devart.Dac.Units.DBAccess type to initialize first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
    [TUnitName("Devart.Dac.DBAccess")]
    public abstract partial class TDAMapRules : TMapRules
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TDAMapRulesFactory : TMapRules.MapRulesClass
        {
            
            /// <summary>
            /// Records TDAMapRules as the type this class reference creates and sets
            /// TMapRules.MapRulesClass.Instance as its parent class reference.
            /// </summary>
            public TDAMapRulesFactory()
            {
                FInstanceTypeHandle = typeof(TDAMapRules).TypeHandle;
                FClassParent = TMapRules.MapRulesClass.Instance;
            }

            public override object CreateInstance()
            {
                object result = Activator.CreateInstance(typeof(TDAMapRules));
                return result;
            }

            /// <summary>
            /// Stores the single factory in MapRulesClassRef and then forces the static constructor
            /// of TDAMapRules to run, so the class reference exists before that type initializes.
            /// </summary>
            static TDAMapRulesFactory()
            {
                MapRulesClassRef = new TDAMapRules.TDAMapRulesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDAMapRules).TypeHandle);
            }
        }

        /// <summary>
        /// The base item is cast with "as", so an item that is not a TDAMapRule comes back as null
        /// instead of raising an exception.
        /// </summary>
        internal TDAMapRule GetItem(int Index)
        {
            TDAMapRule result = base.GetItem(Index) as TDAMapRule;
            return result;
        }

        internal void SetItem(int Index, TDAMapRule Value)
        {
            base.SetItem(Index, Value);
        }

        /// <summary>
        /// After the base copy, only a TDAMapRules destination is told that its rules changed, so
        /// its owner reacts as it would to a local edit.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            base.AssignTo(Dest);
            if (Dest is TDAMapRules)
            {
                (Dest as TDAMapRules).DoRulesChanged();
            }
        }

        /// <summary>
        /// Every item update runs DoRulesChanged after the base handling; in the subclasses this
        /// closes the dataset or disconnects the connection.
        /// </summary>
        protected internal override void Update(TCollectionItem Item)
        {
            base.Update(Item);
            this.DoRulesChanged();
        }

        /// <summary>
        /// Clears Dest first, so afterwards it holds exactly this collection's rules in index
        /// order. Each FieldType is turned into a data type code by GetDataType, which the
        /// subclasses take from their owner's field type map.
        /// </summary>
        protected internal void WriteTo(TCRMapRules Dest)
        {
            Dest.Clear();
            int i = 0;
            TDAMapRule rule;
            for (int iUpTo = this.Count - 1; i <= iUpTo; i++)
            {
                rule = this[i];
                Dest.AddRule(rule.FieldName, rule.DBType, rule.DBLengthMin, rule.DBLengthMax, rule.DBScaleMin, rule.DBScaleMax, this.GetDataType(rule.FieldType), rule.FieldLength, rule.FieldScale, rule.IgnoreErrors);
            }
        }

        /// <summary>
        /// Blanks, comments and keywords all come back as lexems, so ParseRule can rebuild type
        /// names that contain spaces. ParseRule switches OmitBlank itself. The caller owns the
        /// parser and must Free it; AddRule and AddRules do so in a finally block.
        /// </summary>
        protected internal TParser CreateParser(string Rule)
        {
            TParser result = new TParser(Rule);
            result.OmitBlank = false;
            result.OmitComment = false;
            result.OmitKeywords = false;
            return result;
        }

        /// <summary>
        /// Reads one rule from the parser's current position. It returns false only when the first
        /// non-blank symbol code is 0. Otherwise it returns true or throws
        /// EInvalidMapRuleExpression. Length and scale bounds start at -1, the same value the typed
        /// overloads pass for an omitted bound. A field-name rule leaves DBType at 0.
        /// </summary>
        protected internal bool ParseRule(TParser Parser, out string FieldName, out ushort DBType, out int DBLengthMin, out int DBLengthMax, out int DBScaleMin, out int DBScaleMax, out TFieldType FieldType, out int FieldLength, out int FieldScale, out bool IgnoreErrors)
        {
            RuleParseState State = new RuleParseState();
            State.Parser = Parser;
            FieldName = "";
            DBType = 0;
            DBLengthMin = -1;
            DBLengthMax = -1;
            DBScaleMin = -1;
            DBScaleMax = -1;
            FieldType = TFieldType.ftUnknown;
            FieldLength = -1;
            FieldScale = -1;
            IgnoreErrors = false;
            // Leading blanks are skipped only for the first lexem, so a blank or empty text gives
            // code 0 and the method returns false.
            Parser.OmitBlank = true;
            int CurSymbol;
            string Lexem;
            CurSymbol = Parser.GetNext(out Lexem);
            bool result;
            if (CurSymbol == 0)
            {
                result = false;
            }
            else
            {
                // From here on, blanks count, so a bracketed field name or a multi-word database
                // type name keeps its inner spaces.
                Parser.OmitBlank = false;
                string StrDBType;
                TDBTypeInfo DBTypeInfo;
                object[] TypeArgs;
                object[] ExpectedArgs;
                // A leading "[" starts a field-name rule: the lexems are joined into FieldName
                // until symbol code 25 arrives, and code 13 must follow. A database type rule
                // takes the other branch.
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Lexem, "[") == 0)
                {
                    while (true)
                    {
                        // GetNextLexem throws on code 0 or 17, so a name with no closing code 25
                        // raises "Unexpected end of data type map rule expression".
                        CurSymbol = GetNextLexem(ref State, out Lexem);
                        if (CurSymbol == 25)
                        {
                            break;
                        }

                        FieldName = FieldName + Lexem;
                    }

                    Parser.OmitBlank = true;
                    CheckLexem(ref State, 13);
                }
                else
                {
                    // The database type name is built from lexems until code 8, which opens the
                    // length and scale ranges, or code 13 arrives.
                    StrDBType = "";
                    do
                    {
                        StrDBType = StrDBType + Lexem;
                        CurSymbol = GetNextLexem(ref State, out Lexem);
                    }
                    while (!(CurSymbol == 8 || CurSymbol == 13));
                    // The name is looked up as written, less the blanks before the mapping symbol.
                    // An unknown name raises EInvalidMapRuleExpression, not a silent failure.
                    DBTypeInfo = CRDataTypeMap.DBTypeInfos.FindTypeInfo(Borland.Vcl.Units.SysUtils.Trim(StrDBType), 0);
                    if (DBTypeInfo == null)
                    {
                        TypeArgs = new object[] {StrDBType};
                        throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Unsupported database type: %s", TypeArgs);
                    }

                    DBType = DBTypeInfo.DBType;
                    Parser.OmitBlank = true;
                    // Range form: a minimum, two code-14 lexems, then a maximum. Next comes an
                    // optional code 12 with a scale range of the same form, then code 9, which the
                    // error text reports as ')', then code 13. For example, bounds of "ANY" and 10
                    // give DBLengthMin -1 and DBLengthMax 10, and DBScale stays -1.
                    if (CurSymbol == 8)
                    {
                        DBLengthMin = ParseDataTypeMapMinMaxIntValue(ref State);
                        CheckLexem(ref State, 14);
                        CheckLexem(ref State, 14);
                        DBLengthMax = ParseDataTypeMapMinMaxIntValue(ref State);
                        CurSymbol = GetNextLexem(ref State, out Lexem);
                        if (CurSymbol == 12)
                        {
                            DBScaleMin = ParseDataTypeMapMinMaxIntValue(ref State);
                            CheckLexem(ref State, 14);
                            CheckLexem(ref State, 14);
                            DBScaleMax = ParseDataTypeMapMinMaxIntValue(ref State);
                            CurSymbol = GetNextLexem(ref State, out Lexem);
                        }

                        if (CurSymbol != 9)
                        {
                            ExpectedArgs = new object[] {')', Lexem};
                            throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", ExpectedArgs);
                        }

                        CheckLexem(ref State, 13);
                    }
                }

                // Both branches meet here: code 20 must follow and divides the database side from
                // the field side.
                CheckLexem(ref State, 20);
                Parser.OmitBlank = false;
                // If the rule ends right after code 20, this throws; otherwise it returns the
                // first lexem of the field type name.
                GetNextLexem(ref State, out Lexem);
                StrDBType = "";
                do
                {
                    StrDBType = StrDBType + Lexem;
                    // Uses Parser.GetNext directly, so code 0 or 17 ends the name without an
                    // error. Code 8 opens a length and code 12 opens an option, and either one
                    // also ends the name.
                    CurSymbol = Parser.GetNext(out Lexem);
                }
                while (!(CurSymbol == 0 || CurSymbol == 17 || CurSymbol == 8 || CurSymbol == 12));
                // The lookup goes through the virtual GetFieldTypeInfos, so which field type names
                // are known depends on the owner's field type map.
                TFieldTypeInfo FieldTypeInfo = this.GetFieldTypeInfos().FindTypeInfo(StrDBType);
                if (FieldTypeInfo == null)
                {
                    TypeArgs = new object[] {StrDBType};
                    throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Unsupported field type: %s", TypeArgs);
                }

                FieldType = FieldTypeInfo.FieldType;
                Parser.OmitBlank = true;
                // On the field side, the length is a single value, not a range; an optional code
                // 12 adds a scale, and code 9 must close. The next lexem is then read without the
                // end check, so the rule may end here.
                if (CurSymbol == 8)
                {
                    FieldLength = ParseDataTypeMapMinMaxIntValue(ref State);
                    CurSymbol = GetNextLexem(ref State, out Lexem);
                    if (CurSymbol == 12)
                    {
                        FieldScale = ParseDataTypeMapMinMaxIntValue(ref State);
                        CurSymbol = GetNextLexem(ref State, out Lexem);
                    }

                    if (CurSymbol != 9)
                    {
                        ExpectedArgs = new object[] {')', Lexem};
                        throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", ExpectedArgs);
                    }

                    CurSymbol = Parser.GetNext(out Lexem);
                }

                // Code 12 after the field type brings in an option. The only one accepted is the
                // identifier-coded (-103) word IgnoreErrors, matched after _UpperCase, so its
                // letter case does not matter.
                if (CurSymbol == 12)
                {
                    CurSymbol = GetNextLexem(ref State, out Lexem);
                    if (CurSymbol == -103 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CRFunctions._UpperCase(Lexem), "IGNOREERRORS") == 0)
                    {
                        IgnoreErrors = true;
                    }
                    else
                    {
                        ExpectedArgs = new object[] {"IgnoreErrors", Lexem};
                        throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", ExpectedArgs);
                    }

                    CurSymbol = Parser.GetNext(out Lexem);
                }

                // A rule must stop at code 0 or 17. Stopping at 17 leaves the parser just past it,
                // so the next ParseRule call in AddRules starts on the next rule.
                switch (CurSymbol)
                {
                    case 0:
                    case 17:
                        break;
                    default:
                        ExpectedArgs = new object[] {"End of Rule", Lexem};
                        throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", ExpectedArgs);
                }

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Used wherever the rule must go on: code 0 or 17 at such a point means the text ended too
        /// early. Only State.Parser is read.
        /// </summary>
        private static int GetNextLexem([In] ref RuleParseState State, out string Lexem)
        {
            int CurSymbol = State.Parser.GetNext(out Lexem);
            if (CurSymbol == 0 || CurSymbol == 17)
            {
                throw new EInvalidMapRuleExpression("Unexpected end of data type map rule expression");
            }

            return CurSymbol;
        }

        /// <summary>
        /// Reads exactly one lexem and requires it to have SymbolCode. If the parser has display
        /// text for the expected code, the error names the expected and the actual lexem; otherwise
        /// it raises a generic invalid-expression error.
        /// </summary>
        private static void CheckLexem([In] ref RuleParseState State, int SymbolCode)
        {
            int CurSymbol;
            string Lexem;
            CurSymbol = GetNextLexem(ref State, out Lexem);
            if (CurSymbol != SymbolCode)
            {
                string Symbol;
                if (State.Parser.IsSymbolCode(SymbolCode))
                {
                    Symbol = State.Parser.GetSymbolByCode(SymbolCode);
                }
                else
                {
                    Symbol = "";
                }

                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Symbol, "") != 0)
                {
                    object[] Args = new object[] {Symbol, Lexem};
                    throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", Args);
                }

                throw new EInvalidMapRuleExpression("Invalid data type map rule expression");
            }
        }

        /// <summary>
        /// "ANY" in any letter case gives -1 whatever its symbol code. Otherwise the lexem must
        /// have code -105 and pass TryStrToInt: "255" gives 255, while a value too large for an int
        /// fails and raises "Expected Integer value instead of ...". An empty lexem raises the
        /// generic error instead.
        /// </summary>
        private static int ParseDataTypeMapMinMaxIntValue([In] ref RuleParseState State)
        {
            int CurSymbol, result;
            string Lexem;
            CurSymbol = GetNextLexem(ref State, out Lexem);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CRFunctions._UpperCase(Lexem), "ANY") == 0)
            {
                result = -1;
            }
            else if (!(CurSymbol == -105 && Borland.Vcl.Units.SysUtils.TryStrToInt(Lexem, out result)))
            {
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Lexem, "") != 0)
                {
                    object[] Args = new object[] {"Integer value", Lexem};
                    throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory.InvalidMapRuleExpressionClassRef, "Expected \"%s\" instead of \"%s\" in data type map rule expression", Args);
                }

                throw new EInvalidMapRuleExpression("Invalid data type map rule expression");
            }

            return result;
        }

        /// <summary>
        /// The base check covers only the field side, through the field type infos; FieldName and
        /// the database bounds are not read here, and the subclasses add the database-side check.
        /// </summary>
        protected internal virtual void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
        {
            this.GetFieldTypeInfos().Validate(FieldType, FieldLength, FieldScale);
        }

        /// <summary>
        /// Appends without any checks. Add creates the item from the class reference given to the
        /// constructor, and the "as" cast assumes it is a TDAMapRule. Callers validate first
        /// through AddRule.
        /// </summary>
        protected internal void DoAddRule(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, bool IgnoreErrors)
        {
            TDAMapRule Result = this.Add() as TDAMapRule;
            Result.FieldName = FieldName;
            Result.DBType = DBType;
            Result.DBLengthMin = DBLengthMin;
            Result.DBLengthMax = DBLengthMax;
            Result.DBScaleMin = DBScaleMin;
            Result.DBScaleMax = DBScaleMax;
            Result.FieldType = FieldType;
            Result.FieldLength = FieldLength;
            Result.FieldScale = FieldScale;
            Result.IgnoreErrors = IgnoreErrors;
        }

        /// <summary>
        /// Passing the TDAMapRule class reference makes Add create TDAMapRule items.
        /// </summary>
        public TDAMapRules() : base(TDAMapRule.MapRuleFactory.MapRuleClassRef)
        {
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // An empty FieldName and -1 for every bound and for field length and scale give a rule
            // keyed only by DBType and FieldType.
            this.AddRule("", DBType, -1, -1, -1, -1, FieldType, -1, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // Same as the overload above, but with a fixed FieldLength; the database bounds and
            // FieldScale stay -1.
            this.AddRule("", DBType, -1, -1, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // Sets both FieldLength and FieldScale, while all database length and scale bounds
            // stay -1.
            this.AddRule("", DBType, -1, -1, -1, -1, FieldType, FieldLength, FieldScale, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // Limits the rule to a database length range. For example, DBType t with bounds 1 and
            // 10 becomes AddRule("", t, 1, 10, -1, -1, FieldType, -1, -1, IgnoreErrors).
            this.AddRule("", DBType, DBLengthMin, DBLengthMax, -1, -1, FieldType, -1, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // A database length range together with a fixed FieldLength; the scale bounds and
            // FieldScale stay -1.
            this.AddRule("", DBType, DBLengthMin, DBLengthMax, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // Gives both database length and scale ranges, while FieldLength and FieldScale stay
            // -1.
            this.AddRule("", DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, -1, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // The fullest DB-type form: only FieldName is fixed, to an empty string.
            this.AddRule("", DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddFieldNameRule(string FieldName, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // A field-name rule passes DBType 0 and -1 for every database bound, so it carries no
            // database-side limits.
            this.AddRule(FieldName, 0, -1, -1, -1, -1, FieldType, -1, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddFieldNameRule(string FieldName, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // A field-name rule with a fixed FieldLength; FieldScale stays -1.
            this.AddRule(FieldName, 0, -1, -1, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddFieldNameRule(string FieldName, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // A field-name rule with both FieldLength and FieldScale given.
            this.AddRule(FieldName, 0, -1, -1, -1, -1, FieldType, FieldLength, FieldScale, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddRule(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
        {
            // Validate runs before DoAddRule, so a rule that fails validation throws before
            // anything is appended.
            this.Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
            this.DoAddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
        }

        /// <summary>
        /// Adds a data type map rule.
        /// </summary>
        public void AddRule(string Rule)
        {
            // Parses at most one rule. Blank text adds nothing, because ParseRule returns false,
            // and nothing after a code-17 ending is read. The parser is freed even when parsing
            // throws.
            TParser Parser = this.CreateParser(Rule);
            try
            {
                string FieldName;
                ushort DBType;
                int DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax;
                TFieldType FieldType;
                int FieldLength, FieldScale;
                bool IgnoreErrors;
                if (this.ParseRule(Parser, out FieldName, out DBType, out DBLengthMin, out DBLengthMax, out DBScaleMin, out DBScaleMax, out FieldType, out FieldLength, out FieldScale, out IgnoreErrors))
                {
                    this.AddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
                }
            }
            finally
            {
                Parser.Free();
            }
        }

        /// <summary>
        /// Adds data type map rules.
        /// </summary>
        public void AddRules(string Rules)
        {
            TParser Parser = this.CreateParser(Rules);
            try
            {
                string FieldName;
                ushort DBType;
                int DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax;
                TFieldType FieldType;
                int FieldLength, FieldScale;
                bool IgnoreErrors;
                // Each pass parses and adds one rule. If a later rule fails to parse or validate,
                // the exception leaves the rules added before it in the collection.
                while (this.ParseRule(Parser, out FieldName, out DBType, out DBLengthMin, out DBLengthMax, out DBScaleMin, out DBScaleMax, out FieldType, out FieldLength, out FieldScale, out IgnoreErrors))
                {
                    this.AddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
                }
            }
            finally
            {
                Parser.Free();
            }
        }

        /// <summary>
        /// Exposes the items under the indexer name Items; reading an item that is not a TDAMapRule
        /// returns null through GetItem.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TDAMapRule this[int Index]
        {
            get
            {
                TDAMapRule result = this.GetItem(Index);
                return result;
            }

            set
            {
                this.SetItem(Index, value);
            }
        }

        static TDAMapRules()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }
    }
    
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDADataSetMapRules : TDAMapRules
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DataSetMapRulesFactory : TDAMapRules.TDAMapRulesFactory
        {
            
            /// <summary>
            /// Links this class reference to the TDAMapRules factory as its parent.
            /// </summary>
            public DataSetMapRulesFactory()
            {
                FInstanceTypeHandle = typeof(TDADataSetMapRules).TypeHandle;
                FClassParent = TDAMapRules.TDAMapRulesFactory.MapRulesClassRef;
            }

            /// <summary>
            /// Each created rule set is bound to the given dataset, which later gives field type
            /// data and is closed whenever the rules change.
            /// </summary>
            public override object CreateInstance(TCustomDADataSet DataSet)
            {
                object result = new TDADataSetMapRules(DataSet);
                return result;
            }

            static DataSetMapRulesFactory()
            {
                DataSetMapRulesClassRef = new TDADataSetMapRules.DataSetMapRulesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDADataSetMapRules).TypeHandle);
            }
        }

        /// <summary>
        /// Takes the code from the dataset's field type map class and narrows it to ushort.
        /// </summary>
        protected internal override ushort GetDataType(TFieldType FieldType)
        {
            ushort result = (ushort)FDataSet.GetFieldTypeMapClass().GetDataType(FieldType);
            return result;
        }

        protected internal override TFieldTypeInfos GetFieldTypeInfos()
        {
            // Requires the dataset's field type map class to be a
            // TDAFieldTypeMap.FieldTypeMapFactory; the "as" cast gives null for any other class.
            TFieldTypeInfos result = (FDataSet.GetFieldTypeMapClass() as TDAFieldTypeMap.FieldTypeMapFactory).GetFieldTypeInfos();
            return result;
        }

        /// <summary>
        /// Checks the database side against the shared CRDataTypeMap.DBTypeInfos before the field
        /// side. It passes a flag taken from comparing FieldName with an empty string, so a
        /// database error is raised before any field error.
        /// </summary>
        protected internal override void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
        {
            CRDataTypeMap.DBTypeInfos.Validate(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FieldName, "") == 0);
            base.Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
        }

        /// <summary>
        /// Runs from Update and from AssignTo on a destination, and closes the owning dataset.
        /// </summary>
        protected internal override void DoRulesChanged()
        {
            FDataSet.Close();
        }

        /// <summary>
        /// The dataset is stored as given; GetDataType, GetFieldTypeInfos and DoRulesChanged all
        /// use it.
        /// </summary>
        public TDADataSetMapRules(TCustomDADataSet DataSet)
        {
            FDataSet = DataSet;
        }

        [Browsable(false)]
        public TCustomDADataSet DataSet
        {
            get
            {
                TCustomDADataSet result = FDataSet;
                return result;
            }
        }

        static TDADataSetMapRules()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }
    }
    
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TPoolingOptions : MarshalByRefObject, IPersistent
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class PoolingOptionsFactory : DelphiClassRef
        {
            
            /// <summary>
            /// Unlike the map rule factories, this class reference sets no parent class reference.
            /// </summary>
            public PoolingOptionsFactory()
            {
                FInstanceTypeHandle = typeof(TPoolingOptions).TypeHandle;
            }

            /// <summary>
            /// The created options keep Owner in FOwner.
            /// </summary>
            public virtual object CreateInstance(TCustomDAConnection Owner)
            {
                object result = new TPoolingOptions(Owner);
                return result;
            }

            static PoolingOptionsFactory()
            {
                PoolingOptionsClassRef = new TPoolingOptions.PoolingOptionsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TPoolingOptions).TypeHandle);
            }
        }

        /// <summary>
        /// Copies the four pool settings straight into another TPoolingOptions; the destination
        /// keeps its own FOwner. Any other destination is handed to TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TPoolingOptions)
            {
                (Dest as TPoolingOptions).FMaxPoolSize = FMaxPoolSize;
                (Dest as TPoolingOptions).FMinPoolSize = FMinPoolSize;
                (Dest as TPoolingOptions).FConnectionLifetime = FConnectionLifetime;
                (Dest as TPoolingOptions).FValidate = FValidate;
            }
            else
            {
                TPersistentHelper.AssignTo(this, Dest);
            }
        }

        /// <summary>
        /// The interface method forwards to the virtual one, so overrides in subclasses are used.
        /// </summary>
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Only MaxPoolSize gets a non-default starting value, 100; MinPoolSize and
        /// ConnectionLifetime start at 0 and Validate at false, which matches their DefaultValue
        /// attributes.
        /// </summary>
        public TPoolingOptions(TCustomDAConnection Owner) : base()
        {
            TPersistentHelper.Create(this);
            FOwner = Owner;
            FMaxPoolSize = 100;
        }

        /// <summary>
        /// Stores the value as given, without a range check against MinPoolSize.
        /// </summary>
        [DefaultValue(100)]
        [Browsable(true)]
        public int MaxPoolSize
        {
            get
            {
                int result = FMaxPoolSize;
                return result;
            }

            set
            {
                FMaxPoolSize = value;
            }
        }

        /// <summary>
        /// Stores the value as given; nothing here compares it with MaxPoolSize.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        public int MinPoolSize
        {
            get
            {
                int result = FMinPoolSize;
                return result;
            }

            set
            {
                FMinPoolSize = value;
            }
        }

        /// <summary>
        /// Stores the value as given; the setter does not check its sign.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public int ConnectionLifetime
        {
            get
            {
                int result = FConnectionLifetime;
                return result;
            }

            set
            {
                FConnectionLifetime = value;
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Validate
        {
            get
            {
                bool result = FValidate;
                return result;
            }

            set
            {
                FValidate = value;
            }
        }

        /// <summary>
        /// Property streaming is left entirely to TPersistentHelper.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Ownership is resolved by TPersistentHelper, not read from FOwner.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// This method and the object-style members below all forward to TObjectHelper. The static
        /// class functions take the factory as Self, since a static member has no instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(TPoolingOptions.PoolingOptionsFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(TPoolingOptions.PoolingOptionsFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(MethodKind.mkClassFunction)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(TPoolingOptions.PoolingOptionsFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static System.Type ClassInfo(TPoolingOptions.PoolingOptionsFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(TPoolingOptions.PoolingOptionsFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TPoolingOptions.PoolingOptionsFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(TPoolingOptions.PoolingOptionsFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the DBAccess unit type to initialize before this class is used.
        /// </summary>
        static TPoolingOptions()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }
    }
    
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDAConnectionMapRules : TDAMapRules
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectionMapRulesFactory : TDAMapRules.TDAMapRulesFactory
        {
            
            /// <summary>
            /// Links this class reference to the TDAMapRules factory as its parent.
            /// </summary>
            public ConnectionMapRulesFactory()
            {
                FInstanceTypeHandle = typeof(TDAConnectionMapRules).TypeHandle;
                FClassParent = TDAMapRules.TDAMapRulesFactory.MapRulesClassRef;
            }

            /// <summary>
            /// Each created rule set is bound to the given connection, which later gives field type
            /// data and is disconnected whenever the rules change.
            /// </summary>
            public override object CreateInstance(TCustomDAConnection Connection)
            {
                object result = new TDAConnectionMapRules(Connection);
                return result;
            }

            static ConnectionMapRulesFactory()
            {
                ConnectionMapRulesClassRef = new TDAConnectionMapRules.ConnectionMapRulesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDAConnectionMapRules).TypeHandle);
            }
        }

        /// <summary>
        /// Takes the code from the connection's field type map class and narrows it to ushort.
        /// </summary>
        protected internal override ushort GetDataType(TFieldType FieldType)
        {
            ushort result = (ushort)FConnection.GetFieldTypeMapClass().GetDataType(FieldType);
            return result;
        }

        /// <summary>
        /// Unlike the dataset variant, the connection's field type map class is used directly,
        /// without a cast.
        /// </summary>
        protected internal override TFieldTypeInfos GetFieldTypeInfos()
        {
            TFieldTypeInfos result = FConnection.GetFieldTypeMapClass().GetFieldTypeInfos();
            return result;
        }

        /// <summary>
        /// Same order as the dataset variant: the database-side check against
        /// CRDataTypeMap.DBTypeInfos, then the base field-side check.
        /// </summary>
        protected internal override void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
        {
            CRDataTypeMap.DBTypeInfos.Validate(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FieldName, "") == 0);
            base.Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
        }

        /// <summary>
        /// Any rule change, whether from Update or AssignTo, disconnects the owning connection.
        /// </summary>
        protected internal override void DoRulesChanged()
        {
            FConnection.Disconnect();
        }

        /// <summary>
        /// The connection is stored as given; GetDataType, GetFieldTypeInfos and DoRulesChanged all
        /// use it.
        /// </summary>
        public TDAConnectionMapRules(TCustomDAConnection Connection)
        {
            FConnection = Connection;
        }

        [Browsable(false)]
        public TCustomDAConnection Connection
        {
            get
            {
                TCustomDAConnection result = FConnection;
                return result;
            }
        }

        static TDAConnectionMapRules()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }
    }
    
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDACursorField : TField
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CursorFieldFactory : TField.FieldClass
        {
            
            /// <summary>
            /// Records TDACursorField as the type this class reference creates and sets the TField
            /// class reference as its parent.
            /// </summary>
            public CursorFieldFactory()
            {
                FInstanceTypeHandle = typeof(TDACursorField).TypeHandle;
                FClassParent = TField.FieldClass.FieldClassRef;
            }

            public override object CreateInstance(Component Owner)
            {
                object result = new TDACursorField(Owner);
                return result;
            }

            static CursorFieldFactory()
            {
                CursorFieldClassRef = new TDACursorField.CursorFieldFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDACursorField).TypeHandle);
            }
        }

        /// <summary>
        /// Returns null when the field has no value, that is, when GetValue returns false.
        /// </summary>
        internal TCRCursor GetAsCursor()
        {
            TCRCursor result;
            if (!this.GetValue(out result))
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// The pointer-sized buffer is zeroed first, so it holds a set value even when GetData
        /// writes nothing. When GetData succeeds, the stored pointer is read as a GCHandle and its
        /// target is cast to TCRCursor, giving null for any other type. The buffer is freed in the
        /// finally block even if GetData throws.
        /// </summary>
        protected internal unsafe bool GetValue(out TCRCursor Value)
        {
            bool result;
            Value = null;
            IntPtr Buffer = MemUtils.AllocValueBuffer(sizeof(IntPtr));
            Marshal.WriteIntPtr(Buffer, IntPtr.Zero);
            try
            {
                result = this.GetData(Buffer, true);
                if (result)
                {
                    Value = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TCRCursor;
                }
            }
            finally
            {
                MemUtils.FreeValueBuffer(Buffer);
            }

            return result;
        }

        /// <summary>
        /// Every cursor field gets the ftCursor data type as soon as it is built.
        /// </summary>
        public TDACursorField(Component Owner) : base(Owner)
        {
            this.SetDataType(TFieldType.ftCursor);
        }

        [Browsable(false)]
        public TCRCursor AsCursor
        {
            get
            {
                TCRCursor result = this.GetAsCursor();
                return result;
            }
        }

        /// <summary>
        /// Forces the DBAccess unit type to initialize before the cursor field class is used.
        /// </summary>
        static TDACursorField()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }
    }
}
