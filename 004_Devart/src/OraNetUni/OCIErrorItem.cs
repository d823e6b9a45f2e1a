/*
 * Holds one error entry as five values: index, code, message, object name and object owner. The
 * constructor copies them into internal fields without any check, so null strings stay null. The
 * remaining members forward to TObjectHelper, passing either this instance or the Self metaclass
 * argument.
 */
using System;
using OraNetUni.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace OraNetUni
{
  internal partial class OCIErrorItem
  {
    internal int FIndex;
    internal int FCode;
    internal string FMessage;
    internal string FObjectName;
    internal string FObjectOwner;
    /// <summary>
    /// Arguments are stored exactly as passed; no range is enforced on Index or Code.
    /// </summary>
    public OCIErrorItem(int Index, int Code, string Message, string ObjectName, string ObjectOwner)
    {
      FIndex = Index;
      FCode = Code;
      FMessage = Message;
      FObjectName = ObjectName;
      FObjectOwner = ObjectOwner;
    }

    /// <summary>
    /// Free and ClassType act on this instance, while the static members below receive the
    /// metaclass as Self instead.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    public TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String ClassName(OCIErrorItem.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(OCIErrorItem.MetaClass Self, [System.Runtime.InteropServices.In] System.String Name
    )
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static TMetaClass ClassParent(OCIErrorItem.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(OCIErrorItem.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(OCIErrorItem.MetaClass Self, TMetaClass AClass
    )
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OCIErrorItem.MetaClass Self, [System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String MethodName(OCIErrorItem.MetaClass Self, System.Reflection.MemberInfo ACode
    )
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref System.Object Message
    )
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// RunClassConstructor runs the OraNetUni unit type's static initializer if it has not run yet,
    /// so that unit-level setup comes before any use of this class.
    /// </summary>
    static OCIErrorItem()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
    }
  }
}
