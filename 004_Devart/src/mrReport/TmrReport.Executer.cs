using System;

namespace mrReport;

/// <summary>
/// Classe Message+Co protégée - Unité du même nom.
/// Rapport dont on définit précisément la source de donnée : les données proviennent d'un sous-ensemble des champs paramétrés sur une connexion.
/// Le sous-ensemble est défini par d'une part la clause FROM pour les tables et la/les vue/s SQL (indépendant du SGBD) et d'autre part la
/// sélection de certains champs en construisant une clause WHERE (indépendant du SGBD).
/// </summary>
public partial class TmrReport : mrModele.TmrOwnerFormule
{
  /// <summary>Execute la requête de sélection et le report</summary>
  /// <param name="aCelluleExecution">si <c>null</c> on exécute à la cellule active</param>
  public void Executer(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange/*can be null*/aCelluleExecution, bool aIsMAJ, bool aIsAfficherPatience)
  {
    mrFormatCellule.TmrRange vCelluleEnCours = null;
    mrFormatCellule.TmrRange vRange;
    mrFormatCellule.TmrRange vRangeReport;
    mrFiltreReport.TmrFiltreReportList vmrFiltreReportList;
    mrFiltreReport.TmrFiltreReportList vMrFiltreReportList;
    mrMoteurDimension.TmrTableauSimple[] vmrTableauSimpleArray1 = null;
    int vIndexReport;
    mrConstante.TRuptureType vIndexRuptureEnCours;
    var vTypeRuptureAvant      = mrConstante.TRuptureType.rLigne;
    mrFormatCellule.TmrFeuille vFeuilleDestination;

    if (!aIsMAJ)
    {
      FNomGraphe = "";
      FNomTCD    = "";
      FNomSlicerList.Clear();
      var vFiltreMiseEnPage = new mrFiltreReport.TmrFiltreReportList();
      try
      {
        RemplirFiltreComboList(true, vFiltreMiseEnPage, true, true, false);
        for (var vi = 0; vi < vFiltreMiseEnPage.Count; vi++)
        {
          vFiltreMiseEnPage[vi].Liste1 = "";
          vFiltreMiseEnPage[vi].Liste2 = "";
        }
      }
      finally
      {
        vFiltreMiseEnPage.Free();
      }
      if (FSparklineProprieteColonne == null)
        FSparklineProprieteColonne = new TmrSparkline();
      else
        FSparklineProprieteColonne.MettreParDefaut();
      if (FSparklineProprieteLigne == null)
        FSparklineProprieteLigne = new TmrSparkline();
      else
        FSparklineProprieteLigne.MettreParDefaut();
    } //if aIsMAJ
    RemplirChampRuptureTrieeList();
    vRange        = null;
    vRangeReport  = null;

    if (!aIsMAJ && aIsAfficherPatience)
      if (mrReport.Units.mrReport.mrReport_OnExecuter != null)
        mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_InsertionReport);

