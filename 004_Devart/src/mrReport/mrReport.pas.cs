/*
 * Declares two callback signatures and value types that bundle report state: drill flags, row and
 * column index lists, start cells, sort-field lists, line counters, records and comments. Every
 * struct uses automatic layout, so field order is left to the runtime and none can be marshaled.
 * Some pairs have identical fields, such as the two order-by structs and the two start-cell
 * structs, yet remain distinct types.
 */
#pragma warning disable 109
namespace mrReport {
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
  public delegate bool TIsChangerTypeCondition(
    String aNomCondition, 
    mrConstante.TReportType aAncienType, 
    mrConstante.TReportType aNouveauType);
  /// <summary>
  /// Carries two index-and-count pairs, one for the report and one for the sheet, each next to its
  /// name, so a handler sees both positions in one call; whether indexes start at 0 or 1 is set by
  /// whoever raises it.
  /// </summary>
  public delegate void TUpdatingReportList(
    System.Object Sender, 
    int aIndexReport, 
    int aCountReport, 
    int aIndexFeuille, 
    int aCountFeuille, 
    String aNomReport, 
    String aNomFeuille);
  // Nested Types
  [StructLayout(LayoutKind.Auto)]
  internal struct SuppressionCapture {
    // The user the unused models are looked for (the conversion left the struct out).
    public mrUtilisateur.TmrUtilisateur aUtilisateur;
    // The models the scanned report comments read (MarquerModeleUtile).
    public Borland.Vcl.TStringList ModeleUtileList;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct DrillFlagsState {
    // Fields the conversion left out, declared from their uses.
    public mrComponent.TGererErreurChargement aGererErreurChargement;
    public mrFormatCellule.TmrTableur aTableur;
    /// <summary>
    /// HasDrillLigne and HasDrillColonne are separate flags, both false in a default instance, so a
    /// fresh instance reports neither.
    /// </summary>
    public bool HasDrillLigne;
    public bool HasDrillColonne;
    public bool IsCreerZoneParChamp;
    /// <summary>
    /// A default instance holds null here rather than any text, so readers must check it before
    /// use.
    /// </summary>
    public String incompatibiliteWeb;
    public int i;
  }
  [StructLayout(LayoutKind.Auto)]
  internal struct DrillCapture {
    public bool HasDrill;
  }
  [StructLayout(LayoutKind.Auto)]
  internal struct RangeIndexState {
    /// <summary>
    /// First and last lists come in row and column pairs, alongside the total and subtotal lists,
    /// all of one type; each slot must get the list for its own role, since the types cannot tell
    /// them apart.
    /// </summary>
    public mrMoteurDimension.TmrIndexList indexPremierLigneList;
    public mrMoteurDimension.TmrIndexList indexDernierLigneList;
    public mrMoteurDimension.TmrIndexList indexPremierColonneList;
    public mrMoteurDimension.TmrIndexList indexDernierColonneList;
    public mrMoteurDimension.TmrTableauSimple aTableau;
    public mrMoteurDimension.TmrIndexList indexTotalLigneList;
    public mrMoteurDimension.TmrIndexList IndexSsTotalLigneList;
    public mrMoteurDimension.TmrIndexList indexTotalColonneList;
    public mrMoteurDimension.TmrIndexList IndexSsTotalColonneList;
    /// <summary>
    /// aLigneHaut and aColonneGauche are plain ints, both 0 in an unset instance.
    /// </summary>
    public int aLigneHaut;
    public int aColonneGauche;
    public bool IsRangeExiste;
    public mrChampReport.TmrChampReportList ChpCheckedList;
    public int i;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct TableStartCapture {
    public mrFormatCellule.TmrRange aCelluleDebutTableau;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct RangeStartCapture {
    public mrFormatCellule.TmrRange aCelluleDebutTableau;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct AggregatedFieldCapture {
    public mrChampReport.TmrChampReportList ChpAgregedList;
  }

  /// <summary>
  /// Same fields as OrderByState, but a separate type, so one cannot be assigned to the other
  /// without copying each field.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct OrderByCapture {
    public TStringList slChpOrderBy;
    public bool IsOrderBy;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct OrderByState {
    public TStringList slChpOrderBy;
    public bool IsOrderBy;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct LineCountState {
    /// <summary>
    /// The three counters are independent ints starting at 0; nothing in the type keeps them
    /// consistent with one another or with the record list.
    /// </summary>
    public int CountChpLigne;
    public mrMoteurDimension.TmrEnregistrementList EnregistrementList;
    public int CountChpRupture;
    public int CountChpTotal;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct RecordListCapture {
    public mrMoteurDimension.TmrEnregistrement Enregistrement;
    public mrMoteurDimension.TmrEnregistrementList aEnregistrementList;
    public mrChampReport.TmrChampReportList ChpCheckedList;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct CelluleCapture {
    // Fields the conversion left out, declared from their uses.
    public mrFormatCellule.TmrTableur aTableur;
    public mrFormatCellule.TmrRange aCellule;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct SheetExportState {
    // Fields the conversion left out, declared from their uses.
    public mrProjet.TmrProjet aProjetOwner;
    public mrFormatCellule.TmrTableur aTableur;
    public bool IsTermine;
    public int i;
    public TStringList aslReportAMAJ;
    public String NomFeuille;
    public bool aIsVider;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct CommentCapture {
    public TStringList aslCommentaire;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct KeyNameCapture {
    public int j;
    public String aNomCle;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct RecordCapture {
    public mrMoteurDimension.TmrEnregistrement aEnregistrement;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct TableGroupCapture {
    public mrTable.TmrTableList TableList;
    public bool aIsAvecGroupe;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct BIChampCapture {
    public mrChampBI.TmrChampBIList Result;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct BoolResultCapture {
    /// <summary>
    /// A single bool, false by default, so an instance never set reads as false.
    /// </summary>
    public bool Result;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct RealTimeCapture {
    public bool HasQueTempsReel;
  }
  #endregion
} // End of namespace mrReport
