using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrFusionMultiReport
{
    public partial class TmrFusionMultiReport
    {
        /// <summary>The class reference of TmrFusionMultiReport (gkl is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FusionMultiReportRef : DelphiClassRef
        {
            public static FusionMultiReportRef gkl;

            public FusionMultiReportRef()
            {
                FInstanceTypeHandle = typeof(TmrFusionMultiReport).TypeHandle;
            }

            static FusionMultiReportRef()
            {
                gkl = new TmrFusionMultiReport.FusionMultiReportRef();
            }
        }
    }
}
