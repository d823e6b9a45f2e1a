using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrAssistantTransfo
{
    public partial class TmrSiAlors
    {
        /// <summary>The class reference of TmrSiAlors (Instance is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrSiAlorsFactory : DelphiClassRef
        {
            public static TmrSiAlorsFactory Instance;

            public TmrSiAlorsFactory()
            {
                FInstanceTypeHandle = typeof(TmrSiAlors).TypeHandle;
            }

            static TmrSiAlorsFactory()
            {
                Instance = new TmrSiAlors.TmrSiAlorsFactory();
            }
        }
    }
}
