/*
 * Static helpers for 32-bit words and raw memory: rotation and byte swaps, XOR of a word buffer
 * with a block down to a trailing partial word, a seeded byte scrambler that returns its state for
 * chaining, a word-wise compare, and wrappers for array clearing, reversing and pointer copying.
 */
namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The CRDECUtil unit implements helper routines used by CRHashAlgorithm and CRSymmetricAlgorithm.
    /// </summary>
    public unsafe sealed class CRDECUtil {
        [DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
        internal static extern void CopyMemory(nint Dest, nint Source, uint Count);
        static CRDECUtil() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitDecUtil();
        }

        public static uint RotateLeft(uint Value, int Shift) {
            // C# masks a uint shift count to five bits, so with Shift 0 the right shift by 32 acts
            // as a shift by 0 and Value comes back unchanged. RotateLeft(0x80000001, 1) gives
            // 0x00000003.
            uint result = (Value << Shift) | (Value >> (32 - Shift));
            return result;
        }

        public static uint SwapInteger(uint Value) {
            // Each mask picks out one byte and moves it to the mirrored position, so 0x11223344
            // becomes 0x44332211.
            uint result = (Value & 255) << 24 | (Value & 65280) << 8 | (Value & 16711680) >> 8 | (Value & 4278190080) >> 24;
            return result;
        }

        public static void SwapIntegerBuffer([In] uint[] Source, [In] uint[] Dest, int Count) {
            int i;
            // Each element is read before its slot is written, so Source and Dest may be the same
            // array. A Count of zero or less does nothing.
            for (i = 0; i <= (Count - 1); i ++) {
                Dest[i] = SwapInteger(Source[i]);
            }
        }

        public static void XORBuffers([In] uint[] Data, int Offset, [In] uint[] XORBlock, int ByteSize) {
            if (Data != null) {
                int i;
                uint remainder;
                // Offset counts words while ByteSize counts bytes. ByteSize 6 gives one whole word
                // XORed and 2 leftover bytes.
                int longCount = (int)((uint)ByteSize >> 2);
                int remBytes = (ByteSize & 3);
                for (i = 0; i <= (longCount - 1); i ++) {
                    Data[Offset + i] ^= XORBlock[i];
                }
                if (remBytes > 0) {
                    // Only the leftover bytes are written back, lowest byte of the XORed word
                    // first, and the rest of that word keeps its old bytes. With Offset 0 and
                    // ByteSize 6, bytes 4 and 5 are set.
                    remainder = Data[Offset + longCount] ^ XORBlock[longCount];
                    for (i = remBytes; i >= 1; i --) {
                        global::System.Buffer.SetByte(Data, (Offset << 2) + ByteSize - i, (byte)remainder);
                        remainder >>= 8;
                    }
                }
            }
        }

        public static int RndXORBuffer(int Seed, [In] byte[] Buf, int Size) {
            int result = Seed;
            if (Buf != null) {
                int i;
                for (i = 0; i <= (Size - 1); i ++) {
                    unchecked {
                        // The state takes in the original byte, is multiplied with wraparound and
                        // incremented, and its top eight bits then replace that byte. From Seed 0
                        // and a zero byte the state becomes 1 and the byte stays 0. The final
                        // state is returned so that a later call can continue the sequence.
                        result = (result ^ Buf[i]) * 134775813;
                        result ++;
                    }
                    Buf[i] = (byte)((uint)result >> 24);
                }
            }
            return result;
        }

        public static int RndXORBufferL(int Seed, [In] uint[] Buf, int Size) {
            int result = Seed;
            if (Buf != null) {
                int i;
                for (i = 0; i <= (Size - 1); i ++) {
                    unchecked {
                        // Same steps as RndXORBuffer, but Size counts bytes inside the word array,
                        // so it may reach four times Buf.Length.
                        result = (result ^ global::System.Buffer.GetByte(Buf, i)) * 134775813;
                        result ++;
                    }
                    global::System.Buffer.SetByte(Buf, i, (byte)((uint)result >> 24));
                }
            }
            return result;
        }

        public static int MemCompare([In] uint[] P1, [In] uint[] P2, int Size) {
            int result = 0;
            int i;
            // Only Size / 4 whole words are compared, so trailing bytes are ignored and a Size
            // below 4 returns 0. The difference is taken as uint and cast to int: a P1 word of 1
            // against a P2 word of 3 returns 2.
            for (i = 0; i <= ((Size / 4) - 1); i ++) {
                if (P1[i] != P2[i]) {
                    result = (int)(P2[i] - P1[i]);
                    break;
                }
            }
            return result;
        }

        public static void ArrayClear(ref byte[] Arr, [In] int Index, [In] int Length) {
            // A zero or negative Length leaves the array untouched and never reaches Array.Clear.
            if (Length > 0) {
                global::System.Array.Clear(Arr, Index, Length);
            }
        }

        public static void ArrayReverse(ref byte[] Arr, [In] int Offset, [In] int Length) {
            global::System.Array.Reverse(Arr, Offset, Length);
        }

        /// <summary>
        /// Parameters are source then destination; overlapping ranges are copied as CopyMemory
        /// does, without kernel32 (not there under Mono on Linux).
        /// </summary>
        public static void CopyBuffer(nint Source, nint Dest, int Count) {
            // Count is also passed as the destination size, so MemoryCopy cannot check the
            // destination, and the caller must make sure Dest holds at least Count bytes.
            global::System.Buffer.MemoryCopy((void*)Source, (void*)Dest, Count, Count);
        }

        public unsafe static void InitDecUtil() {
        }

        #region Private types
        class ProtectionTypes {
            private TPAction TPAction;
            private TPActions TPActions;
            private TProtection TProtection;
        }
        #endregion
    }
}
