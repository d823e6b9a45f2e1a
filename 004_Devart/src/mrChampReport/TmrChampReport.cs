/*
 * Holds the report-specific settings of a field that extends TmrChampBI: subtotal flags per
 * aggregation, three alerts, two symbols, cell format, podium, coefficient, slicer and formula
 * text. Most members read or write these fields directly and treat the owner as a TmrReport by
 * casting it. Both constructors run InitialiserChampReport first, and the second then copies
 * settings from a source field. Clone copies the settings into a new instance, Liberer releases
 * the objects the field owns, and Supprimer removes dependent filters, links and derived fields
 * before the base deletion. The static helpers turn a break type into text and rewrite bracketed
 * field names in formulas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrChampBI;
using mrChamp;
using mrCommun;
using mrComponent;
using mrConstante;
using mrFiltre;
using mrFormatCellule;
using mrMasque;
using mrProjet;
using mrReport;
using mrResourceString;

namespace mrChampReport;
// namespace mrChampReport
public partial class TmrChampReport : TmrChampBI
{
    /// <summary>
    /// These flags are passed as the last argument of every StringReplace call in this class.
    /// </summary>
    private static readonly TReplaceFlags cRemplacerPremier = (TReplaceFlags)0;
    private static readonly TReplaceFlags cRemplacerTout = (TReplaceFlags)1;
    private static readonly TReplaceFlags cIgnorerCasse = (TReplaceFlags)2;

    /// <summary>
    /// Many members cast this owner to TmrReport without a check, so a field whose owner is another
    /// component type throws InvalidCastException there.
    /// </summary>
    private Component Owner
    {
        get { return TComponentHelper.get_Owner(this); }
    }

    /// <summary>
    /// The array is indexed by the aggregation's integer value minus one, so a value of 0 or above
    /// 7 falls outside the 7-slot array allocated in InitialiserChampReport and throws.
    /// </summary>
    internal bool GetSousTotal(TAgregationType aAgregation)
    {
        bool result = default;
        result = FSousTotalArray[((int)aAgregation) - 1];
        return result;
    }

    /// <summary>
    /// Counts only the slots from aSomme through aSommeCarre; with two of those flags set, the
    /// result is 2.
    /// </summary>
    internal int GetCountSousTotal()
    {
        TAgregationType I;
        int result = 0;
        for (I = TAgregationType.aSomme; I <= TAgregationType.aSommeCarre; I++)
            if (FSousTotalArray[((int)I) - 1])
                result++;
        return result;
    }

    /// <summary>
    /// The result is true as soon as any one of the three alerts is active.
    /// </summary>
    internal bool GetIsAlerteActive()
    {
        bool result = default;
        if ((!FAlerte1.IsActif) && (!FAlerte2.IsActif) && (!FAlerte3.IsActif))
            result = false;
        else result = true;
        return result;
    }

    /// <summary>
    /// True only when Fonction lies between fAgregation and fZone in enum order and the coefficient
    /// text is not exactly "1". The comparison is textual, so "1.0" counts as a coefficient to
    /// display.
    /// </summary>
    internal bool GetIsAfficherCoeff()
    {
        bool result = default;
        if (((((int)Fonction) >= ((int)TFonctionType.fAgregation)) &&
             (((int)Fonction) <= ((int)TFonctionType.fZone))) && (!String.Equals(Coefficient, "1")))
            result = true;
        else result = false;
        return result;
    }

    internal string GetCoefficient()
    {
        string result = default;
        // Swaps commas for dots using cRemplacerTout, so a decimal-comma value such as "1,5" comes
        // back as "1.5".
        result = SysUtils.StringReplace(FCoefficient, ",", ".", cRemplacerTout);
        return result;
    }

    internal bool GetIsCacherElement1()
    {
        bool result = default;
        // Hiding the first element needs all three conditions: the field is checked, the
        // difference/variation mode lies from oDifference to oZone, and FIsCacherElement1 is set.
        if (((FIsChecked) && (((int)FDifferenceVariation.Mode) >= ((int)TOperationIndicateurType.oDifference))) &&
            (((int)FDifferenceVariation.Mode) <= ((int)TOperationIndicateurType.oZone)) && (FIsCacherElement1))
            result = true;
        else result = false;
        return result;
    }

    internal void SetSousTotal(TAgregationType aAgregation, [In] bool Value)
    {
        FSousTotalArray[((int)aAgregation) - 1] = Value;
    }

    /// <summary>
    /// The index check runs only when GLOBAL_TEST is on; otherwise an out-of-range index is not
    /// checked here.
    /// </summary>
    internal void SetZoneDsFormule(int aIndex, [In] string Value)
    {
        if ((mrConstante.Units.mrConstante.GLOBAL_TEST) && ((aIndex > (CountZoneDansFormule() - 1))))
            throw new Exception(String.Concat("ZoneDsFormule[", SysUtils.IntToStr(aIndex), "] : Index Hors Limite"));
        var Position = default(int);
        var pos = default(int);
        var pos2 = default(int);
        // Each pass finds the next "{name" (matched case-insensitively through LowerCase), the ':'
        // after it and the next '}' from Position, then moves past that '}'. The loop runs
        // aIndex+1 times, which leaves pos2 on the ':' and pos on the '}' of the requested zone.
        Position = 1;
        do
        {
            pos = StrUtils.PosEx("{name", SysUtils.LowerCase(FTexteFormule), Position);
            pos2 = StrUtils.PosEx(":", FTexteFormule, pos);
            pos = StrUtils.PosEx("}", SysUtils.LowerCase(FTexteFormule), Position);
            Position = pos + 1;
            aIndex--;
        } while (!(aIndex == -1));

        // Keeps the text up to and including the ':', puts Value in, and keeps everything from the
        // '}' onward. Example with "{name:A}" and index 0: pos2=6 and pos=8, so the left part is
        // "{name:", the right part is the 8-8+1=1 character "}", and the result is "{name:X}".
        FTexteFormule = String.Concat(StrUtils.LeftStr(FTexteFormule, pos2), Value,
            StrUtils.RightStr(FTexteFormule, (FTexteFormule == null ? 0 : FTexteFormule.Length) - pos + 1));
    }

    protected internal override string GetTexteFormule()
    {
        string result = default;
        result = FTexteFormule;
        return result;
    }

    protected internal override bool GetIsChecked()
    {
        bool result = default;
        result = FIsChecked;
        return result;
    }

    /// <summary>
    /// True only when the field is both checked and visible.
    /// </summary>
    protected internal bool GetIsCheckedVisible()
    {
        bool result = default;
        if ((FIsChecked) && (FIsVisible))
            result = true;
        else result = false;
        return result;
    }

    /// <summary>
    /// With a dynamic label, the name comes from the source field when one is set. Without a
    /// source, or without a dynamic label, the field's own name is used.
    /// </summary>
    protected internal override string GetNom()
    {
        string result = default;
        if (!FIsLibelleDynamique)
            result = base.GetNom();
        else if (mrChampSource != null)
            result = mrChampSource.Nom;
        else result = base.GetNom();
        return result;
    }

    protected internal string GetLibelle()
    {
        string result = default;
        // An owner that is not a report is reported through mrShowMessageTest with its type name.
        // The label is still read with the owner's language, so the owner must be a TmrReport.
        if (!(Owner is TmrReport))
            mrCommun.Units.mrCommun.mrShowMessageTest(
                String.Concat("Interne : ", Owner.GetType().Name), false);
        result = base.GetLibelle(((TmrReport)Owner).mrLangue);
        return result;
    }

    protected internal override void SetTexteFormule(string Value)
    {
        if (FTexteFormule != Value)
            FTexteFormule = Value;
    }

    /// <summary>
    /// The base call stores the aggregation first, so that GenererTexteFormuleSymbole regenerates a
    /// symbol field's formula from the new aggregation.
    /// </summary>
    protected internal override void SetAgregation([In] TAgregationType Value)
    {
        base.SetAgregation(Value);
        if (FIsSymbole)
            GenererTexteFormuleSymbole();
    }

    protected internal override void SetNom([In] string Value)
    {
        ValueHolder Self = default;
        var I = default(int);
        // The new name goes into a holder that is passed by reference. FNom later takes
        // Self.Value, so whatever ReplaceChampBracketValue leaves there becomes the name.
        Self.Value = Value;
        if (FNom != Self.Value)
        {
            // Formulas are rewritten only when no field in the report's mrChampBIList already
            // carries the new name. When the name is already taken, references are left alone, but
            // FNom still changes below.
            if ((FList != null) && ((TmrReport)Owner).mrChampBIList.GetByNom(Self.Value, true, true) == null)
                for (I = 0; I <= FList.Count - 1; I++)
                    if (((TmrChampReport)FList[I]).IsCalcule(true))
                    {
                        ((TmrChampReport)FList[I]).TexteFormule =
                            ReplaceChampBracketValue(ref Self, this, ((TmrChampReport)FList[I]).TexteFormule);
                        if (((TmrChampReport)FList[I]).mrAssistantTransfo != null)
                        {
                            int loop0 = default, to0 = default;
                            for (loop0 = 0, to0 = ((TmrChampReport)FList[I]).mrAssistantTransfo.mrSiAlorsList.Count - 1;
                                 loop0 <= to0;
                                 loop0++)
                            {
                                ((TmrChampReport)FList[I]).mrAssistantTransfo.mrSiAlorsList[loop0].Si =
                                    ReplaceChampBracketValue(ref Self, this,
                                        ((TmrChampReport)FList[I]).mrAssistantTransfo.mrSiAlorsList[loop0].Si);
                                ((TmrChampReport)FList[I]).mrAssistantTransfo.mrSiAlorsList[loop0].Alors =
                                    ReplaceChampBracketValue(ref Self, this,
                                        ((TmrChampReport)FList[I]).mrAssistantTransfo.mrSiAlorsList[loop0].Alors);
                            }

                            ((TmrChampReport)FList[I]).mrAssistantTransfo.Sinon =
                                ReplaceChampBracketValue(ref Self, this, ((TmrChampReport)FList[I]).mrAssistantTransfo.Sinon);
                        }
                    }

            // FNom is assigned only after all rewrites, so the rewriting calls run while the field
            // still carries its old name.
            FNom = Self.Value;
        }
    }

    /// <summary>
    /// These setters only store the reference. Clone uses them to attach alerts and symbols that
    /// were cloned for the new field.
    /// </summary>
    protected internal void SetAlerte1([In] TmrAlerte aAlerte)
    {
        FAlerte1 = aAlerte;
    }

    protected internal void SetAlerte2([In] TmrAlerte aAlerte)
    {
        FAlerte2 = aAlerte;
    }

    protected internal void SetAlerte3([In] TmrAlerte aAlerte)
    {
        FAlerte3 = aAlerte;
    }

    protected internal void SetLibelle([In] string Value)
    {
        // When languages are not active in the project, or the report has no current language,
        // setting the label renames the field through SetNom, including its formula rewrite.
        // Otherwise the label is stored as a translation under the language Id and the name is
        // unchanged.
        if ((!((TmrProjet)GetProjet()).IsLangueActif) || (((TmrReport)Owner).mrLangue == null))
            SetNom(Value);
        else FmrTraductionList.set_Values(((TmrReport)Owner).mrLangue.Id, Value);
    }

    protected internal override void SetMasque([In] TmrMasque Value)
    {
        base.SetMasque(Value);
        // The cell format gets its own clone of the mask instead of sharing the assigned instance.
        FmrFormatCellule.mrMasque = Value.Clone();
    }

    protected internal void SetSymbole1([In] TmrAlerte aSymbole)
    {
        FSymbole1 = aSymbole;
    }

    protected internal void SetSymbole2([In] TmrAlerte aSymbole)
    {
        FSymbole2 = aSymbole;
    }

    protected internal string GetCouleurSeuilHTML()
    {
        string result = default;
        // Converts the stored colour to HTML notation through CouleurToHTML; GetCouleurCourbeHTML
        // does the same for the curve colour.
        result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurSeuil);
        return result;
    }

    protected internal string GetCouleurCourbeHTML()
    {
        string result = default;
        result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurCourbe);
        return result;
    }

    public TmrChampReport(Component aOwner)
        : base(aOwner)
    {
        InitialiserChampReport();
    }

    /// <summary>
    /// The defaults of every report field, whichever constructor builds it (Delphi's constructors
    /// all ran through Create(aOwner)).
    /// </summary>
    private void InitialiserChampReport()
    {
        TAgregationType I;
        // The array has 7 slots, but the loop and the accessors touch only aSomme through
        // aSommeCarre, each offset by one.
        FSousTotalArray = new bool[7];
        for (I = TAgregationType.aSomme; I <= TAgregationType.aSommeCarre; I++)
            FSousTotalArray[((int)I) - 1] = false;
        FIsChecked = true;
        FIsSymbole = false;
        FmrChampSymbole = null;
        FSymbole = TSymbole.sSmiley;
        FFonction = TFonctionType.fLigne;
        FValeurFixerTriee = null;
        FValeurFixerIndex = null;
        FIndicateurTri = null;
        FCoefficient = mrConstante.Units.mrConstante.cDefautCoeff;
        FPositionSousTotal = TPositionTotalType.ptPied;
        FTypeRupture = TRuptureType.rLigne;
        FIsCalculTotalBD = mrConstante.Units.mrConstante.cDefautIsCalculTotalBD;
        FIsAfficherRupture = mrConstante.Units.mrConstante.cDefautIsAfficherRupture;
        FIsCacherElement1 = mrConstante.Units.mrConstante.cDefautIsCacherElement1;
        FIsLibelleDynamique = mrConstante.Units.mrConstante.cDefautIsLibelleDynamique;
        FmrDimensionDuplicanteList = null;
        FHasDuplicata = false;
        FIsAlerte2007 = mrConstante.Units.mrConstante.cDefautIsAlerte2007;
        FAlerte2007 = mrConstante.Units.mrConstante.cDefautAlerte2007;
        FAlerte2007_Detail1 = "";
        FAlerte2007_Detail2 = "";
        FAlerte2007_Format = 0;
        FIsAlerte2007InclureTotal = mrConstante.Units.mrConstante.cDefautIsInclureTotalNouveauChamp;
        FIsDrillUpDown = mrConstante.Units.mrConstante.cDefautIsDrillUpDown;
        FHasZoneListing = mrConstante.Units.mrConstante.cDefautHasZoneListing;
        FIsAjouterSlicer = mrConstante.Units.mrConstante.cDefautIsAjouterSlicer;
        FIsPodium = mrConstante.Units.mrConstante.cDefautIsPodium;
        // The podium defaults to the upward direction, with no value, not all values, and the
        // localized "other" label.
        FPodium.Sens = TSensType.sHaut;
        FPodium.PodiumType = mrConstante.Units.mrConstante.cDefautPodiumType;
        FPodium.Valeur = "";
        FPodium.IsAllValues = false;
        FPodium.IsAutre = mrConstante.Units.mrConstante.cDefautPodiumIsAutre;
        FPodium.LibelleAutre = mrResourceString.Units.mrResourceString.rs_LibelleAutre;
        FIsDansLeGraphe = mrConstante.Units.mrConstante.cDefautIsDansLeGraphe;
        // The three alerts are built with false and the two symbols with true as the second
        // TmrAlerte argument. All five are owned by this field and released in Liberer.
        FAlerte1 = new TmrAlerte(this, false);
        FAlerte2 = new TmrAlerte(this, false);
        FAlerte3 = new TmrAlerte(this, false);
        FIsAlerteInclureTotal = mrConstante.Units.mrConstante.cDefautIsInclureTotalNouveauChamp;
        FSymbole1 = new TmrAlerte(this, true);
        FSymbole2 = new TmrAlerte(this, true);
        FmrFormatCellule = new TmrFormatCellule();
        FIsFormatInclureTotal = mrConstante.Units.mrConstante.cDefautIsFormatInclureTotal;
        FValeurZoneList = null;
        FIsFixerSurZone = mrConstante.Units.mrConstante.cDefautIsFixerSurZone;
        FFixerSurZoneNom = "";
        FIsMasqued = false;
        FCouleurSeuil = mrConstante.Units.mrConstante.cDefautCouleurSeuil;
        FIsCourbe = mrConstante.Units.mrConstante.cDefautIsCourbe;
        FIsAxeSecondaire = mrConstante.Units.mrConstante.cDefautIsAxeSecondaire;
        FCouleurCourbe = mrConstante.Units.mrConstante.cDefautCouleurCourbe;
        FUniqueID = "";
        FLargeur = mrConstante.Units.mrConstante.cDefautLargeurChamp;
        FHauteur = mrConstante.Units.mrConstante.cDefautHauteurChamp;
    }

    public TmrChampReport(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
        : base(aOwner, aList, aChampBI)
    {
        // Defaults are set first, so every assignment below overrides them with values from the
        // source field.
        InitialiserChampReport();
        mrChampSource = aChampBI;
        // The field type is taken from the source's TypeChampRetour only when the source is itself
        // a report field.
        if (aChampBI is TmrChampReport)
            FTypeChamp = ((TmrChampReport)aChampBI).TypeChampRetour;
        FmrTraductionList.CommaText = aChampBI.mrTraductionList.CommaText;
        FTri = TTriType.tCroissant;
        // GetNom runs after mrChampSource is set. If the default enables dynamic labels, the
        // slicer name is therefore built from the source's name.
        FNomSlicer = String.Concat(mrConstante.Units.mrConstante.cDefautNomSlicer, GetNom());
        // A source whose Fixer lies from tCroissantFixerValeur to tFixerValeur passes on its fixed
        // sort, its fixed values and its show-empty flag. Any other source leaves the sort
        // ascending.
        if ((((int)aChampBI.Fixer) >= ((int)TTriType.tCroissantFixerValeur)) &&
            (((int)aChampBI.Fixer) <= ((int)TTriType.tFixerValeur)))
        {
            FTri = aChampBI.Fixer;
            FValeurFixer.CommaText = aChampBI.ValeurFixer.CommaText;
            FIsAfficherElementSansValeur = aChampBI.IsAfficherElementSansValeur;
        }

        AgregationFormule = aChampBI.AgregationFormule;
    }

    public override TmrComponent Clone(Component aNouvelOwner, string aNom)
    {
        TmrComponent result = default;
        TAgregationType I;
        var Self = (TmrChampReport)base.Clone(aNouvelOwner, aNom);
        result = Self;
        // A calculated clone gets a new SQL name from this field's owner report based on the
        // function, even when aNouvelOwner is a different component. A non-calculated clone keeps
        // the same NomSQL.
        if (Self.IsCalcule(true))
            Self.NomSQL = ((TmrReport)Owner).NouveauNomSQL(FFonction);
        else Self.NomSQL = FNomSQL;
        Self.IsChecked = FIsChecked;
        Self.Fonction = FFonction;
        Self.TypeRupture = FTypeRupture;
        for (I = TAgregationType.aSomme; I <= TAgregationType.aSommeCarre; I++)
            Self[I] = FSousTotalArray[((int)I) - 1];
        Self.IndicateurTri = FIndicateurTri;
        Self.IsPodium = FIsPodium;
        Self.Podium = FPodium;
        Self.PositionSousTotal = FPositionSousTotal;
        Self.IsInsererLigne = FIsInsererLigne;
        Self.IsInsererSautPage = FIsInsererSautPage;
        Self.Pourcentage = FPourcentage;
        Self.Cumul = FCumul;
        Self.DifferenceVariation = FDifferenceVariation;
        Self.IsCacherElement1 = FIsCacherElement1;
        Self.Coefficient = FCoefficient;
        Self.IsAfficherElementSansValeur = FIsAfficherElementSansValeur;
        // The cell format, alerts, symbols and transformation assistant are cloned, with the
        // alerts and symbols attached to the new field. IndicateurTri, Podium and mrChampSymbole
        // are assigned directly from this field.
        Self.mrFormatCellule = FmrFormatCellule.Clone();
        Self.IsFormatInclureTotal = FIsFormatInclureTotal;
        Self.SetAlerte1(FAlerte1.Clone(Self));
        Self.SetAlerte2(FAlerte2.Clone(Self));
        Self.SetAlerte3(FAlerte3.Clone(Self));
        Self.IsAlerteInclureTotal = FIsAlerteInclureTotal;
        Self.IsAlerte2007 = FIsAlerte2007;
        Self.Alerte2007 = FAlerte2007;
        Self.Alerte2007_Detail1 = FAlerte2007_Detail1;
        Self.Alerte2007_Detail2 = FAlerte2007_Detail2;
        Self.Alerte2007_Format = Alerte2007_Format;
        Self.IsAlerte2007InclureTotal = FIsAlerte2007InclureTotal;
        Self.AgregationFormule = FAgregationFormule;
        Self.mrAssistantTransfo = FmrAssistantTransfo?.Clone();
        Self.IsSymbole = FIsSymbole;
        Self.mrChampSymbole = FmrChampSymbole;
        Self.FNomChampSymbole = FNomChampSymbole;
        Self.Symbole = FSymbole;
        Self.SetSymbole1(FSymbole1.Clone(Self));
        Self.SetSymbole2(FSymbole2.Clone(Self));
        Self.IsFixerSurZone = FIsFixerSurZone;
        Self.FixerSurZoneNom = FFixerSurZoneNom;
        Self.IsCalculTotalBD = FIsCalculTotalBD;
        Self.IsAfficherRupture = FIsAfficherRupture;
        Self.FIsUsedTriSurIndicateur = FIsUsedTriSurIndicateur;
        Self.IsLibelleDynamique = FIsLibelleDynamique;
        Self.FIsAjouterSlicer = FIsAjouterSlicer;
        return result;
    }

    public override void Liberer()
    {
        // Releases every object the field owns. The optional lists and the assistant are freed
        // only if they were created, and the base release runs last.
        FmrFormatCellule.Liberer();
        FAlerte1.Liberer();
        FAlerte2.Liberer();
        FAlerte3.Liberer();
        FSymbole1.Liberer();
        FSymbole2.Liberer();
        if (FmrDimensionDuplicanteList != null)
            FmrDimensionDuplicanteList.Free();
        if (FValeurFixerTriee != null)
            FValeurFixerTriee.Free();
        if (FValeurFixerIndex != null)
            FValeurFixerIndex.Free();
        if (FValeurZoneList != null)
            FValeurZoneList.Free();
        if (FmrAssistantTransfo != null)
            FmrAssistantTransfo.Liberer();
        base.Liberer();
    }

    public override void Supprimer(bool aIsOuvrirFichierUtilisateur)
    {
        var I = default(int);
        var mrReport = default(TmrReport);
        // Without an owner, only the symbol references below are cleared before the base deletion.
        if (Owner != null)
        {
            // Filters from WHERE and HAVING that involve this field are collected into one list
            // and deleted together.
            var mrFiltreList = new TmrFiltreList();
            ((TmrReport)Owner).mrFiltreWhere.GetmrFiltreSurChampList(mrFiltreList, this, false);
            ((TmrReport)Owner).mrFiltreHaving.GetmrFiltreSurChampList(mrFiltreList, this, false);
            mrFiltreList.Supprimer();
            // A break field is also taken out of the report's sorted break list.
            if (FFonction == TFonctionType.fRupture)
                ((TmrReport)Owner).mrChampRuptureTrieeList.Remove(this);
            if (((TmrReport)Owner).IsSousReport)
            {
                mrReport = ((TmrReport)Owner).mrReportFinal;
                // Virtual links that use this field on either side are removed from the final
                // report. The loop walks backwards so that Delete does not shift entries that are
                // still to be checked.
                for (I = mrReport.mrLienVirtuelList.Count - 1; I >= 0; I--)
                    if ((Object.Equals(mrReport.mrLienVirtuelList[I].mrChamp1, this)) ||
                        (Object.Equals(mrReport.mrLienVirtuelList[I].mrChamp2, this)))
                    {
                        mrReport.mrLienVirtuelList[I].Supprimer();
                        mrReport.mrLienVirtuelList.Delete(I);
                    }

                mrFiltreList = new TmrFiltreList();
                mrReport.mrFiltreWhere.GetmrFiltreSurChampList(mrFiltreList, this, false);
                mrReport.mrFiltreHaving.GetmrFiltreSurChampList(mrFiltreList, this, false);
                mrFiltreList.Supprimer();
                // Every field in the final report's row, column, indicator, listing, cell and
                // break lists whose source is this field is deleted. Each loop walks backwards,
                // which keeps the remaining indices valid if deleting removes the entry.
                for (I = mrReport.mrChampLigneList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampLigneList[I].mrChampSource, this))
                        mrReport.mrChampLigneList[I].Supprimer(aIsOuvrirFichierUtilisateur);
                for (I = mrReport.mrChampColonneList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampColonneList[I].mrChampSource, this))
                        mrReport.mrChampColonneList[I].Supprimer(aIsOuvrirFichierUtilisateur);
                for (I = mrReport.mrChampIndicateurList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampIndicateurList[I].mrChampSource, this))
                    {
                        TmrChampReportList mrChampReportList;
                        mrChampReportList = new TmrChampReportList();
                        // Fields that sort by the indicator have their IndicateurTri cleared
                        // before the indicator itself is deleted.
                        mrReport.ChampReportAyantIndicateurDansClassementList(mrChampReportList,
                            mrReport.mrChampIndicateurList[I]);
                        var loop1 = default(int);
                        var to1 = mrChampReportList.Count - 1;
                        // The loop runs from 0 to Count-1 and is skipped entirely when no field
                        // sorts by this indicator.
                        if (loop1 <= to1)
                            do
                            {
                                mrChampReportList[loop1].IndicateurTri = null;
                                loop1++;
                            } while (loop1 != to1 + 1);

                        mrChampReportList.Free();
                        mrReport.mrChampIndicateurList[I].Supprimer(aIsOuvrirFichierUtilisateur);
                    }

                for (I = mrReport.mrChampListingList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampListingList[I].mrChampSource, this))
                        mrReport.mrChampListingList[I].Supprimer(aIsOuvrirFichierUtilisateur);
                for (I = mrReport.mrChampCelluleList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampCelluleList[I].mrChampSource, this))
                        mrReport.mrChampCelluleList[I].Supprimer(aIsOuvrirFichierUtilisateur);
                for (I = mrReport.mrChampRuptureList.Count - 1; I >= 0; I--)
                    if (Object.Equals(mrReport.mrChampRuptureList[I].mrChampSource, this))
                        mrReport.mrChampRuptureList[I].Supprimer(aIsOuvrirFichierUtilisateur);
            }
        }

        // Fields in the same list that use this field as their symbol field lose that reference.
        // The base deletion runs last.
        if (FList != null)
            for (I = 0; I <= FList.Count - 1; I++)
                if (Object.Equals(((TmrChampReport)FList[I]).mrChampSymbole, this))
                    ((TmrChampReport)FList[I]).mrChampSymbole = null;
        base.Supprimer(aIsOuvrirFichierUtilisateur);
    }

    public override bool GetValeurBooleen(TmrNoLigne aNoLigne)
    {
        bool result = default;
        // A null line number reads the field's stored text instead of a data row; the text is
        // parsed with StrToBool and falls back to false.
        if (aNoLigne != null)
            result = base.GetValeurBooleen(aNoLigne);
        else result = SysUtils.StrToBool(FValueTexte, false);
        return result;
    }

    public override TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
    {
        TDateTime result = default;
        if (aNoLigne != null)
            result = base.GetValeurDateTime(aNoLigne);
        else result = SysUtils.StrToDateTime(FValueTexte);
        return result;
    }

    public override double GetValeurNumerique(TmrNoLigne aNoLigne)
    {
        double result = default;
        if (aNoLigne != null)
            result = base.GetValeurNumerique(aNoLigne);
        else result = SysUtils.StrToFloat(FValueTexte);
        return result;
    }

    public override string GetValeurTexte(TmrNoLigne aNoLigne)
    {
        string result = default;
        if (aNoLigne != null)
            result = base.GetValeurTexte(aNoLigne);
        else result = FValueTexte;
        return result;
    }

    public override bool GetIsNull(TmrNoLigne aNoLigne)
    {
        bool result = default;
        if (aNoLigne != null)
            result = base.GetIsNull(aNoLigne);
        else result = String.Equals(FValueTexte, "");
        return result;
    }

    // -------------------------------------------------------------
    //                       ClassConvertirRuptureToTexte
    // -------------------------------------------------------------
    public static string ClassConvertirRuptureToTexte(TmrChampReport.AggregateInfo Self, TRuptureType aRupture)
    {
        // Only the line, column and sheet break types have a text. Any other value returns null,
        // and the Self argument is not used.
        string result = default;
        switch (aRupture)
        {
            case TRuptureType.rLigne:
                result = mrResourceString.Units.mrResourceString.rs_Ligne;
                break;
            case TRuptureType.rColonne:
                result = mrResourceString.Units.mrResourceString.rs_Colonne;
                break;
            case TRuptureType.rFeuille:
                result = mrResourceString.Units.mrResourceString.rs_Feuille;
                break;
        }

        return result;
    }

    // -------------------------------------------------------------
    //                        ClassConvertirFormule
    //
    // Remplace les [] par la position du champ (genre @A1)
    // -------------------------------------------------------------
    public static string ClassConvertirFormule(TmrChampReport.AggregateInfo Self, TmrChampReport aChamp, string aFormule,
        bool aIsDestLibelle)
    {
        // Self2 carries the destination-label flag, the field and its owning report to
        // BuildChampReference.
        LabelBracketState Self2 = default;
        var Position = default(int);
        var Taille = default(int);
        Self2.aIsDestLibelle = aIsDestLibelle;
        Self2.aChamp = aChamp;
        var Result = aFormule;
        Self2.Report = (TmrReport)Self2.aChamp.Owner;
        // Only calculated fields are rewritten; any other field gets the formula back unchanged.
        if (Self2.aChamp.IsCalcule(false))
        {
            Position = mrCommun.Units.mrCommun.PositionCaractere(Result, '[', 1, 0, 1);
            if (Position != -1)
                do
                {
                    // In a spreadsheet calculation, a '[' right after R or C (any case), as in
                    // "R[-1]C", is not a field reference. The first '[' and the first ']' are
                    // swapped for placeholder tokens so the next search moves past them.
                    if ((Self2.aChamp.CalculType == TCalculType.cTableur) && (Position > 1) &&
                        ((Result[Position - 1 - 1] == 'R') ||
                         (Result[Position - 1 - 1] == 'C') ||
                         (Result[Position - 1 - 1] == 'r') ||
                         (Result[Position - 1 - 1] == 'c')))
                    {
                        Result = SysUtils.StringReplace(Result, "[", FormuleBracketTokens.cCrochetOuvrant,
                            cRemplacerPremier);
                        Result = SysUtils.StringReplace(Result, "]", FormuleBracketTokens.cCrochetFermant,
                            cRemplacerPremier);
                        Position = mrCommun.Units.mrCommun.PositionCaractere(Result, '[', 1, 0, 1);
                        continue;
                    }

                    // Size is the text between the first '[' and the first ']'; the whole
                    // bracketed part, brackets included, is replaced case-insensitively. A '['
                    // that no ']' closes is left as it is.
                    Taille = mrCommun.Units.mrCommun.PositionCaractere(Result, ']', 1, 0, 1) - Position - 1;
                    if (Taille < 0) break;
                    // Example: in "[Prix]*2", Position is 1 and the first ']' is at 6, so Taille
                    // is 4. "[Prix]" is replaced by the reference that BuildChampReference builds
                    // from "Prix".
                    Result = SysUtils.StringReplace(Result, StrUtils.MidStr(Result, Position, Taille + 2),
                        BuildChampReference(ref Self2, StrUtils.MidStr(Result, Position + 1, Taille)),
                        cIgnorerCasse);
                    Position = mrCommun.Units.mrCommun.PositionCaractere(Result, '[', 1, 0, 1);
                } while (Position != -1);

            // The R/C brackets that were set aside during the loop are restored.
            Result = SysUtils.StringReplace(Result, FormuleBracketTokens.cCrochetOuvrant, "[", cRemplacerTout);
            Result = SysUtils.StringReplace(Result, FormuleBracketTokens.cCrochetFermant, "]", cRemplacerTout);
        }

        return Result;
    }

    // -------------------------------------------------------------
    //                     ClassIsFormulePossedeName
    // -------------------------------------------------------------
    public static bool ClassIsFormulePossedeName(TmrChampReport.AggregateInfo Self, string aTexte)
    {
        bool result = default;
        // Pos returns 0 when "{name" is absent. The text is lowercased first, so "{NAME" also
        // counts.
        result = (Borland.Delphi.Units.System.Pos("{name", SysUtils.LowerCase(aTexte)) != 0);
        return result;
    }

    // -------------------------------------------------------------
    //                   ClassIsFormulePossedeVariable
    // -------------------------------------------------------------
    public static bool ClassIsFormulePossedeVariable(TmrChampReport.AggregateInfo Self, string aTexte)
    {
        bool result = default;
        // The test is case-insensitive in the same way, here for "{value".
        result = (Borland.Delphi.Units.System.Pos("{value", SysUtils.LowerCase(aTexte)) != 0);
        return result;
    }
}
