/*
 * Supplies a factory object for the EADOError exception. Its instance records EADOError's type
 * handle and a parent taken from EDatabaseError.afu.eho. Its three overrides build an EADOError
 * with no arguments, with a message, or with a message and inner exception, and return it typed as
 * object.
 */
namespace Borland.Vcl
{
    [global::Borland.Delphi.TUnitNameAttribute(@"Borland.Vcl.ADODB")]
    public partial class EADOError : EDatabaseError
    {
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.CLSCompliantAttribute(false)]
        public new class atc : EDatabaseError.afu
        {
            public atc()
            {
                FInstanceTypeHandle = typeof(EADOError).TypeHandle;
                FClassParent = EDatabaseError.afu.eho;

            }

            /// <summary>
            /// Runs once, before atc is first used: stores a new instance in euw, then forces
            /// EADOError's static constructor to run so its static state exists before any instance
            /// is built.
            /// </summary>
            static atc()
            {
                euw = new atc();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EADOError).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307()
            {
                object o = new EADOError();
                return o;
            }

            public override object __n44d8890f883820620ec58307(string message)
            {
                object o = new EADOError(message);
                return o;
            }

            /// <summary>
            /// The inner exception is passed straight to the EADOError constructor, so the cause
            /// stays attached to the new exception.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string message, global::System.Exception innerException)
            {
                object o = new EADOError(message, innerException);
                return o;
            }

        }

    }

}
