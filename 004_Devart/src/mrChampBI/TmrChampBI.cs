using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrChamp;
using mrConstante;

namespace mrChampBI
{
    /// <summary>
    /// A field of the analysis layer (BI): a field of a model, a report, the dictionary or a
    /// consolidation, built on a source field of a table (mrChampSource) or on a formula, with
    /// its index name in the warehouse and its place in a group of fields (mrGroupeParent).
    /// </summary>
    [TUnitName("mrChampBI")]
    public partial class TmrChampBI : TmrChamp
    {
        protected internal TmrChamp FmrChampSource;
        protected internal TmrChampBI FmrGroupeParent;
        protected internal string FNomIndex;
        protected internal bool FIsGroupe;
        protected internal string FTexteFormule;
        protected internal TCalculType FCalculType;
        protected internal TAgregationType FAgregation;
        protected internal TAgregationFormuleType FAgregationFormule;
        protected internal TTriType FTri;
        protected internal TTriType FFixer;
        protected internal int FNoOrdreTri;
        protected internal TStringList FValeurFixer;
        protected internal bool FIsClePrimaire;
        protected internal bool FIsIndex;
        protected internal bool FIsCalculTotalBD;
        protected internal bool FIsAfficherElementSansValeur;
        protected internal bool FIsChecked;
        protected internal TmrChampBI FmrChampBIPere;
        protected internal global::mrMasque.TmrMasque FmrMasque;
        protected internal mrFormule.TmrFormule FFormule;
        protected internal string FTypePersonnalised;

        public TmrChampBI() : base() { Initialiser(); }
        public TmrChampBI(Component aOwner) : base(aOwner) { Initialiser(); }
        public TmrChampBI(Component aOwner, TmrChampList aList) : base(aOwner, aList) { Initialiser(); }
        public TmrChampBI(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList) { Initialiser(); }
        public TmrChampBI(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom) { Initialiser(); }
        public TmrChampBI(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText) { Initialiser(); }

        public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
            : base(aOwner, aList, aNom, aTypeChamp, aTaille)
        {
            Initialiser();
        }

        /// <summary>A field on the source field aChampSource, with its name and type.</summary>
        public TmrChampBI(Component aOwner, TmrChampList aList, TmrChamp aChampSource, TmrChampBI aGroupeParent = null)
            : base(aOwner, aList)
        {
            Initialiser();
            FmrChampSource = aChampSource;
            FmrGroupeParent = aGroupeParent;
            if (aChampSource != null)
            {
                FNom = aChampSource.Nom;
                FTypeChamp = aChampSource.TypeChamp;
                FTaille = aChampSource.Taille;
            }
        }

        /// <summary>A copy of aChampBI: name, type, size, source, group, index name and kind of calculation.</summary>
        public TmrChampBI(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
            : base(aOwner, aList)
        {
            Initialiser();
            if (aChampBI != null)
            {
                FNom = aChampBI.Nom;
                FTypeChamp = aChampBI.TypeChamp;
                FTaille = aChampBI.Taille;
                FmrChampSource = aChampBI.mrChampSource;
                FmrGroupeParent = aChampBI.mrGroupeParent;
                FNomIndex = aChampBI.NomIndex;
                FIsGroupe = aChampBI.IsGroupe;
                FCalculType = aChampBI.CalculType;
                FmrTraductionList.CommaText = aChampBI.mrTraductionList.CommaText;
            }
        }

        /// <summary>A group of fields named aNom, under aGroupeParent.</summary>
        public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, TmrChampBI aGroupeParent = null)
            : base(aOwner, aList)
        {
            Initialiser();
            FNom = aNom ?? "";
            FmrGroupeParent = aGroupeParent;
        }

