/*
 * Declares the class for protocol version 2.0 of the PostgreSQL wire protocol and its metaclass
 * object. The class's only override reports its version code. The metaclass links to the base
 * protocol metaclass and creates instances with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol20 : TPgSQLProtocol
    {

        #region Class TPgSQLProtocol20

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ProtocolV20Meta : TPgSQLProtocol.ProtocolMeta
        {
            public static new ProtocolV20Meta Instance;

            public ProtocolV20Meta()
            {
                FInstanceTypeHandle = typeof(TPgSQLProtocol20).TypeHandle;
                FClassParent = TPgSQLProtocol.ProtocolMeta.Instance;
            }
            static ProtocolV20Meta()
            {
                Instance = new ProtocolV20Meta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol20).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLProtocol20();
                return result;
            }
            
        }

        #endregion

        protected internal override int ProtocolVersionCode()
        {
            // 2 << 16 = 131072 (0x00020000): major version 2 in the upper 16 bits and minor
            // version 0 in the lower 16.
            return 2 << 16;
        }
    }
}
