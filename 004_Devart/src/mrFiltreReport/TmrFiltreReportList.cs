/*
 * Gives the filter list typed access to report filters: each item read by index comes back as a
 * TmrFiltreReport.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrFiltreReport
{
    /// <summary>A list of FiltreReport objects (TmrFiltreReport).</summary>
    [TUnitName("mrFiltreReport")]
    public partial class TmrFiltreReportList : mrFiltre.TmrFiltreList
    {
        /// <summary>
        /// Hides the base indexer and casts the item, so an item of another type raises
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrFiltreReport this[int Index] { get { return (TmrFiltreReport)base[Index]; } }
    }
}