        /// <summary>A calculated field: its formula, size and kind of calculation.</summary>
        public TmrChampBI(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
            : base(aOwner, aList, aNom, aTypeChamp, aTaille)
        {
            Initialiser();
            FTexteFormule = aTexteFormule ?? "";
            FCalculType = aCalculType;
        }

        /// <summary>The defaults every constructor starts from.</summary>
        private void Initialiser()
        {
            FNomIndex = "";
            FTexteFormule = "";
            FAgregation = TAgregationType.aAucune;
            FAgregationFormule = TAgregationFormuleType.afAucune;
            FTri = TTriType.tAucun;
            FFixer = TTriType.tAucun;
            FValeurFixer = new TStringList();
            FIsCalculTotalBD = mrConstante.Units.mrConstante.cDefautIsCalculTotalBD;
            FIsChecked = true;
        }

        static TmrChampBI()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
        }

        /// <summary>The source field of a table the field is built on; null for a formula.</summary>
        [Browsable(false)]
        public TmrChamp mrChampSource
        {
            get { return FmrChampSource; }
            set { FmrChampSource = value; }
        }

        [Browsable(false)]
        public TmrChampBI mrGroupeParent
        {
            get { return FmrGroupeParent; }
            set { FmrGroupeParent = value; }
        }

        /// <summary>The name of the field's index in the warehouse ("" when it has none yet).</summary>
        [Browsable(true)]
        public string NomIndex
        {
            get { return FNomIndex; }
            set { FNomIndex = value ?? ""; }
        }

        protected internal override bool GetIsGroupe()
        {
            return FIsGroupe;
        }

        [Browsable(false)]
        public TmrChampBI GroupeParent
        {
            get { return FmrGroupeParent; }
            set { FmrGroupeParent = value; }
        }

        /// <summary>The field of the source model that a warehouse field was made from.</summary>
        [Browsable(false)]
        public TmrChampBI mrChampBIPere
        {
            get { return FmrChampBIPere; }
            set { FmrChampBIPere = value; }
        }

        protected internal virtual string GetTexteFormule() { return FTexteFormule; }
        protected internal virtual void SetTexteFormule(string Value) { FTexteFormule = Value ?? ""; }

        [Browsable(true)]
        public string TexteFormule
        {
            get { return GetTexteFormule(); }
            set { SetTexteFormule(value); }
        }

        [Browsable(true)]
        public TCalculType CalculType
        {
            get { return FCalculType; }
            set { FCalculType = value; }
        }

        protected internal virtual void SetAgregation([In] TAgregationType Value) { FAgregation = Value; }

        [Browsable(true)]
        public TAgregationType Agregation
        {
            get { return FAgregation; }
            set { SetAgregation(value); }
        }

        [Browsable(true)]
        public TAgregationFormuleType AgregationFormule
        {
            get { return FAgregationFormule; }
            set { FAgregationFormule = value; }
        }

        [Browsable(true)]
        public TTriType Tri
        {
            get { return FTri; }
            set { FTri = value; }
        }

        [Browsable(true)]
        public TTriType Fixer
        {
            get { return FFixer; }
            set { FFixer = value; }
        }

        [Browsable(true)]
        public int NoOrdreTri
        {
            get { return FNoOrdreTri; }
            set { FNoOrdreTri = value; }
        }

        /// <summary>The values fixed for the field, one a line.</summary>
        [Browsable(false)]
        public TStringList ValeurFixer
        {
            get { return FValeurFixer; }
        }

        [Browsable(true)]
        public bool IsClePrimaire
        {
            get { return FIsClePrimaire; }
            set { FIsClePrimaire = value; }
        }

        [Browsable(true)]
        public bool IsIndex
        {
            get { return FIsIndex; }
            set { FIsIndex = value; }
        }

        [Browsable(true)]
        public bool IsCalculTotalBD
        {
            get { return FIsCalculTotalBD; }
            set { FIsCalculTotalBD = value; }
        }

        [Browsable(true)]
        public bool IsAfficherElementSansValeur
        {
            get { return FIsAfficherElementSansValeur; }
            set { FIsAfficherElementSansValeur = value; }
        }

