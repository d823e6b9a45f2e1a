#pragma warning disable 109
namespace mrReporting {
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
  internal struct ZoneListCapture {
    public TStrings zoneListe;
  }

  /// <summary>
  /// Report list and loop position shared by the steps that walk the reports.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct ReportListCapture {
    public mrReport.TmrReportList listReport;
    public int i;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct NameCapture {
    public string aNom;
  }
  #endregion
} // End of namespace mrReporting
