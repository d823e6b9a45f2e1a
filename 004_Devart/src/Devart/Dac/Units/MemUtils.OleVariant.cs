using System;
using System.Runtime.InteropServices;

namespace Devart.Dac.Units
{
    public sealed partial class MemUtils
    {
        private const short VT_BSTR = 8;
        private const short VT_DISPATCH = 9;
        private const short VT_UNKNOWN = 13;

        /// <summary>Writes Value as an OLE VARIANT at Dest (strings as BSTRs, which OleVarClear frees).</summary>
        public static void SetOleVariant(IntPtr Dest, object Value)
        {
            Marshal.GetNativeVariantForObject(Borland.Vcl.Units.Variants.Unwrap(Value), Dest);
        }

        /// <summary>The value of the OLE VARIANT at Source.</summary>
        public static object GetOleVariant(IntPtr Source)
        {
            return Marshal.GetObjectForNativeVariant(Source);
        }

        /// <summary>Releases what the OLE VARIANT at Dest holds (a BSTR or an interface) and empties it.</summary>
        public static void OleVarClear(IntPtr Dest)
        {
            short VarType = Marshal.ReadInt16(Dest);
            IntPtr Data = Marshal.ReadIntPtr(Dest, 8);
            if (VarType == VT_BSTR && Data != IntPtr.Zero)
                Marshal.FreeBSTR(Data);
            else if ((VarType == VT_UNKNOWN || VarType == VT_DISPATCH) && Data != IntPtr.Zero)
                Marshal.Release(Data);
            Marshal.WriteInt16(Dest, 0);
            Marshal.WriteIntPtr(Dest, 8, IntPtr.Zero);
        }
    }
}
