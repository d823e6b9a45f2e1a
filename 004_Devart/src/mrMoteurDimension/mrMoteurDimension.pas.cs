/*
 * Defines value types that bundle records, groups, index lists, aggregation settings, numbers and
 * flags, plus a two-member byte enum. Each struct uses automatic layout, so the runtime may
 * reorder its fields and instances cannot be marshaled to native code. A fresh instance starts
 * with null references, false flags and zero numbers, so callers must fill every field they later
 * read.
 */
#pragma warning disable 109
namespace mrMoteurDimension {
  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Design;
  using Borland.Vcl.SysUtils;
  #region Delegate Declarations
  // Delegates to assign to Events
  // Delegates for Procedure of Object
  // Nested Types
  [StructLayout(LayoutKind.Auto)]
  internal struct DimensionCalcState {
    // Fields the conversion left out, declared from their uses.
    public mrChampReport.TmrChampReport aChpIndic;
    public bool aIsAAfficher;
    public TmrEnregistrement aEnregistrement;
    public mrChampReport.TmrChampReportList aChampIndicateurList;
    public mrChamp.TmrNoLigne NoLigne;
    public mrConstante.TAgregationType aAgreg;
    public bool aIsGererVariationDifference;
    public bool aIsGererCumul;
    public mrConstante.TAgregationType Agregation;
    /// <summary>
    /// The Ligne and Colonne lists share one type and sit side by side, so swapping them compiles
    /// without any error; each must be filled for its own side.
    /// </summary>
    public TmrIndexList aIndexCacherSousTotalLigneList;
    public TmrIndexList aIndexCacherSousTotalColonneList;
    public int IndexChampOperation;
    public TmrGroupe GroupePrecedent;
    public double dValeur;
    public int CountVide;
    public bool aIsVerifierSousTotalFait;
    public bool IsCalculTotalInferieurFait;
    public bool aIsForcerCalcul;
    public TmrGroupeList aGroupeList;
    public TmrEnregistrementList aDetailEnregistrementList;
    public bool aIsCalculSousTotalCroise;
    public bool aIsMoyenneUtiliseGroupe;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct CellValueHolder {
    /// <summary>
    /// ValeurString and ValeurDouble are both always present; this flag is the only member a reader
    /// can check to choose between them.
    /// </summary>
    public bool IsValeurString;
    public String ValeurString;
    public double ValeurDouble;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct SelectionCapture {
    public mrChampReport.TmrChampReportList ChpSelectList;
    public TmrEnregistrement aEnregistrement;
  }
  /// <summary>
  /// Backed by a byte in declared order: mLigne is 0 and mColonne is 1.
  /// </summary>
  public enum TMoteurType : byte {
    mLigne, 
    mColonne
  };

  [StructLayout(LayoutKind.Auto)]
  internal struct IndexPairCapture {
    public int Variable2;
    public int Variable1;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct TableauLayoutState {
    public int aNbreIndicateur;
    public TmrTableauSimple aTableau;
    /// <summary>
    /// Result is an int here, unlike the string Result in the module's concatenation state, and
    /// reads 0 until set.
    /// </summary>
    public int Result;
    public int aDecalageIndicateurAmont;
    public int aDecalageLibelleColonne;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct IndicatorTypeCapture {
    public mrConstante.TChampType typeIndic;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct OtherGroupCapture {
    // Fields the conversion left out, declared from their uses.
    public mrChampReport.TmrChampReport ChpDimSuivant;
    public mrChampReport.TPodium PodiumTri;
    public TmrGroupe GroupeAutre;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct SparklineLayoutState {
    public bool aIsAjouterSparklineEnTete;
    public bool aIsAjouterSparklineEnPied;
    public int PlaceCurseur;
    public TmrTableauSimple aTableau;
    public int aDecalageLibelleColonne;
  }
  #endregion
} // End of namespace mrMoteurDimension
