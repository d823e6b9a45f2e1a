/*
 * Runs a self-check of the spreadsheet layer and the other converted libraries, ending in an exit
 * code. Main registers the EPPlus engine with FabriqueTableur before any workbook is asked for,
 * writes one grid into two new workbooks, reopens both to check values, masks, merge, comment and
 * conditional formats, then compares them cell by cell. The translation, schema and reporting
 * engine checks follow in the workbook's folder. Every check goes through Verifier, and the 0s and
 * 1s it returns add up to the count of discrepancies.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using MyExcelEPPlus.FW.Classe;
using MyExcelEPPlus.FW.Helper;
using MyTableur.FW.Classe;
using MyTableur.FW.Helper;
using MyTableur.FW.Interface;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Struct;

namespace Start
{
    /// <summary>
    /// Le démarrage du programme : fait la part de l'hôte (crée les vraies classes et les met en route).
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// L'hôte enregistre le moteur EPPlus : un classeur neuf, ou un classeur ouvert depuis un fichier
        /// </summary>
        private static void EnregistrerMoteurEPPlus()
        {
            // Two builders are given: a new workbook built with "Feuil1", and a workbook opened
            // from a path, where the visibility flag is not used.
            FabriqueTableur.Initialiser(() => new MyTableurEPPlus("Feuil1"), (chemin, isVisible) => new MyTableurEPPlus(chemin, null));
        }

        /// <summary>
        /// Alerte : montant supérieur à 1000 en rouge, et un jeu de trois icônes
        /// </summary>
        private static Alerte CreerAlerte()
        {
            // Bold, right-aligned on a misty rose fill; the font colour is then changed from the
            // black Creer sets to dark red.
            var rouge = FormatCellule.Creer(true, Color.MistyRose, EnumAlignementHorizontal.Droite);
            rouge.ForeColor = Color.DarkRed;
            // Only Alerte1 is switched on, with the operator SuperieurA and 1000 as its value;
            // Alerte2 is off and Alerte3 stays null. The same Alerte object is shared by both
            // amount cells.
            return new Alerte
            {
                IsAlerte = true, IsAlerteAvanced = true, TypeAlerteAvancee = EnumAlerteAvanced.Icone1,
                Alerte1 = new AlerteClassique { IsAlerte = true, OperateurTableur = EnumOperateurTableur.SuperieurA, Valeur1 = "1000", Valeur2 = "", Format = rouge },
                Alerte2 = new AlerteClassique { IsAlerte = false, Valeur1 = "", Valeur2 = "" }
            };
        }

        /// <summary>
        /// Grille [colonne, ligne] de 3 x 5 : un titre fusionné, des en-têtes, des textes, des montants masqués
        /// avec alerte, des dates, et une cellule vide sans format
        /// </summary>
        private static CelluleTableur[,] CreerGrille()
        {
            var titre = FormatCellule.Creer(true, Color.LightGray, EnumAlignementHorizontal.Centre);
            var entete = FormatCellule.Creer(true, null, EnumAlignementHorizontal.Centre);
            var texte = FormatCellule.Creer(false, null, EnumAlignementHorizontal.Gauche);
            var nombre = FormatCellule.Creer(false, null, EnumAlignementHorizontal.Droite);
            var alerte = CreerAlerte();
            // Indexed [column, row]: written at C5, grid[1, 2] lands in D7 and grid[2, 4] in E9,
            // the cells Main later checks.
            var grille = new CelluleTableur[3, 5];
            // ColumnSpan 3 with IsFusion spans the title over C5:E5; grid[1, 0] and grid[2, 0]
            // stay null.
            grille[0, 0] = new CelluleTableur(titre, "Ventes", null, null) { ColumnSpan = 3, IsFusion = true };
            grille[0, 1] = new CelluleTableur(entete, "Produit", null, null);
            grille[1, 1] = new CelluleTableur(entete, "Montant", null, null);
            grille[2, 1] = new CelluleTableur(entete, "Date", null, null);
            grille[0, 2] = new CelluleTableur(texte, "Pommes", null, null);
            grille[1, 2] = new CelluleTableur(nombre, 1234.5, "#,##0.00", alerte);
            grille[2, 2] = new CelluleTableur(nombre, new DateTime(2026, 1, 15), "dd/mm/yyyy", null);
            grille[0, 3] = new CelluleTableur(texte, "Poires", null, null);
            grille[1, 3] = new CelluleTableur(nombre, 987.25, "#,##0.00", alerte);
            grille[2, 3] = new CelluleTableur(nombre, new DateTime(2026, 2, 1), "dd/mm/yyyy", null);
            grille[0, 4] = new CelluleTableur(titre, "Total", null, null);
            // The total is written by hand, 1234.5 + 987.25 = 2221.75; nothing computes it.
            grille[1, 4] = new CelluleTableur(titre, 2221.75, "#,##0.00", null);
            // No format and no value, which Main expects to read back as null in E9.
            grille[2, 4] = new CelluleTableur(null, null, null, null);
            return grille;
        }

        /// <summary>
        /// La suite de traduction : un répartiteur charge un fichier de traductions dans son composant
        /// de langue et passe de la langue 1 à la langue 2
        /// </summary>
        private static int ChangerLangue(string dossier)
        {
            var fichier = Path.Combine(dossier, "Start.sil");
            // DELIMITER sets the text that separates translations, Language_1 and Language_2 name
            // the two languages, and the string line holds Ventes for language 1 and Sales for
            // language 2.
            File.WriteAllText(fichier,
                "[OPTIONS]\r\nDELIMITER=~!@#\r\n" +
                "[Language names - for internal use only!]\r\nLanguage_1=Francais\r\nLanguage_2=English\r\n" +
                "[Strings]\r\nTDataModule.strTitre=Ventes~!@#Sales\r\n");
            // The string key pairs TDataModule, the class of this owner, with strTitre, the
            // identifier GetText reads.
            var proprietaire = new Borland.Vcl.TDataModule(null);
            // The dispatcher gets its file before the language component is linked to it, and both
            // share one owner.
            var repartiteur = new raltaLia.TsiLangDispatcher(proprietaire) { FileName = fichier };
            var langue = new raltaLia.TsiCustomLang(proprietaire) { LangDispatcher = repartiteur };
            var avant = langue.GetText("strTitre");
            // Only the dispatcher is switched; the language component is read again without being
            // touched.
            repartiteur.ActiveLanguage = 2;
            var apres = langue.GetText("strTitre");
            Console.WriteLine("Traduction : " + avant + " -> " + apres + " (" + repartiteur.Language + ")");
            return Verifier("langue 2 active", avant == "Ventes" && apres == "Sales");
        }

        /// <summary>
        /// Les noeuds de schéma XML : un schéma lu, ses éléments et ses énumérations listés
        /// </summary>
        private static int LireSchema(string dossier)
        {
            var fichier = Path.Combine(dossier, "Start.xsd");
            File.WriteAllText(fichier,
                "<?xml version=\"1.0\"?>\n<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n" +
                "  <xs:element name=\"Vente\"/>\n  <xs:element name=\"Produit\"/>\n" +
                "  <xs:simpleType name=\"TStatut\"><xs:restriction base=\"xs:string\">" +
                "<xs:enumeration value=\"Ouverte\"/><xs:enumeration value=\"Close\"/></xs:restriction></xs:simpleType>\n</xs:schema>\n");
            var document = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
            document.LoadFromFile(fichier);
            var racine = (Borland.Vcl.TXMLNode)document.DocumentElement;
            var elements = (Borland.Vcl.TXMLElementDefs)Borland.Vcl.TXMLElementDefs.cdo.ggl.__nf13772e5a09d564c03722dfc(racine, default(Borland.Vcl.clv));
            // ChildNodes is indexed by qualified name, walking from the root to xs:simpleType and
            // then xs:restriction, whose xs:enumeration children hold the values.
            var restriction = (Borland.Vcl.TXMLNode)racine.ChildNodes["xs:simpleType"].ChildNodes["xs:restriction"];
            var valeurs = (Borland.Vcl.TXMLEnumerationCollection)Borland.Vcl.TXMLEnumerationCollection.cdw.ggs.__nf13772e5a09d564c03722dfc(restriction, default(Borland.Vcl.clv));
            // Both lists are built with ToList before document.Free below, so nothing is read from
            // the document after it is freed.
            var noms = Enumerable.Range(0, elements.Count).Select(i => ((Borland.Vcl.IXMLSchemaItem)elements.get_Nodes(i)).Name).ToList();
            var enumeres = Enumerable.Range(0, valeurs.Count).Select(i => ((Borland.Vcl.IXMLEnumeration)valeurs.get_Nodes(i)).Value).ToList();
            Console.WriteLine("Schéma : éléments " + string.Join(", ", noms) + " ; TStatut " + string.Join(", ", enumeres));
            document.Free();
            // SequenceEqual also checks order: names must come back as Vente then Produit, values
            // as Ouverte then Close.
            return Verifier("schéma relu", noms.SequenceEqual(new[] { "Vente", "Produit" }) && enumeres.SequenceEqual(new[] { "Ouverte", "Close" }));
        }

        private static int Main(string[] args)
        {
            Console.WriteLine("Démarrage");
            EnregistrerMoteurEPPlus();
            // The first argument, if any, is the output path, else Start.xlsx beside the program;
            // the reference then becomes Start.reference.xlsx, since ChangeExtension replaces
            // .xlsx.
            var chemin = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Start.xlsx");
            var cheminReference = Path.ChangeExtension(chemin, ".reference.xlsx");

            // Classeur neuf, feuille "Données", grille écrite en C5, commentaire, relecture, enregistrement
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                var origine = tableur.GetRange("Données!C5");
                tableur.Ecrire(origine, CreerGrille(), true, true, true, null, null, null, null, null, false);
                tableur.EcrireCommentaire(origine, 0, 0, "Ventes du trimestre");
                Console.WriteLine("Feuilles : " + string.Join(", ", tableur.GetFeuilles(false)));
                Console.WriteLine("Commentaire de C5 : " + tableur.LireCommentaire(origine));
                // C5:E9 is exactly the 3 x 5 grid; null values print as (vide).
                foreach (var ligne in tableur.LirePlage(new FeuillePlage("Données!C5:E9")))
                {
                    Console.WriteLine("  | " + string.Join(" | ", ligne.Select(v => v ?? "(vide)")));
                }
                tableur.EnregistrerSous(chemin, EnumFormat.Excel);
                Console.WriteLine("Enregistré : " + chemin);
            }

            // Un classeur de référence écrit depuis la même grille, à comparer au premier
            using (var reference = FabriqueTableur.SeConnecter())
            {
                // A fresh grid written at the same corner, so a match is expected cell for cell.
                reference.Ecrire(reference.GetRange("Données!C5"), CreerGrille(), true, true, true, null, null, null, null, null, false);
                reference.EnregistrerSous(cheminReference, EnumFormat.Excel);
            }

            // Le fichier rouvert garde les valeurs et les formats donnés
            var erreurs = 0;
            // Both saved files are reopened from disk; the casts to MyRangeEPPlus below reach the
            // EPPlus range, its Style and its Worksheet.
            using (var relu = TableurHelper.GetTableur(false, chemin, false))
            using (var reference = TableurHelper.GetTableur(false, cheminReference, false))
            {
                var montant = (MyRangeEPPlus)relu.GetRange("Données!D7");
                var date = (MyRangeEPPlus)relu.GetRange("Données!E7");
                var titre = (MyRangeEPPlus)relu.GetRange("Données!C5");
                // Equals(object, object) compares the boxed value, so a stored double 1234.5
                // passes while another numeric type such as decimal would not.
                erreurs += Verifier("D7 = 1234.5, masque #,##0.00", Equals(montant.Valeur, 1234.5) && montant.MyRange.Style.Numberformat.Format == "#,##0.00");
                erreurs += Verifier("E7 = 15/01/2026, masque dd/mm/yyyy", date.MyRange.GetValue<DateTime>() == new DateTime(2026, 1, 15) && date.MyRange.Style.Numberformat.Format == "dd/mm/yyyy");
                erreurs += Verifier("E9 vide", relu.GetRange("Données!E9").Valeur == null);
                // FFD3D3D3 is Color.LightGray, the title's fill, with alpha FF in front.
                erreurs += Verifier("C5:E5 fusionné, gras, fond gris", titre.MyRange.Merge && titre.MyRange.Style.Font.Bold && titre.MyRange.Style.Fill.BackgroundColor.Rgb == "FFD3D3D3");
                erreurs += Verifier("commentaire de C5", relu.LireCommentaire(titre) == "Ventes du trimestre");
                // Four conditional formats on the sheet: a rule and an icon set for each of D7 and
                // D8.
                erreurs += Verifier("alertes de D7 et D8 (règle et icônes)", montant.MyRange.Worksheet.ConditionalFormatting.Count == 4);

                var origineReference = reference.GetRange("Données!C5");
                string message = null;
                // x runs over the 3 columns and y over the 5 rows of the grid, each picking one
                // cell from both corners; All stops at the first mismatch, so message then
                // describes that cell, or the last cell compared if all match.
                var isIdentique = Enumerable.Range(0, 5).All(y => Enumerable.Range(0, 3).All(x =>
                    relu.GetRange(titre, 1, 1, x, y).Equals(reference.GetRange(origineReference, 1, 1, x, y), out message)));
                string messageAlertes;
                // &= always runs this comparison, even after a cell mismatch, so messageAlertes is
                // always assigned before it is used below.
                isIdentique &= HelperEPPlus.ComparerConditionalFormatting(
                    ((MyRangeEPPlus)origineReference).MyRange.Worksheet.ConditionalFormatting, montant.MyRange.Worksheet.ConditionalFormatting, out messageAlertes);
                erreurs += Verifier("identique à la référence (" + message.Trim() + messageAlertes.Trim() + ")", isIdentique);
            }
            var dossier = Path.GetDirectoryName(Path.GetFullPath(chemin));
            erreurs += ChangerLangue(dossier);
            erreurs += LireSchema(dossier);
            erreurs += Moteur.Demarrer(dossier);
            Console.WriteLine(erreurs == 0 ? "Vérification : OK" : "Vérification : " + erreurs + " écart(s)");
            // Exit code 0 when every check passed, 1 otherwise; the count itself is only printed.
            return erreurs == 0 ? 0 : 1;
        }

        /// <summary>
        /// Returns 1 for a failed check so callers can sum the discrepancies.
        /// </summary>
        private static int Verifier(string libelle, bool isVrai)
        {
            Console.WriteLine((isVrai ? "  ok   " : "  ÉCART ") + libelle);
            return isVrai ? 0 : 1;
        }
    }
}
