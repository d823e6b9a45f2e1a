/*
 * Checks and maintains the stored translation string lists, whose entries start with a component
 * name and a property path. RemoveInvalidStrings drops entries whose component or property can no
 * longer be resolved on the owner, using GetTypeKinds to decide which property kinds count as
 * valid. RenameInStrings rewrites entries after a component is renamed, and FindStringByText
 * searches FTmpStrings for an entry by its text.
 */
namespace raltaLia {
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using raltaLia.Units;

[TUnitName("raltaLia")]
public partial class TsiCustomLang : Component, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent {
    /// <summary>
    /// Maps a strings category to the property kinds that may hold it: fonts and multi-line entries
    /// need a class-typed property, while every other category accepts the tkStrings set.
    /// </summary>
    private static TTypeKinds GetTypeKinds([In] TStringsType StringsType) {
      TTypeKinds result = (TTypeKinds)raltaLia.tkStrings;

      if (StringsType == TStringsType.stFonts || StringsType == TStringsType.stMultiLines)
        result = (TTypeKinds)(1 << (int)TTypeKind.tkClass);

      return result;
    }

    /// <summary>
    /// Walks AStrings in place and deletes each entry that cannot be matched to a live component
    /// and a property of a suitable kind.
    /// </summary>
    private static void RemoveInvalidStrings([In] TsiCustomLang Self, TStrings AStrings, TStringsType Propty) {
      int index = 0;
      Component TObj;
      MemberInfo pi;
      TsiPropInfoList propList;
      int dotPos, delimPos;

      TsiPropInfoList subPropList;
      string subPropName;
      string componentName;
      string propName;
      bool valid;

      // After every deletion the index is stepped back, so the later index++ stays on the entry
      // that has moved into the freed slot.
      while (index <= AStrings.Count - 1) {
        if (Propty == TStringsType.stMultiLines || Propty == TStringsType.stOtherStrings) {
          // Multi-line and other entries give the component name before the first dot and the
          // property name between that dot and the language delimiter.
          componentName = System.Copy(AStrings[index], 1, (System.Pos(".", AStrings[index]) - 1));
          dotPos = System.Pos(".", AStrings[index]);
          delimPos = System.Pos(((char)Self.FLangDelim).ToString(), AStrings[index]);
          propName = System.Copy(AStrings[index], (dotPos + 1), ((delimPos - dotPos) - 1));
        } else {
          if (System.Pos(((char)Self.FLangDelim).ToString(), AStrings[index]) > 0)
            componentName = System.Copy(AStrings[index], 1, (System.Pos(((char)Self.FLangDelim).ToString(), AStrings[index]) - 1));
          else
            componentName = System.Copy(AStrings[index], 1, Int32.MaxValue);

          propName = raltaLia.PropNames[(byte)Propty];
          // Collection entries such as "ListView1.Columns[0]" give the component "ListView1" and
          // the property "Columns", taken before the bracket.
          if (Propty == TStringsType.stCollections) {
            componentName = System.Copy(AStrings[index], 1, (System.Pos(".", AStrings[index]) - 1));
            propName = System.Copy(AStrings[index], (System.Pos(".", AStrings[index]) + 1), Int32.MaxValue);
            propName = System.Copy(propName, 1, (System.Pos("[", propName) - 1));
          }
        }

        if (string.IsNullOrEmpty(componentName)) {
          AStrings.Delete(index);
          index--;
        } else {
          // The owner itself can be named either by its component name or by its class type name.
          if ((string.CompareOrdinal(componentName, TComponentHelper.get_Name(TComponentHelper.get_Owner(Self))) == 0) || (string.CompareOrdinal(componentName, TComponentHelper.get_Owner(Self).GetType().Name) == 0))
            TObj = TComponentHelper.get_Owner(Self);
          else
            TObj = TComponentHelper.FindComponent(TComponentHelper.get_Owner(Self), componentName);

          // Nothing is stepped back on this path, so continue leaves index on the entry that moved
          // up.
          if (TObj == null) {
            AStrings.Delete(index);
            continue;
          }

          propList = new TsiPropInfoList(TObj, (TTypeKinds)261886);
          try {
            // For a dotted path such as "Font.Name", "Font" is read as an object on the component
            // and "Name" is then looked up on that object.
            if (System.Pos(".", propName) > 0) {
              subPropName = propName;

              System.Delete(ref subPropName, 1, System.Pos(".", subPropName));

              System.Delete(ref propName, System.Pos(".", propName), Int32.MaxValue);

              subPropList = new TsiPropInfoList(raltaLia.siGetObjectProp(TObj, propList.Find(propName)), (TTypeKinds)261886);
              try {
                pi = subPropList.Find(subPropName);

                valid = false;
                if (pi != null) {
                  TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(pi));
                  // Kinds of 32 or more cannot be tested against the bit set and are rejected.
                  // Collection entries pass whenever the property exists.
                  valid = ((int)kind < 32 && ((int)GetTypeKinds(Propty) & (1 << (int)kind)) != 0) || Propty == TStringsType.stCollections;
                }

                if (!valid) {
                  AStrings.Delete(index);
                  index--;
                }
              } finally {
                subPropList.Free();
              }
            } else {
              pi = propList.Find(propName);

              valid = false;
              if (pi != null) {
                TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(pi));
                valid = ((int)kind < 32 && ((int)GetTypeKinds(Propty) & (1 << (int)kind)) != 0) || Propty == TStringsType.stCollections;
              }

              if (!valid) {
                AStrings.Delete(index);
                index--;
              }
            }
          } finally {
            propList.Free();
          }
        }

        index++;
      }
    }

    private static void RenameInStrings([In] TsiCustomLang Self, [In()] ref StringRenameState state) {
      if (state.AStrings != null) {
        int LIndex, LCount, startIndex;
        string oldText, newText;
        oldText = state.OldName;
        newText = state.NewName;
        // When the renamed component is the owner, its entries carry the class name, so both names
        // get the "T" prefix.
        if (string.CompareOrdinal(state.OldName, TComponentHelper.get_Name(TComponentHelper.get_Owner(Self))) == 0) {
          oldText = "T" + oldText;
          newText = "T" + newText;
        }

        startIndex = 0;
        LCount = state.AStrings.Count - 1;
        LIndex = startIndex;
        if (LCount >= LIndex) {
          LCount = LCount + 1;

          do {
            // Only entries whose first word, split on the dot and the delimiter, exactly equals
            // the old name are rewritten.
            if (string.CompareOrdinal(raltaLia.ExtractWord(1, state.AStrings[LIndex], ("." + ((char)Self.FLangDelim).ToString())), oldText) == 0)
              state.AStrings[LIndex] = raltaLia.ReplaceStr(state.AStrings[LIndex], oldText, newText, false);
            LIndex = LIndex + 1;
          } while (LIndex != LCount);
        }
      }
    }

    /// <summary>
    /// Returns the first FTmpStrings entry whose text part equals NewValue exactly, or an empty
    /// string if none matches.
    /// </summary>
    private static string FindStringByText([In] TsiCustomLang Self, string NewValue) {
      int LIndex, LCount;
      string result = "";
      int i = 0;

      LCount = Self.FTmpStrings.Count - 1;
      LIndex = i;
      if (LCount >= LIndex) {
        LCount = LCount + 1;

        do {
          if (string.CompareOrdinal(Self.GetTextFromByIndex(Self.FTmpStrings, LIndex, true), NewValue) == 0) {
            result = Self.FTmpStrings[LIndex];
            break;
          }

          LIndex = LIndex + 1;
        } while (LIndex != LCount);
      }

      return result;
    }
}
}
