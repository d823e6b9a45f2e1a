using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgTime : TCustomPgTimeStamp
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TimeFactory : TCustomPgTimeStamp.CustomTimeStampFactory
        {
            /// <summary>
            /// The parent link points at the custom timestamp reference, as the date and timestamp
            /// references do.
            /// </summary>
            public TimeFactory()
            {
                FInstanceTypeHandle = typeof(TPgTime).TypeHandle;
                FClassParent = TCustomPgTimeStamp.CustomTimeStampFactory.CustomTimeStampSharedInstance;
            }

            /// <summary>
            /// TimeSharedInstance is assigned before TPgTime's static constructor runs.
            /// </summary>
            static TimeFactory()
            {
                TimeSharedInstance = new TPgTime.TimeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTime).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgTime();
                return result;
            }
        }
    }
}
