using System;
using Borland.Delphi;

namespace mrReport
{
    /// <summary>
    /// The settings of the sparklines of a report's lines or columns: the cell format they are
    /// drawn with.
    /// </summary>
    [TUnitName("mrReport")]
    public partial class TmrSparkline
    {
        protected internal mrFormatCellule.TmrFormatCellule FFormatCellule;

        public TmrSparkline()
        {
            FFormatCellule = new mrFormatCellule.TmrFormatCellule();
        }

        public mrFormatCellule.TmrFormatCellule FormatCellule { get { return FFormatCellule; } }

        /// <summary>Puts back the default format.</summary>
        public void MettreParDefaut()
        {
            FFormatCellule = new mrFormatCellule.TmrFormatCellule();
        }

        public void Liberer()
        {
            FFormatCellule = null;
        }
    }

    /// <summary>
    /// Replaces, while a report is loaded, the model it names (aNomModele, in the folder
    /// aNomDossier) by the one the caller knows.
    /// </summary>
    public delegate void TRemplacerModele(TmrReport aReport, string aNomModele, string aNomDossier);

    /// <summary>Tells the step a report is running (the report, the text of the step).</summary>
    public delegate void TExecuter(object Sender, string aMessage);
}
