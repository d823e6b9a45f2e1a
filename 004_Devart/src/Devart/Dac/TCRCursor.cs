using System;
using Borland.Delphi;
using Borland.Data;
using Borland.Data.Common;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    /// <summary>
    /// TCRCursor is abstract. Its reference only places cursors in the shared-object chain.
    /// </summary>
    [Borland.Delphi.TUnitName("Devart.Dac.CRAccess")]
    public abstract class TCRCursor : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TCRCursorClass : TSharedObject.TSharedObjectClass
        {
            /// <summary>
            /// This hides the base Instance, so read it through this type.
            /// </summary>
            public static new TCRCursorClass Instance;

            static TCRCursorClass()
            {
                // Instance is set before TCRCursor's static constructor is forced.
                Instance = new TCRCursorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRCursor).TypeHandle);
            }

            public TCRCursorClass()
            {
                FInstanceTypeHandle = typeof(TCRCursor).TypeHandle;
                // Reading this field runs TSharedObjectClass's static constructor first.
                FClassParent = TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Builds through reflection with nonpublic constructors allowed.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = Activator.CreateInstance(typeof(TCRCursor), true);
                return result;
            }
        }

        /// <summary>
        /// Releases what the cursor holds on the server when the connection goes away.
        /// </summary>
        public virtual void Disconnect()
        {
        }

        /// <summary>
        /// Whether rows can still be fetched through the cursor; the providers' cursors say.
        /// </summary>
        public virtual bool CanFetch()
        {
            return false;
        }
    }
}
