/*
 * Provides MySQL-specific classes: identifier quoting and name-list handling (TMySQLInfo),
 * read-only column flags (TMySQLFieldDesc), type-mapping rules (TMyMapRules) and connection
 * settings (TMyConnectionParameters). TMyConnectionParameters can copy its settings to another
 * instance, compare two instances for pooled-connection reuse, write the port and database into a
 * connect string, and accept values by numeric property id. Every class pairs with a nested
 * metaclass. That metaclass's static constructor creates a singleton Instance and runs the class's
 * static constructor, which in turn initializes the owning unit. CreateInstance on the metaclass
 * builds a fresh object.
 */
namespace Devart.MyDac {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Devart.Dac;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLInfo : TSQLInfo {
        /// <summary>
        /// Both the left and the right quote are the backtick, so MySQL identifiers are wrapped as
        /// `name`.
        /// </summary>
        public override char LeftQuote() {
            char result = '`';
            return result;
        }

        public override char RightQuote() {
            char result = '`';
            return result;
        }

        public override bool IsQuoted([InAttribute()] string Value) {
            int len;
            bool result;
            // A null Value is treated as length 0 and so is reported as not quoted.
            len = (((Value)==null) ? 0 : Value.Length);
            // A single character such as "`" would match both ends on its own, so a string needs
            // at least two characters to count as quoted.
            if (len <= 1) {
                result = false;
            }
            else {
                // Accepts backtick, double-quote or single-quote pairs with the same character at
                // both ends: `t`, "t" and 't' are quoted, while `t" is not.
                result = ((((Value[0] == '`') && (Value[(len - 1)] == '`')) || ((Value[0] == '\"') && (Value[(len - 1)] == '\"'))) || ((Value[0] == '\'') && (Value[(len - 1)] == '\'')));
            }
            return result;
        }

        public override string Quote([InAttribute()] string Value, [InAttribute()] char LeftQ, [InAttribute()] char RightQ) {
            string result;
            // LeftQ and RightQ are not read. An unquoted value always gets backticks, with inner
            // backticks doubled: a`b becomes `a``b`. A value already quoted with any of the three
            // characters, such as 'x', is returned unchanged.
            if (!this.IsQuoted(Value)) {
                result = SysUtils.AnsiQuotedStr(Value, '`');
            }
            else {
                result = Value;
            }
            return result;
        }

        public override string UnQuote([InAttribute()] string Value) {
            string result;
            if (this.IsQuoted(Value)) {
                // The first character is used as the quote character, so all three quote styles
                // are stripped, and doubled inner quotes collapse: `a``b` becomes a`b.
                result = SysUtils.AnsiDequotedStr(Value, Value[0]);
            }
            else {
                result = Value;
            }
            return result;
        }

        /// <summary>
        /// The base class parses Name into a TExtTableInfo record; its Schema is returned as
        /// DataBase and its Table as ObjName.
        /// </summary>
        public void SplitObjectName([InAttribute()] string Name, out string DataBase, out string ObjName) {
            TExtTableInfo Info;
            Info = default(TExtTableInfo);
            base.SplitObjectName(Name, ref Info);
            DataBase = Info.Schema;
            ObjName = Info.Table;
        }

        /// <summary>
        /// Joins the list entries with ", ", each passed through NormalizeName(…, false, false).
        /// For the entries a and b the result is "a, b" after normalization. An empty list yields
        /// "" because the guard skips the loop.
        /// </summary>
        public virtual string NamesFromList(TStrings List) {
            int I;
            int tmp0;
            string result;
            result = "";
            tmp0 = (List.Count - 1);
            I = 0;
            if (I <= tmp0) {
                do {
                    if (I > 0) {
                        result = (result + ", ");
                    }
                    result = (result + this.NormalizeName(List.get_Strings(I), false, false));
                    I++;
                } while (I != (tmp0 + 1));
            }
            return result;
        }

