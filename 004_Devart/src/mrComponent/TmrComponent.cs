using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrComponent
{
    /// <summary>
    /// Base of the product's objects: a component with an owner (the project, a model, a report),
    /// a name, the list that holds it and the translations of its name, one "Id=Texte" line per
    /// language. Liberer frees it and takes it out of its list; Supprimer also deletes what it
    /// saved, which each descendant does before calling this one.
    /// </summary>
    [TUnitName("mrComponent")]
    public partial class TmrComponent : Component
    {
        protected internal string FNom;
        protected internal TmrList FList;
        protected internal TStringList FmrTraductionList;
        protected internal int FmrTag;
        protected internal int FTag;

        public TmrComponent()
            : this(null, null, "", "")
        {
        }

        public TmrComponent(Component aOwner)
            : this(aOwner, null, "", "")
        {
        }

        public TmrComponent(Component aOwner, TmrList aList)
            : this(aOwner, aList, "", "")
        {
        }

        public TmrComponent(Component aOwner, TmrList aList, string aNom)
            : this(aOwner, aList, aNom, "")
        {
        }

        public TmrComponent(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            : base()
        {
            TComponentHelper.Create(this, aOwner);
            FList = aList;
            FNom = aNom ?? "";
            FmrTraductionList = new TStringList();
            FmrTraductionList.CommaText = aTraductionListCommaText ?? "";
        }

        static TmrComponent()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
        }

        /// <summary>The name of the class a class reference stands for, e.g. "TmrConnexion".</summary>
        public static string ClassName(__na21253d601aa31a4612b438b Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        protected internal virtual string GetNom()
        {
            string Result = FNom;
            return Result;
        }

        protected internal virtual void SetNom(string Value)
        {
            FNom = Value ?? "";
        }

        [Browsable(true)]
        public string Nom
        {
            get { return GetNom(); }
            set { SetNom(value); }
        }

        /// <summary>The owner given at creation (TComponent.Owner).</summary>
        [Browsable(false)]
        public Component Owner
        {
            get { return TComponentHelper.get_Owner(this); }
        }

        /// <summary>TPersistent.GetOwner: the owner given at creation.</summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.get_Owner(this);
        }

        [Browsable(false)]
        public TmrList List
        {
            get { return FList; }
            set { FList = value; }
        }

        /// <summary>The label in aLangue: the translation for its Id when there is one, else the name.</summary>
        public virtual string GetLibelle(TmrLangue aLangue)
        {
            string Result = Nom;
            if (aLangue != null && FmrTraductionList.IndexOfName(aLangue.Id) != -1)
                Result = FmrTraductionList.get_Values(aLangue.Id);
            return Result;
        }

        /// <summary>A free number the code marks objects with (TComponent.Tag).</summary>
        [Browsable(false)]
        public int Tag
        {
            get { return FTag; }
            set { FTag = value; }
        }

        [Browsable(false)]
        public int mrTag
        {
            get { return FmrTag; }
            set { FmrTag = value; }
        }

        [Browsable(false)]
        public TStringList mrTraductionList
        {
            get { return FmrTraductionList; }
        }

        protected internal virtual string GetmrTraductionListCommaText()
        {
            string Result = FmrTraductionList.CommaText;
            return Result;
        }

        protected internal virtual void SetmrTraductionListCommaText(string Value)
        {
            FmrTraductionList.CommaText = Value ?? "";
        }

        [Browsable(false)]
        public string mrTraductionListCommaText
        {
            get { return GetmrTraductionListCommaText(); }
            set { SetmrTraductionListCommaText(value); }
        }

        /// <summary>
        /// A new object of the same class owned by aNouvelOwner, named aNom, with the same
        /// translations and outside any list. Descendants copy their own data after calling this.
        /// </summary>
        public virtual TmrComponent Clone(Component aNouvelOwner, string aNom)
        {
            bun ClassRef = TObjectHelper.ClassType(this) as bun;
            TmrComponent Result = ClassRef != null
                ? (TmrComponent)ClassRef.CreateInstance(aNouvelOwner, (TmrList)null, aNom, GetmrTraductionListCommaText())
                : (TmrComponent)Activator.CreateInstance(GetType(), aNouvelOwner, (TmrList)null, aNom, GetmrTraductionListCommaText());
            return Result;
        }

        /// <summary>Frees the object after taking it out of the list that holds it.</summary>
        public virtual void Liberer()
        {
            if (FList != null)
            {
                FList.Remove(this);
                FList = null;
            }
            Free();
        }

        /// <summary>
        /// Deletes the object. What a descendant saved (files, nodes) is deleted by its own
        /// Supprimer before it calls this one, which frees the object.
        /// </summary>
        public virtual void Supprimer()
        {
            Liberer();
        }

        public void Free()
        {
            if (FmrTraductionList != null)
            {
                FmrTraductionList.Free();
                FmrTraductionList = null;
            }
            Dispose();
        }

        /// <summary>
        /// Class reference of TmrComponent (fwh is its instance); the descendants' references derive
        /// from it and create their objects with CreateInstance(aOwner, aList).
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bun : DelphiClassRef
        {
            public static bun fwh;

            public bun()
            {
                FInstanceTypeHandle = typeof(TmrComponent).TypeHandle;
            }

            static bun()
            {
                fwh = new TmrComponent.bun();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrComponent).TypeHandle);
            }

            public override object CreateInstance() { return CreateOf(); }
            public virtual object CreateInstance(Component aOwner) { return CreateOf(aOwner); }
            public virtual object CreateInstance(Component aOwner, TmrList aList) { return CreateOf(aOwner, aList); }
            public virtual object CreateInstance(Component aOwner, TmrList aList, string aNom) { return CreateOf(aOwner, aList, aNom); }
            public virtual object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                return CreateOf(aOwner, aList, aNom, aTraductionListCommaText);
            }

            // The same constructors under the name some descendants' references override.
            public virtual object __n44d8890f883820620ec58307() { return CreateInstance(); }
            public virtual object __n44d8890f883820620ec58307(Component aOwner) { return CreateInstance(aOwner); }
            public virtual object __n44d8890f883820620ec58307(Component aOwner, TmrList aList) { return CreateInstance(aOwner, aList); }
            public virtual object __n44d8890f883820620ec58307(Component aOwner, TmrList aList, string aNom) { return CreateInstance(aOwner, aList, aNom); }
            public virtual object __n44d8890f883820620ec58307(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                return CreateInstance(aOwner, aList, aNom, aTraductionListCommaText);
            }
        }
    }
}
