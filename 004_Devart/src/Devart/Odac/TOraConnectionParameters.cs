/*
 * Holds the Oracle-specific connection settings that the connection pool compares. SetProp fills
 * them from numeric property ids, AssignTo copies them to another parameter object, and Equals
 * decides whether two sets match closely enough to share a pool. A field that should affect
 * pooling needs matching handling in all three. A nested factory creates instances, and the static
 * constructor forces the pool unit's class constructor to run first.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
    [global::Borland.Delphi.TUnitName("Devart.Odac.OraConnectionPool")]
    public partial class TOraConnectionParameters : TCRConnectionParameters
    {
        public bool Direct;
        public string HomeName = "";
        public bool UseUnicode;
        public TConnectMode ConnectMode;
        public bool UseOCI7;
        public TOraPoolingType PoolingType;
        public bool StatementCache;
        public int StatementCacheSize;
        public int ConnectionTimeout;
        public TOptimizerMode OptimizerMode;
        /// <summary>
        /// String settings start as "" instead of null.
        /// </summary>
        public string ClientIdentifier = "";
        public string Schema = "";
        /// <summary>
        /// ProxyUserName and ProxyPassword are not set by SetProp, copied by AssignTo or compared
        /// by Equals in this class.
        /// </summary>
        public string ProxyUserName = "";
        public string ProxyPassword = "";

        /// <summary>
        /// The Oracle fields are copied only when Dest is a TOraConnectionParameters. The base copy
        /// always runs afterwards, so a plain TCRConnectionParameters destination still receives
        /// the shared settings.
        /// </summary>
        protected internal override void AssignTo([In] System.MarshalByRefObject Dest)
        {
            if (Dest is TOraConnectionParameters)
            {
                {
                    var with_1 = Dest as TOraConnectionParameters;
                    with_1.Direct = this.Direct;
                    with_1.HomeName = this.HomeName;
                    with_1.UseUnicode = this.UseUnicode;
                    with_1.ConnectMode = this.ConnectMode;
                    with_1.UseOCI7 = this.UseOCI7;
                    with_1.PoolingType = this.PoolingType;
                    with_1.StatementCache = this.StatementCache;
                    with_1.StatementCacheSize = this.StatementCacheSize;
                    with_1.ConnectionTimeout = this.ConnectionTimeout;
                    with_1.OptimizerMode = this.OptimizerMode;
                    with_1.ClientIdentifier = this.ClientIdentifier;
                    with_1.Schema = this.Schema;
                }
            }
            base.AssignTo(Dest);
        }

        public override bool Equals([In] TCRConnectionParameters Obj)
        {
            TOraConnectionParameters p;
            bool result = false;
            if (Obj != null)
            {
                // Returns false for a null Obj. The Username and Password mismatch test is joined
                // with && to PoolingType not being optOCI, so under OCI pooling, sets with
                // different credentials still compare equal. UseUnicode is compared in every case.
                p = Obj as TOraConnectionParameters;
                // Two parameter sets are equal, and so can share a pool, only when all of these
                // match. Server, HomeName, Schema and Username are compared case-insensitively, while
                // ClientIdentifier and Password are compared exactly.
                result = !((this.MinPoolSize != p.MinPoolSize) || (this.MaxPoolSize != p.MaxPoolSize) || (this.ConnectionLifeTime != p.ConnectionLifeTime) || (this.Validate != p.Validate) || !Devart.Dac.Units.CRFunctions._SameText(this.Server, p.Server) || (this.ConnectMode != p.ConnectMode) || (this.Direct != p.Direct) || !Devart.Dac.Units.CRFunctions._SameText(this.HomeName, p.HomeName) || (this.UseOCI7 != p.UseOCI7) || (this.PoolingType != p.PoolingType) || (this.StatementCache != p.StatementCache) || (this.StatementCacheSize != p.StatementCacheSize) || (this.ConnectionTimeout != p.ConnectionTimeout) || (this.OptimizerMode != p.OptimizerMode) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.ClientIdentifier, p.ClientIdentifier) != 0) || !Devart.Dac.Units.CRFunctions._SameText(this.Schema, p.Schema) || (!Devart.Dac.Units.CRFunctions._SameText(this.Username, p.Username) || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.Password, p.Password) != 0) && this.PoolingType != TOraPoolingType.optOCI || this.UseUnicode != p.UseUnicode);
            }

            return result;
        }

        /// <summary>
        /// Maps known property ids to fields and returns true for them; any other id goes to
        /// base.SetProp, and its result is returned. Boolean, integer and string values go through
        /// Convert, so text such as "true" or "30" is accepted. Ids 101, 1008 and 1045 use a direct
        /// cast instead, so a boxed value of an unfitting type, such as a string, throws
        /// InvalidCastException.
        /// </summary>
        public override bool SetProp([In] int Prop, [In, Variant] object Value)
        {
            bool result = true;
            switch (Prop)
            {
                case 101:
                    this.PoolingType = (TOraPoolingType)Value;
                    break;
                case 1008:
                    this.ConnectMode = (TConnectMode)Value;
                    break;
                case 1023:
                    this.UseUnicode = System.Convert.ToBoolean(Value);
                    break;
                case 1031:
                    this.ConnectionTimeout = System.Convert.ToInt32(Value);
                    break;
                case 1033:
                    this.StatementCache = System.Convert.ToBoolean(Value);
                    break;
                case 1034:
                    this.StatementCacheSize = System.Convert.ToInt32(Value);
                    break;
                case 1042:
                    this.HomeName = System.Convert.ToString(Value);
                    break;
                case 1043:
                    this.Direct = System.Convert.ToBoolean(Value);
                    break;
                case 1044:
                    this.ClientIdentifier = System.Convert.ToString(Value);
                    break;
                case 1045:
                    this.OptimizerMode = (TOptimizerMode)Value;
                    break;
                case 1046:
                    this.UseOCI7 = System.Convert.ToBoolean(Value);
                    break;
                case 1047:
                    this.Schema = System.Convert.ToString(Value);
                    break;
                default:
                    {
                        result = base.SetProp(Prop, Value);
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Runs the OraConnectionPoolUni unit's class constructor before this type is used.
        /// </summary>
        static TOraConnectionParameters()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraConnectionPoolUni).TypeHandle);
        }

        public TOraConnectionParameters() : base()
        {
        }


        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class ConnectionParametersClassFactory : TCRConnectionParameters.ConnectionParametersClass
        {
            /// <summary>
            /// Shared factory, created by the static constructor below.
            /// </summary>
            public static new ConnectionParametersClassFactory Instance;
            public ConnectionParametersClassFactory() : base()
            {
                FInstanceTypeHandle = typeof(TOraConnectionParameters).TypeHandle;
                FClassParent = TCRConnectionParameters.ConnectionParametersClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TOraConnectionParameters' static constructor is forced
            /// to run, so it is already set when that constructor runs.
            /// </summary>
            static ConnectionParametersClassFactory()
            {
                Instance = new ConnectionParametersClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraConnectionParameters).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TOraConnectionParameters();
                return result;
            }
        }
    }
}
