/*
 * Supplies the shared class-reference for TPgTime. Like the date and timestamp references, it uses
 * the custom timestamp reference as its parent, and it builds a new time object on each call.
 */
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
            public static new TimeFactory Instance;

            public TimeFactory()
            {
                FInstanceTypeHandle = typeof(TPgTime).TypeHandle;
                // The first read of this Instance runs the custom timestamp static setup, so the
                // parent exists before it is stored.
                FClassParent = TCustomPgTimeStamp.CustomTimeStampFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgTime's static constructor runs.
            /// </summary>
            static TimeFactory()
            {
                Instance = new TPgTime.TimeFactory();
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
