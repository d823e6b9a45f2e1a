using System;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.ConditionalFormatting;
using OfficeOpenXml.ConditionalFormatting.Contracts;
using OfficeOpenXml.Style;
using OfficeOpenXml.Style.Dxf;

namespace MyExcelEPPlus.FW.Helper
{
    /// <summary>
    /// <para>Classe HelperEPPlus : classe qui regroupe les comparaisons entre tous les paramètres possibles contenu dans une cellule</para>
    /// </summary>
    /// <remarks>On compte : la couleur, les bordures, les polices, le remplissage, etc...</remarks>
    public static class HelperEPPlus
    {
        /// <summary>
        /// Méthode interne qui vérifie que les deux bordures sont identiques
        /// </summary>
        /// <param name="borderSource">Bordure venant du fichier "source"</param>
        /// <param name="borderGenered">Bordure venant du fichier "généré"</param>
        public static bool ComparerBordure(Border borderSource, Border borderGenered)
        {
            // Each border side is compared through the ExcelBorderItem overload (style and colour).
            return (Equals(borderSource.Bottom, borderGenered.Bottom)
                && Equals(borderSource.Diagonal, borderGenered.Diagonal)
                && Equals(borderSource.Left, borderGenered.Left)
                && Equals(borderSource.Right, borderGenered.Right)
                && Equals(borderSource.Top, borderGenered.Top)
                && borderSource.DiagonalDown == borderGenered.DiagonalDown
                && borderSource.DiagonalUp == borderGenered.DiagonalUp);
        }

