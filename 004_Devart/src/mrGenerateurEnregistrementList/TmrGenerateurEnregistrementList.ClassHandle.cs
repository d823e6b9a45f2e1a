using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrGenerateurEnregistrementList
{
    public partial class TmrGenerateurEnregistrementList
    {
        /// <summary>The class reference of TmrGenerateurEnregistrementList (Shared is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ClassHandle : DelphiClassRef
        {
            public static ClassHandle Shared;

            /// <summary>The same reference as Shared, under the name other callers read.</summary>
            public static ClassHandle Instance { get { return Shared; } }

            public ClassHandle()
            {
                FInstanceTypeHandle = typeof(TmrGenerateurEnregistrementList).TypeHandle;
            }

            static ClassHandle()
            {
                Shared = new TmrGenerateurEnregistrementList.ClassHandle();
            }
        }

    }
}
