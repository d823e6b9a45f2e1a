using System;
using Borland.Delphi;

namespace mrChamp
{
    /// <summary>
    /// The number of the row being read (from 1, after the first Incrementer). Fields and
    /// formulas read their current and previous values against it; row 1 has no previous value.
    /// </summary>
    [TUnitName("mrChamp")]
    public partial class TmrNoLigne
    {
        protected internal int FNoLigne;

        public TmrNoLigne()
        {
            FNoLigne = 0;
        }

        public int NoLigne
        {
            get { return FNoLigne; }
        }

        /// <summary>Moves to the next row.</summary>
        public void Incrementer()
        {
            FNoLigne++;
        }

        public void Liberer()
        {
        }
    }
}
