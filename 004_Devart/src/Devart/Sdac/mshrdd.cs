/*
 * Declares small byte-backed enums, delegate signatures and holder structs across several
 * namespaces, with no logic or shared static state, so they matter only where other code builds,
 * passes or switches on them. Each enum is stored in one byte, so its values must fit 0 to 255,
 * and the listed members start at 0 and rise by one. Each struct uses automatic layout, which lets
 * the runtime order its fields freely, so none of them can be marshaled to native code as a block.
 * Being value types, copies of these structs duplicate their fields, while reference-typed fields
 * still point at the same objects.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Sdac
{
	/// <summary>
	/// A default-initialized field of this type is oeANSI, the zero member, and a byte above 2 cast
	/// into it yields an unnamed value that no case over these members matches.
	/// </summary>
	public enum TOLEDBOutputEncoding : byte
	{
		oeANSI = 0,
		oeUTF8 = 1,
		oeUnicode = 2,
	}

	/// <summary>
	/// prAuto is the zero value, so an unset provider field reads as prAuto rather than as prSQL,
	/// prNativeClient or prCompact.
	/// </summary>
	public enum TOLEDBProvider : byte
	{
		prAuto = 0,
		prSQL = 1,
		prNativeClient = 2,
		prCompact = 3,
	}

	public delegate void TRunMethod();

	public enum TStorageType : byte
	{
		stBlob = 0,
		stStream = 1,
	}

	public enum _TMSLockObject : byte
	{
		_loRow = 0,
		_loTable = 1,
	}

	public enum _TMSLockType : byte
	{
		_ltUpdate = 0,
		_ltExclusive = 1,
	}
}

namespace Devart.UniDac
{
	/// <summary>
	/// Copying this struct copies only the reference, so every copy refers to the same connection
	/// object and a change made through one is seen through the others.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ConnectionRef
	{
		public Devart.Dac.TCRConnection Connection;
	}

	/// <summary>
	/// In a default instance every reference field is null and both quote characters are '\0', so
	/// code reading LeftQuote or RightQuote depends on their having been set first.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct SqlParseState
	{
		public Devart.Dac.TSQLParser Parser;
		public Devart.Dac.TDAParams Params;
		public string RenamePrefix;
		public char LeftQuote;
		public char RightQuote;
		public Borland.Vcl.TStringList AllParams;
		public System.Text.StringBuilder ParsedSQL;
	}

	/// <summary>
	/// IfCount is stored apart from IfResults, so nothing in the struct ties it to the array's
	/// length; a default instance has IfCount 0 and a null array.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct IfState
	{
		public int IfCount;
		public bool[] IfResults;
	}

	/// <summary>
	/// The value parameter is typed object and carries the Variant attribute, so a handler may
	/// receive any boxed value and has to check its runtime type before using it.
	/// </summary>
	public delegate void TOnAssignValue(object InternalObject, [Borland.Vcl.Variant] object Value);

	public delegate void TOnGetValuesList(Borland.Vcl.TStrings List);

	public delegate bool TSetPropFunc(int Prop, [Borland.Vcl.Variant] object Value);
}

namespace IdBuffer
{
	public delegate void TIdBufferBytesRemoved(object ASender, int ABytes);
}

namespace IdComponent
{
	/// <summary>
	/// Members 0 to 5 carry the hs prefix and 6 to 8 the ftp prefix, all in one byte range, so a
	/// switch over this type covers both groups or falls to its default.
	/// </summary>
	public enum TIdStatus : byte
	{
		hsResolving = 0,
		hsConnecting = 1,
		hsConnected = 2,
		hsDisconnecting = 3,
		hsDisconnected = 4,
		hsStatusText = 5,
		ftpTransfer = 6,
		ftpReady = 7,
		ftpAborted = 8,
	}

	public delegate void TIdStatusEvent(object ASender, TIdStatus AStatus, string AStatusText);

	public delegate void TWorkBeginEvent(object ASender, TWorkMode AWorkMode, int AWorkCountMax);

	public delegate void TWorkEndEvent(object ASender, TWorkMode AWorkMode);

	public delegate void TWorkEvent(object ASender, TWorkMode AWorkMode, int AWorkCount);

	public enum TWorkMode : byte
	{
		wmRead = 0,
		wmWrite = 1,
	}
}

namespace IdGlobal
{
	public delegate void ActionCallback();

	public enum TIdEncoding : byte
	{
		enDefault = 0,
		enANSI = 1,
		enUTF8 = 2,
	}

	public enum TIdIPVersion : byte
	{
		Id_IPv4 = 0,
		Id_IPv6 = 1,
	}

	public enum TIdMaxLineAction : byte
	{
		maException = 0,
		maSplit = 1,
	}

	public enum TIdOSType : byte
	{
		otUnknown = 0,
		otLinux = 1,
		otWindows = 2,
		otDotNet = 3,
	}

	public enum TIdReuseSocket : byte
	{
		rsOSDependent = 0,
		rsTrue = 1,
		rsFalse = 2,
	}

	public delegate int TPosProc(string substr, string str);

	public enum TWaitResult : byte
	{
		wrSignaled = 0,
		wrTimeout = 1,
		wrAbandoned = 2,
		wrError = 3,
	}
}

namespace IdReplyRFC
{
	public enum ReplyFlag : byte
	{
		Unspecified = 0,
	}
}

namespace IdSocks
{
	public enum TSocksAuthentication : byte
	{
		saNoAuthentication = 0,
		saUsernamePassword = 1,
	}

	public enum TSocksVersion : byte
	{
		svNoSocks = 0,
		svSocks4 = 1,
		svSocks4A = 2,
		svSocks5 = 3,
	}
}

namespace IdStack
{
	public enum StackFlag : byte
	{
		Unspecified = 0,
	}
}

namespace OraNet
{
	/// <summary>
	/// DataLength is held apart from Data, so it can differ from Data.Length; the IntPtr fields are
	/// copied by value with the struct, and copying it does not duplicate whatever they point to.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct OraDataBuffer
	{
		public byte[] Data;
		public int DataLength;
		public byte Flags;
		public IntPtr Handle;
		public uint Status;
		public IntPtr DataHandle;
		public string Text;
		public Borland.Delphi.AnsiString AnsiText;
		public int Count;
		public byte Size;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraPointerInfo
	{
		public ushort Length;
		public IntPtr Pointer;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraDateString
	{
		public int Length_date_str;
		public int StrInd;
		public string date_str;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraToggleState
	{
		public bool TogleFM;
	}

	internal enum AesPadding : byte
	{
		AES_CBC_NoPadding = 0,
		AES_CBC_KCS5Padding = 1,
	}
}

namespace OraNetUni
{
	/// <summary>
	/// Same fields as OraNet.OraDataBuffer but a distinct type, so a value of one can't be assigned
	/// to the other without copying field by field.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct OraUniDataBuffer
	{
		public byte[] Data;
		public int DataLength;
		public byte Flags;
		public IntPtr Handle;
		public uint Status;
		public IntPtr DataHandle;
		public string Text;
		public Borland.Delphi.AnsiString AnsiText;
		public int Count;
		public byte Size;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraUniPointerInfo
	{
		public ushort Length;
		public IntPtr Pointer;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraUniDateString
	{
		public int Length_date_str;
		public int StrInd;
		public string date_str;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct OraUniToggleState
	{
		public bool TogleFM;
	}

	/// <summary>
	/// Shares names and values with OraNet.AesPadding, but the two are separate types, so passing
	/// one where the other is expected needs an explicit cast through the byte value.
	/// </summary>
	internal enum AesPadding : byte
	{
		AES_CBC_NoPadding = 0,
		AES_CBC_KCS5Padding = 1,
	}
}

namespace mrChamp
{
	public delegate int TCompterCachedEntre(int aIndex1, int aIndex2);

	public delegate void TRafraichirValeurList(object Sender, int aPosition);
}

namespace mrChampBI
{
	[StructLayout(LayoutKind.Auto)]
	internal struct XmlNodeHolder
	{
		public Borland.Vcl.IXMLNode aXMLNode;
	}

	public delegate void TBeforeSupprimerDest(object Sender);
}

namespace mrChampReport
{
	[StructLayout(LayoutKind.Auto)]
	internal struct DelimiterSet
	{
		public string DelimTexteG;
		public string DelimTexteD;
		public string DelimBoolG;
		public string DelimBoolD;
		public string DelimNumG;
		public string DelimNumD;
		public string DelimDateG;
		public string DelimDateD;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ValueHolder
	{
		public string Value;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct LabelBracketState
	{
		// Fields the conversion left out, declared from their uses.
		public mrReport.TmrReport Report;
		public mrChampReport.TmrChampReport aChamp;
		public bool aIsDestLibelle;
		public string cCrochetOuvrant;
		public string cCrochetFermant;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FormulaRcState
	{
		// Fields the conversion left out, declared from their uses.
		public mrReport.TmrReport Report;
		public string cCrochetOuvrant;
		public string cCrochetFermant;
		public bool aIsFiltreDeleteInsertSuppression;
		public int aFormuleRC_DecalageIndicEnAmont;
		public mrChamp.TCompterCachedEntre aCompterCachedEntre;
		public int aIndex;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ChampListHolder
	{
		public mrChamp.TmrChampList aChampList;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ReplaceChampState
	{
		// Fields the conversion left out, declared from their uses.
		public mrChampReport.TmrChampReport aChampReport;
		public bool aIsRemplacerParChampSource;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ZoneRenamePair
	{
		public string aOldZone;
		public string aNewZone;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ZoneSyntaxReplace
	{
		public string aOldZone;
		public mrConnexion.TSyntaxeSQL SyntaxeSQL;
		public string aNewValeur;
	}
}

namespace mrCommun
{
	[StructLayout(LayoutKind.Auto)]
	internal struct NumberHolder
	{
		public string sNb;
	}
}

namespace mrConnection
{
	public delegate void TMajLabelIndex(string aTexte);
}

namespace mrConnexion
{
	[StructLayout(LayoutKind.Auto)]
	internal struct InterpretSizeState
	{
		// Fields the conversion left out, declared from their uses.
		public mrChampBI.TmrChampBI aChampBI;
		public bool aIsInterpreterTaille;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TableChampInfo
	{
		// Fields the conversion left out, declared from their uses.
		public mrTable.TmrTable aOwner;
		public string aNomTable;
		public mrChamp.TmrChampList aChampList;
	}

	public delegate void TLoadingModele(int aIndex, int aCount, string aProjet, string aCompteurProjet, string aConn, string aModele);
}
