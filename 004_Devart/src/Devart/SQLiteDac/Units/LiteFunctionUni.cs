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

    /// <summary>
    /// The byte array must be set before InitializeCallBack runs, because that method copies it
    /// into unmanaged memory.
    /// </summary>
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
    /// SQLite calls this through the native stub; it reads a pointer from the context, then a
    /// GCHandle stored 4 bytes into that block, and gives up silently when either pointer is zero.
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
        Marshal.FreeHGlobal(CallBackLiteFunctionPtr);
      }
      finally
      {
      }
    }

    /// <summary>
    /// Copies the 24-byte stub into unmanaged memory and patches the 4 zero bytes at offset 16 with
    /// the delegate's native entry point, so the stub forwards its three arguments to
    /// CallBackLiteFunction.
    /// </summary>
    public static void InitializeCallBack()
    {
      CallBackLiteFunctionPtr = Marshal.AllocHGlobal(24);
      Marshal.Copy(CallBackLiteFunctionCode, 0, CallBackLiteFunctionPtr, 24);
      CallBackHolder TempCb_;
      IntPtr TempPtr_ = Marshal.AllocHGlobal(20);
      try
      {
        TempCb_.Ptr = new TCallBackLiteFunction(CallBackLiteFunction);
        // The normal GCHandle keeps the delegate alive; if it were collected, the address written
        // into the stub would be left dangling.
        HCallBackLiteFunction = GCHandle.Alloc(TempCb_.Ptr as object, GCHandleType.Normal);
        Marshal.StructureToPtr(TempCb_, TempPtr_, false);
        Marshal.WriteIntPtr(CallBackLiteFunctionPtr, 16, Marshal.ReadIntPtr(TempPtr_));
      }
      finally
      {
        Marshal.FreeHGlobal(TempPtr_);
      }
    }
  }
}
