namespace MyTableur.FW.Interface
{
    /// <summary>
    /// Interface de report sur tableur
    /// </summary>
    public interface IReportDeTableur
    {
        /// <summary>
        /// Size of the report area in columns and rows.
        /// </summary>
        int NbColonne { get; }
        int NbLigne { get; }
        /// <summary>
        /// Offset of the report from its origin, in rows and columns.
        /// </summary>
        int DecallageLigne { get; }
        int DecallageColonne { get; }
    }
}