    // The sheet stays frozen for the whole run. Every early return passes through the finally
    // block, which frees the cell, the ranges and the report arrays.
    aTableur.Figer();
    try //Il faut defiger
    {
      // Two checks are made: the workbook may have no active cell, and retrieving it may yield
      // null. Both end with a user message and an early exit rather than an exception.
      if (!aTableur.HasCelluleActive())
      {
        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
        {
          case mrConstante.TTableurType.tExcel       : ClassMessageErreur(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL, "", true); break;
          case mrConstante.TTableurType.tOpenOffice  : ClassMessageErreur(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo, "", true); break;
        } //case
        return;
      }
      try
      {
        if (aCelluleExecution == null)
          vCelluleEnCours = aTableur.GetCelluleActive();
        else
          vCelluleEnCours = aCelluleExecution;
      }
      catch (mrCommun.ExceptionDetail ed)
      {
        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ImpTrouverCelluleActive + "\r\n" + ed.Message, ed.Detail);
      }
      catch (Exception e)
      {
        throw new Exception(mrResourceString.Units.mrResourceString.rs_ImpTrouverCelluleActive + "\r\n" + e.Message);
      }
      var vIsFige = aTableur.IsFiged();
      // Both error calls pass true as the last argument. The return below follows them, so
      // execution stops here.
      if (vCelluleEnCours == null)
      {
        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
        {
          case mrConstante.TTableurType.tExcel       : ClassMessageErreur(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL, "", true); break;
          case mrConstante.TTableurType.tOpenOffice  : ClassMessageErreur(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo, "", true); break;
        } //case
        return;
      }
      aTableur.ActiverFeuilleEC();
      if (FIsForcerCalcul)
        aTableur.ForcerCalcul();
      // On Messenger products, combo values are reset to their defaults instead of being read from
      // the sheet. Otherwise an exported cube would show a filter holding every item.
      if ((aIsMAJ && HasCombo(true, false, false)) || HasCombo(true, false, true))
        if (mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pMessenger
        && mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pMessengerRunWin
        )
          aTableur.RecupererValeurDropDown(this, true);
        else
        {//vaut mieux ne pas récupérer, sinon l'export du cube affiche un filtre avec tous les items du filtre
          vmrFiltreReportList = new mrFiltreReport.TmrFiltreReportList();
          RemplirFiltreComboList(true, vmrFiltreReportList, true, false, false);
          for (var vi = 0; vi < vmrFiltreReportList.Count; vi++)
          {
            vmrFiltreReportList[vi].Valeur1.Clear();
            vmrFiltreReportList[vi].Valeur1.Add(vmrFiltreReportList[vi].Valeur1ParDefaut);
            vmrFiltreReportList[vi].Valeur2 = vmrFiltreReportList[vi].Valeur2ParDefaut;
          } //for vi
          vmrFiltreReportList.Free();
        } //if HasCombo !pMessenger...

      if ((aIsMAJ && HasCombo(false, false, false)) || HasCombo(false, false, true))
        if (!mrCommun.Units.mrCommun.GetIsMessengerAndCo())
          aTableur.RecupererValeurDropDown(this, false);
        else
        {//vaut mieux ne pas récupérer, sinon l'export du cube affiche un filtre avec tous les items du filtre
          vMrFiltreReportList = new mrFiltreReport.TmrFiltreReportList();
          RemplirFiltreComboList(false, vMrFiltreReportList, true, false, false);
          for (var vi = 0; vi < vMrFiltreReportList.Count; vi++)
          {
            vMrFiltreReportList[vi].Valeur1.Clear();
            vMrFiltreReportList[vi].Valeur1.Add(vMrFiltreReportList[vi].Valeur1ParDefaut);
            vMrFiltreReportList[vi].Valeur2 = vMrFiltreReportList[vi].Valeur2ParDefaut;
          } //for vi
          vMrFiltreReportList.Free();
        } //if HasCombo !Messenger

