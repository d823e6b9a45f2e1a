#pragma warning disable 109
namespace mrJointure {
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
  public delegate void TmrSelecting(System.Object Sender);
  // Delegates for Procedure of Object
  // Nested Types
  [StructLayout(LayoutKind.Auto)]
  internal struct ChampListCapture {
    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder fields, so this struct must never be passed to
    /// native code or read by byte offset.
    /// </summary>
    public mrChamp.TmrChampList aListe;
  }
  #endregion
} // End of namespace mrJointure
