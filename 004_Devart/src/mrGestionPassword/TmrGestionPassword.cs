using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrGestionPassword
{
    /// <summary>
    /// The password policy of a project, read from "GestionPassword.ini" in the project's folder
    /// (section cSectionParametre): whether it applies (IsActif), whether former passwords are
    /// kept (IsHistoriserPassword) and how many (CountPasswordHistorique). Without the file no
    /// policy applies.
    /// </summary>
    [TUnitName("mrGestionPassword")]
    public partial class TmrGestionPassword
    {
        protected internal mrProjet.TmrProjet FmrProjet;

        public TmrGestionPassword(mrProjet.TmrProjet aProjet)
        {
            FmrProjet = aProjet;
        }

        private string Fichier()
        {
            return FmrProjet.CheminMySystem + "GestionPassword.ini";
        }

        private string Lire(string aCle, string aDefaut)
        {
            if (!SysUtils.FileExists(Fichier()))
                return aDefaut;
            TIniFile Ini = new TIniFile(Fichier());
            try
            {
                return Ini.ReadString(mrConstante.Units.mrConstante.cSectionParametre, aCle, aDefaut);
            }
            finally
            {
                Ini.Free();
            }
        }

        public bool IsActifClair { get { return SysUtils.StrToBoolDef(Lire("IsActif", "0"), false); } }
        public bool IsHistoriserPasswordClair { get { return SysUtils.StrToBoolDef(Lire("IsHistoriserPassword", "0"), false); } }
        public int CountPasswordHistoriqueClair { get { return SysUtils.StrToIntDef(Lire("CountPasswordHistorique", "0"), 0); } }
    }
}
