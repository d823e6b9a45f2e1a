/*
 * Supplies virtual defaults that do no real work. SetProp and GetProp each pass the property
 * number, as text, with a path and a number to a runtime helper, then return false. GetServerList
 * only empties the list it is given. Because these members are virtual, derived classes can
 * replace them. The other members forward to TObjectHelper; the static ones take a
 * ServerEnumeratorFactory as Self.
 */
namespace Devart.Dac
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TCRServerEnumerator
  {
    public TCRServerEnumerator()
    {
    }
    /// <summary>
    /// Value is ignored. Prop is used only as IntToStr text for the helper call, and the result is
    /// false whatever Prop is.
    /// </summary>
    public virtual bool SetProp(int Prop, [In] [Variant] object Value)
    {
      Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.IntToStr(Prop),
                                         "D:\\Projects\\Delphi\\Dac\\Common\\Source\\" +
                                         "DBAccess.pas", 15160);
      bool result = false;
      return result;
    }
    /// <summary>
    /// Value is never touched, so after a false result a caller reading it sees what it passed in.
    /// </summary>
    public virtual bool GetProp(int Prop, [Variant] ref object Value)
    {
      Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.IntToStr(Prop),
                                         "D:\\Projects\\Delphi\\Dac\\Common\\Source\\" +
                                         "DBAccess.pas", 15154);
      bool result = false;
      return result;
    }
    /// <summary>
    /// Clearing first means the caller's list keeps no earlier entries. This default then adds
    /// nothing, so List comes back empty.
    /// </summary>
    public virtual void GetServerList(TStrings List)
    {
      List.Clear();
    }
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
    /// Class function: the factory given as Self stands for the class and is cast to DelphiClassRef
    /// before TObjectHelper is asked for the name.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(ServerEnumeratorFactory Self)
    {
      string result = TObjectHelper.
        ClassName((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(ServerEnumeratorFactory Self, [In] string Name)
    {
      bool result = TObjectHelper.
        ClassNameIs((DelphiClassRef) Self, Name);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof(DelphiClassRef))]
    public static DelphiClassRef ClassParent(ServerEnumeratorFactory Self)
    {
      DelphiClassRef result = TObjectHelper.
        ClassParent((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(ServerEnumeratorFactory Self)
    {
      Type result = TObjectHelper.
        ClassInfo((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(ServerEnumeratorFactory Self, DelphiClassRef AClass)
    {
      bool result = TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(ServerEnumeratorFactory Self, [In] string AName)
    {
      MemberInfo result = TObjectHelper.
        MethodAddress((DelphiClassRef) Self, AName);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(ServerEnumeratorFactory Self, MemberInfo ACode)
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
