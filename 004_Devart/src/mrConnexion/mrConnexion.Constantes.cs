namespace mrConnexion
{
    /// <summary>The end of the names of the connexions to the pay editor's databases (IsNomEPaye).</summary>
    internal static class EpayeSettings
    {
        public const string Suffixe = "_ePaye";
    }
}
