/*
 * Collects the string-list sub-properties found under each sibling component's "Properties" object
 * and records them as lines in FMultiLines. The loop walks the owner's components and skips
 * language components, dispatchers and anything listed in FDoNotList by name or by "!" plus class
 * name. Each line is keyed as component name, "Properties" and the sub-property name. An existing
 * line is rewritten only at design time, and only when its text differs. A new key either reuses
 * the text of a line found by FindStringByText or gets a fresh line.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using System.Reflection;
using Borland.Delphi;

namespace raltaLia
{
  [Borland.Delphi.TUnitNameAttribute("raltaLia")]
  public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent
  {
    private static void SyncComponentStrings(TsiCustomLang Self)
    {
      const int csDesigning = 16;
      // Only class-typed properties are listed, so sub-objects such as TStrings can be reached.
      Borland.Vcl.TTypeKinds ClassKinds = (Borland.Vcl.TTypeKinds)(1 << (int)Borland.Vcl.TTypeKind.tkClass);
      int i, j, stop, stop_1, stop_2;
      raltaLia.TsiPropInfoList List;
      int I, k;
      raltaLia.TsiPropInfoList PropInfoList;
      System.Reflection.MemberInfo PropInfo;
      System.MarshalByRefObject ResltObj;
      object Obj;
      string S, StrVal, Key, Delim;
      System.ComponentModel.Component Owner, Comp;
      Owner = Borland.Vcl.TComponentHelper.get_Owner(Self);
      // FLangDelim separates the key from the per-language values in every FMultiLines line.
      Delim = ((char)Self.FLangDelim).ToString();
      for (i = 0, stop = Borland.Vcl.TComponentHelper.get_ComponentCount(Owner) - 1; i <= stop; i++)
      {
        Comp = Borland.Vcl.TComponentHelper.get_Components(Owner, i);
        if (!(Comp is raltaLia.TsiCustomLang) 
          && !(Comp is raltaLia.TsiLangDispatcher)
          && Self.FDoNotList.IndexOf(Borland.Vcl.TComponentHelper.get_Name(Comp)) < 0
          && Self.FDoNotList.IndexOf("!" + Borland.Delphi.TObjectHelper.ClassName(Comp)) < 0)
        {
          List = new raltaLia.TsiPropInfoList(Comp, ClassKinds);
          try
          {
            PropInfo = List.Find("Properties");
            if (PropInfo == null)
              continue;
            // Excluding "Properties" itself skips the whole component.
            if (Self.FExProps.IndexOf("Properties") > -1)
              continue;
            ResltObj = raltaLia.Units.raltaLia.siGetObjectProp(Comp, PropInfo) as System.MarshalByRefObject;
            if (ResltObj == null)
              continue;
            PropInfoList = new raltaLia.TsiPropInfoList(ResltObj, ClassKinds);
            try
            {
              for (j = 0, stop_1 = PropInfoList.Count - 1; j <= stop_1; j++)
              {
                Obj = raltaLia.Units.raltaLia.siGetObjectProp(ResltObj, PropInfoList[j]);
                if (Obj is TStrings)
                {
                  // An excluded sub-property has its smart entry removed from FMultiLines instead
                  // of being stored.
                  if (Self.FExProps.IndexOf("Properties." + PropInfoList[j].Name) > -1)
                  {
                    Self.RemoveSmartExcl(Self.FMultiLines, Borland.Vcl.TComponentHelper.get_Name(Comp), "Properties." + PropInfoList[j].Name, TStringsType.stMultiLines);
                  } 
                  else if (Self.FSmartProps.IndexOf(Borland.Vcl.TComponentHelper.get_Name(Comp) + ".Properties." + PropInfoList[j].Name) < 0)
                  {
                    // CommaText is the form in which the list is compared and stored.
                    StrVal = (Obj as TStrings).CommaText;
                    I = -1;
                    Key = Borland.Vcl.TComponentHelper.get_Name(Comp) + "." + PropInfo.Name + "." + PropInfoList[j].Name;
                    for (k = 0, stop_2 = Self.FMultiLines.Count - 1; k <= stop_2; k++)
                      if (Borland.Delphi.Units.System.Pos(Key, Self.FMultiLines[k]) == 1)
                      {
                        I = k;
                        S = Self.GetTextFromByIndex(Self.FMultiLines, I, false);
                        // Leave the line as it is outside design time, when the stored text
                        // already matches, or when it is empty while the active language is not 1.
                        if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(Self) & csDesigning) == 0
                          || System.String.CompareOrdinal(S, StrVal) == 0
                          || System.String.IsNullOrEmpty(S) && Self.FActLang != 1)
                          break;
                        S = Key;
                        // Writes the current text into the active language's slot, then raises the
                        // change event.
                        Self.ReplaceStringValue(Self.FMultiLines, StrVal, S, Self.FActLang);
                        if (Self.FOnDFMDataChangedEvent != null)
                          Self.FOnDFMDataChangedEvent(Self);
                        break;
                      }
                    if (I <= -1)
                    {
                      S = FindStringByText(Self, StrVal);
                      if (!System.String.IsNullOrEmpty(S))
                      {
                        // Pos is 1-based, so Substring starts just past the first delimiter and
                        // drops the old key: "Old.Key|a|b" with Delim "|" gives Pos 8, which
                        // yields "New.Key|a|b".
                        S = Key + Delim + S.Substring(Borland.Delphi.Units.System.Pos(Delim, S));
                        Self.FMultiLines.Add(S);
                      } 
                      else if (!Self.FAutoSkipEmpties || !System.String.IsNullOrEmpty(StrVal))
                      {
                        // With FNumLang 2 and StrVal "x", the result is "x||" and then "Key|x||".
                        for (k = 1, stop_2 = Self.FNumLang; k <= stop_2; k++)
                          StrVal = StrVal + Delim;
                        StrVal = Key + Delim + StrVal;
                        Self.FMultiLines.Add(StrVal);
                      }
                    }
                  }
                }
              }
            }
            finally
            {
              // The finally blocks free both lists even when a continue leaves the iteration
              // early.
              PropInfoList.Free();
            }
          }
          finally
          {
            List.Free();
          }
        }
      }
    }
  }
}
