namespace mrProjetReadOnly {
    public partial class TmrProjetReadOnlyList : mrComponent.TmrList {
        /// <summary>
        /// Holds the configuration path that Charger reads from the registry. It starts empty and
        /// keeps its previous value when the registry has no such entry.
        /// </summary>
        protected internal string FCheminParamConf;
        /// <summary>
        /// Starts at the default from mrConstante. ChargerTemporisation overwrites it from the
        /// registry, or resets it to that default when the value is absent.
        /// </summary>
        protected internal int FTemporisationEnvoiFichier;
        protected internal TmrProjetReadOnly GetItem(int Index) {
            TmrProjetReadOnly projet = (TmrProjetReadOnly)base[Index];
            return projet;
        }
        protected internal string GetParamConf() {
            string chemin = FCheminParamConf;
            return chemin;
        }
        public TmrProjetReadOnlyList() {
            FCheminParamConf = "";
            FTemporisationEnvoiFichier = mrConstante.Units.mrConstante.cDefautTemporisationEnvoiFichier;
        }
        /// <summary>
        /// Passes true as the third argument of the inherited three-argument GetByNom and casts
        /// whatever it returns to TmrProjetReadOnly.
        /// </summary>
        public TmrProjetReadOnly GetByNom(string aNom, TmrProjetReadOnly aProjetExclu) {
            TmrProjetReadOnly projet = (TmrProjetReadOnly)GetByNom(aNom, aProjetExclu, true);
            return projet;
        }
        /// <summary>
        /// Scans the projects in order and returns the first whose CheminMySystem compares equal to
        /// aMySystem. It returns null when none matches or the list is empty.
        /// </summary>
        public TmrProjetReadOnly GetByMySystem(string aMySystem) {
            TmrProjetReadOnly projet = null;
            int count = Count;
            for (int index = 0; index < count; index++) {
                if (Borland.Delphi.Units.System.CompareStrings(this[index].CheminMySystem, aMySystem) == 0) {
                    projet = this[index];
                    break;
                }
            }
            return projet;
        }
        /// <summary>
        /// Opens the registry connection, reads the configuration path and the comma-separated path
        /// list, then frees the key before loading the delay. Only after that does it turn each
        /// path into a project. New projects are added after any already in the list. If the
        /// registry cannot be opened, no projects are added, but the delay is still loaded.
        /// </summary>
        public virtual TmrProjetReadOnly Charger(mrLogin.TmrLogin aLogin, bool aIsRootKeyParDefaut, [System.Runtime.InteropServices.DefaultParameterValue(0u)] [Borland.Vcl.HKEY] uint aRootKey) {
            TmrProjetReadOnly result = null;
            Borland.Vcl.TStringList cheminList = new Borland.Vcl.TStringList();
            Borland.Vcl.TRegistry registre = mrProjet.TmrProjet.ClassOuvrirRegistreConnexion(mrProjet.TmrProjet.TmrProjetFactory.Instance, aIsRootKeyParDefaut, false, aRootKey);
            if (registre != null) {
                try {
                    // Each value is read only if it exists, so a missing entry leaves the field or
                    // the list untouched instead of failing.
                    if (registre.ValueExists(mrConstante.Units.mrConstante.cCleParamConf)) {
                        FCheminParamConf = registre.ReadString(mrConstante.Units.mrConstante.cCleParamConf);
                    }
                    if (registre.ValueExists(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList())) {
                        cheminList.CommaText = registre.ReadString(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList());
                    }
                } finally {
                    // This sits in finally so the key is closed and freed even when a read throws.
                    registre.CloseKey();
                    registre.Free();
                }
            }
            // ChargerTemporisation opens its own registry connection, because the one above has
            // already been freed.
            ChargerTemporisation(aIsRootKeyParDefaut, aRootKey);
            int count = cheminList.Count;
            for (int index = 0; index < count; index++) {
                // An entry is either "name=path" or a bare path. For example, "Alpha=C:\A" gives
                // the name Alpha and the path C:\A, while "C:\B" has an empty Names part and so is
                // treated as unnamed.
                bool sansNom = Borland.Delphi.Units.System.CompareStrings(cheminList.get_Names(index), "") == 0;
                string chemin;
                if (sansNom) {
                    chemin = cheminList.get_Strings(index);
                } else {
                    chemin = cheminList.get_ValueFromIndex(index);
                }
                TmrProjetReadOnly projet = new TmrProjetReadOnly(null, "", chemin);
                if (sansNom) {
                    // Unnamed projects get a name only for editions in the TProduit range.
                    // RetrouverNom is tried first; if it leaves Nom empty, the name is rs_Projet
                    // plus the 1-based position, so the third entry gets the suffix 3. Outside
                    // that range, Nom stays empty.
                    if (mrProjet.Units.mrProjet.QuelProduit >= TProduit.prCommercial && mrProjet.Units.mrProjet.QuelProduit < TProduit.prMiniBuilder) {
                        projet.RetrouverNom();
                        if (Borland.Delphi.Units.System.CompareStrings(projet.Nom, "") == 0) {
                            projet.Nom = mrResourceString.Units.mrResourceString.rs_Projet + Borland.Vcl.Units.SysUtils.IntToStr(index + 1);
                        }
                    }
                } else {
                    projet.Nom = cheminList.get_Names(index);
                }
                // A project whose path is exactly "\" is freed with Liberer instead of being
                // added, so it never enters the list.
                if (Borland.Delphi.Units.System.CompareStrings(projet.CheminMySystem, "\\") != 0) {
                    base.Add(projet);
                } else {
                    projet.Liberer();
                }
            }
            return result;
        }
        public void ChargerTemporisation(bool aIsRootKeyParDefaut, [System.Runtime.InteropServices.DefaultParameterValue(0u)] [Borland.Vcl.HKEY] uint aRootKey) {
            Borland.Vcl.TRegistry registre = mrProjet.TmrProjet.ClassOuvrirRegistreConnexion(mrProjet.TmrProjet.TmrProjetFactory.Instance, aIsRootKeyParDefaut, false, aRootKey);
            if (registre != null) {
                try {
                    if (registre.ValueExists(mrConstante.Units.mrConstante.cCleTemporisationEnvoiFichier)) {
                        FTemporisationEnvoiFichier = registre.ReadInteger(mrConstante.Units.mrConstante.cCleTemporisationEnvoiFichier);
                    } else {
                        FTemporisationEnvoiFichier = mrConstante.Units.mrConstante.cDefautTemporisationEnvoiFichier;
                    }
                } finally {
                    registre.CloseKey();
                    registre.Free();
                }
            }
        }
        /// <summary>
        /// Builds a comma-separated string of all project names in list order. Through CommaText,
        /// names that contain spaces or commas come out quoted. The temporary list is freed once
        /// the string has been taken.
        /// </summary>
        public string NomProjetList() {
            Borland.Vcl.TStringList nomList = new Borland.Vcl.TStringList();
            int count = Count;
            for (int index = 0; index < count; index++) {
                nomList.Add(this[index].Nom);
            }
            string noms = nomList.CommaText;
            nomList.Free();
            return noms;
        }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TmrProjetReadOnly this[int Index] {
            // The index is checked by the inherited indexer, and the item is cast to
            // TmrProjetReadOnly.
            get {
                TmrProjetReadOnly projet = GetItem(Index);
                return projet;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public string CheminParamConf {
            get {
                string chemin = GetParamConf();
                return chemin;
            }
            set {
                // Setting this directly replaces whatever Charger read. The value is not checked.
                FCheminParamConf = value;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public int TemporisationEnvoiFichier {
            get {
                int temporisation = FTemporisationEnvoiFichier;
                return temporisation;
            }
            set {
                // No range check is done here. Any integer is stored until ChargerTemporisation
                // next overwrites it.
                FTemporisationEnvoiFichier = value;
            }
        }
        /// <summary>
        /// Forces the class constructor of mrProjetReadOnly.Units.mrProjetReadOnly to run before
        /// this class is first used.
        /// </summary>
        static TmrProjetReadOnlyList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetReadOnly.Units.mrProjetReadOnly).TypeHandle
                );
        }
    }
}
namespace mrProjet {
    public class TmrProjetClass : Borland.Delphi.TAliasTypeBase {
        public TmrProjetClass() {
        }
        /// <summary>
        /// Reports TmrProjet.TmrProjetFactory as the type this alias stands for.
        /// </summary>
        public System.Type GetOriginalType() {
            System.Type originalType = typeof(TmrProjet.TmrProjetFactory);
            return originalType;
        }
    }
}
namespace mrProjetReadOnly {
    /// <summary>
    /// The bounds of the editions that name their unnamed projects, as TmrProjetList.Charger
    /// tests them (product values 9 up to, not including, 11).
    /// </summary>
    internal static class TProduit {
        public const mrConstante.TProduitType prCommercial = mrConstante.TProduitType.pMessengerRun;
        public const mrConstante.TProduitType prMiniBuilder = mrConstante.TProduitType.pServer;
    }
}
