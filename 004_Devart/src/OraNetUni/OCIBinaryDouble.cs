namespace OraNetUni
{
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

internal partial class OCIBinaryDouble
{
  [TMethod(0x00000004)]
  public static double ToDouble(OCIBinaryDouble.bcx Self,  [In] byte[] Bytes)
  {
    // Bytes needs at least eight elements, and only the first eight are read; Self is not read.
    double Result;
    byte[] RevB = new byte[8];
    // A set high bit in the first byte marks an encoded nonnegative value: clearing it and
    // reversing the bytes gives little-endian order, otherwise every byte is also inverted.
    // Example: BF F0 00 00 00 00 00 00 decodes to 1.0, and 40 0F FF FF FF FF FF FF to -1.0.
    if ((Bytes[0] & 0x80) != 0)
    {
      RevB[7] = (byte)(Bytes[0] & 0x7f);
      RevB[6] = Bytes[1];
      RevB[5] = Bytes[2];
      RevB[4] = Bytes[3];
      RevB[3] = Bytes[4];
      RevB[2] = Bytes[5];
      RevB[1] = Bytes[6];
      RevB[0] = Bytes[7];
    }
    else
    {
      RevB[7] = (byte)~Bytes[0];
      RevB[6] = (byte)~Bytes[1];
      RevB[5] = (byte)~Bytes[2];
      RevB[4] = (byte)~Bytes[3];
      RevB[3] = (byte)~Bytes[4];
      RevB[2] = (byte)~Bytes[5];
      RevB[1] = (byte)~Bytes[6];
      RevB[0] = (byte)~Bytes[7];
    }
    // BitConverter reads RevB in the machine's byte order, which this index layout assumes to be
    // little-endian.
    Result = BitConverter.ToDouble(RevB, 0);
    return Result;
  }

  [TMethod(0x00000004)]
  public static byte[] FromDouble(OCIBinaryDouble.bcx Self,  double Value)
  {
    byte[] Result = new byte[8];
    byte[] Tmp;
    Tmp = BitConverter.GetBytes(Value);
    // Tmp[7] holds the sign bit on a little-endian machine. Example: 1.0 gives 00 00 00 00 00 00
    // F0 3F with the sign clear, so the result is BF F0 00 00 00 00 00 00; -1.0 has the sign set
    // and becomes 40 0F FF FF FF FF FF FF. +0.0 encodes as 80 followed by zeros, and -0.0 as 7F
    // followed by FF bytes.
    if ((Tmp[7] & 0x80) == 0)
    {
      Result[0] = (byte)(Tmp[7] | 0x80);
      Result[1] = Tmp[6];
      Result[2] = Tmp[5];
      Result[3] = Tmp[4];
      Result[4] = Tmp[3];
      Result[5] = Tmp[2];
      Result[6] = Tmp[1];
      Result[7] = Tmp[0];
    }
    else
    {
      Result[0] = (byte)~Tmp[7];
      Result[1] = (byte)~Tmp[6];
      Result[2] = (byte)~Tmp[5];
      Result[3] = (byte)~Tmp[4];
      Result[4] = (byte)~Tmp[3];
      Result[5] = (byte)~Tmp[2];
      Result[6] = (byte)~Tmp[1];
      Result[7] = (byte)~Tmp[0];
    }
    return Result;
  }

  public void Free()
  {
    // Frees this instance through TObjectHelper.
    TObjectHelper.Free(this);
  }

  // function ClassType: TClass;
  [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
  public __na21253d601aa31a4612b438b ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  // class function ClassName: string;
  [TMethod(0x00000004)]
  public static string ClassName(OCIBinaryDouble.bcx Self)
  {
    // This and each static method below cast Self to __na21253d601aa31a4612b438b and forward to
    // the TObjectHelper method of the same name.
    return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
  }

  // class function ClassNameIs(const Name: string): Boolean;
  [TMethod(0x00000004)]
  public static bool ClassNameIs(OCIBinaryDouble.bcx Self,  [In] string Name)
  {
    return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
  }

  // class function ClassParent: TClass;
  [TMethod(0x00000004)]
  [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
  public static __na21253d601aa31a4612b438b ClassParent(OCIBinaryDouble.bcx Self)
  {
    return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
  }

  // class function ClassInfo: Pointer;
  [TMethod(0x00000004)]
  public static System.Type ClassInfo(OCIBinaryDouble.bcx Self)
  {
    return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
  }

  // class function InheritsFrom(AClass: TClass): Boolean;
  [TMethod(0x00000004)]
  public static bool InheritsFrom(OCIBinaryDouble.bcx Self,  __na21253d601aa31a4612b438b AClass)
  {
    return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
  }

  // class function MethodAddress(const AName: string): Pointer;
  [TMethod(0x00000004)]
  public static System.Reflection.MemberInfo MethodAddress(OCIBinaryDouble.bcx Self,  [In] string AName)
  {
    return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
  }

  // class function MethodName(Address: Pointer): string;
  [TMethod(0x00000004)]
  public static string MethodName(OCIBinaryDouble.bcx Self,  System.Reflection.MemberInfo ACode)
  {
    return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
  }

  // function FieldAddress(const AName: string): Pointer;
  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  // procedure Dispatch(var Message);
  public void Dispatch(
    ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }

  static OCIBinaryDouble()
  {
    // Runs the OraNetUni unit type's class constructor before this type is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
  }
}
}
