/*
 * Turns a report's fields, filter trees and cell formats into text, and rebuilds fields from that
 * text. CommentaireChampList joins one CommentaireChamp comma text per field into a '\n'-delimited
 * text. ChargerChampReportViaSlTemp takes such lines back, builds each field, applies its settings
 * and adds it to the list GetChampListParFonction picks by function. Enumerations travel as their
 * names and booleans as True or False, under matching mrConstante keys. Indicators and model
 * fields are stored by name: sort and podium indicators are resolved while loading, and symbol
 * fields afterwards in CompleterInformation.
 */
namespace mrReport
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrChampReport;
    using mrConstante;

    /// <summary>
    /// The fields of a report in its comment: each field list is a '\n'-delimited list ('*' as
    /// quote) of one comma text per field; the filters and cell formats in the forms their own
    /// loaders read.
    /// </summary>
    public partial class TmrReport
    {
        /// <summary>The report's list that holds the fields of function aFonction.</summary>
        internal TmrChampReportList GetChampListParFonction(TFonctionType aFonction)
        {
            // Each function has its own list, and any value not named in a case lands in
            // FmrChampConditionList. A function added to TFonctionType without a case here would
            // therefore be saved and loaded among the conditions.
            switch (aFonction)
            {
                case TFonctionType.fLigne: return FmrChampLigneList;
                case TFonctionType.fColonne: return FmrChampColonneList;
                case TFonctionType.fIndicateur: return FmrChampIndicateurList;
                case TFonctionType.fListing: return FmrChampListingList;
                case TFonctionType.fCellule: return FmrChampCelluleList;
                case TFonctionType.fRupture: return FmrChampRuptureList;
                case TFonctionType.fSeuilCouleur: return FmrChampSeuilCouleurList;
                default: return FmrChampConditionList;
            }
        }

        /// <summary>
        /// Writes the fields in list order, one CommentaireChamp comma text per line. The reader
        /// rebuilds them in that same order, which matters because sort and podium indicators are
        /// looked up among the fields already loaded.
        /// </summary>
        internal string CommentaireChampList(TmrChampReportList aListe)
        {
            TStringList slTemp = new TStringList();
            slTemp.Delimiter = '\n';
            // Each field's comma text uses double quotes itself, so the outer list quotes with '*'
            // to keep the two levels of quoting apart.
            slTemp.QuoteChar = '*';
            for (int i = 0; i <= aListe.Count - 1; i++)
                slTemp.Add(CommentaireChamp(aListe[i]));
            string Result = slTemp.DelimitedText;
            slTemp.Free();
            return Result;
        }

        /// <summary>An indicator operation as "Mode,Ligne,Colonne,Indicateur" (the names of its reference fields).</summary>
        private static string CommentaireOperation(TOperationIndicateur aOperation)
        {
            // The four entries carry no keys. ChargerOperation reads them by position 0 to 3, so
            // the order of these Add calls is the format.
            TStringList Liste = new TStringList();
            Liste.Add(TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)aOperation.Mode));
            // A resolved reference wins and its current name is written. Without one, the name
            // kept from an earlier load is written back as it is, so an operation that was never
            // resolved is still preserved.
            Liste.Add(aOperation.ReferenceLigne != null ? aOperation.ReferenceLigne.Nom : (aOperation.NomChampLigne ?? ""));
            Liste.Add(aOperation.ReferenceColonne != null ? aOperation.ReferenceColonne.Nom : (aOperation.NomChampColonne ?? ""));
            Liste.Add(aOperation.ReferenceIndicateur != null ? aOperation.ReferenceIndicateur.Nom : (aOperation.NomChampIndicateur ?? ""));
            string Result = Liste.CommaText;
            Liste.Free();
            return Result;
        }

        /// <summary>Reads what CommentaireOperation writes into aOperation; the references are resolved by Charger.</summary>
        private static void ChargerOperation(ref TOperationIndicateur aOperation, string aCommentaire)
        {
            TStringList Liste = new TStringList();
            Liste.CommaText = aCommentaire ?? "";
            // Only a text of exactly four entries is applied. An empty or null text, or any other
            // count, leaves aOperation as it was passed in, so the field keeps the operation it
            // already had.
            if (Liste.Count == 4)
            {
                aOperation.Mode = (TOperationIndicateurType)((byte)TypInfo.GetEnumValue(typeof(TOperationIndicateurType), Liste.get_Strings(0)));
                aOperation.NomChampLigne = Liste.get_Strings(1);
                aOperation.NomChampColonne = Liste.get_Strings(2);
                aOperation.NomChampIndicateur = Liste.get_Strings(3);
            }
            Liste.Free();
        }

        /// <summary>
        /// One field as comma text: the BI field of the model it is built on (or, for a field of
        /// the report's own, its name, type, formula, size and calculation), its function and
        /// the settings Clone carries over.
        /// </summary>
        internal string CommentaireChamp(TmrChampReport aChamp)
        {
            // Every setting is stored as a name=value pair under a key from mrConstante. The pairs
            // may come in any order, and the reader can treat a missing key as a default.
            TStringList Liste = new TStringList();
            TStringList slSousTotal = new TStringList();
            TAgregationType Agregation;
            Liste.set_Values(mrConstante.Units.mrConstante.cCleNom, aChamp.Nom);
            // Only a field built on a BI field stores its source, as the full name RetrouverChamp
            // resolves on load. This key is what makes the reader use the BI-field constructor
            // instead of the one taking type, formula, size and calculation.
            if (aChamp.mrChampSource is mrChampBI.TmrChampBI)
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportChampSource, ((mrChampBI.TmrChampBI)aChamp.mrChampSource).NomComplet());
            Liste.set_Values(mrConstante.Units.mrConstante.cCleTypeChamp, TypInfo.GetEnumName(typeof(TChampType), (int)aChamp.TypeChamp));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleTexte, aChamp.TexteFormule);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleTaille, SysUtils.IntToStr(aChamp.Taille));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportCalculType, TypInfo.GetEnumName(typeof(TCalculType), (int)aChamp.CalculType));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleAgregation, TypInfo.GetEnumName(typeof(TAgregationType), (int)aChamp.Agregation));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportNomSQL, aChamp.NomSQL);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportFonction, TypInfo.GetEnumName(typeof(TFonctionType), (int)aChamp.Fonction));
            // BoolToStr with true writes the words True or False, which StrToBoolDef reads back on
            // load.
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsChecked, SysUtils.BoolToStr(aChamp.IsChecked, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportTypeRupture, TypInfo.GetEnumName(typeof(TRuptureType), (int)aChamp.TypeRupture));
            // Visits every aggregation from aSomme to aSommeCarre and lists by name each one the
            // field's indexer reports as set. With only aSomme and aSommeCarre set, the value is
            // aSomme,aSommeCarre, which the outer CommaText then quotes because it holds a comma.
            for (Agregation = TAgregationType.aSomme; Agregation <= TAgregationType.aSommeCarre; Agregation++)
                if (aChamp[Agregation])
                    slSousTotal.Add(TypInfo.GetEnumName(typeof(TAgregationType), (int)Agregation));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportSousTotal, slSousTotal.CommaText);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPositionSousTotal, TypInfo.GetEnumName(typeof(TPositionTotalType), (int)aChamp.PositionSousTotal));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportTri, TypInfo.GetEnumName(typeof(TTriType), (int)aChamp.Tri));
            // Written only when a sort indicator is set. The reader skips an empty value, so a
            // field without one stays without one.
            if (aChamp.IndicateurTri != null)
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIndicateurTri, aChamp.IndicateurTri.Nom);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportCoefficient, aChamp.Coefficient);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsCacherElement1, SysUtils.BoolToStr(aChamp.IsCacherElement1, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsInsererLigne, SysUtils.BoolToStr(aChamp.IsInsererLigne, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsInsererSautPage, SysUtils.BoolToStr(aChamp.IsInsererSautPage, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsAfficherRupture, SysUtils.BoolToStr(aChamp.IsAfficherRupture, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsPodium, SysUtils.BoolToStr(aChamp.IsPodium, true));
            // The podium keys exist only for a podium field, and the reader reads them only when
            // IsPodium comes back true.
            if (aChamp.IsPodium)
            {
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumType, TypInfo.GetEnumName(typeof(TPodiumType), (int)aChamp.Podium.PodiumType));
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumSens, TypInfo.GetEnumName(typeof(TSensType), (int)aChamp.Podium.Sens));
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumValeur, aChamp.Podium.Valeur);
                if (aChamp.Podium.Indicateur != null)
                    Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumIndicateur, aChamp.Podium.Indicateur.Nom);
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumIsAutre, SysUtils.BoolToStr(aChamp.Podium.IsAutre, true));
                Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumLibelleAutre, aChamp.Podium.LibelleAutre);
            }
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsSymbole, SysUtils.BoolToStr(aChamp.IsSymbole, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportNomChampSymbole, aChamp.NomChampSymbole);
            // Each operation is itself a comma text, nested as one value.
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportPourcentage, CommentaireOperation(aChamp.Pourcentage));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportCumul, CommentaireOperation(aChamp.Cumul));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportDifferenceVariation, CommentaireOperation(aChamp.DifferenceVariation));
            // The unique ID is written from the field itself, and the reader sets it back
            // directly, so a loaded field keeps the ID it was saved with.
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportUniqueID, aChamp.FUniqueID);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleChampReportIsFormatInclureTotal, SysUtils.BoolToStr(aChamp.IsFormatInclureTotal, true));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleNomZoneListing, aChamp.NomZoneListing);
            Liste.set_Values(mrConstante.Units.mrConstante.cCleLargeur, SysUtils.IntToStr(aChamp.Largeur));
            Liste.set_Values(mrConstante.Units.mrConstante.cCleHauteur, SysUtils.IntToStr(aChamp.Hauteur));
            // Translations are nested as their own comma text.
            Liste.set_Values(mrConstante.Units.mrConstante.cCleTraduction, aChamp.mrTraductionList.CommaText);
            string Result = Liste.CommaText;
            slSousTotal.Free();
            Liste.Free();
            return Result;
        }

        /// <summary>
        /// Creates the fields of slTemp (one comma text each, as CommentaireChamp writes them) in
        /// the lists of their functions. A field built on a BI field of the model the model no
        /// longer holds is reported through the load's error handler and left out. Sort and
        /// podium indicators are found among the indicators, which load first.
        /// </summary>
        internal static void ChargerChampReportViaSlTemp([In] TmrReport Self, ref DrillFlagsState state, TStringList slTemp)
        {
            // Both lists are reused for every entry, since assigning CommaText replaces their
            // whole content. The finally block frees them even when building a field throws
            // partway through the loop.
            TStringList Liste = new TStringList();
            TStringList slSousTotal = new TStringList();
            try
            {
                for (int i = 0; i <= slTemp.Count - 1; i++)
                {
                    Liste.CommaText = slTemp.get_Strings(i);
                    // A missing function key makes the field a row field.
                    TFonctionType Fonction = TFonctionType.fLigne;
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportFonction) != "")
                        Fonction = (TFonctionType)((byte)TypInfo.GetEnumValue(typeof(TFonctionType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportFonction)));
                    // The list is chosen before the field is built because both constructors take
                    // it, but the field joins it only at the end of the loop body.
                    TmrChampReportList Destination = Self.GetChampListParFonction(Fonction);
                    TmrChampReport Champ;
                    string NomSource = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportChampSource);
                    if (NomSource != "")
                    {
                        // Without a model no BI field can be found, so every field with a source
                        // name is reported and skipped. A result from RetrouverChamp that is not a
                        // TmrChampBI also counts as missing.
                        mrChampBI.TmrChampBI ChampBI = (Self.FmrModele != null) ? Self.RetrouverChamp(NomSource) as mrChampBI.TmrChampBI : null;
                        if (ChampBI == null)
                        {
                            // The error handler is optional; with none, the field is dropped
                            // without notice.
                            if (state.aGererErreurChargement != null)
                                state.aGererErreurChargement(Self, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new object[] { NomSource }));
                            // continue skips creation and Add, so the rest of slTemp still loads.
                            continue;
                        }
                        Champ = new TmrChampReport(Self, Destination, ChampBI);
                    }
                    else
                    {
                        // A field of the report's own is built from its stored name, type,
                        // formula, size and calculation. A size that is missing or not a number
                        // becomes 0.
                        Champ = new TmrChampReport(Self, Destination, Liste.get_Values(mrConstante.Units.mrConstante.cCleNom),
                            (TChampType)((byte)TypInfo.GetEnumValue(typeof(TChampType), Liste.get_Values(mrConstante.Units.mrConstante.cCleTypeChamp))),
                            Liste.get_Values(mrConstante.Units.mrConstante.cCleTexte),
                            (byte)SysUtils.StrToIntDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleTaille), 0),
                            (TCalculType)((byte)TypInfo.GetEnumValue(typeof(TCalculType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportCalculType))));
                    }
                    // The stored name is applied after either constructor, so a field built on a
                    // BI field keeps the name it was saved with rather than whatever name that
                    // constructor gives it.
                    Champ.SetNom(Liste.get_Values(mrConstante.Units.mrConstante.cCleNom));
                    // Keys that may be absent are applied only when non-empty, so an absent key
                    // leaves the value the constructor set.
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleAgregation) != "")
                        Champ.Agregation = (TAgregationType)((byte)TypInfo.GetEnumValue(typeof(TAgregationType), Liste.get_Values(mrConstante.Units.mrConstante.cCleAgregation)));
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportNomSQL) != "")
                        Champ.NomSQL = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportNomSQL);
                    Champ.Fonction = Fonction;
                    // A missing or unreadable IsChecked value means checked.
                    Champ.IsChecked = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsChecked), true);
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportTypeRupture) != "")
                        Champ.TypeRupture = (TRuptureType)((byte)TypInfo.GetEnumValue(typeof(TRuptureType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportTypeRupture)));
                    // Each aggregation named here is switched on. Those not named are not switched
                    // off, so they keep the constructor's values.
                    slSousTotal.CommaText = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportSousTotal);
                    for (int j = 0; j <= slSousTotal.Count - 1; j++)
                        Champ[(TAgregationType)((byte)TypInfo.GetEnumValue(typeof(TAgregationType), slSousTotal.get_Strings(j)))] = true;
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPositionSousTotal) != "")
                        Champ.PositionSousTotal = (TPositionTotalType)((byte)TypInfo.GetEnumValue(typeof(TPositionTotalType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPositionSousTotal)));
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportTri) != "")
                        Champ.Tri = (TTriType)((byte)TypInfo.GetEnumValue(typeof(TTriType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportTri)));
                    // GetByNom looks only in the indicator list as it stands at this point, so it
                    // can find only indicators loaded before this field.
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIndicateurTri) != "")
                        Champ.IndicateurTri = Self.FmrChampIndicateurList.GetByNom(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIndicateurTri));
                    if (Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportCoefficient) != "")
                        Champ.Coefficient = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportCoefficient);
                    // Using the current value as the default means a missing or unreadable flag
                    // keeps what the constructor set.
                    Champ.IsCacherElement1 = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsCacherElement1), Champ.IsCacherElement1);
                    Champ.IsInsererLigne = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsInsererLigne), Champ.IsInsererLigne);
                    Champ.IsInsererSautPage = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsInsererSautPage), Champ.IsInsererSautPage);
                    Champ.IsAfficherRupture = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsAfficherRupture), Champ.IsAfficherRupture);
                    Champ.IsPodium = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsPodium), Champ.IsPodium);
                    if (Champ.IsPodium)
                    {
                        // The podium is read into a local, filled from its keys and assigned back
                        // through Champ.Podium, so the setter receives all the new settings in one
                        // assignment.
                        TPodium Podium = Champ.Podium;
                        Podium.PodiumType = (TPodiumType)((byte)TypInfo.GetEnumValue(typeof(TPodiumType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumType)));
                        Podium.Sens = (TSensType)((byte)TypInfo.GetEnumValue(typeof(TSensType), Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumSens)));
                        Podium.Valeur = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumValeur);
                        // The podium indicator is looked up like the sort indicator, among the
                        // indicators already loaded.
                        Podium.Indicateur = Self.FmrChampIndicateurList.GetByNom(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumIndicateur));
                        Podium.IsAutre = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumIsAutre), Podium.IsAutre);
                        Podium.LibelleAutre = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPodiumLibelleAutre);
                        Champ.Podium = Podium;
                    }
                    Champ.IsSymbole = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsSymbole), Champ.IsSymbole);
                    Champ.NomChampSymbole = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportNomChampSymbole);
                    // Each operation follows the same read, edit and assign-back pattern.
                    // ChargerOperation changes it only when its text has four entries, and only
                    // the names of the reference fields are set here.
                    TOperationIndicateur Operation = Champ.Pourcentage;
                    ChargerOperation(ref Operation, Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportPourcentage));
                    Champ.Pourcentage = Operation;
                    Operation = Champ.Cumul;
                    ChargerOperation(ref Operation, Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportCumul));
                    Champ.Cumul = Operation;
                    Operation = Champ.DifferenceVariation;
                    ChargerOperation(ref Operation, Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportDifferenceVariation));
                    Champ.DifferenceVariation = Operation;
                    // Set on the field directly, so the ID written by CommentaireChamp is kept.
                    Champ.FUniqueID = Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportUniqueID);
                    Champ.IsFormatInclureTotal = SysUtils.StrToBoolDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleChampReportIsFormatInclureTotal), Champ.IsFormatInclureTotal);
                    Champ.NomZoneListing = Liste.get_Values(mrConstante.Units.mrConstante.cCleNomZoneListing);
                    Champ.Largeur = SysUtils.StrToIntDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleLargeur), Champ.Largeur);
                    Champ.Hauteur = SysUtils.StrToIntDef(Liste.get_Values(mrConstante.Units.mrConstante.cCleHauteur), Champ.Hauteur);
                    // IndexOfName separates an absent key from an empty value. An absent key
                    // leaves the translations untouched, while a present empty value clears them.
                    if (Liste.IndexOfName(mrConstante.Units.mrConstante.cCleTraduction) != -1)
                        Champ.mrTraductionList.CommaText = Liste.get_Values(mrConstante.Units.mrConstante.cCleTraduction);
                    // A drill on an axis is kept on the axis' fields.
                    if ((Fonction == TFonctionType.fLigne && state.HasDrillLigne) || (Fonction == TFonctionType.fColonne && state.HasDrillColonne))
                        Champ.FIsDrillUpDown = true;
                    // The field is added only after every setting is applied, so a throw while
                    // loading it leaves it out of the list.
                    Destination.Add(Champ);
                }
            }
            finally
            {
                slSousTotal.Free();
                Liste.Free();
            }
        }

        /// <summary>
        /// Completes a loaded field once its list is full: the field of the model its symbol reads
        /// and the symbol's formula, and the zone of a listing field when a zone per field is made.
        /// </summary>
        internal static void CompleterInformation([In] TmrReport Self, ref DrillFlagsState state, TmrChampReport aChamp, TmrChampReportList aListe)
        {
            // The symbol is resolved only when the field is a symbol, names a field and the report
            // has a model. A result that is not a TmrChampBI leaves FmrChampSymbole null, and the
            // formula is regenerated in either case.
            if (aChamp.IsSymbole && aChamp.NomChampSymbole != "" && Self.FmrModele != null)
            {
                aChamp.FmrChampSymbole = Self.RetrouverChamp(aChamp.NomChampSymbole) as mrChampBI.TmrChampBI;
                aChamp.GenererTexteFormuleSymbole();
            }
            // A listing zone name is made only when the state asks for one zone per field and the
            // field has none, so a name loaded from the text is not overwritten.
            if (state.IsCreerZoneParChamp && aChamp.Fonction == TFonctionType.fListing && aChamp.NomZoneListing == "")
                aChamp.NomZoneListing = mrCommun.Units.mrCommun.Syntaxer(aChamp.Nom, 0);
        }

        /// <summary>
        /// A filter tree as Charger reads it: one comma text per node, root first and each group
        /// before its children, starting with the node's class and naming its parent group.
        /// </summary>
        internal string CommentaireFiltre(mrFiltre.TmrFiltreGroupe aRacine)
        {
            // Uses the same '\n' delimiter and '*' quote as the field lists; a null root writes no
            // node.
            TStringList slTemp = new TStringList();
            slTemp.Delimiter = '\n';
            slTemp.QuoteChar = '*';
            if (aRacine != null)
                AjouterCommentaireFiltre(slTemp, aRacine, null);
            string Result = slTemp.DelimitedText;
            slTemp.Free();
            return Result;
        }

        /// <summary>
        /// Writes the tree depth first: a node goes in before its children, so any group appears
        /// before the nodes that name it as parent. The recursion goes as deep as the tree.
        /// </summary>
        private static void AjouterCommentaireFiltre(TStringList aListe, mrFiltre.TmrFiltreGeneral aFiltre, mrFiltre.TmrFiltreGroupe aParent)
        {
            TStringList Noeud = new TStringList();
            // The node's own Commentaire supplies its settings as comma text; the class name and
            // the parent key are then added to the same list.
            Noeud.CommaText = aFiltre.Commentaire();
            // The class name is inserted as a bare first entry, not a name=value pair. For a
            // group, GetType().Name gives TmrFiltreGroupe.
            Noeud.Insert(0, aFiltre.GetType().Name);
            if (aParent != null)
                Noeud.set_Values(mrConstante.Units.mrConstante.cCleGroupeParent, aParent.Nom);
            aListe.Add(Noeud.CommaText);
            Noeud.Free();
            if (aFiltre is mrFiltre.TmrFiltreGroupe)
            {
                mrFiltre.TmrFiltreGroupe Groupe = (mrFiltre.TmrFiltreGroupe)aFiltre;
                for (int i = 0; i <= Groupe.mrFiltreList.Count - 1; i++)
                    AjouterCommentaireFiltre(aListe, Groupe.mrFiltreList[i], Groupe);
            }
        }

        /// <summary>A cell format as TmrFormatCellule.ChargerViaCommentaire reads it.</summary>
        internal static string CommentaireFormat(mrFormatCellule.TmrFormatCellule aFormat)
        {
            // Positional and keyless: IsActif as True or False, then the background colour and the
            // two alignments as integers. The order of these four Add calls is the format.
            TStringList Liste = new TStringList();
            Liste.Add(SysUtils.BoolToStr(aFormat.IsActif, true));
            Liste.Add(SysUtils.IntToStr((int)aFormat.CouleurFond));
            Liste.Add(SysUtils.IntToStr((int)aFormat.AlignementHorizontal));
            Liste.Add(SysUtils.IntToStr((int)aFormat.AlignementVertical));
            string Result = Liste.CommaText;
            Liste.Free();
            return Result;
        }
    }
}
