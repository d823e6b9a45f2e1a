/*
 * Holds TmrReporting items and answers questions about all of them: whether any item is modified,
 * which item has a given name, and which page holds a given report. Each question is a linear scan
 * in index order that stops at the first hit.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using mrComponent;

namespace mrReporting
{
    /// <summary>
    /// UNIT : mrReporting
    /// Unité indépendante non liée à Internet Express
    /// Unité liée au Delphi :[$0DC61944] mrReporting.pas
    /// </summary>
    [TUnitName("mrReporting")]
    public class TmrReportingList : mrComponent.TmrList
    {
        internal TmrReporting GetItem(int Index)
        {
            TmrReporting aItem;
            aItem = (TmrReporting)(base[Index]);
            return aItem;
        }

        /// <summary>
        /// Returns false for an empty list; otherwise it stops at the first item whose IsModified
        /// is true.
        /// </summary>
        public bool HasModified()
        {
            int i;
            bool aResultat;
            aResultat = false;
            for (i = 0 ; i <= Count-1 ; i++)
            {
                if (this[i].IsModified)
                {
                    aResultat = true;
                    break;
                }
            }
            return aResultat;
        }

        public TmrReporting GetByNom(string aNom, TmrReporting aReportingExclu)
        {
            TmrReporting aTmrReporting;
            // The base lookup receives false as its third argument, where the page list passes
            // true; the result is hard-cast to TmrReporting.
            aTmrReporting = (TmrReporting)(GetByNom(aNom, aReportingExclu, false));
            return aTmrReporting;
        }

        /// <summary>
        /// Returns the first non-null page found, in list order, or null when the list is empty or
        /// no item knows the report. Each miss leaves aPage null, so the final value is correct
        /// either way.
        /// </summary>
        public mrPage.TmrPage GetPageByReport(mrReport.TmrReport aReport)
        {
            int i;
            mrPage.TmrPage aPage = null;
            for (i = 0 ; i <= Count-1 ; i++)
            {
                aPage = this[i].GetPageByReport(aReport);
                if (aPage != (object)null)
                {
                    break;
                }
            }
            return aPage;
        }

        #region Gestion des propriétés
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [BrowsableAttribute(false)]
        public TmrReporting this[int Index]
        {
            get
            {
                TmrReporting aItems;
                aItems = GetItem(Index);
                return aItems;
            }
        }
        #endregion
    }
}
