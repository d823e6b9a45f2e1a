/*
 * Sets up the shared class-reference for TPgDate with the custom timestamp reference as its
 * parent, so the TPgDate, TPgTime and TPgTimeStamp references all share that parent.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgDate : TCustomPgTimeStamp
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class DateFactory : TCustomPgTimeStamp.CustomTimeStampFactory
        {
            public static new DateFactory Instance;

            public DateFactory()
            {
                FInstanceTypeHandle = typeof(TPgDate).TypeHandle;
                // Reading this Instance runs the custom timestamp static setup first, so the
                // parent is set before it is stored.
                FClassParent = TCustomPgTimeStamp.CustomTimeStampFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgDate's static constructor runs.
            /// </summary>
            static DateFactory()
            {
                Instance = new TPgDate.DateFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgDate).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Unlike the parent's CreateInstance, this calls a concrete constructor directly.
                result = new TPgDate();
                return result;
            }
        }
    }
}
