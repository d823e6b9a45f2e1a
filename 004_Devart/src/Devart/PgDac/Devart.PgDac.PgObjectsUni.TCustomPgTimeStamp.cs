/*
 * Holds the shared class-reference for the abstract TCustomPgTimeStamp, which the date, time and
 * timestamp references take as their parent. Its own parent is the shared-object reference.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public abstract partial class TCustomPgTimeStamp : Devart.Dac.TSharedObject
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CustomTimeStampFactory : Devart.Dac.TSharedObject.TSharedObjectClass
        {
            public static new CustomTimeStampFactory Instance;

            public CustomTimeStampFactory()
            {
                FInstanceTypeHandle = typeof(TCustomPgTimeStamp).TypeHandle;
                FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Instance is stored before the timestamp class's static constructor is forced, so
            /// derived references that read it as their parent find it set.
            /// </summary>
            static CustomTimeStampFactory()
            {
                Instance = new TCustomPgTimeStamp.CustomTimeStampFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgTimeStamp).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Activator is called with nonPublic set to true, so a non-public parameterless
                // constructor is accepted.
                result = System.Activator.CreateInstance(typeof(TCustomPgTimeStamp), true);
                return result;
            }
        }
    }
}
