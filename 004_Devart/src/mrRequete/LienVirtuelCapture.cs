#pragma warning disable 109
namespace mrRequete {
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
  internal struct LienVirtuelCapture {
    /// <summary>
    /// The virtual link list for a query, shared by reference.
    /// </summary>
    public mrJointure.TmrLienVirtuelList aLienVirtuelList;
  }
  #endregion
} // End of namespace mrRequete
