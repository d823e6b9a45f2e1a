/*
 * Holds the class reference for WindowHandleWrapper. Its single Instance stores the wrapper's type
 * handle, names no parent, and wraps an integer window handle in a new object on each call.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    internal partial class WindowHandleWrapper
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        protected internal class WindowHandleWrapperClass : DelphiClassRef
        {
            public static WindowHandleWrapperClass Instance;

            static WindowHandleWrapperClass()
            {
                Instance = new WindowHandleWrapperClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WindowHandleWrapper).TypeHandle);
            }

            public WindowHandleWrapperClass()
            {
                FInstanceTypeHandle = typeof(WindowHandleWrapper).TypeHandle;
            }

            /// <summary>
            /// Each call makes a separate wrapper: two calls with the same Handle give two distinct
            /// objects, and the value is handed on unchecked.
            /// </summary>
            public virtual object CreateInstance(int Handle)
            {
                object result;
                result = new WindowHandleWrapper(Handle);
                return result;
            }
        }
    }
}
