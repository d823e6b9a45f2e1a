/*
 * Lists four query states backed by a byte.
 */
#pragma warning disable 109
namespace thQuery {
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Design;
  using Borland.Vcl.SysUtils;
  #region Enums
  /// <summary>
  /// Ordinals run 0 to 3 in declared order.
  /// </summary>
  public enum TmrStatutQuery : byte {
    sEnCours, 
    sTermine, 
    sAnnule, 
    sErreur
  };
  #endregion
} // End of namespace thQuery
