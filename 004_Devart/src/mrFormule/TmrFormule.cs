using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrConstante;

namespace mrFormule
{
    /// <summary>
    /// A node of a parsed formula. The formula language is made of literals ("text", numbers,
    /// True/False), field references [Nom], and functions Nom(arguments); each kind of node
    /// gives its value on a row as text, number, date or boolean, and the fields it reads.
    /// ClassConstruireFormule parses a text into the right kind of node.
    /// </summary>
    [TUnitName("mrFormule")]
    public partial class TmrFormule : mrComponent.TmrComponent
    {
        protected internal TmrTypeFormule FType;
        protected internal TmrFormule FElement1;

        public TmrFormule() : base() { }
        public TmrFormule(Component aOwner) : base(aOwner) { }

        static TmrFormule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        /// <summary>The model or report, first of aOwner's owners, whose fields a formula names; null when none.</summary>
        public static mrModele.TmrOwnerFormule ClassGetOwnerFormule(Component aOwner)
        {
            Component Proprietaire = aOwner;
            while (Proprietaire != null && !(Proprietaire is mrModele.TmrOwnerFormule))
                Proprietaire = TComponentHelper.get_Owner(Proprietaire);
            return (mrModele.TmrOwnerFormule)Proprietaire;
        }

        [Browsable(false)]
        public TmrTypeFormule TypeFormule
        {
            get { return FType; }
        }

        internal virtual TChampType GetTypeRetour() { return TChampType.ftmrTexte; }

        /// <summary>The type of the node's value.</summary>
        [Browsable(false)]
        public TChampType TypeRetour
        {
            get { return GetTypeRetour(); }
        }