        /// <summary>
        /// Clears List and then splits the trimmed Value at every ',' or ';'. Each piece is trimmed
        /// and normalized with NormalizeName(…, false, true), then checked against "" before it is
        /// added.
        /// </summary>
        public override void NamesToList(string Value, TStrings List) {
            int I;
            int tmp0;
            string Name;
            Value = SysUtils.Trim(Value);
            List.Clear();
            Name = "";
            tmp0 = ((Value)==null) ? 0 : Value.Length;
            I = 1;
            if (I <= tmp0) {
                do {
                    if ((Value[(I - 1)] == ',') || (Value[(I - 1)] == ';')) {
                        Name = this.NormalizeName(SysUtils.Trim(Name), false, true);
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Name, "") != 0) {
                            List.Add(Name);
                        }
                        Name = "";
                    }
                    else {
                        Name = (Name + Value[(I - 1)]);
                    }
                    I++;
                } while (I != (tmp0 + 1));
            }
            // The text after the last separator has no closing ',' or ';', so it is handled here;
            // without this step the final name would be lost. For "a;b" the loop adds a and this
            // step adds b.
            Name = this.NormalizeName(SysUtils.Trim(Name), false, true);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Name, "") != 0) {
                List.Add(Name);
            }
        }

        static TMySQLInfo() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
        }

        /// <summary>
        /// The parser metaclass is passed straight to TSQLInfo.
        /// </summary>
        public TMySQLInfo(TSQLParser.SqlParserClass ParserClass) : 
                base(ParserClass) {
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TMySQLInfoClass : TSQLInfo.SQLInfoFactory {
            public TMySQLInfoClass() {
                FInstanceTypeHandle = typeof(TMySQLInfo).TypeHandle;
                // FClassParent links this metaclass to the TSQLInfo factory prototype, forming the
                // metaclass parent chain.
                FClassParent = TSQLInfo.SQLInfoFactory.Prototype;
            }

            static TMySQLInfoClass() {
                Instance = new TMySQLInfo.TMySQLInfoClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMySQLInfo).TypeHandle);
            }

            public override object CreateInstance(TSQLParser.SqlParserClass ParserClass) {
                // The ParserClass argument is forwarded to the new TMySQLInfo.
                object result = new TMySQLInfo(ParserClass);
                return result;
            }
        }
    }

    [TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLFieldDesc : TCRFieldDesc {
        /// <summary>
        /// These column flags have getters only, so callers cannot change them through this class.
        /// </summary>
        [BrowsableAttribute(false)]
        public TMySqlFieldType MySQLType {
            get {
                TMySqlFieldType result = FMySQLType;
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public bool IsUnsigned {
            get {
                bool result = FIsUnsigned;
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public bool IsPrimaryKey {
            get {
                bool result = FIsPrimaryKey;
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public bool IsBinary {
            get {
                bool result = FIsBinary;
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public bool IsCurrentTimestamp {
            get {
                bool result = FIsCurrentTimestamp;
                return result;
            }
        }

        static TMySQLFieldDesc() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
        }

        /// <summary>
        /// RecordSetClass is passed to the base TCRFieldDesc unchanged.
        /// </summary>
        public TMySQLFieldDesc(TData.MetaClass RecordSetClass) : 
                base(RecordSetClass) {
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TMySQLFieldDescClass : TCRFieldDesc.FieldDescClassBase {
            public TMySQLFieldDescClass() {
                FInstanceTypeHandle = typeof(TMySQLFieldDesc).TypeHandle;
                FClassParent = TCRFieldDesc.FieldDescClassBase.Instance;
            }

            static TMySQLFieldDescClass() {
                Instance = new TMySQLFieldDesc.TMySQLFieldDescClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMySQLFieldDesc).TypeHandle);
            }

            public override object CreateInstance() {
                // The metaclass creates field descriptors with a null RecordSetClass.
                object result = new TMySQLFieldDesc(null);
                return result;
            }
        }
    }

    [TUnitNameAttribute("Devart.MyDac.MyDataTypeMapUni")]
    public partial class TMyMapRules : TCRMapRules {
        static TMyMapRules() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyDataTypeMapUni).TypeHandle);
        }

        /// <summary>
        /// Adds no state of its own; the MySQL-specific behaviour comes from the metaclass
        /// overrides below.
        /// </summary>
        public TMyMapRules() {
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TMyMapRulesClass : TCRMapRules.MapRulesClass {
            public TMyMapRulesClass() {
                FInstanceTypeHandle = typeof(TMyMapRules).TypeHandle;
                FClassParent = TCRMapRules.MapRulesClass.Instance;
            }

            static TMyMapRulesClass() {
                Instance = new TMyMapRules.TMyMapRulesClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMyMapRules).TypeHandle);
            }

            public override TConverterManager GetConverterManager() {
                // Returns the unit-level MyConverterManager, so every call yields whatever object
                // that field currently holds rather than a new manager.
                TConverterManager result = Devart.MyDac.Units.MyDataTypeMapUni.MyConverterManager;
                return result;
            }

            public override object CreateInstance() {
                object result = new TMyMapRules();
                return result;
            }
        }
    }

    [TUnitNameAttribute("Devart.MyDac.MyConnectionPoolUni")]
    public partial class TMyConnectionParameters : TCRConnectionParameters {
        protected internal void SetEmbParams(TStrings Value) {
            // Assign copies the strings into the existing FEmbParams list, which this object
            // created and frees. The reference is not replaced, so the object keeps owning the
            // same list.
            FEmbParams.Assign(Value);
        }

        /// <summary>
        /// MySQL-specific fields are copied only when Dest is TMyConnectionParameters.
        /// base.AssignTo always runs, including for other targets. HttpOptions values are copied too.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest) {
            if (((Dest) is TMyConnectionParameters)) {
                ((Dest) as TMyConnectionParameters).Database = Database;
                ((Dest) as TMyConnectionParameters).Port = Port;
                ((Dest) as TMyConnectionParameters).ConnectionTimeout = ConnectionTimeout;
                ((Dest) as TMyConnectionParameters).Compress = Compress;
                ((Dest) as TMyConnectionParameters).UseUnicode = UseUnicode;
                ((Dest) as TMyConnectionParameters).Charset = Charset;
                ((Dest) as TMyConnectionParameters).Protocol = Protocol;
                ((Dest) as TMyConnectionParameters).Embedded = Embedded;
                ((Dest) as TMyConnectionParameters).Direct = Direct;
                ((Dest) as TMyConnectionParameters).Interactive = Interactive;
                ((Dest) as TMyConnectionParameters).SSL_Cipher = SSL_Cipher;
                ((Dest) as TMyConnectionParameters).SSL_CA = SSL_CA;
                ((Dest) as TMyConnectionParameters).SSL_Key = SSL_Key;
                ((Dest) as TMyConnectionParameters).SSL_Cert = SSL_Cert;
                ((Dest) as TMyConnectionParameters).EmbParams.Assign(EmbParams);
                ((Dest) as TMyConnectionParameters).HttpOptions.Assign(HttpOptions);
            }
            // The base copy runs for every Dest type, after the MySQL-specific fields above.
            base.AssignTo(Dest);
        }

        public override string ConnectParamsToString() {
            string result;
            // Appends the port and database after the base text. For example, Port 3306 and
            // Database shop add "Port=3306\rDatabase=shop\r". Charset, Protocol, SSL and HTTP
            // settings are not included.
            result = (base.ConnectParamsToString() + SysUtils.Format("Port=%d\rDatabase=%s\r", new object[] {
                        Port,
                        Database}));
            return result;
        }

        /// <summary>
        /// The getter is protected internal and returns the live FHttpOptions object, which SetProp
        /// also writes into directly.
        /// </summary>
        protected internal THttpOptions HttpOptions {
            get {
                THttpOptions result = FHttpOptions;
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public TStrings EmbParams {
            get {
                TStrings result = FEmbParams;
                return result;
            }
            set {
                this.SetEmbParams(value);
            }
        }

        public TMyConnectionParameters() {
            // Creates the EmbParams list that SetEmbParams and SetProp fill and that Dispose
            // frees.
            FEmbParams = new TStringList();
        }

        public override void Dispose() {
            // The Disposed_ flag makes a second Dispose a no-op. FEmbParams is freed before the
            // base class is disposed.
            if (!Disposed_) {
                FEmbParams.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Decides whether a pooled connection can be reused. Database is compared
        /// case-insensitively and Charset by exact string. SSL fields count only when this side's
        /// Protocol is mpSSL, HttpOptions only when it is mpHttp, and EmbParams is never compared.
        /// </summary>
        public override bool Equals(TCRConnectionParameters Obj) {
            TMyConnectionParameters Other;
            bool result;
            // If the base comparison fails, the chain below is skipped. If Obj is not a
            // TMyConnectionParameters, the base result stands.
            result = base.Equals(Obj);
            if (result && ((Obj) is TMyConnectionParameters)) {
                Other = ((Obj) as TMyConnectionParameters);
                // Protocol equality is required earlier in the chain, so checking only this side's
                // Protocol for the SSL and HTTP groups covers both objects. With mpSSL, two
                // objects that differ only in SSL_CA compare unequal. With any other protocol that
                // difference is ignored.
                result = (SysUtils.AnsiCompareText(Other.Database, Database) == 0)
                        && (Other.Port == Port)
                        && (Other.ConnectionTimeout == ConnectionTimeout)
                        && (Other.Compress == Compress)
                        && (Other.UseUnicode == UseUnicode)
                        && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.Charset, Charset) == 0)
                        && (Other.Protocol == Protocol)
                        && (Other.Embedded == Embedded)
                        && (Other.Interactive == Interactive)
                        && (Other.Direct == Direct)
                        && !((Protocol == TMyProtocol.mpSSL) && ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.SSL_Cipher, SSL_Cipher) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.SSL_CA, SSL_CA) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.SSL_Key, SSL_Key) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.SSL_Cert, SSL_Cert) != 0)))
                        && !((Protocol == TMyProtocol.mpHttp) && ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.Url, HttpOptions.Url) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.Username, HttpOptions.Username) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.Password, HttpOptions.Password) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.ProxyOptions.Hostname, HttpOptions.ProxyOptions.Hostname) != 0)
                            || (Other.HttpOptions.ProxyOptions.Port != HttpOptions.ProxyOptions.Port)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.ProxyOptions.Username, HttpOptions.ProxyOptions.Username) != 0)
                            || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Other.HttpOptions.ProxyOptions.Password, HttpOptions.ProxyOptions.Password) != 0)));
            }
            return result;
        }

        /// <summary>
        /// Returns true for every id handled here; any other id goes to the base class, whose
        /// return value is passed back. Values are converted to each property's type through
        /// VariantHelper.op_Implicit.
        /// </summary>
        public override bool SetProp(int Prop, [InAttribute()] [VariantAttribute()] object Value) {
            bool result = true;
            switch (Prop) {
                case 38:
                    Database = VariantHelper.op_Implicit(Value);
                    break;
                case 39:
                    Port = VariantHelper.op_Implicit(Value);
                    break;
                case 5:
                    ConnectionTimeout = VariantHelper.op_Implicit(Value);
                    break;
                // Ids 57 to 63 write into the HTTP tunnel options and proxy options. Equals
                // compares them when Protocol is mpHttp.
                case 57:
                    // Writes into the shared FHttpOptions object rather than into a copy of it.
                    FHttpOptions.Url = VariantHelper.op_Implicit(Value);
                    break;
                case 58:
                    FHttpOptions.Username = VariantHelper.op_Implicit(Value);
                    break;
                case 59:
                    FHttpOptions.Password = VariantHelper.op_Implicit(Value);
                    break;
                case 60:
                    FHttpOptions.ProxyOptions.Hostname = VariantHelper.op_Implicit(Value);
                    break;
                case 61:
                    FHttpOptions.ProxyOptions.Port = VariantHelper.op_Implicit(Value);
                    break;
                case 62:
                    FHttpOptions.ProxyOptions.Username = VariantHelper.op_Implicit(Value);
                    break;
                case 63:
                    FHttpOptions.ProxyOptions.Password = VariantHelper.op_Implicit(Value);
                    break;
                case 1007:
                    Compress = VariantHelper.op_Implicit(Value);
                    break;
                case 1018:
                    UseUnicode = VariantHelper.op_Implicit(Value);
                    break;
                case 1009:
                    Charset = VariantHelper.op_Implicit(Value);
                    break;
                case 1011:
                    // This uses a direct unboxing cast instead of VariantHelper, so Value must box
                    // a type the cast accepts; anything else throws InvalidCastException.
                    Protocol = ((TMyProtocol)(Value));
                    break;
                case 1030:
                    Embedded = VariantHelper.op_Implicit(Value);
                    break;
                case 1019:
                    // The trimmed string is assigned to Text, which replaces the whole EmbParams
                    // list with the lines of the string.
                    FEmbParams.Text = SysUtils.Trim(VariantHelper.op_Implicit(Value));
                    break;
                case 1031:
                    Direct = VariantHelper.op_Implicit(Value);
                    break;
                case 1042:
                    Interactive = VariantHelper.op_Implicit(Value);
                    break;
                case 1020:
                    SSL_Cipher = VariantHelper.op_Implicit(Value);
                    break;
                case 1021:
                    SSL_CA = VariantHelper.op_Implicit(Value);
                    break;
                case 1022:
                    SSL_Key = VariantHelper.op_Implicit(Value);
                    break;
                case 1023:
                    SSL_Cert = VariantHelper.op_Implicit(Value);
                    break;
                default:
                    // Ids not listed above fall through to the base connection parameters.
                    result = base.SetProp(Prop, Value);
                    break;
            }
            return result;
        }

        static TMyConnectionParameters() {
            // Running the MyConnectionPoolUni unit's class constructor first ensures unit-level
            // setup happens before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);
        }

        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TMyConnectionParametersClass : TCRConnectionParameters.ConnectionParametersClass {
            public TMyConnectionParametersClass() {
                FInstanceTypeHandle = typeof(TMyConnectionParameters).TypeHandle;
                // FClassParent links this metaclass to the base connection-parameters metaclass
                // Instance.
                FClassParent = TCRConnectionParameters.ConnectionParametersClass.Instance;
            }

            static TMyConnectionParametersClass() {
                // Instance is assigned before TMyConnectionParameters' static constructor runs, so
                // the metaclass singleton already exists during that initialization.
                Instance = new TMyConnectionParameters.TMyConnectionParametersClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMyConnectionParameters).TypeHandle);
            }

            public override object CreateInstance() {
                // Each call returns a new parameters object with its own, initially empty,
                // EmbParams list.
                object result = new TMyConnectionParameters();
                return result;
            }
        }
    }
}
