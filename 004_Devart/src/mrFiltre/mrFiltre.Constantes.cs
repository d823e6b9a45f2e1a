namespace mrFiltre
{
    /// <summary>
    /// A user's attribute may hold several values separated by ";"; a ";" inside a value is
    /// written "\;" (echappement) and is kept through a marker (echappementDifferent) while the
    /// values are split.
    /// </summary>
    internal static class AttributEscapeConstants
    {
        public const string echappement = "\\;";
        public const string echappementDifferent = "\u0001";
        public const string pointVirgule = ";";
    }
}
