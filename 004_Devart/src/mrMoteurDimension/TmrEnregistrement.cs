using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrMoteurDimension
{
    /// <summary>
    /// A record of the dimension engine: one value per field of the query (dimensions,
    /// indicators, breaks), read and written by index, and the place the record takes in the
    /// result grid (FPlaceLigne, FPlaceColonne).
    /// </summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrEnregistrement
    {
        protected internal string[] FValeurArray;
        protected internal bool[] FIsDupliquedArray;
        protected internal TmrEnregistrement[] FmrEnregistrementOriginalArray;
        protected internal int FPlaceLigne;
        protected internal int FPlaceColonne;
        protected internal Component FReport;
        protected internal TmrEnregistrementList FmrEnregistrementList;
        protected internal TmrEnregistrement FmrEnregistrementClone;
        protected internal TmrEnregistrement FmrEnregistrementReference;
        protected internal bool FIsSousTotalCroiseAfficher;

        /// <summary>
        /// A record of aTaille values, all empty, of the list aListe (whose fields name its
        /// values); the callers add it to a list themselves, where and when they choose.
        /// </summary>
        public TmrEnregistrement(int aTaille, TmrEnregistrementList aListe, Component aReport, bool aIsAjouter)
        {
            Dimensionner(aTaille);
            FReport = aReport;
            FPlaceLigne = -1;
            FPlaceColonne = -1;
            FmrEnregistrementList = aListe;
        }

        static TmrEnregistrement()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }

        /// <summary>aTaille empty values, none duplicated.</summary>
        protected internal void Dimensionner(int aTaille)
        {
            aTaille = Math.Max(0, aTaille);
            FValeurArray = new string[aTaille];
            for (int I = 0; I < aTaille; I++)
                FValeurArray[I] = "";
            FIsDupliquedArray = new bool[aTaille];
            FmrEnregistrementOriginalArray = new TmrEnregistrement[aTaille];
        }

        /// <summary>The value of the field at aIndex, as text ("" when empty).</summary>
        [System.Runtime.CompilerServices.IndexerName("Valeurs")]
        public string this[int Index]
        {
            get { return FValeurArray[Index]; }
            set { FValeurArray[Index] = value ?? ""; }
        }

        /// <summary>The report the record is computed for.</summary>
        [Browsable(false)]
        public Component mrReport
        {
            get { return FReport; }
        }

        /// <summary>The list the record belongs to (whose mrChampSelectList names its values).</summary>
        [Browsable(false)]
        public TmrEnregistrementList mrEnregistrementList
        {
            get { return FmrEnregistrementList; }
            set { FmrEnregistrementList = value; }
        }

        /// <summary>The copy made of this record by Clone.</summary>
        [Browsable(false)]
        public TmrEnregistrement mrEnregistrementClone
        {
            get { return FmrEnregistrementClone; }
            set { FmrEnregistrementClone = value; }
        }

        /// <summary>Whether the value at aIndex was copied from another record (a multi-valued field).</summary>
        public bool get_IsDupliqued(int aIndex) { return FIsDupliquedArray[aIndex]; }
        public void set_IsDupliqued(int aIndex, bool Value) { FIsDupliquedArray[aIndex] = Value; }

        /// <summary>The record the value at aIndex was copied from; null when it is its own.</summary>
        public TmrEnregistrement get_mrEnregistrementOriginal(int aIndex) { return FmrEnregistrementOriginalArray[aIndex]; }
        public void set_mrEnregistrementOriginal(int aIndex, TmrEnregistrement Value) { FmrEnregistrementOriginalArray[aIndex] = Value; }

        /// <summary>Whether this (sub-total) record was computed for the record aReference.</summary>
        public bool GetIsReference(TmrEnregistrement aReference)
        {
            return object.ReferenceEquals(FmrEnregistrementReference, aReference);
        }

        [Browsable(false)]
        public TmrEnregistrement mrEnregistrementReference
        {
            get { return FmrEnregistrementReference; }
            set { FmrEnregistrementReference = value; }
        }

        /// <summary>
        /// A copy of the record (values, duplication flags, places) of the list aListe; the copy
        /// is remembered as mrEnregistrementClone.
        /// </summary>
        public TmrEnregistrement Clone(TmrEnregistrementList aListe)
        {
            TmrEnregistrement Result = new TmrEnregistrement(Taille(), aListe, FReport, true);
            Array.Copy(FValeurArray, Result.FValeurArray, FValeurArray.Length);
            Array.Copy(FIsDupliquedArray, Result.FIsDupliquedArray, FIsDupliquedArray.Length);
            Array.Copy(FmrEnregistrementOriginalArray, Result.FmrEnregistrementOriginalArray, FmrEnregistrementOriginalArray.Length);
            Result.FPlaceLigne = FPlaceLigne;
            Result.FPlaceColonne = FPlaceColonne;
            FmrEnregistrementClone = Result;
            return Result;
        }

        /// <summary>The number of values.</summary>
        public int Taille()
        {
            return FValeurArray.Length;
        }

        /// <summary>Keeps, in this order, the values at the indexes aIndexList gives (-1: empty).</summary>
        protected internal void Reduire(int[] aIndexList)
        {
            string[] Ancien = FValeurArray;
            Dimensionner(aIndexList.Length);
            for (int I = 0; I < aIndexList.Length; I++)
                if (aIndexList[I] >= 0 && aIndexList[I] < Ancien.Length)
                    FValeurArray[I] = Ancien[aIndexList[I]];
        }

        /// <summary>Sets the value at aIndex to aValeur.</summary>
        public void AffecterValeur(int aIndex, string aValeur)
        {
            FValeurArray[aIndex] = aValeur ?? "";
        }

        /// <summary>Copies the value aIndexSource of aSource into the value aIndex.</summary>
        public void AffecterValeur(int aIndex, TmrEnregistrement aSource, int aIndexSource)
        {
            FValeurArray[aIndex] = aSource.FValeurArray[aIndexSource];
        }

        [Browsable(false)]
        public int PlaceLigne
        {
            get { return FPlaceLigne; }
            set { FPlaceLigne = value; }
        }

        [Browsable(false)]
        public int PlaceColonne
        {
            get { return FPlaceColonne; }
            set { FPlaceColonne = value; }
        }

        public void Liberer()
        {
            FValeurArray = null;
        }

        public void Free()
        {
            FValeurArray = null;
        }
    }

    /// <summary>A list of records, with the fields their values stand for (mrChampSelectList).</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrEnregistrementList : TList
    {
        protected internal mrChampReport.TmrChampReportList FmrChampSelectList;

        public TmrEnregistrementList() : base()
        {
        }

        public TmrEnregistrementList(mrChampReport.TmrChampReportList aChampSelectList) : base()
        {
            FmrChampSelectList = aChampSelectList;
        }

        /// <summary>An empty list with room for aCapacite records.</summary>
        public TmrEnregistrementList(int aCapacite) : base()
        {
            Capacity = Math.Max(0, aCapacite);
        }

        [Browsable(false)]
        public mrChampReport.TmrChampReportList mrChampSelectList
        {
            get { return FmrChampSelectList; }
            set { FmrChampSelectList = value; }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrEnregistrement this[int Index]
        {
            get { return (TmrEnregistrement)base[Index]; }
            set { base[Index] = value; }
        }

        /// <summary>Frees the records and empties the list.</summary>
        public void Vider()
        {
            for (int I = Count - 1; I >= 0; I--)
            {
                if (this[I] != null)
                    this[I].Liberer();
            }
            Clear();
        }

        public void Liberer()
        {
            Vider();
        }

        /// <summary>Whether the field at aIndex is a dimension (not an aggregated indicator).</summary>
        private bool IsDimension(int aIndex)
        {
            if (FmrChampSelectList == null || aIndex >= FmrChampSelectList.Count)
                return true;
            return FmrChampSelectList[aIndex].Agregation == mrConstante.TAgregationType.aAucune;
        }

        private bool IsMemesDimensions(TmrEnregistrement a, TmrEnregistrement b)
        {
            int Taille = Math.Min(a.Taille(), b.Taille());
            for (int I = 0; I < Taille; I++)
                if (IsDimension(I) && !string.Equals(a[I], b[I], StringComparison.Ordinal))
                    return false;
            return true;
        }

        /// <summary>The record of this list with the same dimension values as aEnregistrement; null when none.</summary>
        public TmrEnregistrement GetReference(TmrEnregistrement aEnregistrement)
        {
            for (int I = 0; I < Count; I++)
                if (IsMemesDimensions(this[I], aEnregistrement))
                    return this[I];
            return null;
        }

        /// <summary>
        /// Keeps in each record only the values of the fields of aChampSelectList, in its order:
        /// each field's value is taken from its place in the query (PlaceDansRequete).
        /// </summary>
        public void ReduireTaille(mrChampReport.TmrChampReportList aChampSelectList)
        {
            int[] Index = new int[aChampSelectList.Count];
            for (int I = 0; I < Index.Length; I++)
                Index[I] = aChampSelectList[I].PlaceDansRequete;
            for (int I = 0; I < Count; I++)
                this[I].Reduire(Index);
            FmrChampSelectList = aChampSelectList;
        }

        /// <summary>
        /// Merges the records of another query: a record with the same dimension values as one of
        /// this list gives it the values it lacks; any other record is added as it is.
        /// </summary>
        public void Fusionner_MultiRequete(TmrEnregistrementList aAutre, mrChampReport.TmrChampReportList aChampSelectList)
        {
            if (FmrChampSelectList == null)
                FmrChampSelectList = aChampSelectList;
            for (int I = 0; I < aAutre.Count; I++)
            {
                TmrEnregistrement Autre = aAutre[I];
                TmrEnregistrement Reference = GetReference(Autre);
                if (Reference == null)
                {
                    Autre.FmrEnregistrementList = this;
                    Add(Autre);
                }
                else
                {
                    int Taille = Math.Min(Reference.Taille(), Autre.Taille());
                    for (int J = 0; J < Taille; J++)
                        if (Reference[J] == "" && Autre[J] != "")
                            Reference[J] = Autre[J];
                }
            }
            aAutre.Clear();
        }

        private static double Nombre(string aTexte)
        {
            double Result;
            if (!double.TryParse(aTexte, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out Result)
                && !double.TryParse(aTexte, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Result))
                Result = 0;
            return Result;
        }

        private static string Texte(double aValeur)
        {
            return aValeur.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Computes the symbol field aChamp on every record: the other selected fields take the
        /// record's values, then the symbol's formula is evaluated and written at the field's place.
        /// </summary>
        public void CalculerSymbole(mrChampReport.TmrChampReport aChamp)
        {
            mrChamp.TmrNoLigne NoLigne = new mrChamp.TmrNoLigne();
            NoLigne.Incrementer();
            try
            {
                for (int I = 0; I < Count; I++)
                {
                    TmrEnregistrement Enregistrement = this[I];
                    if (FmrChampSelectList != null)
                    {
                        FmrChampSelectList.AffecterNoLigne(0);
                        for (int J = 0; J < FmrChampSelectList.Count; J++)
                        {
                            mrChampReport.TmrChampReport Champ = FmrChampSelectList[J];
                            if (!object.Equals(Champ, aChamp) && Champ.PlaceDansRequete >= 0 && Champ.PlaceDansRequete < Enregistrement.Taille())
                                Champ.SetValeurTexte(Enregistrement[Champ.PlaceDansRequete]);
                        }
                    }
                    Enregistrement.AffecterValeur(aChamp.PlaceDansRequete, aChamp.GetValeurTexte(NoLigne));
                }
            }
            finally
            {
                NoLigne.Liberer();
            }
        }

        /// <summary>
        /// Replaces, down the list in its order, the value of the indicator aIndic by the operation
        /// aOperation.Mode: its share of the total (percentage), the running total (cumul), the
        /// change from the previous record (difference) or that change relative to the previous
        /// value, in percent (variation). Empty values stay empty.
        /// </summary>
        public void Operer(mrChampReport.TmrChampReport aIndic, mrChampReport.TOperationIndicateur aOperation)
        {
            int Index = aIndic.PlaceDansRequete;
            double[] Valeur = new double[Count];
            double Total = 0;
            for (int I = 0; I < Count; I++)
            {
                Valeur[I] = Nombre(this[I][Index]);
                Total += Valeur[I];
            }
            double Cumul = 0;
            for (int I = 0; I < Count; I++)
            {
                if (this[I][Index] == "")
                    continue;
                double Precedent = I > 0 ? Valeur[I - 1] : 0;
                switch (aOperation.Mode)
                {
                    case mrConstante.TOperationIndicateurType.aPourcentage:
                        this[I][Index] = Total == 0 ? "" : Texte(Valeur[I] / Total * 100);
                        break;
                    case mrConstante.TOperationIndicateurType.aCumul:
                        Cumul += Valeur[I];
                        this[I][Index] = Texte(Cumul);
                        break;
                    case mrConstante.TOperationIndicateurType.aDifference:
                    case mrConstante.TOperationIndicateurType.oDifference:
                        this[I][Index] = I == 0 ? "" : Texte(Valeur[I] - Precedent);
                        break;
                    case mrConstante.TOperationIndicateurType.aVariation:
                        this[I][Index] = I == 0 || Precedent == 0 ? "" : Texte((Valeur[I] - Precedent) / Precedent * 100);
                        break;
                }
            }
        }
    }

    /// <summary>A list of record lists.</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrEnregistrementListList : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrEnregistrementList this[int Index]
        {
            get { return (TmrEnregistrementList)base[Index]; }
            set { base[Index] = value; }
        }
    }

    /// <summary>A place (line, column or record number) kept in a list of places.</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrIndex
    {
        protected internal int FIndex;
        protected internal mrChampReport.TmrChampReport FmrIndicateur;

        /// <summary>The indicator the place is for; null when it is for none.</summary>
        [Browsable(false)]
        public mrChampReport.TmrChampReport mrIndicateur
        {
            get { return FmrIndicateur; }
            set { FmrIndicateur = value; }
        }

        public TmrIndex(int aIndex)
        {
            FIndex = aIndex;
        }

        [Browsable(false)]
        public int Index
        {
            get { return FIndex; }
            set { FIndex = value; }
        }
    }

    /// <summary>A list of places.</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrIndexList : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrIndex this[int Index]
        {
            get { return (TmrIndex)base[Index]; }
            set { base[Index] = value; }
        }

        /// <summary>Frees the places, then empties the list.</summary>
        public void Liberer()
        {
            Clear();
        }

        /// <summary>Whether a place of the list is aIndex.</summary>
        public bool Has(int aIndex)
        {
            for (int I = 0; I < Count; I++)
                if (this[I].FIndex == aIndex) return true;
            return false;
        }

        /// <summary>Keeps the first of the places that are equal.</summary>
        public void SupprimerDoublon()
        {
            for (int I = Count - 1; I > 0; I--)
            {
                for (int J = 0; J < I; J++)
                {
                    if (this[J].FIndex == this[I].FIndex)
                    {
                        Delete(I);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>The groups under a group of the dimension engine.</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrGroupeList : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrGroupe this[int Index]
        {
            get { return (TmrGroupe)base[Index]; }
            set { base[Index] = value; }
        }

        /// <summary>The group whose value (occurrence) is aOccurence; null when none.</summary>
        public TmrGroupe GetByOccurence(string aOccurence)
        {
            for (int I = 0; I < Count; I++)
                if (string.Equals(this[I].FOccurence, aOccurence ?? "", StringComparison.Ordinal))
                    return this[I];
            return null;
        }

        /// <summary>Frees the groups and empties the list.</summary>
        public void Vider()
        {
            for (int I = Count - 1; I >= 0; I--)
                this[I].Liberer();
            Clear();
        }

        public void Liberer()
        {
            Vider();
        }
    }
}
