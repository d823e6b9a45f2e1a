using System;
using System.Runtime.InteropServices;
using Devart.Dac.Units;
using Devart.SQLiteDac;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteCollationUni
  {
    internal static byte[] CallBackLiteCollationCode;
    internal static IntPtr CallBackLiteCollationPtr;
    internal static GCHandle HCallBackLiteCollation;

    static LiteCollationUni()
    {
      CallBackLiteCollationCode = new byte[] {(byte)0x55, (byte)0x8B, (byte)0xEC, (byte)0x51, (byte)0x8B, (byte)0x45
        , (byte)0x18, (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x14, (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x10
        , (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x0C, (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x08, (byte)0x50
        , (byte)0xB8, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0xFF, (byte)0xD0, (byte)0x89, (byte)0x45
        , (byte)0xFC, (byte)0x8B, (byte)0x45, (byte)0xFC, (byte)0x59, (byte)0x5D, (byte)0xC3
        };
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
      InitializeCallBack();
    }

    /// <summary>
    /// pUserData must be a GCHandle whose target is a TCustomLiteCollationDesc; any other target
    /// makes Desc null and the call throws.
    /// </summary>
    internal static Int32 CallBackLiteCollation(IntPtr pUserData, Int32 StrSize1, [In] IntPtr pStr1, Int32 StrSize2, [In] IntPtr pStr2)
    {
      TCustomLiteCollationDesc Desc = ((GCHandle)pUserData).Target as TCustomLiteCollationDesc;
      Int32 Result = Desc.DoCollate(StrSize1, pStr1, StrSize2, pStr2);
      return Result;
    }

    /// <summary>
    /// Compares both strings after upper-casing them, so case-only differences count as equal; any
    /// positive or negative comparison is clamped to 1 or -1.
    /// </summary>
    internal static Int32 DefaultUnicodeNoCase(String WStr1, String WStr2)
    {
      Int32 Result;
      String S1;
      String S2;
      S1 = SysUtils.WideUpperCase(WStr1);
      S2 = SysUtils.WideUpperCase(WStr2);
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S1, S2) > 0)
        Result = 1;
      else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S1, S2) < 0)
        Result = -1;
      else
        Result = 0;
      return Result;
    }

    public static void Finalization()
    {
      try
      {
        HCallBackLiteCollation.Free();
      }
      finally
      {
      }
    }

    /// <summary>
    /// The callback delegate is declared cdecl, the convention SQLite calls with, so its own
    /// native entry point is the callback in 32-bit and 64-bit processes alike; the stub bytes
    /// are not copied or run.
    /// </summary>
    public static void InitializeCallBack()
    {
      CollationCallBackHolder TempCb_;
      TempCb_.Ptr = new TCallBackLiteCollation(CallBackLiteCollation);
      // The normal handle keeps the delegate, and so its native entry point, alive until
      // Finalization frees it.
      HCallBackLiteCollation = GCHandle.Alloc(TempCb_.Ptr as object, GCHandleType.Normal);
      CallBackLiteCollationPtr = Marshal.GetFunctionPointerForDelegate((Delegate)TempCb_.Ptr);
    }
  }
}
