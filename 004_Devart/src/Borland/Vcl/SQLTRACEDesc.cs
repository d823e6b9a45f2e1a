/*
 * Packed interop record: a trace string and three numeric fields, laid out with no padding.
 */
namespace Borland.Vcl
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SQLTRACEDesc
    {
        /// <summary>
        /// Marshalled inline as a fixed 1024-character buffer, not a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x400)]
        public string pszTrace;
        public int eTraceCat;
        public int ClientData;
        public ushort uTotalMsgLen;
    }
}
