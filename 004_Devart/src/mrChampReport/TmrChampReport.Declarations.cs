/*
 * Holds the settings of one report field and turns its formula references into SQL or spreadsheet
 * text. The class extends TmrChampBI with display flags, alert and symbol settings, subtotal
 * flags, chart options and links to related fields. Most properties read and write a backing field
 * directly, while a few go through Get or Set methods. Every owner-taking constructor runs its
 * base constructor and then InitialiserChampReport. The static helpers build formulas:
 * ResolveChampFormule finds a named field and returns SQL with an aggregation, a bracketed
 * sub-formula, or a relative cell reference from BuildRcReference, and the condition helpers emit
 * CASE or nested If() pieces.
 */
namespace mrChampReport {

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;

[Borland.Delphi.TUnitNameAttribute("mrChampReport")] public partial class TmrChampReport : mrChampBI.TmrChampBI {
// The fields of the class (the Delphi interface section, which the conversion left out),
// declared from their uses.
protected internal global::mrFormatCellule.TmrAlerte FAlerte1;
protected internal global::mrConstante.TAlerte2007Type FAlerte2007;
protected internal string FAlerte2007_Detail1;
protected internal string FAlerte2007_Detail2;
protected internal int FAlerte2007_Format;
protected internal global::mrFormatCellule.TmrAlerte FAlerte2;
protected internal global::mrFormatCellule.TmrAlerte FAlerte3;
protected internal string FCoefficient;
protected internal global::Borland.Vcl.TColor FCouleurCourbe;
protected internal global::Borland.Vcl.TColor FCouleurSeuil;
protected internal global::mrChampReport.TOperationIndicateur FCumul;
protected internal global::mrChampReport.TOperationIndicateur FDifferenceVariation;
protected internal string FFixerSurZoneNom;
protected internal global::mrConstante.TFonctionType FFonction;
protected internal bool FHasDuplicata;
protected internal bool FHasZoneListing;
protected internal int FHauteur;
/// <summary>
/// Points at another report field of the same type. The setter stores whatever it is given, with no
/// check that it sits in the same list.
/// </summary>
protected internal global::mrChampReport.TmrChampReport FIndicateurTri;
protected internal bool FIsAfficherRupture;
protected internal bool FIsAfficherZero;
protected internal bool FIsAjouterSlicer;
protected internal bool FIsAlerte2007;
protected internal bool FIsAlerte2007InclureTotal;
protected internal bool FIsAlerteInclureTotal;
protected internal bool FIsAxeSecondaire;
protected internal bool FIsCacherElement1;
protected internal bool FIsCourbe;
protected internal bool FIsDansLeGraphe;
protected internal bool FIsDrillUpDown;
protected internal bool FIsFixerSurZone;
protected internal bool FIsFormatInclureTotal;
protected internal bool FIsInsererLigne;
protected internal bool FIsInsererSautPage;
protected internal bool FIsLibelleDynamique;
protected internal bool FIsMasqued;
protected internal bool FIsPodium;
protected internal bool FIsSymbole;
protected internal bool FIsUsedTriSurIndicateur;
protected internal bool FIsVisible;
protected internal int FLargeur;
protected internal string FNomChampSymbole;
protected internal string FNomSQL;
/// <summary>The SQL name: the one given to the copy (a calculated field gets a new one from its report), else the field's own.</summary>
public new string NomSQL { get { return string.IsNullOrEmpty(FNomSQL) ? base.NomSQL : FNomSQL; } set { FNomSQL = value; } }
protected internal string FNomSlicer;
protected internal string FNomZoneListing;
protected internal global::mrChampReport.TPodium FPodium;
protected internal global::mrConstante.TPositionTotalType FPositionSousTotal;
protected internal global::mrChampReport.TOperationIndicateur FPourcentage;
/// <summary>
/// The parameterless constructor allocates seven entries, all false. The indexer below reads and
/// writes them only through GetSousTotal and SetSousTotal.
/// </summary>
protected internal bool[] FSousTotalArray;
protected internal global::mrFormatCellule.TmrAlerte FSymbole1;
protected internal global::mrFormatCellule.TmrAlerte FSymbole2;
protected internal global::mrConstante.TSymbole FSymbole;
protected internal global::mrConstante.TRuptureType FTypeRupture;
protected internal string FUniqueID;
/// <summary>
/// Exposed read-only through ValeurFixerIndex. Callers can change the list's contents but cannot
/// swap the list itself.
/// </summary>
protected internal global::Borland.Vcl.TStringList FValeurFixerIndex;
protected internal global::Borland.Vcl.TStringList FValeurFixerTriee;
protected internal global::Borland.Vcl.TStringList FValeurZoneList;
protected internal global::mrAssistantTransfo.TmrAssistantTransfo FmrAssistantTransfo;
protected internal global::mrChampBI.TmrChampBI FmrChampSymbole;
/// <summary>
/// Settable through mrDimensionDuplicanteList, which replaces the reference and leaves the previous
/// list untouched.
/// </summary>
protected internal global::mrChampReport.TmrChampReportList FmrDimensionDuplicanteList;
protected internal global::mrFormatCellule.TmrFormatCellule FmrFormatCellule;

/// <summary>
/// The indexer is published under the name SousTotalArray and hidden from property browsers. Any
/// range or default handling is done by GetSousTotal and SetSousTotal, not here.
/// </summary>
[IndexerName("SousTotalArray"), BrowsableAttribute(false)]
public bool this[mrConstante.TAgregationType  aAgregation] {
  get {
    bool Result =  GetSousTotal(aAgregation);
    return Result;
  }

  set {
    SetSousTotal(aAgregation,value);
  }
}


/// <summary>
/// This get/set pair, marked SpecialName, forms an integer-indexed ZoneDsFormule accessor. Both
/// halves pass the index straight through, so index checking is up to GetZoneDsFormule and
/// SetZoneDsFormule.
/// </summary>
[SpecialName]public string get_ZoneDsFormule(  int aIndex ) {
    string Result =  GetZoneDsFormule(aIndex);
    return Result;
}

[SpecialName]public void set_ZoneDsFormule(  int aIndex , [In] string Value ) {
    SetZoneDsFormule(aIndex,Value);
}



/// <summary>
/// Browsable(true) lets component property editors list this property and the ones that follow.
/// Libelle reads and writes only through GetLibelle and SetLibelle.
/// </summary>
[BrowsableAttribute(true)]public string  Libelle {
  get {
    string Result =  GetLibelle();
    return Result;
  }

  set {
    SetLibelle(value);
  }
}
/// <summary>
/// The read goes through GetIsChecked, but the write stores FIsChecked directly. A value that was
/// set is therefore not necessarily the value read back.
/// </summary>
[BrowsableAttribute(true)]public bool  IsChecked {
  get {
    bool Result =  GetIsChecked();
    return Result;
  }

  set {
    this.FIsChecked = value;
  }
}
/// <summary>
/// This property is read-only. Its value comes from GetIsCheckedVisible rather than from a stored
/// field.
/// </summary>
[BrowsableAttribute(true)]
public bool IsCheckedVisible {
  get {
    bool Result =  GetIsCheckedVisible();
    return Result;
  }
}
[BrowsableAttribute(true)]public bool  IsInsererLigne {
  get {
    bool Result =  this.FIsInsererLigne;
    return Result;
  }

  set {
    this.FIsInsererLigne = value;
  }
}
[BrowsableAttribute(true)]public bool  IsInsererSautPage {
  get {
    bool Result =  this.FIsInsererSautPage;
    return Result;
  }

  set {
    this.FIsInsererSautPage = value;
  }
}
/// <summary>
/// This is a read-only, derived value with no backing field of its own. The alert fields are
/// changed through Alerte1 to Alerte3 and IsAlerte2007 instead.
/// </summary>
[BrowsableAttribute(true)]
public bool IsAlerteActive {
  get {
    bool Result =  GetIsAlerteActive();
    return Result;
  }
}
/// <summary>
/// This property is read-only and computed by GetIsAfficherCoeff.
/// </summary>
[BrowsableAttribute(true)]
public bool IsAfficherCoeff {
  get {
    bool Result =  GetIsAfficherCoeff();
    return Result;
  }
}
[BrowsableAttribute(true)]public bool  IsSymbole {
  get {
    bool Result =  this.FIsSymbole;
    return Result;
  }

  set {
    this.FIsSymbole = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAfficherRupture {
  get {
    bool Result =  this.FIsAfficherRupture;
    return Result;
  }

  set {
    this.FIsAfficherRupture = value;
  }
}
[BrowsableAttribute(true)]public bool  IsLibelleDynamique {
  get {
    bool Result =  this.FIsLibelleDynamique;
    return Result;
  }

  set {
    this.FIsLibelleDynamique = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAfficherZero {
  get {
    bool Result =  this.FIsAfficherZero;
    return Result;
  }

  set {
    this.FIsAfficherZero = value;
  }
}
/// <summary>
/// Holds a reference to a field, alongside NomChampSymbole as a name. The two are stored
/// independently, and neither setter updates the other.
/// </summary>
[BrowsableAttribute(true)]public mrChampBI.TmrChampBI  mrChampSymbole {
  get {
    mrChampBI.TmrChampBI Result =  this.FmrChampSymbole;
    return Result;
  }

  set {
    this.FmrChampSymbole = value;
  }
}
[BrowsableAttribute(true)]public string  NomChampSymbole {
  get {
    string Result =  this.FNomChampSymbole;
    return Result;
  }

  set {
    this.FNomChampSymbole = value;
  }
}
[BrowsableAttribute(true)]public mrConstante.TSymbole  Symbole {
  get {
    mrConstante.TSymbole Result =  this.FSymbole;
    return Result;
  }

  set {
    this.FSymbole = value;
  }
}
/// <summary>
/// The count comes from GetCountSousTotal, not from the length of FSousTotalArray.
/// </summary>
[BrowsableAttribute(true)]
public int CountSousTotal {
  get {
    int Result =  GetCountSousTotal();
    return Result;
  }
}
[BrowsableAttribute(true)]public bool  IsFixerSurZone {
  get {
    bool Result =  this.FIsFixerSurZone;
    return Result;
  }

  set {
    this.FIsFixerSurZone = value;
  }
}
[BrowsableAttribute(true)]public string  FixerSurZoneNom {
  get {
    string Result =  this.FFixerSurZoneNom;
    return Result;
  }

  set {
    this.FFixerSurZoneNom = value;
  }
}
/// <summary>
/// The three alert objects are exposed without setters. Callers configure them by changing the
/// returned object in place.
/// </summary>
[BrowsableAttribute(true)]
public mrFormatCellule.TmrAlerte Alerte1 {
  get {
    mrFormatCellule.TmrAlerte Result =  this.FAlerte1;
    return Result;
  }
}
[BrowsableAttribute(true)]
public mrFormatCellule.TmrAlerte Alerte2 {
  get {
    mrFormatCellule.TmrAlerte Result =  this.FAlerte2;
    return Result;
  }
}
[BrowsableAttribute(true)]
public mrFormatCellule.TmrAlerte Alerte3 {
  get {
    mrFormatCellule.TmrAlerte Result =  this.FAlerte3;
    return Result;
  }
}
[BrowsableAttribute(true)]public bool  IsAlerteInclureTotal {
  get {
    bool Result =  this.FIsAlerteInclureTotal;
    return Result;
  }

  set {
    this.FIsAlerteInclureTotal = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAlerte2007 {
  get {
    bool Result =  this.FIsAlerte2007;
    return Result;
  }

  set {
    this.FIsAlerte2007 = value;
  }
}
[BrowsableAttribute(true)]public mrConstante.TAlerte2007Type  Alerte2007 {
  get {
    mrConstante.TAlerte2007Type Result =  this.FAlerte2007;
    return Result;
  }

  set {
    this.FAlerte2007 = value;
  }
}
[BrowsableAttribute(true)]public string  Alerte2007_Detail1 {
  get {
    string Result =  this.FAlerte2007_Detail1;
    return Result;
  }

  set {
    this.FAlerte2007_Detail1 = value;
  }
}
[BrowsableAttribute(true)]public string  Alerte2007_Detail2 {
  get {
    string Result =  this.FAlerte2007_Detail2;
    return Result;
  }

  set {
    this.FAlerte2007_Detail2 = value;
  }
}
[BrowsableAttribute(true)]public int  Alerte2007_Format {
  get {
    int Result =  this.FAlerte2007_Format;
    return Result;
  }

  set {
    this.FAlerte2007_Format = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAlerte2007InclureTotal {
  get {
    bool Result =  this.FIsAlerte2007InclureTotal;
    return Result;
  }

  set {
    this.FIsAlerte2007InclureTotal = value;
  }
}
/// <summary>
/// As with the alerts, the symbol objects can only be changed in place through the returned
/// reference.
/// </summary>
[BrowsableAttribute(true)]
public mrFormatCellule.TmrAlerte Symbole1 {
  get {
    mrFormatCellule.TmrAlerte Result =  this.FSymbole1;
    return Result;
  }
}
[BrowsableAttribute(true)]
public mrFormatCellule.TmrAlerte Symbole2 {
  get {
    mrFormatCellule.TmrAlerte Result =  this.FSymbole2;
    return Result;
  }
}
[BrowsableAttribute(true)]public mrConstante.TFonctionType Fonction {
  get {
    mrConstante.TFonctionType Result =  this.FFonction;
    return Result;
  }

  set {
    this.FFonction = value;
  }
}
[BrowsableAttribute(true)]public mrConstante.TRuptureType  TypeRupture {
  get {
    mrConstante.TRuptureType Result =  this.FTypeRupture;
    return Result;
  }

  set {
    this.FTypeRupture = value;
  }
}
/// <summary>
/// This property is read-only, so the sorted list object stays the one this field holds.
/// </summary>
[BrowsableAttribute(true)]
public TStringList ValeurFixerTriee {
  get {
    TStringList Result =  this.FValeurFixerTriee;
    return Result;
  }
}
[BrowsableAttribute(true)]
public TStringList ValeurFixerIndex {
  get {
    TStringList Result =  this.FValeurFixerIndex;
    return Result;
  }
}
[BrowsableAttribute(true)]public mrConstante.TPositionTotalType  PositionSousTotal {
  get {
    mrConstante.TPositionTotalType Result =  this.FPositionSousTotal;
    return Result;
  }

  set {
    this.FPositionSousTotal = value;
  }
}
[BrowsableAttribute(true)]public bool  IsPodium {
  get {
    bool Result =  this.FIsPodium;
    return Result;
  }

  set {
    this.FIsPodium = value;
  }
}
[BrowsableAttribute(true)]public TPodium Podium {
  get {
    TPodium Result =  this.FPodium;
    return Result;
  }

  set {
    this.FPodium = value;
  }
}
[BrowsableAttribute(true)]public bool  IsDrillUpDown {
  get {
    bool Result =  this.FIsDrillUpDown;
    return Result;
  }

  set {
    this.FIsDrillUpDown = value;
  }
}
[BrowsableAttribute(true)]public bool  HasZoneListing {
  get {
    bool Result =  this.FHasZoneListing;
    return Result;
  }

  set {
    this.FHasZoneListing = value;
  }
}
[BrowsableAttribute(true)]public string  NomZoneListing {
  get {
    string Result =  this.FNomZoneListing;
    return Result;
  }

  set {
    this.FNomZoneListing = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAjouterSlicer {
  get {
    bool Result =  this.FIsAjouterSlicer;
    return Result;
  }

  set {
    this.FIsAjouterSlicer = value;
  }
}
[BrowsableAttribute(true)]public string  NomSlicer {
  get {
    string Result =  this.FNomSlicer;
    return Result;
  }

  set {
    this.FNomSlicer = value;
  }
}
[BrowsableAttribute(true)]public TmrChampReport IndicateurTri {
  get {
    TmrChampReport Result =  this.FIndicateurTri;
    return Result;
  }

  set {
    this.FIndicateurTri = value;
  }
}
[BrowsableAttribute(true)]public TOperationIndicateur Pourcentage {
  get {
    TOperationIndicateur Result =  this.FPourcentage;
    return Result;
  }

  set {
    this.FPourcentage = value;
  }
}
[BrowsableAttribute(true)]public TOperationIndicateur Cumul {
  get {
    TOperationIndicateur Result =  this.FCumul;
    return Result;
  }

  set {
    this.FCumul = value;
  }
}
[BrowsableAttribute(true)]public TOperationIndicateur  DifferenceVariation {
  get {
    TOperationIndicateur Result =  this.FDifferenceVariation;
    return Result;
  }

  set {
    this.FDifferenceVariation = value;
  }
}
/// <summary>
/// Like IsChecked, the read goes through GetIsCacherElement1 while the write stores the flag
/// directly.
/// </summary>
[BrowsableAttribute(true)]public bool  IsCacherElement1 {
  get {
    bool Result =  GetIsCacherElement1();
    return Result;
  }

  set {
    this.FIsCacherElement1 = value;
  }
}
/// <summary>
/// The read returns GetCoefficient, while the write stores the raw string in FCoefficient.
/// </summary>
[BrowsableAttribute(true)]public string  Coefficient {
  get {
    string Result =  GetCoefficient();
    return Result;
  }

  set {
    this.FCoefficient = value;
  }
}
/// <summary>
/// The setter replaces the list reference. The list previously held is neither freed nor copied
/// here.
/// </summary>
[BrowsableAttribute(true)]public TStringList ValeurZoneList {
  get {
    TStringList Result =  this.FValeurZoneList;
    return Result;
  }

  set {
    this.FValeurZoneList = value;
  }
}
[BrowsableAttribute(true)]public bool  IsDansLeGraphe {
  get {
    bool Result =  this.FIsDansLeGraphe;
    return Result;
  }

  set {
    this.FIsDansLeGraphe = value;
  }
}
[BrowsableAttribute(true)]public mrFormatCellule.TmrFormatCellule  mrFormatCellule {
  get {
    mrFormatCellule.TmrFormatCellule Result =  this.FmrFormatCellule;
    return Result;
  }

  set {
    this.FmrFormatCellule = value;
  }
}
[BrowsableAttribute(true)]public bool  IsFormatInclureTotal {
  get {
    bool Result =  this.FIsFormatInclureTotal;
    return Result;
  }

  set {
    this.FIsFormatInclureTotal = value;
  }
}
[BrowsableAttribute(true)]public mrAssistantTransfo.TmrAssistantTransfo  mrAssistantTransfo {
  get {
    mrAssistantTransfo.TmrAssistantTransfo Result =  this.FmrAssistantTransfo;
    return Result;
  }

  set {
    this.FmrAssistantTransfo = value;
  }
}
[BrowsableAttribute(true)]public bool  IsMasqued {
  get {
    bool Result =  this.FIsMasqued;
    return Result;
  }

  set {
    this.FIsMasqued = value;
  }
}
[BrowsableAttribute(true)]public bool  HasDuplicata {
  get {
    bool Result =  this.FHasDuplicata;
    return Result;
  }

  set {
    this.FHasDuplicata = value;
  }
}
/// <summary>
/// The setter swaps the list reference and does not copy the list's contents.
/// </summary>
[BrowsableAttribute(true)]public TmrChampReportList mrDimensionDuplicanteList {
  get {
    TmrChampReportList Result =  this.FmrDimensionDuplicanteList;
    return Result;
  }

  set {
    this.FmrDimensionDuplicanteList = value;
  }
}
[BrowsableAttribute(true)]public TColor  CouleurSeuil {
  get {
    TColor Result =  this.FCouleurSeuil;
    return Result;
  }

  set {
    this.FCouleurSeuil = value;
  }
}
/// <summary>
/// The HTML text is produced by GetCouleurSeuilHTML from the threshold colour. CouleurCourbeHTML
/// below does the same for the curve colour.
/// </summary>
[BrowsableAttribute(true)]
public string CouleurSeuilHTML {
  get {
    string Result =  GetCouleurSeuilHTML();
    return Result;
  }
}
[BrowsableAttribute(true)]public int  Largeur {
  get {
    int Result =  this.FLargeur;
    return Result;
  }

  set {
    this.FLargeur = value;
  }
}
[BrowsableAttribute(true)]public int  Hauteur {
  get {
    int Result =  this.FHauteur;
    return Result;
  }

  set {
    this.FHauteur = value;
  }
}
[BrowsableAttribute(true)]public bool  IsCourbe {
  get {
    bool Result =  this.FIsCourbe;
    return Result;
  }

  set {
    this.FIsCourbe = value;
  }
}
[BrowsableAttribute(true)]public bool  IsAxeSecondaire {
  get {
    bool Result =  this.FIsAxeSecondaire;
    return Result;
  }

  set {
    this.FIsAxeSecondaire = value;
  }
}
[BrowsableAttribute(true)]public TColor  CouleurCourbe {
  get {
    TColor Result =  this.FCouleurCourbe;
    return Result;
  }

  set {
    this.FCouleurCourbe = value;
  }
}
[BrowsableAttribute(true)]
public string CouleurCourbeHTML {
  get {
    string Result =  GetCouleurCourbeHTML();
    return Result;
  }
}
/// <summary>
/// Forces the static constructor of the mrChampReport unit class to run before this type is first
/// used. This way, unit-level initialisation is in place before any field is built.
/// </summary>
static TmrChampReport() {
  RuntimeHelpers.RunClassConstructor(typeof(global::mrChampReport.Units.mrChampReport).TypeHandle);
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrChamp.TmrChampList  aList) : base(aOwner, aList) {
  // Every constructor with an owner gives the field the defaults of TmrChampReport(aOwner),
  // its subtotal flags among them.
  InitialiserChampReport();
}
/// <summary>
/// aGroupeParent defaults to null, so callers may omit the parent group.
/// </summary>
public TmrChampReport(System.ComponentModel.Component aOwner, mrChamp.TmrChampList  aList, mrChamp.TmrChamp  aChampSource, [DefaultParameterValueAttribute(null)]  mrChampBI.TmrChampBI  aGroupeParent) : base(aOwner, aList, aChampSource, aGroupeParent) {
  InitialiserChampReport();
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrChamp.TmrChampList  aList, string aNom, mrConstante.TChampType  aTypeChamp, string  aTexteFormule, byte  aTaille, mrConstante.TCalculType  aCalculType) : base(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType) {
  InitialiserChampReport();
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrChamp.TmrChampList  aList, string aNom, [DefaultParameterValueAttribute(null)]  mrChampBI.TmrChampBI  aGroupeParent) : base(aOwner, aList, aNom, aGroupeParent) {
  InitialiserChampReport();
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrChamp.TmrChampList  aList, string aNom, mrConstante.TChampType  aTypeChamp, int aTaille) : base(aOwner, aList, aNom, aTypeChamp, aTaille) {
  InitialiserChampReport();
}
/// <summary>
/// The overloads that take a general TmrList run the same initialisation as those taking a
/// TmrChampList.
/// </summary>
public TmrChampReport(System.ComponentModel.Component aOwner, mrComponent.TmrList  aList) : base(aOwner, aList) {
  InitialiserChampReport();
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrComponent.TmrList  aList, string aNom) : base(aOwner, aList, aNom) {
  InitialiserChampReport();
}
public TmrChampReport(System.ComponentModel.Component aOwner, mrComponent.TmrList  aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText) {
  InitialiserChampReport();
}
/// <summary>
/// Unlike the overloads above, this constructor does not call InitialiserChampReport. It only
/// allocates the seven subtotal flags, so every other setting keeps its type default.
/// </summary>
public TmrChampReport() {
  this.FSousTotalArray = new bool[7];
}
/// <summary>
/// Builds a reference relative to the current cell, with the direction chosen by aIsEnLigne. For
/// Excel 97 it emits R1C1 notation: "RC" with the offset in brackets shifts columns, and "R" with
/// the offset in brackets then "C" shifts rows. For example, aEcart -2 with aIsEnLigne true gives
/// RC plus the bracketed -2.
/// </summary>
private static string  BuildRcReference(  [In] ref FormulaRcState aState, bool  aIsEnLigne, int  aEcart ) {
    string Result;
    if ((byte) global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == (byte) mrConstante.TTableurType.ttExcel97) {
        if (aIsEnLigne) {
            Result = "RC" + FormulaSyntax.cCrochetOuvrant + Borland.Vcl.Units.SysUtils.IntToStr(aEcart) + FormulaSyntax.cCrochetFermant;
        }
        else {
            Result = "R" + FormulaSyntax.cCrochetOuvrant + Borland.Vcl.Units.SysUtils.IntToStr(aEcart) + FormulaSyntax.cCrochetFermant + "C";
        }
    }
    else if (aIsEnLigne) {
        Result = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));0;" + Borland.Vcl.Units.SysUtils.IntToStr(aEcart) + ")";
    }
    else {
        Result = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));" + Borland.Vcl.Units.SysUtils.IntToStr(aEcart)+ ";0)";
    }
    return Result;
}
/// <summary>
/// Turns one field name found in a formula into text for the calling formula. The code locates the
/// field and rejects mixes of calculation kinds that are not allowed. It then returns SQL with an
/// aggregation, a bracketed sub-formula, or a relative cell reference, depending on the calculation
/// type.
/// </summary>
private static string  ResolveChampFormule(  [In] ref FormulaRcState aState, [In] TmrChampReport  Self, string aNomChamp, bool aInterneAvecAgregation ) {
    string Result = default(string);

    mrChamp.TmrChamp vChamp = null;
    int vIndex = default(int);
    mrChampBI.TmrChampBI vChampBi = null;
    int vFin = default(int);


    int vEcart = default(int);
    // Fields calculated internally or by the spreadsheet skip the model lookup. Any other
    // calculation type searches the model first.
    switch (Self.FCalculType) { 

        case mrConstante.TCalculType.cInterne:

        case mrConstante.TCalculType.cTableur:

        break;

        default:

        // A name containing ").(" identifies a table and a field, so the model resolves it
        // directly. Any other name is matched against the non-group entries of the report's BI
        // field list.
        if (Borland.Delphi.Units.System.Pos(").(",aNomChamp) != 0) {
            vChamp = aState.Report.mrModele.GetChampByNomTableNomChamp(aNomChamp);
        }
        else {
            vFin = aState.Report.mrChampBIList.Count-1;
            for(vIndex = 0; vIndex <= vFin; vIndex += 1) {
                // The loop stops at the first non-group entry for which the name helper returns
                // zero. Later entries with the same name are ignored.
                if (!(aState.Report.mrChampBIList[vIndex]).IsGroupe && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aState.Report.mrChampBIList[vIndex].Nom,aNomChamp) == 0) {
                    // While the model is loading, the BI entry itself is used. Otherwise its
                    // source field is preferred when there is one.
                    if (aState.Report.mrModele.IsChargement) {
                        vChamp = aState.Report.mrChampBIList[vIndex];
                    }
                    else if (aState.Report.mrChampBIList[vIndex].mrChampSource != null) {
                        vChamp = aState.Report.mrChampBIList[vIndex].mrChampSource;
                    }
                    else {
                        // An entry with no source field that is calculated internally or by the
                        // spreadsheet cannot be used while the model is not loading, so it raises
                        // an error. Any other calculation type falls back to the entry itself.
                        switch (aState.Report.mrChampBIList[vIndex].CalculType) { 

                            case mrConstante.TCalculType.cInterne:

                            case mrConstante.TCalculType.cTableur:
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object []{aState.Report.mrChampBIList[vIndex].Nom}));

                        }
                        vChamp = aState.Report.mrChampBIList[vIndex];
                    }

                    // Keeps the matched BI entry so that its own aggregation can be applied
                    // further down.
                    vChampBi = aState.Report.mrChampBIList[vIndex];
                    break;
                }
            }
        }

        break;

    }
    
    // Next fallbacks are this field's list by name, then, for gauge reports only, the indicator
    // list. The list result is cast to TmrChampReport.
    if (vChamp == null) vChamp = (TmrChampReport) Self.FList.GetByNom(aNomChamp, null, true);
    if (vChamp == null && aState.Report.EtatType == mrConstante.TReportType.etJauge) vChamp = aState.Report.mrChampIndicateurList.GetByNom(aNomChamp);
    // A missing field raises one of two errors. Internal or spreadsheet calculations report it as
    // not found in the report, and all other types report it as not found in the model, naming the
    // model.
    if (vChamp == null) {

        switch (Self.FCalculType) {

            case mrConstante.TCalculType.cInterne:

            case mrConstante.TCalculType.cTableur:
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport,new object []{aNomChamp}));

        }
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele,new object []{aNomChamp,aState.Report.mrModele.Nom}));
    }

    // Calculation kinds may only be mixed in certain ways. An internal field may not use a
    // spreadsheet field, and a database field may use neither an internal nor a spreadsheet one.
    // Every other combination is accepted.
    if (vChamp is TmrChampReport) {
        switch (Self.FCalculType) {

            case mrConstante.TCalculType.cInterne:

            if (((TmrChampReport) vChamp).CalculType == mrConstante.TCalculType.cTableur) {
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur,new object []{Self.GetNom(),mrEditeur.Units.mrEditeur.GetNomMyReport(),vChamp.Nom}));
            }
            break;

            case mrConstante.TCalculType.cBDD:

            switch (((TmrChampReport) vChamp).CalculType) {

                case mrConstante.TCalculType.cInterne:
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport,new object []{Self.GetNom(),vChamp.Nom,mrEditeur.Units.mrEditeur.GetNomMyReport()}));

                case mrConstante.TCalculType.cTableur:
    throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeTableur,new object []{Self.GetNom(),vChamp.Nom}));

            }
            break;

        }
    }

    // A model field, when aggregation is requested, takes its SQL and is then wrapped in an
    // aggregation. The matched BI entry's aggregation is used when it has one and its owning model
    // is not loading. Otherwise this field's own FAgregation is used.
    if (!(vChamp is TmrChampReport) && aInterneAvecAgregation) {
        Result = (vChamp).FormuleSQL(false,aState.aIsFiltreDeleteInsertSuppression,aState.aFormuleRC_DecalageIndicEnAmont,aState.aCompterCachedEntre,aState.aIndex);
        if (vChampBi != null && vChampBi.Agregation != mrConstante.TAgregationType.cAucune && !((mrModele.TmrModele) Borland.Vcl.TComponentHelper.get_Owner(vChampBi)).IsChargement) {
            Result = mrChamp.TmrChamp.ClassAjouterAgregation(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Self) as TmrChampReport.AggregateInfo,Result,vChampBi.Agregation,false);
        }
        else {
            Result = mrChamp.TmrChamp.ClassAjouterAgregation(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Self) as TmrChampReport.AggregateInfo,Result,Self.FAgregation,false);
        }
    }
    else {
        // For spreadsheet calculations, the result is a cell offset between this field and the
        // referenced one, rather than SQL.
        if (Self.FCalculType == mrConstante.TCalculType.cTableur) {

            // On a gauge whose checked indicators include the target, threshold-colour fields
            // count back from the end of the checked list. For example, with 3 checked indicators,
            // the target at checked index 1 and this field at visible index 0, the offset is
            // -3+1-0 = -2.
            if ((aState.Report.EtatType == mrConstante.TReportType.etJauge) && (aState.Report.mrChampIndicateurList.IndexCheckedOf((TmrChampReport) vChamp) != (-1))) {
                if (Self.Fonction == mrConstante.TFonctionType.fSeuilCouleur) {
                    vEcart = (-aState.Report.mrChampIndicateurList.CountChecked())+aState.Report.mrChampIndicateurList.IndexCheckedOf((TmrChampReport)vChamp)-((TmrChampReportList) Self.FList).IndexCheckedVisibleOf(Self);
                }
                else {
                    vEcart = ((TmrChampReportList) Self.FList).Ecart(Self,(TmrChampReport) vChamp,false);
                }
            }
            else {
                vEcart = ((TmrChampReportList) Self.FList).Ecart(Self,(TmrChampReport) vChamp,true);
            }

            // Scales the offset by the upstream-indicator factor carried in the state. The
            // hidden-count adjustment after this step sees the scaled value.
            vEcart *= aState.aFormuleRC_DecalageIndicEnAmont;
            // When upstream indicator positioning is active and a counter callback is supplied,
            // hidden positions between aIndex and the target are removed from the distance. For
            // example, offset 3 with 1 hidden becomes 2, and offset -3 with 1 hidden becomes -2.
            if (((mrReport.TmrReport) Borland.Vcl.TComponentHelper.get_Owner(Self)).GetIsPositionIndicateurAmontActif() && aState.aCompterCachedEntre != null) {
                if (vEcart > 0) vEcart -= aState.aCompterCachedEntre(aState.aIndex,aState.aIndex+vEcart);
                else vEcart += aState.aCompterCachedEntre(aState.aIndex, aState.aIndex+vEcart);
            }

            // The report type decides whether the offset runs along the line or down the column.
            // Tables follow Fonction, with indicators following the table alignment. Listings
            // always run in line, cells follow the cell alignment, and gauges always use a row
            // offset. In a table, any other Fonction leaves Result null.
            switch (aState.Report.EtatType) {

                case mrConstante.TReportType.etTableau:
                    switch (Self.FFonction) {

                        case mrConstante.TFonctionType.fLigne:
                        Result = BuildRcReference(ref aState,true,vEcart);
                        break;

                        case mrConstante.TFonctionType.fColonne:
                        Result = BuildRcReference(ref aState,false,vEcart);
                        break;

                        case mrConstante.TFonctionType.fIndicateur:
                        Result = BuildRcReference(ref aState,(((mrReport.TmrReport) Borland.Vcl.TComponentHelper.get_Owner(Self)).AlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne),vEcart);
                        break;

                    }
                break;

                case mrConstante.TReportType.etListing:
                Result = BuildRcReference(ref aState,true,vEcart);
                break;

                case mrConstante.TReportType.etCellule:
                Result = BuildRcReference(ref aState,(((mrReport.TmrReport) Borland.Vcl.TComponentHelper.get_Owner(Self)).AlignementIndicateurCellule == mrConstante.TAlignementIndicateurType.alColonne),vEcart);
                break;

                case mrConstante.TReportType.etJauge:
                Result = BuildRcReference(ref aState,false,vEcart);
                break;

            }
        }
        else if (vChamp is TmrChampReport && ((TmrChampReport) vChamp).IsCalcule(false)) {
            Result = "(" + (vChamp).FormuleSQL(aInterneAvecAgregation,aState.aIsFiltreDeleteInsertSuppression,aState.aFormuleRC_DecalageIndicEnAmont,aState.aCompterCachedEntre,aState.aIndex) + ")";
        }
        else {
            Result = (vChamp).FormuleSQL(aInterneAvecAgregation,aState.aIsFiltreDeleteInsertSuppression,aState.aFormuleRC_DecalageIndicEnAmont,aState.aCompterCachedEntre,aState.aIndex);
        }
    }

    return Result;
}
/// <summary>
/// The five condition helpers below are assembled by the caller. For a database calculation they
/// build CASE WHEN c1 THEN v1 WHEN c2 THEN v2 ELSE v3 END. For Excel 97 they build
/// If(c1,v1,If(c2,v2,v3)), and other spreadsheets use the same form with semicolons.
/// </summary>
private static string  BeginCondition(  [In] TmrChampReport Self ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = "CASE WHEN ";
    }
    else {
        Result = "If(";
    }
    return Result;
}
private static string  ThenSeparator(  [In] TmrChampReport Self ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = " THEN ";
    }
    else if ((byte) global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == (byte) mrConstante.TTableurType.ttExcel97) {
        Result = ",";
    }
    else {
        Result = ";";
    }
    return Result;
}
/// <summary>
/// In spreadsheet form, each else-if opens a new If( call. EndCondition's "))" closes exactly two
/// calls: the one opened by BeginCondition and one opened here.
/// </summary>
private static string  ElseIfSeparator(  [In] TmrChampReport Self ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = " WHEN ";
    }
    else if ((byte) global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == (byte) mrConstante.TTableurType.ttExcel97) {
        Result = ",If(";
    }
    else {
        Result = ";If(";
    }
    return Result;
}
private static string  ElseSeparator(  [In] TmrChampReport Self ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = " ELSE ";
    }
    else if ((byte) global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == (byte) mrConstante.TTableurType.ttExcel97) {
        Result = ",";
    }
    else {
        Result = ";";
    }
    return Result;
}
/// <summary>
/// The spreadsheet ending "))" matches one BeginCondition plus one ElseIfSeparator. The database
/// ending closes the whole CASE, whatever the number of WHEN branches.
/// </summary>
private static string  EndCondition(  [In] TmrChampReport Self ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = "END";
    }
    else {
        Result = "))";
    }
    return Result;
}
/// <summary>
/// Tests for a value between two bounds, inclusive at both ends. For example, X, 1 and 5 give "X
/// BETWEEN 1 AND 5" for a database, or "AND(X &gt;= 1, X &lt;= 5)" for Excel 97. In the spreadsheet
/// forms aNomChamp appears twice, so it is evaluated twice.
/// </summary>
private static string  BetweenCondition(  [In] TmrChampReport Self, string aNomChamp, string aValeur1, string aValeur2 ) {
    string Result;
    if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD) {
        Result = aNomChamp + " BETWEEN " + aValeur1 + " AND " + aValeur2;
    }
    else if ((byte) global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == (byte) mrConstante.TTableurType.ttExcel97) {
        Result = "AND(" +aNomChamp +" >= " + aValeur1 + ", " + aNomChamp + " <= " + aValeur2 + ")";
    }
    else {
        Result = "AND(" +aNomChamp + " >= " + aValeur1 + "; " +aNomChamp +" <= " + aValeur2 +")";
    }
    return Result;
}
}

}
