using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrCouleur
{
    /// <summary>A list of Couleur objects (TmrCouleur).</summary>
    [TUnitName("mrCouleur")]
    public partial class TmrCouleurList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrCouleur this[int Index] { get { return (TmrCouleur)base[Index]; } }

        /// <summary>The colours of a report's comment: a comma list of colour numbers, owned by aOwner.</summary>
        public void ChargerViaCommentaire(Component aOwner, string aCommentaire)
        {
            Vider(false);
            Borland.Vcl.TStringList Liste = new Borland.Vcl.TStringList();
            Liste.CommaText = aCommentaire ?? "";
            for (int I = 0; I < Liste.Count; I++)
            {
                TmrCouleur Couleur = new TmrCouleur(aOwner, this);
                Add(Couleur);
                Couleur.ChargerViaCommentaire(Liste.get_Strings(I));
            }
            Liste.Free();
        }
    }
}
