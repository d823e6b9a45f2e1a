/*
 * Provides process-wide support code for the client library layer. It defines property and data
 * type codes, converts TDateTime to and from the server's integer date and time encoding, turns
 * scaled 64-bit integers into TBcd, and splits or builds connection strings from host, port,
 * protocol and file name. The static constructor hands over Finalization and then runs
 * InitializeGlobals. InitializeGlobals creates the shared critical section and SQL info object,
 * and builds a 25-byte unmanaged thunk that forwards native event notifications to EventCallback,
 * which signals an alerter thread. AllocIBDACWnd creates a hidden window whose WndProc passes an
 * event name and count to an alerter on that window's thread, and Finalization releases these
 * shared resources.
 */
namespace Devart.IbDac.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.Dac.IbDacProvider;

    public sealed partial class IBCClassesUni
    {
        #region classic

        #region Constants

        /// <summary>
        /// Data type codes start at 101. The pr codes below are prGDSBase (1000) plus an offset,
        /// and the offsets 14 and 25 are not assigned here.
        /// </summary>
        public const byte dtDbKey = 101;
        public const byte dtFixedChar = 102;
        public const byte dtFixedWideChar = 103;
        public const byte dtExtBytes = 104;

        public const ushort prGDSBase = 1000;
        public const ushort prCharset = prGDSBase + 1;
        public const ushort prUseUnicode = prGDSBase + 2;
        public const ushort prRole = prGDSBase + 3;
        public const ushort prDBSQLDialect = prGDSBase + 4;
        public const ushort prSQLDialect = prGDSBase + 5;
        public const ushort prCharLength =  prGDSBase + 6;
        public const ushort prOptimizedNumerics = prGDSBase + 7;
        public const ushort prEnableMemos = prGDSBase + 8;
        public const ushort prAutoClose = prGDSBase + 9;
        public const ushort prCursor = prGDSBase + 10;
        public const ushort prPlan = prGDSBase + 11;
        public const ushort prQueryRowsAffected = prGDSBase + 12;
        public const ushort prParsedSQLType = prGDSBase + 13;
        public const ushort prDeferredBlobRead = prGDSBase + 15;
        public const ushort prStreamedBlobs = prGDSBase + 16;
        public const ushort prCacheBlobs = prGDSBase + 17;
        public const ushort prComplexArrayFields = prGDSBase + 18;
        public const ushort prCacheArrays = prGDSBase + 19;
        public const ushort prDeferredArrayRead = prGDSBase + 20;
        public const ushort prBooleanDomainFields = prGDSBase + 21;
        public const ushort prClientLibrary = prGDSBase + 22;
        public const ushort prSimpleNumericMap = prGDSBase + 23;
        public const ushort prProtocol = prGDSBase + 24;
        public const ushort prRowsInserted = prGDSBase + 26;
        public const ushort prRowsUpdated = prGDSBase + 27;
        public const ushort prRowsDeleted = prGDSBase + 28;
        public const ushort prEnableLargeint = prGDSBase + 29;
        public const ushort prInsertMode = prGDSBase + 30;
        public const ushort prRowsPerBatch = prGDSBase + 31;
        public const ushort prSetDomainNames = prGDSBase + 32;
        
        public const ushort LocalBufferLen = 1024;
        public const ushort HugeLocalBufferLen = 20480;
        public const byte IBC_MAX_EVENTS = 15;  // Maximum number of events that would be listened at a time in IBEvents
        public const byte IBC_MAX_EVENT_LENGTH = 64; // Maximum length of the event that would be listened at a time in IBEvents

        #endregion

        #region Variables

        public static int IntegerPrecision = 10;
        public static int FloatPrecision = 16;
        public static bool DisableReturningKeyword = false;

        /// <summary>
        /// GlobalCS and IBCSQLInfo are created in InitializeGlobals and freed in Finalization, and
        /// are shared by every caller in the process.
        /// </summary>
        internal static TCriticalSection GlobalCS;
        /// <summary>
        /// Handle of the hidden window. Zero means AllocIBDACWnd has not created it yet, and
        /// Finalization destroys it only when it is nonzero.
        /// </summary>
        internal static uint hIBDACWindow = 0;
        /// <summary>
        /// Unmanaged copy of ISCCallbackCode, allocated with AllocHGlobal in InitializeGlobals and
        /// released in Finalization.
        /// </summary>
        internal static IntPtr ISCCallbackPtr;
        /// <summary>
        /// Keeps the EventCallback delegate referenced for as long as native code may call it
        /// through the patched thunk. It is freed in Finalization.
        /// </summary>
        internal static GCHandle HISCCallback;
        internal static TIBCSQLInfo IBCSQLInfo;

        /// <summary>Marshals the event callback delegate to its native function pointer (the struct's one field).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CallbackHolder
        {
            public TISC_CALLBACK Ptr;
        }
        /// <summary>
        /// InitializeGlobals copies these 25 bytes to ISCCallbackPtr and then writes the native
        /// pointer of EventCallback at offset 17, which fills the address placeholder.
        /// </summary>
        internal static byte[] ISCCallbackCode = new byte[(25 - 1) + 1] {                    
            // On the stack we have:
            // [ebp + 16] = Pointer to the updated buffer
            // [ebp + 12] = Length
            // [ebp + 8] = Pointer to param
            // [ebp + 4] = return address
            // [ebp + 0] = old ebp
            //
            // The three parameters are pushed again in the same order
            // and the callback method is called.
            0x55, //          push    ebp
            0x8B, 0xEC, //    mov     ebp,esp
            0x8B, 0x45, 0x10, // mov     eax,[ebp+$10]
            0x50, //          push    eax
            0x66, 0x8B, 0x45, 0x0C, // mov     ax,[ebp+0c]
            0x50, //          push    eax
            0x8B, 0x45, 0x08, // mov     eax,[ebp+8]
            0x50, //          push    eax
            0xB8, 0x00, 0x00, 0x00, 0x00, // mov eax,<address of method>
            0xFF, 0xD0,//     call    eax
            0x5D, //          pop     ebp
            0xC3, //          ret
        };
        /// <summary>
        /// Class record for the hidden window. AllocIBDACWnd fills hInstance before registering it,
        /// and the static field keeps the WndProc delegate referenced.
        /// </summary>
        internal static tagWNDCLASS WndClass = new tagWNDCLASS
        {
            style = 0,
            lpfnWndProc = new TFNWndProc(WndProc),
            cbClsExtra = 0,
            cbWndExtra = 0,
            hInstance = 0,
            hIcon = 0,
            hCursor = 0,
            hbrBackground = 0,
            lpszMenuName = "",
            lpszClassName = "IBDACUtilWnd"
        };

        /// <summary>
        /// Finalization is passed as a _FinalizeHandler before InitializeGlobals runs, so the
        /// cleanup routine is in place before any global resource exists.
        /// </summary>
        static IBCClassesUni()
        {
            System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            InitializeGlobals();
        }

        /// <summary>
        /// Handles message 1025 itself and hands every other message to DefWindowProc. The result
        /// is 0 for message 1025 and whenever an exception is caught.
        /// </summary>
        internal static int WndProc([HWND] uint hWindow, uint Msg, int wParam, int lParam)
        {
            int result = 0; //-V3008

            try
            {
                if (Msg == 1025)
                {
                    // wParam and lParam carry GC handles. The alerter's handle is only read, while
                    // the event pack's handle is freed here, so each message consumes its own pack
                    // handle.
                    TGDSAlerter Alerter = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TGDSAlerter;
                    ClassFactoryHolder EventPack = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as ClassFactoryHolder;
                    MemUtils.FreeGCHandle(new IntPtr(lParam));

                    try
                    {
                        Alerter.DoOnEvent(EventPack.Name, EventPack.Count);
                    }
                    finally
                    {
                        // The pack is released in finally, so it is freed even when DoOnEvent
                        // throws.
                        EventPack.Free();
                    }
                }
                else
                    result = Windows.DefWindowProc(hWindow, Msg, wParam, lParam);
            }
            catch (Exception E)
            {
                // A non-Exception throw is unwrapped. It is exposed through System.LastError for
                // the duration of ApplicationHandleException and cleared afterwards, so nothing
                // propagates out of the window procedure.
                object ExceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                System.LastError = ExceptionObject;
                if (Classes.ApplicationHandleException != null)
                    Classes.ApplicationHandleException(null);
                System.LastError = null;
            }


            return result;
        }

        /// <summary>
        /// Creates the hidden window once. Later calls do nothing while hIBDACWindow is nonzero.
        /// </summary>
        public static void AllocIBDACWnd()
        {
            TWndClassInfo TempClass;
            IntPtr WndProcPtr;
            bool ClassRegistered;

            if (hIBDACWindow == 0)
            {
                WndClass.hInstance = WinUtils.HInstance();
                ClassRegistered = Windows.GetClassInfo(WinUtils.HInstance(), WndClass.lpszClassName, out TempClass) != 0; //-V3008 //-V3022

                IntPtr UtilWindowClassPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagWNDCLASS)));
                try
                {
                    Marshal.StructureToPtr(WndClass, UtilWindowClassPtr, false);
                    // Reads the pointer-sized value at offset 4 of the marshaled class record and
                    // compares it with the lpfnWndProc of an already registered class of the same
                    // name.
                    WndProcPtr = Marshal.ReadIntPtr(UtilWindowClassPtr, 4);
                }
                finally
                {
                    Marshal.FreeHGlobal(UtilWindowClassPtr);
                }

                // A class of this name that is registered with a different procedure is
                // unregistered and then registered again from WndClass. A matching class is reused
                // as it is.
                if (!ClassRegistered || TempClass.lpfnWndProc != WndProcPtr)
                {
                    if (ClassRegistered)
                        Windows.UnregisterClass(WndClass.lpszClassName, WinUtils.HInstance());

                    hIBDACWindow = Windows.RegisterClass(ref WndClass);
                }

                hIBDACWindow = Windows.CreateWindowEx(128, "IBDACUtilWnd", "", 
                    unchecked((uint)Windows.WS_POPUP), 0, 0, 0, 0, 0, 0, WinUtils.HInstance(), IntPtr.Zero);

                if (hIBDACWindow == 0)
                    System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 1271);


                // The created window's procedure is then set to the pointer read from the
                // marshaled class record.
                Windows.SetWindowLong(hIBDACWindow, Windows.GWL_WNDPROC, (int)WndProcPtr);
            }
        }

        /// <summary>
        /// Entered from native code through the thunk, with P being a GC handle to a
        /// TGDSAlerterThread. A zero P is ignored. Otherwise the thread's result buffer is updated
        /// from Length and Updated, and its FSignal is set.
        /// </summary>
        internal static void EventCallback(IntPtr P, Int16 Length, IntPtr Updated)
        {
            TGDSAlerterThread AlerterThread;

            if (P != IntPtr.Zero)
            {
                AlerterThread = MemUtils.GetGCHandleTarget(P) as TGDSAlerterThread;
                AlerterThread.UpdateResultBuffer(Length, Updated);
                AlerterThread.FSignal.SetEvent();
            }
        }

        #endregion

        /// <summary>
        /// Swaps the two bytes with XOR. For 0x1234, (byte)(0x1234 ^ 0x12) = 0x26, and 0x1234 ^
        /// 0x2626 = 0x3412.
        /// </summary>
        public static ushort Reverse2(ushort Value) => unchecked((ushort)(Value ^ (((byte)(Value ^ (Value >> 8))) ^ unchecked((uint)((byte)(Value ^ (Value >> 8)))) << 8))); //-V3079
        /// <summary>
        /// Reverses the byte order, so 0x11223344 becomes 0x44332211.
        /// </summary>
        public static uint Reverse4(uint Value) => unchecked(((((uint)((byte)Value) << 24) | ((uint)((byte)(Value >> 8)) << 16)) | (uint)(((byte)(Value >> 16)) << 8)) | (Value >> 24)); //-V3079
        /// <summary>
        /// Byte size of a descriptor area with n variables: a fixed header plus n per-variable
        /// blocks, sized by layout type and pointer size. For example, n = 2 under vtGDS7 in a 32-bit
        /// process gives 20 + 2 * 300 = 620.
        /// </summary>
        public static int XSQLDA_LENGTH(int n, TXSQLVARType XSQLVARType) => TSQLVARAccessor.XSQLDA_HEADER_LENGTH() + n * TSQLVARAccessor.XSQLVAR_LENGTH(XSQLVARType);
    
        /// <summary>
        /// Writes two Int32 values to Buf. The truncated day number plus 15018 goes at offset 0,
        /// and the absolute day fraction times 8.64E+08 goes at offset 4. For example, 1.5 gives
        /// 15019 and 432,000,000.
        /// </summary>
        public static void DateTimeToSQLTimeStamp(TDateTime DateTime, IntPtr Buf)
        {
            int DateInt = unchecked((int)(TDateTime.op_Trunc(DateTime) + 15018L));
            int TimeInt;
            // The fraction is below 1, so the checked cast stays under 864,000,000. Abs keeps the
            // time positive for negative dates; SQLTimeStampToDateTime undoes that.
            TimeInt = checked((int)global::System.Math.Round(global::System.Math.Abs(System.Frac((double)DateTime)) * 8.64E+08));
            Marshal.WriteInt32(Buf, DateInt);
            Marshal.WriteInt32(Buf, 4, TimeInt);
        }

        /// <summary>
        /// Stores only the day number plus 15018; the time of day is dropped.
        /// </summary>
        public static void DateTimeToSQLDate(TDateTime DateTime, IntPtr Buf)
        {
            int DateInt = unchecked((int)(TDateTime.op_Trunc(DateTime) + 15018L));
            Marshal.WriteInt32(Buf, DateInt);
        }

        /// <summary>
        /// Stores only the time of day, so 0.75 becomes 648,000,000 and the date part is dropped.
        /// </summary>
        public static void DateTimeToSQLTime(TDateTime DateTime, IntPtr Buf)
        {
            int TimeInt;

            TimeInt = checked((int)global::System.Math.Round(global::System.Math.Abs(System.Frac((double)DateTime)) * 8.64E+08));
            Marshal.WriteInt32(Buf, TimeInt);
        }

        /// <summary>
        /// Inverse of DateTimeToSQLTimeStamp, writing the double's bits as 8 bytes to Buf. For a
        /// negative date the time is subtracted: -1.25 was stored as 15017 and 216,000,000, and it
        /// decodes to -1 - 0.25 = -1.25.
        /// </summary>
        public static void SQLTimeStampToDateTime(IntPtr ib_date, IntPtr Buf)
        {
            TDateTime Date = (TDateTime)(Marshal.ReadInt32(ib_date) - 15018);
            TDateTime Time;
            Time = (TDateTime)(Marshal.ReadInt32(ib_date, 4) / 8.64E+08);

            TDateTime DateTime;
            if (Date < (TDateTime)0)
                DateTime = (TDateTime)(Date - Time);
            else
                DateTime = (TDateTime)(Date + Time);

            Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits((double)DateTime));
        }

        public static void SQLDateToDateTime(IntPtr ib_date, IntPtr Buf)
        {
            // The day number minus 15018, with no time part.
            TDateTime DateTime = (TDateTime)(Marshal.ReadInt32(ib_date) - 15018);

            Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits((double)DateTime));
        }

        public static void SQLTimeToDateTime(IntPtr ib_time, IntPtr Buf)
        {
            TDateTime DateTime;
            // A fraction of a day, with no date part. For example, 432,000,000 becomes 0.5.
            DateTime = (TDateTime)(Marshal.ReadInt32(ib_time) / 8.64E+08);

            Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits((double)DateTime));
        }

        /// <summary>
        /// Builds a TBcd for Value / 10^Scale. The sign is removed first and added back as a
        /// leading "-" on the text.
        /// </summary>
        public static TBcd DBDecimalToBcd(long Value, int Scale)
        {
            bool negative;
            string S, Digits;
            int I, I1, Idx;
            TBcd Result = default;

            if (Value < 0L)
            {
                Value = -Value;
                negative = true;
            }
            else
                negative = false;

            S = SysUtils.IntToStr(Value);
            Idx = S?.Length ?? 0;
            // When the digit count Idx is at most Scale, the text is built as a fraction of length
            // Scale + 2. Zero skips this branch and becomes "0".
            if (Idx <= Scale && Value != 0L)
            {
                Digits = S;
                S = string.Empty.PadRight(Scale + 2);
                // Position 2 gets the decimal separator, and positions beyond Scale - Idx + 2 take
                // the digits in order. Every other position gets '0'. For Value 5 and Scale 3 the
                // bound is 4, so positions 1, 3 and 4 get '0' and position 5 gets '5'.
                for (I1 = 1, I = Scale + 2; I1 <= I; I1++)
                {
                    if (I1 == 2)
                        System.__ncafe2d68e7e29d260da0ace1(ref S, I1 - 1, SysUtils.DecimalSeparator[0]);
                    else
                        if (I1 > Scale - Idx + 2)
                        System.__ncafe2d68e7e29d260da0ace1(ref S, I1 - 1, Digits[I1 - (Scale - Idx + 2) - 1]);
                    else
                        System.__ncafe2d68e7e29d260da0ace1(ref S, I1 - 1, '0');
                }
            }
            else
                S = SysUtils.IntToStr(Value);

            if (negative)
                S = "-" + S;

            Result = FMTBcd.StrToBcd(S);
            Result.daz();
            
            // When there are more digits than Scale, the plain integer BCD gets Scale written into
            // the places bits of byte 1. For example, 12345 with Scale 2 is marked as having two
            // decimal places.
            if (Idx > Scale && Scale > 0)
            {
                byte[] arrayBcd = TBcd.ToBytes(Result);
                arrayBcd[1] = (byte)(Result.SignSpecialPlaces | Scale);

                Result = TBcd.FromBytes(arrayBcd);
                Result.daz();
            }
            return Result;
        }

        /// <returns> Returns the position of the file name in the Database string, or -1</returns>
        public static int GetDBNamePos(string Database)
        {
            // Examples: "srv:/db/x.gdb" finds ':' at 4 and returns 5. "C:\db.gdb" finds ':' at 2,
            // but '\' follows it, so the result is -1 as for a local path. A name starting with
            // "\\" returns the position after the next backslash past that prefix.
            int result = System.Pos("\\\\", Database);
            if (result == 1)
                result = System.Pos("\\", System.__n96faef23f3f411bd0cf79c45(Database, 3, int.MaxValue)) + 3;
            else
            {
                result = System.Pos("@", Database);
                if (result > 0)
                    result += 1;
                else
                {
                    result = System.Pos(":", Database);
                    if (result > 0)
                        if ((Database?.Length ?? 0) > result + 1 && Database[result + 1 - 1] != '\\')
                            result += 1;
                        else
                            result = -1;
                    else
                        result = -1;
                }
            }

            return result;
        }

        /// <summary>
        /// Prefixes FileName with a server part chosen by Protocol. For example, Host "srv" with an
        /// empty Port over TCP gives "srv/3050:" + FileName. Any other protocol adds no prefix.
        /// </summary>
        public static string GetFullDatabaseName(string Host, string Port, _TIBCProtocol Protocol, string FileName)
        {
            string Result = "";
            string aPort = "";
            
            if (System.__n5c13c701d68c16d38d30a747(Host, "") != 0)
                switch (Protocol)
                {
                    case _TIBCProtocol._TCP:
                        // A port already embedded in Host is kept, and only ":" is appended.
                        if (GetPortFromHost(Host, ref aPort))
                            Result = Host + ":";
                        else
                        {
                            aPort = Port;
                            if (System.__n5c13c701d68c16d38d30a747(aPort, "") == 0)
                                aPort = "3050";

                            // Avoids a doubled separator when Host already ends with '/'. The same
                            // check is made with '@' in the NetBEUI branch.
                            if (Host[(Host?.Length ?? 0) - 1] != '/')
                                Result = Host + "/" + aPort + ":";
                            else
                                Result = Host + aPort + ":";
                        }

                        break;
                    case _TIBCProtocol._NetBEUI:
                        
                        if (GetPortFromHost(Host, ref aPort))
                            Result = "\\\\" + Host + "\\";
                        else
                        {
                            aPort = Port;
                            if (System.__n5c13c701d68c16d38d30a747(aPort, "") == 0)
                                aPort = "gds_db";

                            if (Host[(Host?.Length ?? 0) - 1] != '@')
                                Result = "\\\\" + Host + "@" + aPort + "\\";
                            else
                                Result = "\\\\" + Host + aPort + "\\";
                        }

                        break;
                    case _TIBCProtocol._SPX:
                        Result = Host + "@";
                        break;
                }
            
            Result += FileName;
            return Result;
        }
        
        /// <summary>
        /// Splits Database using GetDBNamePos. The character just before the file name selects the
        /// protocol: '@' for SPX, ':' for TCP and '\' for NetBEUI.
        /// </summary>
        public static void ParseDatabaseName(string Database, ref string Host,
            ref string Port, ref _TIBCProtocol Protocol, ref string FileName, [DefaultParameterValue(true)] bool ParsePort)
        {
            int DBNamePos = GetDBNamePos(Database);
            
            if (DBNamePos > 0)
            {
                int I;
                // DBNamePos is 1-based, so this index reads the separator just before the file
                // name.
                switch (Database[DBNamePos - 1 - 1])
                {
                    case '@':
                        Protocol = _TIBCProtocol._SPX;
                        Host = System.__n96faef23f3f411bd0cf79c45(Database, 1, DBNamePos - 2);
                        Port = "";
                        break;
                    case ':':
                        Protocol = _TIBCProtocol._TCP;
                        Host = System.__n96faef23f3f411bd0cf79c45(Database, 1, DBNamePos - 2);
                        // When ParsePort is false, Port keeps the caller's value in the TCP and
                        // NetBEUI cases.
                        if (ParsePort)
                        {
                            I = System.Pos("/", Host);
                            if (I > 0 && (Host?.Length ?? 0) > I)
                            {
                                Port = System.__n96faef23f3f411bd0cf79c45(Host, I + 1, int.MaxValue);
                                Host = System.__n96faef23f3f411bd0cf79c45(Host, 1, I - 1);
                            }
                            else
                                Port = "3050";
                        }
                        break;
                    case '\\':
                        Protocol = _TIBCProtocol._NetBEUI;
                        Host = System.__n96faef23f3f411bd0cf79c45(Database, 3, DBNamePos - 4);
                        if (ParsePort)
                        {
                            I = System.Pos("@", Host);
                            if (I > 0 && (Host?.Length ?? 0) > I)
                            {
                                Port = System.__n96faef23f3f411bd0cf79c45(Host, I + 1, int.MaxValue);
                                Host = System.__n96faef23f3f411bd0cf79c45(Host, 1, I - 1);
                            }
                            else
                                Port = "gds_db";
                        }
                        break;
                }
                FileName = System.__n96faef23f3f411bd0cf79c45(Database, DBNamePos, int.MaxValue);
            }
            else
            {
                // A name without a server part is treated as local. Host is empty, TCP is used
                // with port 3050, and the whole string becomes FileName.
                Host = "";
                Protocol = _TIBCProtocol._TCP;
                Port = "3050";
                FileName = Database;
            }
        }
            
        /// <summary>
        /// Checks for '/' first and then '@'. Port is set and true is returned only when the
        /// separator is found and is not the last character, so "srv/" returns false.
        /// </summary>
        public static bool GetPortFromHost(string Host, ref string Port)
        {
            int I;
            bool result = false;

            I = System.Pos("/", Host);
            if (I > 0 && (Host?.Length ?? 0) > I)
            {
                Port = System.__n96faef23f3f411bd0cf79c45(Host, I + 1, int.MaxValue);
                result =  true;
            }
            else
            {
                I = System.Pos("@", Host);
                if (I > 0 && (Host?.Length ?? 0) > I)
                {
                    Port = System.__n96faef23f3f411bd0cf79c45(Host, I + 1, int.MaxValue);
                    result = true;
                }
            }

            return result;
        }

        //finalization
        public static void Finalization()
        {
            // Releases the SQL info object, the window if one exists, the delegate handle, the
            // unmanaged thunk and finally the critical section.
            try
            {
                IBCSQLInfo.Free();

                if (hIBDACWindow != 0)
                    Windows.DestroyWindow(hIBDACWindow);

                HISCCallback.Free();

                Marshal.FreeHGlobal(ISCCallbackPtr);

                GlobalCS.Free();
            }
            finally
            {
            }
        }

        //initialization
        public static void InitializeGlobals()
        {
            // Creates the critical section and SQL info object before the thunk is built.
            GlobalCS = new TCriticalSection();
            IBCSQLInfo = new TIBCSQLInfo(null);

            // Copies the 25-byte thunk into unmanaged memory, so native code can call it at
            // ISCCallbackPtr.
            ISCCallbackPtr = Marshal.AllocHGlobal(25);
            Marshal.Copy(ISCCallbackCode, 0, ISCCallbackPtr, 25);

            {
                CallbackHolder Temp = default(CallbackHolder);

                IntPtr pTemp = Marshal.AllocHGlobal(20);

                try
                {
                    Temp.Ptr = new TISC_CALLBACK(EventCallback);
                    // The GCHandle stops the delegate from being collected while the thunk still
                    // points to it.
                    HISCCallback = GCHandle.Alloc(Temp.Ptr as object, GCHandleType.Normal);
                    Marshal.StructureToPtr(Temp, pTemp, false);
                    // Marshaling the holder yields the delegate's native function pointer. That
                    // pointer is read back and written into the thunk at offset 17, and the
                    // temporary buffer is freed afterwards.
                    Marshal.WriteIntPtr(ISCCallbackPtr, 17, Marshal.ReadIntPtr(pTemp));
                }
                finally
                {
                    Marshal.FreeHGlobal(pTemp);
                }

            }
        }

        #endregion
    }
}
