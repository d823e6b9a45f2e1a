namespace mrMasque
{
    /// <summary>
    /// The markers a mask's separators and currency sign go through while a mask is translated
    /// from its local form to its native one (az) and back (ba), so that a separator equal to
    /// another one is not replaced twice. They are characters no mask holds.
    /// </summary>
    internal static class az
    {
        public const string cSepDecimale = "\u0001";
        public const string cSepMillier = "\u0002";
        public const string cCharCurrency = "\u0003";
    }

    internal static class ba
    {
        public const string cSepDecimale = "\u0004";
        public const string cSepMillier = "\u0005";
        public const string cCharCurrency = "\u0006";
    }
}
