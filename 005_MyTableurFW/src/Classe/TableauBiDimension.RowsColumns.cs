/*
 * Lazily yields one row or one column of the backing array valeurs; nothing is copied, so values
 * are read as the caller iterates.
 */
using System.Collections;
using System.Collections.Generic;

namespace MyTableur.FW.Classe
{
    public partial class TableauBiDimension<T> : IEnumerable<T>
    {
        public IEnumerable<T> GetRows(uint x)
        {
            for (int j = 0; j < CountY; j++)
            {
                // x fixes the first index, and the second runs from 0 to CountY - 1.
                yield return valeurs[x, j];
            }
        }

        public IEnumerable<T> GetCollumns(uint y)
        {
            for (int i = 0; i < CountX; i++)
            {
                yield return valeurs[i, y];
            }
        }
    }
}
