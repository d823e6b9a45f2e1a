/*
 * Applies the per-language text held in a string list to live components, their sub-objects and
 * collection items, and to the global locale settings of the SysUtils unit. TranslateStrings reads
 * each entry, splits it into a component name, a property path and the value for the active
 * language index FActLang, and then finds the component through the owner of Self. It writes the
 * value through RTTI property access. The Propty argument picks one of two layouts: a collection
 * layout with an indexed item, or a flat layout whose first entry may be skipped. DelphiCopy and
 * DelphiDelete are 1-based string helpers used for all of this parsing.
 */
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelphiSystem = Borland.Delphi.Units.System;
using raltaLiaUnit = raltaLia.Units.raltaLia;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// Walks AStrings once and pushes each entry's value into the matching target. The method
        /// is static and takes the component as Self, while a supplies the TestMode flag. In the
        /// collection layout, entries whose component or property cannot be resolved are removed
        /// from AStrings. In the flat layout, such entries are only skipped.
        /// </summary>
        private static void TranslateStrings(ref TestModeCapture a, TsiCustomLang Self, TStrings AStrings, TStringsType Propty)
        {
            // Holds the part of the property path after its first dot, such as a sub-object
            // property or collection property. It is cleared for every entry so a value from the
            // previous entry cannot carry over.
            string DomP = "";
            // DelOldNames is called before the count check, so it runs even when AStrings is
            // empty. The count is read only after it returns.
            Self.DelOldNames(AStrings, Propty);
            if (AStrings.Count != 0)
            {
                System.ComponentModel.Component CompObj;
                TStrings List, zz;
                object CurObj;
                System.MarshalByRefObject ItemObj, sObj;
                MemberInfo sProp, CValue, SubProp;
                string c1, s, x, y, z, cs1;
                int i, j, k, ii, jj, NPos, CncIndex, Surplus, LastIndex;
                bool WasSorted, WasWrapped;
                TFont tfc;

                // Collection entries have the form Component.Property[Index].ItemProperty followed
                // by the language delimiter and the per-language values. The Property part may
                // itself contain one dot, which names a nested collection property.
                if (Propty == TStringsType.stCollections)
                {
                    j = 0;
                    // The upper bound is re-read on every pass because entries can be deleted
                    // inside the loop. After a deletion j is not increased, so the entry that
                    // moves into slot j is checked next. Only successful paths end in j++.
                    while (j <= AStrings.Count - 1)
                    {
                        // Extrahieren zusammengehöriger Komponenten und betroffene Eigenschaften sowie Werte
                        try
                        {
                            // An index that is out of range is treated as an empty entry rather
                            // than stopping the whole pass.
                            c1 = AStrings.get_Strings(j);
                        }
                        catch (EListError)
                        {
                            c1 = "";
                        }
                        // With D standing for the delimiter, the entry
                        // "ListView1.Columns[2].CaptionDxDy" gives s = "ListView1", the text
                        // before the first dot. If the entry has no dot, Pos returns 0, DelphiCopy
                        // gets a count of -1, and s becomes empty.
                        s = DelphiCopy(c1, 1, DelphiSystem.Pos(".", c1) - 1);
                        // Components named in FDoNotList are passed over but kept in AStrings, so
                        // they are not removed the way unresolved entries are.
                        if (Self.FDoNotList.IndexOf(s) >= 0)
                        {
                            j++;
                            continue;
                        }

                        // This takes the text from just after the first dot up to the "[". In the
                        // example, "[" is at position 18 and s.Length + 2 is 11, so the count is 7
                        // and x = "Columns".
                        x = DelphiCopy(c1, s.Length + 2, DelphiSystem.Pos("[", c1) - s.Length - 2);
                        DomP = "";
                        // If x is "Prop.Sub", DomP becomes "Sub" and x is cut back to "Prop". The
                        // component's Prop object is then searched for a collection property named
                        // Sub.
                        if (DelphiSystem.Pos(".", x) > 0)
                        {
                            DomP = x;
                            DelphiDelete(ref DomP, 1, DelphiSystem.Pos(".", DomP));
                            DelphiDelete(ref x, DelphiSystem.Pos(".", x), int.MaxValue);
                        }
                        z = c1;
                        // The +2 skips the "]" and the dot after it. In the example, "]" is at 20,
                        // so copying starts at 22 and cs1 begins with "Caption". It is then cut at
                        // the first delimiter. If there is no delimiter, the count is -1 and cs1
                        // becomes empty.
                        cs1 = DelphiCopy(z, DelphiSystem.Pos("]", z) + 2, int.MaxValue);
                        cs1 = DelphiCopy(cs1, 1, DelphiSystem.Pos(((char)Self.FLangDelim).ToString(), cs1) - 1);
                        // The item index is the text between "[" and "]". In the example, "[" is
                        // at 18 and "]" is at 20, so one character is read and CncIndex = 2.
                        CncIndex = SysUtils.StrToInt(DelphiCopy(z, DelphiSystem.Pos("[", z) + 1,
                            DelphiSystem.Pos("]", z) - DelphiSystem.Pos("[", z) - 1));
                        // y is the value IntExtractTranslation returns for the active language
                        // index. An empty y means nothing is written for this entry.
                        y = Self.IntExtractTranslation(c1, Self.FLangDelim, Self.FActLang);
                        // Test-mode text is made only when no value was found and the active
                        // language index is above 1.
                        if (a.TestMode && string.IsNullOrEmpty(y) && Self.FActLang > 1)
                            y = Self.CreateStrForTestMode(c1, Self.FLangDelim);
                        // With ttGetDefault, an empty value falls back to GetTextFromByIndex for
                        // the same entry index j.
                        if (string.IsNullOrEmpty(y) && Self.FTranslateType == TTranslateType.ttGetDefault)
                            y = Self.GetTextFromByIndex(AStrings, j, true);
                        // The component is looked up among the components owned by Self's owner.
                        // If it is missing, the entry is deleted and j stays where it is.
                        CompObj = TComponentHelper.FindComponent(TComponentHelper.get_Owner(Self), s);
                        if (CompObj == null)
                        {
                            AStrings.Delete(j);
                            continue;
                        }
                        // The property is looked up on the component's class. If no property has
                        // that name, the entry is deleted.
                        sProp = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CompObj)), x);
                        if (sProp == null)
                        {
                            AStrings.Delete(j);
                            continue;
                        }

                        // Nested path: the component property x holds an object, and its DomP
                        // property holds the collection from which item CncIndex is taken.
                        if (!string.IsNullOrEmpty(DomP))
                        {
                            CurObj = raltaLiaUnit.siGetObjectProp(CompObj, sProp);
                            if (CurObj == null)
                            {
                                AStrings.Delete(j);
                                continue;
                            }
                            // The DomP property is cast to TCollection with "as", and item
                            // CncIndex is read from it.
                            ItemObj = (raltaLiaUnit.siGetObjectProp(CurObj,
                                TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CurObj)), DomP))
                                as TCollection).get_Items(CncIndex);
                            CValue = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(ItemObj)), cs1);
                            if (CValue == null)
                            {
                                AStrings.Delete(j);
                                continue;
                            }
                            // sObj is only filled when the item property is class-typed. For other
                            // kinds it stays null, which lets the string branch below run.
                            sObj = null;
                            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass)
                                sObj = raltaLiaUnit.siGetObjectProp(ItemObj, CValue) as System.MarshalByRefObject;
                            // A class-typed property that currently holds no object cannot receive
                            // a value, so the entry is dropped.
                            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass && sObj == null)
                            {
                                AStrings.Delete(j);
                                continue;
                            }
                            // A TStrings property is updated line by line in place instead of
                            // being replaced, so the existing list object is kept.
                            if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass && sObj is TStrings)
                            {
                                z = (sObj as TStrings).Text;
                                // The update is skipped when y is empty or already equals the
                                // list's Text, so an empty value never clears an existing list.
                                if (!(string.IsNullOrEmpty(y) || y == z))
                                {
                                    zz = new TStringList();
                                    try
                                    {
                                        List = sObj as TStrings;
                                        // In this layout the value is split into lines through
                                        // Text, which breaks on line breaks. The flat layout
                                        // further down uses CommaText instead.
                                        zz.Text = y;
                                        WasSorted = false;
                                        // Sorted is switched off so that line k stays at index k
                                        // as written. The previous setting is restored after the
                                        // copy.
                                        if (List is TStringList)
                                        {
                                            WasSorted = (List as TStringList).Sorted;
                                            (List as TStringList).Sorted = false;
                                        }
                                        for (k = 0; k <= zz.Count - 1; k++)
                                        {
                                            y = zz.get_Strings(k);
                                            // The optional siInterceptStringChange hook sees each
                                            // line, along with the component and item property,
                                            // and may change y before it is stored.
                                            if (raltaLiaUnit.siInterceptStringChange != null)
                                                raltaLiaUnit.siInterceptStringChange(CompObj, CValue, ref y);

                                            // Existing lines are overwritten in place, and lines
                                            // beyond the current count are appended.
                                            if (k <= List.Count - 1)
                                                List.set_Strings(k, y);
                                            else
                                                List.Add(y);
                                        }
                                        // Leftover old lines are removed from the end. For
                                        // example, a 5-line list given 3 new lines has Surplus =
                                        // 2, and the last two lines are deleted.
                                        if (List.Count > zz.Count)
                                        {
                                            Surplus = List.Count - zz.Count;
                                            for (k = 1; k <= Surplus; k++)
                                                List.Delete(List.Count - 1);
                                        }
                                        if (List is TStringList)
                                            (List as TStringList).Sorted = WasSorted;
                                    }
                                    finally
                                    {
                                        // The temporary list is freed in finally, so it is
                                        // released even if the hook or a list operation raises.
                                        zz.Free();
                                    }
                                }
                            }
                            else
                            {
                                // A failed read is ignored. In that case z keeps its earlier
                                // value, here the raw entry text from z = c1, so the write still
                                // happens unless y equals that value.
                                try
                                {
                                    z = Self.siGetStrprop(ItemObj, CValue);
                                }
                                catch (System.Exception)
                                {
                                }
                                if (!(string.IsNullOrEmpty(y) || y == z))
                                    Self.siSetStrProp(ItemObj, CValue, y);
                            }
                            // The entry was handled, so the loop moves on. Deleted entries never
                            // reach this line.
                            j++;
                        }
                        else
                        {
                            // If cs1 has no dot, it names a property directly on the collection
                            // item.
                            if (DelphiSystem.Pos(".", cs1) == 0)
                            {
                                // The component property itself is treated as a TCollection, and
                                // item CncIndex is read from it.
                                ItemObj = (raltaLiaUnit.siGetObjectProp(CompObj, sProp) as TCollection).get_Items(CncIndex);
                                CValue = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(ItemObj)), cs1);
                                if (CValue == null)
                                {
                                    AStrings.Delete(j);
                                    continue;
                                }
                                sObj = null;
                                if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass)
                                    sObj = raltaLiaUnit.siGetObjectProp(ItemObj, CValue) as System.MarshalByRefObject;
                                if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass && sObj == null)
                                {
                                    AStrings.Delete(j);
                                    continue;
                                }
                                if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(CValue)) == TTypeKind.tkClass && sObj is TStrings)
                                {
                                    z = (sObj as TStrings).Text;
                                    if (!(string.IsNullOrEmpty(y) || y == z))
                                    {
                                        zz = new TStringList();
                                        try
                                        {
                                            List = sObj as TStrings;
                                            zz.Text = y;
                                            WasSorted = false;
                                            if (List is TStringList)
                                            {
                                                WasSorted = (List as TStringList).Sorted;
                                                (List as TStringList).Sorted = false;
                                            }
                                            for (k = 0; k <= zz.Count - 1; k++)
                                            {
                                                y = zz.get_Strings(k);
                                                if (raltaLiaUnit.siInterceptStringChange != null)
                                                    raltaLiaUnit.siInterceptStringChange(CompObj, CValue, ref y);

                                                if (k <= List.Count - 1)
                                                    List.set_Strings(k, y);
                                                else
                                                    List.Add(y);
                                            }
                                            if (List.Count > zz.Count)
                                            {
                                                Surplus = List.Count - zz.Count;
                                                for (k = 1; k <= Surplus; k++)
                                                    List.Delete(List.Count - 1);
                                            }
                                            if (List is TStringList)
                                                (List as TStringList).Sorted = WasSorted;
                                        }
                                        finally
                                        {
                                            zz.Free();
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        z = Self.siGetStrprop(ItemObj, CValue);
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                    if (!(string.IsNullOrEmpty(y) || y == z))
                                        Self.siSetStrProp(ItemObj, CValue, y);
                                }
                            }
                            else
                            {
                                // A dotted cs1 points one level deeper. The first part, from
                                // ExtractWord with index 1, names an object property of the item.
                                // The second part, from ExtractWord with index 2, names a string
                                // property on that object.
                                ItemObj = (raltaLiaUnit.siGetObjectProp(CompObj, sProp) as TCollection).get_Items(CncIndex);
                                CValue = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(ItemObj)),
                                    raltaLiaUnit.ExtractWord(1, cs1, "."));
                                if (CValue == null)
                                {
                                    AStrings.Delete(j);
                                    continue;
                                }
                                // The first-level property must hold an object. Otherwise the
                                // entry is deleted.
                                sObj = raltaLiaUnit.siGetObjectProp(ItemObj, CValue) as System.MarshalByRefObject;
                                if (sObj == null)
                                {
                                    AStrings.Delete(j);
                                    continue;
                                }
                                // Any part of cs1 after the second one is not used.
                                SubProp = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(sObj)),
                                    raltaLiaUnit.ExtractWord(2, cs1, "."));
                                if (SubProp == null)
                                {
                                    AStrings.Delete(j);
                                    continue;
                                }
                                // As with the other reads, a failing read is ignored, and z keeps
                                // whatever it held before.
                                try
                                {
                                    z = Self.siGetStrprop(sObj, SubProp);
                                }
                                catch (System.Exception)
                                {
                                }
                                if (!(string.IsNullOrEmpty(y) || y == z))
                                    Self.siSetStrProp(sObj, SubProp, y);
                            }
                            // Only resolved entries reach this line. Unresolved ones were deleted
                            // and the loop continued at the same j.
                            j++;
                        }
                    }
                }
                else
                {
                    // For the first two enum values and for stFonts, i starts at 2 so that the
                    // first entry can be skipped. All other types start at 1.
                    if ((byte)Propty < 2 || Propty == TStringsType.stFonts)
                    {
                        i = 2;
                    }
                    else
                    {
                        i = 1;
                    }
                    if (i == 2)
                    {
                        // The first entry is skipped only when the owner is a TForm,
                        // TranslateOwner is set, and the first entry contains the owner's class
                        // name followed by the delimiter. In every other case i drops back to 1.
                        if (!(TComponentHelper.get_Owner(Self) is TForm) || !Self.TranslateOwner ||
                            DelphiSystem.Pos(TObjectHelper.ClassName(TObjectHelper.ClassType(TComponentHelper.get_Owner(Self))) +
                            ((char)Self.FLangDelim).ToString(), AStrings.get_Strings(0)) == 0)
                            i--;
                    }
                    // The bound is taken once and j is 1-based, so entry j-1 is read. Nothing is
                    // deleted from AStrings in this layout.
                    LastIndex = AStrings.Count;
                    for (j = i; j <= LastIndex; j++)
                    {
                        // Extrahieren zusammengehöriger Komponenten und betroffene Eigenschaften sowie Werte
                        try
                        {
                            // A read outside the list gives an empty entry instead of an
                            // exception.
                            c1 = AStrings.get_Strings(j - 1);
                        }
                        catch (EListError)
                        {
                            c1 = "";
                        }
                        // NPos is the 1-based position of the first language delimiter, or 0 if
                        // there is none.
                        NPos = DelphiSystem.Pos(((char)Self.FLangDelim).ToString(), c1);
                        // Multi-line and other-string entries carry their own property path
                        // between the first dot and the delimiter.
                        if (Propty == TStringsType.stMultiLines || Propty == TStringsType.stOtherStrings)
                        {
                            s = DelphiCopy(c1, 1, DelphiSystem.Pos(".", c1) - 1);
                            // Since Pos(".") is s.Length + 1, the count is the length of the text
                            // between the dot and the delimiter. For "Label1.CaptionDHello", the
                            // dot is at 7 and NPos is 15, so 7 characters are read and x =
                            // "Caption".
                            x = DelphiCopy(c1, s.Length + 2, NPos - 1 - DelphiSystem.Pos(".", c1));
                            DomP = "";
                            if (DelphiSystem.Pos(".", x) > 0)
                            {
                                DomP = x;
                                DelphiDelete(ref DomP, 1, DelphiSystem.Pos(".", DomP));
                                DelphiDelete(ref x, DelphiSystem.Pos(".", x), int.MaxValue);
                            }
                        }
                        else
                        {
                            // With no delimiter, 32767 makes the whole entry the name. DelphiCopy
                            // clamps the count to the string's length.
                            if (NPos == 0)
                                NPos = 32767;
                            s = DelphiCopy(c1, 1, NPos - 1);
                            // For these types the entry holds only a name, and the property name
                            // comes from PropNames at the enum's ordinal.
                            x = raltaLiaUnit.PropNames[(int)Propty];
                        }

                        // Entries for components in FDoNotList are skipped.
                        if (Self.FDoNotList.IndexOf(s) >= 0)
                            continue;

                        // Vorbereiten der Benutzerdaten
                        y = Self.IntExtractTranslation(c1, Self.FLangDelim, Self.FActLang);
                        // Test-mode text is never made for fonts, locales or charsets. These
                        // values feed font names, charsets and format settings, not displayed
                        // text.
                        if (a.TestMode && Propty != TStringsType.stFonts && Propty != TStringsType.stLocales &&
                            Propty != TStringsType.stCharSets && string.IsNullOrEmpty(y) && Self.FActLang > 1)
                            y = Self.CreateStrForTestMode(c1, Self.FLangDelim);
                        // The default-text fallback uses j-1, because j is 1-based here.
                        if (string.IsNullOrEmpty(y) && Self.FTranslateType == TTranslateType.ttGetDefault)
                            y = Self.GetTextFromByIndex(AStrings, j - 1, true);

                        // Locale entries set global SysUtils format values instead of component
                        // properties. The name s picks which one.
                        if (Propty == TStringsType.stLocales)
                        {
                            if (!string.IsNullOrEmpty(y))
                            {
                                // jj runs from 1 to 15 against LocalesNames[0..14]. The position
                                // of the first match, jj-1, selects the case below.
                                for (jj = 1; jj <= 15; jj++)
                                {
                                    if (s == raltaLiaUnit.LocalesNames[jj - 1])
                                    {
                                        switch (jj - 1)
                                        {
                                            case 0:
                                                SysUtils.CurrencyString = y;
                                                break;
                                            case 1:
                                                // Separator settings take only the first character
                                                // of y. The IsNullOrEmpty check above guarantees
                                                // that character exists.
                                                SysUtils.ThousandSeparator = y[0].ToString();
                                                break;
                                            case 2:
                                                SysUtils.DecimalSeparator = y[0].ToString();
                                                break;
                                            case 3:
                                                SysUtils.DateSeparator = y[0].ToString();
                                                break;
                                            case 4:
                                                SysUtils.ShortDateFormat = y;
                                                break;
                                            case 5:
                                                SysUtils.LongDateFormat = y;
                                                break;
                                            case 6:
                                                SysUtils.TimeSeparator = y[0].ToString();
                                                break;
                                            case 7:
                                                SysUtils.TimeAMString = y;
                                                break;
                                            case 8:
                                                SysUtils.TimePMString = y;
                                                break;
                                            case 9:
                                                SysUtils.ShortTimeFormat = y;
                                                break;
                                            case 10:
                                                SysUtils.LongTimeFormat = y;
                                                break;
                                            case 11:
                                                // Month names come as a comma-separated list. At
                                                // most 12 are stored, extra items are ignored, and a
                                                // shorter list leaves the remaining months
                                                // unchanged.
                                                zz = new TStringList();
                                                try
                                                {
                                                    zz.CommaText = y;
                                                    for (k = 0; k <= zz.Count - 1; k++)
                                                    {
                                                        if (k + 1 > 12)
                                                            break;
                                                        SysUtils.ShortMonthNames[k] = zz.get_Strings(k);
                                                    }
                                                }
                                                finally
                                                {
                                                    zz.Free();
                                                }
                                                break;
                                            case 12:
                                                zz = new TStringList();
                                                try
                                                {
                                                    zz.CommaText = y;
                                                    for (k = 0; k <= zz.Count - 1; k++)
                                                    {
                                                        if (k + 1 > 12)
                                                            break;
                                                        SysUtils.LongMonthNames[k] = zz.get_Strings(k);
                                                    }
                                                }
                                                finally
                                                {
                                                    zz.Free();
                                                }
                                                break;
                                            case 13:
                                                // Day names work the same way, but with a limit of 7
                                                // items.
                                                zz = new TStringList();
                                                try
                                                {
                                                    zz.CommaText = y;
                                                    for (k = 0; k <= zz.Count - 1; k++)
                                                    {
                                                        if (k + 1 > 7)
                                                            break;
                                                        SysUtils.ShortDayNames[k] = zz.get_Strings(k);
                                                    }
                                                }
                                                finally
                                                {
                                                    zz.Free();
                                                }
                                                break;
                                            case 14:
                                                zz = new TStringList();
                                                try
                                                {
                                                    zz.CommaText = y;
                                                    for (k = 0; k <= zz.Count - 1; k++)
                                                    {
                                                        if (k + 1 > 7)
                                                            break;
                                                        SysUtils.LongDayNames[k] = zz.get_Strings(k);
                                                    }
                                                }
                                                finally
                                                {
                                                    zz.Free();
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        // Leaves the name search after the first matching locale
                                        // name.
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Test, ob eigene Komponente oder Owner-Komp
                            CompObj = TComponentHelper.FindComponent(TComponentHelper.get_Owner(Self), s);
                            // If no owned component has the name, the entry may refer to the owner
                            // itself, matched by its class name or by its component name.
                            if (CompObj == null &&
                                (s == TObjectHelper.ClassName(TObjectHelper.ClassType(TComponentHelper.get_Owner(Self))) ||
                                 s == TComponentHelper.get_Name(TComponentHelper.get_Owner(Self))))
                            {
                                CompObj = TComponentHelper.get_Owner(Self);
                            }
                            // Entries that name neither an owned component nor the owner are
                            // skipped.
                            if (CompObj == null)
                                continue;

                            // Test, ob gesuchte Property existiert
                            sProp = TypInfo.GetPropInfo(CompObj, x, default(TTypeKinds));
                            // Entries whose property does not exist on the component are skipped
                            // quietly.
                            if (sProp != null)
                            {
                                // An EListError raised anywhere in handling this entry is caught
                                // below, so the loop moves on to the next entry.
                                try
                                {
                                    // Test, ob gesuchte Property Fonts sind, im positiven Fall Translation des Wertes in CharSet
                                    if (Propty == TStringsType.stFonts)
                                    {
                                        // Font entries need the property to hold a TFont.
                                        // Otherwise the entry is skipped.
                                        CurObj = raltaLiaUnit.siGetObjectProp(CompObj, sProp);
                                        if (!(CurObj is TFont))
                                            continue;
                                        tfc = CurObj as TFont;
                                        // The charset name comes from FCharSets for the same
                                        // component name and language, not from the entry's own
                                        // value.
                                        z = Self.GetStringValue(Self.FCharSets, s, Self.FActLang);

                                        // ii runs from 1 to 19 against CHARSETSTR[0..18]. The
                                        // matching position gives the numeric charset in
                                        // CHARSETVALS.
                                        for (ii = 1; ii < 20; ii++)
                                        {
                                            if (raltaLiaUnit.siCompareText(raltaLiaUnit.CHARSETSTR[ii - 1], z) == 0)
                                            {
                                                // The charset is not changed on a control whose
                                                // ParentFont property exists and reads nonzero, so a
                                                // font taken from the parent is left alone.
                                                if (!(CompObj is TControl &&
                                                    TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CompObj)),
                                                        "ParentFont") != null &&
                                                    TypInfo.GetOrdProp(CompObj, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CompObj)),
                                                        "ParentFont")) != 0))
                                                    tfc.Charset = (TFontCharset)(int)raltaLiaUnit.CHARSETVALS[ii - 1];
                                                break;
                                            }
                                        }

                                        // The font name is set only when a value exists, and never
                                        // on a control that uses its parent's font.
                                        if (!string.IsNullOrEmpty(y))
                                        {
                                            if (CompObj is TControl &&
                                                TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CompObj)),
                                                    "ParentFont") != null &&
                                                TypInfo.GetOrdProp(CompObj, TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CompObj)),
                                                    "ParentFont")) != 0)
                                                continue;
                                            // After the name is changed, the font object is
                                            // written back through the property so the component
                                            // picks up the change.
                                            tfc.Name = y;
                                            TypInfo.SetObjectProp(CompObj, sProp, tfc);
                                        }
                                    }

                                    // Test, ob gesuchte Property Multilines sind, im positiven Fall Sonderbeh. notwendig
                                    if (Propty == TStringsType.stMultiLines && !string.IsNullOrEmpty(DomP) && !string.IsNullOrEmpty(y))
                                    {
                                        CurObj = raltaLiaUnit.siGetObjectProp(CompObj, sProp);
                                        if (CurObj == null)
                                            continue;
                                        CValue = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CurObj)), DomP);
                                        // The object property is read a second time, and its DomP
                                        // property is cast to TStrings.
                                        List = raltaLiaUnit.siGetObjectProp(raltaLiaUnit.siGetObjectProp(CompObj, sProp), CValue) as TStrings;
                                        // Here the value is compared with, and split by,
                                        // CommaText, so list items are separated by commas in the
                                        // entry.
                                        if (!(string.IsNullOrEmpty(y) || y == List.CommaText))
                                        {
                                            zz = new TStringList();
                                            try
                                            {
                                                zz.CommaText = y;
                                                WasSorted = false;
                                                if (List is TStringList)
                                                {
                                                    WasSorted = (List as TStringList).Sorted;
                                                }
                                                if (List is TStringList)
                                                {
                                                    (List as TStringList).Sorted = false;
                                                }
                                                for (k = 0; k <= zz.Count - 1; k++)
                                                {
                                                    y = zz.get_Strings(k);
                                                    if (raltaLiaUnit.siInterceptStringChange != null)
                                                        raltaLiaUnit.siInterceptStringChange(CompObj, CValue, ref y);

                                                    if (k <= List.Count - 1)
                                                        List.set_Strings(k, y);
                                                    else
                                                        List.Add(y);
                                                }
                                                if (List.Count > zz.Count)
                                                {
                                                    Surplus = List.Count - zz.Count;
                                                    for (k = 1; k <= Surplus; k++)
                                                        List.Delete(List.Count - 1);
                                                }
                                                if (List is TStringList)
                                                    (List as TStringList).Sorted = WasSorted;
                                            }
                                            finally
                                            {
                                                zz.Free();
                                            }
                                        }
                                        // A handled sub-path entry skips the general handling
                                        // below.
                                        continue;
                                    }

                                    // sonstige Eigenschaften abfragen
                                    CurObj = null;
                                    // Reading the object may raise for properties that are not
                                    // class-typed. The exception is swallowed and CurObj stays
                                    // null.
                                    if (Propty == TStringsType.stMultiLines)
                                    {
                                        try
                                        {
                                            CurObj = raltaLiaUnit.siGetObjectProp(CompObj, sProp);
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                    // The list is replaced only when the value is non-empty, the
                                    // property holds a TStrings, and its CommaText differs from
                                    // the value.
                                    if (Propty == TStringsType.stMultiLines && !string.IsNullOrEmpty(y) &&
                                        CurObj is TStrings && y != (CurObj as TStrings).CommaText)
                                    {
                                        // Sonderbehandlung für Multilines ohne TStrings-Property
                                        zz = new TStringList();
                                        try
                                        {
                                            List = CurObj as TStrings;
                                            zz.CommaText = y;
                                            // CncIndex is reused here to keep a list control's
                                            // ItemIndex, which is restored after the lines are
                                            // replaced.
                                            CncIndex = 0;
                                            if (CompObj is TCustomListControl)
                                                CncIndex = (CompObj as TCustomListControl).ItemIndex;
                                            WasWrapped = false;
                                            // Word wrap on a memo is turned off during the
                                            // replacement and switched back on afterwards only if
                                            // it was on before.
                                            if (CompObj is TMemo)
                                            {
                                                WasWrapped = (CompObj as TMemo).WordWrap;
                                                (CompObj as TMemo).WordWrap = false;
                                            }
                                            WasSorted = false;
                                            if (List is TStringList)
                                            {
                                                WasSorted = (List as TStringList).Sorted;
                                            }
                                            if (List is TStringList)
                                            {
                                                (List as TStringList).Sorted = false;
                                            }
                                            for (k = 0; k <= zz.Count - 1; k++)
                                            {
                                                y = zz.get_Strings(k);
                                                if (raltaLiaUnit.siInterceptStringChange != null)
                                                    raltaLiaUnit.siInterceptStringChange(CompObj, sProp, ref y);

                                                if (k <= List.Count - 1)
                                                    List.set_Strings(k, y);
                                                else
                                                    List.Add(y);
                                            }
                                            if (List.Count > zz.Count)
                                            {
                                                Surplus = List.Count - zz.Count;
                                                for (k = 1; k <= Surplus; k++)
                                                    List.Delete(List.Count - 1);
                                            }
                                            if (List is TStringList)
                                                (List as TStringList).Sorted = WasSorted;
                                            // The selection is restored by its old index. If the
                                            // list is now shorter, that index may point at a
                                            // different line.
                                            if (CompObj is TCustomListControl)
                                                (CompObj as TCustomListControl).ItemIndex = CncIndex;
                                            if (CompObj is TMemo && WasWrapped)
                                                (CompObj as TMemo).WordWrap = true;
                                        }
                                        finally
                                        {
                                            zz.Free();
                                        }
                                    }
                                    // Plain string writes apply to the first three enum values and
                                    // to stOtherStrings. Multi-line entries already handled above
                                    // can still reach this step if their ordinal falls in that
                                    // range.
                                    if ((byte)Propty < 3 || Propty == TStringsType.stOtherStrings)
                                    {
                                        try
                                        {
                                            // For other-string entries with a sub-path, the string
                                            // property DomP of the object held by property x is
                                            // written, and the entry ends there.
                                            if (Propty == TStringsType.stOtherStrings && !string.IsNullOrEmpty(DomP))
                                            {
                                                CurObj = raltaLiaUnit.siGetObjectProp(CompObj, sProp);
                                                if (CurObj == null)
                                                    continue;
                                                CValue = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(TObjectHelper.ClassType(CurObj)), DomP);
                                                // The value is written only when it is non-empty and
                                                // differs from the current value of the
                                                // sub-property.
                                                if (!(string.IsNullOrEmpty(y) || y == Self.siGetStrprop(CurObj, CValue)))
                                                    Self.siSetStrProp(raltaLiaUnit.siGetObjectProp(CompObj, sProp), CValue, y);
                                                continue;
                                            }
                                            if (!string.IsNullOrEmpty(y))
                                            {
                                                // The property kind is tested against the tkStrings
                                                // set, stored as a bit mask. The Kind < 32 check
                                                // keeps the shift within a 32-bit word.
                                                TTypeKind Kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(sProp));
                                                if ((int)Kind < 32 && ((uint)raltaLiaUnit.tkStrings & (1u << (int)Kind)) != 0 &&
                                                    y != Self.siGetStrprop(CompObj, sProp))
                                                {
                                                    // The first two enum values are written directly.
                                                    // The other types go through the path comparison
                                                    // below.
                                                    if ((byte)Propty < 2)
                                                        Self.siSetStrProp(CompObj, sProp, y);
                                                    else
                                                    {
                                                        // A value containing ".." or ".\" is expanded to a
                                                        // full path. If that full path equals the current
                                                        // value, the write is skipped, so a relative path
                                                        // does not replace the same absolute path.
                                                        if (DelphiSystem.Pos("..", y) > 0 || DelphiSystem.Pos(".\\", y) > 0)
                                                            if (SysUtils.ExpandFileName(y) == Self.siGetStrprop(CompObj, sProp))
                                                                continue;
                                                        Self.siSetStrProp(CompObj, sProp, y);
                                                    }
                                                }
                                            }
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                }
                                catch (EListError)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like a 1-based substring that clamps its arguments. A null string or a
        /// non-positive count gives "", an Index below 1 is treated as 1, and a count past the end
        /// is cut short. For example, DelphiCopy("abc", 2, 10) gives "bc". This lets the parser
        /// pass Pos results of 0 without raising.
        /// </summary>
        private static string DelphiCopy(string S, int Index, int Count)
        {
            if (S == null)
                return "";
            if (Index < 1)
                Index = 1;
            if (Count <= 0 || Index > S.Length)
                return "";
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Removes Count characters starting at 1-based Index, clamped to the end of the string. An
        /// out-of-range Index or a non-positive count leaves S unchanged. For example, deleting
        /// from position 2 with int.MaxValue turns "a.b" into "a".
        /// </summary>
        private static void DelphiDelete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0)
                return;
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            S = S.Remove(Index - 1, Count);
        }
    }
}
