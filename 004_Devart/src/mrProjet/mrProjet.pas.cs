#pragma warning disable 109
namespace mrProjet {
  using System;
  using System.IO;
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
  public delegate void TCharger();
  /// <summary>
  /// No arguments and no result, so the caller learns nothing about success from the call itself.
  /// </summary>
  public delegate void TLiberer();
  // Nested Types
  [StructLayout(LayoutKind.Auto)]
  internal struct CsvExportState {
    // Fields the conversion left out, declared from their uses.
    public mrProjet.TmrProjet CurrentProjet;
    /// <summary>
    /// When true, EnteteCSV is written before the first LigneCSV, so the header appears once per
    /// new file. The writer belongs to the export and must be flushed and closed by it.
    /// </summary>
    public bool IsNouveauFichier;
    public String EnteteCSV;
    public String LigneCSV;
    public StreamWriter writer;
  }
  [StructLayout(LayoutKind.Auto)]
  internal struct IniFileCapture {
    public TIniFile FichierIni;
  }
  #endregion
} // End of namespace mrProjet
