using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrMoteurDimension
{
    public partial class TmrGroupe
    {
        /// <summary>The class reference of TmrGroupe (gjt is its instance); its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrGroupeClass : DelphiClassRef
        {
            public static TmrGroupeClass gjt;

            /// <summary>The same reference as gjt, under the name other callers read.</summary>
            public static TmrGroupeClass Instance { get { return gjt; } }

            public TmrGroupeClass()
            {
                FInstanceTypeHandle = typeof(TmrGroupe).TypeHandle;
            }

            static TmrGroupeClass()
            {
                gjt = new TmrGroupe.TmrGroupeClass();
            }

            /// <summary>The engine of aType (lines or columns) for the fields aChpSelectList, owned by aOwner.</summary>
            public virtual object CreateInstance(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, mrChampReport.TmrChampReportList aChpSelectList)
            {
                return CreateOf(aOwner, aType, aChpSelectList);
            }
        }
    }
}
