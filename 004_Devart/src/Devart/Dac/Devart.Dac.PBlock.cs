/*
 * Wraps a raw unmanaged pointer to a block whose first pointer-sized slot holds the next block's
 * address, so blocks chain as a singly linked list.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using i8 = System.Int64;
using u32 = System.UInt32;
using u16 = System.UInt16;
using u8 = System.Byte;
using i16 = System.Int16;
using BIG_UINT = System.UInt64;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.Dac
{
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct PBlock
{
	internal IntPtr Ptr;
	internal PBlock GetNext()
{
	// The link is read from offset 0, so Ptr must address readable memory at least one pointer
	// wide.
	PBlock result = Marshal.ReadIntPtr(Ptr,0);
	return result;
}
	internal void SetNext(PBlock Value)
{
	Marshal.WriteIntPtr(Ptr,0,(IntPtr)Value);
}
	[System.ComponentModel.Browsable(false)]
	public PBlock Next
	{
		get
		{
			PBlock result = GetNext();
			return result;
		}
		set
		{
			SetNext(value);
		}
	}
	/// <summary>
	/// These two implicit conversions let GetNext and SetNext pass IntPtr and PBlock
	/// interchangeably.
	/// </summary>
	public static implicit operator PBlock(IntPtr AValue)
	{
		PBlock result;
		result.Ptr = AValue;
		return result;
	}
	public static implicit operator IntPtr(PBlock AValue)
	{
		IntPtr result = AValue.Ptr;
		return result;
	}
	static PBlock()
	{
		// Runs MemData's static initialization before any PBlock member is used.
		RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
	}
}
}
