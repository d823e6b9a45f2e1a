/*
 * Builds the class descriptor for TCRFieldDesc, which records its type handle and its parent
 * descriptor and creates new TCRFieldDesc objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac {
    /// <summary>
    ///   <para>Contains information about a field and its properties.</para>
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TCRFieldDesc : TFieldDesc {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FieldDescClassBase : TFieldDesc.FieldDescKind2 {
            public static new FieldDescClassBase Instance;
            public FieldDescClassBase() {
                base.FInstanceTypeHandle = typeof(TCRFieldDesc).TypeHandle;
                // Links to the parent kind's shared Instance, chaining this descriptor to
                // TFieldDesc's.
                base.FClassParent = TFieldDesc.FieldDescKind2.Instance;
            }
            /// <summary>
            /// Creates the shared Instance first, then makes sure TCRFieldDesc's own static
            /// constructor has run.
            /// </summary>
            static FieldDescClassBase() {
                Instance = new TCRFieldDesc.FieldDescClassBase();
                RuntimeHelpers.RunClassConstructor(typeof(TCRFieldDesc).TypeHandle);
            }
            /// <summary>
            /// Factory method that returns a new TCRFieldDesc built with its parameterless
            /// constructor.
            /// </summary>
            public override object CreateInstance() {
                return new TCRFieldDesc();
            }
        }
    }
}
