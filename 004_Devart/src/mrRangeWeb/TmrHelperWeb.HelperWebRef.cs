using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrRangeWeb
{
    public partial class TmrHelperWeb
    {
        /// <summary>The class reference of TmrHelperWeb (Instance is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class HelperWebRef : DelphiClassRef
        {
            public static HelperWebRef Instance;

            public HelperWebRef()
            {
                FInstanceTypeHandle = typeof(TmrHelperWeb).TypeHandle;
            }

            static HelperWebRef()
            {
                Instance = new TmrHelperWeb.HelperWebRef();
            }
        }
    }
}
