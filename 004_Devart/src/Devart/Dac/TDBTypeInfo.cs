/*
 * Provides the class reference for TDBTypeInfo. Its single Instance records the type handle, has
 * no parent, and builds a type description from a numeric type code, a name and two flags.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class TDBTypeInfo
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TDBTypeInfoClass : DelphiClassRef
        {
            public static TDBTypeInfoClass Instance;

            static TDBTypeInfoClass()
            {
                Instance = new TDBTypeInfoClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBTypeInfo).TypeHandle);
            }

            public TDBTypeInfoClass()
            {
                FInstanceTypeHandle = typeof(TDBTypeInfo).TypeHandle;
            }

            /// <summary>
            /// All four values go to the constructor as given; nothing here validates DBType or
            /// Name, so null or empty names pass through.
            /// </summary>
            public virtual object CreateInstance(ushort DBType, string Name, bool Length, bool Scale)
            {
                object result;
                result = new TDBTypeInfo(DBType, Name, Length, Scale);
                return result;
            }
        }
    }
}
