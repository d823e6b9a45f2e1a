using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrFusion
{
    public partial class TmrFusion
    {
        /// <summary>The class reference of TmrFusion (Instance is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrFusionFactory : DelphiClassRef
        {
            public static TmrFusionFactory Instance;

            public TmrFusionFactory()
            {
                FInstanceTypeHandle = typeof(TmrFusion).TypeHandle;
            }

            static TmrFusionFactory()
            {
                Instance = new TmrFusion.TmrFusionFactory();
            }
        }
    }
}
