/*
 * Registry of field types that decides which length and scale settings a field type mapping may
 * carry. The constructor fills an owned TList with 19 TFieldTypeInfo entries. Add and Delete
 * extend or trim the list, and Clear and Dispose free entries before dropping them. Validate finds
 * the type with FindTypeInfo and throws errors built from EInvalidFieldTypeMapping when the type
 * is ftUnknown, is not registered, or is given a length or scale it does not accept. Both lookups
 * scan linearly and return the first match.
 */
namespace Devart.Dac
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;

  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TFieldTypeInfos : IDisposable
  {
    /// <summary>
    /// Holds the TFieldTypeInfo objects this registry owns; Delete, Clear and Dispose free them.
    /// </summary>
    internal TList FTypeInfos;
    /// <summary>
    /// Set after the first Dispose, so a second call neither frees the entries twice nor frees
    /// FTypeInfos again.
    /// </summary>
    protected internal bool Disposed_;
    internal int GetCount()
    {
      int result = FTypeInfos.Count;
      return result;
    }
    /// <summary>
    /// The as cast returns null rather than throwing when a slot holds another kind of object;
    /// TList handles an out-of-range Index.
    /// </summary>
    internal TFieldTypeInfo GetTypeInfo(int Index)
    {
      TFieldTypeInfo result = FTypeInfos[Index] as TFieldTypeInfo;
      return result;
    }
    public TFieldTypeInfos()
    {
      FTypeInfos = new TList();
      Add(TFieldType.ftBoolean, "Boolean", false, false);
      Add(TFieldType.ftSmallint, "Smallint", false, false);
      Add(TFieldType.ftWord, "Word", false, false);
      Add(TFieldType.ftInteger, "Integer", false, false);
      Add(TFieldType.ftLargeint, "Largeint", false, false);
      Add(TFieldType.ftFloat, "Float", false, false);
      Add(TFieldType.ftCurrency, "Currency", false, false);
      // Only BCD and FMTBCD accept both a length and a scale. String, WideString, Bytes and
      // VarBytes accept a length only, and every other entry accepts neither.
      Add(TFieldType.ftBCD, "BCD", true, true);
      Add(TFieldType.ftFMTBcd, "FMTBCD", true, true);
      Add(TFieldType.ftDate, "Date", false, false);
      Add(TFieldType.ftTime, "Time", false, false);
      Add(TFieldType.ftDateTime, "DateTime", false, false);
      Add(TFieldType.ftTimeStamp, "TimeStamp", false, false);
      Add(TFieldType.ftString, "String", true, false);
      Add(TFieldType.ftWideString, "WideString", true, false);
      Add(TFieldType.ftMemo, "Memo", false, false);
      Add(TFieldType.ftBytes, "Bytes", true, false);
      Add(TFieldType.ftVarBytes, "VarBytes", true, false);
      Add(TFieldType.ftGuid, "Guid", false, false);
    }
    /// <summary>
    /// Clear runs before FTypeInfos.Free, so each entry is freed while the list still holds it.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Clear();
        FTypeInfos.Free();
        Disposed_ = true;
      }
    }
    [Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("TypeInfos")]
    public TFieldTypeInfo this[int Index]
    {
      get
      {
        TFieldTypeInfo result = GetTypeInfo(Index);
        return result;
      }
    }
    /// <summary>
    /// Appends without checking for an existing entry of the same type. Both FindTypeInfo overloads
    /// stop at the first match, so a later duplicate is never returned.
    /// </summary>
    public void Add(TFieldType FieldType, string Name, bool Length, bool Scale)
    {
      TFieldTypeInfo Item = new TFieldTypeInfo(FieldType, Name, Length, Scale);
      FTypeInfos.Add(Item);
    }
    /// <summary>
    /// The entry is freed before it is removed, because after Delete the same index refers to the
    /// next entry.
    /// </summary>
    public void Delete(int Index)
    {
      (FTypeInfos[Index] as TFieldTypeInfo).Free();
      FTypeInfos.Delete(Index);
    }
    public void Clear()
    {
      for (int I = 0, stop = FTypeInfos.Count - 1; I <= stop; I++)
      {
        (FTypeInfos[I] as TFieldTypeInfo).Free();
      }
      FTypeInfos.Clear();
    }
    /// <summary>
    /// For Length and Scale, -1 means not specified. Example: Validate(ftString, 20, -1) passes
    /// because String accepts a length. Validate(ftInteger, 4, -1) throws "Length cannot be
    /// specified for the Integer field type". A type the constructor does not register throws
    /// "Unsupported field type" followed by its numeric value.
    /// </summary>
    public void Validate(TFieldType FieldType, int Length, int Scale)
    {
      if (FieldType == TFieldType.ftUnknown)
        throw new EInvalidFieldTypeMapping("Field type is not defined");
      TFieldTypeInfo TypeInfo = FindTypeInfo(FieldType);
      if (TypeInfo != null)
      {
        // Any value other than -1, including 0, counts as a given length.
        if ((!TypeInfo.Length) && (Length != -1))
          throw EDataTypeMappingError.CreateFmt(EInvalidFieldTypeMapping.InvalidFieldTypeMappingFactory.Instance,
                                                "Length cannot be specified for the \"%s\" f" +
                                                "ield type", TypeInfo.Name);
        if ((!TypeInfo.Scale) && (Scale != -1))
          throw EDataTypeMappingError.CreateFmt(EInvalidFieldTypeMapping.InvalidFieldTypeMappingFactory.Instance,
                                                "Scale cannot be specified for the \"%s\" fi" +
                                                "eld type", TypeInfo.Name);
      }
      else
        throw EDataTypeMappingError.CreateFmt
          (EInvalidFieldTypeMapping.InvalidFieldTypeMappingFactory.Instance, "Unsupported field type: %s",
           Borland.Vcl.Units.SysUtils.IntToStr((int) FieldType));
    }
    /// <summary>
    /// Linear scan that returns null when no entry has FieldType; Validate turns that null into the
    /// Unsupported field type error.
    /// </summary>
    public TFieldTypeInfo FindTypeInfo(TFieldType FieldType)
    {
      TFieldTypeInfo result = null;
      for (int I = 0, stop = Count - 1; I <= stop; I++)
      {
        if (this[I].FieldType == FieldType)
        {
          result = this[I];
          break;
        }
      }
      return result;
    }
    /// <summary>
    /// The argument is trimmed and uppercased, and each stored name is uppercased, so ' fmtbcd '
    /// finds the FMTBCD entry. A match requires the comparison helper to return 0.
    /// </summary>
    public TFieldTypeInfo FindTypeInfo(string Name)
    {
      TFieldTypeInfo result = null;
      Name = Devart.Dac.Units.CRFunctions._UpperCase(Borland.Vcl.Units.SysUtils.Trim(Name));
      for (int I = 0, stop = Count - 1; I <= stop; I++)
      {
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Devart.Dac.Units.CRFunctions._UpperCase(this[I].Name), Name) == 0)
        {
          result = this[I];
          break;
        }
      }
      return result;
    }
    /// <summary>
    /// Reads FTypeInfos.Count on every call, so it reflects Add, Delete and Clear at once.
    /// </summary>
    [Browsable(false)]
    public int Count
    {
      get
      {
        int result = GetCount();
        return result;
      }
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
    [TMethod(MethodKind.mkClassFunction)]
    public static string ClassName(FieldTypeInfosFactory Self)
    {
      string result = TObjectHelper.
        ClassName((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool ClassNameIs(FieldTypeInfosFactory Self, [In] string Name)
    {
      bool result = TObjectHelper.
        ClassNameIs((DelphiClassRef) Self, Name);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    [return: TAliasType(typeof(DelphiClassRef))]
    public static DelphiClassRef ClassParent(FieldTypeInfosFactory Self)
    {
      DelphiClassRef result = TObjectHelper.
        ClassParent((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static Type ClassInfo(FieldTypeInfosFactory Self)
    {
      Type result = TObjectHelper.
        ClassInfo((DelphiClassRef) Self);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static bool InheritsFrom(FieldTypeInfosFactory Self, DelphiClassRef AClass)
    {
      bool result = TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(FieldTypeInfosFactory Self, [In] string AName)
    {
      MemberInfo result = TObjectHelper.
        MethodAddress((DelphiClassRef) Self, AName);
      return result;
    }
    [TMethod(MethodKind.mkClassFunction)]
    public static string MethodName(FieldTypeInfosFactory Self, MemberInfo ACode)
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
