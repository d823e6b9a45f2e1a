/*
 * Gathers static helpers used by several units: registry and process lookups for a monitor client,
 * tick-count arithmetic, a digits-and-dots host check, dataset option mapping, hex conversion, an
 * SHA word expansion and an LFSR byte generator. Each class's static constructor first calls
 * RuntimeHelpers.RunClassConstructor on the units it depends on, then runs its own initializer, so
 * those units are set up before any member here is used. DBMonitorClient and CREncryption also
 * pass their Finalization method to a runtime helper as a _FinalizeHandler, and those methods free
 * what static setup or later calls created. Shared state lives in static fields: a lazily created
 * monitor and buffer list, a random generator, and a pinned byte array whose address is kept as an
 * IntPtr. The registry lookups open their key without creating it and free the registry object in
 * a finally block.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Static helpers that find the monitor program through the registry, report the current module
    /// and process, and hold one shared TDBMonitor along with the event and object type codes.
    /// </summary>
    public sealed class DBMonitorClient
    {

        /// <summary>
        /// Shared instance, created on the first GetDBMonitor call and freed by Finalization; it is
        /// null until that first call.
        /// </summary>
        internal static TDBMonitor DBMonitor;

        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string SAppStarted = "Devart.Dac.DBMonitorClient:SAppStarted";

        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string SAppFinished = "Devart.Dac.DBMonitorClient:SAppFinished";

        /// <summary>
        /// Forces each listed unit's static constructor to run, passes Finalization to the runtime
        /// helper, then runs InitializeStatics. C# runs static field initializers before this body,
        /// so DBMonitor is still null at this point.
        /// </summary>
        static DBMonitorClient()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBMonitorMessages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
            // Wraps Finalization in a _FinalizeHandler delegate and passes it to the helper;
            // Finalization is the method that frees DBMonitor.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            InitializeStatics();
        }

        /// <summary>
        /// Returns the file path that GetModuleFileName writes for the module handle from
        /// HInstance. The StringBuilder capacity and the size passed to the call are both 260, so
        /// they must change together.
        /// </summary>
        internal static string GetModuleName()
        {
            StringBuilder buffer=null;
            buffer = new StringBuilder (260);
            Borland.Vcl.Units.Windows.GetModuleFileName(Borland.Vcl.Units.WinUtils.HInstance(), buffer, 260);
            string moduleName;
            moduleName = buffer.ToString();
            return moduleName;
        }

        /// <summary>
        /// GetCurrentProcessId yields an unsigned id, and the cast turns it into the int that
        /// callers receive.
        /// </summary>
        internal static int GetProcessId()
        {
            int processId=0;
            processId = (int) Borland.Vcl.Units.Windows.GetCurrentProcessId();
            return processId;
        }

        /// <summary>
        /// Creates the shared TDBMonitor on the first call and returns that same object on every
        /// later call, so all callers share one monitor.
        /// </summary>
        public static TDBMonitor GetDBMonitor()
        {
            TDBMonitor monitor=null;
            if (DBMonitor == null)
            {
                DBMonitor = new TDBMonitor();
            }
            monitor = DBMonitor;
            return monitor;
        }

        /// <summary>
        /// True only when the path that WhereMonitor reads names an existing file; the registry is
        /// read again on every call.
        /// </summary>
        public static bool HasMonitor()
        {
            bool exists=false;
            exists = Borland.Vcl.Units.SysUtils.FileExists(WhereMonitor());
            return exists;
        }

        /// <summary>
        /// Reads the Self value under the monitor key. OpenKey gets false so a missing key is not
        /// created, and the result then stays null. Free runs in finally, so the registry object is
        /// released even when ReadString throws.
        /// </summary>
        public static string WhereMonitor()
        {
            Borland.Vcl.TRegistry registry=null;
            string path=null;
            registry = new Borland.Vcl.TRegistry(131103);
            try
            {
                if (registry.OpenKey("Software\\Devart\\DBMonitor", false))
                {
                    path = registry.ReadString("Self");
                }
            }
            finally
            {
                registry.Free();
            }
            return path;
        }

        /// <summary>
        /// Same lookup as WhereMonitor, but it reads the Version value and supplies a fallback
        /// text.
        /// </summary>
        public static string GetDBMonitorVersion()
        {
            Borland.Vcl.TRegistry registry=null;
            string version=null;
            registry = new Borland.Vcl.TRegistry(131103);
            try
            {
                if (registry.OpenKey("Software\\Devart\\DBMonitor", false))
                {
                    version = registry.ReadString("Version");
                }
            }
            finally
            {
                registry.Free();
            }
            // When the helper's comparison of version with the empty string gives 0, the caller
            // receives "not available" instead.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(version, "") == 0)
            {
                version = "not available";
            }
            return version;
        }

        /// <summary>
        /// Frees the shared monitor; the empty finally block adds no cleanup of its own.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                DBMonitor.Free();
            }
            finally
            {
            }
        }

        public static void InitializeStatics()
        {
        }

        public DBMonitorClient()
        {
        }

        /// <summary>
        /// Event type codes numbered 0 through 0x10 (16) with no gaps, each fitting in a byte.
        /// </summary>
        public const byte ET_APPSTARTED = 0x0;

        public const byte ET_APPFINISHED = 0x1;

        public const byte ET_CONNECT = 0x2;

        public const byte ET_DISCONNECT = 0x3;

        public const byte ET_BEGIN_TRANS = 0x4;

        public const byte ET_COMMIT = 0x5;

        public const byte ET_ROLLBACK = 0x6;

        public const byte ET_SAVEPOINT = 0x7;

        public const byte ET_PREPARE = 0x8;

        public const byte ET_UNPREPARE = 0x9;

        public const byte ET_EXECUTE = 0xA;

        public const byte ET_FETCH = 0xB;

        public const byte ET_BLOB = 0xC;

        public const byte ET_OBJ_CREATE = 0xD;

        public const byte ET_OBJ_DESTROY = 0xE;

        public const byte ET_CONN_POOL = 0xF;

        public const byte ET_MISC = 0x10;

        /// <summary>
        /// Object type codes 0 through 5, where 0 is OT_UNKNOWN.
        /// </summary>
        public const byte OT_UNKNOWN = 0x0;

        public const byte OT_CONNECTION = 0x1;

        public const byte OT_TRANSACTION = 0x2;

        public const byte OT_COMMAND = 0x3;

        public const byte OT_DATAREADER = 0x4;

        public const byte OT_CONNPOOL = 0x5;
    }

    /// <summary>
    /// Message type codes, the default port and timeout values, and wrap-aware tick arithmetic.
    /// </summary>
    public sealed class DBMonitorMessages
    {

        /// <summary>
        /// Message types use the values 1, 2, 4, 5 and 6; no constant here has the value 3.
        /// </summary>
        public const byte MT_EVENT = 0x1;

        public const byte MT_STARTUP = 0x2;

        public const byte MT_EVENTSTART = 0x4;

        public const byte MT_EVENTEND = 0x5;

        public const byte MT_PING = 0x6;

        /// <summary>
        /// 0x3E8 is 1000.
        /// </summary>
        public const ushort DBMonitorPort = 0x3E8;

        /// <summary>
        /// 0x1388 is 5000, and DefaultSendTimeout below is 1000. Because both are ushort, neither
        /// can go past 65535.
        /// </summary>
        public const ushort DefaultReconnectTimeout = 0x1388;

        public const ushort DefaultSendTimeout = 0x03E8;

        static DBMonitorMessages()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
            InitializeMessageStatics();
        }

        /// <summary>
        /// Returns how many ticks passed from StartTickCount to FinishTickCount on a 32-bit counter
        /// that wraps to zero, so the result is never negative.
        /// </summary>
        public static uint GetTickInterval(uint StartTickCount, uint FinishTickCount)
        {
            uint interval=0;
            // Equal counts give 0. A Finish below Start is read as exactly one wrap of the
            // counter.
            if (FinishTickCount >= StartTickCount)
            {
                interval = FinishTickCount - StartTickCount;
            }
            else
            {
                // Across the wrap the result is the distance up to MaxValue, plus Finish, plus one
                // for the step from MaxValue to 0. Example: Start 4294967290 and Finish 5 give 5 +
                // 5 + 1 = 11. Working left to right keeps every intermediate within uint, because
                // Finish is below Start.
                interval = uint.MaxValue - StartTickCount + FinishTickCount + ((uint) 1);
            }
            return interval;
        }

        public static void InitializeMessageStatics()
        {
        }

        public DBMonitorMessages()
        {
        }

    }

    /// <summary>
    /// TCP helpers: a default timeout, the last Windows error code, and a check that a host name
    /// consists only of digits and dots.
    /// </summary>
    public sealed class CRVioTcp
    {

        /// <summary>
        /// 0x1E is 30.
        /// </summary>
        public const byte DefaultTimeOut = 0x1E;

        static CRVioTcp()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            InitializeVioTcpStatics();
        }

        /// <summary>
        /// Reads GetLastError for the calling thread, so call it before any other Windows call
        /// overwrites that value.
        /// </summary>
        public static int GetSocketError()
        {
            int error=0;
            error = (int) Borland.Vcl.Units.Windows.GetLastError();
            return error;
        }

        /// <summary>
        /// Tells a literal dotted address apart from a name by checking characters only.
        /// </summary>
        internal static bool IsIpAddress([In] string hostname)
        {
            char ch=(char)0;
            int last=0;
            int index=0;
            bool result=false;
            // The result starts true only when the helper's comparison with the empty string is
            // nonzero. Otherwise the scan is skipped and false is returned.
            result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(hostname, "") != 0;
            if (result)
            {
                // The index runs 1-based from first to Length and reads hostname[index-1]. last is
                // raised by one so that the do-while stops right after the final character.
                int first = 1;
                last = ((hostname?.Length ?? 0));
                index = first;
                if (last >= index)
                {
                    last++;
                    do
                    {
                        ch = hostname[index-1];
                        if (ch < '0' || ch > '9')
                        {
                            if (ch != '.')
                            {
                                result = false;
                                break;
                            }
                        }
                        index++;
                    }
                    while (index != last);
                }
            }
            return result;
        }

        public static void InitializeVioTcpStatics()
        {
        }

        public CRVioTcp()
        {
        }

    }

    /// <summary>
    /// Dataset constants, process-wide behaviour switches, a code mapping table and small
    /// conversion helpers.
    /// </summary>
    public sealed class MemDS
    {

        public const byte uaDefault = 0xA;

        public const sbyte rlAny = -0x1;

        public const byte ftFixedWideChar = 0x34;

        /// <summary>
        /// Public static switches with the defaults set here. Because they are static, a change
        /// applies to everything in the process that reads them.
        /// </summary>
        public static bool SendDataSetChangeEventAfterOpen = true;

        public static bool DoNotRaiseExcetionOnUaFail = false;

        public static bool DefaultExpressionOldBehavior = false;

        public static bool LocateExOldBehavior = false;

        public static bool RefreshParamsOnInsert = false;

        /// <summary>
        /// Indexed lookup of 38 entries, so indexes 0 to 37 are valid and any other index throws
        /// IndexOutOfRangeException. Several positions map to 0.
        /// </summary>
        internal static ushort[] DataTypeMap = new ushort[] {0x0, 0x1, 0x3, 0x4, 0x9, 0xA, 0x5, 0xC, 0x1B, 0x6, 0x7, 0x8, 0x15, 0x16, 0x4, 0xD, 0xE, 0xD, 0xE, 0x0, 0x0, 0x0, 0x20, 0x1, 0x19, 0xB, 0xF, 0x11, 0x10, 0x12, 0x0, 0x0, 0x13, 0x0, 0x0, 0x1D, 0x1F, 0x1C};

        /// <summary>
        /// Created on demand by NativeBuffers and null until the first call.
        /// </summary>
        internal static Borland.Vcl.TDBBufferList NativeDBBuffers;

        static MemDS()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Win32Timer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DateUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DBConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeMemDSStatics();
        }

        /// <summary>
        /// Replaces every occurrence of OldSeparator in Value with NewSeparator. When the helper's
        /// comparison of the two separators gives 0, Value is returned unchanged. Example: with ","
        /// and ".", "1,000,5" becomes "1.000.5", because rfReplaceAll leaves no occurrence behind.
        /// </summary>
        public static string ChangeDecimalSeparator([In] string Value, string OldSeparator, string NewSeparator)
        {
            string result=null;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(OldSeparator, NewSeparator) != 0)
            {
                result = Borland.Vcl.Units.SysUtils.StringReplace(Value, OldSeparator, NewSeparator, Borland.Vcl.TReplaceFlags.rfReplaceAll);
            }
            else
            {
                result = Value;
            }
            return result;
        }

        /// <summary>
        /// Creates the shared buffer list on the first call and returns that same list on every
        /// later call.
        /// </summary>
        internal static Borland.Vcl.TDBBufferList NativeBuffers()
        {
            Borland.Vcl.TDBBufferList buffers=null;
            if (NativeDBBuffers != null)
            {
                buffers = NativeDBBuffers;
            }
            else
            {
                NativeDBBuffers = new Borland.Vcl.TDBBufferList();
                buffers = NativeDBBuffers;
            }
            return buffers;
        }

        /// <summary>
        /// Converts the standard locate flags into the extended set. Only case-insensitive and
        /// partial-key are carried over and any other flag is dropped. Example: loCaseInsensitive
        /// with loPartialKey gives lxCaseInsensitive with lxPartialKey, and empty options give the
        /// default with no flags.
        /// </summary>
        internal static TLocateExOptions LocateExOptions(Borland.Vcl.TLocateOptions Options)
        {
            TLocateExOptions result=default(TLocateExOptions);
            if ((Options & Borland.Vcl.TLocateOptions.loCaseInsensitive) != 0)
            {
                result |= TLocateExOptions.lxCaseInsensitive;
            }
            if ((Options & Borland.Vcl.TLocateOptions.loPartialKey) != 0)
            {
                result |= TLocateExOptions.lxPartialKey;
            }
            return result;
        }

        public static void InitializeMemDSStatics()
        {
        }

        public MemDS()
        {
        }

    }

    /// <summary>
    /// Has no members besides its ordered static setup, which forces ExtCtrls, MemData and DAConsts
    /// to initialize first.
    /// </summary>
    public sealed class Win32Timer
    {

        static Win32Timer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeTimerStatics();
        }

        public static void InitializeTimerStatics()
        {
        }

    }

    /// <summary>
    /// Owns the shared random generator and a pinned 16-byte array with its raw address, and
    /// converts between bytes and hexadecimal text.
    /// </summary>
    public sealed class CREncryption
    {

        /// <summary>
        /// Set by InitializeEncryption during static setup and freed by Finalization.
        /// </summary>
        internal static TScRandom Random;

        /// <summary>
        /// Address of KEY_GUID's first element. It is valid only while KEY_GUID_GC keeps the array
        /// pinned.
        /// </summary>
        internal static IntPtr PKEY_GUID;

        /// <summary>
        /// Pinned in InitializeEncryption, so writes through PKEY_GUID and through this array reach
        /// the same 16 bytes.
        /// </summary>
        internal static byte[] KEY_GUID = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

        /// <summary>
        /// ANSI and UTF-16 forms of the uppercase hex digits. Index n gives the digit for nibble
        /// value n, so both arrays must keep exactly 16 entries in this order.
        /// </summary>
        internal static Borland.Delphi.AnsiChar[] HexDigitsAnsi = new Borland.Delphi.AnsiChar[] {(Borland.Delphi.AnsiChar) '0', (Borland.Delphi.AnsiChar) '1', (Borland.Delphi.AnsiChar) '2', (Borland.Delphi.AnsiChar) '3', (Borland.Delphi.AnsiChar) '4', (Borland.Delphi.AnsiChar) '5', (Borland.Delphi.AnsiChar) '6', (Borland.Delphi.AnsiChar) '7', (Borland.Delphi.AnsiChar) '8', (Borland.Delphi.AnsiChar) '9', (Borland.Delphi.AnsiChar) 'A', (Borland.Delphi.AnsiChar) 'B', (Borland.Delphi.AnsiChar) 'C', (Borland.Delphi.AnsiChar) 'D', (Borland.Delphi.AnsiChar) 'E', (Borland.Delphi.AnsiChar) 'F'};

        internal static char[] HexDigitsChars = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

        /// <summary>
        /// Handle that pins KEY_GUID, allocated in InitializeEncryption and freed in Finalization.
        /// </summary>
        internal static System.Runtime.InteropServices.GCHandle KEY_GUID_GC;

        /// <summary>
        /// Forces the listed units to initialize, passes Finalization to the runtime helper, then
        /// creates the generator and pins the key array.
        /// </summary>
        static CREncryption()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRSymmetricAlgorithm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRHashAlgorithm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRRNG).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRCipher).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRSHA1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRMD5).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDECUtil).TypeHandle);
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            InitializeEncryption();
        }

        /// <summary>
        /// Returns the shared generator itself, so every caller draws from the same generator
        /// state.
        /// </summary>
        public static TScRandom _GetRandomGenerator()
        {
            TScRandom generator=null;
            generator = Random;
            return generator;
        }

        /// <summary>
        /// Writes two hex characters for each of the first BufSize bytes of Buffer into Text, which
        /// is passed by reference, at positions 2*index and 2*index+1. BufSize of 0 or less writes
        /// nothing, and BufSize larger than Buffer throws.
        /// </summary>
        internal static void BinToHexW([In] byte[] Buffer, ref string Text, int BufSize)
        {
            int start = 0;
            int index=0;
            int last = BufSize - 1;
            index = start;
            if (last >= index)
            {
                last++;
                do
                {
                    // The high nibble comes first. Example: byte 0x3C gives 0x3C >> 4 = 3, which
                    // is '3', then 0x3C & 0xf = 12, which is 'C'.
                    Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Text, (index << 1) + 1 - 1, HexDigitsChars[Buffer[index] >> 4]);
                    Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Text, (index << 1) + 2 - 1, HexDigitsChars[Buffer[index] & 0xf]);
                    index++;
                }
                while (index != last);
            }
        }

        /// <summary>
        /// Reads BufSize*2 ANSI characters from unmanaged Text, converts them with HexToBin into at
        /// most BufSize bytes, and copies only the returned count of bytes into unmanaged Buffer.
        /// The count is also the return value.
        /// </summary>
        internal static int HexToBinA(IntPtr Text, IntPtr Buffer, int BufSize)
        {
            byte[] hexBytes = System.Text.Encoding.ASCII.GetBytes(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Text, (BufSize << 1)));
            byte[] binary = new byte[BufSize < 0 ? 0 : BufSize];
            int count = Borland.Vcl.Units.Classes.HexToBin(hexBytes, 0, binary, 0, BufSize);
            System.Runtime.InteropServices.Marshal.Copy(binary, 0, Buffer, count);
            return count;
        }

        /// <summary>
        /// Same conversion as HexToBinA, but Text holds UTF-16 characters. Encoding.ASCII turns any
        /// non-ASCII character into '?' before HexToBin sees it.
        /// </summary>
        internal static int HexToBinW(System.IntPtr Text, System.IntPtr Buffer, int BufSize)
        {
            byte[] hexBytes = System.Text.Encoding.ASCII.GetBytes(System.Runtime.InteropServices.Marshal.PtrToStringUni(Text, (BufSize << 1)));
            byte[] binary = new byte[BufSize < 0 ? 0 : BufSize];
            int count = Borland.Vcl.Units.Classes.HexToBin(hexBytes, 0, binary, 0, BufSize);
            System.Runtime.InteropServices.Marshal.Copy(binary, 0, Buffer, count);
            return count;
        }

        /// <summary>
        /// Releases the pin first, after which PKEY_GUID no longer points at fixed memory, and then
        /// frees the generator.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                KEY_GUID_GC.Free();
                Random.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Creates and seeds the LFSR generator, then pins KEY_GUID and records the address of its
        /// first element.
        /// </summary>
        public static void InitializeEncryption()
        {
            Random = new TScRandom_LFSR();
            Random.Randomize();
            // Pinning must happen before the address is taken, otherwise the garbage collector
            // could move the array and leave PKEY_GUID pointing at the old location.
            KEY_GUID_GC = System.Runtime.InteropServices.GCHandle.Alloc(KEY_GUID,System.Runtime.InteropServices.GCHandleType.Pinned);
            PKEY_GUID = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(KEY_GUID,0);
        }

    }

    /// <summary>
    /// Has no members besides its ordered static setup, which makes sure CRTypes and CRHash are
    /// initialized first.
    /// </summary>
    public sealed class CRMD5
    {

        static CRMD5()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRHash).TypeHandle);
            InitializeMd5Statics();
        }

        public static void InitializeMd5Statics()
        {
        }

    }

    /// <summary>
    /// Same as CRMD5: static setup only, with CRTypes and CRHash forced first.
    /// </summary>
    public sealed class CRSHA1
    {

        static CRSHA1()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRHash).TypeHandle);
            InitializeSha1Statics();
        }

        public static void InitializeSha1Statics()
        {
        }
    }

    /// <summary>
    /// Holds SHA word-schedule support: a row of zero words and a delegate that selects the
    /// expansion routine.
    /// </summary>
    public sealed class CRHash
    {

        /// <summary>
        /// Sixteen uint zeros, the same count as the input words that SHABuffer486 reads.
        /// </summary>
        internal static uint[] NullArray = new uint[] {0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0};

        /// <summary>
        /// Delegate bound to SHABuffer486. As a static field initializer it is assigned before the
        /// static constructor body runs.
        /// </summary>
        internal static SHABufferTransform SHABuffer=new SHABufferTransform(SHABuffer486);

        static CRHash()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDECUtil).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRHashAlgorithm).TypeHandle);
            InitializeHashStatics();
        }

        /// <summary>
        /// Expands 16 input words from D into 80 words in S. With Rotate set this is the SHA-1
        /// message schedule; without it, words are plain XORs. S needs at least 80 elements and D
        /// at least 16, or indexing throws.
        /// </summary>
        internal static void SHABuffer486([In]uint[] S, [In]uint[] D, bool Rotate)
        {
            int index=0;
            index = 0;
            do
            {
                // The first 16 words are D's words passed through SwapInteger.
                S[index] = CRDECUtil.SwapInteger(D[index]);
                index++;
            }
            while (index != 16);
            index = 16;
            do
            {
                uint value=0;
                // For index 16 this combines S[13], S[8], S[2] and S[0]. Every index read is below
                // the one being written, so the words fill in order.
                value = S[index - 3] ^ S[index - 8] ^ S[index - 14] ^ S[index - 16];
                if (Rotate)
                {
                    // Rotates left by one bit. Example: 0x80000001 becomes 0x00000003, because the
                    // top bit re-enters at the bottom.
                    S[index] = (uint) ((value << 1) | (value >> 31));
                }
                else
                {
                    S[index] = value;
                }
                index++;
            }
            while (index != 80);
        }

        public static void InitializeHashStatics()
        {
        }

    }

    /// <summary>
    /// Linear-feedback random number support: a constant table, a default seed, and the routine
    /// that produces output bytes.
    /// </summary>
    public sealed class CRRNG
    {

        /// <summary>
        /// A constant table of 34 rows with 2 ushort columns, indexed as [row, column].
        /// </summary>
        internal static ushort[,] LFSRPeriod = new ushort[34,2] {{32, 245}, {40, 156}, {48, 237}, {56, 169}, {64, 216}, {72, 250}, {80, 245}, {96, 187}, {120, 231}, {128, 225}, {144, 169}, {152, 178}, {160, 180}, {176, 189}, {200, 180}, {216, 209}, {304, 252}, {320, 216}, {336, 201}, {352, 189}, {400, 180}, {408, 250}, {440, 216}, {480, 187}, {488, 216}, {504, 250}, {536, 149}, {672, 246}, {712, 156}, {728, 184}, {824, 252}, {1128, 209}, {1232, 243}, {2032, 163}};

        internal static int DefaultSeed = 693258280;

        static CRRNG()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDECUtil).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRCipher).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRSymmetricAlgorithm).TypeHandle);
            InitializeRngStatics();
        }

        /// <summary>
        /// Fills Buffer[Size-1] down to Buffer[0] from the 16-byte register of the TScRandom_LFSR
        /// passed as Self, then saves the final position back to FPtr so the next call continues
        /// from there. A null Buffer leaves everything untouched. Size of 0 or less outputs
        /// nothing, and Size larger than Buffer throws.
        /// </summary>
        internal static void LFSRBuf128(object Self, ref byte[] Buffer, int Size)
        {
            int   position=0;
            byte current= (byte)0;
            ushort feedback= (ushort)0;
            if (Buffer != null)
            {
                // Resumes from the position the previous call saved in FPtr.
                position = (Self as TScRandom_LFSR).FPtr;
                int index = Size - 1;
                if (index >= 0)
                {
                    do
                    {
                        // Each step outputs the current cell, replaces it with the low byte of its
                        // FTable entry, and XORs the high byte into the cell one place below.
                        current = (Self as TScRandom_LFSR).FRegister[position];
                        Buffer[index] = current;
                        feedback = (Self as TScRandom_LFSR).FTable[current];
                        (Self as TScRandom_LFSR).FRegister[position] = (byte) feedback;
                        position--;
                        position &= 0xf;
                        (Self as TScRandom_LFSR).FRegister[position] = (byte) ((Self as TScRandom_LFSR).FRegister[position] ^ (feedback >> 8));
                        // Because + binds tighter than &, this is (position + 2) & 0xf, so the net
                        // move is one cell up. Example: from 5, cell 4 gets the XOR and the
                        // position ends at 6. From 0, cell 15 gets the XOR and the position ends
                        // at 1.
                        position = position + 2 & 0xf;
                        index--;
                    }
                    while (index != -1);
                }
                (Self as TScRandom_LFSR).FPtr = position;
            }
        }

        public static void InitializeRngStatics()
        {
        }

    }
}
