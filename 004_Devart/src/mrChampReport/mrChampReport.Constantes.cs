namespace mrChampReport
{
    /// <summary>The brackets of the R1C1 references written in the spreadsheet's formulas ("RC[-1]").</summary>
    internal static class FormulaSyntax
    {
        public const string cCrochetOuvrant = "[";
        public const string cCrochetFermant = "]";
    }

    /// <summary>
    /// The markers the brackets of R1C1 references are hidden behind while the field references
    /// ([Nom]) of a formula are replaced; characters no formula holds.
    /// </summary>
    internal static class FormuleBracketTokens
    {
        public const string cCrochetOuvrant = "\u0001";
        public const string cCrochetFermant = "\u0002";
    }
}
