using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    // Types the Dac files use and no file declared: the records that hold the state shared by a
    // method and its nested routines (named as their callers name them), class references taken
    // as Self, callbacks and the Windows records of the COM and service APIs.

    public partial class TMemDataSet
    {
        /// <summary>
        /// State of an indexed locate: the key fields (TFieldDesc) and values, their converted
        /// buffers and types, and the record range still searched.
        /// </summary>
        protected internal struct eu
        {
            public TDAList KeyFields;
            public object KeyValues;
            public TLocateExOptions Options;
            public int FieldCount;
            public int IndexedFieldCount;
            public bool CalcKeyFields;
            public IntPtr[] Values;
            public int[] Types;
            public TFieldDesc FieldDesc;
            public int FirstRecNo;
            public int LastRecNo;
        }
    }

    public partial class TDALoader
    {
        /// <summary>
        /// State of LoadFromDataSet: the source dataset and, per loader column, the source field
        /// number.
        /// </summary>
        protected internal struct hy
        {
            public TDataSet DataSet;
            public int[] ColNo;
        }
    }

    public partial class TDALoaderUtils
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bhe : DelphiClassRef
        {
            public static bhe Instance;

            static bhe()
            {
                Instance = new bhe();
            }

            public bhe()
            {
                FInstanceTypeHandle = typeof(TDALoaderUtils).TypeHandle;
            }
        }
    }

    public partial class TDAMapRules
    {
        /// <summary>
        /// Parser shared by ParseRule and its lexem helpers.
        /// </summary>
        protected internal struct RuleParseState
        {
            public TParser Parser;
        }
    }

    public partial class TDADataSetUpdater
    {
        protected internal struct StatementInfo
        {
            public TStatementType StatementType;
        }

        protected internal struct StatementContext
        {
            public TStatementTypes StatementTypes;
        }
    }

    public partial class TCREncryptor
    {
        /// <summary>
        /// Decryption of one value: where its bytes are, the hash length and the outcome.
        /// </summary>
        protected internal struct DecryptState
        {
            public IntPtr Data;
            public int HashLen;
            public bool Result;
        }
    }

    public partial class TCRBlobData
    {
        /// <summary>
        /// Pieces being built while line breaks are added or removed: the new chain, the piece
        /// and place being written, and where the source is read.
        /// </summary>
        protected internal struct CRUnicodeAddContext
        {
            public PPieceHeader FirstPiece;
            public PPieceHeader LastPiece;
            public PPieceHeader DestPiece;
            public IntPtr Dest;
            public IntPtr DestEnd;
            public IntPtr Source;
            public IntPtr SourceStart;
            public int Used;
        }

        protected internal struct CRUnicodeRemoveContext
        {
            public PPieceHeader FirstPiece;
            public PPieceHeader LastPiece;
            public PPieceHeader DestPiece;
            public IntPtr Dest;
            public IntPtr DestEnd;
            public IntPtr Source;
            public IntPtr SourceStart;
            public int Used;
        }

        protected internal struct CRStringAddContext
        {
            public PPieceHeader FirstPiece;
            public PPieceHeader LastPiece;
            public PPieceHeader DestPiece;
            public IntPtr Dest;
            public IntPtr DestEnd;
            public IntPtr Source;
            public IntPtr SourceStart;
            public int Used;
        }

        protected internal struct CRStringRemoveContext
        {
            public PPieceHeader FirstPiece;
            public PPieceHeader LastPiece;
            public PPieceHeader DestPiece;
            public IntPtr Dest;
            public IntPtr DestEnd;
            public IntPtr Source;
            public IntPtr SourceStart;
            public int Used;
        }
    }

    /// <summary>
    /// Fills Size bytes of Buffer from the generator's register.
    /// </summary>
    public delegate void LfsrFunction(object Self, ref byte[] Buffer, int Size);

    /// <summary>
    /// One SHA block transform: reads the state S, writes D.
    /// </summary>
    public delegate void SHABufferTransform(uint[] S, uint[] D, bool Rotate);

    public delegate void TDAPutDataEvent(object Sender);

    /// <summary>
    /// One event the DBMonitor client sends: what ran (SQL, parameters), on which object, its
    /// outcome and the call stack.
    /// </summary>
    public struct TMonitorEvent
    {
        public uint EventID;
        public int EventType;
        public string Description;
        public uint ObjectID;
        public string ObjectName;
        public string ObjectType;
        public string ObjectTypeName;
        public uint ParentID;
        public string ParentName;
        public string ParentType;
        public string ParentTypeName;
        public string SQL;
        public string Params;
        public string CallStack;
        public bool Failed;
        public string ErrorText;
        public int RowsAffected;
    }

    /// <summary>
    /// Windows XACTOPT: options of a distributed transaction.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CRXACTOPT
    {
        public uint ulTimeout;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] szDescription;
    }

    /// <summary>
    /// Windows XACTTRANSINFO: identity and capabilities of a distributed transaction.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRXACTTRANSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uow;
        public int isoLevel;
        public uint isoFlags;
        public uint grfTCSupported;
        public uint grfRMSupported;
        public uint grfTCSupportedRetaining;
        public uint grfRMSupportedRetaining;
    }

    /// <summary>
    /// Windows ITransaction of a distributed transaction.
    /// </summary>
    [ComImport, Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICRTransaction
    {
        [PreserveSig]
        int Commit(int fRetaining, uint grfTC, uint grfRM);

        [PreserveSig]
        int Abort(IntPtr pboidReason, int fRetaining, int fAsync);

        [PreserveSig]
        int GetTransactionInfo(out CRXACTTRANSINFO pinfo);
    }

    /// <summary>
    /// Windows SERVICE_STATUS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TServiceStatus
    {
        public uint dwServiceType;
        public uint dwCurrentState;
        public uint dwControlsAccepted;
        public uint dwWin32ExitCode;
        public uint dwServiceSpecificExitCode;
        public uint dwCheckPoint;
        public uint dwWaitHint;
    }
}

namespace Devart.Dac.Units
{
    /// <summary>
    /// OpenSSL connector handle of the SSL transport (an opaque native pointer).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct st_VioSSLConnectorFd
    {
        public IntPtr ssl_context;
        public IntPtr ssl_method;
    }
}
