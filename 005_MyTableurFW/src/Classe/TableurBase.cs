/*
 * Defines the abstract contract a spreadsheet backend implements: reading ranges, comments,
 * selections, named zones, sheets, number masks and saving. It also holds the few shared routines
 * built on that contract. GetRange turns a text address into a range through DefinirRange or
 * DefinirZone. Ecrire is the write pipeline: it sizes the target range from the cell array, clears
 * it through ViderRange, hands the transposed array to the backend's InterneEcrire, optionally
 * autofits, then merges or drills spanned cells. IsExcel2010OuSuperieur caches a version check in
 * a static field shared by all instances.
 */
using GalroVik;
using MyTableur.FW.Extension;
using MyTableur.FW.Interface;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Struct;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyTableur.FW.Classe
{
    public abstract class TableurBase : IDisposable
    {
        /// <summary>
        /// Null until IsExcel2010OuSuperieur is first read; afterwards it holds the answer for the
        /// rest of the process.
        /// </summary>
        private static bool? isExcel2010OuSuperieur;

        public abstract void Dispose();

        public abstract List<List<object>> LirePlage(FeuillePlage feuillePlage);

        protected abstract void ViderContenu(IMyRange range);

        public abstract void EcrireCommentaire(IMyRange cellule, int decallageLigne, int decallageColonne, params string[] commentaire);

        public abstract string LireCommentaire(IMyRange cellule);

        public abstract FeuillePlage GetSelectionActive();

        public abstract IMyRange GetCelluleActive();

        public abstract void SetSelectionActive(FeuillePlage selection);

        public abstract IMyRange GetCelluleCommentaireEC(Func<string, IReportDeTableur> getCommentaire = null);

        public abstract void AppliquerMasqueAffichage(IMyRange cellule, int decalageLigne, int decalageColonne, int nbLigne, int nbColonne, string masque);

        public abstract string TraduireMasqueGeneral();

        public abstract string DonnerSeparateurDecimal();

        public abstract string DonnerSeparateurMillier();

        public abstract IMyRange DefinirRange(string feuille, string cellule);

        public abstract IMyRange DefinirZone(string zone);

        public abstract IMyWorksheet DefinirFeuille(string feuille);

        public abstract bool IsFeuilleExiste(string Feuille);

        public IMyRange GetRange(string CheminCellules)
        {
            // With a '!' the text is split into sheet and cell, and single quotes are removed from
            // the sheet part, so "'Feuil 1'!B2" becomes DefinirRange("Feuil 1", "B2"); only the
            // first two parts are used. Without '!' the whole text goes to DefinirZone.
            if (CheminCellules.Contains('!'))
            {
                var partAdresse = CheminCellules.Split('!');
                return this.DefinirRange(partAdresse[0].Replace("'", string.Empty), partAdresse[1]);
            }
            else
            {
                return this.DefinirZone(CheminCellules);
            }
        }

        public abstract void CreerFeuille(string Feuille);

        public abstract List<FeuilleCellule> DefinirReportClasseurEntier();

        public abstract List<Zone> GetZoneList();

        public abstract List<string> GetListValeurZone(string nomZone);

        public abstract void Figer();

        public abstract void Defiger();

        protected abstract void InterneEcrire(IMyRange cellule, CelluleTableur[,] tableauDeCellule, bool isAvecMasque, bool isAffecterFond,
                    IFormat bordureExterieurLigne, IFormat bordureExterieurColonne, IFormat bordureExterieurIndicateur, IFormat bordureExterieurTotalLigne, IFormat bordureExterieurTotalColonne);

        protected abstract void ViderFormat(IMyRange range);

        public abstract IMyRange GetRange(IMyRange range, int largeur, int hauteur, int offsetLargeur, int offsetHauteur);

        public abstract System.Drawing.Point GetPointCentralDuTableur();

        public abstract void Autofit(IMyRange range);

        protected abstract bool IsIntervertirTableau { get; }

        public abstract List<Tuple<IMyRange, string>> GetTousLesCommentaires(bool IsFeuilleActive);

        /// <summary>
        /// The first dimension of tableauDeCellule is the width passed to GetRange and the second
        /// is the height; x and y index it the same way in the span loop below.
        /// </summary>
        public void Ecrire(IMyRange cellule, CelluleTableur[,] tableauDeCellule, bool isAvecMasque, bool isAffecterFond,
            bool isAutoFit, IFormat bordureExterieurLigne, IFormat bordureExterieurColonne, IFormat bordureExterieurIndicateur, IFormat bordureExterieurTotalLigne, IFormat bordureExterieurTotalColonne,
            bool isViderFormat)
        {
            // InterneEcrire receives the transposed array, so a 3x2 input reaches it as 2x3; the
            // untransposed array is still used for sizing and spans.
            var tableauFinal = tableauDeCellule.Intervertir();
            IMyRange celluleATraiter = null;

            // The area that is cleared and autofitted is exactly the array's footprint starting at
            // cellule, with no offset.
            celluleATraiter = this.GetRange(cellule, tableauDeCellule.GetLength(0), tableauDeCellule.GetLength(1), 0, 0);

            // Vider la selection
            this.ViderRange(celluleATraiter, isViderFormat);

            // Runs after ViderRange has unmerged and emptied the footprint, so earlier merges
            // there cannot interfere with the new content.
            this.InterneEcrire(cellule, tableauFinal, isAvecMasque, isAffecterFond,
                bordureExterieurLigne, bordureExterieurColonne,
                bordureExterieurIndicateur, bordureExterieurTotalLigne, bordureExterieurTotalColonne);

            if (isAutoFit)
            {
                if (cellule.IsCelluleCommentaire)
                {
                    this.Autofit(celluleATraiter);
                }
                else
                {
                    this.Autofit(celluleATraiter);
                }
            }

            // `is` is false for null, so the span loop only runs when at least one cell is
            // non-null.
            if (tableauDeCellule.Enumerer().Any(m => m is CelluleTableur))
            {
                for (int x = 0; x < tableauDeCellule.GetLength(0); x++)
                {
                    for (int y = 0; y < tableauDeCellule.GetLength(1); y++)
                    {
                        var celluleCourante = tableauDeCellule[x, y];
                        if (celluleCourante != null)
                        {
                            // A RowSpan other than 1 takes priority. A cell with both spans set is
                            // handled only as a 1-wide block of RowSpan cells at offset (x, y).
                            // ColumnSpan is checked only when RowSpan is 1.
                            if (celluleCourante.RowSpan != 1)
                            {
                                if (celluleCourante.IsFusion)
                                {
                                    this.GetRange(celluleATraiter, 1, celluleCourante.RowSpan, x, y).Merge();
                                }
                                // Merge and Drill are independent, so a cell flagged for both gets
                                // the same range merged and drilled; Drill gets true for row spans
                                // and false for column spans.
                                if (celluleCourante.IsDrill)
                                {
                                    this.GetRange(celluleATraiter, 1, celluleCourante.RowSpan, x, y).Drill(true);
                                }
                            }
                            else if (celluleCourante.ColumnSpan != 1)
                            {
                                if (celluleCourante.IsFusion)
                                {
                                    this.GetRange(celluleATraiter, celluleCourante.ColumnSpan, 1, x, y).Merge();
                                }
                                if (celluleCourante.IsDrill)
                                {
                                    this.GetRange(celluleATraiter, celluleCourante.ColumnSpan, 1, x, y).Drill(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unmerges before clearing content, then clears formats only when asked, so formatting
        /// survives when isViderFormat is false.
        /// </summary>
        public void ViderRange(IMyRange range, bool isViderFormat)
        {
            range.Unmerge();
            this.ViderContenu(range);
            if (isViderFormat)
            {
                this.ViderFormat(range);
            }
        }

        public abstract void Calculate();

        public abstract bool ChercherDansLaPage(string nomPage, object valeurAChercher);

        public abstract void SetFocus();

        public abstract void Fermer(bool isSauvegarder);

        public abstract string NomClasseur { get; }

        public abstract string GetAdresseZone(string NomZone);

        public abstract void EnregistrerSous(string cheminDestination, EnumFormat format);

        public abstract void Enregistrer();

        public static bool IsExcel2010OuSuperieur
        {
            get
            {
                // The first read opens a connection through FabriqueTableur, asks that instance,
                // and disposes it; later reads return the cached value without connecting.
                if (!isExcel2010OuSuperieur.HasValue)
                {
                    using (var tableurSvc = FabriqueTableur.SeConnecter())
                    {
                        isExcel2010OuSuperieur = tableurSvc.GetIsExcel2010OuSuperieur();
                    }
                }
                return isExcel2010OuSuperieur.Value;
            }
        }

        public abstract bool GetIsExcel2010OuSuperieur();

        public abstract void NettoyageZone(IMyRange range, IReportDeTableur report);

        public abstract System.Collections.Generic.List<string> GetFeuilles(bool inclureFeuilleCached);

        public abstract void AfficherTableur();
    }
}
