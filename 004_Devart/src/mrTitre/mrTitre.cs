#pragma warning disable 109
namespace mrTitre {
  using System;
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Design;
  using Borland.Vcl.SysUtils;
  #region Delegate Declarations
  // Delegates to assign to Events
  // Delegates for Function of Object
  public delegate bool TTraiterImageTitre(TmrTitreList aTitreList, bool aIsCharger);
  // Nested Types
  #endregion
} // End of namespace mrTitre
