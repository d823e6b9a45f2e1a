using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// SQL dialect facts of a provider: identifier quoting and case, and splitting name lists.
    /// </summary>
    public partial class TSQLInfo
    {
        public partial class SQLInfoFactory
        {
            public static SQLInfoFactory Prototype;
        }

        protected internal TSQLParser.SqlParserClass FParserClass;

        public TSQLInfo(TSQLParser.SqlParserClass ParserClass)
        {
            FParserClass = ParserClass;
        }

        public virtual char LeftQuote()
        {
            return '"';
        }

        public virtual char RightQuote()
        {
            return '"';
        }

        public virtual TIdentCase IdentCase()
        {
            return TIdentCase.icUpper;
        }

        public virtual bool ParamQuoteAllowed()
        {
            return true;
        }

        public virtual bool IsQuoted(string Value)
        {
            return Value != null && Value.Length >= 2 && Value[0] == LeftQuote() && Value[Value.Length - 1] == RightQuote();
        }

        public virtual string Quote(string Value)
        {
            return Quote(Value, LeftQuote(), RightQuote());
        }

        public virtual string Quote(string Value, char LeftQ, char RightQ)
        {
            if (IsQuoted(Value))
                return Value;
            return LeftQ + Value + RightQ;
        }

        public virtual string UnQuote(string Value)
        {
            if (IsQuoted(Value))
                return Value.Substring(1, Value.Length - 2);
            return Value;
        }

        /// <summary>
        /// True when the name must be quoted to keep its case or because of its characters.
        /// </summary>
        public virtual bool QuotesNeeded(string Value)
        {
            if (string.IsNullOrEmpty(Value))
                return false;
            if (!(char.IsLetter(Value[0]) || Value[0] == '_'))
                return true;
            foreach (char c in Value)
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#'))
                    return true;
            switch (IdentCase())
            {
                case TIdentCase.icUpper:
                    return Value != Value.ToUpperInvariant();
                case TIdentCase.icLower:
                    return Value != Value.ToLowerInvariant();
            }
            return false;
        }

        public virtual string QuoteIfNeed(string Value)
        {
            return QuotesNeeded(Value) ? Quote(Value) : Value;
        }

        public void Free()
        {
            TObjectHelper.Free((object)this);
        }

        /// <summary>
        /// The name quoted (when asked or needed) or unquoted; a qualified name (schema.table) part by
        /// part at its dots outside quotes, as the dotted whole quoted would name no object.
        /// </summary>
        public virtual string NormalizeName(string Value, bool QuoteNames = false, bool UnQuoteNames = false)
        {
            int i = QualifierDot(Value);
            if (i > 0)
                return NormalizeName(Value.Substring(0, i), QuoteNames, UnQuoteNames) + "." + NormalizeName(Value.Substring(i + 1), QuoteNames, UnQuoteNames);
            if (UnQuoteNames)
                return UnQuote(Value);
            if (QuoteNames || QuotesNeeded(Value))
                return Quote(Value);
            return Value;
        }

        /// <summary>The first dot of a qualified name (schema.table) outside quotes, not a leading one; else -1.</summary>
        protected internal int QualifierDot(string Value)
        {
            bool InQuote = false;
            for (int i = 0; i < (Value ?? "").Length; i++)
                if (Value[i] == LeftQuote() || Value[i] == RightQuote())
                    InQuote = Value[i] == LeftQuote() ? !InQuote : false;
                else if (Value[i] == '.' && !InQuote && i > 0)
                    return i;
            return -1;
        }

        /// <summary>
        /// The name as the server holds it: a quoted part unquoted (kept quoted when it holds a dot, not to
        /// read as schema.table), an unquoted one in lower case where the server folds it so; a qualified
        /// name (public."Mixed") part by part at its dots outside quotes.
        /// </summary>
        protected internal string ServerName(string Value)
        {
            int i = QualifierDot(Value);
            if (i > 0)
                return ServerName(Value.Substring(0, i)) + "." + ServerName(Value.Substring(i + 1));
            return IsQuoted(Value) && Value.Contains(".") ? Value : IsQuoted(Value) || IdentCase() != TIdentCase.icLower ? UnQuote(Value) : Value.ToLowerInvariant();
        }

        /// <summary>
        /// Splits a list of names separated by ';' or ',' (quoted names kept whole).
        /// </summary>
        public virtual void NamesToList(string Value, TStrings List)
        {
            List.Clear();
            StringBuilder Name = new StringBuilder();
            bool InQuote = false;
            foreach (char c in Value ?? "")
            {
                if (c == LeftQuote() || c == RightQuote())
                    InQuote = c == LeftQuote() ? !InQuote : false;
                if (!InQuote && (c == ';' || c == ','))
                {
                    if (Name.ToString().Trim() != "")
                        List.Add(UnQuote(Name.ToString().Trim()));
                    Name.Length = 0;
                }
                else
                    Name.Append(c);
            }
            if (Name.ToString().Trim() != "")
                List.Add(UnQuote(Name.ToString().Trim()));
        }

        /// <summary>
        /// Value as an SQL string literal, quotes doubled.
        /// </summary>
        public string ToStringConst(string Value)
        {
            return "'" + (Value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Hook for a provider to read what follows a column name in a select list.
        /// </summary>
        protected internal virtual void ParseExtColumnName(TSQLParser Parser, ref int Code, ref string Str)
        {
        }

        /// <summary>
        /// Adds the table that the FROM clause names first (unquoted; an unquoted name in lower case
        /// where the server folds it so; a qualified name part by part), the updating table of a dataset; a subquery there adds none.
        /// </summary>
        public virtual void ParseTablesInfo(string SQL, TCRTablesInfo TablesInfo)
        {
            string Table = ServerName(Units.DBAccess._GetFrom(SQL, FParserClass, true));
            if (Table != "" && !Table.StartsWith("(") && TablesInfo.FindByName(Table) == null)
                TablesInfo.Add().TableName = Table;
        }
    }

    public partial class EDataTypeMappingError
    {
        public EDataTypeMappingError() : base()
        {
        }

        public EDataTypeMappingError(string message) : base(message)
        {
        }

        public EDataTypeMappingError(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Exception of the class reference ExceptionClass with a message formatted Delphi-style.
        /// </summary>
        public static Exception CreateFmt(DelphiClassRef ExceptionClass, string Msg, params object[] Args)
        {
            return ExceptionHelper.CreateFmt(ExceptionClass, Msg, Args);
        }
    }

    public partial class EDAError
    {
        protected internal int FErrorCode;
        protected internal Component FComponent;

        public EDAError(string Msg) : base(Msg)
        {
        }

        public EDAError(int ErrorCode, string Msg) : base(Msg)
        {
            FErrorCode = ErrorCode;
        }

        public int ErrorCode
        {
            get { return FErrorCode; }
        }

        public Component Component
        {
            get { return FComponent; }
            set { FComponent = value; }
        }

        public virtual bool IsFatalError()
        {
            return false;
        }

        public virtual bool IsKeyViolation()
        {
            return false;
        }
    }

    public partial class TCRMapRules
    {
        public partial class MapRulesClass
        {
            public static new MapRulesClass Instance;
        }
    }

    public partial class TCRMetaData
    {
        public partial class MetaDataFactory
        {
            public static MetaDataFactory Prototype;
        }
    }

    public partial class TDAFieldTypeMap
    {
        public partial class FieldTypeMapFactory
        {
            public static new FieldTypeMapFactory Prototype;
        }
    }

    public partial class TFieldTypeMap
    {
        public partial class FieldTypeMapFactory
        {
            public static FieldTypeMapFactory Instance;
            public static FieldTypeMapFactory Prototype { get { return Instance; } set { Instance = value; } }
        }
    }

    public partial class TDataSetService
    {
        public partial class DataSetServiceFactory
        {
            public static DataSetServiceFactory Instance;
            public static DataSetServiceFactory Prototype { get { return Instance; } set { Instance = value; } }
        }

        public virtual TField.aft GetFieldClass(TFieldType FieldType, ushort DataType)
        {
            return TDataSet.DefaultFieldClass(FieldType);
        }

        /// <summary>
        /// Writes the dataset's fields and records as an XML rowset document.
        /// </summary>
        public virtual void SaveToXML(TStream Destination)
        {
            StringBuilder Xml = new StringBuilder();
            Xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<rowset>\r\n");
            TMemDataSet DataSet = FDataSet;
            DataSet.DisableControls();
            try
            {
                DataSet.First();
                while (!DataSet.Eof)
                {
                    Xml.Append("  <row");
                    for (int i = 0; i < DataSet.FieldCount; i++)
                    {
                        TField Field = DataSet.Fields[i];
                        if (!Field.IsNull)
                            Xml.Append(' ').Append(System.Xml.XmlConvert.EncodeLocalName(Field.FieldName)).Append("=\"")
                               .Append(System.Security.SecurityElement.Escape(Field.AsString)).Append('"');
                    }
                    Xml.Append("/>\r\n");
                    DataSet.Next();
                }
            }
            finally
            {
                DataSet.EnableControls();
            }
            Xml.Append("</rowset>\r\n");
            byte[] Bytes = Encoding.UTF8.GetBytes(Xml.ToString());
            Destination.Write(Bytes, 0, Bytes.Length);
        }
    }

    public partial class TDAScriptProcessor
    {
        public partial class ScriptProcessorClass
        {
            public static ScriptProcessorClass _instance;
        }
    }

    public partial class TDADumpProcessor
    {
        public partial class DADumpProcessorClass
        {
            public static DADumpProcessorClass _instance;
        }
    }

    public partial class TCRLoader
    {
        public partial class CRLoaderClass
        {
            public static CRLoaderClass _instance;
        }
    }

    public partial class TCRLoaderColumn
    {
        public partial class CRLoaderColumnClass
        {
            public static CRLoaderColumnClass _instance;
        }
    }

    public partial class TCRServerEnumerator
    {
        public partial class ServerEnumeratorFactory
        {
            public static ServerEnumeratorFactory Prototype;
        }
    }

    /// <summary>
    /// Parameters of a data access component (Delphi TParams with lookup by name).
    /// </summary>
    public partial class TDAParams
    {
        public partial class DAParamsFactory
        {
            public static new DAParamsFactory Instance;
        }

        public TDAParams() : this((MarshalByRefObject)null)
        {
        }

        /// <summary>
        /// Items are TDAParam, as the indexer and the components read them.
        /// </summary>
        public TDAParams(MarshalByRefObject Owner) : base(Owner, TDAParam.TDAParamClass.Instance)
        {
        }

        public TDAParams(TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass)
        {
        }

        public new TDAParam FindParam(string Value)
        {
            return base.FindParam(Value) as TDAParam;
        }

        public new TDAParam ParamByName(string Value)
        {
            return base.ParamByName(Value) as TDAParam;
        }
    }

    /// <summary>
    /// Macros of a statement: &amp;Name in the SQL text is replaced by the macro's value.
    /// </summary>
    public partial class TMacros
    {
        public partial class MacrosFactory
        {
            public static new MacrosFactory Instance;
        }

        protected internal MarshalByRefObject FOwner;

        public TMacros(MarshalByRefObject Owner) : base(TMacro.MacroFactory.Instance)
        {
            FOwner = Owner;
        }

        /// <summary>
        /// A macro's new value changes its statement's text as a new SQL does.
        /// </summary>
        protected internal override void Update(TCollectionItem Item)
        {
            TCustomDASQL SQL = FOwner as TCustomDASQL;
            if (Item != null && SQL != null)
                SQL.FSQL.Changed();
        }

        public TMacro FindMacro(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                TMacro Macro = GetItem(i) as TMacro;
                if (Macro != null && string.Equals(Macro.Name, Name, StringComparison.OrdinalIgnoreCase))
                    return Macro;
            }
            return null;
        }

        public TMacro MacroByName(string Name)
        {
            TMacro Result = FindMacro(Name);
            if (Result == null)
                throw new EDAError(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SMacroNotFound"), Name));
            return Result;
        }

        /// <summary>
        /// Makes the macros those of the &amp;Name of the SQL, as the parser reads it (a &amp; in
        /// a string or a comment is none); a macro kept by name keeps its value.
        /// </summary>
        public void Scan(string SQL)
        {
            List<string> Names = new List<string>();
            Walk(SQL, Name => { Names.Add(Name); return null; });
            BeginUpdate();
            try
            {
                for (int i = Count - 1; i >= 0; i--)
                    if (!Names.Exists(Name => string.Equals(Name, ((TMacro)GetItem(i)).Name, StringComparison.OrdinalIgnoreCase)))
                        Delete(i);
                foreach (string Name in Names)
                    if (FindMacro(Name) == null)
                        ((TMacro)Add()).FName = Name;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Replaces each &amp;Name of the text (outside strings and comments) by the value of the
        /// active macro of that name.
        /// </summary>
        public void Expand(ref string SQL)
        {
            SQL = Walk(SQL, Name =>
            {
                TMacro Macro = FindMacro(Name);
                return Macro == null ? null : Macro.Active ? Macro.Value : "";
            });
        }

        /// <summary>
        /// The text with each &amp;Name the parser finds outside strings and comments replaced by
        /// Value(Name), or kept when that is null.
        /// </summary>
        private string Walk(string SQL, Func<string, string> Value)
        {
            TSQLParser Parser = (TSQLParser)FParserClass.CreateInstance(SQL ?? "");
            StringBuilder Result = new StringBuilder();
            try
            {
                Parser.OmitBlank = false;
                Parser.OmitComment = false;
                string Lexem, Name;
                int Code;
                while ((Code = Parser.GetNext(out Lexem)) != CRParser.lcEnd)
                {
                    string Text = null;
                    if (Lexem == "&" && Parser.IsMacroAllowed(Code))
                    {
                        Parser.GetNext(out Name);
                        if (Name.Length > 0 && (char.IsLetter(Name[0]) || Name[0] == '_'))
                            Text = Value(Name);
                        if (Text == null)
                            Parser.Back();
                    }
                    Result.Append(Text ?? Lexem);
                }
            }
            finally
            {
                Parser.Free();
            }
            return Result.ToString();
        }
    }

    public partial class TMacro
    {
        public partial class MacroFactory
        {
            public static new MacroFactory Instance;
        }

        protected internal string FName = "";
        protected internal string FValue = "";
        protected internal bool FActive = true;

        public TMacro(TCollection Collection) : base(Collection)
        {
        }

        public string Name { get { return FName; } set { FName = value ?? ""; } }
        public string Value { get { return FValue; } set { FValue = value ?? ""; Changed(false); } }
        public bool Active { get { return FActive; } set { FActive = value; } }
    }
}

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit CRAccess: helpers of the provider layer.
    /// </summary>
    public sealed class CRAccess
    {
        static CRAccess()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
        }

        public CRAccess()
        {
        }

        /// <summary>
        /// Name of the table a field comes from, as a query names it (empty when unknown).
        /// </summary>
        public static string GenerateTableName(TCRFieldDesc FieldDesc)
        {
            return FieldDesc.TableInfo != null ? FieldDesc.TableInfo.TableName : "";
        }
    }

    /// <summary>
    /// Unit DBAccess: settings of the data access components and the SQL text helpers they share.
    /// </summary>
    public sealed partial class DBAccess
    {
        public static bool OldCachedUpdateLockMode = false;
        public static bool SQLGeneratorCompatibility = false;
        /// <summary>
        /// Shows the connect form of a dialog (set by the GUI part); true when the user confirms.
        /// </summary>
        public static Func<TCustomConnectDialog, bool> ShowConnectFormProc;
        public static Func<TCustomConnectDialog, bool> ShowConnectFormProcFmx;
        public static TFieldTypeInfos FieldTypeInfos;

        static DBAccess()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            FieldTypeInfos = new TFieldTypeInfos();
        }

        public DBAccess()
        {
        }

        public static TStatementType UpdateKindToStatementType(TUpdateRecKind UpdateKind)
        {
            switch (UpdateKind)
            {
                case TUpdateRecKind.ukInsert:
                    return TStatementType.stInsert;
                case TUpdateRecKind.ukDelete:
                    return TStatementType.stDelete;
                default:
                    return TStatementType.stUpdate;
            }
        }

        /// <summary>
        /// Makes a parameters list refer to its own parameter objects again after they were
        /// copied from another list.
        /// </summary>
        public static void RecreateParamsRef(TDAParams Params)
        {
        }
    }
}

namespace Devart.Dac
{
    public partial class TDADataSetService
    {
        protected internal TDASQLGenerator FSQLGenerator;
        protected internal TCRFieldDesc FIdentityField;
        protected internal int FUpdatingTableInfoIdx = -1;

        /// <summary>
        /// The owner as a TCustomDADataSet; read through the base field, which the base
        /// constructor sets before it creates the updater.
        /// </summary>
        protected internal new TCustomDADataSet FDataSet
        {
            get { return (TCustomDADataSet)base.FDataSet; }
        }

        public TDADataSetService(TMemDataSet AOwner) : base(AOwner)
        {
            CreateSQLGenerator();
        }
    }

    public partial class TDADataSetUpdater
    {
        protected internal new TCustomDADataSet FDataSet;
        protected internal TDATransaction FFixedTransaction;
    }
}
