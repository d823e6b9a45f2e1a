using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrTaille
{
    /// <summary>A list of Taille objects (TmrTaille).</summary>
    [TUnitName("mrTaille")]
    public partial class TmrTailleList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrTaille this[int Index] { get { return (TmrTaille)base[Index]; } }

        /// <summary>The sizes saved under aXMLNode, one child node each, owned by aOwner.</summary>
        public void Charger(Component aOwner, Borland.Vcl.IXMLNode aXMLNode)
        {
            Vider(false);
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                TmrTaille Taille = new TmrTaille(aOwner, this);
                Add(Taille);
                Taille.Charger(aXMLNode.ChildNodes[I]);
            }
        }
    }
}
