using System;
using Borland.Delphi;
using Borland.Vcl;

namespace mrPreferenceBuilder
{
    /// <summary>How the builder loads a project: every model, or an emulated load that skips the clean-up.</summary>
    public enum TTModeChargement : byte
    {
        tmcNormal = 0,
        tmcEmule = 1,
    }

    /// <summary>
    /// The builder's preferences, read from the registry key of the builder's preferences
    /// (mrCommun.GetKeyPreferenceBuilder): the loading mode and whether reports of another project
    /// are shown. Without the key the defaults apply.
    /// </summary>
    [TUnitName("mrPreferenceBuilder")]
    public partial class TmrPreferenceBuilder
    {
        protected internal mrProjet.TmrProjet FmrProjet;
        protected internal TTModeChargement FModeChargement;
        protected internal bool FIsAfficherReportAppartientPasProjet;

        public TmrPreferenceBuilder(mrProjet.TmrProjet aProjet)
        {
            FmrProjet = aProjet;
            FModeChargement = TTModeChargement.tmcNormal;
            FIsAfficherReportAppartientPasProjet = true;
        }

        public TTModeChargement ModeChargement { get { return FModeChargement; } set { FModeChargement = value; } }
        public bool IsAfficherReportAppartientPasProjet { get { return FIsAfficherReportAppartientPasProjet; } set { FIsAfficherReportAppartientPasProjet = value; } }

        public void Charger()
        {
            TRegistry Registre = new TRegistry();
            try
            {
                if (Registre.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceBuilder(), false))
                {
                    if (Registre.ValueExists("ModeChargement"))
                        FModeChargement = (TTModeChargement)Registre.ReadInteger("ModeChargement");
                    if (Registre.ValueExists("IsAfficherReportAppartientPasProjet"))
                        FIsAfficherReportAppartientPasProjet = Registre.ReadBool("IsAfficherReportAppartientPasProjet");
                }
            }
            finally
            {
                Registre.CloseKey();
                Registre.Free();
            }
        }

        public void Liberer()
        {
        }
    }
}
