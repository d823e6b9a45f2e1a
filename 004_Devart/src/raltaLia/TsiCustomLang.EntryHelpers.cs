/*
 * Static helpers for the component's per-type lists of entry strings, which are split at the
 * character held in FLangDelim. CopyText gives a Delphi-style 1-based substring that clamps bad
 * ranges instead of throwing, and the key, path and pruning helpers cut their text with it.
 * Pruning filters each list through NotHandledProperty. Path resolution steps from an object into
 * one published property or collection item and leaves the found property info in the caller's
 * capture record. The ancestor check compares list texts against the filer's ancestor.
 */
using System;
using Borland.Vcl;

namespace raltaLia
{
    [Borland.Delphi.TUnitName("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// Kind filter given to each TsiPropInfoList built in ResolvePropertyTarget.
        /// </summary>
        private const TTypeKinds PropertyKinds = (TTypeKinds)261886;

        /// <summary>
        /// Index is 1-based. An out-of-range start or a non-positive count yields "", and an
        /// overlong count is cut to the string's end, so CopyText("abc", 2, 10) gives "bc".
        /// </summary>
        private static string CopyText(string S, int Index, int Count)
        {
            if (string.IsNullOrEmpty(S))
                return "";
            if (Index < 1)
                Index = 1;
            if (Index > S.Length || Count <= 0)
                return "";
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }

        // Removes entries of properties that are not handled (Properties, Events, Values and Collections)
        private static void PruneUnhandledEntries(TsiCustomLang Self, TStringsType StrType)
        {
            // A missing list for this type means there is nothing to prune.
            TStrings Lst = Self.GetPropListByType(StrType);
            if (Lst == null)
                return;
            string Delim = ((char)Self.FLangDelim).ToString();
            bool IsCollection = StrType == TStringsType.stCollections;
            // Walks backwards so that Delete does not shift entries still to be visited.
            for (int I = Lst.Count - 1; I >= 0; I--)
            {
                string Str = Lst[I];
                string Name;
                if (IsCollection)
                {
                    // Collection entries are split at '.', '[' and the delimiter: word 1 is the
                    // name and word 2 the property.
                    Name = raltaLia.Units.raltaLia.ExtractWord(1, Str, ".[" + Delim);
                    Str = raltaLia.Units.raltaLia.ExtractWord(2, Str, ".[" + Delim);
                }
                else if (StrType == TStringsType.stCaptions || StrType == TStringsType.stMBCSCaptions
                    || StrType == TStringsType.stFonts || StrType == TStringsType.stCharSets)
                {
                    Name = raltaLia.Units.raltaLia.ExtractWord(1, Str, Delim);
                    // These list types carry no property in the entry, so the property name comes
                    // from the PropNames table indexed by the list type.
                    Str = raltaLia.Units.raltaLia.PropNames[(int)StrType];
                }
                else
                {
                    Name = raltaLia.Units.raltaLia.ExtractWord(1, Str, "." + Delim);
                    Str = raltaLia.Units.raltaLia.ExtractWord(2, Str, "." + Delim);
                }
                if (Self.NotHandledProperty(Name, Str))
                {
                    Lst.Delete(I);
                }
                else if (IsCollection)
                {
                    // An entry that survives the first check is checked again with its fourth
                    // word. Lst[I] is still valid here because nothing was deleted on this pass.
                    string Kind = raltaLia.Units.raltaLia.ExtractWord(4, Lst[I], ".[" + Delim);
                    if (Self.NotHandledProperty(Name, Kind))
                        Lst.Delete(I);
                }
            }
        }

        private static string ExtractKeyName(TsiCustomLang Self, string AString)
        {
            string Delim = ((char)Self.FLangDelim).ToString();
            // Pos returns 0 when the delimiter is absent, which makes the count -1, so CopyText
            // returns "". For "Caption=OK" with '=' as the delimiter, the count is 7 and the
            // result is "Caption".
            return CopyText(AString, 1, Borland.Delphi.Units.System.Pos(Delim, AString) - 1);
        }

        private static bool ContainsEntryName(TsiCustomLang Self, string ID, TStrings AStrings)
        {
            for (int I = 0; I < AStrings.Count; I++)
            {
                // Linear scan that stops at the first entry whose key compares equal under
                // siCompareText.
                if (raltaLia.Units.raltaLia.siCompareText(ID, ExtractKeyName(Self, AStrings[I])) == 0)
                    return true;
            }
            return false;
        }

        private static object ResolvePropertyTarget(ref MemberInfoCapture Data, string Path, object Obj)
        {
            object Result = null;
            TsiPropInfoList Pro = new TsiPropInfoList(Obj, PropertyKinds);
            try
            {
                // The part before '[' is tried first. When there is no '[', the name passed here
                // is "", and the part before '.' is tried next, so "Font.Name" looks up "Font".
                Data.PP = Pro.Find(CopyText(Path, 1, Borland.Delphi.Units.System.Pos("[", Path) - 1));
                if (Data.PP == null)
                    Data.PP = Pro.Find(CopyText(Path, 1, Borland.Delphi.Units.System.Pos(".", Path) - 1));
                if (Data.PP == null)
                {
                    // A missing property clears LastError and returns null.
                    Borland.Delphi.Units.System.LastError = null;
                    return Result;
                }
                Result = raltaLia.Units.raltaLia.siGetObjectProp(Obj, Data.PP);
                if (Result is TCollection)
                {
                    int P = Borland.Delphi.Units.System.Pos("[", Path);
                    int Close = Borland.Delphi.Units.System.Pos("]", Path);
                    // For "Items[2].Caption", '[' is at 6 and ']' is at 8, so CopyText(Path, 7, 1)
                    // gives "2" and item 2 becomes the result.
                    int Index = Borland.Vcl.Units.SysUtils.StrToInt(CopyText(Path, P + 1, Close - P - 1));
                    Result = (Result as TCollection)[Index];
                }
            }
            finally
            {
                Pro.Free();
            }
            return Result;
        }

        private static bool IsModifiedFromAncestor(TsiCustomLang Self, ref FilerCapture Data)
        {
            // Without an ancestor, the data always counts as modified.
            if (Data.Filer.Ancestor == null)
                return true;
            if (Self.UseInheritedData)
                return false;
            for (TStringsType I = TStringsType.stCaptions; I <= TStringsType.stCharSets; I++)
            {
                TStrings Lst1 = Self.GetPropListByType(I);
                TStrings Lst2 = (Data.Filer.Ancestor as TsiCustomLang).GetPropListByType(I);
                // they differ
                if (Lst1 != null && Lst2 != null && raltaLia.Units.raltaLia.siCompareStr(Lst1.Text, Lst2.Text) != 0)
                    return true;
            }
            return false;
        }

        private static int IndexOfStringEntry(ref StringListState Data, string SText)
        {
            // Looks up the current item Lst[I] in STList first. If it is absent there, STList_U is
            // searched, and a hit in that list sets UnicodeDFM. Returns -1 if neither list has it.
            int Result = Data.STList.IndexOf(Data.Lst[Data.I]);
            if (Result < 0)
            {
                Result = Data.STList_U.IndexOf(Data.Lst[Data.I]);
                if (Result > -1)
                    Data.UnicodeDFM = true;
            }
            return Result;
        }

        private static string ExtractKeyText(TsiCustomLang Self, string AString)
        {
            string Delim = ((char)Self.FLangDelim).ToString();
            // Cuts at the delimiter exactly as ExtractKeyName does.
            return CopyText(AString, 1, Borland.Delphi.Units.System.Pos(Delim, AString) - 1);
        }

        private static bool ContainsEntryText(TsiCustomLang Self, string ID, TStrings AStrings)
        {
            for (int I = 0; I < AStrings.Count; I++)
            {
                // Returns true at the first entry whose text before the delimiter matches ID under
                // siCompareText.
                if (raltaLia.Units.raltaLia.siCompareText(ID, ExtractKeyText(Self, AStrings[I])) == 0)
                    return true;
            }
            return false;
        }
    }
}
