/*
 * Gives three internal classes a nested class reference derived from DelphiClassRef, each
 * recording its class's type handle. The static constructors run in a chain: the reference runs
 * its class's static constructor, which runs the OraNet unit's initialisation. As a result,
 * System, SysUtils and MemUtils are initialised before any of these classes is used through its
 * reference.
 */
using System;
using Borland.Delphi;

namespace OraNet
{
    [TUnitNameAttribute("OraNet")]
    internal partial class OCIErrorItem
    {
        /// <summary>
        /// Class reference of OCIErrorItem, the Self of its class methods.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class bvi : DelphiClassRef
        {
            public bvi()
            {
                // The type handle tells DelphiClassRef which class this reference stands for.
                FInstanceTypeHandle = typeof(OraNet.OCIErrorItem).TypeHandle;
            }

            static bvi()
            {
                // Forces OCIErrorItem's static constructor to run first, and with it the unit's
                // initialisation.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.OCIErrorItem).TypeHandle);
            }
        }

        static OCIErrorItem()
        {
            // Starts the OraNet unit before the class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNet.Units.OraNet).TypeHandle);
        }
    }

    [TUnitNameAttribute("OraNet")]
    internal partial class OCIBinaryFloat
    {
        /// <summary>
        /// Class reference of OCIBinaryFloat, the Self of ToSingle and FromSingle.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class bvy : DelphiClassRef
        {
            public bvy()
            {
                FInstanceTypeHandle = typeof(OraNet.OCIBinaryFloat).TypeHandle;
            }

            static bvy()
            {
                // Follows the same chain as bvi.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.OCIBinaryFloat).TypeHandle);
            }
        }

        static OCIBinaryFloat()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNet.Units.OraNet).TypeHandle);
        }
    }

    [TUnitNameAttribute("OraNet")]
    internal partial class OCIBinaryDouble
    {
        /// <summary>
        /// Class reference of OCIBinaryDouble, the Self of ToDouble and FromDouble.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class bvz : DelphiClassRef
        {
            public bvz()
            {
                FInstanceTypeHandle = typeof(OraNet.OCIBinaryDouble).TypeHandle;
            }

            static bvz()
            {
                // Follows the same chain as bvi, for OCIBinaryDouble.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.OCIBinaryDouble).TypeHandle);
            }
        }

        static OCIBinaryDouble()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNet.Units.OraNet).TypeHandle);
        }
    }
}
