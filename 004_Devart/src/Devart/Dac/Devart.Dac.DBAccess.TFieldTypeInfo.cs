/*
 * Describes one field type as TFieldTypeInfos registers it: the TFieldType value, a name, and
 * whether a length and a scale may be given for it. The constructor sets all four values once, and
 * only read-only properties expose them, so an entry cannot change after it is created.
 * TFieldTypeInfos.Validate reads Length and Scale to decide whether a value other than -1 is
 * allowed, and uses Name in its messages. The remaining members forward to TObjectHelper.
 */
namespace Devart.Dac
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TFieldTypeInfo
  {
    internal TFieldType FFieldType;
    internal string FName;
    /// <summary>
    /// FLength and FScale are permissions, not sizes. True means a length or scale may be specified
    /// for this type, as with BCD, which is registered with both true.
    /// </summary>
    internal bool FLength;
    internal bool FScale;
    /// <summary>
    /// Stores the arguments unchanged; nothing checks that Name is unique or that FieldType is not
    /// ftUnknown.
    /// </summary>
    public TFieldTypeInfo(TFieldType FieldType, string Name, bool Length, bool Scale)
    {
      FFieldType = FieldType;
      FName = Name;
      FLength = Length;
      FScale = Scale;
    }
    [Browsable(false)]
    public TFieldType FieldType
    {
      get
      {
        TFieldType result = FFieldType;
        return result;
      }
    }
    [Browsable(false)]
    public string Name
    {
      get
      {
        string result = FName;
        return result;
      }
    }
    [Browsable(false)]
    public bool Length
    {
      get
      {
        bool result = FLength;
        return result;
      }
    }
    [Browsable(false)]
    public bool Scale
    {
      get
      {
        bool result = FScale;
        return result;
      }
    }
    /// <summary>
    /// TFieldTypeInfos.Delete and Clear call this for the entry they drop.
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
    /// The factory passed as Self acts as the class and is cast to DelphiClassRef for
    /// TObjectHelper.
    /// </summary>
    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(FieldTypeInfoFactory Self)
    {
      string result = TObjectHelper.
        ClassName((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(FieldTypeInfoFactory Self, [In] string Name)
    {
      bool result = TObjectHelper.
        ClassNameIs((DelphiClassRef) Self, Name);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof(DelphiClassRef))]
    public static DelphiClassRef ClassParent(FieldTypeInfoFactory Self)
    {
      DelphiClassRef result = TObjectHelper.
        ClassParent((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(FieldTypeInfoFactory Self)
    {
      Type result = TObjectHelper.
        ClassInfo((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(FieldTypeInfoFactory Self, DelphiClassRef AClass)
    {
      bool result = TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(FieldTypeInfoFactory Self, [In] string AName)
    {
      MemberInfo result = TObjectHelper.
        MethodAddress((DelphiClassRef) Self, AName);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(FieldTypeInfoFactory Self, MemberInfo ACode)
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
