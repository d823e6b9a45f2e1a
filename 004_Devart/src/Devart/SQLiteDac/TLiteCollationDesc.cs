using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public partial class TLiteCollationDesc : TCustomLiteCollationDesc
    {

        #region Class TLiteCollationDesc

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class CollationDescMeta : TCustomLiteCollationDesc.CustomCollationDescMeta
        {
            /// <summary>
            /// Class reference for TLiteCollationDesc, parented to the abstract collation meta.
            /// </summary>
            public CollationDescMeta()
            {
                FInstanceTypeHandle = typeof(TLiteCollationDesc).TypeHandle;
                FClassParent = TCustomLiteCollationDesc.CustomCollationDescMeta.Instance;
            }
            /// <summary>
            /// Instance is assigned before the TLiteCollationDesc type initializer runs.
            /// </summary>
            static CollationDescMeta()
            {
                Instance = new CollationDescMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLiteCollationDesc).TypeHandle);
            }
            /// <summary>
            /// Adds an overload that also takes the LiteCollation; the inherited reflective
            /// overloads still target the abstract base type.
            /// </summary>
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, System.String Name, Devart.SQLiteDac.TLiteCollation LiteCollation)
            {
                object result = new TLiteCollationDesc(Connection, Name, LiteCollation);
                return result;
            }
            
        }

        #endregion

    }
}
