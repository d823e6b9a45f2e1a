/*
 * Parses and evaluates the formula nodes that hold several elements: the functions of more than
 * one argument, and the comparison, addition and multiplication operators.
 * TmrFormule.ClassConstruireFormule first asks ClassConstruireOperation for an operator at level
 * zero, which splits at the lowest-precedence one and builds each piece back through
 * TmrFormule.ClassConstruireFormule, so nesting comes from that recursion. For Nom(...),
 * TmrFormule.ClassConstruireFormule calls ClassConstruireFormule here, which splits the arguments
 * at ';'. Counts are checked before the elements are built and types after; these checks set
 * FTypeRetour, which decides the Resultat method callers read. Evaluation switches on FType, and
 * If and CaseWhen hand each call to the element ElementChoisi picks.
 */
using System;
using System.Collections.Generic;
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
    /// A formula of several elements. The functions of more than one argument, written
    /// Nom(a; b; ...) with ';' between the arguments as Corres has it: If, CaseWhen, And, Or, the
    /// text functions (Concat, Copy, Delete, Insert, LeftStr, RightStr, Pos, PosEx, StringReplace),
    /// the numeric ones (Max, Min, Mod, Power, RoundTo, TruncTo, Inc, Random) and the date ones
    /// (IncDay ... IncYear, EncodeDate, ReEncodeDate, DaysInAMonth, DaySpan ... YearSpan), each
    /// giving what the Delphi function of its name gives. And the operators, lowest precedence
    /// first: the comparison (mrTest: =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=, one a formula), the
    /// addition (+, -) and the multiplication (*, /), each a row of elements computed from left
    /// to right. The types are checked when the text is read; a null element makes the result
    /// null, but for If and CaseWhen, whose result is the branch chosen.
    /// </summary>
    [TUnitName("mrFormule")]
    public partial class TmrFormuleNElem : TmrFormule
    {
        /// <summary>
        /// The sub-formulas in the order they are written; the node owns them and Liberer frees
        /// them. For If and CaseWhen the conditions sit at even indexes with their values after
        /// them, and the last element is the default.
        /// </summary>
        protected internal List<TmrFormule> FElementList = new List<TmrFormule>();
        /// <summary>For an addition or a multiplication, the operator before each element ('+' before the first).</summary>
        protected internal List<char> FOperateurList = new List<char>();
        /// <summary>
        /// The comparison's operator, set only on mrTest nodes.
        /// </summary>
        protected internal TFiltreOperateurType FOperateurTest;
        /// <summary>
        /// Set while the node is built, by VerifierTypeOperation or VerifierTypeFonction. The
        /// evaluators depend on it; for example, ResultatTexte of an addition joins texts only when
        /// it is text.
        /// </summary>
        protected internal TChampType FTypeRetour;

        /// <summary>
        /// The types of each function's arguments, one letter an argument: N a number, T a text,
        /// B a boolean, D a date or a date and time, A any date or time, * any type; the arguments
        /// after '?' may be left out; '+' repeats the last one.
        /// </summary>
        private static readonly Dictionary<TmrTypeFormule, string> FSignatureList = new Dictionary<TmrTypeFormule, string>
        {
            { TmrTypeFormule.mrAnd, "BB+" }, { TmrTypeFormule.mrOr, "BB+" },
            { TmrTypeFormule.mrIf, "B**" }, { TmrTypeFormule.mrCaseWhen, "B**+" },
            { TmrTypeFormule.mrConcat, "TT+" }, { TmrTypeFormule.mrCopy, "TNN" }, { TmrTypeFormule.mrDelete, "TNN" },
            { TmrTypeFormule.mrInsert, "TTN" }, { TmrTypeFormule.mrLeftStr, "TN" }, { TmrTypeFormule.mrRightStr, "TN" },
            { TmrTypeFormule.mrPos, "TT" }, { TmrTypeFormule.mrPosEx, "TT?N" }, { TmrTypeFormule.mrStringReplace, "TTT" },
            { TmrTypeFormule.mrMax, "NN" }, { TmrTypeFormule.mrMin, "NN" }, { TmrTypeFormule.mrMod, "NN" },
            { TmrTypeFormule.mrPower, "NN" }, { TmrTypeFormule.mrRoundTo, "NN" }, { TmrTypeFormule.mrTruncTo, "NN" },
            { TmrTypeFormule.mrInc, "N?N" }, { TmrTypeFormule.mrRandom, "?N" },
            { TmrTypeFormule.mrIncDay, "D?N" }, { TmrTypeFormule.mrIncWeek, "D?N" }, { TmrTypeFormule.mrIncMonth, "D?N" },
            { TmrTypeFormule.mrIncYear, "D?N" }, { TmrTypeFormule.mrIncHour, "A?N" }, { TmrTypeFormule.mrIncMinute, "A?N" },
            { TmrTypeFormule.mrIncSecond, "A?N" }, { TmrTypeFormule.mrEncodeDate, "NNN" }, { TmrTypeFormule.mrReEncodeDate, "DNNN" },
            { TmrTypeFormule.mrDaysInAMonth, "NN" }, { TmrTypeFormule.mrDaySpan, "AA" }, { TmrTypeFormule.mrWeekSpan, "AA" },
            { TmrTypeFormule.mrMonthSpan, "AA" }, { TmrTypeFormule.mrYearSpan, "AA" }, { TmrTypeFormule.mrHourSpan, "AA" },
            { TmrTypeFormule.mrMinuteSpan, "AA" }, { TmrTypeFormule.mrSecondSpan, "AA" },
        };

        public TmrFormuleNElem() : base() { }
        public TmrFormuleNElem(Component aOwner) : base(aOwner) { }

        /// <summary>
        /// Makes the mrFormule unit class's static constructor run before this type is used.
        /// </summary>
        static TmrFormuleNElem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        /// <summary>The argument types of the function aType (see FSignatureList); null when it is not one of this class.</summary>
        public static string ClassGetSignature(TmrTypeFormule aType)
        {
            string Result;
            // TryGetValue gives null for kinds without an entry, which
            // TmrFormule.ClassConstruireFormule takes to mean the function is built by another
            // class.
            return FSignatureList.TryGetValue(aType, out Result) ? Result : null;
        }

        /// <summary>
        /// The kinds that are no function one may write Nom(...): the literals, fields and
        /// operators, and the functions not computed yet (Extract, Quote, RepeatLeft,
        /// RepeatRight, ETL_TAG).
        /// </summary>
        public static bool ClassIsHorsFonction(TmrTypeFormule aType)
        {
            switch (aType)
            {
                case TmrTypeFormule.mrBooleen: case TmrTypeFormule.mrBracket1: case TmrTypeFormule.mrBracket2:
                case TmrTypeFormule.mrDateTime: case TmrTypeFormule.mrTime: case TmrTypeFormule.mrTexte:
                case TmrTypeFormule.mrNumerique: case TmrTypeFormule.mrFormuleChamp: case TmrTypeFormule.mrAddition:
                case TmrTypeFormule.mrMultiplication: case TmrTypeFormule.mrTest: case TmrTypeFormule.mrExtract:
                case TmrTypeFormule.mrQuote: case TmrTypeFormule.mrRepeatLeft: case TmrTypeFormule.mrRepeatRight:
                case TmrTypeFormule.mrETL_TAG:
                    return true;
                default:
                    return false;
            }
        }

        internal override TChampType GetTypeRetour() { return FTypeRetour; }

        /// <summary>
        /// The three kinds that Numerique reads through ResultatDateTime, and that a comparison or
        /// an addition treats as one family of dates.
        /// </summary>
        private static bool IsDateHeure(TChampType aType)
        {
            return aType == TChampType.ftmrDate || aType == TChampType.ftmrDateTime || aType == TChampType.ftmrTime;
        }

        /// <summary>Whether aType suits the signature letter aLettre.</summary>
        private static bool IsBonType(char aLettre, TChampType aType)
        {
            // 'D' takes a date or a date and time but not a time alone, while 'A' also takes a
            // time; '*' and any letter not listed accept every type.
            switch (aLettre)
            {
                case 'N': return aType == TChampType.ftmrNumerique;
                case 'T': return aType == TChampType.ftmrTexte;
                case 'B': return aType == TChampType.ftmrBooleen;
                case 'D': return aType == TChampType.ftmrDate || aType == TChampType.ftmrDateTime;
                case 'A': return IsDateHeure(aType);
                default: return true;
            }
        }

        /// <summary>
        /// The type a letter stands for, given to a null literal and named in type errors. 'D' maps
        /// to a date, 'A' to a date and time, and 'T', '*' and any other letter to text.
        /// </summary>
        private static TChampType TypeLettre(char aLettre)
        {
            switch (aLettre)
            {
                case 'N': return TChampType.ftmrNumerique;
                case 'B': return TChampType.ftmrBooleen;
                case 'D': return TChampType.ftmrDate;
                case 'A': return TChampType.ftmrDateTime;
                default: return TChampType.ftmrTexte;
            }
        }

        /// <summary>
        /// The function aType read from the text between its parentheses, aArguments: the
        /// arguments parted by the ';' outside texts, fields and parentheses, each built as a
        /// formula, then their number and types checked against the function's signature.
        /// </summary>
        public static TmrFormuleNElem ClassConstruireFormule(FormuleNElemFactory Self, Component aOwner, TmrTypeFormule aType, string aNom, string aArguments, bool aIsAutoriserPreviousRecord)
        {
            // Only a ';' that PositionNiveauZero marks as lying outside texts, fields and
            // parentheses parts the arguments. In If([X]>0; "a;b"; Max(1; 2)) the two top-level
            // ';' give three arguments, and the others stay inside their argument.
            bool[] NiveauZero = mrFormule.Units.mrFormule.PositionNiveauZero(aArguments);
            List<int> Positions = new List<int>();
            for (int I = 0; I < aArguments.Length; I++)
                if (NiveauZero[I] && aArguments[I] == ';')
                    Positions.Add(I);
            List<string> Elements = new List<string>();
            // A blank argument text with no ';' gives no arguments, so Random() has a count of 0;
            // "a;" still gives two pieces, the second one empty.
            if (aArguments.Trim() != "" || Positions.Count > 0)
                Elements = Decouper(aArguments, Positions);
            // The factory's CreateInstance builds a TmrFormuleNElem owned by aOwner.
            TmrFormuleNElem Result = Self.CreateInstance(aOwner) as TmrFormuleNElem;
            Result.FType = aType;
            Result.FNom = aNom;
            try
            {
                // The count is checked before any argument is built, so a wrong count is reported
                // first. Types are checked only once all arguments exist, since a null literal and
                // the branches of If and CaseWhen take their types from the others.
                Result.VerifierNombre(Elements.Count);
                foreach (string Element in Elements)
                    Result.FElementList.Add(TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, Element, aIsAutoriserPreviousRecord));
                Result.VerifierTypeFonction(Elements);
            }
            catch (Exception)
            {
                // Liberer frees the elements already built along with the node; a bare throw keeps
                // the original exception and its stack.
                Result.Liberer();
                throw;
            }
            return Result;
        }

        /// <summary>The pieces of aTexte between the positions aPositions (the operators or separators taken away).</summary>
        private static List<string> Decouper(string aTexte, List<int> aPositions)
        {
            // Each position is the index of a one-character separator, which is left out of the
            // pieces; blanks are kept, and there is always one piece more than positions. For
            // "1+2-3" with positions 1 and 3 the pieces are "1", "2" and "3". Separators side by
            // side, or at either end, give an empty piece.
            List<string> Result = new List<string>();
            int Debut = 0;
            foreach (int Position in aPositions)
            {
                Result.Add(aTexte.Substring(Debut, Position - Debut));
                Debut = Position + 1;
            }
            Result.Add(aTexte.Substring(Debut));
            return Result;
        }

        private void VerifierNombre(int aNombre)
        {
            // The signature gives the bounds. For PosEx, "TT?N" leaves the letters "TTN", a
            // minimum of 2 (the index of '?') and a maximum of 3. For And, "BB+" gives a minimum
            // of 2 and no maximum, and for Random "?N" allows 0 or 1. A kind with no signature
            // makes the lookup raise KeyNotFoundException.
            string Signature = FSignatureList[FType];
            string Lettres = Signature.Replace("?", "").Replace("+", "");
            int Minimum = Signature.IndexOf('?') >= 0 ? Signature.IndexOf('?') : Lettres.Length;
            int Maximum = Signature.EndsWith("+") ? int.MaxValue : Lettres.Length;
            // CaseWhen needs conditions paired with values plus a default, so at least 3 arguments
            // and an odd count: 5 is two pairs and a default, while 4 is refused. These checks
            // come before the general bounds, because the minimum of "B**+" would also accept 4.
            if (FType == TmrTypeFormule.mrCaseWhen && aNombre < 3)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleCaseWhenNombreParametreMinimum3, new object[] { Nom }));
            if (FType == TmrTypeFormule.mrCaseWhen && aNombre % 2 == 0)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FormuleCaseWhenNombreParametreImpair, new object[] { Nom }));
            if (aNombre >= Minimum && aNombre <= Maximum)
                return;
            string Message = mrResourceString.Units.mrResourceString.rs_FormuleNbParamIncorrect;
            // Exact counts of 2 and 3 get their own messages, chosen by resource name; any other
            // wrong count gets the general one.
            if (Minimum == Maximum && Minimum == 2)
                Message = mrResourceString.Units.mrResourceString.rs_PtVirgule1Necessaire;
            else if (Minimum == Maximum && Minimum == 3)
                Message = mrResourceString.Units.mrResourceString.rs_PtVirgule2Necessaire;
            throw new Exception(SysUtils.Format(Message, new object[] { Nom }));
        }

        /// <summary>Raises that the element aIndex (from 0), written aTexte, is not of the type aTypeAttendu.</summary>
        private void LeverMauvaisType(int aIndex, string aTexte, TChampType aTypeAttendu)
        {
            // The element at aIndex must already be built, since its actual type is named beside
            // the expected one.
            string Type = mrFormule.Units.mrFormule.NomChampType(FElementList[aIndex].TypeRetour);
            string TypeAttendu = mrFormule.Units.mrFormule.NomChampType(aTypeAttendu);
            string Message;
            // The first three positions have messages of their own. Beyond them, the generic
            // message takes the position counted from 1, e.g. 4 for aIndex 3.
            switch (aIndex)
            {
                case 0: Message = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisType, new object[] { aTexte, Nom, Type, TypeAttendu }); break;
                case 1: Message = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element2FonctionMauvaisType, new object[] { aTexte, Nom, Type, TypeAttendu }); break;
                case 2: Message = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element3FonctionMauvaisType, new object[] { aTexte, Nom, Type, TypeAttendu }); break;
                default: Message = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementnFonctionMauvaisType, new object[] { aIndex + 1, aTexte, Nom, Type, TypeAttendu }); break;
            }
            throw new Exception(Message);
        }

        /// <summary>The type of the values of If or CaseWhen: the first's that is not the literal null (a number when all are).</summary>
        private TChampType TypeBranche()
        {
            // Looks at the values only: the odd indexes, plus the last element, which is
            // CaseWhen's default. In CaseWhen(c1; null; c2; 5; 0) index 1 is the null literal and
            // is passed over, so index 3 gives a number. In If(c; null; null) no branch qualifies,
            // and the result falls back to a number.
            for (int I = 1; I < FElementList.Count; I++)
                if ((I % 2 == 1 || I == FElementList.Count - 1) && !TmrTexte.ClassIsNull(FElementList[I]))
                    return FElementList[I].TypeRetour;
            return TChampType.ftmrNumerique;
        }

        /// <summary>
        /// Checks each argument against the signature, the literal null taking the type its place
        /// expects; for If the two branches, for CaseWhen every value, must be of one type, which
        /// is the result's. Then sets the result's type.
        /// </summary>
        private void VerifierTypeFonction(List<string> aTexteList)
        {
            // Past the end of the letters, the last letter repeats for the '+' signatures, so
            // Concat with four arguments checks each one against 'T'. Optional arguments always
            // fall within the letters because the count was checked before.
            string Lettres = FSignatureList[FType].Replace("?", "").Replace("+", "");
            for (int I = 0; I < FElementList.Count; I++)
            {
                char Lettre = I < Lettres.Length ? Lettres[I] : Lettres[Lettres.Length - 1];
                // For CaseWhen the letter comes from the position: even indexes other than the
                // last are conditions ('B'). The values and the default accept any type ('*') and
                // are matched with each other below.
                if (FType == TmrTypeFormule.mrCaseWhen)
                    Lettre = I % 2 == 0 && I < FElementList.Count - 1 ? 'B' : '*';
                // A null literal takes the type its place expects before the check, or for '*' the
                // branches' type. It therefore always passes, and the If and CaseWhen checks below
                // see a matching type.
                if (TmrTexte.ClassIsNull(FElementList[I]))
                    ((TmrTexte)FElementList[I]).FTypeRetour = Lettre == '*' ? TypeBranche() : TypeLettre(Lettre);
                if (!IsBonType(Lettre, FElementList[I].TypeRetour))
                    LeverMauvaisType(I, aTexteList[I], TypeLettre(Lettre));
            }
            // The two branches must have exactly the same type; unlike in a comparison, a date
            // against a date and time is refused here.
            if (FType == TmrTypeFormule.mrIf && FElementList[1].TypeRetour != FElementList[2].TypeRetour)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element23FonctionMauvaisType, new object[] { Nom, mrFormule.Units.mrFormule.NomChampType(FElementList[1].TypeRetour), mrFormule.Units.mrFormule.NomChampType(FElementList[2].TypeRetour) }));
            if (FType == TmrTypeFormule.mrCaseWhen)
                for (int I = 3; I <= FElementList.Count; I += 2)
                {
                    int J = global::System.Math.Min(I, FElementList.Count - 1);
                    if (FElementList[J].TypeRetour != FElementList[1].TypeRetour)
                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementnnFonctionMauvaisType, new object[] { 2, J + 1, Nom, mrFormule.Units.mrFormule.NomChampType(FElementList[1].TypeRetour), mrFormule.Units.mrFormule.NomChampType(FElementList[J].TypeRetour) }));
                }
            // IncDay, IncWeek, IncMonth, IncYear and ReEncodeDate keep the kind of their first
            // argument, so IncDay of a date stays a date. IncHour, IncMinute and IncSecond give a
            // time for a time and a date and time otherwise. The default covers the numeric ones:
            // Pos, PosEx, Max, Min, Mod, Power, RoundTo, TruncTo, Inc, Random, DaysInAMonth and
            // the spans.
            switch (FType)
            {
                case TmrTypeFormule.mrAnd:
                case TmrTypeFormule.mrOr:
                    FTypeRetour = TChampType.ftmrBooleen;
                    break;
                case TmrTypeFormule.mrConcat: case TmrTypeFormule.mrCopy: case TmrTypeFormule.mrDelete: case TmrTypeFormule.mrInsert:
                case TmrTypeFormule.mrLeftStr: case TmrTypeFormule.mrRightStr: case TmrTypeFormule.mrStringReplace:
                    FTypeRetour = TChampType.ftmrTexte;
                    break;
                case TmrTypeFormule.mrIf:
                case TmrTypeFormule.mrCaseWhen:
                    FTypeRetour = FElementList[1].TypeRetour;
                    break;
                case TmrTypeFormule.mrIncDay: case TmrTypeFormule.mrIncWeek: case TmrTypeFormule.mrIncMonth:
                case TmrTypeFormule.mrIncYear: case TmrTypeFormule.mrReEncodeDate:
                    FTypeRetour = FElementList[0].TypeRetour;
                    break;
                case TmrTypeFormule.mrIncHour: case TmrTypeFormule.mrIncMinute: case TmrTypeFormule.mrIncSecond:
                    FTypeRetour = FElementList[0].TypeRetour == TChampType.ftmrTime ? TChampType.ftmrTime : TChampType.ftmrDateTime;
                    break;
                case TmrTypeFormule.mrEncodeDate:
                    FTypeRetour = TChampType.ftmrDate;
                    break;
                default:
                    FTypeRetour = TChampType.ftmrNumerique;
                    break;
            }
        }

        /// <summary>
        /// The operation aTexte holds outside its texts, fields and parentheses (aNiveauZero
        /// marks where), lowest precedence first: a comparison, then + and -, then * and /;
        /// null when there is none (a literal, a field or a function). A sign that begins the
        /// text is read as 0 + or 0 -, a sign after an operator or an exponent's E as the number's.
        /// </summary>
        public static TmrFormuleNElem ClassConstruireOperation(FormuleNElemFactory Self, Component aOwner, string aTexte, bool[] aNiveauZero, bool aIsAutoriserPreviousRecord)
        {
            // A text that parses whole as a number, like "-5" or "1.5E-3", is a literal and not an
            // operation; without this check "-5" would be split into 0 - 5.
            double Nombre;
            if (double.TryParse(aTexte, NumberStyles.Float, CultureInfo.InvariantCulture, out Nombre))
                return null;
            List<int> Positions = new List<int>();
            int Longueur = 1;
            // Longueur and Operateur keep the last comparison found, which is the one used, since
            // more than one raises below.
            TFiltreOperateurType Operateur = TFiltreOperateurType.opEgal;
            for (int I = 0; I < aTexte.Length; I++)
            {
                char C = aTexte[I];
                if (!aNiveauZero[I] || (C != '=' && C != '<' && C != '>'))
                    continue;
                char Suivant = I + 1 < aTexte.Length ? aTexte[I + 1] : ' ';
                // Only <>, <= and >= are read as two characters; "=<" counts as two comparisons
                // and is refused.
                Longueur = (C == '<' && (Suivant == '>' || Suivant == '=')) || (C == '>' && Suivant == '=') ? 2 : 1;
                if (C == '=') Operateur = TFiltreOperateurType.opEgal;
                else if (C == '<') Operateur = Suivant == '>' ? TFiltreOperateurType.opDifferentDe : Suivant == '=' ? TFiltreOperateurType.opInferieurEgal : TFiltreOperateurType.opInferieur;
                else Operateur = Suivant == '=' ? TFiltreOperateurType.opSuperieurEgal : TFiltreOperateurType.opSuperieur;
                Positions.Add(I);
                // Skips the second character of a two-character operator.
                I += Longueur - 1;
            }
            // A level holds one comparison only, so 1<[X]<3 raises; such tests are joined with
            // And.
            if (Positions.Count > 1)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TropOperateurLogique, new object[] { aTexte }));
            if (Positions.Count == 1)
            {
                // Removes the second character of a two-character operator, because Decouper
                // leaves out just one character at each position. "[A]<=3" becomes "[A]<3" and
                // splits into "[A]" and "3".
                string Texte = aTexte.Remove(Positions[0] + 1, Longueur - 1);
                TmrFormuleNElem Result = ConstruireOperation(Self, aOwner, TmrTypeFormule.mrTest, Texte, Positions, aIsAutoriserPreviousRecord);
                // ConstruireOperation named the node after the operator's first character only;
                // the full operator replaces that name.
                Result.FNom = aTexte.Substring(Positions[0], Longueur);
                Result.FOperateurTest = Operateur;
                return Result;
            }
            // Reached only when there is no comparison, so Positions is still empty here. Every +
            // and - at level zero that IsSigneOperation reads as an operation becomes a cut.
            for (int I = 0; I < aTexte.Length; I++)
                if (aNiveauZero[I] && (aTexte[I] == '+' || aTexte[I] == '-') && IsSigneOperation(aTexte, I))
                    Positions.Add(I);
            if (Positions.Count > 0)
                return ConstruireOperation(Self, aOwner, TmrTypeFormule.mrAddition, aTexte, Positions, aIsAutoriserPreviousRecord);
            // Splitting at + and - first leaves * and / inside the pieces, which is what makes
            // them bind tighter: "2+3*4" becomes the addition of "2" and "3*4".
            for (int I = 0; I < aTexte.Length; I++)
                if (aNiveauZero[I] && (aTexte[I] == '*' || aTexte[I] == '/'))
                    Positions.Add(I);
            if (Positions.Count > 0)
                return ConstruireOperation(Self, aOwner, TmrTypeFormule.mrMultiplication, aTexte, Positions, aIsAutoriserPreviousRecord);
            // No operator at all: the caller goes on to literals, fields and functions.
            return null;
        }

        /// <summary>
        /// Whether the sign at aPosition adds or subtracts: it begins the text, or follows an
        /// element; not when it follows an operator, a ';', or the E of a number's exponent (1.5E-3).
        /// </summary>
        private static bool IsSigneOperation(string aTexte, int aPosition)
        {
            // Looks back over blanks to the character before the sign. In "2*-3" the '-' follows
            // '*', so there is no addition, and the text reads as 2 times the number -3. In
            // "Date-1" the 'e' ends a name, so the '-' subtracts.
            int I = aPosition - 1;
            while (I >= 0 && aTexte[I] == ' ')
                I--;
            // A sign that begins the text is an operation; ConstruireOperation puts 0 before it,
            // so "-[A]" reads as 0 - [A].
            if (I < 0)
                return true;
            if ("+-*/=<>;".IndexOf(aTexte[I]) >= 0)
                return false;
            if (aTexte[I] != 'e' && aTexte[I] != 'E')
                return true;
            // After an E, walks back over digits and dots. If there are none, or they follow a
            // letter or '_', the E ends a name and the sign is an operation. For "1.5E-3+[A]" the
            // walk passes "1.5" to the start of the text, so that '-' belongs to the number.
            int J = I - 1;
            while (J >= 0 && (char.IsDigit(aTexte[J]) || aTexte[J] == '.'))
                J--;
            return J == I - 1 || (J >= 0 && (char.IsLetterOrDigit(aTexte[J]) || aTexte[J] == '_'));
        }

        /// <summary>The operation aType over the pieces of aTexte between the operators at aPositions; its types checked.</summary>
        private static TmrFormuleNElem ConstruireOperation(FormuleNElemFactory Self, Component aOwner, TmrTypeFormule aType, string aTexte, List<int> aPositions, bool aIsAutoriserPreviousRecord)
        {
            List<string> Elements = Decouper(aTexte, aPositions);
            TmrFormuleNElem Result = Self.CreateInstance(aOwner) as TmrFormuleNElem;
            Result.FType = aType;
            // The node is named after the first operator character, or left blank when there are
            // no positions.
            Result.FNom = aPositions.Count > 0 ? aTexte[aPositions[0]].ToString() : "";
            try
            {
                for (int I = 0; I < Elements.Count; I++)
                {
                    // Each element records the operator before it, '+' for the first. The addition
                    // uses it for the element's sign, and the multiplication to tell * from /.
                    Result.FOperateurList.Add(I == 0 ? '+' : aTexte[aPositions[I - 1]]);
                    // An empty first piece of an addition comes from a leading sign and stands for
                    // 0; an empty piece anywhere else goes to the general builder like any other
                    // piece.
                    if (I == 0 && aType == TmrTypeFormule.mrAddition && Elements[0].Trim() == "")
                        Result.FElementList.Add(new TmrTexte(aOwner, 0.0));
                    else
                        Result.FElementList.Add(TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, Elements[I], aIsAutoriserPreviousRecord));
                }
                // Types are checked once all elements exist, because the addition's result type
                // depends on all of them.
                Result.VerifierTypeOperation(aTexte, Elements);
            }
            catch (Exception)
            {
                Result.Liberer();
                throw;
            }
            return Result;
        }

        /// <summary>
        /// The types an operation takes, and the one it gives. A comparison takes two elements of
        /// one kind (numbers, texts, booleans, dates and times) and gives a boolean. A
        /// multiplication takes numbers. An addition gives: a number from numbers, a text from
        /// texts added, a date from a date plus or minus numbers, a number of days from a date
        /// minus a date; anything else is refused.
        /// </summary>
        private void VerifierTypeOperation(string aTexte, List<string> aTexteList)
        {
            if (FType == TmrTypeFormule.mrTest)
            {
                // Element 1's type must equal element 0's, except that date, date and time, and
                // time may compare with one another. The error names element 0's type as the
                // expected one.
                TChampType Type1 = FElementList[0].TypeRetour;
                TChampType Type2 = FElementList[1].TypeRetour;
                if (Type1 != Type2 && !(IsDateHeure(Type1) && IsDateHeure(Type2)))
                    LeverMauvaisType(1, aTexteList[1], Type1);
                FTypeRetour = TChampType.ftmrBooleen;
                return;
            }
            if (FType == TmrTypeFormule.mrMultiplication)
            {
                for (int I = 0; I < FElementList.Count; I++)
                    if (FElementList[I].TypeRetour != TChampType.ftmrNumerique)
                        LeverMauvaisType(I, aTexteList[I], TChampType.ftmrNumerique);
                FTypeRetour = TChampType.ftmrNumerique;
                return;
            }
            // NombreDate adds 1 for each date added and takes 1 away for each date subtracted, and
            // texts may only be added. "[Fin]-[Debut]" gives 0, a number of days, and "[Debut]+7"
            // gives 1, a date. "7-[Debut]" gives -1 and "[D1]+[D2]" gives 2, and both are refused.
            // A boolean anywhere is refused.
            int NombreDate = 0;
            int NombreTexte = 0;
            TChampType TypeDate = TChampType.ftmrNumerique;
            bool IsPossible = true;
            for (int I = 0; I < FElementList.Count; I++)
            {
                TChampType Type = FElementList[I].TypeRetour;
                if (Type == TChampType.ftmrTexte)
                {
                    NombreTexte++;
                    IsPossible = IsPossible && FOperateurList[I] == '+';
                }
                else if (IsDateHeure(Type))
                {
                    NombreDate += FOperateurList[I] == '+' ? 1 : -1;
                    // TypeDate keeps the kind of date met as long as every date element is of that
                    // kind, and otherwise becomes a date and time. With [D] and [D2] dates and
                    // [DH] a date and time, "[D]-[DH]+[D2]" gives 1 and a date and time.
                    TypeDate = TypeDate == TChampType.ftmrNumerique || TypeDate == Type ? Type : TChampType.ftmrDateTime;
                }
                else if (Type != TChampType.ftmrNumerique)
                    IsPossible = false;
            }
            // Once a text is met, every element must be a text, so "\"a\"+1" and "\"a\"-\"b\"" are
            // refused.
            if (NombreTexte > 0)
                IsPossible = IsPossible && NombreTexte == FElementList.Count;
            else
                IsPossible = IsPossible && (NombreDate == 0 || NombreDate == 1);
            if (!IsPossible)
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_AdditionTypeRetourImpossible, new object[] { aTexte }));
            FTypeRetour = NombreTexte > 0 ? TChampType.ftmrTexte : NombreDate == 1 ? TypeDate : TChampType.ftmrNumerique;
        }

        /// <summary>
        /// Dates and times are read as their TDateTime number of days, so additions, comparisons,
        /// Max and Min work on them.
        /// </summary>
        private double Numerique(int aIndex, mrChamp.TmrNoLigne aNoLigne)
        {
            TmrFormule Element = FElementList[aIndex];
            return IsDateHeure(Element.TypeRetour) ? (double)Element.ResultatDateTime(aNoLigne) : Element.ResultatNumerique(aNoLigne);
        }

        /// <summary>The argument aIndex rounded to a whole number, as the Delphi functions take their counts.</summary>
        private int Entier(int aIndex, mrChamp.TmrNoLigne aNoLigne)
        {
            // Math.Round sends halves to the even number, so 2.5 gives 2 and 3.5 gives 4. checked
            // makes a value beyond the int range raise OverflowException instead of wrapping.
            return checked((int)global::System.Math.Round(FElementList[aIndex].ResultatNumerique(aNoLigne)));
        }

        /// <summary>The count an Inc* function adds: its second argument, 1 without.</summary>
        private int Nombre(mrChamp.TmrNoLigne aNoLigne)
        {
            // IncDay([D]) thus gives the day after [D].
            return FElementList.Count > 1 ? Entier(1, aNoLigne) : 1;
        }

        private TDateTime Date(int aIndex, mrChamp.TmrNoLigne aNoLigne)
        {
            return FElementList[aIndex].ResultatDateTime(aNoLigne);
        }

        private string Texte(int aIndex, mrChamp.TmrNoLigne aNoLigne)
        {
            return FElementList[aIndex].ResultatTexte(aNoLigne);
        }

        /// <summary>
        /// The element If or CaseWhen gives on the row: the one after the first condition that
        /// holds, else the last. A null condition does not hold.
        /// </summary>
        private TmrFormule ElementChoisi(mrChamp.TmrNoLigne aNoLigne)
        {
            // Steps through condition/value pairs while a pair is complete. For If(c; a; b) only
            // index 0 is tested, giving a, or b once the loop ends. For CaseWhen(c1; v1; c2; v2;
            // d) indexes 0 and 2 are tested before falling back to d.
            for (int I = 0; I < FElementList.Count - 1; I += 2)
                if (!FElementList[I].IsNull(aNoLigne) && FElementList[I].ResultatBooleen(aNoLigne))
                    return FElementList[I + 1];
            return FElementList[FElementList.Count - 1];
        }

        public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
        {
            // For If and CaseWhen only the chosen element counts, so a null in an unchosen branch
            // leaves the result non-null. Every other node, And, Or and comparisons included, is
            // null as soon as one element is.
            if (FType == TmrTypeFormule.mrIf || FType == TmrTypeFormule.mrCaseWhen)
                return ElementChoisi(aNoLigne).IsNull(aNoLigne);
            foreach (TmrFormule Element in FElementList)
                if (Element.IsNull(aNoLigne))
                    return true;
            return false;
        }

        public override double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
        {
            double Result;
            switch (FType)
            {
                case TmrTypeFormule.mrIf:
                case TmrTypeFormule.mrCaseWhen:
                    return ElementChoisi(aNoLigne).ResultatNumerique(aNoLigne);
                case TmrTypeFormule.mrAddition:
                    // Dates enter as day numbers, so "[Fin]-[Debut]" gives the days between them,
                    // and ResultatDateTime turns a date sum back into a date.
                    Result = 0;
                    for (int I = 0; I < FElementList.Count; I++)
                        Result += FOperateurList[I] == '-' ? -Numerique(I, aNoLigne) : Numerique(I, aNoLigne);
                    return Result;
                case TmrTypeFormule.mrMultiplication:
                    // Left to right, with no precedence between * and /: "12/2*3" gives 18. A zero
                    // divisor raises instead of yielding infinity.
                    Result = Numerique(0, aNoLigne);
                    for (int I = 1; I < FElementList.Count; I++)
                    {
                        double Valeur = Numerique(I, aNoLigne);
                        if (FOperateurList[I] == '*')
                            Result *= Valeur;
                        else if (Valeur == 0)
                            throw new Exception(mrResourceString.Units.mrResourceString.rs_DivisionZero);
                        else
                            Result /= Valeur;
                    }
                    return Result;
                case TmrTypeFormule.mrPos:
                    // Delphi's Pos: the first argument is sought in the second, and the result
                    // counts from 1, with 0 when not found.
                    return Borland.Delphi.Units.System.Pos(Texte(0, aNoLigne), Texte(1, aNoLigne));
                case TmrTypeFormule.mrPosEx:
                    // The search starts at position 1 when the third argument is left out.
                    return StrUtils.PosEx(Texte(0, aNoLigne), Texte(1, aNoLigne), FElementList.Count > 2 ? Entier(2, aNoLigne) : 1);
                case TmrTypeFormule.mrMax:
                    return Borland.Vcl.Units.Math.Max(Numerique(0, aNoLigne), Numerique(1, aNoLigne));
                case TmrTypeFormule.mrMin:
                    return Borland.Vcl.Units.Math.Min(Numerique(0, aNoLigne), Numerique(1, aNoLigne));
                case TmrTypeFormule.mrMod:
                    // Delphi's mod on whole numbers: the remainder takes the sign of the dividend.
                    long Diviseur = Borland.Delphi.Units.System.Trunc(Numerique(1, aNoLigne));
                    if (Diviseur == 0)
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_DivisionZero);
                    // Both values are truncated first, so Mod(7.9; 2.5) is 7 mod 2, that is 1.
                    return Borland.Delphi.Units.System.Trunc(Numerique(0, aNoLigne)) % Diviseur;
                case TmrTypeFormule.mrPower:
                    Result = Borland.Vcl.Units.Math.Power(Numerique(0, aNoLigne), Numerique(1, aNoLigne));
                    // A NaN or infinite power raises OverflowException rather than reaching the
                    // report.
                    if (double.IsNaN(Result) || double.IsInfinity(Result))
                        throw new OverflowException();
                    return Result;
                case TmrTypeFormule.mrRoundTo:
                    // The places come from the second argument, rounded and cast to TRoundToRange.
                    return mrFormule.Units.mrFormule.MyRoundTo(Numerique(0, aNoLigne), (TRoundToRange)Entier(1, aNoLigne));
                case TmrTypeFormule.mrTruncTo:
                    return mrFormule.Units.mrFormule.MyTruncTo(Numerique(0, aNoLigne), (TRoundToRange)Entier(1, aNoLigne));
                case TmrTypeFormule.mrInc:
                    // Unlike Nombre, the step is not rounded: Inc(2.5) gives 3.5 and Inc(1; 0.5)
                    // gives 1.5.
                    return Numerique(0, aNoLigne) + (FElementList.Count > 1 ? Numerique(1, aNoLigne) : 1);
                case TmrTypeFormule.mrRandom:
                    // With no argument, Delphi's Random gives a real from 0 up to 1; with N, a
                    // whole number from 0 to N-1. Each evaluation draws anew.
                    return FElementList.Count == 0 ? Borland.Delphi.Units.System.Random() : Borland.Delphi.Units.System.Random(Entier(0, aNoLigne));
                case TmrTypeFormule.mrDaysInAMonth:
                    // Year first, then month, as DaysInAMonth takes them.
                    return DateUtils.DaysInAMonth((ushort)Entier(0, aNoLigne), (ushort)Entier(1, aNoLigne));
                case TmrTypeFormule.mrDaySpan:
                    // The spans read both arguments through ResultatDateTime, since their 'A'
                    // letters allow any date or time.
                    return DateUtils.DaySpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrWeekSpan:
                    return DateUtils.WeekSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrMonthSpan:
                    return DateUtils.MonthSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrYearSpan:
                    return DateUtils.YearSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrHourSpan:
                    return DateUtils.HourSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrMinuteSpan:
                    return DateUtils.MinuteSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                case TmrTypeFormule.mrSecondSpan:
                    return DateUtils.SecondSpan(Date(0, aNoLigne), Date(1, aNoLigne));
                default:
                    // Kinds with no numeric result raise, such as the text functions, And, Or or a
                    // comparison; callers pick the Resultat method that matches TypeRetour.
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
        }

        public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
        {
            string Result;
            switch (FType)
            {
                case TmrTypeFormule.mrIf:
                case TmrTypeFormule.mrCaseWhen:
                    return ElementChoisi(aNoLigne).ResultatTexte(aNoLigne);
                case TmrTypeFormule.mrAddition:
                case TmrTypeFormule.mrConcat:
                    // Only a text-typed addition joins its elements, and Concat is always text. A
                    // numeric or date addition falls back to TmrFormule's version, which gives an
                    // empty text.
                    if (FTypeRetour != TChampType.ftmrTexte)
                        return base.ResultatTexte(aNoLigne);
                    Result = "";
                    for (int I = 0; I < FElementList.Count; I++)
                        Result = Result + Texte(I, aNoLigne);
                    return Result;
                case TmrTypeFormule.mrCopy:
                    // Delphi's Copy counts from 1: Copy("Bonjour"; 2; 3) gives "onj", and likewise
                    // Delete("Bonjour"; 2; 3) gives "Bour".
                    return Borland.Delphi.Units.System.Copy(Texte(0, aNoLigne), Entier(1, aNoLigne), Entier(2, aNoLigne));
                case TmrTypeFormule.mrDelete:
                    Result = Texte(0, aNoLigne);
                    Borland.Delphi.Units.System.Delete(ref Result, Entier(1, aNoLigne), Entier(2, aNoLigne));
                    return Result;
                case TmrTypeFormule.mrInsert:
                    // The first argument is inserted into the second at the position the third
                    // gives: Insert("X"; "abc"; 2) gives "aXbc".
                    Result = Texte(1, aNoLigne);
                    Borland.Delphi.Units.System.Insert(Texte(0, aNoLigne), ref Result, Entier(2, aNoLigne));
                    return Result;
                case TmrTypeFormule.mrLeftStr:
                    return StrUtils.LeftStr(Texte(0, aNoLigne), Entier(1, aNoLigne));
                case TmrTypeFormule.mrRightStr:
                    return StrUtils.RightStr(Texte(0, aNoLigne), Entier(1, aNoLigne));
                case TmrTypeFormule.mrStringReplace:
                    // Every occurrence is replaced, and case is respected because no rfIgnoreCase
                    // flag is passed.
                    return SysUtils.StringReplace(Texte(0, aNoLigne), Texte(1, aNoLigne), Texte(2, aNoLigne), TReplaceFlags.rfReplaceAll);
                default:
                    return base.ResultatTexte(aNoLigne);
            }
        }

        public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne)
        {
            switch (FType)
            {
                case TmrTypeFormule.mrIf:
                case TmrTypeFormule.mrCaseWhen:
                    return ElementChoisi(aNoLigne).ResultatBooleen(aNoLigne);
                case TmrTypeFormule.mrAnd:
                    // And stops at the first false element and Or at the first true one, so the
                    // elements after it are not evaluated.
                    foreach (TmrFormule Element in FElementList)
                        if (!Element.ResultatBooleen(aNoLigne))
                            return false;
                    return true;
                case TmrTypeFormule.mrOr:
                    foreach (TmrFormule Element in FElementList)
                        if (Element.ResultatBooleen(aNoLigne))
                            return true;
                    return false;
                case TmrTypeFormule.mrTest:
                    int Comparaison;
                    // The first element's type decides how the two are compared. Texts compare by
                    // ordinal character codes, so "B" is below "a", and booleans put False below
                    // True. Everything else, dates included, compares as numbers through
                    // Numerique.
                    switch (FElementList[0].TypeRetour)
                    {
                        case TChampType.ftmrTexte:
                            Comparaison = global::System.Math.Sign(string.CompareOrdinal(Texte(0, aNoLigne), Texte(1, aNoLigne)));
                            break;
                        case TChampType.ftmrBooleen:
                            Comparaison = FElementList[0].ResultatBooleen(aNoLigne).CompareTo(FElementList[1].ResultatBooleen(aNoLigne));
                            break;
                        default:
                            Comparaison = Borland.Vcl.Units.Math.CompareValue(Numerique(0, aNoLigne), Numerique(1, aNoLigne));
                            break;
                    }
                    switch (FOperateurTest)
                    {
                        case TFiltreOperateurType.opEgal: return Comparaison == 0;
                        case TFiltreOperateurType.opDifferentDe: return Comparaison != 0;
                        case TFiltreOperateurType.opInferieur: return Comparaison < 0;
                        case TFiltreOperateurType.opInferieurEgal: return Comparaison <= 0;
                        case TFiltreOperateurType.opSuperieur: return Comparaison > 0;
                        // The remaining operator is >=.
                        default: return Comparaison >= 0;
                    }
                default:
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
        }

        public override TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
        {
            switch (FType)
            {
                case TmrTypeFormule.mrIf:
                case TmrTypeFormule.mrCaseWhen:
                    return ElementChoisi(aNoLigne).ResultatDateTime(aNoLigne);
                case TmrTypeFormule.mrAddition:
                    // The summed day number turns back into a date: "[D]+7" is seven days after
                    // [D].
                    return (TDateTime)ResultatNumerique(aNoLigne);
                case TmrTypeFormule.mrIncDay:
                    return DateUtils.IncDay(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncWeek:
                    return DateUtils.IncWeek(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncMonth:
                    // IncMonth comes from SysUtils and the other Inc functions from DateUtils;
                    // Nombre rounds each count.
                    return SysUtils.IncMonth(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncYear:
                    return DateUtils.IncYear(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncHour:
                    return DateUtils.IncHour(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncMinute:
                    return DateUtils.IncMinute(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrIncSecond:
                    return DateUtils.IncSecond(Date(0, aNoLigne), Nombre(aNoLigne));
                case TmrTypeFormule.mrEncodeDate:
                    // Year, month and day are rounded to whole numbers; a date that does not exist
                    // raises in EncodeDate.
                    return SysUtils.EncodeDate(Entier(0, aNoLigne), Entier(1, aNoLigne), Entier(2, aNoLigne));
                case TmrTypeFormule.mrReEncodeDate:
                    // RecodeDate replaces the year, month and day and keeps the time of day.
                    return DateUtils.RecodeDate(Date(0, aNoLigne), Entier(1, aNoLigne), Entier(2, aNoLigne), Entier(3, aNoLigne));
                default:
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
        }

        public override bool IsUtilisePreviousRecord()
        {
            foreach (TmrFormule Element in FElementList)
                if (Element.IsUtilisePreviousRecord())
                    return true;
            return false;
        }

        public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
        {
            foreach (TmrFormule Element in FElementList)
                Element.RemplirChampSourceUtilise(aChampList, aIsPourTable);
        }

        public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            foreach (TmrFormule Element in FElementList)
                Element.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
        }

        /// <summary>Frees the elements before the node: the node owns its sub-formulas.</summary>
        public override void Liberer()
        {
            // Clear runs after the loop, so a second call finds nothing left to free.
            foreach (TmrFormule Element in FElementList)
                Element.Liberer();
            FElementList.Clear();
            base.Liberer();
        }

        /// <summary>
        /// Returns the live list, so any change made through it changes the node.
        /// </summary>
        [Browsable(false)]
        public List<TmrFormule> ElementList
        {
            get { return FElementList; }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FormuleNElemFactory : TmrFormule.ClassFactoryBase
        {
            /// <summary>
            /// Built by the static constructor; TmrFormule.ClassConstruireFormule passes it as Self
            /// to the builders here.
            /// </summary>
            public static FormuleNElemFactory Instance;

            public FormuleNElemFactory() : base()
            {
                FInstanceTypeHandle = typeof(TmrFormuleNElem).TypeHandle;
                // Ties this class reference to the root TmrFormule one as its parent.
                FClassParent = TmrFormule.ClassFactoryBase.RootInstance;
            }

            static FormuleNElemFactory()
            {
                Instance = new TmrFormuleNElem.FormuleNElemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleNElem).TypeHandle);
            }

            /// <summary>
            /// Both overloads build a TmrFormuleNElem directly, which the 'as' casts in the
            /// builders rely on.
            /// </summary>
            public override object CreateInstance(Component aOwner) { return new TmrFormuleNElem(aOwner); }
            public override object CreateInstance() { return new TmrFormuleNElem(); }
        }
    }
}
