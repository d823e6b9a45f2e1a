using MyTableur.FW.Classe;
using System;
using System.Linq;
using GalroVik.FW.Extension;

namespace MyTableur.FW.Helper
{
    /// <summary>
    /// Outils divers de conversion sur les éléments d'un tableur
    /// </summary>
    public static class TableurHelper
    {
        #region Lettre / Numero

        /// <summary>
        /// Retourne la lettre de la colonne grâce à son numéro (eg: 1 == A, 27 == AA, etc...)
        /// </summary>
        /// <param name="numero">le numéro de la colonne</param>
        /// <returns>la lettre associée</returns>
        public static string GetLettreDuNumero(int numero)
        {
            // Expects numero >= 1; zero or negative input does not give a valid column letter.
            string result = string.Empty;
            // Bijective base 26 with no zero digit. Subtracting 1 before dividing makes 52 give
            // prefix 1 ("A") and not 2, so 52 becomes "AZ".
            if (numero > 26)
            {
                result = GetLettreDuNumero((numero - 1) / 26);
            }
            // A remainder of 0 means the last letter is Z (26). For example, 27 gives "A" + "A" =
            // "AA".
            int res = numero % 26;
            if (res == 0) res = 26;
            // 65 is 'A', so digit 1 maps to 'A' and digit 26 maps to 'Z'.
            string last = ((char)((res) + 65 - 1)).ToString();
            return result + last;
        }

        /// <summary>
        /// Retour le numéro de la colonne grâce à la lettre (eg: A == 1, AA == 27 etc...)
        /// </summary>
        /// <param name="lettreColonne">la lettre de la colonne</param>
        /// <returns>le numéro associé</returns>
        public static int GetNumeroColonne(string lettreColonne)
        {
            // Expects uppercase letters only; lowercase gives wrong values. An empty string
            // returns 0. For example, "AB" = 1*26 + 2 = 28.
            int result = 0;
            for (int i = 0, end = lettreColonne.Length; i < end; i++)
            {
                result += (lettreColonne[i] - 65 + 1) * (int)Math.Pow(26, end - i - 1);
            }
            return result;
        }

        #endregion

        #region ADRESSE DE CELLULE

        /// <summary>
        /// Retourne la lettre colonne d'une adresse de cellule passée en paramètre
        /// </summary>
        /// <param name="adresseCellule">adresse de cellule</param>
        /// <returns>retourne la lettre colonne</returns>
        public static string GetLettreColonne(string adresseCellule)
        {
            // si le caractère ":" existe, on prend la première partie de l'adresee de cellule (exemple A1:B5 on prend que A1)
            if (adresseCellule.Contains(':'))
                adresseCellule = adresseCellule.Split(':')[0];

            // A leading digit means a row-only address such as "5:8", which has no column letter,
            // so null is returned.
            const string listeNumeros = "0123456789";
            // Throws on an empty address.
            var firstCarac = adresseCellule[0];
            if (firstCarac.IsIn(listeNumeros.ToCharArray()))
                return null;

            // Returns the letters before the first digit, for example "BC12" gives "BC".
            for (int i = 0; i < adresseCellule.Length; i++)
                if (adresseCellule[i].IsIn(listeNumeros.ToCharArray()))
                    return adresseCellule.Substring(0, i);

            // No digit means a column-only address such as "C:F", so the whole text is the column.
            return adresseCellule; // cas particulier pour une ligne
        }

        /// <summary>
        /// Retourne le numéro de ligne d'une adresse de cellule passée en paramètre
        /// </summary>
        /// <param name="adresseCellule">adresse de cellule</param>
        /// <returns>retourne le numéro de ligne</returns>
        public static int GetNumeroLigne(string adresseCellule)
        {
            // si le caractère ":" existe, on prend la première partie de l'adresee de cellule (exemple A1:B5 on prend que A1)
            if (adresseCellule.Contains(':'))
                adresseCellule = adresseCellule.Split(':')[0];

            // A column-only address such as "C" has no row and is treated as row 1.
            if (!adresseCellule[adresseCellule.Length - 1].IsIn("0123456789".ToCharArray()))
                return 1; // cas particulier pour une ligne

            // Everything from the first digit on is parsed, for example "B12" gives 12.
            for (int i = 0; i < adresseCellule.Length; i++)
                if (adresseCellule[i].IsIn("0123456789".ToCharArray()))
                    return int.Parse(adresseCellule.Substring(i));

            throw new Exception("Veuillez saisir un numéro ligne dans l'adresse '" + adresseCellule + "'");
        }

        #endregion

