/*
 * Declares Win32 functions called through platform invoke: kernel32 INI profile reads and writes,
 * user32 foreground window activation, and volume information queries. The profile functions are
 * internal to this assembly, while the window and volume functions are public.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using GalroVik.FW.MyEnum;

namespace GalroVik.FW
{
    public static class NativeMethods
    {
        #region Profile
        [DllImport("kernel32")]
        internal static extern int WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilename);

        /// <summary>
        /// The size argument is the capacity of sbRetour in characters, and longer values come back
        /// truncated.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder sbRetour, int iIntegerSize, string strFilename);

        /// <summary>
        /// With no CharSet given, the ANSI entry point fills arrRetour with null-separated
        /// key=value entries.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern int GetPrivateProfileSection(string strSection, byte[] arrRetour, int iIntegerSize, string strFilename);

        [DllImport("kernel32.dll")]
        internal static extern int GetPrivateProfileSectionNames(byte[] arrRetour, int iIntegerSize, string strFilename);

        #endregion

        #region Windows
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr handPtr);

        #endregion

        #region FileSystem

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error explain a false return, and the flags arrive
        /// as FileSystemFeature bits.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetVolumeInformation(
            string RootPathName,
            StringBuilder VolumeNameBuffer,
            int VolumeNameSize,
            out uint VolumeSerialNumber,
            out uint MaximumComponentLength,
            out FileSystemFeature FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            int nFileSystemNameSize);

        #endregion
    }
}
