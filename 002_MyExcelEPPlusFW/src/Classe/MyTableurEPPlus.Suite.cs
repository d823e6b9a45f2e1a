/*
 * Reads and presents the workbook held in the EPPlus package through the shared spreadsheet
 * interface: values of ranges and named zones, cell comments, the selection, saving, and
 * conditional formatting as data bars and colour scales. Most reads go through GetFeuille, which
 * maps an empty sheet name to the active sheet, and LireValeurs, which walks a range row by row
 * into nested lists. DefinirZone and SetSelectionActive change the active sheet. Later calls that
 * pass an empty sheet name, and GetTousLesCommentaires limited to the active sheet, then act on
 * that sheet. The three formatting helpers take their colours from GetCouleurs, ordered from the
 * lowest value to the highest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using MyTableur.FW.Classe;
using MyTableur.FW.Interface;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Struct;
using OfficeOpenXml;
using EPPlus = OfficeOpenXml;

namespace MyExcelEPPlus.FW.Classe
{
    /// <summary>
    /// Suite de la classe partielle MyTableurEPPlus : lecture, commentaires, sélection, zones nommées,
    /// enregistrement, et les alertes avancées en barres et nuances
    /// </summary>
    public partial class MyTableurEPPlus
    {
        /// <summary>
        /// Préfixe des styles nommés créés à l'écriture, suivi d'un numéro
        /// </summary>
        private const string IDENTIFIANT_CONDITIONNE = "MyTableurStyle";

        /// <summary>
        /// Feuille donnée par son nom (la feuille active si le nom est vide)
        /// </summary>
        private EPPlus.ExcelWorksheet GetFeuille(string nom)
        {
            // An empty or null name means the current active sheet; any other name is looked up by
            // name in the workbook's sheet collection.
            return string.IsNullOrEmpty(nom) ? feuilleActive : package.Workbook.Worksheets[nom];
        }

        /// <summary>
        /// Valeurs de la plage, ligne par ligne (une cellule vide donne null)
        /// </summary>
        private static List<List<object>> LireValeurs(EPPlus.ExcelRangeBase plage)
        {
            var lignes = new List<List<object>>();
            // Rows and columns run from the range's start to its end inclusive; e.g. B2:C3 gives
            // two lists of two values, [B2, C2] then [B3, C3], and a single cell gives one list of
            // one value.
            for (var ligne = plage.Start.Row; ligne <= plage.End.Row; ligne++)
            {
                var valeurs = new List<object>();
                for (var colonne = plage.Start.Column; colonne <= plage.End.Column; colonne++)
                {
                    // Each value is read from the sheet by absolute row and column, so the loops
                    // use sheet coordinates rather than offsets inside the range; an empty cell
                    // yields null.
                    valeurs.Add(plage.Worksheet.Cells[ligne, colonne].Value);
                }
                lignes.Add(valeurs);
            }
            return lignes;
        }

        public override List<List<object>> LirePlage(FeuillePlage feuillePlage)
        {
            return LireValeurs(GetFeuille(feuillePlage.Feuille).Cells[feuillePlage.Plage]);
        }

        public override string LireCommentaire(IMyRange cellule)
        {
            // A cell without a comment gives null, not an empty text.
            var commentaire = (cellule as MyRangeEPPlus).MyRange.Comment;
            return commentaire == null ? null : commentaire.Text;
        }

        public override FeuillePlage GetSelectionActive()
        {
            // The selection is paired with the active sheet's name, so the result can be passed
            // back unchanged to SetSelectionActive.
            return new FeuillePlage(feuilleActive.Name, feuilleActive.View.SelectedRange);
        }

        public override void SetSelectionActive(FeuillePlage selection)
        {
            // The active sheet is switched before selecting, so the range is selected on the sheet
            // named in the selection and that sheet stays active afterwards; an empty sheet name
            // keeps the current one.
            feuilleActive = GetFeuille(selection.Feuille);
            feuilleActive.Select(selection.Plage);
        }

        /// <summary>
        /// Plage d'une zone nommée du classeur ; sa feuille devient la feuille active
        /// </summary>
        public override IMyRange DefinirZone(string zone)
        {
            var plage = package.Workbook.Names[zone];
            // The zone's sheet becomes the active one, so following calls with an empty sheet name
            // work where the zone lives.
            feuilleActive = plage.Worksheet;
            return new MyRangeEPPlus(this, plage);
        }

        /// <summary>
        /// Pour chaque feuille, les cellules portant un commentaire (l'emplacement d'un report)
        /// </summary>
        public override List<FeuilleCellule> DefinirReportClasseurEntier()
        {
            var result = new List<FeuilleCellule>();
            foreach (var feuille in package.Workbook.Worksheets)
            {
                // Every sheet gets an entry, even one without a comment, whose list of cells then
                // stays empty.
                var feuilleCellule = new FeuilleCellule { Worksheet = new MyWorksheetEPPlus(feuille, this) };
                foreach (EPPlus.ExcelComment commentaire in feuille.Comments)
                {
                    // Each comment's address is turned back into a cell of the same sheet, wrapped
                    // for the shared interface.
                    feuilleCellule.Cellules.Add(new MyRangeEPPlus(this, feuille.Cells[commentaire.Address]));
                }
                result.Add(feuilleCellule);
            }
            return result;
        }

        public override List<Zone> GetZoneList()
        {
            return package.Workbook.Names.Select(nom => new Zone(nom.Name, nom.FullAddress, nom.NameComment)).ToList();
        }

        public override List<string> GetListValeurZone(string nomZone)
        {
            // The zone's values are flattened row after row into one list and each is turned into
            // text; e.g. a 2x2 zone holding 1, 2 / 3, empty gives "1", "2", "3" and an empty
            // string, since Convert.ToString of a null object returns an empty string.
            return LireValeurs(package.Workbook.Names[nomZone]).SelectMany(ligne => ligne).Select(valeur => Convert.ToString(valeur)).ToList();
        }

        public override string GetAdresseZone(string NomZone)
        {
            return package.Workbook.Names[NomZone].FullAddress;
        }

        public override List<Tuple<IMyRange, string>> GetTousLesCommentaires(bool IsFeuilleActive)
        {
            // With IsFeuilleActive only the active sheet is searched; otherwise every sheet, in
            // workbook order.
            var feuilles = IsFeuilleActive ? new[] { feuilleActive } : package.Workbook.Worksheets.ToArray();
            return feuilles.SelectMany(feuille => feuille.Comments.Cast<EPPlus.ExcelComment>()
                    .Select(commentaire => Tuple.Create<IMyRange, string>(new MyRangeEPPlus(this, feuille.Cells[commentaire.Address]), commentaire.Text)))
                .ToList();
        }

        public override void Calculate()
        {
            package.Workbook.Calculate();
        }

        public override bool ChercherDansLaPage(string nomPage, object valeurAChercher)
        {
            var feuille = package.Workbook.Worksheets[nomPage];
            // A sheet name not found gives false; otherwise values are compared with
            // object.Equals, so the type must match too: the double 5.0 stored in a cell does not
            // equal the int 5.
            return feuille != null && feuille.Cells.Any(cellule => Equals(cellule.Value, valeurAChercher));
        }

        /// <summary>
        /// Enregistre le classeur dans le fichier donné ; EPPlus n'écrit que le format Excel
        /// </summary>
        public override void EnregistrerSous(string cheminDestination, EnumFormat format)
        {
            // Any format other than Excel is refused before anything is written to disk.
            if (format != EnumFormat.Excel)
            {
                throw new NotSupportedException("Format d'enregistrement non géré par EPPlus : " + format);
            }
            package.SaveAs(new FileInfo(cheminDestination));
        }

        public override void Enregistrer()
        {
            package.Save();
        }

        /// <summary>
        /// The workbook lives in memory through EPPlus, with no application window to show, so this
        /// does nothing.
        /// </summary>
        public override void AfficherTableur()
        {
        }

        private void AjouterBarreDeDonnee(EPPlus.ExcelRange range, IAlerte alerte)
        {
            // A data bar uses only the first colour, so a kind that returns two or three colours
            // still works and takes the lowest one.
            range.ConditionalFormatting.AddDatabar(GetCouleurs(alerte.TypeAlerteAvancee)[0]);
        }

        private void AjouterTrie2Couleurs(EPPlus.ExcelRange range, IAlerte alerte)
        {
            var couleurs = GetCouleurs(alerte.TypeAlerteAvancee);
            // Colours 0 and 1 become the low and high ends; a bar kind returns a single colour, so
            // couleurs[1] throws IndexOutOfRangeException for it.
            var nuance = range.ConditionalFormatting.AddTwoColorScale();
            nuance.LowValue.Color = couleurs[0];
            nuance.HighValue.Color = couleurs[1];
        }

        private void AjouterTrie3Couleurs(EPPlus.ExcelRange range, IAlerte alerte)
        {
            var couleurs = GetCouleurs(alerte.TypeAlerteAvancee);
            // Needs three colours for low, middle and high; e.g. NuanceBleuRouge gives blue for
            // the lowest values, white in the middle and red for the highest.
            var nuance = range.ConditionalFormatting.AddThreeColorScale();
            nuance.LowValue.Color = couleurs[0];
            nuance.MiddleValue.Color = couleurs[1];
            nuance.HighValue.Color = couleurs[2];
        }

        /// <summary>
        /// Couleurs d'une barre ou d'une nuance, de la plus petite valeur à la plus grande, d'après son nom
        /// (une nuance de trois couleurs passe par le jaune, ou par le blanc entre bleu et rouge)
        /// </summary>
        private static Color[] GetCouleurs(EnumAlerteAvanced alerte)
        {
            // Bar kinds return one colour, the Jaune/Rouge and Vert/Jaune nuances two, and the
            // last four kinds three; any kind not listed throws, so a new enum member needs a case
            // here.
            switch (alerte)
            {
                case EnumAlerteAvanced.BarreBleuFonce: return new[] { Color.DarkBlue };
                case EnumAlerteAvanced.BarreVert: return new[] { Color.Green };
                case EnumAlerteAvanced.BarreRouge: return new[] { Color.Red };
                case EnumAlerteAvanced.BarreJaune: return new[] { Color.Yellow };
                case EnumAlerteAvanced.BarreBleuClair: return new[] { Color.LightBlue };
                case EnumAlerteAvanced.BarreRose: return new[] { Color.Pink };
                case EnumAlerteAvanced.NuanceJauneRouge: return new[] { Color.Yellow, Color.Red };
                case EnumAlerteAvanced.NuanceRougeJaune: return new[] { Color.Red, Color.Yellow };
                case EnumAlerteAvanced.NuanceVertJaune: return new[] { Color.Green, Color.Yellow };
                case EnumAlerteAvanced.NuanceJauneVert: return new[] { Color.Yellow, Color.Green };
                case EnumAlerteAvanced.NuanceVertRouge: return new[] { Color.Green, Color.Yellow, Color.Red };
                case EnumAlerteAvanced.NuanceRougeVert: return new[] { Color.Red, Color.Yellow, Color.Green };
                case EnumAlerteAvanced.NuanceBleuRouge: return new[] { Color.Blue, Color.White, Color.Red };
                case EnumAlerteAvanced.NuanceRougeBleu: return new[] { Color.Red, Color.White, Color.Blue };
                default:
                    throw new Exception("Valeur inconnue d'EnumAlerteAvanced pour le tableur");
            }
        }
    }
}
