/*
 * Gives TKeySizes a class reference. Its single Instance records the type handle, sets no parent,
 * and creates new TKeySizes objects, the kind GetContext fills with key-size bounds.
 */
using System;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRSymmetricAlgorithm")]
    public partial class TKeySizes
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class KeySizesClassRef : Borland.Delphi.DelphiClassRef
        {
            public static KeySizesClassRef Instance;

            static KeySizesClassRef()
            {
                Instance = new KeySizesClassRef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TKeySizes).TypeHandle);
            }

            public KeySizesClassRef()
            {
                FInstanceTypeHandle = typeof(TKeySizes).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // Each call gives a distinct object, so key-size bounds written into one do not
                // show in another.
                result = new TKeySizes();
                return result;
            }
        }
    }
}
