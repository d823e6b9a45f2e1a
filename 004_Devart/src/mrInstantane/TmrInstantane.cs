using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrInstantane
{
    /// <summary>
    /// A snapshot of a model (SaisirInstantane) to put it back as it was (RetablirInstantane):
    /// its modified flag, its ETL dates and, for each BI field, the source field it was built on.
    /// </summary>
    [TUnitName("mrInstantane")]
    public partial class TmrInstantane
    {
        protected internal mrModele.TmrModele FmrModele;
        protected internal System.Collections.Generic.List<TmrUpplet> FmrUppletList;

        public TmrInstantane(mrModele.TmrModele aModele)
        {
            FmrModele = aModele;
            FmrUppletList = new System.Collections.Generic.List<TmrUpplet>();
        }

        public bool IsModified;
        public TDateTime DateDernierETL;
        public TDateTime DateDernierETLOK;

        public System.Collections.Generic.List<TmrUpplet> mrUppletList { get { return FmrUppletList; } }

        public void Liberer()
        {
            FmrUppletList.Clear();
        }
    }

    /// <summary>A pair of values kept by a snapshot.</summary>
    [TUnitName("mrInstantane")]
    public partial class TmrUpplet
    {
        public object Valeur1;
        public object Valeur2;

        public TmrUpplet(object aValeur1, object aValeur2)
        {
            Valeur1 = aValeur1;
            Valeur2 = aValeur2;
        }
    }
}
