using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace mrMoteurDimension
{
    /// <summary>
    /// The fixed values of a report's lines or columns, as a tree: under the root, one node per
    /// value kept for the first dimension of the axis, under each the values kept for the next
    /// dimension, and so on. A report's comment stores a node's children as a comma list of
    /// "Texte" or "Texte=children". With no child, every value is kept.
    /// </summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrNoeudFixerV4
    {
        protected internal Component FmrReport;
        protected internal string FTexte;
        protected internal int FNiveau;
        protected internal TmrNoeudFixerV4List FmrNoeudFixerV4List;

        public TmrNoeudFixerV4(Component aReport, string aTexte, int aNiveau)
        {
            FmrReport = aReport;
            FTexte = aTexte ?? "";
            FNiveau = aNiveau;
            FmrNoeudFixerV4List = new TmrNoeudFixerV4List();
        }

        /// <summary>The value the node keeps.</summary>
        [Browsable(true)] public string Texte { get { return FTexte; } set { FTexte = value ?? ""; } }
        [Browsable(false)] public TmrNoeudFixerV4List mrNoeudFixerV4List { get { return FmrNoeudFixerV4List; } }

        /// <summary>The place of the child that keeps aTexte; -1 when none.</summary>
        public int IndexOf(string aTexte)
        {
            for (int I = 0; I < FmrNoeudFixerV4List.Count; I++)
                if (string.Equals(FmrNoeudFixerV4List[I].FTexte, aTexte, StringComparison.Ordinal))
                    return I;
            return -1;
        }

        public void ChargerViaCommentaire(string aCommentaire)
        {
            Vider();
            TStringList Liste = new TStringList();
            Liste.CommaText = aCommentaire ?? "";
            for (int I = 0; I < Liste.Count; I++)
            {
                string Ligne = Liste.get_Strings(I);
                int Egal = Ligne.IndexOf('=');
                TmrNoeudFixerV4 Enfant = new TmrNoeudFixerV4(FmrReport, Egal < 0 ? Ligne : Ligne.Substring(0, Egal), FNiveau + 1);
                if (Egal >= 0)
                    Enfant.ChargerViaCommentaire(Ligne.Substring(Egal + 1));
                FmrNoeudFixerV4List.Add(Enfant);
            }
            Liste.Free();
        }

        public string Commentaire()
        {
            TStringList Liste = new TStringList();
            for (int I = 0; I < FmrNoeudFixerV4List.Count; I++)
            {
                TmrNoeudFixerV4 Enfant = FmrNoeudFixerV4List[I];
                Liste.Add(Enfant.FmrNoeudFixerV4List.Count == 0 ? Enfant.FTexte : Enfant.FTexte + "=" + Enfant.Commentaire());
            }
            string Result = Liste.CommaText;
            Liste.Free();
            return Result;
        }

        /// <summary>
        /// Whether the record's values from aDebut (included) to aFin (excluded) follow the tree:
        /// each value is kept by a child of the node reached so far.
        /// </summary>
        public bool IsEnregistrementValide(TmrEnregistrement aEnregistrement, int aDebut, int aFin)
        {
            if (FmrNoeudFixerV4List.Count == 0 || aDebut >= aFin)
                return true;
            int Index = IndexOf(aEnregistrement[aDebut]);
            return Index != -1 && FmrNoeudFixerV4List[Index].IsEnregistrementValide(aEnregistrement, aDebut + 1, aFin);
        }

        public void Vider()
        {
            for (int I = 0; I < FmrNoeudFixerV4List.Count; I++)
                FmrNoeudFixerV4List[I].Liberer();
            FmrNoeudFixerV4List.Clear();
        }

        public void Liberer()
        {
            Vider();
        }
    }

    /// <summary>The children of a node of fixed values.</summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrNoeudFixerV4List : TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrNoeudFixerV4 this[int Index] { get { return (TmrNoeudFixerV4)base[Index]; } }
    }
}
