/*
 * Builds an "= ..." text from a cell property picked by name, and flattens any two-dimensional
 * array into one sequence.
 */
using MyTableur.FW.Classe;
using System;
using System.Collections.Generic;

namespace MyTableur.FW.Extension
{
    public static partial class ExtensionCellule
    {
        public static Object PossessionvaleurSeul(this CelluleTableur tableau, string value1, string value2)
        {
            // Only the text between the first and any second dot is used as '|'-separated property
            // names, e.g. "x.A|B.c" tries A then B.
            string[] parties = value2.Split('.');
            if (parties.Length < 2)
            {
                return "=  =";
            }
            string[] tab = parties[1].Split('|');

            foreach (string valeur in tab)
            {
                string nomPropriete = valeur;
                if (tableau.GetType().GetProperty(nomPropriete) != null)
                {
                    // The first name that exists on the cell's runtime type wins.
                    return "= " + value1 + "."+tableau.GetType().GetProperty(nomPropriete).GetValue(tableau, null).ToString();
                }
            }
        return "=  =";
        }

        public static IEnumerable<T> ToEnumerable<T>(this T[,] tableau)
        {
            // The last index varies fastest, so a 2×3 array yields [0,0], [0,1], [0,2], [1,0], and
            // so on.
            for (int i = 0; i < tableau.GetLength(0); i++)
            {
                for (int j = 0; j < tableau.GetLength(1); j++)
                {
                    yield return tableau[i, j];
                }
            }
        }
    }
}
