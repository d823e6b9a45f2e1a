using System.Collections;
using System.Collections.Generic;

namespace MyTableur.FW.Classe
{
    public partial class TableauBiDimension<T> : IEnumerable<T>
    {
        /// <summary>
        /// Yields row by row: every cell of row x (all y) before moving to row x+1.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < CountX; i++)
            {
                for (int j = 0; j < CountY; j++)
                {
                    yield return _tableau[i, j];
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Enumerates the cells at first index x, across all second indices; x past CountX throws
        /// on first read.
        /// </summary>
        public IEnumerable<T> GetRows(uint x)
        {
            for (int j = 0; j < CountY; j++)
            {
                yield return _tableau[x, j];
            }
        }

        public IEnumerable<T> GetCollumns(uint y)
        {
            for (int i = 0; i < CountX; i++)
            {
                yield return _tableau[i, y];
            }
        }
    }
}
