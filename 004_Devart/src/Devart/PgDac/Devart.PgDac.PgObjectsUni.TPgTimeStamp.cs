/*
 * Keeps the shared class-reference for TPgTimeStamp, with the custom timestamp reference as its
 * parent, and returns a new timestamp from each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgTimeStamp : TCustomPgTimeStamp
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TimeStampFactory : TCustomPgTimeStamp.CustomTimeStampFactory
        {
            public static new TimeStampFactory Instance;

            public TimeStampFactory()
            {
                FInstanceTypeHandle = typeof(TPgTimeStamp).TypeHandle;
                // Reading the parent's Instance triggers its static constructor first if needed,
                // so the link points at a built object.
                FClassParent = TCustomPgTimeStamp.CustomTimeStampFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgTimeStamp's static constructor runs.
            /// </summary>
            static TimeStampFactory()
            {
                Instance = new TPgTimeStamp.TimeStampFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgTimeStamp).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Calls the concrete constructor directly, whereas the parent reference's
                // CreateInstance goes through Activator.
                result = new TPgTimeStamp();
                return result;
            }
        }
    }
}