        public virtual string ResultatTexte(mrChamp.TmrNoLigne aNoLigne) { return ""; }
        public virtual double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne) { return 0; }
        public virtual bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne) { return false; }
        public virtual TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne) { return (TDateTime)0.0; }
        public virtual bool IsNull(mrChamp.TmrNoLigne aNoLigne) { return false; }

        /// <summary>Whether the node reads the previous row (PreviousRecord).</summary>
        public virtual bool IsUtilisePreviousRecord()
        {
            return FElement1 != null && FElement1.IsUtilisePreviousRecord();
        }

        /// <summary>Adds to aChampList the source fields the node reads.</summary>
        public virtual void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
        {
            if (FElement1 != null)
                FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
        }

        /// <summary>Adds to aChampList every field the node reads, formulas' fields included.</summary>
        public virtual void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            if (FElement1 != null)
                FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
        }

        /// <summary>
        /// Parses aTexte into a formula node owned by aOwner (the field the formula computes).
        /// After blanks and enclosing parentheses are taken away: an operator outside texts,
        /// fields and parentheses makes an operation (TmrFormuleNElem); else a quoted text, a
        /// number, True/False or null is a literal; Date is today, ETLDate and ETLDateOK the
        /// model's last loads; [Nom] is a field of the owning model or report; Nom(...) is the
        /// function Nom (Corres for a table of correspondence, TmrFormuleNElem's functions of
        /// several arguments, the one-argument functions otherwise). aIsAutoriserPreviousRecord
        /// allows PreviousRecord. Anything else raises.
        /// </summary>
        public static TmrFormule ClassConstruireFormule(ClassFactoryBase Self, Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
        {
            string Texte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            double Nombre;
            TmrFormule Operation = TmrFormuleNElem.ClassConstruireOperation(TmrFormuleNElem.FormuleNElemFactory.Instance, aOwner, Texte, mrFormule.Units.mrFormule.PositionNiveauZero(Texte), aIsAutoriserPreviousRecord);
            if (Operation != null)
                return Operation;
            if (Texte.Length >= 2 && Texte[0] == '"' && Texte[Texte.Length - 1] == '"' && Texte.Substring(1, Texte.Length - 2).Replace("\"\"", "").IndexOf('"') < 0)
                return new TmrTexte(aOwner, Texte.Substring(1, Texte.Length - 2).Replace("\"\"", "\""));
            if (SysUtils.SameText(Texte, "True") || SysUtils.SameText(Texte, "False"))
                return new TmrTexte(aOwner, SysUtils.SameText(Texte, "True"));
            if (SysUtils.SameText(Texte, "null"))
                return TmrTexte.ClassCreerNull(aOwner);
            if (Texte.Length > 0 && double.TryParse(Texte, NumberStyles.Float, CultureInfo.InvariantCulture, out Nombre))
                return new TmrTexte(aOwner, Nombre);
            if (SysUtils.SameText(Texte, "Date") || SysUtils.SameText(Texte, "ETLDate") || SysUtils.SameText(Texte, "ETLDateOK"))
                return TmrDate.ClassConstruireFormuleDuJour(TmrDate.DateFactory.gbk, aOwner, Texte);
            if (Texte.Length >= 2 && Texte[0] == '[' && Texte.IndexOf(']') == Texte.Length - 1)
                return TmrFormuleChamp.ClassConstruireFormuleChamp(aOwner, Texte.Substring(1, Texte.Length - 2));
            int Parenthese = Texte.IndexOf('(');
            if (Parenthese > 0 && Texte[Texte.Length - 1] == ')')
            {
                string Nom = Texte.Substring(0, Parenthese).Trim();
                object Valeur;
                try
                {
                    Valeur = Enum.Parse(typeof(TmrTypeFormule), "mr" + Nom, true);
                }
                catch (ArgumentException)
                {
                    Valeur = null;
                }
                if (Valeur != null)
                {
                    TmrTypeFormule TypeFormule = (TmrTypeFormule)Valeur;
                    if (TypeFormule == TmrTypeFormule.mrPreviousRecord && !aIsAutoriserPreviousRecord)
                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionNonValide, new object[] { Nom }));
                    if (TypeFormule == TmrTypeFormule.mrCorres)
                        return TmrFormuleCorres.ClassConstruireFormule(TmrFormuleCorres.CorresFactory.gbj, aOwner, Texte, aIsAutoriserPreviousRecord);
                    if (TypeFormule == TmrTypeFormule.mrDate)
                        return TmrDate.ClassConstruireFormule(TmrDate.DateFactory.gbk, aOwner, Texte.Substring(Parenthese));
                    if (TmrFormuleNElem.ClassGetSignature(TypeFormule) != null)
                        return TmrFormuleNElem.ClassConstruireFormule(TmrFormuleNElem.FormuleNElemFactory.Instance, aOwner, TypeFormule, Nom, Texte.Substring(Parenthese + 1, Texte.Length - Parenthese - 2), aIsAutoriserPreviousRecord);
                    if (TmrFormuleNElem.ClassIsHorsFonction(TypeFormule))
                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionNonValide, new object[] { Nom }));
                    TmrFormule1Elem Result = TmrFormule1Elem.ClassConstruireFormule(TmrFormule1Elem.Formule1ElemFactory.gbf, aOwner, TypeFormule, Texte, aIsAutoriserPreviousRecord);
                    Result.FNom = Nom;
                    return Result;
                }
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionNonValide, new object[] { Nom }));
            }
            if (Texte.Length > 0 && Texte[0] == '\'')
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleTexteQuoteSimple, new object[] { Texte }));
            throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrFormuleIncorrecte, new object[] { Texte }));
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ClassFactoryBase : mrComponent.TmrComponent.bun
        {
            public static ClassFactoryBase RootInstance;

            public ClassFactoryBase()
            {
                FInstanceTypeHandle = typeof(TmrFormule).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static ClassFactoryBase()
            {
                RootInstance = new TmrFormule.ClassFactoryBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormule).TypeHandle);
            }
        }

        /// <summary>The class reference of TmrFormule under the name the models use.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FormuleCreator : ClassFactoryBase
        {
            public static new FormuleCreator Instance;

            static FormuleCreator()
            {
                Instance = new TmrFormule.FormuleCreator();
            }
        }
    }

    /// <summary>A literal of a formula: a text, a number or a boolean.</summary>
    [TUnitName("mrFormule")]
    public partial class TmrTexte : TmrFormule
    {
        protected internal TChampType FTypeRetour;
        protected internal string FTexte;
        protected internal double FNombre;
        protected internal bool FBooleen;
        protected internal bool FIsNull;

        public TmrTexte(Component aOwner, string aTexte) : base(aOwner)
        {
            FType = TmrTypeFormule.mrTexte;
            FTypeRetour = TChampType.ftmrTexte;
            FTexte = aTexte ?? "";
        }

        public TmrTexte(Component aOwner, double aNombre) : base(aOwner)
        {
            FType = TmrTypeFormule.mrNumerique;
            FTypeRetour = TChampType.ftmrNumerique;
            FNombre = aNombre;
            FTexte = aNombre.ToString(CultureInfo.InvariantCulture);
        }

        public TmrTexte(Component aOwner, bool aBooleen) : base(aOwner)
        {
            FType = TmrTypeFormule.mrBooleen;
            FTypeRetour = TChampType.ftmrBooleen;
            FBooleen = aBooleen;
            FTexte = aBooleen ? "True" : "False";
        }

        /// <summary>
        /// The literal null, so that IsNull holds (CurrToDate(null) is a null date, as the report
        /// zones write an unset value). A number until it is given to a function: it fits an
        /// argument of any type, and takes the type expected where the result's type depends on it.
        /// </summary>
        public static TmrTexte ClassCreerNull(Component aOwner)
        {
            TmrTexte Result = new TmrTexte(aOwner, 0.0);
            Result.FIsNull = true;
            Result.FTexte = "";
            return Result;
        }

        /// <summary>Whether aFormule is the literal null.</summary>
        public static bool ClassIsNull(TmrFormule aFormule)
        {
            return aFormule is TmrTexte && ((TmrTexte)aFormule).FIsNull;
        }

        internal override TChampType GetTypeRetour() { return FTypeRetour; }
        public override bool IsNull(mrChamp.TmrNoLigne aNoLigne) { return FIsNull; }
        public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne) { return FTexte; }
        public override double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne) { return FNombre; }
        public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne) { return FBooleen; }
    }

    /// <summary>A field read by a formula, on the current or on the previous row.</summary>
    [TUnitName("mrFormule")]
    public partial class TmrFormuleChamp : TmrFormule
    {
        protected internal mrChamp.TmrChamp FmrChamp;

        public TmrFormuleChamp(Component aOwner, mrChamp.TmrChamp aChamp) : base(aOwner)
        {
            FType = TmrTypeFormule.mrFormuleChamp;
            FmrChamp = aChamp;
        }

        [Browsable(false)]
        public mrChamp.TmrChamp mrChamp
        {
            get { return FmrChamp; }
        }

        /// <summary>
        /// The node for the field aNom of the model or report that owns aOwner (its BI fields),
        /// compared without case; raises when there is none.
        /// </summary>
        public static TmrFormuleChamp ClassConstruireFormuleChamp(Component aOwner, string aNom)
        {
            mrModele.TmrOwnerFormule Proprietaire = ClassGetOwnerFormule(aOwner);
            mrChamp.TmrChamp Champ = null;
            if (Proprietaire != null)
            {
                mrChampBI.TmrChampBIList Liste = new mrChampBI.TmrChampBIList();
                Proprietaire.GetChampBIList(Liste);
                Champ = Liste.GetByNom(aNom, null, false) as mrChamp.TmrChamp;
                Liste.Free();
            }
            if (Champ == null)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[] { aNom, "" }));
            return new TmrFormuleChamp(aOwner, Champ);
        }

        internal override TChampType GetTypeRetour()
        {
            return FmrChamp is mrChampBI.TmrChampBI ? ((mrChampBI.TmrChampBI)FmrChamp).TypeChampRetour : FmrChamp.TypeChamp;
        }

        public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurTexte(aNoLigne); }
        public override double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurNumerique(aNoLigne); }
        public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurBooleen(aNoLigne); }
        public override TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurDateTime(aNoLigne); }
        public override bool IsNull(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetIsNull(aNoLigne); }

        public string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurPrecedenteTexte(aNoLigne); }
        public double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurPrecedenteNumerique(aNoLigne); }
        public bool ResultatPrecedentBooleen(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurPrecedenteBooleen(aNoLigne); }
        public TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetValeurPrecedenteDateTime(aNoLigne); }
        public bool IsPrecedentNull(mrChamp.TmrNoLigne aNoLigne) { return FmrChamp.GetIsPrecedentNull(aNoLigne); }

        public override bool IsUtilisePreviousRecord() { return false; }

        public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
        {
            if (FmrChamp is mrChampBI.TmrChampBI)
                ((mrChampBI.TmrChampBI)FmrChamp).RemplirChampSourceUtilise(aChampList, false, aIsPourTable);
            else if (aChampList.IndexOf(FmrChamp) == -1)
                aChampList.Add(FmrChamp);
        }

        public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            if (aChampList.IndexOf(FmrChamp) == -1)
                aChampList.Add(FmrChamp);
        }

        /// <summary>The node reads the field; freeing it leaves the field alone.</summary>
        public override void Liberer()
        {
            FmrChamp = null;
            base.Liberer();
        }
    }
}
