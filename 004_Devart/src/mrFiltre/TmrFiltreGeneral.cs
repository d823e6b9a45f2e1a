using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrComponent;
using mrConstante;

namespace mrFiltre
{
    /// <summary>
    /// A node of a filter tree: a filter (TmrFiltre) or a group of nodes (TmrFiltreGroupe), under
    /// the group mrGroupeParent. Each node gives its SQL condition, its result on a row, its text
    /// for the user and the source fields it reads; the group combines its nodes' answers.
    /// </summary>
    [TUnitName("mrFiltre")]
    public partial class TmrFiltreGeneral : TmrComponent
    {
        protected internal TmrFiltreGroupe FmrGroupeParent;

        public TmrFiltreGeneral() : base() { }
        public TmrFiltreGeneral(Component aOwner) : base(aOwner) { }
        public TmrFiltreGeneral(Component aOwner, TmrList aList) : base(aOwner, aList) { }
        public TmrFiltreGeneral(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom) { }
        public TmrFiltreGeneral(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText) { }

        static TmrFiltreGeneral()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
        }

        [Browsable(false)]
        public TmrFiltreGroupe mrGroupeParent
        {
            get { return FmrGroupeParent; }
            set { FmrGroupeParent = value; }
        }

        /// <summary>A change of the filter marks the model that owns it modified (see TmrModele.SetIsModified).</summary>
        protected internal void SetIsModified(bool aIsETLAnnuled)
        {
            mrModele.TmrModele Modele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
            if (Modele != null)
                Modele.SetIsModified(aIsETLAnnuled);
        }

        /// <summary>The top group of the tree the node is in.</summary>
        public TmrFiltreGroupe GetRacine()
        {
            TmrFiltreGeneral Noeud = this;
            while (Noeud.FmrGroupeParent != null)
                Noeud = Noeud.FmrGroupeParent;
            return Noeud as TmrFiltreGroupe;
        }

        protected internal virtual TAgregationType GetAgregation() { return TAgregationType.aAucune; }
        protected internal virtual bool GetIsActif() { return true; }
        protected internal virtual bool GetIsToujoursAppliqued() { return false; }
        protected internal virtual bool GetIsAjouterAgregation(mrChamp.TmrChamp aChamp) { return false; }

        [Browsable(true)] public TAgregationType Agregation { get { return GetAgregation(); } }
        [Browsable(true)] public bool IsActif { get { return GetIsActif(); } }
        [Browsable(true)] public bool IsToujoursAppliqued { get { return GetIsToujoursAppliqued(); } }

        /// <summary>The connexion the node's SQL is written for: the model's owner.</summary>
        public virtual TmrComponent GetConnexion()
        {
            TmrComponent Modele = GetModele();
            return Modele == null ? null : TComponentHelper.get_Owner(Modele) as TmrComponent;
        }

        /// <summary>The model the node belongs to: its owner when that is a model.</summary>
        public virtual TmrComponent GetModele()
        {
            return TComponentHelper.get_Owner(this) as mrModele.TmrModele;
        }

        /// <summary>A copy of the node owned by aOwner, outside any group.</summary>
        public virtual TmrFiltreGeneral Clone(Component aOwner)
        {
            TmrFiltreGeneral Result = (TmrFiltreGeneral)base.Clone(aOwner, Nom);
            return Result;
        }

