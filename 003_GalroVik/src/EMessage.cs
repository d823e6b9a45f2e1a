namespace GalroVik
{
    /// <summary>
    /// Messages du framework, dont le libellé est lu dans les ressources de traduction
    /// </summary>
    public enum EMessage
    {
        /// <summary>
        /// Valeur d'énumération non prise en charge
        /// </summary>
        REDEnum
    }

    /// <summary>
    /// Extension de EMessage
    /// </summary>
    public static class EMessageExtension
    {
        /// <summary>
        /// Libellé traduit du message, dans la culture courante (clé : nom du membre)
        /// </summary>
        public static string GetLibelle(this EMessage message)
        {
            return Traduction.GetRessource(message.ToString(), FctGene.CultureInfoCourante());
        }
    }
}
