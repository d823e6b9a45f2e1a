using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrModeleConso
{
    /// <summary>A consolidation model: a warehouse model that gathers several source models.</summary>
    [TUnitName("mrModeleConso")]
    public partial class TmrModeleConso : mrModeleDW.TmrModeleDW
    {
        protected internal int FNoTable;

        public TmrModeleConso(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight) { }

        /// <summary>The place, in the model's tables, of the table the consolidated fields are written to.</summary>
        public int NoTable { get { return FNoTable; } set { FNoTable = value; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ModeleConsoFactory : mrModeleDW.TmrModeleDW.ModeleDWFactory
        {
            public static new ModeleConsoFactory Instance;

            public ModeleConsoFactory()
            {
                FInstanceTypeHandle = typeof(TmrModeleConso).TypeHandle;
                FClassParent = mrModeleDW.TmrModeleDW.ModeleDWFactory.Instance;
            }

            static ModeleConsoFactory()
            {
                Instance = new TmrModeleConso.ModeleConsoFactory();
            }
        }
    }
}