      if (HasZone(true))
        RecupererValeurZoneFiltreZone(aTableur, true, vCelluleEnCours);
      if (HasZone(false))
        RecupererValeurZoneFiltreZone(aTableur, false, vCelluleEnCours);
      if (HasChampCalculeAvecZone())
        RecupererValeurZoneChampCalcule(aTableur, vCelluleEnCours);
      if (HasSymboleBuilderAvecZone())
        RecupererValeurZoneSymbole(aTableur, vCelluleEnCours);
      if (HasAlerteWebAvecZone())
        RecupererValeurZoneAlerteWeb(aTableur, vCelluleEnCours);
      if (HasChampFixerSurZone())
        aTableur.RecupererValeurZoneChampFixerSurZone(this);
      if (HasPodiumAvecZone())
        RecupererValeurZonePodium(aTableur, vCelluleEnCours);
      // User prompts need the sheet unfrozen while the dialog is shown, and frozen again
      // afterwards. On Messenger, and when the sheet is being emptied, values are reset to
      // defaults with no dialog. The dialog itself only appears on a first run, not on an update.
      if (HasInvite(true, true, false) || HasInvite(false, true, false))
      {
        InitialiserFiltreAttribut();
        if (mrCommun.Units.mrCommun.GetIsMessengerAndCo())
        {//pas de filtre invité en Messenger car trop complexe, sauf pour exporter le cube, car le filtre est visible.
          vMrFiltreReportList = new mrFiltreReport.TmrFiltreReportList();
          RemplirFiltreInviteList(true, vMrFiltreReportList, true, true, false);
          RemplirFiltreInviteList(false, vMrFiltreReportList, true, true, false);
          InitialiserFiltreAttribut();
          for (var vi = 0; vi < vMrFiltreReportList.Count; vi++)
          {
            vMrFiltreReportList[vi].Valeur1.Clear();
            vMrFiltreReportList[vi].Valeur1.Add(vMrFiltreReportList[vi].Valeur1ParDefaut);
            vMrFiltreReportList[vi].Valeur2 = vMrFiltreReportList[vi].Valeur2ParDefaut;
          } //for vi
          vMrFiltreReportList.Free();
        } //if Messenger
        else
        if (FIsVider)
        {
          vMrFiltreReportList = new mrFiltreReport.TmrFiltreReportList();
          RemplirFiltreInviteList(true, vMrFiltreReportList, true, true, false);
          RemplirFiltreInviteList(false, vMrFiltreReportList, true, true, false);
          for (var vi = 0; vi < vMrFiltreReportList.Count; vi++)
          {
            vMrFiltreReportList[vi].Valeur1.Clear();
            vMrFiltreReportList[vi].Valeur1.Add(vMrFiltreReportList[vi].Valeur1ParDefaut);
            vMrFiltreReportList[vi].Valeur2 = vMrFiltreReportList[vi].Valeur2ParDefaut;
          } //for vi
          vMrFiltreReportList.Free();
        } //if vider
        else
        {
          aTableur.Defiger();
          if (!aIsMAJ)
          {
            var vCapture = new CelluleCapture();
            vCapture.aTableur = aTableur;
            vCapture.aCellule = vCelluleEnCours;
            DemanderInvite(this, ref vCapture);
          }
          aTableur.Figer();
        } //if FIsVider else
      } //if HasInvite
      if (HasInvite(true, false, true))
        aTableur.RecupererValeurInvite(this, true);
      if (HasInvite(false, false, true))
        aTableur.RecupererValeurInvite(this, false);