        /// <summary>
        /// Méthode interne qui vérifie que les deux mises en forme conditionnelle sont identiques
        /// </summary>
        /// <param name="collectionSource">Mise en forme venant du fichier "source"</param>
        /// <param name="collectionGenered">Mise en forme venant du fichier "généré"</param>
        public static bool ComparerConditionalFormatting(ExcelConditionalFormattingCollection collectionSource, ExcelConditionalFormattingCollection collectionGenered, out string message)
        {
            message = string.Empty;
            // Only source rules are searched for in the generated collection, so extra rules in
            // the generated file still compare as equal. An empty source collection always returns
            // true.
            foreach (IExcelConditionalFormattingRule storedRule in collectionSource)
            {
                bool hasMatchingRule = false;
                foreach (IExcelConditionalFormattingRule generatedRule in collectionGenered)
                {
                    // The inner loop keeps scanning after a match; only whether one matched
                    // matters.
                    if (Equals(storedRule, generatedRule))
                    {
                        hasMatchingRule = true;
                    }
                }

                if (hasMatchingRule == false)
                {
                    // The message always says CellIs whatever the rule type, and only the first
                    // missing rule is reported before returning.
                    message += "MFC CellIs sur la plage \"" + storedRule.Address.Address + "\" non respectée.\r\n";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer deux bordures
        /// </summary>
        /// <param name="a">Bordure d'une cellule</param>
        /// <param name="b">Bordure d'une cellule</param>
        private static bool Equals(ExcelDxfBorderBase a, ExcelDxfBorderBase b)
        {
            return Equals(a.Bottom, b.Bottom)
                && Equals(a.Left, b.Left)
                && Equals(a.Right, b.Right)
                && Equals(a.Top, b.Top);
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les bordures individuelles
        /// </summary>
        /// <param name="first">Bordure individuelle d'une cellule</param>
        /// <param name="other">Bordure individuelle d'une cellule</param>
        private static bool Equals(ExcelDxfBorderItem first, ExcelDxfBorderItem other)
        {
            return Equals(first.Color, other.Color) && first.Style == other.Style;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les couleurs de bordure individuelles
        /// </summary>
        /// <param name="first">Couleur individuelle de la bordure d'une cellule</param>
        /// <param name="other">Couleur individuelle de la bordure d'une cellule</param>
        private static bool Equals(ExcelDxfColor first, ExcelDxfColor other)
        {
            // Unlike ExcelColor, DXF colours compare on Color and Auto.
            return first.Color == other.Color
                && first.Auto == other.Auto;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les mises en forme conditionnelle
        /// </summary>
        /// <param name="first">Mise en forme conditionnelle d'une cellule</param>
        /// <param name="other">Mise en forme conditionnelle d'une cellule</param>
        private static bool Equals(ExcelDxfStyleConditionalFormatting first, ExcelDxfStyleConditionalFormatting other)
        {
            return Equals(first.Border, other.Border)
                && Equals(first.Fill, other.Fill)
                && Equals(first.Font, other.Font)
                && Equals(first.NumberFormat, other.NumberFormat);
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les formats de nombre dans la mise en forme conditionnelle
        /// </summary>
        /// <param name="first">Nombre quelconque</param>
        /// <param name="other">Nombre quelconque</param>
        private static bool Equals(ExcelDxfNumberFormat first, ExcelDxfNumberFormat other)
        {
            return first.Format == other.Format
                && first.NumFmtID == other.NumFmtID;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les polices dans la mise en forme conditionnelle
        /// </summary>
        /// <param name="first">Police 1</param>
        /// <param name="other">Police 2</param>
        private static bool Equals(ExcelDxfFontBase first, ExcelDxfFontBase other)
        {
            return first.Bold == other.Bold
                && Equals(first.Color, other.Color)
                && first.Italic == other.Italic
                && first.Strike == other.Strike
                && first.Underline == other.Underline;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer le remplissage dans la mise en forme conditionnelle
        /// </summary>
        /// <param name="first">Remplissage 1</param>
        /// <param name="other">Remplissage 2</param>
        private static bool Equals(ExcelDxfFill first, ExcelDxfFill other)
        {
            return first.PatternType == other.PatternType
                && Equals(first.BackgroundColor, other.BackgroundColor)
                && Equals(first.PatternColor, other.PatternColor);
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les adresses des plages
        /// </summary>
        /// <param name="first">Adresse quelconque</param>
        /// <param name="other">Adresse quelconque</param>
        private static bool Equals(ExcelAddress first, ExcelAddress other)
        {
            // Addresses compare as text, so the same cells written differently do not match.
            return first.Address == other.Address
                && first.IsName == other.IsName;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les conditions de mise en forme conditionnelle
        /// </summary>
        /// <param name="first">Condition quelconque</param>
        /// <param name="other">Condition quelconque</param>
        private static bool Equals(IExcelConditionalFormattingRule first, IExcelConditionalFormattingRule other)
        {
            // Rules of different concrete types never match, even with the same address and style;
            // rules with a formula (the alert's threshold) match only with the same formulas.
            return first.GetType() == other.GetType()
                && Equals(first.Address, other.Address)
                && Equals(first.Style, other.Style)
                && (first as IExcelConditionalFormattingWithFormula)?.Formula == (other as IExcelConditionalFormattingWithFormula)?.Formula
                && (first as IExcelConditionalFormattingWithFormula2)?.Formula2 == (other as IExcelConditionalFormattingWithFormula2)?.Formula2;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les bordures des cellules
        /// </summary>
        /// <param name="first">Bordure quelconque</param>
        /// <param name="other">Bordure quelconque</param>
        private static bool Equals(ExcelBorderItem first, ExcelBorderItem other)
        {
            return Equals(first.Color, other.Color)
                && first.Style == other.Style;
        }

        /// <summary>
        /// Méthode interne surchargée qui permet de comparer les couleurs des cellules
        /// </summary>
        /// <param name="first">Couleur quelconque</param>
        /// <param name="other">Couleur quelconque</param>
        private static bool Equals(ExcelColor first, ExcelColor other)
        {
            return first.Rgb == other.Rgb
                && first.Theme == other.Theme
                && first.Indexed == other.Indexed
                && first.Tint == other.Tint;
        }

        /// <summary>
        /// Méthode interne qui vérifie que les deux polices sont identiques
        /// </summary>
        /// <param name="fontSource">Police venant du fichier "source"</param>
        /// <param name="fontGenered">Police venant du fichier "généré"</param>
        public static bool ComparerPolices(ExcelFont fontSource, ExcelFont fontGenered)
        {
            return (fontSource.Name == fontGenered.Name
                && fontSource.Bold == fontGenered.Bold
                && Equals(fontSource.Color, fontGenered.Color)
                && fontSource.Family == fontGenered.Family
                && fontSource.Italic == fontGenered.Italic
                && Math.Abs(fontSource.Size - fontGenered.Size) < 1e-05
                && fontSource.Strike == fontGenered.Strike
                && fontSource.UnderLine == fontGenered.UnderLine
                && fontSource.UnderLineType == fontGenered.UnderLineType
                && fontSource.VerticalAlign == fontGenered.VerticalAlign);
        }

        /// <summary>
        /// Méthode interne qui vérifie que les deux remplissages sont identiques
        /// </summary>
        /// <param name="fillSource">Un remplissage venant du fichier "source"</param>
        /// <param name="fillGenered">Un remplissage venant du fichier "généré"</param>
        public static bool ComparerRemplissage(ExcelFill fillSource, ExcelFill fillGenered)
        {
            // Background and pattern colours compare by RGB, theme, index and tint; the gradient
            // check also looks at pattern type and pattern RGB.
            return (Equals(fillSource.BackgroundColor, fillGenered.BackgroundColor)
                && Equals(fillSource.PatternColor, fillGenered.PatternColor)
                && ComparerGradient(fillSource, fillGenered)
                && fillSource.PatternType == fillGenered.PatternType);
        }

        /// <summary>
        /// Méthode interne qui vérifie que les deux dégradés de remplissage sont identiques
        /// </summary>
        /// <param name="fillSource">Un remplissage venant du fichier "source"</param>
        /// <param name="fillGenered">Un remplissage venant du fichier "généré"</param>
        public static bool ComparerGradient(ExcelFill fillSource, ExcelFill fillGenered)
        {
            // The gradient is only examined when both fills have no pattern and a pattern RGB set;
            // otherwise the type and the RGB text must match exactly.
            if (fillSource.PatternType == ExcelFillStyle.None && fillSource.PatternColor.Rgb != null
                && fillGenered.PatternType == ExcelFillStyle.None && fillGenered.PatternColor.Rgb != null)
            {
                var gradientSource = fillSource.Gradient;
                var gradientGenered = fillGenered.Gradient;
                // If either side has no gradient, the fills match only when neither has one; the
                // positions are not compared.
                if (gradientSource.Type == ExcelFillGradientType.None || gradientGenered.Type == ExcelFillGradientType.None)
                    return gradientSource.Type == gradientGenered.Type;
                else
                    return (Math.Abs(gradientSource.Bottom - gradientGenered.Bottom) < 1e-05
                        && Math.Abs(gradientSource.Degree - gradientGenered.Degree) < 1e-05
                        && Math.Abs(gradientSource.Left - gradientGenered.Left) < 1e-05
                        && Math.Abs(gradientSource.Right - gradientGenered.Right) < 1e-05
                        && Math.Abs(gradientSource.Top - gradientGenered.Top) < 1e-05
                        && Equals(gradientGenered.Color1, gradientSource.Color1)
                        && Equals(gradientGenered.Color2, gradientSource.Color2));
            }
            else
                return fillSource.PatternType == fillGenered.PatternType && fillGenered.PatternColor.Rgb == fillSource.PatternColor.Rgb;
        }


    }
}
