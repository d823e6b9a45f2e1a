/*
 * Declares the class for protocol version 3.0, which differs from its base only by the version
 * code it reports, and its metaclass object. The metaclass names the base protocol metaclass as
 * its parent and creates instances with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol30 : TPgSQLProtocol
    {

        #region Class TPgSQLProtocol30

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ProtocolV30Meta : TPgSQLProtocol.ProtocolMeta
        {
            public static new ProtocolV30Meta Instance;

            public ProtocolV30Meta()
            {
                FInstanceTypeHandle = typeof(TPgSQLProtocol30).TypeHandle;
                FClassParent = TPgSQLProtocol.ProtocolMeta.Instance;
            }
            static ProtocolV30Meta()
            {
                Instance = new ProtocolV30Meta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol30).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLProtocol30();
                return result;
            }
            
        }

        #endregion

        protected internal override int ProtocolVersionCode()
        {
            // 3 << 16 = 196608 (0x00030000): the major version sits in the high 16 bits, with
            // minor version 0 below it.
            return 3 << 16;
        }
    }
}