        protected internal virtual bool GetIsChecked() { return FIsChecked; }

        [Browsable(true)]
        public bool IsChecked
        {
            get { return GetIsChecked(); }
            set { FIsChecked = value; }
        }

        /// <summary>The parsed formula of a calculated field (null until it is built).</summary>
        [Browsable(false)]
        public mrFormule.TmrFormule Formule
        {
            get { return FFormule; }
            set { FFormule = value; }
        }

        /// <summary>The SQL type the user gave the field in the warehouse ("" for the default one); cCleLength stands for its size.</summary>
        [Browsable(true)]
        public string TypePersonnalised
        {
            get { return FTypePersonnalised ?? ""; }
            set { FTypePersonnalised = value ?? ""; }
        }

        [Browsable(false)]
        public bool IsTypePersonnalised
        {
            get { return !string.IsNullOrEmpty(FTypePersonnalised); }
        }

        /// <summary>The type of the field's value once aggregated.</summary>
        public TChampType GetTypeChampRetour()
        {
            TChampType Result = ClassGetTypeChampRetour(ClassFactory.fwu, TypeChamp, FAgregation);
            return Result;
        }

        [Browsable(false)]
        public TChampType TypeChampRetour
        {
            get { return GetTypeChampRetour(); }
        }

        /// <summary>The names of the groups above the field and its own, joined by backslashes.</summary>
        public string NomComplet()
        {
            string Result = Nom;
            if (FmrGroupeParent != null)
                Result = FmrGroupeParent.NomComplet() + "\\" + Result;
            return Result;
        }

        /// <summary>The model the field belongs to: its owner when that is a model.</summary>
        public virtual mrComponent.TmrComponent GetModele()
        {
            return TComponentHelper.get_Owner(this) as mrModele.TmrModele;
        }

        /// <summary>The formula as the user reads it; the text itself here.</summary>
        public virtual string GetTexteFormuleInterprete()
        {
            return GetTexteFormule();
        }

        /// <summary>The field's value is worked out by the program from its formula (cInterne).</summary>
        public virtual bool IsFormulePossible()
        {
            bool Result = FCalculType == TCalculType.cInterne;
            return Result;
        }

        /// <summary>A field of the analysis layer is no column of a table.</summary>
        public override bool IsChampSource()
        {
            return false;
        }

        /// <summary>
        /// The SQL of a field of a model read from its source database: its source column, or its
        /// formula with the fields it names turned into SQL, aggregated when asked. A field of a
        /// model loaded in the warehouse, or of no model, is read as TmrChamp reads it.
        /// </summary>
        public override string FormuleSQL(bool aIsAvecAgregation, bool aIsFiltreDeleteInsertSuppression, int aFormuleRC_DecalageIndicEnAmont = 1, TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0)
        {
            mrModele.TmrModele Modele = TComponentHelper.get_Owner(this) as mrModele.TmrModele;
            if (Modele == null || Modele.IsChargement)
                return base.FormuleSQL(aIsAvecAgregation, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex);
            string Result = FmrChampSource != null
                ? FmrChampSource.FormuleSQL(false, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex)
                : Modele.InterpreterChampDansFormule(this, FTexteFormule, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex);
            return aIsAvecAgregation ? ClassAjouterAgregation(FieldFactory.fws, Result, FAgregation, false) : Result;
        }

