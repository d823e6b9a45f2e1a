/*
 * Declares three value types that bundle table, field and sort lists with a running string Result,
 * a bool flag and an int counter, so related values move together as one.
 */
#pragma warning disable 109
namespace mrModele {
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
  internal struct TableCaptureScope {
    public mrTable.TmrTableList aTableDisponibleList;
  }
  [StructLayout(LayoutKind.Auto)]
  internal struct ChampCaptureScope {
    public mrChamp.TmrChampList aListe;
  }
  /// <summary>
  /// A default instance has null lists, a null Result, false and 0, so each field must be set
  /// before it is read.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct ColumnConcatState {
    public mrTable.TmrTableList aTableDisponibleList;
    public String Result;
    public bool aIsAvecIndentation;
    public mrChampBI.TmrChampBIList ChampTriList;
    public mrChamp.TmrChampList ChampSourceConcatList;
    public int i;
  }
  #endregion
} // End of namespace mrModele
