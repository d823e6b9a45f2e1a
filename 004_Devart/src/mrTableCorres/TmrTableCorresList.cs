using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace mrTableCorres
{
    /// <summary>The tables of correspondence of a project, one ".cor" file each.</summary>
    [TUnitName("mrTableCorres")]
    public partial class TmrTableCorresList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrTableCorres this[int Index] { get { return (TmrTableCorres)base[Index]; } }

        /// <summary>
        /// One table per ".cor" file of the folder aChemin, named after the file and owned by
        /// aProjet; each reads its values when it is loaded (Charger).
        /// </summary>
        public void Charger(mrProjet.TmrProjet aProjet, string aChemin)
        {
            Vider(false);
            if (!System.IO.Directory.Exists(aChemin ?? ""))
                return;
            foreach (string Fichier in System.IO.Directory.GetFiles(aChemin, "*.cor"))
            {
                TmrTableCorres Table = new TmrTableCorres(aProjet, this, System.IO.Path.GetFileNameWithoutExtension(Fichier));
                Add(Table);
                Table.Charger();
            }
        }
    }
}