        /// <summary>
        /// The mask a field of this type shows by default: text, a decimal number, or a short date,
        /// from the list of native masks.
        /// </summary>
        public virtual global::mrMasque.TmrMasque MasqueNatifParDefaut()
        {
            string Natif;
            switch (TypeChampRetour)
            {
                case TChampType.ftmrNumerique: Natif = mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal; break;
                case TChampType.ftmrDate: Natif = mrConstante.Units.mrConstante.cMasqueDateCourte; break;
                case TChampType.ftmrDateTime: Natif = mrConstante.Units.mrConstante.cMasqueDateHeure; break;
                case TChampType.ftmrTime: Natif = mrConstante.Units.mrConstante.cMasqueHeureLongue; break;
                case TChampType.ftmrTexte: Natif = mrConstante.Units.mrConstante.cMasqueTexte; break;
                default: Natif = mrConstante.Units.mrConstante.cMasqueStandard; break;
            }
            global::mrMasque.TmrMasque Result = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(Natif);
            return Result;
        }

        protected internal virtual void SetMasque([In] global::mrMasque.TmrMasque Value) { FmrMasque = Value; }

        [Browsable(false)]
        public global::mrMasque.TmrMasque mrMasque
        {
            get { return FmrMasque; }
            set { SetMasque(value); }
        }

        /// <summary>
        /// Adds to aChampList the source fields this field is read from: its source field, the
        /// source fields of the BI field it is built on, or those of the fields its formula names
        /// in its model. With aIsExclureAgreged an aggregated field adds nothing. aIsPourTable is
        /// passed on to the fields it is built on.
        /// </summary>
        public virtual void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsExclureAgreged, bool aIsPourTable)
        {
            if (aIsExclureAgreged && FAgregation != TAgregationType.aAucune)
                return;
            if (FmrChampSource is TmrChampBI)
                ((TmrChampBI)FmrChampSource).RemplirChampSourceUtilise(aChampList, aIsExclureAgreged, aIsPourTable);
            else if (FmrChampSource != null && aChampList.IndexOf(FmrChampSource) == -1)
                aChampList.Add(FmrChampSource);
            else if (FmrChampSource == null && GetModele() is mrModele.TmrModele)
            {
                TmrChampList Formule = new TmrChampList();
                ((mrModele.TmrModele)GetModele()).RetrouverChampDansFormule(Formule, FTexteFormule);
                for (int I = 0; I < Formule.Count; I++)
                    if (Formule[I] is TmrChampBI)
                        ((TmrChampBI)Formule[I]).RemplirChampSourceUtilise(aChampList, aIsExclureAgreged, aIsPourTable);
                    else if (aChampList.IndexOf(Formule[I]) == -1)
                        aChampList.Add(Formule[I]);
                Formule.Free();
            }
        }

