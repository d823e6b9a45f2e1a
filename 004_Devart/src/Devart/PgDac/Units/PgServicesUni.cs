namespace Devart.PgDac.Units
{
    /// <summary>
    /// The PgServicesUni unit; it has no globals.
    /// </summary>
    public sealed partial class PgServicesUni
    {
    }
}
