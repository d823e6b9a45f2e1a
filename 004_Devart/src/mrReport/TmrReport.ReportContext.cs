using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrReport
{
    public partial class TmrReport
    {
        /// <summary>
        /// The class reference of TmrReport (gjb is its instance, also read as Instance); the
        /// report's class methods take it as Self.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ReportContext : global::mrModele.TmrOwnerFormule.OwnerFormuleCreator
        {
            public static ReportContext gjb;

            /// <summary>The same reference as gjb, under the name other callers read.</summary>
            public static new ReportContext Instance { get { return gjb; } }

            public ReportContext()
            {
                FInstanceTypeHandle = typeof(TmrReport).TypeHandle;
                FClassParent = global::mrModele.TmrOwnerFormule.OwnerFormuleCreator.Instance;
            }

            static ReportContext()
            {
                gjb = new TmrReport.ReportContext();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrReport).TypeHandle);
            }

            public override object CreateInstance(Component aOwner) { return new TmrReport(aOwner); }

            public override object CreateInstance(Component aOwner, global::mrComponent.TmrList aList, string aNom)
            {
                return new TmrReport(aOwner, aList, aNom);
            }
        }
    }
}
