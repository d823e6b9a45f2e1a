namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Enumération des formats d'exports de tableur possibles
    /// </summary>
    public enum EnumFormat : int { Excel, ExcelSansDonnees, HTML, MHT, PDF, CSV }
}
