#pragma warning disable 109
namespace mrLogin {
  using System;
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Design;
  using Borland.Vcl.SysUtils;
  #region Delegate Declarations
  // Delegates to assign to Events
  // Delegates for Procedure of Object
  public delegate void TLiberer();
  // Nested Types
  #endregion
} // End of namespace mrLogin
