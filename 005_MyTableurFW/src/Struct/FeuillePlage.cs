/*
 * Holds a sheet name and a range address, given separately or split from a 'Sheet!Range' path;
 * both fields are readonly.
 */
namespace MyTableur.FW.Struct
{
    public struct FeuillePlage
    {
        public readonly string Feuille;
        public readonly string Plage;

        public FeuillePlage(string feuille, string plage)
        {
            this.Feuille = feuille;
            this.Plage = plage;
        }

        /// <summary>
        /// pour la construction de la classe
        /// </summary>
        /// <param name="cheminCellules">l'adresse de cellule au format Feuille!Plage (exemple feuil1!C8:C9)</param>
        public FeuillePlage(string cheminCellules)
        {
            // A split into exactly two parts is needed; no '!' or several keep the whole text as
            // the range, with an empty sheet.
            var informationsCheminCellules = cheminCellules.Split('!');
            if (informationsCheminCellules.Length == 2)
            {
                // Quotes are stripped from the sheet name, e.g. 'Feuil 1'!C8:C9 gives Feuil 1 and
                // C8:C9.
                this.Feuille = informationsCheminCellules[0].Replace("'", string.Empty);
                this.Plage = informationsCheminCellules[1];
            }
            else
            {
                this.Feuille = string.Empty;
                this.Plage = cheminCellules;
            }
        }
    }
}
