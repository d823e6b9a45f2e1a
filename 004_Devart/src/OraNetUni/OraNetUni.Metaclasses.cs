/*
 * Declares class references for three internal classes. Each one derives from DelphiClassRef and
 * stores the type handle of the class it stands for in FInstanceTypeHandle when it is constructed.
 * The first time the reference type itself is used, it runs that class's static constructor
 * through RunClassConstructor, so the class's static state is set up before any reference to it is
 * handed out.
 */
using System;
using Borland.Delphi;

namespace OraNetUni
{
    [TUnitNameAttribute("OraNetUni")]
    internal partial class OCIErrorItem
    {
        /// <summary>
        /// Class reference of OCIErrorItem, the Self of its class methods.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MetaClass : DelphiClassRef
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(global::OraNetUni.OCIErrorItem).TypeHandle;
            }

            static MetaClass()
            {
                // This forces OCIErrorItem's static constructor to run, even if nothing has
                // touched OCIErrorItem yet.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.OCIErrorItem).TypeHandle);
            }
        }
    }

    [TUnitNameAttribute("OraNetUni")]
    internal partial class OCIBinaryFloat
    {
        /// <summary>
        /// Class reference of OCIBinaryFloat, the Self of ToSingle and FromSingle.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MetaClass : DelphiClassRef
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(global::OraNetUni.OCIBinaryFloat).TypeHandle;
            }

            static MetaClass()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.OCIBinaryFloat).TypeHandle);
            }
        }
    }

    [TUnitNameAttribute("OraNetUni")]
    internal partial class OCIBinaryDouble
    {
        /// <summary>
        /// Class reference of OCIBinaryDouble, the Self of ToDouble and FromDouble.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class bcx : DelphiClassRef
        {
            public bcx()
            {
                FInstanceTypeHandle = typeof(global::OraNetUni.OCIBinaryDouble).TypeHandle;
            }

            /// <summary>
            /// This follows the same pattern as the two MetaClass types above; only the nested
            /// type's name differs.
            /// </summary>
            static bcx()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.OCIBinaryDouble).TypeHandle);
            }
        }
    }
}
