/*
 * Implements the spreadsheet abstraction on an EPPlus package held in memory, either created empty
 * with one sheet or loaded from a file. Most operations work through feuilleActive. The
 * constructors set it, and sheet lookups by name (DefinirRange, DefinirFeuille, CreerFeuille)
 * replace it, so the active sheet moves as callers address other sheets. InterneEcrire turns the
 * distinct IFormat values of a cell array into workbook named styles. It then writes each non-null
 * cell's value, style and number mask, and passes the cell's alert to the conditional-formatting
 * helpers, which build comparison rules or icon sets. The package reaches a caller through
 * SaveToStream and is released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using MyTableur.FW.Interface;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Classe;
using MyTableur.FW.Extension;
using MyTableur.FW.Struct;
using EPPlus = OfficeOpenXml;
using MyTableur.FW.Helper;
using System.Globalization;
using System.IO;

namespace MyExcelEPPlus.FW.Classe
{
    public partial class MyTableurEPPlus : MyTableur.FW.Classe.TableurBase
    {
        /// <summary>
        /// Holds the whole workbook for the object's lifetime. Every sheet, named style and
        /// conditional format created here lives in it, and Dispose releases it.
        /// </summary>
        private readonly EPPlus.ExcelPackage package;
        /// <summary>
        /// Attention, les index sont en base 1
        /// </summary>
        private EPPlus.ExcelWorksheet feuilleActive;

        /// <summary>
        /// Starts an empty workbook whose only sheet is nomOnglet, and that sheet is also the
        /// active sheet.
        /// </summary>
        public MyTableurEPPlus(string nomOnglet)
        {
            package = new EPPlus.ExcelPackage();
            feuilleActive = package.Workbook.Worksheets.Add(nomOnglet);
        }

        /// <summary>
        /// Loads an existing workbook. When a file with the same path plus the .suggest suffix
        /// exists, that file is opened instead, with the second EPPlus constructor argument set to
        /// true, and the given path is not read.
        /// </summary>
        public MyTableurEPPlus(string cheminClasseur, string nomOnglet)
        {
            if (File.Exists(cheminClasseur + ".suggest"))
            {
                package = new EPPlus.ExcelPackage(new FileInfo(cheminClasseur + ".suggest"), true);
            }
            else
            {
                package = new EPPlus.ExcelPackage(new FileInfo(cheminClasseur));
            }
            // With a null or empty sheet name, the sheet saved as active in the workbook (its
            // 0-based active tab) becomes the active sheet; a workbook without sheets has none.
            feuilleActive = String.IsNullOrEmpty(nomOnglet) ? package.Workbook.Worksheets.ElementAtOrDefault(package.Workbook.View.ActiveTab) : package.Workbook.Worksheets[nomOnglet];
        }

        /// <summary>
        /// Releases the package and everything in it, so the object cannot be used afterwards.
        /// </summary>
        public override void Dispose()
        {
            package.Dispose();
        }

        protected override void ViderContenu(IMyRange range)
        {
            // Values and formulas are cleared; styles, comments and merges are left to the caller.
            (range as MyRangeEPPlus).MyRange.Value = null;
        }

        /// <summary>
        /// A range from another implementation gives no comment and no error. For example, offsets
        /// 1 and 2 from B2 put the comment on D3.
        /// </summary>
        public override void EcrireCommentaire(IMyRange cellule, int decallageLigne, int decallageColonne, params string[] commentaire)
        {
            if (cellule is MyRangeEPPlus myRange)
            {
                // Positive offsets move the comment down and to the right of the given cell. Each
                // string of the array becomes one line of the comment text, and the author is empty.
                myRange.MyRange.Offset(decallageLigne, decallageColonne).AddComment(string.Join("\n", commentaire), string.Empty);
            }
        }

        /// <summary>
        /// The result is always A1 of the active sheet, whatever cell is selected in the workbook.
        /// </summary>
        public override IMyRange GetCelluleActive()
        {
            return new MyRangeEPPlus(this, feuilleActive.Cells["A1"]);
        }

        /// <summary>
        /// Also returns A1 of the active sheet, whatever callback is passed.
        /// </summary>
        public override IMyRange GetCelluleCommentaireEC(Func<string, IReportDeTableur> getCommentaire = null)
        {
            return new MyRangeEPPlus(this, feuilleActive.Cells[1, 1]);
        }

        public override void AppliquerMasqueAffichage(IMyRange cellule, int decalageLigne, int decalageColonne, int nbLigne, int nbColonne, string masque)
        {
        }

        /// <summary>
        /// This is the EPPlus name of the general number format, written the same way in every
        /// culture.
        /// </summary>
        public override string TraduireMasqueGeneral()
        {
            return "General";
        }

        /// <summary>
        /// These are fixed separators that do not depend on the current culture. They match the
        /// invariant separator that GetAlerte converts rule values to.
        /// </summary>
        public override string DonnerSeparateurDecimal()
        {
            return ".";
        }

        public override string DonnerSeparateurMillier()
        {
            return ",";
        }

        /// <summary>
        /// Looks up feuille by name and creates it when it is missing. It makes that sheet the
        /// active sheet and then addresses cellule in A1 notation, for example B3.
        /// </summary>
        public override IMyRange DefinirRange(string feuille, string cellule)
        {
            var worksheet = CreerorObtenirWorksheet(feuille);
            return new MyRangeEPPlus(this, worksheet.Cells[cellule]);
        }

        /// <summary>
        /// The name comparison uses ==, so it is exact and case-sensitive. The found or created
        /// sheet also replaces feuilleActive, so later calls that use the active sheet, such as
        /// GetCelluleActive or NomClasseur, follow it.
        /// </summary>
        private EPPlus.ExcelWorksheet CreerorObtenirWorksheet(string p)
        {
            feuilleActive = package.Workbook.Worksheets.Any(wk => wk.Name == p) ? package.Workbook.Worksheets.First(wk => wk.Name == p) : package.Workbook.Worksheets.Add(p);
            return feuilleActive;
        }

        /// <summary>
        /// Wraps the found or created sheet and, like DefinirRange, changes the active sheet.
        /// </summary>
        public override IMyWorksheet DefinirFeuille(string feuille)
        {
            return new MyWorksheetEPPlus(this.CreerorObtenirWorksheet(feuille), this);
        }

        public override void Figer()
        {
        }

        public override void Defiger()
        {
        }

        /// <summary>
        /// Writes tableauDeCellule with its [0,0] element at cellule, on the sheet of cellule
        /// rather than on the active sheet. All styles are created in a first pass so that the
        /// second pass can look up each formatted cell's named style by its format.
        /// </summary>
        protected override void InterneEcrire(IMyRange cellule, CelluleTableur[,] tableauDeCellule, bool isAvecMasque, 
            bool isAffecterFond, IFormat bordureExterieurLigne, IFormat bordureExterieurColonne, IFormat bordureExterieurIndicateur, IFormat bordureExterieurTotalLigne, IFormat bordureExterieurTotalColonne)
        {
            // Formats are deduplicated so that each distinct IFormat gets exactly one named style;
            // a cell without format gets no style.
            // Without Distinct, listeTraduction.Add below would throw on the second occurrence of
            // the same format.
            var listeFormat = tableauDeCellule.Enumerer().Where(x => x != null && x.Format != null).Select(x => x.Format).Distinct();
            CelluleTableur celtulle;
            int index;

            // Maps each distinct format to the name of the style created for it. It is filled
            // before the write loop and only read inside it.
            var listeTraduction = new Dictionary<IFormat, string>();

            #region Préparation des styles
            //on calcul le nom du style max
            index = 0;
            // Style names are the prefix followed by a number. New numbers continue after the
            // highest existing one so that a later write to the same workbook does not create a
            // name that already exists.
            if (this.package.Workbook.Styles.NamedStyles.Count > 0)
            {
                if (this.package.Workbook.Styles.NamedStyles.Any(t => t.Name.StartsWith(IDENTIFIANT_CONDITIONNE)))
                {
                    // For example, with named styles prefix0 and prefix3 already present, the
                    // maximum suffix is 3 and index starts at 4. Every existing name that starts
                    // with the prefix must end in an integer for int.Parse to read it.
                    index = this.package.Workbook.Styles.NamedStyles.Select(x => x.Name).Where(x=>x.StartsWith(IDENTIFIANT_CONDITIONNE)).Max(t => int.Parse(t.Substring(IDENTIFIANT_CONDITIONNE.Length))) + 1;
                }
            }

            //on créé les styles
            foreach (var format in listeFormat)
            {
                // The post-increment gives the first format the current index, the next one index
                // + 1, and so on. Within one call, each name is used once.
                var nomStyle = IDENTIFIANT_CONDITIONNE + index++;
                var style = package.Workbook.Styles.CreateNamedStyle(nomStyle);
                listeTraduction.Add(format, nomStyle);
                // The style's look is filled in after its name is recorded, from the same IFormat
                // that keys the dictionary.
                TraduireEnStyleExcel(style.Style, format);
            }
            #endregion

            //on parcours pour mettre les bonnes valeurs, dans la feuille de la cellule donnée
            var feuille = (cellule as MyRangeEPPlus).MyRange.Worksheet;
            // The loops run 1-based over the array dimensions: dimension 0 gives rows and
            // dimension 1 gives columns. For example, a 2 x 3 array written at C5 fills C5:E6.
            for (var i = 1; i < tableauDeCellule.GetLength(0) + 1; i++)
            {
                for (var j = 1; j < tableauDeCellule.GetLength(1) + 1; j++)
                {
                    // The source array is 0-based while EPPlus cells are 1-based. Element
                    // [i - 1, j - 1] goes i - 1 rows and j - 1 columns from the given cell.
                    celtulle = tableauDeCellule[i - 1, j - 1];
                    // A null element leaves the sheet cell as it was, with its value, style and
                    // rules kept.
                    if (celtulle != null)
                    {
                        // Gives the absolute position. With cellule at row 5, column 3 and element
                        // [1, 2], the target is row 6, column 5, which is E6.
                        var celluleExcel = feuille.Cells[cellule.Ligne + i - 1, cellule.Colonne + j - 1];
                        celluleExcel.Value = celtulle.Valeur;
                        if (celtulle.Format != null)
                        {
                            // The key is always present, because listeFormat took every non-null
                            // Format from this same array.
                            celluleExcel.StyleName = listeTraduction[celtulle.Format];
                        }

                        // The mask is set after the style name. The cell keeps its named style and
                        // takes this number format on top of it.
                        if (celtulle.Masque != null)
                        {
                            var masque = TraduireMasqueEnEPPlus(celtulle.Masque);
                            celluleExcel.Style.Numberformat.Format = masque;
                        }
                        if (celtulle.Alerte != null)
                        {
                            // Rules are added for this single cell, so an array full of alerts
                            // gives one rule set per cell.
                            TraduireEnConditionnelExcel(celluleExcel, celtulle.Alerte);
                        }
                    }
                }
            }
        }

        private static string TraduireMasqueEnEPPlus(string masque)
        {
            // The file's number formats do not depend on the machine's culture: the mask, euro sign
            // included, is saved as written.
            return masque;
        }

        protected override void ViderFormat(IMyRange range)
        {
            // The cells go back to the workbook's default style (number format included).
            (range as MyRangeEPPlus).MyRange.StyleID = 0;
        }

        /// <summary>
        /// The arguments of Offset are rows, columns, height and width: hauteur and offsetHauteur
        /// act on rows, and largeur and offsetLargeur act on columns. For example, from B2 with
        /// largeur 3, hauteur 2, offsetLargeur 1 and offsetHauteur 4, the result is C6:E7.
        /// </summary>
        public override IMyRange GetRange(IMyRange range, int largeur, int hauteur, int offsetLargeur, int offsetHauteur)
        {
            return new MyRangeEPPlus(this, (range as MyRangeEPPlus).MyRange.Offset(offsetHauteur, offsetLargeur, hauteur, largeur));
        }

        public override Point GetPointCentralDuTableur()
        {
            // Returns the point (0, 0).
            return default(Point);
        }

        /// <summary>
        /// Fits the width of each column in range to the content of the range's cells.
        /// </summary>
        public override void Autofit(IMyRange range)
        {
            (range as MyRangeEPPlus).MyRange.AutoFitColumns();
        }

        protected override bool IsIntervertirTableau
        {
            get { return false; }
        }

        public override void NettoyageZone(IMyRange range, IReportDeTableur report)
        {
        }

        /// <summary>
        /// Writes the package in its current state to stream. Fermer does not save, so this is how
        /// the built workbook leaves the object.
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            package.SaveAs(stream);
        }

        #region private

        /// <summary>
        /// Copies an IFormat onto a named style. The four border sides, Size, ForeColor and Degre
        /// are read through .Value, so the format must set them. The boolean flags treat null as
        /// false.
        /// </summary>
        private void TraduireEnStyleExcel(EPPlus.Style.ExcelStyle styleExcel, IFormat format)
        {

            styleExcel.Border.Left.Style = TraduireBordureEnExcel(format.BordG.Value);
            styleExcel.Border.Right.Style = TraduireBordureEnExcel(format.BordD.Value);
            styleExcel.Border.Bottom.Style = TraduireBordureEnExcel(format.BordB.Value);
            styleExcel.Border.Top.Style = TraduireBordureEnExcel(format.BordH.Value);

            // The single border color is applied only to sides that have a border, so sides set to
            // Aucune get no color from the format.
            if (format.BordG != EnumEpaisseurBordure.Aucune)
            {
                styleExcel.Border.Left.Color.SetColor(format.BorderColor.Value);
            }
            if (format.BordD != EnumEpaisseurBordure.Aucune)
            {
                styleExcel.Border.Right.Color.SetColor(format.BorderColor.Value);
            }
            if (format.BordB != EnumEpaisseurBordure.Aucune)
            {
                styleExcel.Border.Bottom.Color.SetColor(format.BorderColor.Value);
            }
            if (format.BordH != EnumEpaisseurBordure.Aucune)
            {
                styleExcel.Border.Top.Color.SetColor(format.BorderColor.Value);
            }

            // SetFromFont takes the font name and size from a regular Font. The explicit settings
            // that follow then decide bold, italic, underline and strike.
            styleExcel.Font.SetFromFont(new Font(format.FontName, format.Size.Value));
            styleExcel.Font.Bold = format.IsGras.HasValue && format.IsGras.Value;
            styleExcel.Font.Color.SetColor(format.ForeColor.Value);
            styleExcel.Font.Italic = format.IsItalic.HasValue && format.IsItalic.Value;
            styleExcel.Font.UnderLine = format.IsSouligne.HasValue && format.IsSouligne.Value;
            styleExcel.Font.Strike = format.IsBarre.HasValue && format.IsBarre.Value;


            // Any other horizontal value maps to General. For vertical alignment, any value other
            // than Bas or Centre maps to Top.
            styleExcel.HorizontalAlignment = format.Horz == EnumAlignementHorizontal.Centre ? EPPlus.Style.ExcelHorizontalAlignment.Center :
                format.Horz == EnumAlignementHorizontal.Droite ? EPPlus.Style.ExcelHorizontalAlignment.Right :
                format.Horz == EnumAlignementHorizontal.Gauche ? EPPlus.Style.ExcelHorizontalAlignment.Left : EPPlus.Style.ExcelHorizontalAlignment.General;
            styleExcel.VerticalAlignment = format.Vert == EnumAlignementVertical.Bas ? EPPlus.Style.ExcelVerticalAlignment.Bottom :
                format.Vert == EnumAlignementVertical.Centre ? EPPlus.Style.ExcelVerticalAlignment.Center : EPPlus.Style.ExcelVerticalAlignment.Top;

            // Degre is passed straight through as the text rotation.
            styleExcel.TextRotation = format.Degre.Value;
            styleExcel.WrapText = format.RenvoiL.HasValue && format.RenvoiL.Value;
            // A null background leaves the fill of the new style unchanged. Transparent turns the
            // fill off, and any other color gives a solid fill of that color.
            if (format.BackColor != null)
            {
                if (format.BackColor.Equals(Color.Transparent))
                {
                    styleExcel.Fill.PatternType = EPPlus.Style.ExcelFillStyle.None;
                }
                else
                {
                    styleExcel.Fill.PatternType = EPPlus.Style.ExcelFillStyle.Solid;
                    styleExcel.Fill.BackgroundColor.SetColor(format.BackColor.Value);
                }
            }
        }

        /// <summary>
        /// Used for each of the four border sides of a named style.
        /// </summary>
        private EPPlus.Style.ExcelBorderStyle TraduireBordureEnExcel(EnumEpaisseurBordure bordure)
        {
            switch (bordure)
            {
                // Fine maps to Thin, Moyenne to Medium and Epaisse to Double. Any other value
                // throws.
                case EnumEpaisseurBordure.Fine:
                    return EPPlus.Style.ExcelBorderStyle.Thin;
                case EnumEpaisseurBordure.Moyenne:
                    return EPPlus.Style.ExcelBorderStyle.Medium;
                case EnumEpaisseurBordure.Epaisse:
                    return EPPlus.Style.ExcelBorderStyle.Double;
                case EnumEpaisseurBordure.Aucune:
                    return EPPlus.Style.ExcelBorderStyle.None;
                default:
                    throw new NotImplementedException("Valeur: {0}");
            }
        }

        /// <summary>
        /// Adds the advanced rule of the alert first and its classic rules after it, all on the
        /// same cell range.
        /// </summary>
        private void TraduireEnConditionnelExcel(EPPlus.ExcelRange range, IAlerte alerte)
        {
            if (alerte.IsAlerteAvanced)
            {
                // The category comes from AlerteAvancedHelper. An unknown category throws, so the
                // cell's write stops before any classic rule is added.
                switch (AlerteAvancedHelper.GetCategorie(alerte.TypeAlerteAvancee))
                {
                    case EnumCategorieAlerteAvancee.Barre:
                        AjouterBarreDeDonnee(range, alerte);
                        break;
                    case EnumCategorieAlerteAvancee.Nuance3Couleurs:
                        AjouterTrie3Couleurs(range, alerte);
                        break;
                    case EnumCategorieAlerteAvancee.Nuance2Couleurs:
                        AjouterTrie2Couleurs(range, alerte);
                        break;
                    case EnumCategorieAlerteAvancee.Icone:
                        AjouterGraduationVertJauneRouge(range, alerte);
                        break;
                    default:
                        throw new Exception("Valeur inconnu de IFormatAvance " + AlerteAvancedHelper.GetCategorie(alerte.TypeAlerteAvancee) + ". Donc non géré");
                }
            }
            // Advanced and classic alerts are not exclusive. Both can add rules to the same cell.
            // Alerte1 is added whenever the alert is active, while Alerte2 and Alerte3 are added
            // only when their own flag is set (Alerte3 is null when there is no third alert).
            if (alerte.IsAlerte)
            {
                TraduireEnConditionnelExcel(alerte.Alerte1, range);
                if (alerte.Alerte2.IsAlerte)
                {
                    TraduireEnConditionnelExcel(alerte.Alerte2, range);
                }
                if (alerte.Alerte3 != null && alerte.Alerte3.IsAlerte)
                {
                    TraduireEnConditionnelExcel(alerte.Alerte3, range);
                }
            }
        }

        /// <summary>
        /// Builds the comparison rule first, then sets its differential style. Bold and the two
        /// colors are always assigned from the format. Italic, underline and strike are set only
        /// when they are true, so a false value adds nothing to the rule.
        /// </summary>
        private void TraduireEnConditionnelExcel(IAlerteClassique alerteClassique, EPPlus.ExcelRange range)
        {
            var alerte = GetAlerte(alerteClassique, range);
            var style = alerte.Style;
            style.Font.Bold = alerteClassique.Format.IsGras;
            if (alerteClassique.Format.IsItalic.Value)
            {
                style.Font.Italic = alerteClassique.Format.IsItalic;
            }
            if (alerteClassique.Format.IsSouligne.Value)
            {
                // Within this branch IsSouligne is true, so the underline set here is Single.
                style.Font.Underline = alerteClassique.Format.IsSouligne.HasValue && alerteClassique.Format.IsSouligne.Value ?
            OfficeOpenXml.Style.ExcelUnderLineType.Single : OfficeOpenXml.Style.ExcelUnderLineType.None;
            }
            if (alerteClassique.Format.IsBarre.Value)
            {
                style.Font.Strike = alerteClassique.Format.IsBarre;
            }
            style.Font.Color.Color = alerteClassique.Format.ForeColor;
            style.Fill.BackgroundColor.Color = alerteClassique.Format.BackColor;
        }

        /// <summary>
        /// Turns the alert's values into formula text and adds one rule of the matching operator to
        /// the sheet of range. The rule is returned so that the caller can set its style.
        /// </summary>
        private OfficeOpenXml.ConditionalFormatting.Contracts.IExcelConditionalFormattingRule GetAlerte(IAlerteClassique alerte, EPPlus.ExcelRange range)
        {
            // lorsqu'on a une virgule dans une statement, lors du requêtage on obtient  une erreur
            var valeur1 = alerte.Valeur1.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
            // Valeur2 goes through the same conversion: with a culture whose decimal separator is
            // a comma, 12,5 becomes 12.5. Both values are read with Replace, so neither may be
            // null.
            var valeur2 = alerte.Valeur2.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);

            // An empty valeur1 skips the quoting and goes into the formula as it is.
            if (valeur1.Length > 0)
            {
                // A value that does not start with a digit, after an optional minus sign, is wrapped
                // in double quotes so the rule compares it as text. For example, abc becomes "abc"
                // while 12.5 and -0.02 stay numbers. Valeur2 is never quoted.
                var premier = valeur1[valeur1[0] == '-' && valeur1.Length > 1 ? 1 : 0];
                // A lone minus sign is quoted, because premier is then '-'. A value that starts
                // with the decimal point is quoted too, so .5 becomes ".5".
                if (premier < '0' || premier > '9')
                {
                    valeur1 = "\"" + valeur1 + "\"";
                }
            }
            // Each operator creates one rule. An operator that is not one of the eight listed
            // throws, and no rule is added.
            switch (alerte.OperateurTableur)
            {
                case EnumOperateurTableur.EgalA:
                    // Every rule targets the address of the given range on the range's own sheet.
                    var egal = range.Worksheet.ConditionalFormatting.AddEqual(new EPPlus.ExcelAddress(range.Address));
                    egal.Formula = valeur1;
                    return egal;
                case EnumOperateurTableur.DifferentDe:
                    var different = range.Worksheet.ConditionalFormatting.AddNotEqual(new EPPlus.ExcelAddress(range.Address));
                    different.Formula = valeur1;
                    return different;
                case EnumOperateurTableur.SuperieurA:
                    var superieur = range.Worksheet.ConditionalFormatting.AddGreaterThan(new EPPlus.ExcelAddress(range.Address));
                    superieur.Formula = valeur1;
                    return superieur;
                case EnumOperateurTableur.SuperieurOuEgalA:
                    var superieurOuEgal = range.Worksheet.ConditionalFormatting.AddGreaterThanOrEqual(new EPPlus.ExcelAddress(range.Address));
                    superieurOuEgal.Formula = valeur1;
                    return superieurOuEgal;
                case EnumOperateurTableur.InferieurA:
                    var inferieur = range.Worksheet.ConditionalFormatting.AddLessThan(new EPPlus.ExcelAddress(range.Address));
                    inferieur.Formula = valeur1;
                    return inferieur;
                case EnumOperateurTableur.InferieurOuEgalA:
                    var inferieurOuEgal = range.Worksheet.ConditionalFormatting.AddLessThanOrEqual(new EPPlus.ExcelAddress(range.Address));
                    inferieurOuEgal.Formula = valeur1;
                    return inferieurOuEgal;
                // The two between operators use valeur1 and valeur2 as bounds, and only valeur1
                // may have been quoted.
                case EnumOperateurTableur.ComprisEntre:
                    var entre = range.Worksheet.ConditionalFormatting.AddBetween(new EPPlus.ExcelAddress(range.Address));
                    entre.Formula = valeur1;
                    entre.Formula2 = valeur2;
                    return entre;
                case EnumOperateurTableur.NonComprisEntre:
                    var nonEntre = range.Worksheet.ConditionalFormatting.AddNotBetween(new EPPlus.ExcelAddress(range.Address));
                    nonEntre.Formula = valeur1;
                    nonEntre.Formula2 = valeur2;
                    return nonEntre;
                default:
                    throw new Exception("Valeur inconnue d'opérateur pour le tableur: " + alerte.OperateurTableur.ToString());
            }
        }

        /// <summary>
        /// Adds an icon set whose size comes from AlerteAvancedHelper.GetNbElement. The thresholds
        /// are percentages found by integer division of 100, 200, 300 and 400 by the icon count: 33
        /// and 66 for three icons, 25, 50 and 75 for four, and 20, 40, 60 and 80 for five. A count
        /// other than 3, 4 or 5 adds no rule.
        /// </summary>
        private void AjouterGraduationVertJauneRouge(EPPlus.ExcelRange range, IAlerte alerte)
        {
            var nbElement = AlerteAvancedHelper.GetNbElement(alerte.TypeAlerteAvancee);
            switch (nbElement)
            {
                case 3:
                    var alerteExcel3 = range.ConditionalFormatting.AddThreeIconSet(GetEnumThreeIconSet(alerte.TypeAlerteAvancee));
                    // Each icon set gets priority 1 and normal icon order, and the cell value
                    // stays visible next to the icon.
                    alerteExcel3.Priority = 1;
                    alerteExcel3.Reverse = false;
                    alerteExcel3.ShowValue = true;
                    alerteExcel3.Icon2.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel3.Icon2.Value = 100 / nbElement;
                    alerteExcel3.Icon3.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel3.Icon3.Value = 200 / nbElement;
                    break;
                case 4:
                    var alerteExcel4 = range.ConditionalFormatting.AddFourIconSet(GetEnumFourIconSet(alerte.TypeAlerteAvancee));
                    alerteExcel4.Priority = 1;
                    alerteExcel4.Reverse = false;
                    alerteExcel4.ShowValue = true;
                    alerteExcel4.Icon2.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel4.Icon2.Value = 100 / nbElement;
                    alerteExcel4.Icon3.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel4.Icon3.Value = 200 / nbElement;
                    alerteExcel4.Icon4.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel4.Icon4.Value = 300 / nbElement;
                    break;
                case 5:
                    var alerteExcel5 = range.ConditionalFormatting.AddFiveIconSet(GetEnumFiveIconSet(alerte.TypeAlerteAvancee));
                    alerteExcel5.Priority = 1;
                    alerteExcel5.Reverse = false;
                    alerteExcel5.ShowValue = true;
                    alerteExcel5.Icon2.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel5.Icon2.Value = 100 / nbElement;
                    alerteExcel5.Icon3.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel5.Icon3.Value = 200 / nbElement;
                    alerteExcel5.Icon4.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel5.Icon4.Value = 300 / nbElement;
                    alerteExcel5.Icon5.Type = OfficeOpenXml.ConditionalFormatting.eExcelConditionalFormattingValueObjectType.Percent;
                    alerteExcel5.Icon5.Value = 400 / nbElement;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps an advanced alert to a five-icon set. Icone16 and Icone17 both give Arrows, and any
        /// value not listed throws.
        /// </summary>
        private OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting5IconsSetType GetEnumFiveIconSet(EnumAlerteAvanced alerte)
        {
            switch (alerte)
            {
                case EnumAlerteAvanced.Icone8:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting5IconsSetType.Quarters;
                case EnumAlerteAvanced.Icone9:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting5IconsSetType.ArrowsGray;
                case EnumAlerteAvanced.Icone16:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting5IconsSetType.Arrows;
                case EnumAlerteAvanced.Icone17:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting5IconsSetType.Arrows;
                default:
                    throw new Exception("Valeur inconnue d'EnumAlerteAvanced pour le tableur");
            }
        }

        /// <summary>
        /// Maps an advanced alert to a four-icon set, and any value not listed throws.
        /// </summary>
        private OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType GetEnumFourIconSet(EnumAlerteAvanced alerte)
        {
            switch (alerte)
            {
                case EnumAlerteAvanced.Icone5:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType.ArrowsGray;
                case EnumAlerteAvanced.Icone6:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType.RedToBlack;
                case EnumAlerteAvanced.Icone7:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType.Arrows;
                case EnumAlerteAvanced.Icone14:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType.TrafficLights;
                case EnumAlerteAvanced.Icone15:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting4IconsSetType.Rating;
                default:
                    throw new Exception("Valeur inconnue d'EnumAlerteAvanced pour le tableur");
            }
        }

        /// <summary>
        /// Maps an advanced alert to a three-icon set, and any value not listed throws.
        /// </summary>
        private OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType GetEnumThreeIconSet(EnumAlerteAvanced alerte)
        {
            switch (alerte)
            {
                case EnumAlerteAvanced.Icone1:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.TrafficLights1;
                case EnumAlerteAvanced.Icone2:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.TrafficLights2;
                case EnumAlerteAvanced.Icone3:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.Arrows;
                case EnumAlerteAvanced.Icone4:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.Signs;
                case EnumAlerteAvanced.Icone10:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.ArrowsGray;
                case EnumAlerteAvanced.Icone11:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.Flags;
                case EnumAlerteAvanced.Icone12:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.Symbols;
                case EnumAlerteAvanced.Icone13:
                    return OfficeOpenXml.ConditionalFormatting.eExcelconditionalFormatting3IconsSetType.Symbols2;
                default:
                    throw new Exception("Valeur inconnue d'EnumAlerteAvanced pour le tableur");
            }
        }

        #endregion

        /// <summary>
        /// Uses the same exact, case-sensitive name comparison as CreerorObtenirWorksheet.
        /// </summary>
        public override bool IsFeuilleExiste(string Feuille)
        {
            return package.Workbook.Worksheets.Any(x => x.Name == Feuille);
        }

        /// <summary>
        /// The new sheet becomes the active sheet. Unlike CreerorObtenirWorksheet, this does not
        /// look for an existing sheet first, so callers can check with IsFeuilleExiste.
        /// </summary>
        public override void CreerFeuille(string Feuille)
        {
            feuilleActive = package.Workbook.Worksheets.Add(Feuille);
        }

        public override void SetFocus()
        {
        }

        public override void Fermer(bool isSauvegarder)
        {
        }

        /// <summary>
        /// Returns the name of the active sheet, so the value changes whenever the active sheet
        /// does.
        /// </summary>
        public override string NomClasseur
        {
            get { return feuilleActive.Name; }
        }

        public override bool GetIsExcel2010OuSuperieur()
        {
            // The application version property (AppVersion) is read as a number. Only a value that parses as 14 or
            // more counts as 2010 or later. A missing or non-numeric value gives false.
            if (double.TryParse(package.Workbook.Properties.AppVersion, out var result) &&
                result >= 14)
            {
                return true;
            }
            return false;
        }

        public override List<string> GetFeuilles(bool inclureFeuilleCached)
        {
            // Hidden and very hidden sheets are left out unless inclureFeuilleCached is true. The
            // names come in the workbook's sheet order.
            return this.package.Workbook.Worksheets.Where(worksheet => inclureFeuilleCached || worksheet.Hidden == EPPlus.eWorkSheetHidden.Visible).Select(x => x.Name).ToList();
        }
    }
}
