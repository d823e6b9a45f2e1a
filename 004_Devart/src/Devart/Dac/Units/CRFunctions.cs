/*
 * Static helpers for a data-access layer. They read digit counts from packed-decimal TBcd values
 * and parse GUIDs without throwing. They also search, quote and unquote strings, and do address
 * arithmetic and unsigned comparison on IntPtr, while case, comparison, formatting and UTF-8 work
 * is passed to the SysUtils, Variants and System routines. Every method is static and keeps no
 * state between calls. The BCD readers index the TBcd's digit bytes, where digit i sits in byte
 * i/2: the high nibble for an even i and the low nibble for an odd i.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.Dac.Units {
    public sealed class CRFunctions {
        /// <summary>
        /// RunClassConstructor makes each listed unit's static initialisation finish before any
        /// member of this class runs, and InitializeFunctions is called only after all of them.
        /// </summary>
        static CRFunctions() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            InitializeFunctions();
        }

        public static int GetBcdPrecision([global::System.Runtime.InteropServices.In] TBcd Bcd) {
            byte B;
            int I;
            int Result = 0;
            I = Bcd.Precision - 1;
            if (Result < I) {
                do {
                    // Result is even here, so this byte holds digits Result and Result+1. A zero
                    // byte skips both digits, and a nonzero byte stops on whichever nibble is set
                    // first.
                    B = Bcd[Result / 2];
                    if (B != 0) {
                        if ((B >> 4) != 0) {
                            break;
                        }
                        Result++;
                        break;
                    }
                    Result += 2;
                } while (Result < I);
            }
            // With an odd Precision the last digit sits alone in the high nibble of the final
            // byte. It is checked on its own so that the pairwise trailing scan below starts with
            // an odd I.
            if ((uint)(Bcd.Precision & 1) > 0u) {
                B = Bcd[I / 2];
                if ((B >> 4) != 0) {
                    return I - Result + 1;
                }
                I--;
            }
            if (Result < I) {
                do {
                    B = Bcd[I / 2];
                    if (B != 0) {
                        if ((B & 15) != 0) {
                            break;
                        }
                        I--;
                        break;
                    }
                    I -= 2;
                } while (Result < I);
            }
            Result = I - Result + 1;
            return Result;
        }
        
        /// <summary>
        /// Returns how many fractional digits remain once trailing zeros are dropped. F is
        /// Precision minus the places kept in the low seven bits of SignSpecialPlaces, so digit F
        /// is the first fractional one. Example: Precision 4, 2 places, digits 1,2,5,0 (bytes
        /// 0x12,0x50) give F 2 and I 3; the byte 0x50 has a zero low nibble, so the result is I-F =
        /// 1.
        /// </summary>
        public static int GetBcdScale([global::System.Runtime.InteropServices.In] TBcd Bcd) {
            int I;
            byte B;
            int F;
            int Result = 0;
            F = Bcd.Precision - (Bcd.SignSpecialPlaces & 127);
            I = Bcd.Precision - 1;
            // With an odd Precision, a nonzero lone last digit means there are no trailing zeros,
            // so the scale counts every digit from F to I.
            if ((Bcd.Precision & 1) == 1) {
                B = Bcd[I / 2];
                if ((B >> 4) != 0) {
                    return I - F + 1;
                }
                I--;
            }
            if (F < I) {
                do {
                    B = Bcd[I / 2];
                    if (B != 0) {
                        if ((B & 15) != 0) {
                            return I - F + 1;
                        }
                        return I - F;
                    }
                    I -= 2;
                } while (F < I);
            }
            // Reached when the loop found only zero bytes above F or never ran; Result stays 0
            // unless this branch sets it to 1.
            if (I % 2 == 0) {
                B = Bcd[I / 2];
                if ((B >> 4) != 0) {
                    Result = 1;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns true when every digit from index F (Precision minus places) onward is zero, so
        /// the value has no nonzero fraction. It tests the first fractional nibble, then whole
        /// bytes, then a lone last high nibble. Example: Precision 5 with 2 places gives F 3, which
        /// is odd, so the low nibble of byte 1 is tested, no whole bytes remain, and then the high
        /// nibble of byte 2 is tested.
        /// </summary>
        public static bool IsBcdInt([global::System.Runtime.InteropServices.In] TBcd Bcd) {
            int I;
            byte B;
            bool Result = true;
            I = Bcd.Precision - (Bcd.SignSpecialPlaces & 127);
            // An odd F puts the first fractional digit in a low nibble; the high nibble of that
            // byte is an integer digit and is left out of the test.
            if (I % 2 == 1) {
                I /= 2;
                B = Bcd[I];
                Result = (B & 15) == 0;
                I++;
            }
            else {
                I /= 2;
            }
            // E is the count of bytes holding two digits. With an odd Precision, byte E holds only
            // the last digit in its high nibble, and that digit is checked after the loop.
            int E = Bcd.Precision >> 1;
            while (Result && I < E) {
                B = Bcd[I];
                if (B != 0) {
                    Result = false;
                }
                I++;
            }
            if (Result && (uint)(Bcd.Precision & 1) > 0u) {
                B = Bcd[I];
                if ((B >> 4) != 0) {
                    Result = false;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Wraps StringToGUID so that a parse failure of any exception type returns false instead
        /// of propagating. Value is set to Guid.Empty first, and the failing call never assigns it,
        /// so a false result always comes with Guid.Empty.
        /// </summary>
        public static bool TryStrToGUID([global::System.Runtime.InteropServices.In] string S, out global::System.Guid Value) {
            bool Result = true;
            Value = global::System.Guid.Empty;
            try {
                Value = SysUtils.StringToGUID(S);
            }
            catch (global::System.Exception __unhandled__exception) {
                // A thrown object that is not an Exception arrives wrapped in
                // RuntimeWrappedException, so the inner object is taken and LastError gets what
                // was actually thrown.
                object E = __unhandled__exception is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)__unhandled__exception).WrappedException : __unhandled__exception ;
                Borland.Delphi.Units.System.LastError = E;
                Result = false;
                // LastError is cleared again before returning, so the swallowed exception does not
                // stay in it.
                Borland.Delphi.Units.System.LastError = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the 1-based position of the first occurrence of SubStr in S, searching from the
        /// 1-based Offset, or 0 when there is none. Offset 1 goes to Pos; other offsets use a plain
        /// scan up to LastPos, the last start where SubStr still fits. Example: SubStr "lo" in S
        /// "hello" from Offset 2 gives LastPos 4; position 3 matches only the 'l' and position 4
        /// matches both characters, so the result is 4.
        /// </summary>
        public static int _PosEx([global::System.Runtime.InteropServices.In] AnsiString SubStr, [global::System.Runtime.InteropServices.In] AnsiString S, [global::System.Runtime.InteropServices.DefaultParameterValue(1u)] [global::System.Runtime.InteropServices.Optional] uint Offset) {
            int I, Len, LastPos;
            int Result;
            if (Offset == 1u) {
                Result = Borland.Delphi.Units.System.Pos(SubStr, S);
                return Result;
            }
            Len = SubStr.Data != null ? SubStr.Data.Length : 0;
            // A null Data counts as length 0. When SubStr is longer than the text left from
            // Offset, LastPos falls below Offset, the loop is skipped and the result is 0.
            LastPos = (S.Data != null ? S.Data.Length : 0) - Len + 1;
            if ((int)Offset <= LastPos) {
                do {
                    if (S.Data[(int)Offset - 1] == SubStr.Data[0]) {
                        I = 1;
                        while (I < Len && S.Data[(int)Offset + I - 1] == SubStr.Data[I + 1 - 1]) {
                            I++;
                        }
                        if (I == Len) {
                            Result = (int)Offset;
                            return Result;
                        }
                    }
                    Offset++;
                } while ((int)Offset <= LastPos);
            }
            Result = 0;
            return Result;
        }
        
        /// <summary>
        /// _LowerCase, _UpperCase, _CompareText, _SameText, _VarToStr and _Format each pass
        /// straight to the wide-string version of the routine, so their results follow those
        /// routines.
        /// </summary>
        public static string _LowerCase([global::System.Runtime.InteropServices.In] string S) {
            string Result = SysUtils.WideLowerCase(S);
            return Result;
        }
        
        public static string _UpperCase([global::System.Runtime.InteropServices.In] string S) {
            string Result = SysUtils.WideUpperCase(S);
            return Result;
        }
        
        public static int _CompareText([global::System.Runtime.InteropServices.In] string S1, [global::System.Runtime.InteropServices.In] string S2) {
            int Result = SysUtils.WideCompareText(S1, S2);
            return Result;
        }
        
        public static bool _SameText([global::System.Runtime.InteropServices.In] string S1, [global::System.Runtime.InteropServices.In] string S2) {
            bool Result = SysUtils.WideSameText(S1, S2);
            return Result;
        }
        
        /// <summary>
        /// Wraps S in AQuote and doubles each AQuote inside it; a null or empty S gives just two
        /// quotes. The scan runs from the last original character back to the first, so each Insert
        /// shifts only characters already checked. Example: S a'b with ' becomes 'a'b', position 3
        /// holds a quote and gets a second one, and the result is 'a''b'.
        /// </summary>
        public static string _QuotedStr([global::System.Runtime.InteropServices.In] string S, char AQuote) {
            int I;
            int __LenS = S != null ? S.Length : 0;
            int Len;
            string Result;
            if (__LenS == 0) {
                Result = new string(AQuote, 1) + new string(AQuote, 1);
                return Result;
            }
            Len = __LenS + 2;
            Result = new string(AQuote, 1) + S + new string(AQuote, 1);
            I = Len - 1;
            if (I >= 2) {
                do {
                    if (Result[I - 1] == AQuote) {
                        Result = Result.Insert(I - 1, new string(AQuote, 1));
                    }
                    I--;
                } while (I != 1);
            }
            return Result;
        }
        
        public static string _DequotedStr([global::System.Runtime.InteropServices.In] string S, char AQuote) {
            int Len;
            string Result;
            int I;
            int __LenS = S != null ? S.Length : 0;
            Len = __LenS;
            if (Len >= 2 && S[0] == AQuote && S[Len - 1] == AQuote) {
                Result = S.Substring(1, Len - 2);
                I = Len - 2;
                if (I > 1) {
                    do {
                        if (Result[I - 1] == AQuote && Result[I - 1 - 1] == AQuote) {
                            Result = Result.Remove(I - 1, 1);
                            // Stepping back two after a removal stops the surviving quote from
                            // pairing with an earlier one, so a run of four quotes becomes two.
                            I -= 2;
                        }
                        else {
                            I--;
                        }
                    } while (I > 1);
                }
            }
            else {
                Result = S;
            }
            return Result;
        }
        
        public static string _VarToStr([global::System.Runtime.InteropServices.In] [global::Borland.Vcl.Variant] object V) {
            string Result = Variants.VarToWideStr(V);
            return Result;
        }
        
        public static string _Format([global::System.Runtime.InteropServices.In] string AFormat, [global::System.Runtime.InteropServices.In] params object[] Args) {
            string Result = SysUtils.WideFormat(AFormat, Args);
            return Result;
        }
        
        /// <summary>
        /// The source comes first in the argument list, but the copy is done by Dest.Assign, so
        /// Dest receives the contents of Source.
        /// </summary>
        public static void AssignStrings(TStrings Source, TStrings Dest) {
            Dest.Assign(Source);
        }
        
        /// <summary>
        /// Utf8Encode, Utf8Decode, AnsiToUtf8 and Utf8ToAnsi pass straight to the System unit's
        /// conversions between wide strings, ANSI strings and UTF-8 bytes held in an AnsiString.
        /// </summary>
        public static AnsiString Utf8Encode([global::System.Runtime.InteropServices.In] string WS) {
            AnsiString Result = Borland.Delphi.Units.System.UTF8Encode(WS);
            return Result;
        }
        
        public static string Utf8Decode([global::System.Runtime.InteropServices.In] AnsiString S) {
            string Result = Borland.Delphi.Units.System.UTF8Decode(S);
            return Result;
        }
        
        public static AnsiString AnsiToUtf8([global::System.Runtime.InteropServices.In] AnsiString S) {
            AnsiString Result = Borland.Delphi.Units.System.AnsiToUtf8(S);
            return Result;
        }
        
        public static AnsiString Utf8ToAnsi([global::System.Runtime.InteropServices.In] AnsiString S) {
            AnsiString Result = Borland.Delphi.Units.System.Utf8ToAnsi(S);
            return Result;
        }
        
        /// <summary>
        /// Returns at once and leaves s unchanged.
        /// </summary>
        public static void UniqueString(string s) {
            return;
        }
        
        /// <summary>
        /// Reverses the four bytes of a 32-bit value: each mask isolates one byte before it moves
        /// to the mirror position. Example: 0x11223344 becomes 0x44332211.
        /// </summary>
        public static uint SwapLongWord([global::System.Runtime.InteropServices.In] uint Value) {
            uint Result = ((uint)((Value & 255) << 24)) | ((uint)((Value & 65280) << 8)) | ((uint)((Value & 16711680) >> 8)) | ((uint)((Value & 4278190080) >> 24));
            return Result;
        }
        
        /// <summary>
        /// An IntPtr.Size of 4 means a 32-bit process, where the sum is formed with ToInt32;
        /// otherwise the 64-bit value is used.
        /// </summary>
        public static System.IntPtr PtrOffset(System.IntPtr Value, int Offset) {
            System.IntPtr Result;
            if (System.IntPtr.Size == 4) {
                Result = new System.IntPtr((Value.ToInt32() + Offset));
                return Result;
            }
            Result = new System.IntPtr((Value.ToInt64() + Offset));
            return Result;
        }
        
        public static System.IntPtr PtrOffset(System.IntPtr Value, long Offset) {
            System.IntPtr Result = new System.IntPtr((Value.ToInt64() + Offset));
            return Result;
        }
        
        /// <summary>
        /// Returns Value1 minus Value2 in bytes; in a 64-bit process the 64-bit difference is
        /// narrowed to int.
        /// </summary>
        public static int PtrSubstract(System.IntPtr Value1, System.IntPtr Value2) {
            int Result;
            if (System.IntPtr.Size == 4) {
                Result = Value1.ToInt32() - Value2.ToInt32();
                return Result;
            }
            Result = (int)(Value1.ToInt64() - Value2.ToInt64());
            return Result;
        }
        
        /// <summary>
        /// Compares addresses as unsigned numbers and returns 1, -1 or 0. In a 32-bit process
        /// 0x80000000 therefore ranks above 0x7FFFFFFF, where a signed comparison would rank it
        /// below.
        /// </summary>
        public static int PtrCompare(System.IntPtr Value1, System.IntPtr Value2) {
            int Result;
            if (System.IntPtr.Size == 4) {
                if ((uint)Value1.ToInt32() > (uint)Value2.ToInt32()) {
                    Result = 1;
                }
                else if ((uint)Value1.ToInt32() < (uint)Value2.ToInt32()) {
                    Result = -1;
                }
                else {
                    Result = 0;
                }
            }
            else if ((ulong)Value1.ToInt64() > (ulong)Value2.ToInt64()) {
                Result = 1;
            }
            else if ((ulong)Value1.ToInt64() < (ulong)Value2.ToInt64()) {
                Result = -1;
            }
            else {
                Result = 0;
            }
            return Result;
        }
        
        /// <summary>
        /// Each offset is added before the unsigned cast, so each side is compared as the address
        /// it points to.
        /// </summary>
        public static int PtrCompare(System.IntPtr Value1, int Offset1, System.IntPtr Value2, int Offset2) {
            int Result;
            if (System.IntPtr.Size == 4) {
                if ((uint)(Value1.ToInt32() + Offset1) > (uint)(Value2.ToInt32() + Offset2)) {
                    Result = 1;
                }
                else if ((uint)(Value1.ToInt32() + Offset1) < (uint)(Value2.ToInt32() + Offset2)) {
                    Result = -1;
                }
                else {
                    Result = 0;
                }
            }
            else if ((ulong)(Value1.ToInt64() + Offset1) > (ulong)(Value2.ToInt64() + Offset2)) {
                Result = 1;
            }
            else if ((ulong)(Value1.ToInt64() + Offset1) < (ulong)(Value2.ToInt64() + Offset2)) {
                Result = -1;
            }
            else {
                Result = 0;
            }
            return Result;
        }
        
        /// <summary>
        /// Here the sums are compared as signed 64-bit values, with no unsigned cast.
        /// </summary>
        public static int PtrCompare(System.IntPtr Value1, long Offset1, System.IntPtr Value2, long Offset2) {
            int Result;
            if (Value1.ToInt64() + Offset1 > Value2.ToInt64() + Offset2) {
                Result = 1;
            }
            else if (Value1.ToInt64() + Offset1 < Value2.ToInt64() + Offset2) {
                Result = -1;
            }
            else {
                Result = 0;
            }
            return Result;
        }
        
        /// <summary>
        /// Walks from the class of Obj up through ClassParent until it finds a class whose name
        /// ordinally equals the name of AClass; a null Obj gives false. Matching is by name alone,
        /// so any class in the chain that shares that name counts as a match.
        /// </summary>
        internal static bool IsClassInHierarchy(object Obj, [TAliasType(typeof(Borland.Delphi.DelphiClassRef))] Borland.Delphi.DelphiClassRef AClass) {
            Borland.Delphi.DelphiClassRef C;
            bool Result = false;
            if (Obj != null) {
                C = TObjectHelper.ClassType(Obj);
                if ((object)C != null) {
                    do {
                        Result = string.CompareOrdinal(TObjectHelper.ClassName(C), TObjectHelper.ClassName(AClass)) == 0;
                        if (Result) {
                            break;
                        }
                        C = TObjectHelper.ClassParent(C);
                    } while ((object)C != null);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// When IsLibrary reports true, the check is the name-based walk above; otherwise it is the
        /// runtime type test on the instance type of AClass, which returns false for a null Obj.
        /// </summary>
        public static bool IsClass(object Obj, [TAliasType(typeof(Borland.Delphi.DelphiClassRef))] Borland.Delphi.DelphiClassRef AClass) {
            bool Result;
            if (Borland.Delphi.Units.System.IsLibrary()) {
                Result = IsClassInHierarchy(Obj, AClass);
            }
            else {
                Result = AClass.InstanceType().IsInstanceOfType(Obj);
            }
            return Result;
        }
        
        /// <summary>
        /// The body is empty; the static constructor calls it last.
        /// </summary>
        public static void InitializeFunctions() {
            return;
        }

        private static class BitConverterHolder {
            private static CRBitConverter CRBitConverter;
        }
    }
}
