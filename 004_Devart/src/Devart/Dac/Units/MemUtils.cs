using System;
using System.Runtime.InteropServices;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit MemUtils: raw memory helpers over unmanaged buffers (copy, fill, compare), the value
    /// buffers of the record engine and the GC handles that record buffers hold for objects.
    /// </summary>
    public sealed partial class MemUtils
    {
        static MemUtils()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }

        public MemUtils()
        {
        }

        /// <summary>
        /// Allocates unmanaged room for one value of Value's type, zeroed, for a native call to
        /// fill; PtrToOrdinal reads it back and frees it.
        /// </summary>
        public static IntPtr OrdinalToPtr<T>(out T Value) where T : struct
        {
            Value = default(T);
            IntPtr P = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(T)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(Value, P, false);
            return P;
        }

        public static void PtrToOrdinal<T>(IntPtr P, out T Value) where T : struct
        {
            Value = (T)System.Runtime.InteropServices.Marshal.PtrToStructure(P, typeof(T));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(P);
        }

        /// <summary>
        /// Copies Count bytes; the areas may overlap.
        /// </summary>
        public static unsafe void CopyBuffer(IntPtr Source, IntPtr Dest, int Count)
        {
            if (Count > 0 && Source != Dest)
                Buffer.MemoryCopy((void*)Source, (void*)Dest, Count, Count);
        }

        public static void CopyBuffer(IntPtr Source, IntPtr Dest, long Count)
        {
            CopyBuffer(Source, Dest, (int)Count);
        }

        /// <summary>
        /// Copies Count bytes of the string's ANSI form, then pads with zeros.
        /// </summary>
        public static void CopyBufferAnsi(string Source, IntPtr Dest, int Count)
        {
            byte[] Bytes = System.Text.Encoding.Default.GetBytes(Source ?? "");
            int L = Math.Min(Bytes.Length, Count);
            if (L > 0)
                Marshal.Copy(Bytes, 0, Dest, L);
            if (Count > L)
                FillChar(Dest + L, Count - L, 0);
        }

        public static void CopyBufferAnsi(Borland.Delphi.AnsiString Source, IntPtr Dest, int Count)
        {
            byte[] Bytes = Source.Data ?? new byte[0];
            int L = Math.Min(Bytes.Length, Count);
            if (L > 0)
                Marshal.Copy(Bytes, 0, Dest, L);
            if (Count > L)
                FillChar(Dest + L, Count - L, 0);
        }

        /// <summary>
        /// Copies Count bytes of the string's UTF-16 form, then pads with zeros.
        /// </summary>
        public static void CopyBufferUni(string Source, IntPtr Dest, int Count)
        {
            byte[] Bytes = System.Text.Encoding.Unicode.GetBytes(Source ?? "");
            int L = Math.Min(Bytes.Length, Count);
            if (L > 0)
                Marshal.Copy(Bytes, 0, Dest, L);
            if (Count > L)
                FillChar(Dest + L, Count - L, 0);
        }

        public static unsafe void FillChar(IntPtr Dest, int Count, byte Value)
        {
            byte* p = (byte*)Dest;
            for (int i = 0; i < Count; i++)
                p[i] = Value;
        }

        public static void FillChar(IntPtr Dest, int Count, int Value)
        {
            FillChar(Dest, Count, (byte)Value);
        }

        public static unsafe bool CompareMem(IntPtr P1, IntPtr P2, int Length)
        {
            byte* a = (byte*)P1, b = (byte*)P2;
            for (int i = 0; i < Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        public static bool CompareMem(IntPtr P1, byte[] P2, int Length)
        {
            for (int i = 0; i < Length; i++)
                if (Marshal.ReadByte(P1, i) != P2[i])
                    return false;
            return true;
        }

        public static bool CompareMem(byte[] P1, IntPtr P2, int Length)
        {
            return CompareMem(P2, P1, Length);
        }

        /// <summary>
        /// Length of a zero-terminated ANSI string.
        /// </summary>
        public static int StrLen(IntPtr Str)
        {
            int L = 0;
            if (Str == IntPtr.Zero)
                return 0;
            while (Marshal.ReadByte(Str, L) != 0)
                L++;
            return L;
        }

        /// <summary>
        /// Length in characters of a zero-terminated UTF-16 string.
        /// </summary>
        public static int StrLenW(IntPtr Str)
        {
            int L = 0;
            if (Str == IntPtr.Zero)
                return 0;
            while (Marshal.ReadInt16(Str, L * 2) != 0)
                L++;
            return L;
        }

        public static IntPtr AllocValueBuffer(int Size)
        {
            IntPtr Result = Marshal.AllocHGlobal(Size > 0 ? Size : 1);
            FillChar(Result, Size, 0);
            return Result;
        }

        public static void FreeValueBuffer(IntPtr Buffer)
        {
            if (Buffer != IntPtr.Zero)
                Marshal.FreeHGlobal(Buffer);
        }

        /// <summary>
        /// Frees a string copied to unmanaged memory (Marshal.StringToHGlobalAnsi/Uni).
        /// </summary>
        public static void FreeString(IntPtr P)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(P);
        }

        /// <summary>
        /// Object behind a handle stored in a record buffer; null for a zero handle.
        /// </summary>
        public static object GetGCHandleTarget(IntPtr Handle)
        {
            if (Handle == IntPtr.Zero)
                return null;
            return GCHandle.FromIntPtr(Handle).Target;
        }

        public static IntPtr AllocGCHandle(object Obj)
        {
            if (Obj == null)
                return IntPtr.Zero;
            return GCHandle.ToIntPtr(GCHandle.Alloc(Obj));
        }

        /// <summary>Copies the zero-terminated bytes at Source, at most MaxLen of them, to Dest and ends them with a zero.</summary>
        /// <summary>Copies the zero-terminated bytes at Source, terminator included, to Dest.</summary>
        public static void StrCopy(IntPtr Dest, IntPtr Source)
        {
            CopyBuffer(Source, Dest, StrLen(Source) + 1);
        }

        public static void StrLCopy(IntPtr Dest, IntPtr Source, int MaxLen)
        {
            int i = 0;
            for (; i < MaxLen; i++)
            {
                byte b = Marshal.ReadByte(Source, i);
                if (b == 0)
                    break;
                Marshal.WriteByte(Dest, i, b);
            }
            Marshal.WriteByte(Dest, i, 0);
        }

        /// <summary>A handle of Obj, pinned when Pinned so that its address stays fixed.</summary>
        public static IntPtr AllocGCHandle(object Obj, bool Pinned)
        {
            if (Obj == null)
                return IntPtr.Zero;
            return GCHandle.ToIntPtr(GCHandle.Alloc(Obj, Pinned ? GCHandleType.Pinned : GCHandleType.Normal));
        }

        /// <summary>The address of the object a pinned handle holds.</summary>
        public static IntPtr GetAddrOfPinnedObject(IntPtr Handle)
        {
            return GCHandle.FromIntPtr(Handle).AddrOfPinnedObject();
        }

        public static void FreeGCHandle(IntPtr Handle)
        {
            if (Handle != IntPtr.Zero)
                GCHandle.FromIntPtr(Handle).Free();
        }

        /// <summary>
        /// Milliseconds-and-days time stamp (the TTimeStamp record) to a TDateTime value.
        /// </summary>
        public static Borland.Delphi.TDateTime TimeStampToDateTime(Borland.Vcl.TTimeStamp TimeStamp)
        {
            return Borland.Vcl.Units.SysUtils.TimeStampToDateTime(TimeStamp);
        }

        public static bool VarEqual(object Value1, object Value2)
        {
            if (Value1 == null || Value1 is DBNull)
                return Value2 == null || Value2 is DBNull;
            if (Value2 == null || Value2 is DBNull)
                return false;
            if (Value1 is string || Value2 is string)
                return string.Equals(Convert.ToString(Value1), Convert.ToString(Value2));
            if (Value1 is IConvertible && Value2 is IConvertible && !(Value1 is bool) && !(Value2 is bool))
            {
                try
                {
                    return Convert.ToDecimal(Value1) == Convert.ToDecimal(Value2);
                }
                catch (Exception)
                {
                }
            }
            return Value1.Equals(Value2);
        }

        public static string AnsiUpperCase(string S)
        {
            return (S ?? "").ToUpper();
        }

        public static int AnsiCompareStr(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture);
        }

        public static int AnsiCompareText(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
