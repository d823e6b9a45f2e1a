/*
 * Defines a model read from a spreadsheet file, which adds no members to the file model, and its
 * class reference, whose static constructor builds the one Instance, naming TmrModeleExcel as the
 * type to create and the file model's class reference as its parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrModeleExcel
{
    /// <summary>A model whose source is a spreadsheet file.</summary>
    [TUnitName("mrModeleExcel")]
    public partial class TmrModeleExcel : mrModeleFichier.TmrModeleFichier
    {
        public TmrModeleExcel(Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight)
            : base(aOwner, aList, aNom, aIsLight) { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ModeleExcelFactory : mrModeleFichier.TmrModeleFichier.bvj
        {
            public static ModeleExcelFactory Instance;

            public ModeleExcelFactory()
            {
                FInstanceTypeHandle = typeof(TmrModeleExcel).TypeHandle;
                // Reading bvj.fxd first runs bvj's static constructor, so the parent is already
                // built here and not null.
                FClassParent = mrModeleFichier.TmrModeleFichier.bvj.fxd;
            }

            static ModeleExcelFactory()
            {
                Instance = new TmrModeleExcel.ModeleExcelFactory();
            }
        }
    }
}
