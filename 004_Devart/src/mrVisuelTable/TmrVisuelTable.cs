using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrVisuelTable
{
    /// <summary>
    /// The box of a table in a model's diagram, or of a report's table: its place and size, which
    /// follow the diagram's zoom (in percent), and its title. A report saves it in its comment as
    /// "Gauche,Haut,Largeur,Hauteur".
    /// </summary>
    [TUnitName("mrVisuelTable")]
    public partial class TmrVisuelTable : mrComponent.TmrComponent
    {
        protected internal int FGauche;
        protected internal int FHaut;
        protected internal int FLargeur;
        protected internal int FHauteur;
        protected internal int FZoom;
        protected internal string FTitre;

        public TmrVisuelTable(System.ComponentModel.Component aOwner) : base(aOwner)
        {
            FLargeur = 150;
            FHauteur = 100;
            FZoom = 100;
            FTitre = "";
        }

        [Browsable(true)] public int Gauche { get { return FGauche; } set { FGauche = value; } }
        [Browsable(true)] public int Haut { get { return FHaut; } set { FHaut = value; } }
        [Browsable(true)] public int Largeur { get { return FLargeur; } set { FLargeur = value; } }
        [Browsable(true)] public int Hauteur { get { return FHauteur; } set { FHauteur = value; } }
        [Browsable(true)] public string Titre { get { return FTitre; } }

        public void DefinirTitre(string aTitre)
        {
            FTitre = aTitre ?? "";
        }

        /// <summary>Scales the place and size from the zoom aAncienZoom to aNouveauZoom.</summary>
        public void Redimensionner(int aAncienZoom, int aNouveauZoom)
        {
            if (aAncienZoom <= 0) return;
            FGauche = FGauche * aNouveauZoom / aAncienZoom;
            FHaut = FHaut * aNouveauZoom / aAncienZoom;
            FLargeur = FLargeur * aNouveauZoom / aAncienZoom;
            FHauteur = FHauteur * aNouveauZoom / aAncienZoom;
            FZoom = aNouveauZoom;
        }

        /// <summary>Shows the box at the zoom aZoom.</summary>
        public void Zoomer(int aZoom)
        {
            Redimensionner(FZoom, aZoom);
        }

        public void ChargerViaCommentaire(string aCommentaire)
        {
            TStringList Liste = new TStringList();
            Liste.CommaText = aCommentaire ?? "";
            if (Liste.Count >= 4)
            {
                FGauche = SysUtils.StrToIntDef(Liste.get_Strings(0), FGauche);
                FHaut = SysUtils.StrToIntDef(Liste.get_Strings(1), FHaut);
                FLargeur = SysUtils.StrToIntDef(Liste.get_Strings(2), FLargeur);
                FHauteur = SysUtils.StrToIntDef(Liste.get_Strings(3), FHauteur);
            }
            Liste.Free();
        }

        public string Commentaire()
        {
            return SysUtils.IntToStr(FGauche) + "," + SysUtils.IntToStr(FHaut) + "," + SysUtils.IntToStr(FLargeur) + "," + SysUtils.IntToStr(FHauteur);
        }
    }
}
