/*
 * Declares three classes that share one design. THeaderInfo holds HTTP header, credential and
 * proxy strings and hands its persistence and object members to the helpers TPersistentHelper and
 * TObjectHelper. TMySQLInfo handles MySQL identifier quoting and splits and joins name lists.
 * TMyConnectionParameters carries MySQL connection settings and copies, compares, formats and sets
 * them by numeric property ID. Each class has a nested metaclass that records the class's type
 * handle and builds instances, and TMySQLInfo and TMyMapRules also have one. Static constructors
 * chain through RuntimeHelpers.RunClassConstructor, so first touching a metaclass initializes its
 * class, which in turn initializes its unit type.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.Dac
{
    [TUnitName("Devart.Dac.CRHttp")]
    public partial class THeaderInfo : MarshalByRefObject, IPersistent
    {
        /// <summary>
        /// Each property below is a plain pass-through to its backing field with no checks.
        /// Browsable(false) keeps these properties out of designer property grids, so they can only
        /// be set in code.
        /// </summary>
        [Browsable(false)]
        public string LocalMailAddress
        {
            get
            {
                string local = this.FLocalAddress;
                return local;
            }
            set
            {
                this.FLocalAddress = value;
            }
        }

        [Browsable(false)]
        public string LocalProgram
        {
            get
            {
                string local = this.FLocalProgram;
                return local;
            }
            set
            {
                this.FLocalProgram = value;
            }
        }

        [Browsable(false)]
        public string Cookie
        {
            get
            {
                string local = this.FCookie;
                return local;
            }
            set
            {
                this.FCookie = value;
            }
        }

        [Browsable(false)]
        public string Referer
        {
            get
            {
                string local = this.FReferer;
                return local;
            }
            set
            {
                this.FReferer = value;
            }
        }

        [Browsable(false)]
        public string UserId
        {
            get
            {
                string local = this.FUserId;
                return local;
            }
            set
            {
                this.FUserId = value;
            }
        }

        [Browsable(false)]
        public string Password
        {
            get
            {
                string local = this.FPassword;
                return local;
            }
            set
            {
                this.FPassword = value;
            }
        }

        [Browsable(false)]
        public string ProxyUserId
        {
            get
            {
                string local = this.FProxyUserId;
                return local;
            }
            set
            {
                this.FProxyUserId = value;
            }
        }

        [Browsable(false)]
        public string ProxyPassword
        {
            get
            {
                string local = this.FProxyPassword;
                return local;
            }
            set
            {
                this.FProxyPassword = value;
            }
        }

        /// <summary>
        /// The metaclass stands in for a Delphi class reference. It records the THeaderInfo type
        /// handle and builds new instances through a parameterless CreateInstance.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class HeaderInfoMetaclass : DelphiClassRef
        {
            public HeaderInfoMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Devart.Dac.THeaderInfo).TypeHandle;
            }
            
            public virtual object CreateInstance()
            {
                object instance = new Devart.Dac.THeaderInfo();
                return instance;
            }
            
            /// <summary>
            /// The new metaclass instance is stored in fmm. RunClassConstructor then makes sure the
            /// THeaderInfo static constructor has run, which in turn initializes the CRHttp unit
            /// type.
            /// </summary>
            static HeaderInfoMetaclass()
            {
                fmm = new Devart.Dac.THeaderInfo.HeaderInfoMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.THeaderInfo).TypeHandle);
            }
        }

        /// <summary>
        /// The protected virtual method holds the logic, and the explicit IPersistent
        /// implementation below forwards to it. A subclass override is therefore also reached
        /// through the interface.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// All construction work goes to TPersistentHelper.Create with this instance.
        /// </summary>
        public THeaderInfo()
        {
            TPersistentHelper.Create(this);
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

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return:
            TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level members below take the metaclass as an explicit Self argument instead of
        /// an instance. Each one forwards to the matching TObjectHelper call.
        /// </summary>
        [TMethod((uint) 0x4)]
        public static string ClassName(HeaderInfoMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod((uint) 0x4)]
        public static bool ClassNameIs(HeaderInfoMetaclass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod((uint) 0x4)]
        [return:TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(HeaderInfoMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod((uint) 0x4)]
        public static Type ClassInfo(HeaderInfoMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod((uint) 0x4)]
        public static bool InheritsFrom(HeaderInfoMetaclass Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod((uint) 0x4)]
        public static MemberInfo MethodAddress(HeaderInfoMetaclass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod((uint) 0x4)]
        public static string MethodName(HeaderInfoMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Running the CRHttp unit's class constructor here ensures that unit is initialized before
        /// any THeaderInfo member is used.
        /// </summary>
        static THeaderInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRHttp).TypeHandle);
        }
    }
}

namespace Devart.MyDac
{
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLInfo : TSQLInfo
    {
        /// <summary>
        /// Both identifier quote characters for MySQL are the backtick.
        /// </summary>
        public override char LeftQuote()
        {
            char quote = '`';
            return quote;
        }

        public override char RightQuote()
        {
            return '`';
        }

        /// <summary>
        /// A value counts as quoted only if it is at least two characters long and starts and ends
        /// with the same backtick, double quote or single quote. For example, `a` and 'x' are
        /// quoted, while `a" and a lone backtick are not. A null value gets length 0 and is
        /// reported as unquoted.
        /// </summary>
        public override bool IsQuoted(string Value)
        {
            int length = (Value != null ? Value.Length : 0);
            bool result;
            if (length <= 1)
            {
                result = false;
            }
            else
            {
                result = (Value[0] == '`' && Value[length - 1] == '`') ||
                         (Value[0] == '"' && Value[length - 1] == '"') ||
                         (Value[0] == '\'' && Value[length - 1] == '\'');
            }
            return result;
        }

        /// <summary>
        /// Values already quoted in any of the three styles are returned as they are. Anything else
        /// is passed to CRFunctions._QuotedStr with a backtick.
        /// </summary>
        public override string Quote(string Value, char LeftQ, char RightQ)
        {
            string result;
            if (!this.IsQuoted(Value))
            {
                result = CRFunctions._QuotedStr(Value, '`');
            }
            else
            {
                result = Value;
            }
            return result;
        }

        /// <summary>
        /// The value's own first character is passed as the quote character. So "a", 'a' and `a`
        /// are each dequoted with their matching delimiter.
        /// </summary>
        public override string UnQuote(string Value)
        {
            string result;
            if (this.IsQuoted(Value))
            {
                result = CRFunctions._DequotedStr(Value, Value[0]);
            }
            else
            {
                result = Value;
            }
            return result;
        }

        /// <summary>
        /// The base SplitObjectName fills a TExtTableInfo record. Its Schema field becomes DataBase
        /// and its Table field becomes ObjName.
        /// </summary>
        public void SplitObjectName(string Name, out string DataBase, out string ObjName)
        {
            TExtTableInfo info = default(TExtTableInfo);
            base.SplitObjectName(Name, ref info);
            DataBase = info.Schema;
            ObjName = info.Table;
        }

        /// <summary>
        /// Each entry is passed through NormalizeName(name, false, false), and entries are joined
        /// with a comma and a space. Three entries give N0, N1, N2. An empty list returns the
        /// initial value unchanged.
        /// </summary>
        public override string NamesFromList(TStrings List)
        {
            string result = "";
            for (int i = 0; i < List.Count; i++)
            {
                if (i > 0)
                {
                    result = result + ", ";
                }
                result = result + this.NormalizeName(List[i], false, false);
            }
            return result;
        }

        /// <summary>
        /// Splits the text on commas and semicolons. The target list is cleared first, so earlier
        /// contents never survive.
        /// </summary>
        public override void NamesToList(string Value, TStrings List)
        {
            string name = "";
            Value = SysUtils.Trim(Value);
            List.Clear();
            int length = (Value != null ? Value.Length : 0);
            // Characters build up in name until a separator arrives. The text a, b;c yields the
            // pieces a, space-b and c.
            for (int i = 0; i < length; i++)
            {
                if (Value[i] == ',' || Value[i] == ';')
                {
                    // Each piece is trimmed and then normalized with NormalizeName(name, false,
                    // true) before the check that decides whether it is added.
                    name = this.NormalizeName(SysUtils.Trim(name), false, true);
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(name, "") != 0)
                    {
                        List.Add(name);
                    }
                    name = "";
                }
                else
                {
                    name = name + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Value[i]);
                }
            }
            // The last piece has no separator after it, so it is flushed here with the same trim,
            // normalize and check steps as inside the loop.
            name = this.NormalizeName(SysUtils.Trim(name), false, true);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(name, "") != 0)
            {
                List.Add(name);
            }
        }
        
        /// <summary>
        /// The factory metaclass for TMySQLInfo links to the parent factory ext through
        /// FClassParent. Its CreateInstance needs a parser class, which goes straight to the
        /// TMySQLInfo constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MySqlInfoMetaclass : TSQLInfo.SQLInfoFactory
        {
            public MySqlInfoMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Devart.MyDac.TMySQLInfo).TypeHandle;
                this.FClassParent = TSQLInfo.SQLInfoFactory.ext;
            }
            
            public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
            {
                object instance = new Devart.MyDac.TMySQLInfo(ParserClass);
                return instance;
            }
            
            static MySqlInfoMetaclass()
            {
                fmw = new Devart.MyDac.TMySQLInfo.MySqlInfoMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySQLInfo).TypeHandle);
            }
        }

        /// <summary>
        /// Initializes the MyClassesUni unit type before TMySQLInfo is used.
        /// </summary>
        static TMySQLInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
        }

        public TMySQLInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
        {
        }
    }
        
    [TUnitName("Devart.MyDac.MyDataTypeMapUni")]
    public partial class TMyMapRules : TCRMapRules
    {
        /// <summary>
        /// The metaclass for TMyMapRules has ett as its parent class reference. It also supplies
        /// the MySQL converter manager, which is read from the MyDataTypeMapUni unit each time it
        /// is asked for.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MyMapRulesMetaclass : TCRMapRules.MapRulesClass
        {
            public MyMapRulesMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Devart.MyDac.TMyMapRules).TypeHandle;
                this.FClassParent = TCRMapRules.MapRulesClass.ett;
            }
            
            public override TConverterManager GetConverterManager()
            {
                TConverterManager manager = Devart.MyDac.Units.MyDataTypeMapUni.MyConverterManager;
                return manager;
            }

            public override object CreateInstance()
            {
                object instance = new Devart.MyDac.TMyMapRules();
                return instance;
            }
            
            /// <summary>
            /// Stores the metaclass in fne, then forces the TMyMapRules static constructor, which
            /// in turn initializes MyDataTypeMapUni.
            /// </summary>
            static MyMapRulesMetaclass()
            {
                fne = new Devart.MyDac.TMyMapRules.MyMapRulesMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyMapRules).TypeHandle);
            }
        }

        static TMyMapRules()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyDataTypeMapUni).TypeHandle);
        }

        public TMyMapRules()
        {
        }
    }
    
    [TUnitName("Devart.MyDac.MyConnectionPoolUni")]
    public partial class TMyConnectionParameters : TCRConnectionParameters
    {
        /// <summary>
        /// The metaclass for TMyConnectionParameters has eut as its parent class reference and
        /// builds instances with the parameterless constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MyConnectionParametersMetaclass : TCRConnectionParameters.ConnectionParametersClass
        {
            public MyConnectionParametersMetaclass()
            {
                this.FInstanceTypeHandle = typeof(Devart.MyDac.TMyConnectionParameters).TypeHandle;
                this.FClassParent = TCRConnectionParameters.ConnectionParametersClass.eut;
            }
            
            public override object CreateInstance()
            {
                object instance = new Devart.MyDac.TMyConnectionParameters();
                return instance;
            }
            
            static MyConnectionParametersMetaclass()
            {
                fni = new Devart.MyDac.TMyConnectionParameters.MyConnectionParametersMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMyConnectionParameters).TypeHandle);
            }
        }

        /// <summary>
        /// Copies through Assign into the list owned by this object rather than replacing the
        /// reference. FEmbParams must therefore already exist, which the constructor guarantees.
        /// </summary>
        protected internal void SetEmbParams(TStrings Value)
        {
            this.FEmbParams.Assign(Value);
        }

        /// <summary>
        /// MySQL-specific fields are copied only when Dest is a TMyConnectionParameters. EmbParams
        /// contents are copied through Assign.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest as TMyConnectionParameters != null)
            {
                (Dest as TMyConnectionParameters).Database = this.Database;
                (Dest as TMyConnectionParameters).Port = this.Port;
                (Dest as TMyConnectionParameters).ConnectionTimeout = this.ConnectionTimeout;
                (Dest as TMyConnectionParameters).Compress = this.Compress;
                (Dest as TMyConnectionParameters).UseUnicode = this.UseUnicode;
                (Dest as TMyConnectionParameters).Charset = this.Charset;
                (Dest as TMyConnectionParameters).Protocol = this.Protocol;
                (Dest as TMyConnectionParameters).Embedded = this.Embedded;
                (Dest as TMyConnectionParameters).Direct = this.Direct;
                (Dest as TMyConnectionParameters).Interactive = this.Interactive;
                (Dest as TMyConnectionParameters).SSL_Cipher = this.SSL_Cipher;
                (Dest as TMyConnectionParameters).SSL_CA = this.SSL_CA;
                (Dest as TMyConnectionParameters).SSL_Key = this.SSL_Key;
                (Dest as TMyConnectionParameters).SSL_Cert = this.SSL_Cert;
                (Dest as TMyConnectionParameters).EmbParams.Assign(this.EmbParams);
            }
            // Runs for every destination type, so the base class still copies its own fields or
            // handles types that did not match above.
            base.AssignTo(Dest);
        }

        /// <summary>
        /// Appends the port and database to the base string, each line ending in a carriage return.
        /// With Port 3306 and Database test, the format string produces Port=3306 and Database=test
        /// on separate lines.
        /// </summary>
        protected internal override string ConnectParamsToString()
        {
            string result = base.ConnectParamsToString();
            string format = "Port=%d\rDatabase=%s\r";
            result = result + CRFunctions._Format(format, new object[2]{this.Port, this.Database});
            return result;
        }

        protected internal THttpOptions HttpOptions
        {
            get
            {
                THttpOptions options = this.FHttpOptions;
                return options;
            }
        }

        /// <summary>
        /// The setter goes through SetEmbParams, so assigning a list copies its lines rather than
        /// sharing the instance.
        /// </summary>
        [Browsable(false)]
        public TStrings EmbParams
        {
            get
            {
                TStrings embParams = this.FEmbParams;
                return embParams;
            }
            set
            {
                this.SetEmbParams(value);
            }
        }

        /// <summary>
        /// FEmbParams is created here and freed in Dispose, so this object owns the list for its
        /// whole lifetime.
        /// </summary>
        public TMyConnectionParameters()
        {
            this.FEmbParams = new TStringList();
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless. The list is freed before the base
        /// cleanup runs, and the flag is set last.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FEmbParams.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// The base comparison runs first. The MySQL fields are compared only when it succeeds and
        /// Obj is a TMyConnectionParameters; otherwise the base result is returned.
        /// </summary>
        public override bool Equals(TCRConnectionParameters Obj)
        {
            bool result = base.Equals(Obj);
            TMyConnectionParameters other = Obj as TMyConnectionParameters;
            if (result && other != null)
            {
                // Database is compared with AnsiCompareText, which ignores case. Because && binds
                // tighter than ||, the four SSL fields form one term, and they count only when
                // this object's Protocol is mpSSL.
                result = !(SysUtils.AnsiCompareText(other.Database, this.Database) != 0 ||
                    other.Port != this.Port ||
                    other.ConnectionTimeout != this.ConnectionTimeout ||
                    other.Compress != this.Compress ||
                    other.UseUnicode != this.UseUnicode ||
                    Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(other.Charset, this.Charset) != 0 ||
                    other.Protocol != this.Protocol ||
                    other.Embedded != this.Embedded ||
                    other.Interactive != this.Interactive ||
                    other.Direct != this.Direct ||
                    this.Protocol == TMyProtocol.mpSSL &&
                    (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(other.SSL_Cipher, this.SSL_Cipher) != 0 ||
                     Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(other.SSL_CA, this.SSL_CA) != 0 ||
                     Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(other.SSL_Key, this.SSL_Key) != 0 ||
                     Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(other.SSL_Cert, this.SSL_Cert) != 0));
            }
            return result;
        }

        /// <summary>
        /// Maps numeric property IDs to fields and returns true for every ID handled here. IDs 0x26
        /// and 0x27 set Database and Port. IDs 0x39 to 0x3F (57 to 63) set HTTP and proxy options.
        /// Some IDs from 0x3E9 (1001) upward set the remaining fields.
        /// </summary>
        public override bool SetProp(int Prop, [Variant] object Value)
        {
            bool result = true;
            switch (Prop)
            {
            case 0x26 :
                this.Database = Convert.ToString(Value);
                break;

            case 0x27 :
                this.Port = Convert.ToInt32(Value);
                break;

            default :
                // The HTTP cases return right away. An ID such as 1007 misses this switch, then
                // matches 1007 - 1001 = 6, which is Compress.
                switch (Prop - 0x39)
                {
                
                case 0x0:
                    this.FHttpOptions.Url = Convert.ToString(Value);
                    return result;

                case 0x1:
                    this.FHttpOptions.Username = Convert.ToString(Value);
                    return result;

                case 0x2:
                    this.FHttpOptions.Password = Convert.ToString(Value);
                    return result;

                case 0x3:
                    this.FHttpOptions.ProxyOptions.Hostname = Convert.ToString(Value);
                    return result;

                case 0x4:
                    this.FHttpOptions.ProxyOptions.Port = Convert.ToInt32(Value);
                    return result;

                case 0x5:
                    this.FHttpOptions.ProxyOptions.Username = Convert.ToString(Value);
                    return result;

                case 0x6:
                    this.FHttpOptions.ProxyOptions.Password = Convert.ToString(Value);
                    return result;

                default :
                    switch (Prop - 0x3e9)
                    {
                    
                    case 0x0:
                        this.ConnectionTimeout = Convert.ToInt32(Value);
                        return result;

                    case 0x6:
                        this.Compress = Convert.ToBoolean(Value);
                        return result;

                    case 0x8:
                        this.Charset = Convert.ToString(Value);
                        return result;

                    case 0xa:
                        // This is an unboxing cast rather than a Convert call, so Value must be a
                        // boxed TMyProtocol or its underlying type, or an InvalidCastException is
                        // thrown.
                        this.Protocol = (TMyProtocol)Value;
                        return result;

                    case 0x11:
                        this.UseUnicode = Convert.ToBoolean(Value);
                        return result;

                    case 0x12:
                        // The text is trimmed before it is split into lines, so leading and
                        // trailing blank lines are not stored as parameters.
                        this.FEmbParams.Text = SysUtils.Trim(Convert.ToString(Value));
                        return result;

                    case 0x13:
                        this.SSL_Cipher = Convert.ToString(Value);
                        return result;

                    case 0x14:
                        this.SSL_CA = Convert.ToString(Value);
                        return result;

                    case 0x15:
                        this.SSL_Key = Convert.ToString(Value);
                        return result;

                    case 0x16:
                        this.SSL_Cert = Convert.ToString(Value);
                        return result;

                    case 0x1d:
                        this.Embedded = Convert.ToBoolean(Value);
                        return result;

                    case 0x1e:
                        this.Direct = Convert.ToBoolean(Value);
                        return result;

                    case 0x29:
                        this.Interactive = Convert.ToBoolean(Value);
                        return result;
                    }
                    // Any ID that no switch matched, such as 1002 (which gives 1 in the inner
                    // switch), ends up here. It is then handed to base.SetProp, whose result is
                    // returned.
                    break;
                }
                result = base.SetProp(Prop, (object)Value);
                break;
            }
            return result;
        }
        
        static TMyConnectionParameters()
        {
            // Initializes the MyConnectionPoolUni unit type before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);
        }
    }
}
