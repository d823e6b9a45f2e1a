using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrChampDico
{
    /// <summary>A list of ChampDico objects (TmrChampDico).</summary>
    [TUnitName("mrChampDico")]
    public partial class TmrChampDicoList : mrChampBI.TmrChampBIList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrChampDico this[int Index] { get { return (TmrChampDico)base[Index]; } }

        /// <summary>
        /// The descriptions of a connexion's fields from the dictionary file aFichier (".dic", XML:
        /// one child of the root a field), owned by aOwner. No file, no description.
        /// </summary>
        public void Charger(Component aOwner, string aFichier)
        {
            Vider(false);
            if (!Borland.Vcl.Units.SysUtils.FileExists(aFichier))
                return;
            Borland.Vcl.TXMLDocument Document = new Borland.Vcl.TXMLDocument(aOwner);
            try
            {
                Document.LoadFromFile(aFichier);
                for (int I = 0; I < Document.DocumentElement.ChildNodes.Count; I++)
                {
                    TmrChampDico Champ = new TmrChampDico(aOwner, (mrChamp.TmrChampList)this);
                    Add(Champ);
                    Champ.Charger(Document.DocumentElement.ChildNodes[I]);
                }
            }
            finally
            {
                Document.Free();
            }
        }
    }
}