        /// <summary>The SQL condition of the node; "" when it has none.</summary>
        public virtual string SQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation,
            bool aIsFiltreDeleteInsertSuppression = false, TmrComponent aConnexion = null,
            bool aIsNomChampCrochet = false)
        {
            return "";
        }

        /// <summary>Whether the node's condition can be written for the tables given.</summary>
        public virtual bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList)
        {
            return true;
        }

        /// <summary>The node's result on the row aNoLigne.</summary>
        public virtual bool ResultatFiltre(mrChamp.TmrNoLigne aNoLigne)
        {
            return true;
        }

        /// <summary>The text shown to the user for the node.</summary>
        public virtual string GetTexteAfficher(TmrLangue aLangue, string aTexteComplementaire = "", bool aIsInclureHTML = true)
        {
            return Nom;
        }

        /// <summary>The node as the key=value text a report's comment stores.</summary>
        public virtual string Commentaire()
        {
            TStringList Liste = new TStringList();
            Liste.set_Values(mrConstante.Units.mrConstante.cCleNom, Nom);
            string Result = Liste.CommaText;
            Liste.Free();
            return Result;
        }

        public virtual void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
        {
            TStringList Liste = new TStringList();
            Liste.CommaText = aCommentaire ?? "";
            FNom = Liste.get_Values(mrConstante.Units.mrConstante.cCleNom);
            Liste.Free();
        }

        /// <summary>Reads what every node has: its name.</summary>
        public virtual void Charger([In] IXMLNode aXMLNode)
        {
            FNom = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNom].Text;
        }

        /// <summary>Writes the node over aXMLNode as Charger reads it: each pair of its Commentaire as a child's text.</summary>
        public virtual void Sauver(IXMLNode aXMLNode)
        {
            TStringList Liste = new TStringList();
            Liste.CommaText = Commentaire();
            for (int I = 0; I < Liste.Count; I++)
                aXMLNode.ChildNodes[Liste.get_Names(I)].Text = Liste.get_ValueFromIndex(I);
            Liste.Free();
        }

        /// <summary>Adds to aListe the source fields the node reads.</summary>
        public virtual void GetChampSourceUtiliseList(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, mrChamp.TmrChampList aListe)
        {
        }

        /// <summary>Whether the node reads the field aChamp.</summary>
        public virtual bool IsUtilise(mrChamp.TmrChamp aChamp)
        {
            return false;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class buv : TmrComponent.bun
        {
            public static buv fwp;

            public buv()
            {
                FInstanceTypeHandle = typeof(TmrFiltreGeneral).TypeHandle;
                FClassParent = TmrComponent.bun.fwh;
            }

            static buv()
            {
                fwp = new TmrFiltreGeneral.buv();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreGeneral).TypeHandle);
            }
        }
    }

    /// <summary>
    /// A group of filter nodes joined by OperateurLogique (and/or). An empty group, or one whose
    /// nodes are all inactive, sets no condition.
    /// </summary>
    [TUnitName("mrFiltre")]
    public partial class TmrFiltreGroupe : TmrFiltreGeneral
    {
        protected internal TmrFiltreList FmrFiltreList;
        protected internal TOperateurLogique FOperateurLogique;

        public TmrFiltreGroupe(Component aOwner) : this(aOwner, null, "") { }

        public TmrFiltreGroupe(Component aOwner, TmrFiltreGroupe aGroupeParent, string aNom)
            : base(aOwner, null, aNom)
        {
            FmrFiltreList = new TmrFiltreList();
            FOperateurLogique = TOperateurLogique.opEt;
            FmrGroupeParent = aGroupeParent;
            if (aGroupeParent != null)
                aGroupeParent.mrFiltreList.Add(this);
        }

        [Browsable(false)]
        public TmrFiltreList mrFiltreList
        {
            get { return FmrFiltreList; }
        }

        [Browsable(true)]
        public TOperateurLogique OperateurLogique
        {
            get { return FOperateurLogique; }
            set { FOperateurLogique = value; }
        }

        /// <summary>A group name not used in the tree yet: "Groupe1", "Groupe2", ...</summary>
        public string NouveauNomGroupe()
        {
            int Numero = 0;
            string Result;
            do
            {
                Numero++;
                Result = "Groupe" + SysUtils.IntToStr(Numero);
            }
            while (GetRacine().ContientNom(Result));
            return Result;
        }

        private bool ContientNom(string aNom)
        {
            if (string.Equals(Nom, aNom, StringComparison.Ordinal)) return true;
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (string.Equals(Noeud.Nom, aNom, StringComparison.Ordinal)) return true;
                if (Noeud is TmrFiltreGroupe && ((TmrFiltreGroupe)Noeud).ContientNom(aNom)) return true;
            }
            return false;
        }

        /// <summary>
        /// Adds to aListe the filters of the group and of its sub-groups (the sub-groups too with
        /// aIsAvecGroupe); with aIsActifSeulement only the active ones.
        /// </summary>
        public void GetmrFiltreRecursifList(TmrFiltreList aListe, bool aIsActifSeulement, bool aIsAvecGroupe)
        {
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (aIsActifSeulement && !Noeud.IsActif) continue;
                if (Noeud is TmrFiltreGroupe)
                {
                    if (aIsAvecGroupe) aListe.Add(Noeud);
                    ((TmrFiltreGroupe)Noeud).GetmrFiltreRecursifList(aListe, aIsActifSeulement, aIsAvecGroupe);
                }
                else
                    aListe.Add(Noeud);
            }
        }

        /// <summary>
        /// Brings the group up to date after its model changed: filters whose field no longer
        /// exists (null) are taken out, in the sub-groups too; aIsRecursif is kept for the callers.
        /// </summary>
        public void MAJ(bool aIsRecursif)
        {
            for (int I = FmrFiltreList.Count - 1; I >= 0; I--)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (Noeud is TmrFiltreGroupe)
                    ((TmrFiltreGroupe)Noeud).MAJ(aIsRecursif);
                else if (Noeud is TmrFiltre && ((TmrFiltre)Noeud).FmrChamp == null && ((TmrFiltre)Noeud).FTexte == "")
                {
                    FmrFiltreList.Delete(I);
                    Noeud.Liberer();
                }
            }
        }

        /// <summary>Frees the nodes of the group, which stays.</summary>
        public void Vider()
        {
            for (int I = FmrFiltreList.Count - 1; I >= 0; I--)
                FmrFiltreList[I].Liberer();
            FmrFiltreList.Clear();
        }

        public override void Liberer()
        {
            if (FmrFiltreList != null)
            {
                Vider();
                FmrFiltreList.Free();
                FmrFiltreList = null;
            }
            if (FmrGroupeParent != null && FmrGroupeParent.FmrFiltreList != null)
                FmrGroupeParent.FmrFiltreList.Remove(this);
            base.Liberer();
        }

        /// <summary>Deletes, in the whole group, the filters that read aChamp.</summary>
        public void SupprimerFiltreUtilisant(mrChamp.TmrChamp aChamp)
        {
            for (int I = FmrFiltreList.Count - 1; I >= 0; I--)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (Noeud is TmrFiltreGroupe)
                    ((TmrFiltreGroupe)Noeud).SupprimerFiltreUtilisant(aChamp);
                else if (Noeud.IsUtilise(aChamp))
                {
                    FmrFiltreList.Delete(I);
                    Noeud.Liberer();
                }
            }
        }

        public override bool IsUtilise(mrChamp.TmrChamp aChamp)
        {
            for (int I = 0; I < FmrFiltreList.Count; I++)
                if (FmrFiltreList[I].IsUtilise(aChamp)) return true;
            return false;
        }

        /// <summary>
        /// A group owned by aOwner that holds copies of this group's nodes and of aAutre's, joined
        /// by "and": both sets of conditions apply. This group is freed and the new one returned.
        /// </summary>
        public TmrFiltreGroupe Fusionner(Component aOwner, TmrFiltreGroupe aAutre)
        {
            TmrFiltreGroupe Result = new TmrFiltreGroupe(aOwner, null, Nom);
            TmrFiltreGroupe Copie = (TmrFiltreGroupe)Clone(aOwner);
            Copie.FmrGroupeParent = Result;
            Result.FmrFiltreList.Add(Copie);
            if (aAutre != null)
            {
                TmrFiltreGroupe CopieAutre = (TmrFiltreGroupe)aAutre.Clone(aOwner);
                CopieAutre.FmrGroupeParent = Result;
                Result.FmrFiltreList.Add(CopieAutre);
            }
            Liberer();
            return Result;
        }

        public override TmrFiltreGeneral Clone(Component aOwner)
        {
            TmrFiltreGroupe Result = new TmrFiltreGroupe(aOwner, null, Nom);
            Result.FOperateurLogique = FOperateurLogique;
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I].Clone(aOwner);
                Noeud.FmrGroupeParent = Result;
                Result.FmrFiltreList.Add(Noeud);
            }
            return Result;
        }

        private string Operateur()
        {
            return FOperateurLogique == TOperateurLogique.opOu ? "OR" : "AND";
        }

        /// <summary>The active nodes' conditions joined by AND or OR, in parentheses.</summary>
        public override string SQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation,
            bool aIsFiltreDeleteInsertSuppression = false, TmrComponent aConnexion = null,
            bool aIsNomChampCrochet = false)
        {
            string Result = "";
            string Retrait = aIsAvecIndentation ? new string((char)9, System.Math.Max(0, aCountIndentation)) : "";
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (!Noeud.IsActif || !Noeud.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                    continue;
                string Condition = Noeud.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation + 1,
                    aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
                if (Condition == "")
                    continue;
                if (Result != "")
                    Result = Result + (aIsAvecIndentation ? "\r\n" + Retrait : " ") + Operateur() + " ";
                Result = Result + Condition;
            }
            if (Result != "")
                Result = "(" + Result + ")";
            return Result;
        }

        public override bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList)
        {
            for (int I = 0; I < FmrFiltreList.Count; I++)
                if (FmrFiltreList[I].IsActif && FmrFiltreList[I].IsBonPourSQL(aTableUtiliseModeleSansChargementList)) return true;
            return FmrFiltreList.Count == 0;
        }

        /// <summary>And: every active node passes; or: one does. No active node: the row passes.</summary>
        public override bool ResultatFiltre(mrChamp.TmrNoLigne aNoLigne)
        {
            bool IsAucun = true;
            bool Result = FOperateurLogique != TOperateurLogique.opOu;
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                TmrFiltreGeneral Noeud = FmrFiltreList[I];
                if (!Noeud.IsActif) continue;
                IsAucun = false;
                bool Valeur = Noeud.ResultatFiltre(aNoLigne);
                if (FOperateurLogique == TOperateurLogique.opOu) { if (Valeur) { Result = true; break; } }
                else if (!Valeur) { Result = false; break; }
            }
            return IsAucun || Result;
        }

        public override void GetChampSourceUtiliseList(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, mrChamp.TmrChampList aListe)
        {
            for (int I = 0; I < FmrFiltreList.Count; I++)
                if (FmrFiltreList[I].IsActif)
                    FmrFiltreList[I].GetChampSourceUtiliseList(aTableUtiliseModeleSansChargementList, aListe);
        }

        public override string GetTexteAfficher(TmrLangue aLangue, string aTexteComplementaire = "", bool aIsInclureHTML = true)
        {
            string Result = "";
            for (int I = 0; I < FmrFiltreList.Count; I++)
            {
                if (!FmrFiltreList[I].IsActif) continue;
                string Texte = FmrFiltreList[I].GetTexteAfficher(aLangue, aTexteComplementaire, aIsInclureHTML);
                if (Texte == "") continue;
                Result = Result == "" ? Texte : Result + " " + (FOperateurLogique == TOperateurLogique.opOu ? "ou" : "et") + " " + Texte;
            }
            return Result;
        }

        public override void Charger([In] IXMLNode aXMLNode)
        {
            base.Charger(aXMLNode);
            if (aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text != "")
                FOperateurLogique = (TOperateurLogique)TypInfo.GetEnumValue(typeof(TOperateurLogique), aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text);
            IXMLNode Liste = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleFiltreList];
            for (int I = 0; I < Liste.ChildNodes.Count; I++)
            {
                IXMLNode Noeud = Liste.ChildNodes[I];
                TmrFiltreGeneral Filtre;
                if (Noeud.NodeName == mrConstante.Units.mrConstante.cCleIsGroupe)
                {
                    Filtre = new TmrFiltreGroupe(TComponentHelper.get_Owner(this), this, "");
                }
                else
                {
                    Filtre = TComponentHelper.get_Owner(this) is mrUtilisateur.TmrUtilisateur ? new mrFiltreUtilisateur.TmrFiltreUtilisateur(TComponentHelper.get_Owner(this)) : new TmrFiltre(TComponentHelper.get_Owner(this));
                    Filtre.FmrGroupeParent = this;
                    FmrFiltreList.Add(Filtre);
                }
                Filtre.Charger(Noeud);
            }
        }

        /// <summary>Writes the group over aXMLNode as Charger reads it: its name, its operator and its nodes, a sub-group as a cCleIsGroupe child.</summary>
        public override void Sauver(IXMLNode aXMLNode)
        {
            base.Sauver(aXMLNode);
            aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleOperateur].Text = TypInfo.GetEnumName(typeof(TOperateurLogique), (int)FOperateurLogique);
            IXMLNode Liste = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleFiltreList];
            for (int I = 0; I < FmrFiltreList.Count; I++)
                FmrFiltreList[I].Sauver(Liste.AddChild(FmrFiltreList[I] is TmrFiltreGroupe ? mrConstante.Units.mrConstante.cCleIsGroupe : "Filtre"));
        }
    }

    public partial class TmrFiltreList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrFiltreGeneral this[int Index] { get { return (TmrFiltreGeneral)base[Index]; } }

        /// <summary>
        /// Reads a filter tree saved under aXMLNode and returns its top group, owned by aOwner.
        /// The node holds the group's name, its operator and its list of nodes, a node named
        /// cCleIsGroupe being a sub-group.
        /// </summary>
        /// <summary>The group of the list named aNom; null when none.</summary>
        public TmrFiltreGroupe GetGroupeByNom(string aNom)
        {
            for (int I = 0; I < Count; I++)
                if (this[I] is TmrFiltreGroupe && string.Equals(this[I].Nom, aNom, StringComparison.Ordinal))
                    return (TmrFiltreGroupe)this[I];
            return null;
        }

        public static TmrFiltreGroupe ClassCharger(FiltreListFactory Self, Component aOwner, IXMLNode aXMLNode)
        {
            TmrFiltreGroupe Result = new TmrFiltreGroupe(aOwner, null, "Racine");
            Result.Charger(aXMLNode);
            if (Result.Nom == "")
                Result.Nom = "Racine";
            return Result;
        }

        public partial class FiltreListFactory
        {
            /// <summary>The same reference as Instance, under the name some callers read.</summary>
            public static FiltreListFactory fwq { get { return Instance; } }
        }
    }
}
