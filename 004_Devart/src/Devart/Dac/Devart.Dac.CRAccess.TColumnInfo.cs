/*
 * Holds public fields for one column entry and has no logic of its own. It adds Delphi-style
 * object helpers: Free, ClassType, FieldAddress and Dispatch pass the instance to TObjectHelper.
 * The static class functions take a ColumnInfoFactory as Self, cast it to DelphiClassRef and call
 * the matching TObjectHelper member. TColumnsInfo.Clear frees these entries before it empties its
 * list.
 */
namespace Devart.Dac
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TColumnInfo
  {
    public string Name;
    public string Table;
    public int TableIndex;
    public string Expr;
    public string Alias;
    public bool Used;
    public bool Described;
    public bool Required;
    /// <summary>
    /// TColumnsInfo.Clear calls this for every entry it holds, before the list itself is emptied.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(DelphiClassRef))]
    public DelphiClassRef ClassType()
    {
      DelphiClassRef result = TObjectHelper.ClassType(this);
      return result;
    }
    /// <summary>
    /// Marked mkClassFunction, so it acts as a Delphi class method. The factory passed as Self
    /// stands for the class, and the explicit cast turns it into the DelphiClassRef that
    /// TObjectHelper accepts.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(ColumnInfoFactory Self)
    {
      string result = TObjectHelper.
        ClassName((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(ColumnInfoFactory Self, [In] string Name)
    {
      bool result = TObjectHelper.
        ClassNameIs((DelphiClassRef) Self, Name);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof(DelphiClassRef))]
    public static DelphiClassRef ClassParent(ColumnInfoFactory Self)
    {
      DelphiClassRef result = TObjectHelper.
        ClassParent((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(ColumnInfoFactory Self)
    {
      Type result = TObjectHelper.
        ClassInfo((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(ColumnInfoFactory Self, DelphiClassRef AClass)
    {
      bool result = TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(ColumnInfoFactory Self, [In] string AName)
    {
      MemberInfo result = TObjectHelper.
        MethodAddress((DelphiClassRef) Self, AName);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(ColumnInfoFactory Self, MemberInfo ACode)
    {
      string result = TObjectHelper.
        MethodName((DelphiClassRef) Self, ACode);
      return result;
    }
    public object FieldAddress([In] string AName)
    {
      object result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
