using System;

namespace GalroVik.FW.MyEnum
{
    /// <summary>
    /// Retour d'un dialog bouton
    /// </summary>
    public enum CustomDialogResults
    {
        /// <summary>
        /// None means no button result, for example when the dialog closed without a choice.
        /// </summary>
        None,
        Ok,
        Cancel,
        Yes,
        No
    }

    /// <summary>
    /// Types de boutons pour les boites de dialogue
    /// </summary>
    public enum CustomDialogButtons
    {
        /// <summary>
        /// Button sets shown by a dialog; each value maps to the CustomDialogResults values that
        /// dialog can return.
        /// </summary>
        Ok,
        OkCancel,
        YesNo,
        YesNoCancel
    }

    /// <summary>
    /// Cf http://msdn.microsoft.com/en-us/library/windows/desktop/aa364229%28v=vs.85%29.aspx
    /// </summary>
    [Flags]
    public enum FileSystemFeature : uint
    {
        /// <summary>
        /// The file system supports case-sensitive file names. Refer to FILE_CASE_SENSITIVE_SEARCH for more information.
        /// </summary>
        CaseSensitiveSearch = 0x00000001,
        /// <summary>
        /// The file system preserves the case of file names when it places a name on disk.
        /// </summary>
        CasePreservedNames = 0x00000002,
        /// <summary>
        /// The file system supports Unicode in file names as they appear on disk. A file system that stores file names on disk in 8.3 format, for example, cannot support Unicode.
        /// </summary>
        UnicodeOnDisk = 0x00000004,
        /// <summary>
        /// The file system preserves and enforces access control lists (ACL). An example of this type of file system is the NTFS file system.
        /// </summary>
        PersistentACLS = 0x00000008,
        /// <summary>
        /// Flag values must stay distinct single bits, since [Flags] combines them with bitwise OR.
        /// Members do not need to follow bit order: VolumeIsCompressed is 0x8000 and sits above
        /// SupportsSparseFiles at 0x40.
        /// </summary>
        FileCompression = 0x00000010,
        VolumeQuotas = 0x00000020,
        /// <summary>
        /// A volume that is compressed and supports sparse files reports 0x8000 | 0x40 = 0x8040.
        /// </summary>
        VolumeIsCompressed = 0x00008000,
        /// <summary>
        /// The file system supports sparse files.
        /// </summary>
        SupportsSparseFiles = 0x00000040,
        /// <summary>
        /// The file system supports reparse points. file system guide.
        /// </summary>
        SupportsReparsePoints = 0x00000080,
        /// <summary>
        /// The file system supports object identifiers.
        /// </summary>
        SupportsObjectIDs = 0x00010000,
        /// <summary>
        /// The file system supports the Encrypted File System (EFS).
        /// </summary>
        SupportsEncryption = 0x00020000,
        /// <summary>
        /// The file system supports named streams.
        /// </summary>
        NamedStreams = 0x00040000,
        /// <summary>
        /// The specified volume is read-only.
        /// </summary>
        ReadOnlyVolume = 0x00080000,
        /// <summary>
        /// The specified volume supports a single sequential write.
        /// </summary>
        SequentialWriteOnce = 0x00100000,
        /// <summary>
        /// The specified volume supports transactions.
        /// </summary>
        SupportsTransactions = 0x00200000,
    }
}
