/*
 * Converts a float to and from a 4-byte, most-significant-first form in which non-negative values
 * have the top bit set and negative values have every bit inverted. As a result, comparing two
 * encodings byte by byte as unsigned numbers orders finite values the same way as the floats.
 * FromSingle builds the form from BitConverter bytes and ToSingle undoes each step, so the two are
 * inverses. Both treat BitConverter index 3 as the most significant byte, which holds on
 * little-endian machines.
 */
using System;
using OraNetUni.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace OraNetUni
{
  internal partial class OCIBinaryFloat
  {
    [Borland.Delphi.TMethodAttribute(4u)]
    public static float ToSingle(OCIBinaryFloat.MetaClass Self, [System.Runtime.InteropServices.In] System.Byte[] Bytes
    )
    {
      float Result;
      System.Byte[] AData;
      AData = new System.Byte[4];
      // A set top bit marks a non-negative value: clearing it restores the sign bit, and the bytes
      // are reversed into BitConverter order. Bytes needs at least four entries; any extra ones
      // are ignored.
      if ((Bytes[0] & 128) != 0)
      {
        AData[3] = (byte)(Bytes[0] & 127);
        AData[2] = Bytes[1];
        AData[1] = Bytes[2];
        AData[0] = Bytes[3];
      }
      else
      {
        // A clear top bit marks a negative value, whose bytes were all inverted; inverting them
        // again restores the originals.
        AData[3] = (byte)~Bytes[0];
        AData[2] = (byte)~Bytes[1];
        AData[1] = (byte)~Bytes[2];
        AData[0] = (byte)~Bytes[3];
      }
      Result = System.BitConverter.ToSingle(AData, 0);
      return Result;
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static byte[] FromSingle(OCIBinaryFloat.MetaClass Self, float Value
    )
    {
      byte[] Result;
      Result = new System.Byte[4];
      byte[] Bytes;
      Bytes = System.BitConverter.GetBytes(Value);
      // Example: 1.0f has bytes 00 00 80 3F, so the top byte 3F gets its top bit set and the
      // result is BF 80 00 00.
      if ((Bytes[3] & 128) == 0)
      {
        Result[0] = (byte)(Bytes[3] | 128);
        Result[1] = Bytes[2];
        Result[2] = Bytes[1];
        Result[3] = Bytes[0];
      }
      else
      {
        // Example: -1.0f has bytes 00 00 80 BF, and inverting and reversing gives 40 7F FF FF,
        // which sorts below every non-negative encoding.
        Result[0] = (byte)~Bytes[3];
        Result[1] = (byte)~Bytes[2];
        Result[2] = (byte)~Bytes[1];
        Result[3] = (byte)~Bytes[0];
      }
      return Result;
    }

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    public TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String ClassName(OCIBinaryFloat.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(OCIBinaryFloat.MetaClass Self, [System.Runtime.InteropServices.In] System.String Name
    )
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static TMetaClass ClassParent(OCIBinaryFloat.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(OCIBinaryFloat.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(OCIBinaryFloat.MetaClass Self, TMetaClass AClass
    )
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OCIBinaryFloat.MetaClass Self, [System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String MethodName(OCIBinaryFloat.MetaClass Self, System.Reflection.MemberInfo ACode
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

    static OCIBinaryFloat()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
    }

    public OCIBinaryFloat()
    {
    }
  }
}
