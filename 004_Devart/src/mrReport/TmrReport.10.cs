using mrFormatCellule;
using mrModele;
using mrDrawing;
using mrParametre;
using mrFiltreWhere;
using mrFiltreHaving;
using mrMoteurHistorisation;
using mrChampBD;
using mrChampChampRupture;
using mrAutomate;
using mrChampTotalRupture;
using mrChampEvolution;
using mrChampListing;
using mrChampLigne;
using mrRuptureMere;
using mrChampLigneStockage;
using mrChampColonne;
using mrChampColonneStockage;
using mrChampValeurMere;
using mrChampRuptureTriee;
using mrListingFomuleFixee;
using mrChampIndicateur;
using mrChampCellule;
using mrStockage;
using mrChampCondition;
using mrChampSeuilCouleur;

#pragma warning disable 1591
namespace mrReport {
  public partial class TmrReport : TmrOwnerFormule {
      /// <summary>
      /// Vider les objets du rapport sans les supprimer de la liste
      /// En attendant qu'il y ait une solution pour MyReportDotNet
      /// pour charger la description du rapport une seule fois au chargement de l'application
      /// et generer autant de fois le rapport désiré au fur et à mesure
      /// </summary>
      /// <param name="aIsViderMultiReport">Indique s'il faut aussi vider les Multi Report</param>
      /// <param name="aIsViderTitre">Indique s'il faut aussi vider les Titres</param>
      public void Vider(bool aIsViderMultiReport, bool aIsViderTitre) {
        //---Les éléments stockés dans les listes sont réinitialisés
        mrFiltreWhere.Vider();
        mrFiltreHaving.Vider();
        FmrChampLigneList.Vider(true);
        FmrChampColonneList.Vider(true);
        FmrChampIndicateurList.Vider(true);
        FmrChampListingList.Vider(true);
        FmrChampCelluleList.Vider(true);
        FmrChampConditionList.Vider(true);
        FmrChampSeuilCouleurList.Vider(true);
        // Passes false, unlike the other field lists above.
        FmrChampRuptureList.Vider(false);
        FmrChampRuptureTrieeList.Clear();
        FmrFixerLigne.Vider();
        FmrFixerColonne.Vider();
        FIsFixerLigne = false;
        FIsFixerColonne = false;
        FIsMaitre = false;
        FNomFeuilleDetailList.Clear();
        FIsDetail = false;
        if (aIsViderMultiReport) {
          SetIsMultiReport(false);
          int i = FmrSousReportList.Count - 1;
          // Walks the sub-reports from last to first and calls Liberer on each before the list is
          // cleared. The i >= 0 test skips the loop when the list is empty.
          if (i >= 0)
            do {
              FmrSousReportList[i].Liberer();
              i--;
            } while (i != -1);
          FmrSousReportList.Clear();
        }
        if (aIsViderTitre)
          for (int i = 0; i <= FmrTitreList.Count - 1; i++)
            FmrTitreList[i].Titre = "";
        // Sparkline formats are outside that loop and are cleared here only when their property
        // object exists.
        if (FSparklineProprieteLigne != null)
          FSparklineProprieteLigne.FormatCellule.mrRange.Vider();
        if(FSparklineProprieteColonne != null)
          FSparklineProprieteColonne.FormatCellule.mrRange.Vider();
        // Only the enum values from rnpLigneValeur up to, but not including, rnpSparklineLigne are
        // visited, so this relies on the declared order of TDispositionCelluleType. Each value
        // cast to byte is the array index.
        for (TDispositionCelluleType Vi = TDispositionCelluleType.rnpLigneValeur; Vi < TDispositionCelluleType.rnpSparklineLigne; Vi++) {
          FmrFormatReportArray[(byte)Vi].mrRange.Vider();
        }
      }
  }
}