      try
      {
        // CreerReport may be cancelled by the user. In that case a message has already been shown,
        // so the method just leaves.
        vmrTableauSimpleArray1 = CreerReport(true);
        if (ClassGetIsAnnuled(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext))
          return; //pas de message vu qu'il y a eu création de message avant
      }
      catch (mrCommun.ExceptionDetail ed)
      {
        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationReport + "\r\n" + ed.Message, ed.Detail);
      }
      catch (Exception e)
      {
        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationReport + "\r\n" + e.Message);
      }

      if (mrReport.Units.mrReport.mrReport_OnExecuter != null)
        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
        {
          case mrConstante.TTableurType.tExcel       : mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_EcritureDansXL);  break;
          case mrConstante.TTableurType.tOpenOffice  : mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_EcritureDansOOo); break;
        } //case
      if (!aIsMAJ)
        aTableur.SupprimerSheetSauvegarde((mrProjet.TmrProjet)(object)Borland.Vcl.TComponentHelper.get_Owner(this));
      try
      {
        int vMaxLigne;
        int vMaxColonne;
        bool vIsRupture;
        if (GetHasRupture())
        {
          // With breaks, the final size is unknown before layout, so -1 is passed to Effacer as
          // the limit. Without breaks, the bounds are the single report's height plus the
          // timestamp and mention lines, and its width.
          vMaxLigne = -1;
          vMaxColonne = -1;
          vIsRupture = true;
        }
        else
        {
          vMaxLigne = vmrTableauSimpleArray1[0].GetHauteur(true) + GetAjoutHauteurHorodateEtMention();
          vMaxColonne = vmrTableauSimpleArray1[0].GetLargeur(true);
          // Without breaks, the break-style clear is requested only when there is no pivot table.
          vIsRupture = !FHasTCD;
        } //if HasRupture
        bool vIsAjoutSupprColonne;
        // Gauges never add or remove columns, whatever FIsAjoutSupprColonne says.
        if (FEtatType == mrConstante.TReportType.etJauge)
          vIsAjoutSupprColonne = false;
        else
          vIsAjoutSupprColonne = FIsAjoutSupprColonne;
        vRange = aTableur.Effacer(vCelluleEnCours, aIsMAJ, FmrChampRuptureList.HasChecked, IsExecuterAvecGrapheExecution, FEtatType == mrConstante.TReportType.etJauge, vIsRupture, FIsVider, FmrChampListingList, SetProprieteReport, FIsAjoutSupprLigne, vIsAjoutSupprColonne, vMaxLigne, vMaxColonne);
      }
      catch (mrCommun.ExceptionDetail ed)
      {
        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrEffacementReport + "\r\n" + ed.Message, ed.Detail);
      }
      catch (Exception e)
      {
        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrEffacementReport + "\r\n" + e.Message);
      }
      if (!aIsMAJ)
        FConfigurationZoom = "";

      // The layout of the first non-sheet break decides how later row and column breaks are
      // chained. Sheet breaks are skipped because they always restart at the combo origin. With no
      // such break, the row layout is kept.
      vTypeRuptureAvant = mrConstante.TRuptureType.rLigne;
      for(var vi = 0; vi < FmrChampRuptureTrieeList.Count; vi++)
        if(FmrChampRuptureTrieeList[vi].TypeRupture != mrConstante.TRuptureType.rFeuille)
        {
          vTypeRuptureAvant = FmrChampRuptureTrieeList[vi].TypeRupture;
          break;
        } //for
      
      //Pour la création des combos, on les crée à droite de la feuille mère donc avant la rupture,
      //ou en dessous des combos éventuels dans le cas où il n'y a pas de rupture horizontale.
      //Pas de problème de recouvrement de rupture puisque la création des Drilldown est postérieur à celle des combos.
      var vMaxLigneCombo   = vRange.GetIndexLigne  ();
      var vMaxColonneCombo = vRange.GetIndexColonne();
      try
      {
        if (HasCombo(true, true, false))
        {
          // FIsComboDansRequete is cleared while combos are drawn and set back afterwards,
          // including when no combo exists.
          FIsComboDansRequete = false;
          vFeuilleDestination = aTableur.GetFeuilleEC();
          aTableur.SauvegarderFeuille(vFeuilleDestination, FIsVider);
          vFeuilleDestination.Liberer();
          if (!aTableur.AfficherCombo(this, vMaxColonneCombo, vMaxLigneCombo, aIsMAJ))
          {
            FIsComboDansRequete = true;
            return;
          }
          // Combos were drawn starting at the original cell, so the report starts below them. Each
          // combo takes two lines, capped at FNombreLignePourComboBox, plus one spacer line. For
          // example, 3 combos with a cap of 5 give 3 × 2 + 1 = 7 lines.
          vMaxLigneCombo = vMaxLigneCombo + Math.Min(CountComboNouvelle(true), FNombreLignePourComboBox) * 2 + 1;
        } //if HasCombo
      } //try
      catch (mrCommun.ExceptionDetail ed)
      {
        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrEcritureCombo + "\r\n" + ed.Message, ed.Detail);
      }
      catch (Exception e)
      {
        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrEcritureCombo + "\r\n" + e.Message);
      }
      FIsComboDansRequete = true;
      //Report sur la cellule atteinte
      var vMaxColonneEnCours  = vMaxColonneCombo;
      var vMaxLigneEnCours    = vMaxLigneCombo;
      var vCumulHauteurLigne  = 0;
      var vCumulLargeurColonne= 0;

      FLargeurGrapheRupture = 0;
      FHauteurGrapheRupture = 0;
      vRangeReport = mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().Create() as mrFormatCellule.TmrRange;
      //Dans TmrTableur.Ecrire pas de vCellule.Liberer car on retourne le report élargi.
      for(vIndexReport = 0; vIndexReport < (vmrTableauSimpleArray1?.Length ?? 0); vIndexReport++)
      { //Selectionner la bonne feuille
        // The first report stays on the sheet the user chose. When sheet breaks exist, that sheet
        // is selected by the report's address without being created.
        if(vIndexReport == 0)
        { //Le rapport 0 se trouve sur la feuille prévue par l'utilisateur
          if(FmrChampRuptureTrieeList.CountRuptureFeuille > 0)
            aTableur.SelectionnerFeuille(DonnerAdresseRapport(this, vmrTableauSimpleArray1[vIndexReport]), false);
        }
        else
        {
          // Reports after the first are placed according to the first break field whose value
          // changed between the previous report and this one.
          vIndexRuptureEnCours = DonnerPremierChampRuptureChangeOccurence(vmrTableauSimpleArray1[vIndexReport - 1], vmrTableauSimpleArray1[vIndexReport]).TypeRupture;
          switch (vIndexRuptureEnCours)
          {
            case mrConstante.TRuptureType.rLigne   :
              if (vTypeRuptureAvant == mrConstante.TRuptureType.rLigne)
              {//Cas rupture à l'intérieur d'une même feuille
                //Il faut prendre la première cellule disponible sur la feuille à la colonne de la feuille mère
                vMaxColonneEnCours = vMaxColonneCombo;
                // A row break inside the same sheet moves down by the tallest block of the
                // previous row, cumulated below. The left-label layouts take one extra line for
                // the filter caption, and the timestamp and mention lines are added too.
                vMaxLigneEnCours = vMaxLigneEnCours + vCumulHauteurLigne + (FDispositionFiltreRupture >= mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules && FDispositionFiltreRupture <= mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule ? 1 : 0) + GetAjoutHauteurHorodateEtMention();
                vCumulHauteurLigne = 0;
              }
              else //if vTypeRuptureAvant = rLigne then
              {//Cas rupture avec feuille différentes (avant était rColonne)
                // Coming back to row breaks after column breaks: move down past the previous
                // report or its chart, whichever is taller. Then skip the filter lines (count + 1
                // for left-label layouts, otherwise 3) and the break gap.
                vMaxLigneEnCours = vMaxLigneEnCours + Math.Max(vmrTableauSimpleArray1[vIndexReport - 1].GetHauteur(true), FHauteurGrapheRupture) + (FDispositionFiltreRupture >= mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules && FDispositionFiltreRupture <= mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule ? CountAfficherFiltreRuptureAlerte(true) + 1 : 3) + DistanceHauteurRupture;
                //Ligne suivante sur feuille fille à la colonne de la feuille mère
              } //if vTypeRuptureAvant = rLigne then
              break;
            case mrConstante.TRuptureType.rColonne :
            {
              if (vTypeRuptureAvant == mrConstante.TRuptureType.rColonne)
              { //Cas rupture à l'intérieur d'une même feuille
                //Il faut prendre la première cellule disponible sur la feuille à la ligne de la feuille mère
                vMaxLigneEnCours = vMaxLigneCombo;
                vMaxColonneEnCours = vMaxColonneEnCours + vCumulLargeurColonne;
                vCumulLargeurColonne = 0;
              }
              else
              { //Colonne suivante à la ligne de la feuille mère
                // Coming from a different break type: shift right by the previous report width
                // plus its chart. When labels sit above values, shift at least by the number of
                // displayed filters, then add the column gap.
                vMaxColonneEnCours = vMaxColonneEnCours + Math.Max(vmrTableauSimpleArray1[vIndexReport - 1].GetLargeur(true) + FLargeurGrapheRupture, (FDispositionFiltreRupture == mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur ? CountAfficherFiltreRuptureAlerte(true) : 0)) + DistanceLargeurRupture;
              } //if vTypeRuptureAvant = rColonne then
              break;
            }
            case mrConstante.TRuptureType.rFeuille :
            {
              //Mise à jour position de la première cellule de la prochaine feuille
              vMaxColonneEnCours = vMaxColonneCombo;
              vMaxLigneEnCours = vMaxLigneCombo;
              vCumulHauteurLigne = 0;
              vCumulLargeurColonne = 0;
              //On se déplace sur la prochaine feuille sur laquelle on veut ajouter le rapport
              aTableur.SelectionnerFeuille(DonnerAdresseRapport(this, vmrTableauSimpleArray1[vIndexReport]), true);
              break;
            }
          } //case vTypeRupture
        } //if vIndexReport = 0 else
        try
        {
          vFeuilleDestination = aTableur.GetFeuilleEC();
          aTableur.SauvegarderFeuille(vFeuilleDestination, FIsVider);
          vFeuilleDestination.Liberer();
          // When Ecrire returns false the write was cancelled. The sheet is frozen again before
          // the class-level cancel is set, so the finally block still releases everything. The
          // last three flags tell Ecrire whether this block sits on the first report, the first
          // row or the first column.
          if (!aTableur.Ecrire(this, vmrTableauSimpleArray1[vIndexReport], vMaxLigneEnCours, vMaxColonneEnCours, vRangeReport, vIndexReport == 0, vMaxLigneEnCours == vMaxLigneCombo, vMaxColonneEnCours == vMaxColonneCombo))
          {
            if(!aTableur.IsFiged())
              aTableur.Figer();
            mrFormatCellule.Units.mrFormatCellule.mrClassTableurEC().ClassAnnuler();
            return;
          } //if
          if (!aTableur.IsFiged())
            aTableur.Figer();
          if ((FEtatType == mrConstante.TReportType.etListing) && FIsExecuterAvecGraphe)
            aTableur.Graphe(this, aIsMAJ, vRangeReport, false);
        }
        catch (mrCommun.ExceptionDetail ed)
        {
          throw new mrCommun.ExceptionDetail( (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel ? mrResourceString.Units.mrResourceString.rs_ErrEcritureXL : mrResourceString.Units.mrResourceString.rs_ErrEcritureOOo) + "\r\n" + ed.Message, ed.Detail);
        }
        catch (Exception e)
        {
          throw new Exception((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel ? mrResourceString.Units.mrResourceString.rs_ErrEcritureXL : mrResourceString.Units.mrResourceString.rs_ErrEcritureOOo) + "\r\n" + e.Message);
        }
        //Mise à jour position de la première cellule de la prochaine ligne
        if (CountAfficherFiltreRuptureAlerte(true) > 0)
        {
          switch (FDispositionFiltreRupture)
          { //Les valeurs des filtre seront placées en dessous du filtre : module la Hauteur de la ligne + idem pour les graphes
            case mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur:
              // The label-above-values layout reserves 3 extra lines for the filter rows. Its
              // width is at least the number of displayed filters plus the gap.
              vCumulHauteurLigne   = Math.Max(vCumulHauteurLigne, Math.Max(vmrTableauSimpleArray1[vIndexReport].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + 3);
              vCumulLargeurColonne = Math.Max(Math.Max(vCumulLargeurColonne, vmrTableauSimpleArray1[vIndexReport].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), CountAfficherFiltreRuptureAlerte(true) + DistanceLargeurRupture);
              break;
            case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules:
              // The left-label layouts stack one line per displayed filter, so the height grows by
              // the filter count. The two-cell variant keeps at least one column of width, the
              // one-cell variant keeps at least zero.
              vCumulHauteurLigne   = Math.Max(vCumulHauteurLigne, Math.Max(vmrTableauSimpleArray1[vIndexReport].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + CountAfficherFiltreRuptureAlerte(true));
              vCumulLargeurColonne = Math.Max(Math.Max(vCumulLargeurColonne, vmrTableauSimpleArray1[vIndexReport].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), 1);
              break;
            case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule:
              vCumulHauteurLigne   = Math.Max(vCumulHauteurLigne, Math.Max(vmrTableauSimpleArray1[vIndexReport].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + CountAfficherFiltreRuptureAlerte(true));
              vCumulLargeurColonne = Math.Max(Math.Max(vCumulLargeurColonne, vmrTableauSimpleArray1[vIndexReport].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), 0);
              break;
          } //switch
        }
        else
        {
          // Cumulated height and width keep the largest block seen since the last wrap, so the
          // next row or column of reports clears every block before it.
          vCumulHauteurLigne   = Math.Max(vCumulHauteurLigne, Math.Max(vmrTableauSimpleArray1[vIndexReport].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture);
          vCumulLargeurColonne = Math.Max(Math.Max(vCumulLargeurColonne, vmrTableauSimpleArray1[vIndexReport].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), CountAfficherFiltreRuptureAlerte(true) + DistanceLargeurRupture);
        } //else
      } //Boucle rapports créés
      if(FEtatType == mrConstante.TReportType.etListing)
      {
        if(CountDrillUpLigne() != 0)
          FmrFormatReportArray[(int)mrConstante.TTypeEmplacementFormatReport.teFDrillUpLigne  ].mrRange.FermerDrill(true , CountDrillUpLigne());
        if(CountDrillUpColonne() != 0)
          FmrFormatReportArray[(int)mrConstante.TTypeEmplacementFormatReport.teFDrillUpColonne].mrRange.FermerDrill(false, CountDrillUpColonne());
      } //if etListing
      // The original sheet is reactivated unless a pivot table is placed elsewhere.
      if (!FHasTCD && !FIsTCDACote)
        aTableur.ActiverFeuille(vCelluleEnCours);
    } //try
    finally
    {
      // The active cell is freed only when this method fetched it. A cell supplied by the caller
      // belongs to the caller.
      if (aCelluleExecution == null && vCelluleEnCours != null)
        vCelluleEnCours.Liberer();
      if(vRange != null)
        vRange.Liberer();
      // On a first run the connection is closed only if it asks to be closed and the run was not
      // cancelled.
      if (!aIsMAJ && GetConnexion() != null && GetConnexion().IsDoitFermerConnexion() && !ClassGetIsAnnuled(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext))
        GetConnexion().FermerConnexion();
      for(vIndexReport = 0; vIndexReport < (vmrTableauSimpleArray1?.Length ?? 0); vIndexReport++)
        if(vmrTableauSimpleArray1[vIndexReport] != null)
          vmrTableauSimpleArray1[vIndexReport].Liberer();
      if (vRangeReport != null)
        vRangeReport.Liberer();
    } //try...finally
  } //Executer

  /// <summary>Procédure de classe</summary>
  [Borland.Delphi.TMethod(4u)]
  public static void ClassMAJReportList(ReportContext Self, mrFormatCellule.TmrTableur aTableur, mrProjet.TmrProjet aProjetOwner, Borland.Vcl.TStringList aslReportAMAJ, bool aIsVider, Borland.Vcl.TLabel/*can be nil*/aLabelTempsRestant = null)
  {
    var vEtat = new SheetExportState();
    vEtat.aIsVider      = aIsVider;
    vEtat.aslReportAMAJ = aslReportAMAJ;
    vEtat.aProjetOwner  = aProjetOwner;
    vEtat.aTableur      = aTableur;
    vEtat.IsTermine     = false;

    int vi;
    mrFormatCellule.TmrFeuille vSheet;
    bool vIsADR;
    var vStringListAdresseReport = new Borland.Vcl.TStringList();
    mrReport.Units.mrReport.InitialiserSLReportAMaj(vStringListAdresseReport);

    aTableur.Figer();
    var vSheetAEnregistrer = aTableur.GetFeuilleEC();
    try
    {
      aTableur.SupprimerSheetSauvegarde(aProjetOwner);

      Borland.Delphi.TDateTime vDebutMAJ = Borland.Vcl.Units.SysUtils.Now();
      var vLast = aslReportAMAJ.Count - 1;
      for(vEtat.i = 0; vEtat.i <= vLast; vEtat.i++)
      {
        // IsTermine can be set through vEtat by MAJReportFeuille, and it stops the loop. The
        // finally block still frees the saved sheet and list.
        if (vEtat.IsTermine)
          return;
        //Mise à jour basée sur les adresses des rapports ou sur les noms de feuilles
        if(aslReportAMAJ.get_Names(vEtat.i) == "")
        { //Utilise le nom de la feuille comme identifiant
          vEtat.NomFeuille = aslReportAMAJ.get_Strings(vEtat.i);
          vIsADR = true;
        }
        else
        {
          vEtat.NomFeuille = aslReportAMAJ.get_Names(vEtat.i);
          vIsADR           = false;
        }
        vSheet = aTableur.GetFeuille(vEtat.NomFeuille);
        try
        {
          // A missing sheet is reported and skipped. The loop goes on with the next entry.
          if (vSheet == null)
            ClassMessageErreur(Self, Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FeuilleInexistante, new object[] { vEtat.NomFeuille }), "", true);
          else
          {
            if(vIsADR)
            {
              aTableur.GetAdresseReportDUneFeuille(vStringListAdresseReport, vSheet);
              vStringListAdresseReport.CommaText = vStringListAdresseReport.get_Values(vEtat.NomFeuille);
            }
            else
              vStringListAdresseReport.CommaText = aslReportAMAJ.get_Values(vEtat.NomFeuille);
            MAJReportFeuille(ref vEtat, Self, vSheet, vStringListAdresseReport);
            if (aLabelTempsRestant != null && vEtat.i != 0)
            {
              // Remaining-time estimate: elapsed time scaled by sheets left over sheets done, plus
              // half a second so the display rounds up. For example, 30 s elapsed at i = 3 of 10
              // gives 30 × 8 / 3 ≈ 80 s. The caller skips i = 0, so the division never runs on
              // zero.
              double t = (Borland.Vcl.Units.SysUtils.Now() - vDebutMAJ) * (aslReportAMAJ.Count - vEtat.i + 1) / vEtat.i + mrConstante.Units.mrConstante.cUneDemiSeconde;
              aLabelTempsRestant.Caption = mrResourceString.Units.mrResourceString.rs_TempRestantEstime + Borland.Vcl.Units.SysUtils.FormatDateTime(" hh:nn:ss", (Borland.Delphi.TDateTime)t);
            } //if
            // Every 10 sheets, unfreezing and freezing again lets the spreadsheet save or sync its
            // pending changes.
            if (vEtat.i % 10 == 0)
            { //Activer cellule pour éventuellement enregistrer ou Synchroniser les changements dans le Libre Office vers ODBASE
              aTableur.Defiger();
              aTableur.Figer();
            }
          } //if vSheet
        }
        finally
        {
          // Messages are pumped after each sheet so the remaining-time label repaints and the UI
          // stays responsive.
          Borland.Vcl.Units.Forms.Application.ProcessMessages();
          if (vSheet != null)
            vSheet.Liberer();
        }//try...finally
      } //for i
      // Connections are closed once, after all sheets, rather than once per report.
      for(vi = 0; vi <= aProjetOwner.mrConnSourceList.Count - 1; vi++)
        if (aProjetOwner.mrConnSourceList[vi].IsDoitFermerConnexion())
          aProjetOwner.mrConnSourceList[vi].FermerConnexion();
      aTableur.ActiverFeuille(vSheetAEnregistrer);
    }
    finally
    {
      vSheetAEnregistrer.Liberer();
      vStringListAdresseReport.Free();
    } //try..finally
  } //ClassMAJReportList

  /// <summary>Procédure de classe: mise à jour d'une feuille</summary>
  [Borland.Delphi.TMethod(4u)]
  public static void ClassMAJReportWorksheet(ReportContext Self, mrFormatCellule.TmrTableur aTableur, mrProjet.TmrProjet aProjetOwner, string aNomFeuille)
  {
    var vStringListAdresseReport = new Borland.Vcl.TStringList();
    mrReport.Units.mrReport.InitialiserSLReportAMaj(vStringListAdresseReport);
    var vSheet = aTableur.GetFeuille(aNomFeuille);
    try
    {
      aTableur.GetAdresseReportDUneFeuille(vStringListAdresseReport, vSheet);
    }
    finally
    {
      vSheet.Liberer();
    } //try...finally
    // The list holds sheet=addresses entries, so every report on this sheet is updated without
    // emptying the sheet and with no time label.
    ClassMAJReportList(Self, aTableur, aProjetOwner, vStringListAdresseReport, false, null);
    vStringListAdresseReport.Free();
  } //ClassMAJReportWorksheet
} //TmrReport
