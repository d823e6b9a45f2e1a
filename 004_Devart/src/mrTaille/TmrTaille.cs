/*
 * Holds one integer size for a component and can load it from an XML node. The size is set through
 * the three-argument constructor, the Taille property or Charger. The two-argument constructor
 * passes 0, and the other constructors leave the field at its default of 0. Clone copies the size
 * onto a new instance with its own owner and list. The nested factory has a CreateInstance
 * overload that takes the size, besides those that match the other constructors.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

namespace mrTaille
{
    [TUnitNameAttribute("mrTaille")]
    public partial class TmrTaille : mrComponent.TmrComponent
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal int FTaille;

        public TmrTaille(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, int aTaille)
            :
            base(aOwner, aList)
        {
            this.FTaille = aTaille;
        }

        /// <summary>
        /// Chains to the three-argument constructor with 0, so the base call and the field
        /// assignment happen in one place.
        /// </summary>
        public TmrTaille(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
            :
            this(aOwner, aList, 0)
        {
        }

        /// <summary>
        /// The clone is built with the two-argument constructor and so starts at 0, then receives
        /// this size. Only FTaille is copied by this method.
        /// </summary>
        public TmrTaille Clone(mrComponent.TmrComponent aNouvelOwner, mrComponent.TmrList aList)
        {
            TmrTaille Result = new TmrTaille(aNouvelOwner, aList);
            Result.FTaille = this.FTaille;
            return Result;
        }

        public void Charger(Borland.Vcl.IXMLNode aXMLNode)
        {
            // The value under cCleTailleLigneColonne is read from the node. When
            // __n5c13c701d68c16d38d30a747 gives non-zero for it against "", the text is parsed;
            // otherwise cDefautTailleLigneColonne is used.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleTailleLigneColonne]), "") !=
            0)
            {
                // StrToInt raises EConvertError for text that is not an integer, such as "12px",
                // and FTaille then keeps its previous value.
                this.FTaille = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleTailleLigneColonne]));
            }
            else
            {
                this.FTaille = mrConstante.Units.mrConstante.cDefautTailleLigneColonne;
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Taille
        {
            get
            {
                int Result = FTaille;
                return Result;
            }
            set
            {
                this.FTaille = value;
            }
        }

        static TmrTaille()
        {
            // Forces the static initializer of mrTaille.Units.mrTaille to run before this class is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTaille.Units.mrTaille).TypeHandle);
        }

        public TmrTaille(System.ComponentModel.Component aOwner) :
            base(aOwner)
        {
        }

        public TmrTaille(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) :
            base(aOwner, aList, aNom)
        {
        }

        public TmrTaille(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) :
            base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrTaille()
        {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TmrTailleFactory : mrComponent.TmrComponent.bun
        {
            public static TmrTailleFactory giw;
            public TmrTailleFactory()
            {
                // Records TmrTaille's type handle as the type this factory builds.
                FInstanceTypeHandle = typeof(TmrTaille).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static TmrTailleFactory()
            {
                // giw is the shared factory instance, and TmrTaille's static constructor is run
                // right after it is made.
                giw = new TmrTaille.TmrTailleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrTaille).TypeHandle);
            }

            /// <summary>
            /// This overload is virtual, not an override, so it exists only from this factory
            /// downward, and a caller needs a TmrTailleFactory reference to pass a size.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, int aTaille)
            {
                object Result;
                Result = new TmrTaille(aOwner, aList, aTaille);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList)
            {
                object Result;
                Result = new TmrTaille(aOwner, aList);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner)
            {
                object Result;
                Result = new TmrTaille(aOwner);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom)
            {
                object Result;
                Result = new TmrTaille(aOwner, aList, aNom);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object Result;
                Result = new TmrTaille(aOwner, aList, aNom, aTraductionListCommaText);
                return Result;
            }

            public override object CreateInstance()
            {
                object Result;
                Result = new TmrTaille();
                return Result;
            }
        }
    }
}
