/*
 * Holds two strings, Si and Alors, and converts them to and from one comma-separated Name=Value
 * text. Commentaire writes both fields under the keys cCLeSi and cCleAlors, and
 * ChargerViaCommentaire parses such text back into the fields, so the two calls form a round trip.
 * New instances start with both fields at cInterrogation, Clone copies both into a fresh instance,
 * and Liberer, Free and the class-level helpers delegate to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrAssistantTransfo
{
    [TUnitName("mrAssistantTransfo")]
    public partial class TmrSiAlors
    {
        /// <summary>
        /// Makes sure the mrAssistantTransfo unit type's class constructor has run before this type
        /// is first used.
        /// </summary>
        static TmrSiAlors()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrAssistantTransfo.Units.mrAssistantTransfo).TypeHandle);
        }

        /// <summary>
        /// Backing fields for Si and Alors; Commentaire stores them under cCLeSi and cCleAlors
        /// respectively.
        /// </summary>
        internal string FSi;
        internal string FAlors;

        public TmrSiAlors()
        {
            // Both fields start as cInterrogation rather than null, until set through the
            // properties or ChargerViaCommentaire.
            FSi = mrConstante.Units.mrConstante.cInterrogation;
            FAlors = mrConstante.Units.mrConstante.cInterrogation;
        }

        public TmrSiAlors Clone()
        {
            // Strings are immutable, so copying the two references gives a copy that changes
            // independently of this instance.
            TmrSiAlors Result = new TmrSiAlors();
            Result.FSi = FSi;
            Result.FAlors = FAlors;
            return Result;
        }

        /// <summary>
        /// Liberer is only another name for Free.
        /// </summary>
        public void Liberer()
        {
            Free();
        }

        public string Commentaire()
        {
            // A temporary string list is used just to build the Name=Value entries; CommaText then
            // joins them with commas, quoting entries where needed, and the list is freed before
            // returning.
            TStringList LStringList = new TStringList();
            LStringList.set_Values(mrConstante.Units.mrConstante.cCLeSi, FSi);
            LStringList.set_Values(mrConstante.Units.mrConstante.cCleAlors, FAlors);

            string Result = LStringList.CommaText;
            LStringList.Free();
            return Result;
        }

        public void ChargerViaCommentaire(string aCommentaire)
        {
            TStringList LStringList = new TStringList();
            // Assigning CommaText splits the text into entries and get_Values looks up each key.
            // Both fields are overwritten unconditionally, so a key missing from aCommentaire does
            // not keep the earlier value. Example: Si x and Alors y give x under cCLeSi and y
            // under cCleAlors, which load back unchanged.
            LStringList.CommaText = aCommentaire;
            FSi = LStringList.get_Values(mrConstante.Units.mrConstante.cCLeSi);
            FAlors = LStringList.get_Values(mrConstante.Units.mrConstante.cCleAlors);
            LStringList.Free();
        }

        [Browsable(true)]
        public string Si
        {
            get
            {
                string Result = FSi;
                return Result;
            }
            set
            {
                FSi = value;
            }
        }

        [Browsable(true)]
        public string Alors
        {
            get
            {
                string Result = FAlors;
                return Result;
            }
            set
            {
                FAlors = value;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers take a TmrSiAlorsFactory as Self and return the result of the
        /// matching TObjectHelper call unchanged.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TmrSiAlorsFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TmrSiAlorsFactory Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(TmrSiAlorsFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(TmrSiAlorsFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TmrSiAlorsFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TmrSiAlorsFactory Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TmrSiAlorsFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress and Dispatch hand this instance to TObjectHelper.
        /// </summary>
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
