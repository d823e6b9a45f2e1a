/*
 * Describes a rectangular area by first and last row and column, plus a free integer MyTag.
 * Charger and Sauver read and write the four bounds as XML attributes, with Sauver creating the
 * TmrFusion child that TmrFusionList.Charger looks for; MyTag is not stored. IsIncompatible checks
 * two row ranges for partial overlap, while HasIntersection tests this area against a rectangle on
 * both axes. The remaining members are property accessors and TObjectHelper delegations.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrFusion
{
    [TUnitName("mrFusion")]
    public partial class TmrFusion
    {
        static TmrFusion()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrFusion.Units.mrFusion).TypeHandle);
        }

        /// <summary>
        /// Bounds are kept exactly as given; nothing checks that a first row or column is not past
        /// the last.
        /// </summary>
        internal int FPremiereLigne;
        internal int FPremiereColonne;
        internal int FDerniereLigne;
        internal int FDerniereColonne;
        /// <summary>
        /// Set to 0 by both constructors; no method here reads it apart from the MyTag property.
        /// </summary>
        internal int FMyTag;

        public TmrFusion()
        {
            FMyTag = 0;
        }

        public TmrFusion(int aPremiereLigne, int aPremiereColonne, int aDerniereLigne, int aDerniereColonne)
        {
            FPremiereLigne = aPremiereLigne;
            FPremiereColonne = aPremiereColonne;
            FDerniereLigne = aDerniereLigne;
            FDerniereColonne = aDerniereColonne;
            FMyTag = 0;
        }

        public TmrFusion Clone()
        {
            // The copy is built through the four-argument constructor, so its MyTag is 0 whatever
            // this instance holds.
            TmrFusion Result = new TmrFusion(FPremiereLigne, FPremiereColonne, FDerniereLigne, FDerniereColonne);
            return Result;
        }

        public void Liberer()
        {
            Free();
        }

        public string Debug()
        {
            // Builds four label and value lines joined by CR LF; bounds 1, 2, 3, 4 give
            // PremiereLigne : 1, then PremiereColonne : 2 with a space before its label,
            // DerniereLigne : 3 and DerniereColonne : 4.
            string Result = "PremiereLigne : " + SysUtils.IntToStr(FPremiereLigne) + "\r" + "\n" +
            " PremiereColonne : " + SysUtils.IntToStr(FPremiereColonne) + "\r" + "\n" + "DerniereLigne : " +
            SysUtils.IntToStr(FDerniereLigne) + "\r" + "\n" + "DerniereColonne : " + SysUtils.IntToStr(FDerniereColonne);
            return Result;
        }

        public void Charger(IXMLNode aXMLNode)
        {
            // Each attribute is read by key from aXMLNode itself, turned into text and parsed with
            // StrToInt, so a missing or non-integer attribute makes the load fail; MyTag is left
            // untouched.
            FPremiereLigne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cClePremiereLigne]));
            FPremiereColonne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cClePremiereColonne]));
            FDerniereLigne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleDerniereLigne]));
            FDerniereColonne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleDerniereColonne]));
        }

        /// <summary>
        /// Compares row ranges only; the columns of either area play no part.
        /// </summary>
        /// <summary>
        /// Writes one TmrFusion child under aXMLNode, with the four bounds as attributes that
        /// Charger reads back.
        /// </summary>
        public void Sauver(IXMLNode aXMLNode)
        {
            IXMLNode LXMLNode;

            // The child is named TmrFusion, the exact node name TmrFusionList.Charger filters on;
            // index -1 appends it after existing children.
            LXMLNode = aXMLNode.AddChild("TmrFusion", -1);
            LXMLNode[mrConstante.Units.mrConstante.cClePremiereLigne] = SysUtils.IntToStr(FPremiereLigne);
            LXMLNode[mrConstante.Units.mrConstante.cClePremiereColonne] = SysUtils.IntToStr(FPremiereColonne);
            LXMLNode[mrConstante.Units.mrConstante.cCleDerniereLigne] = SysUtils.IntToStr(FDerniereLigne);
            LXMLNode[mrConstante.Units.mrConstante.cCleDerniereColonne] = SysUtils.IntToStr(FDerniereColonne);
        }

        /// <summary>
        /// Only the row bounds of aFusion2 are used, and aFusion2 must not be null.
        /// </summary>
        public bool IsIncompatible(TmrFusion aFusion2)
        {
            bool Result = IsIncompatible(aFusion2.PremiereLigne, aFusion2.DerniereLigne);
            return Result;
        }

        public bool IsIncompatible(int aPremiereLigne, int aDerniereLigne)
        {
            bool Result;

            // True when one range starts strictly later, ends strictly later and starts no later
            // than the other ends. With this at 1..5: 3..8 is true through the second branch (3>1,
            // 8>5, 3<=5); nested 2..4 is false; disjoint 6..9 is false since 6>5; 1..8, sharing
            // the start, is false.
            if ((FPremiereLigne > aPremiereLigne) && (FDerniereLigne > aDerniereLigne) && (FPremiereLigne <= aDerniereLigne))
            {
                Result = true;
            }
            else if ((aPremiereLigne > FPremiereLigne) && (aDerniereLigne > FDerniereLigne) && (aPremiereLigne <= FDerniereLigne))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }

            return Result;
        }
        public bool HasIntersection(int aGauche, int aHaut, int aDroite, int aBas)
        {
            bool Result;

            // Each test rules out one side with inclusive bounds, rows against aHaut and aBas,
            // columns against aGauche and aDroite. Example: rows 2..4 and columns 1..3 against 3,
            // 4, 5, 6: none of 2>6, 4<4, 1>5, 3<3 holds, so one shared corner cell gives true.
            if (FPremiereLigne > aBas)
            {
                Result = false;
            }
            else if (FDerniereLigne < aHaut)
            {
                Result = false;
            }
            else if (FPremiereColonne > aDroite)
            {
                Result = false;
            }
            else if (FDerniereColonne < aGauche)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Property setters write the fields directly, with no range check and no notification.
        /// </summary>
        [Browsable(true)]
        public int PremiereLigne
        {
            get
            {
                int Result = FPremiereLigne;
                return Result;
            }
            set
            {
                FPremiereLigne = value;
            }
        }

        [Browsable(true)]
        public int PremiereColonne
        {
            get
            {
                int Result = FPremiereColonne;
                return Result;
            }
            set
            {
                FPremiereColonne = value;
            }
        }

        [Browsable(true)]
        public int DerniereLigne
        {
            get
            {
                int Result = FDerniereLigne;
                return Result;
            }
            set
            {
                FDerniereLigne = value;
            }
        }

        [Browsable(true)]
        public int DerniereColonne
        {
            get
            {
                int Result = FDerniereColonne;
                return Result;
            }
            set
            {
                FDerniereColonne = value;
            }
        }

        [Browsable(true)]
        public int MyTag
        {
            get
            {
                int Result = FMyTag;
                return Result;
            }
            set
            {
                FMyTag = value;
            }
        }

        /// <summary>
        /// Free and the instance helpers pass this object to TObjectHelper; the static helpers do
        /// the same with a TmrFusionFactory given as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(TmrFusionFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TmrFusionFactory Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(TmrFusionFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(TmrFusionFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TmrFusionFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TmrFusionFactory Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TmrFusionFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