        /// <summary>
        /// When attaching to a running instance, cheminFichier and isVisible are ignored.
        /// </summary>
        public static TableurBase GetTableur(bool isVisible, string cheminFichier, bool isInstanceEnCours)
        {
            // Attaches to the running instance when isInstanceEnCours is true; otherwise opens
            // cheminFichier.
            if (isInstanceEnCours)
                return FabriqueTableur.SeConnecter();
            else
                return FabriqueTableur.OuvrirClasseur(cheminFichier, isVisible);
        }

        /// <summary>
        /// Convertit une couleur excel en couleur WPF (utile pour l'affichage des couleurs de fond / texte / etc)
        /// </summary>
        /// <param name="colorIndex">le code Exel de la couleur</param>
        /// <param name="color">la couleur Excel</param>
        /// <returns>la couleur au format WPF</returns>
        public static int ConvertExcelColorToWPF(int colorIndex, int color)
        {
            // Palette indices 1 to 56 map to fixed RGB values. Zero, negative or unknown indices
            // fall back to the raw color.
            if (colorIndex > 0)
            {
                switch (colorIndex)
                {
                    case 1: //Black (xlColorIndexAutomatic)
                        return 0;
                    case 2: //White
                        // Return values are 0xRRGGBB integers; for example, 16711680 is 0xFF0000.
                        return 16777215;
                    case 3: //Red
                        return 16711680;
                    case 4: //Bright green
                        return 65280;
                    case 5: //Blue
                        return 255;
                    case 6: //Yellow
                        return 16776960;
                    case 7: //Pink
                        return 16711935;
                    case 8: //Turquoise
                        return 65535;
                    case 9: //dark red
                        return 8388608;
                    case 10: //Green
                        return 32768;
                    case 11: //Dark blue
                        return 128;
                    case 12: //Dark yellow
                        return 8421376;
                    case 13: //Violet
                        return 8388736;
                    case 14: //Teal
                        return 32896;
                    case 15: //Gray-25
                        return 12632256;
                    case 16: //Gray-50
                        return 8421504;
                    case 17: // 9999FF
                        return 10066431;
                    case 18: // 993366
                        return 10040166;
                    case 19: // FFFFCC
                        return 16777164;
                    case 20: // CCFFFF
                        return 13434879;
                    case 21: // 660066
                        return 6684774;
                    case 22: // FF8080
                        return 16744576;
                    case 23: // 0066CC
                        return 26316;
                    case 24: // CCCCFF
                        return 13421823;
                    case 25: // 000080 Dark blue
                        return 128;
                    case 26: //Bright Pink
                        return 16711935;
                    case 27: //Yellow
                        return 16776960;
                    case 28: //Turquoise
                        return 65535;
                    case 29: // 800080
                        return 8388736;
                    case 30: // 800000
                        return 8388608;
                    case 31: // 008080
                        return 32896;
                    case 32: //Blue
                        return 255;
                    case 33: //Sky Blue
                        return 52479;
                    case 34: // CCFFFF
                        return 13434879;
                    case 35: // CCFFCC
                        return 13434828;
                    case 36: // FFFF99 Light Yellow
                        return 16777113;
                    case 37: // 99CCFF Pale Blue
                        return 10079487;
                    case 38: // FF99CC Rose
                        return 16751052;
                    case 39: // CC99FF Lavender
                        return 13408767;
                    case 40: // Tan
                        return 16764057;
                    case 41: // 3366FF Light Blue
                        return 3368703;
                    case 42: // 33CCCC Aqua
                        return 3394764;
                    case 43: // 99CC00 Lime
                        return 10079232;
                    case 44: // FFCC00 Gold
                        return 16763904;
                    case 45: // FF9900 Light Orange
                        return 16750848;
                    case 46: // FF6600 Orange
                        return 16737792;
                    case 47: // 666699 Blue-Gray
                        return 6710937;
                    case 48: // 969696 Gray-40
                        return 9868950;
                    case 49: // 003366 Dark Teal
                        return 13158;
                    case 50: // 339966 Sea Green
                        return 3381606;
                    case 51: // 003300 Dark Green
                        return 13056;
                    case 52: // 333300 Olive Green
                        return 3355392;
                    case 53: // 993300 Brown
                        return 10040064;
                    case 54: // 993366 Plum
                        return 10040166;
                    case 55: // 333399 Indigo
                        return 3355545;
                    case 56: // 333333 Gray-80
                        return 3355443;
                    default:
                        // color is stored as 0xBBGGRR, so red and blue are swapped. For example,
                        // 0x0000FF becomes 0xFF0000; green stays in place.
                        return (color & 0xff0000) / 0x10000 + (color & 0xff00) + (color & 0xff) * 0x10000;
                }
            }
            // Same red/blue swap as the default case, used when no palette index is given.
            return (color & 0xff0000) / 0x10000 + (color & 0xff00) + (color & 0xff) * 0x10000;
        }
    }
}
