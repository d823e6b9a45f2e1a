// Stand-in for the Delphi for .NET unit Borland.Vcl.ActiveX: CoCreateInstance over the registry's
// class registrations and the .NET COM interop.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of ActiveX.</summary>
    public static class ActiveX
    {
        public const int CLSCTX_INPROC_SERVER = 1;
        public const int S_OK = 0;
        public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        public const int E_NOINTERFACE = unchecked((int)0x80004002);

        /// <summary>Creates the COM object of class clsid and asks it for iid; an error code when COM or the class is not there.</summary>
        public static int CoCreateInstance(Guid clsid, object unkOuter, int dwClsContext, Guid iid, out object pv)
        {
            pv = null;
            try
            {
                // The class is looked up where COM registers it (HKEY_CLASSES_ROOT\CLSID\{clsid}).
                using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsid.ToString("B")))
                    if (Key == null) return REGDB_E_CLASSNOTREG;
                Type t = Type.GetTypeFromCLSID(clsid, false);
                if (t == null) return REGDB_E_CLASSNOTREG;
                object o = Activator.CreateInstance(t);
                IntPtr unk = Marshal.GetIUnknownForObject(o);
                try
                {
                    IntPtr itf;
                    int hr = Marshal.QueryInterface(unk, ref iid, out itf);
                    if (hr != S_OK) return hr;
                    Marshal.Release(itf);
                }
                finally { Marshal.Release(unk); }
                pv = o;
                return S_OK;
            }
            catch (COMException e) { return e.ErrorCode; }
            catch (Exception) { return REGDB_E_CLASSNOTREG; }
        }
    }
}
