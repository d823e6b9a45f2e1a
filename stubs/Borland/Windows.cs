// Stand-in for the Delphi for .NET unit Borland.Vcl.Windows (the Win32 API) on this host: the
// arithmetic, time, file, locale, registry-constant, library (dlopen) and mutex functions do the
// real work through .NET and libdl; text measuring goes through TCanvas (Graphics). The window
// system is the host's: window classes, windows and their message queue are a plain in-process
// stand-in (PostMessage queues, PeekMessage takes, DispatchMessage calls the class's window procedure).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Marks an int that holds a COM result code.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class HRESULTAttribute : Attribute { }

    /// <summary>Marks a uint that holds a registry root key.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class HKEYAttribute : Attribute { }

    /// <summary>Marks a uint that holds a window handle.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class HWNDAttribute : Attribute { }

    public delegate int TFNWndProc(uint hWnd, uint Msg, int wParam, int lParam);
    public delegate int TFNLocaleEnumProc(IntPtr lpLocaleString);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tagWNDCLASS
    {
        public uint style;
        public TFNWndProc lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public int hInstance;
        public int hIcon;
        public int hCursor;
        public int hbrBackground;
        public string lpszMenuName;
        public string lpszClassName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TWndClassInfo
    {
        public uint style;
        public IntPtr lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public int hInstance;
        public int hIcon;
        public int hCursor;
        public int hbrBackground;
        public string lpszMenuName;
        public string lpszClassName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMSG
    {
        public uint hwnd;
        public uint message;
        public int wParam;
        public int lParam;
        public uint time;
        public TPoint pt;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit class of Windows: the Win32 functions and constants the code calls.</summary>
    public static class Windows
    {
        public const uint HKEY_CLASSES_ROOT = 0x80000000, HKEY_CURRENT_USER = 0x80000001, HKEY_LOCAL_MACHINE = 0x80000002, HKEY_USERS = 0x80000003;
        public const uint KEY_READ = 0x20019, KEY_WRITE = 0x20006, KEY_ALL_ACCESS = 0xF003F;
        public const int DT_WORDBREAK = 0x10, DT_SINGLELINE = 0x20, DT_EXPANDTABS = 0x40, DT_CALCRECT = 0x400, DT_NOPREFIX = 0x800;
        public const int SM_CXICON = 11, SM_CYICON = 12;
        public const int VER_PLATFORM_WIN32s = 0, VER_PLATFORM_WIN32_WINDOWS = 1, VER_PLATFORM_WIN32_NT = 2;
        public const int FILE_ATTRIBUTE_DIRECTORY = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;
        public const int WS_POPUP = unchecked((int)0x80000000);
        public const int GWL_WNDPROC = -4;
        public const uint LCID_INSTALLED = 1;
        public const uint WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 0x102, INFINITE = 0xFFFFFFFF;
        public const int PM_REMOVE = 1;

        // ------------------------------------------------------------ arithmetic, time, process

        /// <summary>Number * Numerator / Denominator, rounded, with a 64-bit intermediate; -1 when Denominator is 0.</summary>
        public static int MulDiv(int nNumber, int nNumerator, int nDenominator)
        {
            if (nDenominator == 0) return -1;
            // An int overflow of the rounded result is not turned into -1 here, unlike Win32
            // MulDiv, which returns -1 on overflow as well as for a zero denominator.
            return (int)global::System.Math.Round((double)((long)nNumber * nNumerator) / nDenominator, MidpointRounding.AwayFromZero);
        }

        public static uint GetTickCount() { return unchecked((uint)Environment.TickCount); }
        public static void Sleep(int dwMilliseconds) { Thread.Sleep(dwMilliseconds); }
        public static int GetLastError() { return Marshal.GetLastWin32Error(); }
        public static uint GetCurrentProcessId() { return (uint)Process.GetCurrentProcess().Id; }

        public static int GetRValue(uint RGB) { return (int)(RGB & 0xFF); }
        public static int GetGValue(uint RGB) { return (int)((RGB >> 8) & 0xFF); }
        public static int GetBValue(uint RGB) { return (int)((RGB >> 16) & 0xFF); }

        public static void SetRect(out TRect lprc, int xLeft, int yTop, int xRight, int yBottom)
        {
            lprc.Left = xLeft; lprc.Top = yTop; lprc.Right = xRight; lprc.Bottom = yBottom;
        }

        /// <summary>The running system: Windows NT family numbers are reported as the platform the code knows.</summary>
        public static bool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation)
        {
            Version v = Environment.OSVersion.Version;
            lpVersionInformation.dwMajorVersion = (uint)v.Major;
            lpVersionInformation.dwMinorVersion = (uint)v.Minor;
            lpVersionInformation.dwBuildNumber = (uint)global::System.Math.Max(v.Build, 0);
            // The platform is fixed at VER_PLATFORM_WIN32_NT, the numbers are whatever
            // Environment.OSVersion gives for the host, and dwOSVersionInfoSize is not checked,
            // which Win32 does.
            lpVersionInformation.dwPlatformId = VER_PLATFORM_WIN32_NT;
            lpVersionInformation.szCSDVersion = Environment.OSVersion.ServicePack ?? "";
            return true;
        }

        // ------------------------------------------------------------ files

        public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
        {
            try { File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists); return true; }
            catch (Exception) { return false; }
        }

        public static bool DeleteFile(string lpFileName)
        {
            try
            {
                if (!File.Exists(lpFileName)) return false;
                File.Delete(lpFileName);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>FILE_ATTRIBUTE_DIRECTORY for a directory, FILE_ATTRIBUTE_NORMAL for a file, 0xFFFFFFFF when there is neither.</summary>
        public static uint GetFileAttributes(string lpFileName)
        {
            // Only the directory flag or the normal flag is ever returned; Win32 reports the
            // item's real attributes, such as read-only or hidden, combined.
            if (Directory.Exists(lpFileName)) return FILE_ATTRIBUTE_DIRECTORY;
            if (File.Exists(lpFileName)) return FILE_ATTRIBUTE_NORMAL;
            return 0xFFFFFFFF;
        }

        public static uint GetSystemDirectory(StringBuilder lpBuffer, uint uSize)
        {
            string dir = Environment.SystemDirectory;
            if (string.IsNullOrEmpty(dir)) dir = Path.GetDirectoryName(typeof(object).Assembly.Location) ?? "";
            lpBuffer.Length = 0;
            // A buffer that is too small gets the path cut to fit, and the full length without the
            // ending zero is returned; Win32 returns the size needed including the zero in that
            // case.
            lpBuffer.Append(dir.Length < uSize ? dir : dir.Substring(0, (int)uSize - 1));
            return (uint)dir.Length;
        }

        /// <summary>
        /// The serial number of the volume holding lpRootPathName: the first 8 hex digits of the
        /// UUID of the file system it is mounted from. False when that is not found.
        /// </summary>
        public static bool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, uint nVolumeNameSize,
            out uint lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags,
            StringBuilder lpFileSystemNameBuffer, uint nFileSystemNameSize)
        {
            // The volume name and file system name buffers are not filled, the flags stay 0 and
            // the component length is fixed at 255; Win32 fills all of these from the volume.
            lpVolumeSerialNumber = 0;
            lpMaximumComponentLength = 255;
            lpFileSystemFlags = 0;
            try
            {
                string path = Path.GetFullPath(string.IsNullOrEmpty(lpRootPathName) ? "/" : lpRootPathName.Replace('\\', '/'));
                string device = null, mount = null;
                foreach (string line in File.ReadAllLines("/proc/self/mounts"))
                {
                    string[] f = line.Split(' ');
                    if (f.Length < 2 || !f[0].StartsWith("/dev/")) continue;
                    string m = f[1].Replace("\\040", " ");
                    if ((path == m || path.StartsWith(m.TrimEnd('/') + "/")) && (mount == null || m.Length > mount.Length)) { mount = m; device = f[0]; }
                }
                if (device == null || !Directory.Exists("/dev/disk/by-uuid")) return false;
                string target = Path.GetFullPath(device);
                foreach (string link in Directory.GetFiles("/dev/disk/by-uuid"))
                {
                    string dest = ReadLink(link);
                    if (dest == null) continue;
                    if (Path.GetFullPath(Path.Combine("/dev/disk/by-uuid", dest)) != target) continue;
                    string hex = Path.GetFileName(link).Replace("-", "");
                    lpVolumeSerialNumber = uint.Parse(hex.Substring(0, global::System.Math.Min(8, hex.Length)), NumberStyles.HexNumber);
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        [DllImport("libc", EntryPoint = "readlink", SetLastError = true)]
        private static extern int readlink(string path, byte[] buf, int bufsiz);

        private static string ReadLink(string APath)
        {
            byte[] buf = new byte[1024];
            int n = readlink(APath, buf, buf.Length);
            return n <= 0 ? null : Encoding.UTF8.GetString(buf, 0, n);
        }

        // ------------------------------------------------------------ handles: libraries, mutexes, modules

        private static readonly Dictionary<int, object> FHandles = new Dictionary<int, object>();
        private static int FLastHandle = 0x100;

        internal static int NewHandle(object O)
        {
            lock (FHandles)
            {
                int h = ++FLastHandle;
                FHandles[h] = O;
                return h;
            }
        }

        internal static object HandleObject(int H)
        {
            lock (FHandles)
            {
                object o;
                return FHandles.TryGetValue(H, out o) ? o : null;
            }
        }

        private static void FreeHandle(int H) { lock (FHandles) FHandles.Remove(H); }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlsym(IntPtr handle, string symbol);
        [DllImport("libdl.so.2")]
        private static extern int dlclose(IntPtr handle);

        private sealed class TLibrary { public IntPtr Handle; }

        /// <summary>Loads a shared library (dlopen); a ".dll" name is also tried as ".so". 0 when it cannot be loaded.</summary>
        public static int LoadLibrary(string lpLibFileName)
        {
            IntPtr h = IntPtr.Zero;
            try
            {
                h = dlopen(lpLibFileName, 2);
                if (h == IntPtr.Zero && lpLibFileName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                    h = dlopen(Path.ChangeExtension(lpLibFileName, ".so"), 2);
                if (h == IntPtr.Zero)
                {
                    string target = DllMapTarget(lpLibFileName);
                    if (!string.IsNullOrEmpty(target)) h = dlopen(target, 2);
                }
            }
            catch (Exception) { h = IntPtr.Zero; }
            return h == IntPtr.Zero ? 0 : NewHandle(new TLibrary { Handle = h });
        }

        /// <summary>The target that a dllmap entry of this assembly's .config file gives for the library Name (or its file name); null when none.</summary>
        private static string DllMapTarget(string Name)
        {
            string config = typeof(Windows).Assembly.Location + ".config";
            if (!File.Exists(config)) return null;
            global::System.Xml.XmlDocument doc = new global::System.Xml.XmlDocument();
            doc.Load(config);
            foreach (global::System.Xml.XmlElement e in doc.GetElementsByTagName("dllmap"))
            {
                string dll = e.GetAttribute("dll");
                if (string.Equals(dll, Name, StringComparison.OrdinalIgnoreCase) || string.Equals(dll, Path.GetFileName(Name), StringComparison.OrdinalIgnoreCase))
                    return e.GetAttribute("target");
            }
            return null;
        }

        public static int LoadLibraryEx(string lpLibFileName, int hFile, int dwFlags) { return LoadLibrary(lpLibFileName); }
        public static int LoadLibraryEx(string lpLibFileName, int hFile, uint dwFlags) { return LoadLibrary(lpLibFileName); }

        public static bool FreeLibrary(int hLibModule)
        {
            TLibrary lib = HandleObject(hLibModule) as TLibrary;
            if (lib == null) return false;
            FreeHandle(hLibModule);
            return dlclose(lib.Handle) == 0;
        }

        public static IntPtr GetProcAddress(int hModule, string lpProcName)
        {
            TLibrary lib = HandleObject(hModule) as TLibrary;
            return lib == null ? IntPtr.Zero : dlsym(lib.Handle, lpProcName);
        }

        /// <summary>The path of the program (hModule 0) or of this assembly (WinUtils.HInstance).</summary>
        public static int GetModuleFileName(int hModule, StringBuilder lpFilename, int nSize)
        {
            // Any nonzero hModule gives this assembly's path, whatever module it names; Win32
            // gives the file of the module the handle belongs to.
            string path = hModule == 0 ? Process.GetCurrentProcess().MainModule.FileName : typeof(Windows).Assembly.Location;
            global::System.Reflection.Assembly entry = global::System.Reflection.Assembly.GetEntryAssembly();
            if (hModule == 0 && entry != null) path = entry.Location;
            if (path.Length >= nSize) path = path.Substring(0, global::System.Math.Max(nSize - 1, 0));
            lpFilename.Length = 0;
            lpFilename.Append(path);
            return path.Length;
        }

        public static int GetModuleFileName(int hModule, StringBuilder lpFilename, uint nSize) { return GetModuleFileName(hModule, lpFilename, (int)nSize); }

        /// <summary>A mutex (named ones are shared through the process); its handle.</summary>
        public static int CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName)
        {
            return NewHandle(string.IsNullOrEmpty(lpName) ? new Mutex(bInitialOwner) : new Mutex(bInitialOwner, lpName));
        }

        public static uint WaitForSingleObject(int hHandle, uint dwMilliseconds)
        {
            WaitHandle w = HandleObject(hHandle) as WaitHandle;
            if (w == null) return 0xFFFFFFFF;
            // An abandoned mutex makes WaitOne throw AbandonedMutexException here, where Win32
            // returns WAIT_ABANDONED.
            return w.WaitOne(dwMilliseconds == INFINITE ? Timeout.Infinite : (int)dwMilliseconds) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
        }

        public static bool ReleaseMutex(int hMutex)
        {
            Mutex m = HandleObject(hMutex) as Mutex;
            if (m == null) return false;
            // Releasing a mutex the calling thread does not own throws ApplicationException from
            // .NET, where Win32 ReleaseMutex returns false.
            m.ReleaseMutex();
            return true;
        }

        /// <summary>Lets the threads waiting on an event go, then leaves it reset.</summary>
        public static bool PulseEvent(EventWaitHandle hEvent)
        {
            hEvent.Set();
            Thread.Yield();
            hEvent.Reset();
            return true;
        }

        // ------------------------------------------------------------ locales

        public static uint GetSystemDefaultLCID() { return (uint)CultureInfo.InstalledUICulture.LCID; }
        public static uint GetThreadLocale() { return (uint)CultureInfo.CurrentCulture.LCID; }

        /// <summary>The locale data of type LCType; with no buffer, the size it needs (with the ending zero).</summary>
        public static int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData)
        {
            string value;
            try
            {
                CultureInfo c = new CultureInfo((int)Locale);
                switch (LCType & 0xFFFF)
                {
                    case 0x0002: value = c.DisplayName; break;
                    case 0x0003: value = c.ThreeLetterWindowsLanguageName; break;
                    case 0x0004: value = c.NativeName; break;
                    case 0x0059: value = c.TwoLetterISOLanguageName; break;
                    case 0x1001: value = c.EnglishName; break;
                    case 0x000B: value = c.TextInfo.OEMCodePage.ToString(); break;
                    case 0x1004: value = c.TextInfo.ANSICodePage.ToString(); break;
                    case 0x000E: value = c.NumberFormat.NumberDecimalSeparator; break;
                    case 0x000F: value = c.NumberFormat.NumberGroupSeparator; break;
                    case 0x001D: value = c.DateTimeFormat.DateSeparator; break;
                    case 0x001E: value = c.DateTimeFormat.TimeSeparator; break;
                    // Only these LCTypes are known, and any other gives 0 even where Win32 would
                    // return data.
                    default: return 0;
                }
            }
            catch (ArgumentException) { return 0; }
            if (lpLCData == null || cchData == 0) return value.Length + 1;
            // A value too long for cchData is cut and the cut length is returned; Win32 fails with
            // 0 instead.
            if (value.Length >= cchData) value = value.Substring(0, cchData - 1);
            lpLCData.Length = 0;
            lpLCData.Append(value);
            return value.Length + 1;
        }

        /// <summary>Calls lpLocaleEnumProc with each specific culture's LCID as 8 hex digits, until it returns 0.</summary>
        public static bool EnumSystemLocales(TFNLocaleEnumProc lpLocaleEnumProc, uint dwFlags)
        {
            // dwFlags is not read: every specific .NET culture except the two LCIDs skipped below
            // is passed, while Win32 chooses installed or supported locales by dwFlags.
            foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                if (c.LCID == 0x1000 || c.LCID == 0x7F) continue;
                IntPtr s = Marshal.StringToHGlobalUni(c.LCID.ToString("X8"));
                try { if (lpLocaleEnumProc(s) == 0) break; }
                finally { Marshal.FreeHGlobal(s); }
            }
            return true;
        }

        // ------------------------------------------------------------ text

        /// <summary>
        /// The cchMultiByte bytes at lpMultiByteStr, in code page CodePage (65001 UTF-8), as UTF-16
        /// at lpWideCharStr; the number of UTF-16 units. With cchWideChar 0 nothing is written and
        /// the number needed is returned; 0 when they do not fit in cchWideChar.
        /// </summary>
        public static int MultiByteToWideChar(uint CodePage, uint dwFlags, IntPtr lpMultiByteStr, int cchMultiByte, IntPtr lpWideCharStr, int cchWideChar)
        {
            // A cchMultiByte of -1, which Win32 reads as a zero-terminated string, gives no bytes
            // here, and dwFlags is not read.
            byte[] bytes = new byte[cchMultiByte > 0 ? cchMultiByte : 0];
            if (bytes.Length > 0) Marshal.Copy(lpMultiByteStr, bytes, 0, bytes.Length);
            char[] chars = Encoding.GetEncoding((int)CodePage).GetChars(bytes);
            if (cchWideChar == 0) return chars.Length;
            if (chars.Length > cchWideChar) return 0;
            Marshal.Copy(chars, 0, lpWideCharStr, chars.Length);
            return chars.Length;
        }

        // ------------------------------------------------------------ drawing (through TCanvas)

        public static IntPtr GetDC(int hWnd) { return new TCanvas().Handle; }
        public static int ReleaseDC(int hWnd, IntPtr hDC) { TCanvas c = TCanvas.FromHandle(hDC); if (c != null) c.Handle = IntPtr.Zero; return c != null ? 1 : 0; }
        /// <summary>
        /// Only the icon sizes are known, and both are 32; every other metric is 0, unlike Win32.
        /// </summary>
        public static int GetSystemMetrics(int nIndex) { return nIndex == SM_CXICON || nIndex == SM_CYICON ? 32 : 0; }

        /// <summary>The stock icon IconID (no icon resources here: an empty handle).</summary>
        public static IntPtr LoadIcon(int hInstance, int lpIconName) { return IntPtr.Zero; }

        public static bool GetTextExtentPoint(IntPtr DC, string Str, int Count, out TSize Size)
        {
            TCanvas c = TCanvas.FromHandle(DC) ?? new TCanvas();
            Size = c.TextExtent(Str == null ? "" : Str.Substring(0, global::System.Math.Min(global::System.Math.Max(Count, 0), Str.Length)));
            return true;
        }

        /// <summary>Measures (DT_CALCRECT: sets Right and Bottom) or draws Str in Rect.</summary>
        public static int DrawText(IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat)
        {
            TCanvas c = TCanvas.FromHandle(hDC) ?? new TCanvas();
            string s = lpString ?? "";
            if (nCount >= 0 && nCount < s.Length) s = s.Substring(0, nCount);
            if ((uFormat & DT_EXPANDTABS) != 0) s = s.Replace("\t", "        ");
            TSize size = (uFormat & DT_WORDBREAK) != 0 && (uFormat & DT_SINGLELINE) == 0 && lpRect.Right > lpRect.Left
                ? c.TextExtentWrapped(s, lpRect.Right - lpRect.Left)
                : c.TextExtent((uFormat & DT_SINGLELINE) != 0 ? s.Replace("\r", "").Replace("\n", "") : s);
            // Alignment, clipping and prefix flags are not read, so the text is drawn at the
            // rectangle's top-left and an ampersand stays as it is, whereas Win32 without
            // DT_NOPREFIX underlines the next character.
            if ((uFormat & DT_CALCRECT) != 0)
            {
                lpRect.Right = lpRect.Left + size.cx;
                lpRect.Bottom = lpRect.Top + size.cy;
            }
            else
                c.TextOut(lpRect.Left, lpRect.Top, s);
            return size.cy;
        }

        public static int DrawText(IntPtr hDC, string lpString, int nCount, ref TRect lpRect, ushort uFormat) { return DrawText(hDC, lpString, nCount, ref lpRect, (uint)uFormat); }

        // ------------------------------------------------------------ window classes, windows and messages

        private static readonly Dictionary<string, tagWNDCLASS> FClasses = new Dictionary<string, tagWNDCLASS>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<uint, TFNWndProc> FWindows = new Dictionary<uint, TFNWndProc>();
        private static readonly List<tagMSG> FQueue = new List<tagMSG>();
        private static uint FLastWindow = 0x1000;

        public static ushort RegisterClass(ref tagWNDCLASS lpWndClass)
        {
            lock (FClasses)
            {
                // Registering a name that is already there replaces the earlier class and
                // succeeds; Win32 RegisterClass fails for a class that is already registered.
                FClasses[lpWndClass.lpszClassName ?? ""] = lpWndClass;
                return (ushort)(0xC000 + FClasses.Count);
            }
        }

        public static bool UnregisterClass(string lpClassName, int hInstance)
        {
            lock (FClasses) return FClasses.Remove(lpClassName ?? "");
        }

        public static int GetClassInfo(int hInstance, string lpClassName, out TWndClassInfo lpWndClass)
        {
            lpWndClass = default(TWndClassInfo);
            tagWNDCLASS c;
            lock (FClasses)
                if (!FClasses.TryGetValue(lpClassName ?? "", out c)) return 0;
            lpWndClass.style = c.style;
            lpWndClass.lpfnWndProc = c.lpfnWndProc == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(c.lpfnWndProc);
            lpWndClass.hInstance = c.hInstance;
            lpWndClass.lpszClassName = c.lpszClassName;
            lpWndClass.lpszMenuName = c.lpszMenuName;
            return 1;
        }

        /// <summary>A window of a registered class: its messages go to the class's window procedure.</summary>
        public static uint CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y,
            int nWidth, int nHeight, int hWndParent, int hMenu, int hInstance, IntPtr lpParam)
        {
            tagWNDCLASS c;
            lock (FClasses)
                if (!FClasses.TryGetValue(lpClassName ?? "", out c)) return 0;
            // No creation messages such as WM_CREATE reach the window procedure, and the position,
            // size, style and parent are not kept, unlike Win32 CreateWindowEx.
            lock (FWindows)
            {
                uint h = ++FLastWindow;
                FWindows[h] = c.lpfnWndProc;
                return h;
            }
        }

        public static bool DestroyWindow(uint hWnd)
        {
            // No WM_DESTROY is sent, and messages already queued for the window stay in the queue;
            // DispatchMessage then returns 0 for them.
            lock (FWindows) return FWindows.Remove(hWnd);
        }

        /// <summary>Window procedures stay those of the window classes; the previous value is returned.</summary>
        public static int SetWindowLong(uint hWnd, int nIndex, int dwNewLong) { return 0; }

        /// <summary>
        /// This always returns 0, and none of the default handling that Win32 DefWindowProc does
        /// happens here.
        /// </summary>
        public static int DefWindowProc(uint hWnd, uint Msg, int wParam, int lParam) { return 0; }

        public static bool PostMessage(uint hWnd, int Msg, int wParam, int lParam)
        {
            // A window handle of 0, which Win32 takes as a post to the calling thread's queue,
            // fails here because only created windows are accepted.
            lock (FWindows)
                if (!FWindows.ContainsKey(hWnd)) return false;
            lock (FQueue)
                FQueue.Add(new tagMSG { hwnd = hWnd, message = (uint)Msg, wParam = wParam, lParam = lParam, time = GetTickCount() });
            return true;
        }

        public static bool PostMessage(int hWnd, int Msg, int wParam, int lParam) { return PostMessage((uint)hWnd, Msg, wParam, lParam); }

        /// <summary>The first queued message for hWnd (any window when 0) within the range; removed with PM_REMOVE.</summary>
        public static LongBool PeekMessage(out tagMSG lpMsg, uint hWnd, int wMsgFilterMin, int wMsgFilterMax, int wRemoveMsg)
        {
            // One queue serves every thread of the process, whereas in Win32 each thread has its
            // own queue and PeekMessage sees only the calling thread's messages.
            lock (FQueue)
            {
                for (int i = 0; i < FQueue.Count; i++)
                {
                    tagMSG m = FQueue[i];
                    if (hWnd != 0 && m.hwnd != hWnd) continue;
                    if ((wMsgFilterMin != 0 || wMsgFilterMax != 0) && (m.message < wMsgFilterMin || m.message > wMsgFilterMax)) continue;
                    if ((wRemoveMsg & PM_REMOVE) != 0) FQueue.RemoveAt(i);
                    lpMsg = m;
                    return true;
                }
            }
            lpMsg = default(tagMSG);
            return false;
        }

        public static LongBool PeekMessage(out tagMSG lpMsg, int hWnd, int wMsgFilterMin, int wMsgFilterMax, int wRemoveMsg)
        {
            return PeekMessage(out lpMsg, (uint)hWnd, wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
        }

        public static int DispatchMessage(ref tagMSG lpMsg)
        {
            TFNWndProc proc;
            lock (FWindows)
                if (!FWindows.TryGetValue(lpMsg.hwnd, out proc) || proc == null) return 0;
            return proc(lpMsg.hwnd, lpMsg.message, lpMsg.wParam, lpMsg.lParam);
        }
    }
}
