using System;
using System.Runtime.InteropServices;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit MemData: the in-memory record engine's globals (piece size of blobs, wait cursor hooks,
    /// application title) and the data type codes that field descriptors carry.
    /// </summary>
    public sealed partial class MemData
    {
        public const ushort dtUnknown = 0;
        public const ushort dtString = 1;
        public const ushort dtSmallint = 3;
        public const ushort dtInteger = 4;
        public const ushort dtFloat = 5;
        public const ushort dtDate = 6;
        public const ushort dtTime = 7;
        public const ushort dtDateTime = 8;
        public const ushort dtWord = 9;
        public const ushort dtBoolean = 10;
        public const ushort dtLargeint = 11;
        public const ushort dtCurrency = 12;
        public const ushort dtBlob = 13;
        public const ushort dtMemo = 14;
        public const ushort dtObject = 15;
        public const ushort dtReference = 16;
        public const ushort dtArray = 17;
        public const ushort dtTable = 18;
        public const ushort dtVariant = 19;
        public const ushort dtExtString = 20;
        public const ushort dtBytes = 21;
        public const ushort dtVarBytes = 22;
        public const ushort dtExtVarBytes = 23;
        public const ushort dtWideString = 25;
        public const ushort dtExtWideString = 26;
        public const ushort dtBCD = 27;
        public const ushort dtFMTBCD = 28;
        public const ushort dtGuid = 29;
        public const ushort dtWideMemo = 30;
        public const ushort dtSQLTimeStamp = 31;
        public const ushort dtCursor = 32;

        public static int DefaultPieceSize = 64 * 1024 - 22;
        public static int MaxArrayItem = 1024;
        /// <summary>
        /// Tolerance of date-time comparisons in filters, in days (one millisecond).
        /// </summary>
        public static double DateTimeFilterDelta = 1.0 / 86400000.0;

        /// <summary>
        /// Set by the GUI part to show and hide a wait cursor; nothing is shown when unset.
        /// </summary>
        public static Action StartWaitProc;
        public static Action StopWaitProc;

        static MemData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        }

        public MemData()
        {
        }

        public static void StartWait()
        {
            if (StartWaitProc != null)
                StartWaitProc();
        }

        public static void StopWait()
        {
            if (StopWaitProc != null)
                StopWaitProc();
        }

        public static string ApplicationTitle()
        {
            string Result = System.AppDomain.CurrentDomain.FriendlyName;
            if (Result.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                Result = Result.Substring(0, Result.Length - 4);
            return Result;
        }

        /// <summary>
        /// The data area of a blob piece starts right after its header.
        /// </summary>
        public static unsafe IntPtr PieceData(PPieceHeader Piece)
        {
            return (IntPtr)Piece + sizeof(TPieceHeader);
        }

        public static unsafe IntPtr PieceUsedPtr(PPieceHeader Piece)
        {
            return (IntPtr)Piece + sizeof(TPieceHeader) + Piece.Used;
        }

        /// <summary>
        /// True for the data types whose record slot holds a handle to a TSharedObject.
        /// </summary>
        public static bool IsComplexFieldType(ushort DataType)
        {
            switch (DataType)
            {
                case dtBlob:
                case dtMemo:
                case dtWideMemo:
                case dtObject:
                case dtReference:
                case dtArray:
                case dtTable:
                case dtCursor:
                case dtVariant:
                    return true;
            }
            return false;
        }

        public static bool IsBlobFieldType(ushort DataType)
        {
            return DataType == dtBlob || DataType == dtMemo || DataType == dtWideMemo;
        }
    }
}
