using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrTableDW
{
    /// <summary>
    /// A table of the warehouse, filled by the ETL from a model of a source (mrModeleSource); it
    /// records when it was last loaded.
    /// </summary>
    [TUnitName("mrTableDW")]
    public partial class TmrTableDW : mrTable.TmrTable
    {
        protected internal mrModele.TmrModele FmrModeleSource;
        protected internal TDateTime FDateDernierETL;

        public TmrTableDW(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom) { }

        [Browsable(false)] public mrModele.TmrModele mrModeleSource { get { return FmrModeleSource; } set { FmrModeleSource = value; } }
        [Browsable(false)] public TDateTime DateDernierETL { get { return FDateDernierETL; } set { FDateDernierETL = value; } }
    }
}
