#pragma warning disable 109
namespace mrVisuelTable {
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
  public delegate void TDeselectionnerJointureList();
  /// <summary>
  /// Takes no arguments, so a handler can only react to the fact of a change, not to what changed.
  /// </summary>
  public delegate void TIsModified();
  public delegate void TToutDeselectionner();
  // Nested Types
  #endregion
} // End of namespace mrVisuelTable
