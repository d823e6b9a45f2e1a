/*
 * Gives VclThread a class reference derived from the TThread reference type
 * __n91075248e8f09c5a3bfe1d5a. Its one Instance records VclThread's type handle, takes that type's
 * __nb235c1e93c71e7796b98d39c value as parent and overrides the parameterless factory.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    internal partial class VclThread : TThread
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal class VclThreadClass : __n91075248e8f09c5a3bfe1d5a
        {
            public static VclThreadClass Instance;

            static VclThreadClass()
            {
                Instance = new VclThreadClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VclThread).TypeHandle);
            }

            public VclThreadClass()
            {
                FInstanceTypeHandle = typeof(VclThread).TypeHandle;
                FClassParent = __n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Because this overrides rather than hides, a caller that holds the base reference
            /// type but was given VclThreadClass.Instance gets a VclThread back.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new VclThread();
                return result;
            }
        }
    }
}
