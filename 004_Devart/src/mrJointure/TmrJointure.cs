using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrJointure
{
    /// <summary>
    /// A join of a model: the field mrChamp1 of one table equals the field mrChamp2 of another.
    /// IsSelected tells whether the join is chosen in the model's diagram (a new join is).
    /// </summary>
    [TUnitName("mrJointure")]
    public partial class TmrJointure : mrComponent.TmrComponent
    {
        protected internal mrChamp.TmrChamp FmrChamp1;
        protected internal mrChamp.TmrChamp FmrChamp2;
        protected internal bool FIsSelected;
        protected internal mrConstante.TJointureType FTypeJointure;
        protected internal int FTag_Index1;
        protected internal int FTag_Index2;

        public TmrJointure(Component aOwner, mrComponent.TmrList aList, mrChamp.TmrChamp aChamp1, mrChamp.TmrChamp aChamp2)
            : base(aOwner, aList)
        {
            FmrChamp1 = aChamp1;
            FmrChamp2 = aChamp2;
            FIsSelected = true;
            FTypeJointure = mrConstante.TJointureType.tjSimple;
            FTag_Index1 = -1;
            FTag_Index2 = -1;
        }

        static TmrJointure()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
        }

        [Browsable(false)]
        public mrChamp.TmrChamp mrChamp1
        {
            get { return FmrChamp1; }
            set { FmrChamp1 = value; }
        }

        [Browsable(false)]
        public mrChamp.TmrChamp mrChamp2
        {
            get { return FmrChamp2; }
            set { FmrChamp2 = value; }
        }

        /// <summary>Inner, left, right or full join.</summary>
        [Browsable(true)]
        public mrConstante.TJointureType TypeJointure
        {
            get { return FTypeJointure; }
            set { FTypeJointure = value; }
        }

        /// <summary>The places of the two fields in the records being merged (-1: none).</summary>
        [Browsable(false)] public int Tag_Index1 { get { return FTag_Index1; } set { FTag_Index1 = value; } }
        [Browsable(false)] public int Tag_Index2 { get { return FTag_Index2; } set { FTag_Index2 = value; } }

        [Browsable(true)]
        public bool IsSelected
        {
            get { return FIsSelected; }
            set { FIsSelected = value; }
        }
    }

    /// <summary>A list of joins.</summary>
    [TUnitName("mrJointure")]
    public partial class TmrJointureList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrJointure this[int Index] { get { return (TmrJointure)base[Index]; } }

        /// <summary>The field "Alias.Nom" of aModele (its table by alias, the field by SQL name); null when none.</summary>
        protected static mrChamp.TmrChamp ChampParNom(mrModele.TmrModele aModele, string aNomComplet)
        {
            int Point = (aNomComplet ?? "").LastIndexOf('.');
            if (Point <= 0) return null;
            mrTable.TmrTable Table = aModele.mrTableList.GetByAlias(aNomComplet.Substring(0, Point));
            return Table == null ? null : Table.mrChampList.GetByNomSQL(aNomComplet.Substring(Point + 1));
        }

        /// <summary>
        /// The joins of aModele saved under aXMLNode: one child each, whose cCleJointureG and
        /// cCleJointureD name the two fields ("Alias.Champ"), cCleJointureTotale the kind and
        /// cCleIsSelected the selection (selected when not stated). A join whose field is not
        /// found is left out; the result tells whether that happened.
        /// </summary>
        public bool Charger(mrModele.TmrModele aModele, Borland.Vcl.IXMLNode aXMLNode)
        {
            bool IsErreur = false;
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                Borland.Vcl.IXMLNode Noeud = aXMLNode.ChildNodes[I];
                mrChamp.TmrChamp Champ1 = ChampParNom(aModele, Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureG].Text);
                mrChamp.TmrChamp Champ2 = ChampParNom(aModele, Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureD].Text);
                if (Champ1 == null || Champ2 == null)
                {
                    IsErreur = true;
                    continue;
                }
                TmrJointure Jointure = new TmrJointure(aModele, this, Champ1, Champ2);
                string Type = Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureTotale].Text;
                if (Type != "")
                    Jointure.TypeJointure = (mrConstante.TJointureType)Borland.Vcl.Units.SysUtils.StrToIntDef(Type, 0);
                Jointure.IsSelected = Borland.Vcl.Units.SysUtils.StrToBoolDef(Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleIsSelected].Text, true);
                Add(Jointure);
            }
            return IsErreur;
        }

        /// <summary>Writes the joins under aXMLNode as Charger reads them, one child each.</summary>
        public void Sauver(Borland.Vcl.IXMLNode aXMLNode)
        {
            for (int I = 0; I < Count; I++)
            {
                Borland.Vcl.IXMLNode Noeud = aXMLNode.AddChild("Jointure");
                Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureG].Text = ((mrTable.TmrTable)Borland.Vcl.TComponentHelper.get_Owner(this[I].mrChamp1)).Alias + "." + this[I].mrChamp1.NomSQL;
                Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureD].Text = ((mrTable.TmrTable)Borland.Vcl.TComponentHelper.get_Owner(this[I].mrChamp2)).Alias + "." + this[I].mrChamp2.NomSQL;
                Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleJointureTotale].Text = Borland.Vcl.Units.SysUtils.IntToStr((int)this[I].TypeJointure);
                Noeud.ChildNodes[mrConstante.Units.mrConstante.cCleIsSelected].Text = Borland.Vcl.Units.SysUtils.BoolToStr(this[I].IsSelected, true);
            }
        }
    }

    /// <summary>The virtual links of a model: joins kept outside the database's own keys.</summary>
    [TUnitName("mrJointure")]
    public partial class TmrLienVirtuelList : TmrJointureList
    {
        /// <summary>Whether a link uses the field aChamp.</summary>
        public bool HasChampLied(mrChamp.TmrChamp aChamp)
        {
            for (int I = 0; I < Count; I++)
                if (object.Equals(this[I].mrChamp1, aChamp) || object.Equals(this[I].mrChamp2, aChamp))
                    return true;
            return false;
        }

        /// <summary>Adds to aChampList the fields linked to aChamp.</summary>
        public void GetChampLiedList(mrChamp.TmrChampList aChampList, mrChamp.TmrChamp aChamp)
        {
            for (int I = 0; I < Count; I++)
            {
                mrChamp.TmrChamp Autre = object.Equals(this[I].mrChamp1, aChamp) ? this[I].mrChamp2
                    : (object.Equals(this[I].mrChamp2, aChamp) ? this[I].mrChamp1 : null);
                if (Autre != null && aChampList.IndexOf(Autre) == -1)
                    aChampList.Add(Autre);
            }
        }

        /// <summary>The links of aModele saved under aXMLNode, as the joins are.</summary>
        public new void Charger(mrModele.TmrModele aModele, Borland.Vcl.IXMLNode aXMLNode)
        {
            base.Charger(aModele, aXMLNode);
        }

        /// <summary>
        /// The links of a report's comment: a comma list of "Champ1=Champ2" items, each field
        /// found by aRetrouverChamp, owned by aOwner. An item whose field is not found is left out.
        /// </summary>
        public void ChargerViaCommentaire(System.ComponentModel.Component aOwner, TRetrouverChamp aRetrouverChamp, string aCommentaire)
        {
            Vider(false);
            Borland.Vcl.TStringList Liste = new Borland.Vcl.TStringList();
            Liste.CommaText = aCommentaire ?? "";
            for (int I = 0; I < Liste.Count; I++)
            {
                mrChamp.TmrChamp Champ1 = aRetrouverChamp(Liste.get_Names(I));
                mrChamp.TmrChamp Champ2 = aRetrouverChamp(Liste.get_ValueFromIndex(I));
                if (Champ1 != null && Champ2 != null)
                    Add(new TmrJointure(aOwner, this, Champ1, Champ2));
            }
            Liste.Free();
        }
    }

    /// <summary>Finds a field from the name a report's comment gives it.</summary>
    public delegate mrChamp.TmrChamp TRetrouverChamp(string aNom);
}
