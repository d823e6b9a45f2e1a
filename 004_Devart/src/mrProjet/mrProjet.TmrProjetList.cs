/*
 * Typed list of TmrProjet items that loads its content from the registry, saves it back, and
 * writes message blocks into per-project log files. Charger reads the project list and a
 * configuration path from the connection key, then picks the current project from the parameter
 * key. It then marks ETL projects from a second connection-key value; Enregistrer writes those two
 * values back. EcrireErreurDansLog opens each targeted project's log, falling back to a
 * time-suffixed name, and feeds rows through AppendJournalRow into a CsvExportState passed by
 * reference until CloseJournal flushes and frees the writer.
 */
namespace mrProjet
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrComponent;
    using mrConstante;
    using mrLogin;
    using mrModeleDW;
    using mrProjetReadOnly;
    using mrResourceString.Units;

    public partial class TmrProjetList : TmrProjetReadOnlyList
    {
        internal TmrProjet GetItem(int Index)
        {
            // Every typed accessor casts the base entry here, so a non-TmrProjet entry raises
            // InvalidCastException.
            return (TmrProjet) base[Index];
        }

        /// <summary>
        /// Returns the Index-th ETL project, counting from zero among ETL items only, or null when
        /// there are fewer. Example: with flags [false, true, false, true] and Index 1, the first
        /// ETL item brings Index down to 0, and the item at position 3 is returned.
        /// </summary>
        internal TmrProjet GetETL(int Index)
        {
            int num2;
            TmrProjet tmrProjet = null;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].IsETL)
                    {
                        if (Index == 0)
                        {
                            tmrProjet = this[i];
                            break;
                        }
                        Index--;
                    }
                    i++;
                }
                while (i != num2);
            }
            return tmrProjet;
        }

        /// <summary>
        /// Returns true as soon as one project has IsETL set, and false for an empty list.
        /// </summary>
        internal bool HasETL()
        {
            int num2;
            bool flag = false;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                while (!this[i].IsETL)
                {
                    i++;
                    if (i == num2)
                    {
                        return flag;
                    }
                }
                flag = true;
            }
            return flag;
        }

        public TmrProjet GetByNom(string aNom, TmrProjet aProjetExclu)
        {
            return (TmrProjet) base.GetByNom(aNom, aProjetExclu);
        }

        public TmrProjet GetByMySystem(string aMySystem)
        {
            return (TmrProjet) base.GetByMySystem(aMySystem);
        }

        /// <summary>
        /// Reads three things in order: the comma-separated project list from the connection key,
        /// the current project path from the parameter key, and the ETL path list from the
        /// connection key again. Returns the current project, which is null when the parameter key
        /// cannot be opened, or when it has no value and the list is empty. Projects are appended
        /// to whatever the list already holds.
        /// </summary>
        public override TmrProjetReadOnly Charger(TmrLogin aLogin, bool aIsRootKeyParDefaut, [DefaultParameterValue(0u), Borland.Vcl.HKEY] uint aRootKey)
        {
            int num2;
            TmrProjet tmrProjet;
            TStringList list;
            TRegistry registry;
            TmrProjetReadOnly byMySystem = null;
            bool flag = false;
            list = new TStringList();
            registry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.TmrProjetFactory.Instance, aIsRootKeyParDefaut, false, aRootKey);
            if (registry != null)
            {
                try
                {
                    // FCheminParamConf is set only when the value exists; otherwise it keeps its
                    // previous content.
                    if (registry.ValueExists(mrConstante.Units.mrConstante.cCleParamConf))
                    {
                        FCheminParamConf = registry.ReadString(mrConstante.Units.mrConstante.cCleParamConf);
                    }
                    if (registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList()))
                    {
                        list.CommaText = registry.ReadString(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList());
                    }
                }
                finally
                {
                    registry.CloseKey();
                    registry.Free();
                }
            }
            int num3 = 0;
            num2 = list.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    string path;
                    // An entry with no name part is a bare path, and the whole string is used.
                    // Otherwise the text after "=" is the path. Example: "Sales=D:\Base" gives the
                    // name "Sales" and the path "D:\Base".
                    if (string.CompareOrdinal(list.get_Names(i), "") == 0)
                    {
                        path = list.get_Strings(i);
                    }
                    else
                    {
                        path = list.get_ValueFromIndex(i);
                    }
                    tmrProjet = mrProjet.Units.mrProjet.mrProjetClass.CreateInstance(null, aLogin, this, "", path) as TmrProjet;
                    if (string.CompareOrdinal(list.get_Names(i), "") == 0)
                    {
                        // A bare entry gets its name from RetrouverNom only when QuelProduit's
                        // byte value is at least 9 and below 11. If it is still unnamed, it gets
                        // rs_Projet plus its one-based position, so the third entry becomes
                        // rs_Projet + "3". The flag then forces a save, which rewrites the list in
                        // Name=Path form.
                        if (((byte) mrProjet.Units.mrProjet.QuelProduit >= 9) && ((byte) mrProjet.Units.mrProjet.QuelProduit < 11))
                        {
                            tmrProjet.RetrouverNom();
                            if (string.CompareOrdinal(tmrProjet.Nom, "") == 0)
                            {
                                tmrProjet.Nom = mrResourceString.rs_Projet + SysUtils.IntToStr(i + 1);
                            }
                            flag = true;
                        }
                    }
                    else
                    {
                        tmrProjet.Nom = list.get_Names(i);
                    }
                    // A project whose CheminMySystem is exactly "\" is released with Liberer and
                    // not added, together with any name it was given.
                    if (string.CompareOrdinal(tmrProjet.CheminMySystem, @"\") == 0)
                    {
                        tmrProjet.Liberer();
                    }
                    else
                    {
                        base.Add(tmrProjet);
                    }
                    i++;
                }
                while (i != num2);
            }
            registry = TmrProjet.ClassOuvrirRegistreParametre(TmrProjet.TmrProjetFactory.Instance, aIsRootKeyParDefaut, false, aRootKey);
            if (registry != null)
            {
                // The current project is looked up by path among the loaded ones. If it is absent,
                // a project is created for that path and added, so whenever the value exists, the
                // returned project belongs to this list.
                if (registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleCheminMySystem()))
                {
                    byMySystem = this.GetByMySystem(registry.ReadString(mrEditeur.Units.mrEditeur.GetCleCheminMySystem()));
                    if (byMySystem == null)
                    {
                        byMySystem = mrProjet.Units.mrProjet.mrProjetClass.CreateInstance(null, aLogin, this, "", registry.ReadString(mrEditeur.Units.mrEditeur.GetCleCheminMySystem())) as TmrProjet;
                        base.Add(byMySystem);
                    }
                }
                else if (this.Count > 0)
                {
                    byMySystem = this[0];
                }
                registry.Free();
            }
            // Saving happens only when a bare entry was named in the loop above.
            if (flag)
            {
                this.Enregistrer();
            }
            list.Clear();
            registry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.TmrProjetFactory.Instance, aIsRootKeyParDefaut, false, aRootKey);
            if (registry != null)
            {
                try
                {
                    if (registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIsETLList()))
                    {
                        list.CommaText = registry.ReadString(mrEditeur.Units.mrEditeur.GetCleIsETLList());
                    }
                    int num4 = 0;
                    num2 = list.Count - 1;
                    int num5 = num4;
                    if (num2 >= num5)
                    {
                        num2++;
                        do
                        {
                            tmrProjet = this.GetByMySystem(list.get_Strings(num5));
                            if (tmrProjet != null)
                            {
                                tmrProjet.IsETL = true;
                                // Each project named in the ETL list gets IsETL set, and paths
                                // with no loaded project are ignored. When QuelProduit's byte
                                // value is 2 or 3, the project is moved to index num5, so ETL
                                // projects lead the list in stored order. Example: ETL list [B, A]
                                // with projects [A, C, B] gives [B, A, C] after B moves to index
                                // 0, and A stays at index 1.
                                if ((((byte) mrProjet.Units.mrProjet.QuelProduit >= 2) && ((byte) mrProjet.Units.mrProjet.QuelProduit < 4)) && (this.Count > num5))
                                {
                                    base.Move(base.IndexOf(tmrProjet), num5);
                                }
                            }
                            num5++;
                        }
                        while (num5 != num2);
                    }
                    // The current project becomes the ETL project only when none is ETL and the
                    // registry has no ETL list value at all. An existing but empty value prevents
                    // this.
                    if ((!this.HasETL() && (byMySystem != null)) && !registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIsETLList()))
                    {
                        ((TmrProjet) byMySystem).IsETL = true;
                    }
                }
                finally
                {
                    list.Free();
                    registry.CloseKey();
                    registry.Free();
                }
            }
            return byMySystem;
        }

        /// <summary>
        /// Calls RetrouverNom on every project and then saves, so the stored Name=Path list
        /// reflects the refreshed names.
        /// </summary>
        public void RetrouverNomList()
        {
            int num3 = 0;
            int num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    this[i].RetrouverNom();
                    i++;
                }
                while (i != num2);
            }
            this.Enregistrer();
        }

        /// <summary>
        /// Writes the list back where Charger reads it, under the connection key: the projects as
        /// Name=Path comma text, and the paths of the ETL projects in list order.
        /// </summary>
        public void Enregistrer()
        {
            TStringList list = new TStringList();
            TStringList listETL = new TStringList();
            // If the connection key cannot be opened, the lists are still built but nothing is
            // written, and the finally block frees only the lists.
            TRegistry registry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.TmrProjetFactory.Instance, true, true);
            try
            {
                for (int i = 0; i <= this.Count - 1; i++)
                {
                    list.Add(this[i].Nom + "=" + this[i].CheminMySystem);
                    if (this[i].IsETL)
                    {
                        listETL.Add(this[i].CheminMySystem);
                    }
                }
                if (registry != null)
                {
                    registry.WriteString(mrEditeur.Units.mrEditeur.GetCleCheminMySystemList(), list.CommaText);
                    registry.WriteString(mrEditeur.Units.mrEditeur.GetCleIsETLList(), listETL.CommaText);
                    registry.CloseKey();
                }
            }
            finally
            {
                if (registry != null)
                {
                    registry.Free();
                }
                listETL.Free();
                list.Free();
            }
        }

        /// <summary>
        /// Adds only projects whose Chargeable is 0, each labelled by NomAvecMySystem and carrying
        /// the project as its object. The selection is found by object identity, so a project that
        /// is absent or not chargeable leaves ItemIndex at -1.
        /// </summary>
        public void RemplirComboBox(TComboBox aComboBox, TmrProjet aProjetSelected)
        {
            aComboBox.Items.Clear();
            int num3 = 0;
            int num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].Chargeable == 0)
                    {
                        aComboBox.AddItem(this[i].NomAvecMySystem(), this[i]);
                    }
                    i++;
                }
                while (i != num2);
            }
            if ((aProjetSelected != null) && (aProjetSelected.Chargeable == 0))
            {
                aComboBox.ItemIndex = aComboBox.Items.IndexOfObject(aProjetSelected);
            }
            else
            {
                aComboBox.ItemIndex = -1;
            }
        }

        public void RemplirCheckListBox_ETL(TCheckListBox aCheckListBox)
        {
        }

        /// <summary>
        /// Counts the projects with IsETL set, giving 0 for an empty list.
        /// </summary>
        public int CountETL()
        {
            int num2;
            int num = 0;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (this[i].IsETL)
                    {
                        num++;
                    }
                    i++;
                }
                while (i != num2);
            }
            return num;
        }

        /// <summary>
        /// Passing null as the project sends the evaluation-ended message to the log of every ETL
        /// project.
        /// </summary>
        public virtual void EcrireAnnuledDansLog()
        {
            this.EcrireErreurDansLog(mrResourceString.rs_ETLAnnulePeriodeEvaluationTerminee, null);
        }

        /// <summary>
        /// With aProjet null, writes a block to each ETL project's log. Otherwise it writes only to
        /// the entry equal to aProjet, whether it is ETL or not. The journal state is reset for
        /// each project before its file is opened.
        /// </summary>
        public virtual void EcrireErreurDansLog(string aMessage, [DefaultParameterValue(null)] TmrProjet aProjet)
        {
            CsvExportState journal = default(CsvExportState);
            int num2;
            int num3 = 0;
            num2 = this.Count - 1;
            int i = num3;
            if (num2 >= i)
            {
                num2++;
                do
                {
                    if (((aProjet == null) && this[i].IsETL) || ((aProjet != null) && object.Equals(this[i], aProjet)))
                    {
                        bool isFichierOuvert = true;
                        string str = this[i].FichierLog(this[i].IsGenererJournalCSV, "");
                        journal.CurrentProjet = this[i];
                        journal.EnteteCSV = "";
                        journal.LigneCSV = "";
                        // IsNouveauFichier sets the writer's append flag. In CSV mode, it also
                        // decides whether a header line goes before the data line.
                        journal.IsNouveauFichier = !SysUtils.FileExists(str);
                        try
                        {
                            journal.writer = mrCommun.Units.mrCommun.GetWriter(str, !journal.IsNouveauFichier, journal.CurrentProjet.IsUnicode);
                        }
                        catch (Exception exception1)
                        {
                            // If the usual log cannot be opened, FichierLog builds a second name
                            // with a suffix formatted from the current date and time, and the
                            // writer's first line names the path that failed. Thrown objects that
                            // do not derive from Exception arrive wrapped and are unwrapped into
                            // LastError.
                            object wrappedException;
                            string str2;
                            if (exception1 is RuntimeWrappedException)
                            {
                                wrappedException = ((RuntimeWrappedException) exception1).WrappedException;
                            }
                            else
                            {
                                wrappedException = exception1;
                            }
                            Borland.Delphi.Units.System.LastError = wrappedException;
                            str2 = str;
                            str = this[i].FichierLog(this[i].IsGenererJournalCSV, SysUtils.FormatDateTime("_yyyymmdd_hhss", SysUtils.Now()));
                            journal.IsNouveauFichier = !SysUtils.FileExists(str);
                            try
                            {
                                journal.writer = mrCommun.Units.mrCommun.GetWriter(str, !journal.IsNouveauFichier, journal.CurrentProjet.IsUnicode);
                                object[] args = new object[] { str2 };
                                journal.writer.WriteLine(SysUtils.Format(mrResourceString.rs_ImpLireFichier, args));
                            }
                            catch (Exception exception4)
                            {
                                object obj2;
                                if (exception4 is RuntimeWrappedException)
                                {
                                    obj2 = ((RuntimeWrappedException) exception4).WrappedException;
                                }
                                else
                                {
                                    obj2 = exception4;
                                }
                                Borland.Delphi.Units.System.LastError = obj2;
                                // When the fallback also fails, only the pData product shows a
                                // dialog. isFichierOuvert becomes false either way, so nothing is
                                // logged for this project.
                                if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData)
                                {
                                    object[] objArray2 = new object[] { str };
                                    mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.rs_ImpLireFichier, objArray2), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                                }
                                isFichierOuvert = false;
                            }
                            Borland.Delphi.Units.System.LastError = null;
                        }
                        if (isFichierOuvert)
                        {
                            AppendJournalRow(ref journal, "", "", "", true);
                            AppendJournalRow(ref journal, mrResourceString.rs_Produit, " \t\t= ", mrEditeur.Units.mrEditeur.GetNomProduit(mrProjet.Units.mrProjet.QuelProduit, TTableurType.tExcel), false);
                            AppendJournalRow(ref journal, mrResourceString.rs_Version, " \t\t= ", mrConstante.Units.mrConstante.GetVersion(), false);
                            // These rows exist only in CSV mode and carry empty values, so each of
                            // these columns gets a header cell and an empty data cell.
                            if (journal.CurrentProjet.IsGenererJournalCSV)
                            {
                                AppendJournalRow(ref journal, mrResourceString.rs_Modele, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_Type, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_ModeInsertion, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_NombreDeLigne, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_NombreDeColonne, "", "", false);
                            }
                            AppendJournalRow(ref journal, mrResourceString.rs_Date, " \t\t\t= ", SysUtils.DateToStr(SysUtils.Date()), false);
                            AppendJournalRow(ref journal, mrResourceString.rs_Heure, " \t\t= ", SysUtils.FormatDateTime("hh:nn:ss:zzz", DateUtils.TimeOf(SysUtils.Now())), true);
                            if (journal.CurrentProjet.IsGenererJournalCSV)
                            {
                                AppendJournalRow(ref journal, mrResourceString.rs_HeureDebut, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_HeureFin, "", "", false);
                                AppendJournalRow(ref journal, mrResourceString.rs_Duree, "", "", false);
                            }
                            AppendJournalRow(ref journal, mrResourceString.rs_Machine, " \t\t= ", mrCommun.Units.mrCommun.GetNomMachine(), false);
                            AppendJournalRow(ref journal, mrResourceString.rs_Session, " \t\t= ", mrCommun.Units.mrCommun.GetNomSessionWindows(), false);
                            AppendJournalRow(ref journal, mrResourceString.rs_NomProjet, " \t\t= ", journal.CurrentProjet.NomAvecMySystem(), false);
                            if (journal.CurrentProjet.IsGenererJournalCSV)
                            {
                                AppendJournalRow(ref journal, mrResourceString.rs_Resultat, "", "", false);
                            }
                            AppendJournalRow(ref journal, mrResourceString.rs_Message, " \t\t= ", aMessage, false);
                            AppendJournalRow(ref journal, "", "", "", true);
                            AppendJournalRow(ref journal, mrConstante.Units.mrConstante.cPetitTrait, "", "", true);
                            AppendJournalRow(ref journal, mrConstante.Units.mrConstante.cPetitTrait, "", "", true);
                            AppendJournalRow(ref journal, "", "", "", true);
                            // CloseJournal writes the accumulated CSV lines and frees the writer.
                            // In text mode, every row has already been written.
                            CloseJournal(ref journal);
                        }
                    }
                    i++;
                }
                while (i != num2);
            }
        }

        /// <summary>
        /// In CSV mode, the key becomes a header cell only for a new file, and the value becomes a
        /// data cell. Each cell is quoted with inner quotes doubled and ends with ';', so He said
        /// "hi" becomes "He said ""hi"";". Text-only rows are dropped in CSV mode. In text mode,
        /// each row is written at once as key + separator + value.
        /// </summary>
        private static void AppendJournalRow(ref CsvExportState a, string key, string separator, string Value, [DefaultParameterValue(false)] bool IsSeleumentFichierTxt)
        {
            if (a.CurrentProjet.IsGenererJournalCSV)
            {
                if (!IsSeleumentFichierTxt)
                {
                    if (a.IsNouveauFichier)
                    {
                        a.EnteteCSV = a.EnteteCSV + "\"" + SysUtils.StringReplace(key, "\"", "\"\"", TReplaceFlags.rfReplaceAll) + "\";";
                    }
                    a.LigneCSV = a.LigneCSV + "\"" + SysUtils.StringReplace(Value, "\"", "\"\"", TReplaceFlags.rfReplaceAll) + "\";";
                }
            }
            else
            {
                a.writer.WriteLine(key + separator + Value);
            }
        }

        /// <summary>
        /// For a new file, the header is written before the data line, so an appended CSV keeps its
        /// single header at the top. The writer is freed in both modes.
        /// </summary>
        private static void CloseJournal(ref CsvExportState a)
        {
            if (a.CurrentProjet.IsGenererJournalCSV)
            {
                if (a.IsNouveauFichier)
                {
                    a.writer.WriteLine(a.EnteteCSV);
                }
                a.writer.WriteLine(a.LigneCSV);
            }
            TObjectHelper.Free(a.writer);
        }

        [BrowsableAttribute(false), IndexerName("Items")]
        public TmrProjet this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }
        }

        /// <summary>
        /// Indexed accessor for the ETL items that delegates to GetETL, so an ETL position past the
        /// end gives null.
        /// </summary>
        [SpecialName]
        public TmrProjet get_ETL(int Index)
        {
            return this.GetETL(Index);
        }

        /// <summary>
        /// Runs the class constructor of mrProjet.Units.mrProjet before this type's static state is
        /// used.
        /// </summary>
        static TmrProjetList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
        }
    }
}
