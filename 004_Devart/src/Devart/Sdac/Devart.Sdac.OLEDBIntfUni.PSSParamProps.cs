/*
 * Views an unmanaged block through a stored address. iOrdinal is a 32-bit value at offset 0,
 * cPropertySets a 32-bit value at offset 4, and rgPropertySets a pointer at offset 8. Every
 * property reads or writes the block directly, so copies of the struct share the same memory.
 * Implicit conversions turn an IntPtr into this view and back.
 */
namespace Devart.Sdac
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Borland.Vcl;
  using Borland.Delphi;
  using System.Runtime.InteropServices.ComTypes;

  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public struct PSSParamProps
  {

    /// <summary>
    /// Address of the block. It must point to at least 8 bytes plus one pointer before any property
    /// is used, since a default struct holds a zero address.
    /// </summary>
    internal IntPtr Ptr;

    internal uint GetiOrdinal()
    {
      uint Result = default(uint);
      // Reads a pointer-sized value and keeps its low 32 bits through the long-to-uint cast; on a
      // little-endian machine those are the bytes at offsets 0 to 3.
      Result = (uint)(long)Marshal.ReadIntPtr(Ptr, 0);
      return Result;
    }

    internal void SetiOrdinal(
      uint Value)
    {
      // The ordinal is written as 32 bits so cPropertySets at offset 4 is left untouched.
      Marshal.WriteInt32(Ptr, 0, (int)Value);
    }

    
    internal uint GetcPropertySets()
    {
      uint Result = default(uint);
      Result = (uint)Marshal.ReadInt32(Ptr, 4);
      return Result;
    }

    internal void SetcPropertySets(
      uint Value)
    {
      Marshal.WriteInt32(Ptr, 4, (int)Value);
    }

    
    internal IntPtr GetrgPropertySets()
    {
      IntPtr Result = default(IntPtr);
      Result = Marshal.ReadIntPtr(Ptr, 8);
      return Result;
    }

    internal void SetrgPropertySets(
      IntPtr Value)
    {
      Marshal.WriteIntPtr(Ptr, 8, Value);
    }

    [BrowsableAttribute(false)]
    
    public UInt32 iOrdinal
    {
      get
      {
        return GetiOrdinal();
      }
      set
      { SetiOrdinal(value); }
    }

    [BrowsableAttribute(false)]
    
    public UInt32 cPropertySets
    {
      get
      {
        return GetcPropertySets();
      }
      set
      { SetcPropertySets(value); }
    }

    [BrowsableAttribute(false)]
    
    public IntPtr rgPropertySets
    {
      get
      {
        return GetrgPropertySets();
      }
      set
      { SetrgPropertySets(value); }
    }

    public static implicit operator PSSParamProps(IntPtr AValue)
    {
      PSSParamProps Result = default(PSSParamProps);
      // Only the address is copied; no memory is allocated, freed or checked.
      Result.Ptr = AValue;
      return Result;
    }

    public static implicit operator IntPtr(PSSParamProps AValue)
    {
      return AValue.Ptr;
    }

    static PSSParamProps()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBIntfUni).TypeHandle);
    }

    
  } /* PSSParamProps */
}
