using System;
using System.Runtime.InteropServices;
using Devart.Dac.Units;
using Devart.SQLiteDac;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteFunctionUni
  {
    internal static byte[] CallBackLiteFunctionCode;
    internal static IntPtr CallBackLiteFunctionPtr;
    internal static GCHandle HCallBackLiteFunction;

    static LiteFunctionUni()
    {
      CallBackLiteFunctionCode = new byte[] {(byte)0x55, (byte)0x8B, (byte)0xEC, (byte)0x8B, (byte)0x45, (byte)0x10
        , (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x0C, (byte)0x50, (byte)0x8B, (byte)0x45, (byte)0x08, (byte)0x50
        , (byte)0xB8, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0xFF, (byte)0xD0, (byte)0x5D, (byte)0xC3
        };
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
      InitializeCallBack();
    }

    /// <summary>
    /// SQLite calls this through the delegate's native entry point; it reads a pointer from the
    /// context, then a GCHandle stored 4 bytes into that block, and gives up silently when either
    /// pointer is zero.
    /// </summary>
    internal static void CallBackLiteFunction(IntPtr Context, Int32 ParamCount, IntPtr pData)
    {
      if (Context != IntPtr.Zero)
      {
        TCustomLiteFunctionDesc Desc;
        IntPtr Result = Marshal.ReadIntPtr(Context, 0);
        if (Result != IntPtr.Zero)
        {
          IntPtr Ptr = Marshal.ReadIntPtr(Result, 4);
          // If the handle's target is not a TCustomLiteFunctionDesc, Desc is null and the next
          // call throws.
          Desc = ((GCHandle)Ptr).Target as TCustomLiteFunctionDesc;
          Desc.DoFunction(Context, ParamCount, pData);
        }
      }
    }

    public static void Finalization()
    {
      try
      {
        HCallBackLiteFunction.Free();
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
      CallBackHolder TempCb_;
      TempCb_.Ptr = new TCallBackLiteFunction(CallBackLiteFunction);
      // The normal GCHandle keeps the delegate alive; if it were collected, its native entry
      // point would be left dangling.
      HCallBackLiteFunction = GCHandle.Alloc(TempCb_.Ptr as object, GCHandleType.Normal);
      CallBackLiteFunctionPtr = Marshal.GetFunctionPointerForDelegate((Delegate)TempCb_.Ptr);
    }
  }
}