        /// <summary>
        /// Reads the field, its formula, aggregation and kind of calculation (by name; a field
        /// that states none is read by the database, cBDD), then its source field as the
        /// consolidated fields read theirs: the child mrChampSource holds the column's SQL name,
        /// its attribute mrTableSource the alias of the model's table that has it.
        /// </summary>
        public override void Charger(IXMLNode aXMLNode)
        {
            base.Charger(aXMLNode);
            FTexteFormule = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleTexte].Text;
            FAgregation = (TAgregationType)SysUtils.StrToIntDef(aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text, 0);
            string Calcul = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChampReportCalculType].Text;
            FCalculType = Calcul == "" ? TCalculType.cBDD : (TCalculType)TypInfo.GetEnumValue(typeof(TCalculType), Calcul);
            IXMLNode Noeud = aXMLNode.ChildNodes.FindNode("mrChampSource");
            mrModele.TmrModele Modele = Borland.Vcl.TComponentHelper.get_Owner(this) as mrModele.TmrModele;
            if (Noeud == null || Modele == null)
                return;
            mrTable.TmrTable Table = Modele.mrTableList.GetByAlias(Convert.ToString(Noeud["mrTableSource"]));
            if (Table != null)
                FmrChampSource = Table.mrChampList.GetByNomSQL(Noeud.Text);
        }

        /// <summary>
        /// Writes the field under aXMLNode as Charger reads it: the field's node, with the
        /// formula, aggregation, kind of calculation, index settings, translations and source
        /// field. Returns that node for the descendants to add theirs.
        /// </summary>
        public override IXMLNode Sauver(IXMLNode aXMLNode)
        {
            IXMLNode Result = base.Sauver(aXMLNode);
            Result.ChildNodes[mrConstante.Units.mrConstante.cCleTexte].Text = FTexteFormule;
            Result.ChildNodes[mrConstante.Units.mrConstante.cCleAgregation].Text = SysUtils.IntToStr((int)FAgregation);
            Result.ChildNodes[mrConstante.Units.mrConstante.cCleChampReportCalculType].Text = TypInfo.GetEnumName(typeof(TCalculType), (int)FCalculType);
            Result.ChildNodes[mrConstante.Units.mrConstante.cCleIsIB].Text = SysUtils.BoolToStr(FIsIndex, true);
            Result.ChildNodes[mrConstante.Units.mrConstante.cCleTraduction].Text = GetmrTraductionListCommaText();
            if (FmrChampSource != null && Borland.Vcl.TComponentHelper.get_Owner(FmrChampSource) is mrTable.TmrTable)
            {
                IXMLNode Source = Result.AddChild("mrChampSource");
                Source.Text = FmrChampSource.NomSQL;
                Source["mrTableSource"] = ((mrTable.TmrTable)Borland.Vcl.TComponentHelper.get_Owner(FmrChampSource)).Alias;
            }
            return Result;
        }

        public override void Liberer()
        {
            if (FValeurFixer != null) { FValeurFixer.Free(); FValeurFixer = null; }
            base.Liberer();
        }

        /// <summary>
        /// The type of a value of type aTypeChamp once aggregated by aAgregation: a count or an
        /// average is a number whatever it counts, a sum is a number; the other aggregations
        /// (none, minimum, maximum) keep the field's type.
        /// </summary>
        public static TChampType ClassGetTypeChampRetour(ClassFactory Self, TChampType aTypeChamp, TAgregationType aAgregation)
        {
            TChampType Result = aTypeChamp;
            switch (aAgregation)
            {
                case TAgregationType.aSomme:
                case TAgregationType.aMoyenne:
                case TAgregationType.aNombreDe:
                case TAgregationType.aNombreDeSansDoublon:
                case TAgregationType.aNbreAgregat:
                case TAgregationType.aPourcentage:
                case TAgregationType.ftmrSum:
                case TAgregationType.ftmrAvg:
                    Result = TChampType.ftmrNumerique;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// A new index name for a table: "IX_" + the table name + a number, the first not in
        /// aIndexList (compared without case). On AS400 a name has at most 10 characters, so the
        /// table name is cut to leave room for the number.
        /// </summary>
        public static string ClassNouveauNomIndex(ClassFactory Self, string aNomTable, TStrings aIndexList, bool aIsAS400)
        {
            string Result;
            int Numero = 0;
            do
            {
                Numero++;
                string Suffixe = SysUtils.IntToStr(Numero);
                string Nom = aNomTable ?? "";
                if (aIsAS400)
                {
                    int Place = 10 - 3 - Suffixe.Length;
                    if (Nom.Length > Place) Nom = Nom.Substring(0, System.Math.Max(0, Place));
                }
                Result = "IX_" + Nom + Suffixe;
            }
            while (aIndexList != null && aIndexList.IndexOf(Result) != -1);
            return Result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ClassFactory : TmrChamp.FieldFactory
        {
            public static ClassFactory fwu;

            /// <summary>The same reference, under the name some callers read.</summary>
            public static ClassFactory Instance { get { return fwu; } }

            public ClassFactory()
            {
                FInstanceTypeHandle = typeof(TmrChampBI).TypeHandle;
                FClassParent = TmrChamp.FieldFactory.fws;
            }

            static ClassFactory()
            {
                fwu = new TmrChampBI.ClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampBI).TypeHandle);
            }

            public virtual object CreateInstance(Component aOwner, TmrChampList aList) { return CreateOf(aOwner, aList); }
            public virtual object CreateInstance(Component aOwner, TmrChampList aList, TmrChamp aChampSource, TmrChampBI aGroupeParent = null)
            {
                return CreateOf(aOwner, aList, aChampSource, aGroupeParent);
            }
            public virtual object CreateInstance(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI) { return CreateOf(aOwner, aList, aChampBI); }
            public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TmrChampBI aGroupeParent = null)
            {
                return CreateOf(aOwner, aList, aNom, aGroupeParent);
            }
            public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
            {
                return CreateOf(aOwner, aList, aNom, aTypeChamp, aTaille);
            }
            public virtual object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
            {
                return CreateOf(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
            }
        }
    }

    public partial class TmrChampBIList
    {
        /// <summary>The field whose full name (groups and name) is aNomComplet; null when none.</summary>
        public TmrChampBI GetByNomComplet(string aNomComplet)
        {
            for (int I = 0; I < Count; I++)
                if (string.Equals(this[I].NomComplet(), aNomComplet, StringComparison.Ordinal)) return this[I];
            return null;
        }

        /// <summary>The field named aNom (with or without case); groups only with aIsAvecGroupe.</summary>
        public new TmrChampBI GetByNom(string aNom, bool aIsCaseSensitive, bool aIsAvecGroupe)
        {
            for (int I = 0; I < Count; I++)
            {
                if (this[I].IsGroupe && !aIsAvecGroupe) continue;
                if (aIsCaseSensitive ? string.Equals(this[I].Nom, aNom, StringComparison.Ordinal) : Borland.Vcl.Units.SysUtils.SameText(this[I].Nom, aNom))
                    return this[I];
            }
            return null;
        }

        /// <summary>The field whose SQL name is aNomSQL (with or without case); groups only with aIsAvecGroupe.</summary>
        public TmrChampBI GetByNomSQL(string aNomSQL, bool aIsCaseSensitive, bool aIsAvecGroupe)
        {
            for (int I = 0; I < Count; I++)
            {
                if (this[I].IsGroupe && !aIsAvecGroupe) continue;
                if (aIsCaseSensitive ? string.Equals(this[I].NomSQL, aNomSQL, StringComparison.Ordinal) : Borland.Vcl.Units.SysUtils.SameText(this[I].NomSQL, aNomSQL))
                    return this[I];
            }
            return null;
        }

        /// <summary>
        /// Reads the fields of a model saved under aXMLNode, one child node each (as Sauver writes
        /// them), owned by aOwner. Each field reads its own node.
        /// </summary>
        public void Charger(System.ComponentModel.Component aOwner, Borland.Vcl.IXMLNode aXMLNode)
        {
            Vider(false);
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                TmrChampBI Champ = new TmrChampBI(aOwner, (mrChamp.TmrChampList)this);
                Add(Champ);
                Champ.Charger(aXMLNode.ChildNodes[I]);
            }
        }

        /// <summary>
        /// Shows the fields in atv: each field under its group's node (its MyTag), labelled in aLangue;
        /// groups only with aIsAvecGroupeSeulement false or when they hold fields.
        /// </summary>
        public void RemplirTreeView(Borland.Vcl.TTreeView atv, bool aIsGroupeSeulement, mrComponent.TmrLangue aLangue)
        {
            atv.Items.Clear();
            for (int I = 0; I < Count; I++)
            {
                TmrChampBI Champ = this[I];
                if (aIsGroupeSeulement && !Champ.IsGroupe) continue;
                Borland.Vcl.TTreeNode Parent = Champ.GroupeParent == null ? null : Champ.GroupeParent.MyTag as Borland.Vcl.TTreeNode;
                Borland.Vcl.TTreeNode Noeud = atv.Items.AddChildObject(Parent, Champ.GetLibelle(aLangue), Champ);
                Champ.MyTag = Noeud;
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrChampBI this[int Index] { get { return (TmrChampBI)base[Index]; } }
    }
}
