using System;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace Devart.Sdac
{
	/// <summary>
	/// An unsigned big integer in unmanaged memory (BigIntegerPtr): its length in 32-bit units,
	/// then the units, least significant first (DataPtr).
	/// </summary>
	internal partial class BigIntegerWrapper
	{
		/// <summary>Units a number of up to 38 decimal digits needs, with room to spare.</summary>
		internal const int MaxUnits = 8;

		internal IntPtr BigIntegerPtr;
		private bool FAllocated;

		public BigIntegerWrapper(IntPtr BigIntegerPtr, bool Allocate)
		{
			if (Allocate)
			{
				this.BigIntegerPtr = Marshal.AllocHGlobal(4 + MaxUnits * 4);
				FAllocated = true;
				ClearData();
			}
			else
				this.BigIntegerPtr = BigIntegerPtr;
		}

		public void ClearData()
		{
			for (int i = 0; i <= MaxUnits; i++)
				Marshal.WriteInt32(BigIntegerPtr, i * 4, 0);
		}

		/// <summary>The units in use (the most significant one is not zero).</summary>
		public int DataLength
		{
			get { return Marshal.ReadInt32(BigIntegerPtr); }
		}

		public IntPtr DataPtr
		{
			get { return BigIntegerPtr + 4; }
		}

		public void Dispose()
		{
			if (FAllocated && BigIntegerPtr != IntPtr.Zero)
				Marshal.FreeHGlobal(BigIntegerPtr);
			BigIntegerPtr = IntPtr.Zero;
		}

		public void Free()
		{
			Dispose();
		}
	}

	internal partial class ObjectHolder
	{
		/// <summary>
		/// Sets the big integer at BigIntegerPtr to the digits of Bcd read as a whole number (the
		/// scale is left to the caller).
		/// </summary>
		internal static void CreatePBigIntegerBCD(ObjectHolderClassInfo Self, IntPtr BigIntegerPtr, TBcd Bcd)
		{
			uint[] Units = new uint[BigIntegerWrapper.MaxUnits];
			for (int i = 0; i < Bcd.Precision; i++)
			{
				int Digit = (Bcd.Fraction[i >> 1] >> ((i & 1) == 0 ? 4 : 0)) & 15;
				ulong Carry = (ulong)Digit;
				for (int u = 0; u < Units.Length; u++)
				{
					ulong V = (ulong)Units[u] * 10 + Carry;
					Units[u] = (uint)V;
					Carry = V >> 32;
				}
			}
			int Length = Units.Length;
			while (Length > 0 && Units[Length - 1] == 0)
				Length--;
			Marshal.WriteInt32(BigIntegerPtr, Length);
			for (int u = 0; u < Units.Length; u++)
				Marshal.WriteInt32(BigIntegerPtr, 4 + u * 4, (int)Units[u]);
		}
	}
}
