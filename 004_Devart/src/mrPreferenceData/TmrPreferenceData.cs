using System;
using Borland.Delphi;
using Borland.Vcl;

namespace mrPreferenceData
{
    /// <summary>
    /// The data product's preferences, read from the registry key of its preferences
    /// (mrCommun.GetKeyPreferenceData): whether deleted files go to the recycle bin, whether a
    /// deletion is confirmed, and the models whose warehouse table is dropped with them.
    /// </summary>
    [TUnitName("mrPreferenceData")]
    public partial class TmrPreferenceData
    {
        protected internal mrProjetData.TmrProjetData FmrProjet;
        protected internal bool FIsSupprimerPoubelle;
        protected internal bool FIsConfirmerSuppression;
        protected internal TStringList FModeleTableSupprimeeList;

        public TmrPreferenceData(mrProjetData.TmrProjetData aProjet)
        {
            FmrProjet = aProjet;
            FIsSupprimerPoubelle = true;
            FIsConfirmerSuppression = true;
            FModeleTableSupprimeeList = new TStringList();
        }

        public bool IsSupprimerPoubelle { get { return FIsSupprimerPoubelle; } set { FIsSupprimerPoubelle = value; } }
        public bool IsConfirmerSuppression { get { return FIsConfirmerSuppression; } set { FIsConfirmerSuppression = value; } }

        /// <summary>Whether deleting the model aNomArbre also drops its warehouse table.</summary>
        public bool IsSupprimerTableModele(string aNomArbre)
        {
            return FModeleTableSupprimeeList.IndexOf(aNomArbre) != -1;
        }

        public void Charger()
        {
            TRegistry Registre = new TRegistry();
            try
            {
                if (Registre.OpenKey(mrCommun.Units.mrCommun.GetKeyPreferenceData(), false))
                {
                    if (Registre.ValueExists("IsSupprimerPoubelle"))
                        FIsSupprimerPoubelle = Registre.ReadBool("IsSupprimerPoubelle");
                    if (Registre.ValueExists("IsConfirmerSuppression"))
                        FIsConfirmerSuppression = Registre.ReadBool("IsConfirmerSuppression");
                    if (Registre.ValueExists("ModeleTableSupprimeeList"))
                        FModeleTableSupprimeeList.CommaText = Registre.ReadString("ModeleTableSupprimeeList");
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
            FModeleTableSupprimeeList.Free();
        }
    }
}
