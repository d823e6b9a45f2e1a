/*
 * Provides the shared static helpers of an OLE DB data-access layer for SQL Server: translation
 * between internal field type codes and OLE DB DBTYPE values, conversion between DB_NUMERIC and
 * packed BCD, provider-name lookup, merging of error messages, and building DBBINDING records for
 * command parameters. FillBindingForParam drives parameter binding in a fixed order. It calls
 * InitBindingDefaults, then SetParamBinding, which picks wType through ConvertInternalTypeToOLEDB
 * and then lets GetBindingMaxLength size the value slot and override wType. Module-level state is
 * shared across calls: a lazily built, sorted locale list, a cached ANSI code page name, and a
 * pinned byte array of UTF-16 SQL type names whose addresses are published in the dst fields.
 * InitializeUnit must run before those pointers or GenerateTableName are used, and Finalization
 * releases the SQL info object, the locale list and the pin.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac.Units
{

public sealed partial class OLEDBAccessUni
{
	public const string DefaultSDACDatabase = "master";
	public const ushort DefaultSDACPort = 1433;
	public const ushort DefaultPacketSize = 4096;
	public const byte DefaultConnectionTimeout = 15;
	public const byte DefaultMaxDatabaseSize = 128;
	public const ushort DefaultMaxBufferSize = 640;
	public const byte DefaultTempFileMaxSize = 128;
	public const byte DefaultDefaultLockEscalation = 100;
	public const ushort DefaultDefaultLockTimeout = 2000;
	public const byte DefaultAutoShrinkThreshold = 60;
	public const byte DefaultFlushInterval = 10;
	public const uint OLE_DB_INDICATOR_SIZE = 4;
	/// <summary>
	/// Largest value slot, in bytes, for non-LOB string and binary parameters. GetBindingMaxLength
	/// falls back to it when no size is known and widens output string and binary slots to it, and
	/// IncFetchBlockOffset uses it in the size reserved for type 23.
	/// </summary>
	public const ushort MaxNonBlobFieldLen = 8000;

	public const ushort prOleDBBase = 1000;
	public const ushort prAuthentication = 1002;
	public const ushort prUniqueRecords = 1008;
	public const ushort prCursorType = 1009;
	public const ushort prRequestSQLObjects = 1010;
	public const ushort prCursorUpdate = 1012;
	public const ushort prLockClearMultipleResults = 1013;
	public const ushort prConnectionTimeout = 1014;
	public const ushort prCommandTimeout = 1015;
	public const ushort prQuotedIdentifier = 1016;
	public const ushort prLanguage = 1017;
	public const ushort prEncrypt = 1018;
	public const ushort prNetworkLibrary = 1019; // "Network library"
	public const ushort prPacketSize = 1020; // "Packet size"
	public const ushort prWideStrings = 1022;
	public const ushort prApplicationName = 1023;
	public const ushort prWorkstationID = 1024;
	public const ushort prAutoTranslate = 1026;
	public const ushort prProvider = 1028;
	public const ushort prPersistSecurityInfo = 1030;
	public const ushort prInitialFileName = 1031;
	public const ushort prMARS = 1032; // Multiple Active Result Sets
	public const ushort prNotification = 1033;
	public const ushort prNotificationMessage = 1034;
	public const ushort prNotificationService = 1035;
	public const ushort prNotificationTimeout = 1036;
	public const ushort prDelayedSubsciption = 1055;
	public const ushort prNonBlocking = 1037;
	public const ushort prOldPassword = 1038;
	public const ushort prMaxDatabaseSize = 1039; // "Max Database Size"
	public const ushort prFailoverPartner = 1040;
	public const ushort prOutputStream = 1041;
	public const ushort prOutputEncoding = 1042;
	public const ushort prTrustServerCertificate = 1043;
	public const ushort prTempFileDirectory = 1044; // "Temp File Directory"
	public const ushort prTempFileMaxSize = 1045; // "Temp File Max Size"
	public const ushort prDefaultLockEscalation = 1046; // "Default Lock Escalation"
	public const ushort prDefaultLockTimeout = 1047; // "Default Lock Timeout"
	public const ushort prAutoShrinkThreshold = 1048; // "Autoshrink Threshold (%)"
	public const ushort prMaxBufferSize = 1049; // "Max Buffer Size"
	public const ushort prFlushInterval = 1050; // "Flush Interval (secs)"
	public const ushort prTransactionCommitMode = 1051; // "Transaction Commit Mode"
	public const ushort prLockTimeout = 1052; // "Lock Timeout"
	public const ushort prLockEscalation = 1053; // "Lock Escalation"
	public const ushort prInitMode = 1054;
	public const ushort prWideMemos = 1055;
	public const ushort prCompactVersion = 1056;
	public const ushort prSensibleBCDMapping = 1057;
	public const ushort prSetLockTimeout = 1058;
	public const ushort prNativeClientVersion = 1059;
	public const ushort prKeepIdentity = 1060;
	public const ushort prKeepNulls = 1061;
	public const ushort prRowsPerBatch = 1062;
	public const ushort prKilobytesPerBatch = 1063;
	public const ushort prLockTable = 1064;
	public const ushort prCheckConstraints = 1065;
	public const ushort prDisableMultipleResults = 1066;
	public const ushort prBaseTableName = 1067;
	public const ushort prBulkExecuting = 1068;
	public const ushort prTableTypeName = 1069;
	public const ushort prLocaleIdentifier = 1070;

	/// <summary>
	/// Extra data type and subtype codes. sdtWide is a bit flag tested with &amp; in
	/// GetBindingMaxLength, while the others are compared for equality against a descriptor's
	/// subtype.
	/// </summary>
	public const Byte dtMSXML = 100;    // MSXML Data Type
	public const ushort sdtWide = 0x8000;   // SubDataTypes Unicode
	public const Byte sdtMSUDT = 101;   // MS UDT Data Subtype
	public const Byte sdtNumeric = 102; // Numeric data subtype
	public const Byte sdtUInt64 = 103;  // UInt64 data subtype
	public const Byte sdtUInt8 = 104;   // UInt8 data subtype
	public const Byte sdtSingle = 105;  // Single data subtype

	public static TMSCursorTypes ServerCursorTypes;

	// Cursor types
	public const Byte ctTableType = 10;  // Table-valued parameters type

	/// <summary>
	/// Byte size of an OLE VARIANT, used as the binding length for internal types 0 and 100.
	/// </summary>
	public const Byte SizeOf_OleVariant = 16;

	public static bool __UseRPCCallStyle;
	public static bool ParamsInfoOldBehavior;
	/// <summary>
	/// When true, SetParamBinding rebinds internal type 11 as type 5 for providers below major
	/// version 8, outside the compact provider and outside OS major version 6.
	/// </summary>
	public static bool OldProvidersSupport;
	public static string UniqueFieldNamePrefix;
	public const Char LeftQuote = '[';
	public const Char RightQuote = ']';
	public const string EmptyString = "";
	public const string EmptyWString = "";
	public const DBTypeFlags BytesByRef = (DBTypeFlags)24608;

	// OLE DB data types
	private const ushort DBTYPE_I2 = 2;
	private const ushort DBTYPE_I4 = 3;
	private const ushort DBTYPE_R4 = 4;
	private const ushort DBTYPE_R8 = 5;
	private const ushort DBTYPE_CY = 6;
	private const ushort DBTYPE_DATE = 7;
	private const ushort DBTYPE_BOOL = 11;
	private const ushort DBTYPE_VARIANT = 12;
	private const ushort DBTYPE_IUNKNOWN = 13;
	private const ushort DBTYPE_I1 = 16;
	private const ushort DBTYPE_UI1 = 17;
	private const ushort DBTYPE_UI2 = 18;
	private const ushort DBTYPE_UI4 = 19;
	private const ushort DBTYPE_I8 = 20;
	private const ushort DBTYPE_UI8 = 21;
	private const ushort DBTYPE_GUID = 72;
	private const ushort DBTYPE_BYTES = 128;
	private const ushort DBTYPE_STR = 129;
	private const ushort DBTYPE_WSTR = 130;
	private const ushort DBTYPE_NUMERIC = 131;
	private const ushort DBTYPE_UDT = 132;
	private const ushort DBTYPE_DBDATE = 133;
	private const ushort DBTYPE_DBTIMESTAMP = 135;
	private const ushort DBTYPE_XML = 141;
	private const ushort DBTYPE_TABLE = 143;
	private const ushort DBTYPE_DBTIME2 = 145;
	private const ushort DBTYPE_DBTIMESTAMPOFFSET = 146;
	private const ushort DBTYPE_BYREF = 0x4000;

	/// <summary>
	/// DBPARAMIO_* values are bit flags that are combined for input/output bindings (1 | 2 = 3),
	/// while DBPARAMTYPE_* values are distinct codes that are mapped back one by one.
	/// </summary>
	private const ushort DBPARAMIO_INPUT = 1;
	private const ushort DBPARAMIO_OUTPUT = 2;
	private const ushort DBPARAMTYPE_INPUT = 1;
	private const ushort DBPARAMTYPE_INPUTOUTPUT = 2;
	private const ushort DBPARAMTYPE_RETURNVALUE = 4;

	internal const Int32 ISOLATIONLEVEL_READUNCOMMITTED = 0x100;
	internal const Int32 ISOLATIONLEVEL_READCOMMITTED = 0x1000;
	internal const Int32 ISOLATIONLEVEL_REPEATABLEREAD = 0x10000;
	internal const Int32 ISOLATIONLEVEL_SERIALIZABLE = 0x100000;
	private const Int32 ISOLATIONLEVEL_SNAPSHOT = 0x1000000;

	/// <summary>
	/// Parts of a DBBINDING to fill: InitBindingDefaults ORs all three (1 | 2 | 4 = 7), so each
	/// parameter slot holds status, length and value.
	/// </summary>
	private const uint DBPART_VALUE = 1;
	private const uint DBPART_LENGTH = 2;
	private const uint DBPART_STATUS = 4;

	/// <summary>
	/// Access flags written into DBOBJECT.dwFlags for stream parameters: read-only for pure input,
	/// read-write otherwise.
	/// </summary>
	private const uint STGM_READ = 0;
	private const uint STGM_READWRITE = 2;

	private const uint LOCALE_IDEFAULTANSICODEPAGE = 0x1004;
	private const Int32 CLSCTX_INPROC_SERVER = 1;

	internal static Byte[] CharsByRef;
	/// <summary>
	/// Each points into the pinned DataSourceTypes array at a zero-terminated UTF-16 SQL type name.
	/// InitDataSourceTypes sets them, and they stay valid only while DataSourceTypesGC holds the
	/// pin.
	/// </summary>
	internal static IntPtr dstSmallint;
	internal static IntPtr dstInt;
	internal static IntPtr dstReal;
	internal static IntPtr dstFloat;
	internal static IntPtr dstMoney;
	internal static IntPtr dstDateTime;
	internal static IntPtr dstNVarChar;
	internal static IntPtr dstNVarCharMax;
	internal static IntPtr dstVarChar;
	internal static IntPtr dstVarCharMax;
	internal static IntPtr dstBit;
	internal static IntPtr dstTinyInt;
	internal static IntPtr dstBigint;
	internal static IntPtr dstSql_variant;
	internal static IntPtr dstImage;
	internal static IntPtr dstBinary;
	internal static IntPtr dstVarBinary;
	internal static IntPtr dstGuid;
	internal static IntPtr dstXML;
	internal static IntPtr dstTable;
	/// <summary>
	/// True when GetVersionEx reports major version 6; SetParamBinding reads it to skip rebinding
	/// internal type 11 as type 5.
	/// </summary>
	internal static bool IsWindowsVista;
	/// <summary>
	/// Sorted, case-insensitive list of locale names, each carrying its LCID as the attached
	/// object; CheckLocaleIdentifierList builds it once.
	/// </summary>
	internal static TStringList LocaleIdentifierList;
	/// <summary>
	/// Kept in a static field so the delegate passed to EnumSystemLocales stays reachable while
	/// native code calls back into it.
	/// </summary>
	internal static TFNLocaleEnumProc LocalesCallbackDelegate;
	/// <summary>
	/// Cache for GetCurrentAnsiCodePage; an empty value forces a new lookup.
	/// </summary>
	internal static string AnsiCodePageName;
	/// <summary>
	/// Backing storage for the dst pointers; DataSourceTypesGC pins it so its address cannot move.
	/// </summary>
	internal static Byte[] DataSourceTypes;
	internal static GCHandle DataSourceTypesGC;
	/// <summary>
	/// Reads one locale string with a two-call pattern. The first GetLocaleInfo call passes no
	/// buffer and returns the needed length in characters, and the second fills a StringBuilder of
	/// that capacity.
	/// </summary>
	internal static string GetLocaleData(UInt32 ID, UInt32 Flag)
	{
		string GetLocaleData = default;
		StringBuilder Buffer;
		Int32 BufLength;
		BufLength = Windows.GetLocaleInfo(ID, Flag, null, 0);
		Buffer = new StringBuilder(BufLength);
		try
		{
			GetLocaleData = string.Empty;
			if (BufLength > GetLocaleData.Length)
				GetLocaleData = GetLocaleData.PadRight(BufLength);
			else
				GetLocaleData = GetLocaleData.Substring(0, (BufLength));
			Windows.GetLocaleInfo(ID, Flag, Buffer, BufLength);
			GetLocaleData = Buffer.ToString();
		}
		finally
		{
			TObjectHelper.Free(Buffer);
		}
		return GetLocaleData;
	}

	/// <summary>
	/// Callback for EnumSystemLocales, called once per installed locale with a pointer to its
	/// identifier string. The four characters starting at index 4 are parsed as hexadecimal (hence
	/// the "$" prefix), and the text GetLocaleData returns for that ID with flag 2 is added to the
	/// list with the ID attached. Returning 1 lets the enumeration continue.
	/// </summary>
	internal static Int32 LocalesEnumProc(IntPtr Locale)
	{
		Int32 result = default;
		UInt32 ID;
		ID = (UInt32)(SysUtils.StrToInt(("$" + System.Runtime.InteropServices.Marshal.PtrToStringUni(Locale).Substring(5 - 1, 4))));
		System.Diagnostics.Debug.Assert(LocaleIdentifierList != null);
		LocaleIdentifierList.AddObject(GetLocaleData(ID, 0x00000002), (object)(ID));
		result = 1;
		return result;
	}

	/// <summary>
	/// Builds the list on first use only; later calls return at once. Because the list is sorted
	/// with dupIgnore, a second locale that yields the same name is dropped, so each name maps to
	/// one LCID.
	/// </summary>
	internal static void CheckLocaleIdentifierList()
	{
		if (LocaleIdentifierList == null)
		{
			LocaleIdentifierList = new TStringList();
			LocaleIdentifierList.CaseSensitive = false;
			LocaleIdentifierList.Duplicates = TDuplicates.dupIgnore;
			LocaleIdentifierList.Sorted = true;
			LocalesCallbackDelegate = LocalesEnumProc;
			Windows.EnumSystemLocales(LocalesCallbackDelegate, Windows.LCID_INSTALLED);
		}
	}

	/// <summary>
	/// Reverse lookup by attached object, done as a linear search over the LCIDs. An LCID not among
	/// the installed locales raises an exception rather than returning an empty string.
	/// </summary>
	public static string LocaleIdentifierToStr(UInt32 LCID)
	{
		string LocaleIdentifierToStr = default;
		Int32 Index;
		CheckLocaleIdentifierList();
		Index = LocaleIdentifierList.IndexOfObject((object)(LCID));
		if (Index != -1)
			LocaleIdentifierToStr = LocaleIdentifierList[Index];
		else
			throw new System.Exception("Unknown locale identifier");
		return LocaleIdentifierToStr;
	}

	/// <summary>
	/// Accepts either a decimal number or a locale name. A numeric string is returned as is,
	/// without checking the list, so "1033" gives 1033. Any other string is looked up
	/// case-insensitively: its attached LCID is returned, or an exception is raised when the name
	/// is absent.
	/// </summary>
	public static UInt32 LocaleIdentifierToCardinal(string LCID)
	{
		UInt32 LocaleIdentifierToCardinal = default;
		UInt32 tempCardinal;
		Int32 I;
		UInt32 temp;
		int tempErrorCode = default;
		CheckLocaleIdentifierList();
		tempErrorCode = UInt32.TryParse(LCID, out tempCardinal) ? 0 : 1;
		if (tempErrorCode == 0)
			temp = tempCardinal;
		else
		{
			I = LocaleIdentifierList.IndexOf(LCID);
			if (I == -1)
				throw new System.Exception("Unknown locale identifier");
			temp = (UInt32)LocaleIdentifierList.get_Objects(I);
		}
		LocaleIdentifierToCardinal = temp;
		return LocaleIdentifierToCardinal;
	}

	/// <summary>
	/// Copies the whole locale list, names and attached LCIDs, into the caller's list, replacing
	/// its contents.
	/// </summary>
	public static void GetLocaleIdentifierList(TStrings List)
	{
		CheckLocaleIdentifierList();
		List.Assign(LocaleIdentifierList);
	}

	internal static void FreeCoMem(IntPtr ptr)
	{
		Marshal.FreeCoTaskMem(ptr);
	}

	[return: Variant]
	internal static object VarAsBooleanType([In] bool Value)
	{
		object result = default;
		result = Variants.VarAsType(Value, VarTypes.varBoolean);
		return result;
	}

	/// <summary>
	/// Server versions 3 and 4 are treated as the compact edition, and many type mappings below
	/// branch on this.
	/// </summary>
	public static bool IsCompactEdition(Int32 ServerVersion)
	{
		bool result = default;
		result = ((ServerVersion == 3) || (ServerVersion == 4));
		return result;
	}

	/// <summary>
	/// Appends the formatted text on a new line. S is left untouched when the formatted text is
	/// empty.
	/// </summary>
	internal static void AddInfoToErr(ref string S, [In] string FormatStr, [In] params object[] Args)
	{
		string InfoStr;
		InfoStr = CRFunctions._Format(FormatStr, Args);
		if (InfoStr != "")
			S = S + "\n" + InfoStr;
	}

	/// <summary>
	/// Replaces E with a new exception of the same family whose message carries the extra text.
	/// EMSError is tested before EOLEDBError so those errors stay EMSError. Both OLE DB kinds copy
	/// the original's details with Assign, EDAError keeps only its code, and any other exception
	/// becomes a plain Exception.
	/// </summary>
	public static void AddInfoToErr(ref System.Exception E, [In] string FormatStr, [In] params object[] Args)
	{
		System.Exception Error;
		string S;
		// OLE DB errors supply their wide message; all others use Message.
		if (CRFunctions.IsClass(E, EOLEDBError.OledbErrorClassInfo.Instance))
			S = ((EOLEDBError)E).MessageWide;
		else
			S = E.Message;
		AddInfoToErr(ref S, FormatStr, Args);
		if (CRFunctions.IsClass(E, EMSError.MsErrorClassInfo.Instance))
		{
			Error = new EMSError((((EMSError)E).ErrorCode), S);
			((EMSError)Error).Assign(((EOLEDBError)((EMSError)E)));
		}
		else
			if (CRFunctions.IsClass(E, EOLEDBError.OledbErrorClassInfo.Instance))
		{
			Error = new EOLEDBError((((EOLEDBError)E).ErrorCode), S);
			((EOLEDBError)Error).Assign(((EOLEDBError)E));
		}
		else
			if (CRFunctions.IsClass(E, EDAError.DAErrorFactory.Instance))
			Error = new EDAError(((EDAError)E).ErrorCode, S);
		else
			Error = new System.Exception(S);
		E = Error;
	}

	/// <summary>
	/// Merges a follow-up error E with an earlier one. With PrevError, the message is E's text,
	/// CRLF, then PrevError's text, and the code comes from PrevError. The error list holds E's
	/// entries followed by PrevError's, and the result is an EMSError when either input is one.
	/// Without PrevError, E is rebuilt with the same text and code.
	/// </summary>
	internal static void AddInfoToErr(ref EOLEDBError E, [In] EOLEDBError PrevError)
	{
		EOLEDBError ResError;
		Int32 ErrorCode;
		string S;
		System.Diagnostics.Debug.Assert(E != null);
		if (PrevError != null)
		{
			S = E.MessageWide + "\r\n" + PrevError.MessageWide;
			ErrorCode = PrevError.ErrorCode;
		}
		else
		{
			S = E.MessageWide;
			ErrorCode = E.ErrorCode;
		}
		if (CRFunctions.IsClass(E, EMSError.MsErrorClassInfo.Instance) || CRFunctions.IsClass(PrevError, EMSError.MsErrorClassInfo.Instance))
			ResError = new EMSError((ErrorCode), S);
		else
			ResError = new EOLEDBError((ErrorCode), S);
		if (PrevError != null)
		{
			// Assign copies PrevError's fields first; the error list is then rebuilt so E's
			// entries come before PrevError's.
			ResError.Assign(PrevError);
			ResError.FErrors.Assign(E.FErrors);
			ResError.FErrors.Add(PrevError.FErrors);
		}
		else
			ResError.Assign(E);
		E = ResError;
	}

	/// <summary>
	/// Maps an internal field type code to the DBTYPE used for binding. Some codes depend on the
	/// target. For the compact edition, code 2 becomes DBTYPE_UI1 and code 12 becomes DBTYPE_CY
	/// instead of DBTYPE_I1 and DBTYPE_R8. For parameters, code 100 becomes DBTYPE_VARIANT rather
	/// than DBTYPE_IUNKNOWN. An unknown code trips a debug assertion and returns 0.
	/// </summary>
	public static UInt16 ConvertInternalTypeToOLEDB([In] UInt16 InternalType, [In] bool IsParam, Int32 ServerVersion)
	{
		UInt16 result = default;
		switch (InternalType)
		{
			case 10:
				result = DBTYPE_BOOL;
				break;
			case 2:
				if (IsCompactEdition(ServerVersion))
					result = DBTYPE_UI1;
				else
					result = DBTYPE_I1;
				break;
			case 9:
				if (IsCompactEdition(ServerVersion))
					result = DBTYPE_UI2;
				else
					result = DBTYPE_I2;
				break;
			case 3:
			case 34:
				result = DBTYPE_I2;
				break;
			case 4:
				result = DBTYPE_I4;
				break;
			case 24:
				result = DBTYPE_UI4;
				break;
			case 11:
				result = DBTYPE_I8;
				break;
			case 33:
				result = DBTYPE_R4;
				break;
			case 5:
				result = DBTYPE_R8;
				break;
			case 12:
				if (IsCompactEdition(ServerVersion))
					result = DBTYPE_CY;
				else
					result = DBTYPE_R8;
				break;
			case 31:
			case 8:
				if (IsCompactEdition(ServerVersion))
					result = DBTYPE_DBTIMESTAMP;
				else
					result = DBTYPE_DATE;
				break;
			case 6:
				result = DBTYPE_DATE;
				break;
			case 7:
				result = DBTYPE_DATE;
				break;
			case 1:
				result = DBTYPE_STR;
				break;
			case 25:
				result = DBTYPE_WSTR;
				break;
			case 20:
				result = DBTYPE_STR;
				break;
			case 26:
				result = DBTYPE_WSTR;
				break;
			case 21:
			case 22:
				result = DBTYPE_BYTES;
				break;
			case 23:
				result = DBTYPE_BYTES;
				break;
			case 100:
				if (IsParam)
					result = DBTYPE_VARIANT;
				else
					result = DBTYPE_IUNKNOWN;
				break;
			case 30:
			case 14:
			case 13:
				result = DBTYPE_IUNKNOWN;
				break;
			case 29:
				result = DBTYPE_GUID;
				break;
			case 19:
				result = DBTYPE_VARIANT;
				break;
			case 27:
				if (IsCompactEdition(ServerVersion))
					result = DBTYPE_NUMERIC;
				else
					result = DBTYPE_CY;
				break;
			// Outside the compact edition a type 28 parameter is sent as DBTYPE_STR; the compact
			// edition and fields use DBTYPE_NUMERIC.
			case 28:
				if ((IsParam) && !IsCompactEdition(ServerVersion))
					result = DBTYPE_STR;
				else
					result = DBTYPE_NUMERIC;
				break;
			case 18:
				result = DBTYPE_TABLE;
				break;
			case 0:
				result = DBTYPE_VARIANT;
				break;
			default:
				System.Diagnostics.Debug.Assert(false, (string)(SysUtils.Format("Invalid internal field type $%X (%d)", new object[] {InternalType, InternalType})));
				break;
		}
		return result;
	}

	/// <summary>
	/// Inverse mapping from a provider DBTYPE to an internal code, written through InternalType.
	/// For an unlisted DBTYPE it returns false and leaves InternalType unchanged. IsLong selects
	/// the long code for strings and bytes, and WideStrings and WideMemos choose between wide and
	/// narrow codes. The BCD flags, together with precision and scale, decide the code for
	/// DBTYPE_NUMERIC.
	/// </summary>
	public static bool ConvertOLEDBTypeToInternalFormat([In] UInt16 OLEDBType, [In] bool IsLong, [In] bool EnableBCD, [In] bool EnableFMTBCD, [In] bool SensibleBCDMapping, [In] Int32 Precision, [In] Int32 Scale, [In] bool WideStrings, [In] bool WideMemos, [In] bool IsParam, ref UInt16 InternalType, Int32 ServerVersion)
	{
		bool result = false;
		result = true;
		switch (OLEDBType)
		{
			case DBTYPE_BOOL:
				InternalType = 10;
				break;
			case DBTYPE_UI1:
				InternalType = 9;
				break;
			case DBTYPE_I2:
				InternalType = 3;
				break;
			case DBTYPE_I4:
				InternalType = 4;
				break;
			case DBTYPE_UI2:
				if (IsCompactEdition(ServerVersion))
					InternalType = 9;
				else
					InternalType = 4;
				break;
			case DBTYPE_UI4:
				if (IsCompactEdition(ServerVersion))
					InternalType = 24;
				else
					InternalType = 4;
				break;
			case DBTYPE_I8:
			case DBTYPE_UI8:
				InternalType = 11;
				break;
			// Order matters. With SensibleBCDMapping, only small numerics (precision up to 15,
			// scale up to 4) take code 27, and larger ones fall to 28 when EnableFMTBCD is set.
			// For example, precision 10 and scale 2 with both BCD flags gives 27, while precision
			// 18 gives 28 with EnableFMTBCD and 5 without it. Without SensibleBCDMapping,
			// EnableFMTBCD wins over EnableBCD.
			case DBTYPE_NUMERIC:
				if ((SensibleBCDMapping) && (EnableBCD) && (Precision <= 15) && (Scale <= 4))
					InternalType = 27;
				else
					if (EnableFMTBCD)
					InternalType = 28;
				else
					if ((!SensibleBCDMapping) && (EnableBCD))
					InternalType = 27;
				else
					InternalType = 5;
				break;
			case DBTYPE_R4:
				InternalType = 5;
				break;
			case DBTYPE_R8:
				InternalType = 5;
				break;
			case DBTYPE_CY:
				InternalType = 12;
				break;
			case DBTYPE_DATE:
			case DBTYPE_DBTIMESTAMP:
				InternalType = 8;
				break;
			case DBTYPE_STR:
				if (IsLong)
					InternalType = 14;
				else
					InternalType = 1;
				break;
			case DBTYPE_WSTR:
				// A long wide string becomes 30 only when both WideStrings and WideMemos are set,
				// else 14; a short one becomes 25 with WideStrings, else narrow code 1.
				if (IsLong)
				{
					if ((WideStrings) && (WideMemos))
						InternalType = 30;
					else
						InternalType = 14;
				}
				else
					if (WideStrings)
					InternalType = 25;
				else
					InternalType = 1;
				break;
			case DBTYPE_BYTES:
				if (IsLong)
					InternalType = 13;
				else
					InternalType = 21;
				break;
			case DBTYPE_GUID:
				InternalType = 29;
				break;
			// A variant maps to 19 only for parameters on server version 9; every other case reads
			// it as code 1.
			case DBTYPE_VARIANT:
				if ((IsParam) && (ServerVersion == 9))
					InternalType = 19;
				else
					InternalType = 1;
				break;
			case DBTYPE_XML:
				InternalType = 100;
				break;
			case DBTYPE_UDT:
				InternalType = 13;
				break;
			case DBTYPE_DBDATE:
				InternalType = 6;
				break;
			case DBTYPE_DBTIME2:
				InternalType = 7;
				break;
			case DBTYPE_DBTIMESTAMPOFFSET:
				InternalType = 8;
				break;
			case DBTYPE_TABLE:
				InternalType = 18;
				break;
			default:
				result = false;
				break;
		}
		return result;
	}

	/// <summary>
	/// Unknown and input both bind as input, output and result both bind as output, and
	/// input/output sets both flags (1 | 2 = 3). Unlisted values default to input.
	/// </summary>
	internal static UInt16 ConvertCRParamTypeToOLEDB([In] TParamDirection InternalType)
	{
		UInt16 result = default;
		switch (InternalType)
		{
			case TParamDirection.pdUnknown:
				result = DBPARAMIO_INPUT;
				break;
			case TParamDirection.pdInput:
				result = DBPARAMIO_INPUT;
				break;
			case TParamDirection.pdOutput:
				result = DBPARAMIO_OUTPUT;
				break;
			case TParamDirection.pdResult:
				result = DBPARAMIO_OUTPUT;
				break;
			case TParamDirection.pdInputOutput:
				result = DBPARAMIO_INPUT | DBPARAMIO_OUTPUT;
				break;
			default:
				result = DBPARAMIO_INPUT;
				break;
		}
		return result;
	}

	/// <summary>
	/// Values other than the three listed trip a debug assertion and return the default
	/// TParamDirection.
	/// </summary>
	internal static TParamDirection ConvertOLEDBParamTypeToCR([In] UInt16 Value)
	{
		TParamDirection result = default;
		switch (Value)
		{
			case DBPARAMTYPE_INPUT:
				result = TParamDirection.pdInput;
				break;
			case DBPARAMTYPE_INPUTOUTPUT:
				result = TParamDirection.pdInputOutput;
				break;
			case DBPARAMTYPE_RETURNVALUE:
				result = TParamDirection.pdResult;
				break;
			default:
				System.Diagnostics.Debug.Assert(false, (string)(SysUtils.Format("Invalid value %d", new object[] {Value})));
				break;
		}
		return result;
	}

	/// <summary>
	/// ilIsolated is sent as serializable; levels not listed raise SUnsupportedIsolationLevel.
	/// </summary>
	internal static Int32 ConvertIsolationLevelToOLEDBIsoLevel([In] TCRIsolationLevel Value)
	{
		Int32 result = default;
		switch (Value)
		{
			case TCRIsolationLevel.ilReadCommitted:
				result = ISOLATIONLEVEL_READCOMMITTED;
				break;
			case TCRIsolationLevel.ilReadUnCommitted:
				result = ISOLATIONLEVEL_READUNCOMMITTED;
				break;
			case TCRIsolationLevel.ilRepeatableRead:
				result = ISOLATIONLEVEL_REPEATABLEREAD;
				break;
			case TCRIsolationLevel.ilIsolated:
				result = ISOLATIONLEVEL_SERIALIZABLE;
				break;
			case TCRIsolationLevel.ilSnapshot:
				result = ISOLATIONLEVEL_SNAPSHOT;
				break;
			default:
				throw new System.Exception(Devart.Dac.Units.DAConsts.SUnsupportedIsolationLevel);
		}
		return result;
	}

	/// <summary>
	/// Counts how many of the 16 little-endian value bytes are in use by dropping zero bytes from
	/// the top. For example, val[0] = 0x39 and val[1] = 0x30 with the rest zero gives 2. Returns
	/// false when every byte is zero.
	/// </summary>
	internal static bool TrimSignificantBytes([In] ref NumericBuffer Numeric)
	{
		bool TrimSignificantBytes = false;
		Numeric.SignificantBytes = 16;
		while ((Numeric.SignificantBytes > 0) && (Numeric.Value.val[Numeric.SignificantBytes - 1] == 0))
			--Numeric.SignificantBytes;
		TrimSignificantBytes = Numeric.SignificantBytes > 0;
		return TrimSignificantBytes;
	}

	/// <summary>
	/// Converts an OLE DB numeric into packed BCD held in a 34-byte buffer: a precision byte, a
	/// sign-and-scale byte, then 32 bytes of two-digit nibble pairs. The binary magnitude is turned
	/// into decimal by repeated long division by 100, each remainder filling one BCD byte from the
	/// right. The digits are then shifted left so exactly precision nibbles start at byte 2.
	/// </summary>
	public static TBcd DBNumericToBCD(DB_NUMERIC Value)
	{
		TBcd result = default;
		Value.dqh();
		NumericBuffer tempStruct = default;
		tempStruct.Value = Value;
		Int32 i;
		UInt16 CurrentValue, Rem;
		TBcd tempResult = default;
		tempResult.__Initialize__();
		Int32 k, j;
		Byte[] Buf = new Byte[34];
		// DB_NUMERIC uses sign 0 for negative values (BcdToDBNumeric writes it the same way), so
		// 0x80 is set only then; the low bits carry the scale.
		if (tempStruct.Value.sign == 0)
			Buf[1] = (Byte)(0x80 + tempStruct.Value.scale);
		else
			Buf[1] = (Byte)(tempStruct.Value.scale);
		if (!TrimSignificantBytes(ref tempStruct))
		{
			i = 2;
			do
			{
				Buf[i] = 0;
				++i;
			} while (!(i == Buf.Length));
			TBcd.FromBytes(Buf);
			Buf[0] = 8;
			Buf[1] = 2;
			TBcd.FromBytes(Buf);
		}
		else
		{
			i = 2;
			do
			{
				Buf[i] = 0;
				++i;
			} while (!(i == Buf.Length));
			TBcd.FromBytes(Buf);
			// j tracks the highest non-zero value byte and k the output byte, starting at the
			// rightmost of the 32 digit bytes.
			j = tempStruct.SignificantBytes - 1;
			k = 31;
			if (j >= 0)
			{
				// Each pass divides the base-256 number in val by 100, from the most significant
				// byte down, carrying the remainder shifted left by 8 into the next byte. For
				// 12345 (bytes 0x39, 0x30), the first pass leaves 123 with remainder 45, stored as
				// 0x45. Later passes store 0x23 and 0x01, so the digits end up right-aligned as 01
				// 23 45.
				do
				{
					Rem = 0;
					i = j;
					if (i >= 0)
					{
						do
						{
							CurrentValue = (UInt16)(tempStruct.Value.val[i] + Rem);
							tempStruct.Value.val[i] = (Byte)(CurrentValue / 100);
							Rem = (UInt16)((CurrentValue % 100) << 8);
							--i;
						} while (!(i == -1));
					}
					// Packs the remainder (0 to 99) as tens in the high nibble and units in the
					// low nibble.
					Buf[k + 2] = (Byte)((ushort)(Rem >> 8) % 10 + ((ushort)(Rem >> 8) / 10 << 4));
					// Once the top byte reaches zero it is dropped from later passes; the loop
					// ends when every byte is zero.
					if (tempStruct.Value.val[j] == 0)
						--j;
					--k;
				} while (!(j < 0));
			}
			// Left-aligns the digits: i is the first byte holding any of the precision digits. For
			// odd precision the digits start in a low nibble, so each byte is rebuilt from two
			// neighbouring nibbles. With 12345 and precision 5, i is 29 and bytes 2 to 4 become
			// 0x12, 0x34 and 0x50.
			Buf[0] = tempStruct.Value.precision;
			i = 31 - (tempStruct.Value.precision >> 1);
			k = i;
			if ((tempStruct.Value.precision & 1) == 1)
			{
				if (i <= 30)
				{
					do
					{
						Buf[i - k + 2] = (Byte)((Buf[i + 2] & 15) << 4 | (ushort)(Buf[i + 1 + 2] >> 4));
						++i;
					} while (!(i > 30));
				}
				Buf[i - k + 2] = (Byte)((Buf[i + 2] & 15) << 4);
			}
			else
				if (i <= 30)
			{
				do
				{
					Buf[i - k + 2] = Buf[i + 1 + 2];
					++i;
				} while (!(i > 30));
			}
			// Clears the bytes left over after the shift so no stale digits remain past the
			// precision.
			i = 31 - k + 1;
			if (i <= 31)
			{
				do
				{
					Buf[i + 2] = 0;
					++i;
				} while (!(i == 32));
			}
			tempResult = TBcd.FromBytes(Buf);
			tempResult.daz();
		}
		result = tempResult;
		return result;
	}

	/// <summary>
	/// Converts BCD to an OLE DB numeric through a big-integer helper that holds the magnitude in
	/// binary. A magnitude above four DataLength units, which DataLength * 4 below counts as 16
	/// bytes, raises "Numeric overflow". Scale is the low six bits of SignSpecialPlaces, and sign
	/// is 0 for negative values and 1 otherwise. Then ceil(precision / 2) bytes, capped by the
	/// helper's data size, are copied into val; precision 5 with DataLength 1 copies 3 bytes.
	/// </summary>
	public static DB_NUMERIC BcdToDBNumeric([In] TBcd Bcd)
	{
		DB_NUMERIC result = default;
		Int32 i, j;
		BigIntegerWrapper Internal;
		Int32 SignificantBytes;
		DB_NUMERIC tempResult = default;
		tempResult.__Initialize__();
		Internal = new BigIntegerWrapper(IntPtr.Zero, true);
		try
		{
			Internal.ClearData();
			ObjectHolder.CreatePBigIntegerBCD(ObjectHolder.ObjectHolderClassInfo.Instance, Internal.BigIntegerPtr, Bcd);
			if (Internal.DataLength > 4)
				throw new System.Exception("Numeric overflow");
			tempResult.precision = Bcd.Precision;
			tempResult.scale = (Byte)(Bcd.SignSpecialPlaces & 0x3F);
			if (FMTBcd.IsBcdNegative(Bcd))
				tempResult.sign = 0;
			else
				tempResult.sign = 1;
			SignificantBytes = tempResult.precision >> 1;
			if ((tempResult.precision & 1) != 0)
				SignificantBytes++;
			SignificantBytes = Min(SignificantBytes, (Int32)Internal.DataLength * 4);
			j = SignificantBytes - 1;
			for (i = 0; i <= j; i++)
				tempResult.val[i] = Marshal.ReadByte(Internal.DataPtr, i);
		}
		finally
		{
			// Runs even when the overflow exception is raised, so the helper is always released.
			Internal.Free();
		}
		result = tempResult;
		return result;
	}

	public static double DBNumericToDouble(DB_NUMERIC Value)
	{
		double result = default;
		Value.dqh();
		TBcd Bcd = default;
		Bcd.__Initialize__();
		Bcd = DBNumericToBCD(Value);
		Bcd.daz();
		result = FMTBcd.BcdToDouble(Bcd);
		return result;
	}

	/// <summary>
	/// Formats the double as text and parses that text as BCD before packing. When Precision and
	/// Scale are both zero, FloatToStr's default formatting is used. Otherwise the value is rounded
	/// to Scale decimals, so 3.14159 with scale 2 becomes "3.14". The Precision argument is not
	/// applied; the BCD parsed from the text sets it.
	/// </summary>
	public static DB_NUMERIC DoubleToDBNumeric(double Value, Int32 Precision, Int32 Scale)
	{
		DB_NUMERIC result = default;
		result.__Initialize__();
		TBcd Bcd = default;
		Bcd.__Initialize__();
		string FloatStr;
		if ((Precision == 0) && (Scale == 0))
			FloatStr = SysUtils.FloatToStr(Value);
		else
			FloatStr = SysUtils.Format("%." + SysUtils.IntToStr(Scale) + "f", new object[] {Value});
		Bcd = FMTBcd.StrToBcd(FloatStr);
		Bcd.daz();
		result = BcdToDBNumeric(Bcd);
		result.dqh();
		return result;
	}

	/// <summary>
	/// Field descriptors report LOB use through their IsLong flag; the descriptor must be a
	/// TOLEDBFieldDesc, or the cast throws.
	/// </summary>
	public static bool IsLargeDataTypeUsed([In] TFieldDesc FieldDesc)
	{
		bool result = default;
		result = ((TOLEDBFieldDesc)FieldDesc).IsLong;
		return result;
	}

	/// <summary>
	/// A parameter counts as large when its internal type is 13, 14 or 30.
	/// </summary>
	public static bool IsLargeDataTypeUsed([In] TParamDesc ParamDesc)
	{
		bool result = default;
		result = ((ParamDesc.GetDataType() == 13) || (ParamDesc.GetDataType() == 14) || (ParamDesc.GetDataType() == 30));
		return result;
	}

	/// <summary>
	/// Only types 14 and 30 qualify, with a direction from pdOutput up to but not including
	/// pdResult, and only when both server and client major versions are 9 or later.
	/// SetParamBinding rejects other output LOB parameters, and GetBindingMaxLength gives the ones
	/// that qualify a pointer-sized slot.
	/// </summary>
	internal static bool IsOutputLOB(TParamDesc ParamDesc, Int32 ServerVersion, Int32 ClientVersion)
	{
		bool result = default;
		result = false;
		if ((((ParamDesc.GetDataType() == 14) || (ParamDesc.GetDataType() == 30)) && ((ParamDesc.GetParamType() >= TParamDirection.pdOutput) && (ParamDesc.GetParamType() < TParamDirection.pdResult)) && (ServerVersion >= 9) && (ClientVersion >= 9)))
			result = true;
		return result;
	}

	/// <summary>
	/// prAuto resolves to the same provider as prSQL, ncAuto to the 2005 Native Client name, and
	/// cvAuto to compact 4.0. Unknown enum values assert in debug builds and return an empty name.
	/// </summary>
	public static string GetProviderName([In] TOLEDBProvider Provider, [In] TCompactVersion CompactVersion = TCompactVersion.cvAuto, [In] TNativeClientVersion NativeClientVersion = TNativeClientVersion.ncAuto)
	{
		string result = default;
		switch (Provider)
		{
			case TOLEDBProvider.prAuto:
			case TOLEDBProvider.prSQL:
				result = "SQLOLEDB.1";
				break;
			case TOLEDBProvider.prNativeClient:
				switch (NativeClientVersion)
				{
					case TNativeClientVersion.ncAuto:
					case TNativeClientVersion.nc2005:
						result = "SQLNCLI.1";
						break;
					case TNativeClientVersion.nc2008:
						result = "SQLNCLI10.1";
						break;
					case TNativeClientVersion.nc2012:
						result = "SQLNCLI11.1";
						break;
					default:
						System.Diagnostics.Debug.Assert(false);
						result = "";
						break;
				}
				break;
			case TOLEDBProvider.prCompact:
				switch (CompactVersion)
				{
					case TCompactVersion.cv30:
						result = "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.0";
						break;
					case TCompactVersion.cv35:
						result = "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.5";
						break;
					case TCompactVersion.cv40:
					case TCompactVersion.cvAuto:
						result = "MICROSOFT.SQLSERVER.MOBILE.OLEDB.4.0";
						break;
					default:
						System.Diagnostics.Debug.Assert(false);
						result = "";
						break;
				}
				break;
			default:
				System.Diagnostics.Debug.Assert(false);
				result = "";
				break;
		}
		return result;
	}

	/// <summary>
	/// Case-insensitive reverse of GetProviderName; any unrecognised name, including an empty one,
	/// yields prAuto.
	/// </summary>
	public static TOLEDBProvider GetProvider([In] string ProviderName)
	{
		TOLEDBProvider result = default;
		string S1;
		S1 = CRFunctions._UpperCase(ProviderName);
		if (S1 == "SQLOLEDB.1")
			result = TOLEDBProvider.prSQL;
		else
			if ((S1 == "SQLNCLI.1") || (S1 == "SQLNCLI10.1") || (S1 == "SQLNCLI11.1"))
			result = TOLEDBProvider.prNativeClient;
		else
			if ((S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.0") || (S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.5") || (S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.4.0"))
			result = TOLEDBProvider.prCompact;
		else
			result = TOLEDBProvider.prAuto;
		return result;
	}

	/// <summary>
	/// Unrecognised names, including non-compact providers, give cvAuto.
	/// </summary>
	public static TCompactVersion GetCompactVersion([In] string ProviderName)
	{
		TCompactVersion result = default;
		string S1;
		S1 = CRFunctions._UpperCase(ProviderName);
		if (S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.0")
			result = TCompactVersion.cv30;
		else
			if (S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.3.5")
			result = TCompactVersion.cv35;
		else
			if (S1 == "MICROSOFT.SQLSERVER.MOBILE.OLEDB.4.0")
			result = TCompactVersion.cv40;
		else
			result = TCompactVersion.cvAuto;
		return result;
	}

	/// <summary>
	/// SQLNCLI.1 serves both nc2005 and ncAuto, so the name alone cannot tell them apart. The
	/// caller's previous setting is kept when it was nc2005, and any other name falls back to
	/// ncAuto.
	/// </summary>
	public static TNativeClientVersion GetNativeClientVersion([In] string ProviderName, [In] TNativeClientVersion OldNativeClientVersion)
	{
		TNativeClientVersion result = default;
		string S1;
		S1 = CRFunctions._UpperCase(ProviderName);
		if (S1 == "SQLNCLI11.1")
			result = TNativeClientVersion.nc2012;
		else
			if (S1 == "SQLNCLI10.1")
			result = TNativeClientVersion.nc2008;
		else
			if (OldNativeClientVersion == TNativeClientVersion.nc2005)
			result = TNativeClientVersion.nc2005;
		else
			result = TNativeClientVersion.ncAuto;
		return result;
	}

	/// <summary>
	/// Compares the GUIDs through their string forms against the three Native Client class IDs.
	/// </summary>
	internal static bool ProviderIsNativeClient([In] System.Guid ProviderId)
	{
		bool result = default;
		result = ((SysUtils.GUIDToString(ProviderId) == SysUtils.GUIDToString(OLEDBCUni.CLSID_SQLNCLI)) || (SysUtils.GUIDToString(ProviderId) == SysUtils.GUIDToString(OLEDBCUni.CLSID_SQLNCLI10)) || (SysUtils.GUIDToString(ProviderId) == SysUtils.GUIDToString(OLEDBCUni.CLSID_SQLNCLI11)));
		return result;
	}

	/// <summary>
	/// Decides whether a data field needs space in the separate fetch block, whose per-field size
	/// IncFetchBlockOffset adds. Types 13, 14, 30 and 100 need it only when the field is not bound
	/// as a large type. Types 5 and 27 need it only with the numeric subtype, and types 19, 20, 23
	/// and 26 always need it. Only data fields are expected here.
	/// </summary>
	internal static bool IsNeedFetchBlock([In] TFieldDesc FieldDesc, Int32 ServerVersion)
	{
		bool result = default;
		System.Diagnostics.Debug.Assert(FieldDesc.FieldDescKind == TFieldDescKind.fdkData, "IsNeedFetchBlock " + FieldDesc.Name);
		switch (FieldDesc.DataType)
		{
			case 13:
			case 14:
			case 30:
			case 100:
				result = !IsLargeDataTypeUsed(FieldDesc);
				break;
			case 5:
			case 27:
				result = ((TOLEDBFieldDesc)FieldDesc).SubDataType == sdtNumeric;
				break;
			case 19:
			case 20:
			case 23:
			case 26:
				result = true;
				break;
			default:
				result = false;
				break;
		}
		return result;
	}

	/// <summary>
	/// Advances the offset by the fixed space reserved per field in the fetch block. Type 23 takes
	/// 4 + 2 + 8000 + 2 = 8008 bytes, and type 13 takes its field length plus 8, so a length of 100
	/// takes 108. Each type for which IsNeedFetchBlock can return true has a case; any other type
	/// only trips a debug assertion and leaves the offset unchanged.
	/// </summary>
	internal static void IncFetchBlockOffset(ref Int32 FetchBlockOffset, TFieldDesc Field)
	{
		switch (Field.DataType)
		{
			case 20:
			case 26:
				FetchBlockOffset = FetchBlockOffset + 8010;
				break;
			case 30:
			case 14:
			case 100:
				FetchBlockOffset = FetchBlockOffset + 8006;
				break;
			case 13:
				FetchBlockOffset = FetchBlockOffset + 4 + Field.Length + 4;
				break;
			case 23:
				FetchBlockOffset = FetchBlockOffset + 4 + 2 + MaxNonBlobFieldLen + 2;
				break;
			case 19:
				FetchBlockOffset = FetchBlockOffset + 20;
				break;
			case 5:
			case 27:
				FetchBlockOffset = FetchBlockOffset + 23;
				break;
			default:
				System.Diagnostics.Debug.Assert(false);
				break;
		}
	}

	/// <summary>
	/// Builds a quoted table name with as few parts as needed. It uses catalog.schema.table only
	/// when a catalog is given and differs, case-insensitively, from the default catalog. Otherwise
	/// it uses schema.table when a schema is given, and the table alone when not. Quoting goes
	/// through the shared OLEDBSQLInfo, so InitializeUnit must have run.
	/// </summary>
	public static string GenerateTableName([In] string CatalogName, [In] string SchemaName, [In] string TableName, [In] string DefaultCatalogName)
	{
		string result = default;
		if ((CatalogName != "") && (!(CRFunctions._SameText(CatalogName, DefaultCatalogName))))
			result = CRFunctions._Format("%s.%s.%s", new object[] {OLEDBSQLInfo.QuoteIfNeed(CatalogName), OLEDBSQLInfo.QuoteIfNeed(SchemaName), OLEDBSQLInfo.QuoteIfNeed(TableName)});
		else
			if (SchemaName != "")
			result = CRFunctions._Format("%s.%s", new object[] {OLEDBSQLInfo.QuoteIfNeed(SchemaName), OLEDBSQLInfo.QuoteIfNeed(TableName)});
		else
			result = CRFunctions._Format("%s", new object[] {OLEDBSQLInfo.QuoteIfNeed(TableName)});
		return result;
	}

	/// <summary>
	/// Converts the value to text and, when the local decimal separator is not '.', replaces its
	/// first occurrence with '.'. The scan starts at the second character and stops before the last
	/// one. With ',' as the separator, "12,75" becomes "12.75".
	/// </summary>
	public static string ChangeDecimalSeparator([In] [Variant()] object Value)
	{
		string result = default;
		Int32 I;
		result = System.Convert.ToString(Value);
		if (SysUtils.DecimalSeparator.ToString() != ".")
		{
			I = 2;
			while (I < result.Length)
			{
				if (result[I - 1].ToString() == SysUtils.DecimalSeparator.ToString())
				{
					result = result.Substring(0, I - 1) + '.' + result.Substring(I);
					break;
				}
				++I;
			}
		}
		return result;
	}

	public static string GetParamNameWODog([In] string ParamName)
	{
		string result = default;
		if ((ParamName != "") && (ParamName[0] == '@'))
			result = ParamName.Substring(2 - 1);
		else
			result = ParamName;
		return result;
	}

	/// <summary>
	/// Mirrors COM QueryInterface with a managed type test. Source itself is returned when it is an
	/// instance of the type behind IID; otherwise EOLEDBError is raised with E_NOINTERFACE
	/// (0x80004002).
	/// </summary>
	public static void QueryIntf(object Source, [In] [TAliasType(typeof(RuntimeTypeHandle))] RuntimeTypeHandle IID, out object Intf)
	{
		System.Diagnostics.Debug.Assert(Source != null);
		Intf = null;
		if (Type.GetTypeFromHandle(IID).IsInstanceOfType(Source))
			Intf = (object)Source;
		else
			throw new EOLEDBError(unchecked((Int32)0x80004002), "QueryInterface failed");
	}

	internal static Int32 Min([In] Int32 A, [In] Int32 B)
	{
		Int32 result = default;
		if (A < B)
			result = A;
		else
			result = B;
		return result;
	}

	/// <summary>
	/// Reads the locale's default ANSI code page into a 7-character buffer and parses it; a failed
	/// parse returns 0.
	/// </summary>
	internal static Int32 GetLocaleAnsiCodePage(UInt32 ALcid)
	{
		Int32 GetLocaleAnsiCodePage = default;
		StringBuilder Buf;
		Int32 ErrorCode;
		Buf = new StringBuilder(7);
		try
		{
			Windows.GetLocaleInfo(ALcid, LOCALE_IDEFAULTANSICODEPAGE, Buf, 7);
			ErrorCode = Int32.TryParse(Buf.ToString(), out GetLocaleAnsiCodePage) ? 0 : 1;
		}
		finally
		{
			TObjectHelper.Free(Buf);
		}
		if (ErrorCode != 0)
			GetLocaleAnsiCodePage = 0;
		return GetLocaleAnsiCodePage;
	}

	/// <summary>
	/// Returns the web charset name for the thread locale's ANSI code page. It is computed once and
	/// cached in AnsiCodePageName. The IMultiLanguage COM object supplies the name, cut to at most
	/// 50 characters. If creation or lookup fails, the cache holds "ASCII", which every later call
	/// returns as well.
	/// </summary>
	internal static string GetCurrentAnsiCodePage()
	{
		string result = default;
		Int32 ret;
		Int32 i;
		MIMECPINFO CodePageInfo = default;
		IMultiLanguage MultiLanguage;
		CodePageInfo.__Initialize__();
		if (String.IsNullOrEmpty(AnsiCodePageName))
		{
			i = GetLocaleAnsiCodePage(Windows.GetThreadLocale());
			// Set before the lookup so any failure leaves a usable default in the cache.
			AnsiCodePageName = "ASCII";
			object tempObject = default;
			ret = ActiveX.CoCreateInstance(OLEDBCUni.CLSID_CMultiLanguage, null, CLSCTX_INPROC_SERVER, OLEDBCUni.IID_IMultiLanguage, out tempObject);
			MultiLanguage = tempObject as IMultiLanguage;
			if ((ret == 0) && (MultiLanguage.GetCodePageInfo((UInt32)i, out CodePageInfo) == 0))
				AnsiCodePageName = CodePageInfo.wszWebCharset.Substring(0, System.Math.Min(CodePageInfo.wszWebCharset.Length, 50));
		}
		result = AnsiCodePageName;
		return result;
	}

	/// <summary>
	/// Starts every parameter binding with value, length and status parts and with no extension,
	/// flags or memory-owner setting; SetParamBinding fills in the rest.
	/// </summary>
	internal static void InitBindingDefaults([In] ref DBBINDING pBind)
	{
		pBind.dwPart = (UInt32)(DBPART_VALUE | DBPART_LENGTH | DBPART_STATUS);
		pBind.pBindExt = IntPtr.Zero;
		pBind.dwMemOwner = 0;
		pBind.dwFlags = 0;
		pBind.bPrecision = 11;
		pBind.bScale = 0;
	}

	/// <summary>
	/// Returns the byte size of a parameter's value slot (cbMaxLen) and may change pBind.wType, so
	/// it must run after SetParamBinding has set wType from ConvertInternalTypeToOLEDB. Sizes come
	/// from the internal type and, for strings, the declared size. Type 1 with size 20 and a value
	/// gives 21 bytes, and type 25 gives (20 + 1) * 2 = 42. Later steps override the size for
	/// compact-edition null LOBs, by-reference parameters, and output strings or binaries.
	/// </summary>
	internal unsafe static Int32 GetBindingMaxLength([In] ref DBBINDING pBind, [In] ref ParamBindInfo Info)
	{
		Int32 result = default;
		Int32 res;
		TParamDirection tempRes = default;
		switch (Info.ParamDesc.GetDataType())
		{
			case 0:
				res = SizeOf_OleVariant;
				break;
			case 1:
				if ((Info.ValueAvaliable) && (Info.ParamDesc.GetSize() != 0))
					res = Info.ParamDesc.GetSize() + 1;
				else
					res = MaxNonBlobFieldLen;
				break;
			case 25:
				if ((Info.ValueAvaliable) && (Info.ParamDesc.GetSize() != 0))
					res = ((Info.ParamDesc.GetSize()) + (1)) * sizeof(Char);
				else
					res = MaxNonBlobFieldLen;
				break;
			case 22:
			case 21:
				res = Info.ParamDesc.GetSize();
				break;
			case 2:
				res = sizeof(SByte);
				break;
			case 3:
			case 9:
			case 34:
				// The compact provider takes the UInt8 subtype as a one-byte DBTYPE_UI1 value.
				if (Info.Connection.FProvider == TOLEDBProvider.prCompact)
				{
					if (Info.ParamDesc.GetSubDataType() == sdtUInt8)
					{
						res = sizeof(Byte);
						pBind.wType = DBTYPE_UI1;
					}
					else
						res = sizeof(Int16);
				}
				else
					res = sizeof(Int16);
				break;
			case 4:
				res = sizeof(Int32);
				break;
			case 33:
				res = sizeof(Int32);
				break;
			case 5:
				// On the compact provider, the Single and numeric subtypes are rebound as
				// DBTYPE_R4 and DBTYPE_NUMERIC. The 19-byte slot used for DBTYPE_NUMERIC
				// throughout this method is the size of a DB_NUMERIC: precision, scale and sign
				// bytes plus 16 value bytes.
				if (Info.Connection.FProvider == TOLEDBProvider.prCompact)
				{
					if (Info.ParamDesc.GetSubDataType() == sdtSingle)
					{
						res = sizeof(Int32);
						pBind.wType = DBTYPE_R4;
					}
					else
						if (Info.ParamDesc.GetSubDataType() == sdtNumeric)
					{
						res = 19;
						pBind.wType = DBTYPE_NUMERIC;
					}
					else
						res = sizeof(Currency);
				}
				else
					res = sizeof(Currency);
				break;
			case 12:
				res = 8;
				break;
			case 6:
				res = sizeof(TDateTime);
				break;
			case 7:
				// Server and provider major versions 10 and up bind as DBTYPE_DBTIME2 with a
				// DBTIME-sized slot; older ones keep the TDateTime size.
				if ((Info.Connection.DBMSPrimaryVer >= 10) && (Info.Connection.ProviderPrimaryVer >= 10))
				{
					res = sizeof(DBTIME);
					pBind.wType = DBTYPE_DBTIME2;
				}
				else
					res = sizeof(TDateTime);
				break;
			case 8:
			case 31:
				res = sizeof(DBTIMESTAMP);
				pBind.wType = DBTYPE_DBTIMESTAMP;
				break;
			case 10:
				res = sizeof(Int16);
				break;
			case 11:
				res = sizeof(Int64);
				break;
			case 100:
				res = SizeOf_OleVariant;
				break;
			case 14:
			case 30:
			case 13:
				// Outside the compact provider, a LOB gets a pointer slot only when IsOutputLOB
				// allows it, and 0 bytes otherwise. The compact provider sends text LOBs inline,
				// sized as the blob size plus 2, narrow or wide according to the sdtWide flag.
				if (Info.Connection.FProvider != TOLEDBProvider.prCompact)
				{
					if (IsOutputLOB(Info.ParamDesc, Info.Connection.DBMSPrimaryVer, Info.Connection.ProviderPrimaryVer))
						res = IntPtr.Size;
					else
						res = 0;
				}
				else
					if ((Info.ParamDesc.GetDataType() == 14) || (Info.ParamDesc.GetDataType() == 30))
				{
					res = (Int32)((((TBlob)(Info.ParamDesc.GetObject())).Size) + (2));
					if ((Info.ParamDesc.GetSubDataType() & sdtWide) == 0)
						pBind.wType = DBTYPE_STR;
					else
						pBind.wType = DBTYPE_WSTR;
				}
				else
					res = IntPtr.Size;
				break;
			case 29:
				res = sizeof(Guid);
				break;
			case 19:
				res = 16;
				break;
			case 27:
				if (Info.Connection.FProvider != TOLEDBProvider.prCompact)
					res = sizeof(Currency);
				else
				{
					res = 19;
					pBind.wType = DBTYPE_NUMERIC;
				}
				break;
			case 28:
				if (Info.Connection.FProvider != TOLEDBProvider.prCompact)
					res = 68;
				else
					res = 19;
				break;
			case 18:
				res = IntPtr.Size;
				break;
			default:
				res = 0;
				break;
		}
		// A null LOB on the compact provider binds with no value space, as DBTYPE_BYTES or
		// DBTYPE_WSTR.
		if ((Info.Connection.FProvider == TOLEDBProvider.prCompact) && (IsLargeDataTypeUsed(Info.ParamDesc)) && Info.ParamDesc.GetNull())
		{
			res = 0;
			switch (Info.ParamDesc.GetDataType())
			{
				case 13:
					pBind.wType = DBTYPE_BYTES;
					break;
				case 14:
				case 30:
					pBind.wType = DBTYPE_WSTR;
					break;
				default:
					System.Diagnostics.Debug.Assert(false);
					break;
			}
		}
		// A by-reference parameter holds only a pointer. DBTYPE_BYREF is ORed with BYTES for
		// binary types, and with WSTR or STR for text. When no value is given, wideness comes from
		// the type or IsWide; otherwise it comes from the value being a string, and from
		// TBlob.IsUnicode for blob values.
		if (NeedOptimizationByRefParameter(Info.ParamDesc, Info.Connection.DBMSPrimaryVer, Info.Connection.ProviderPrimaryVer))
		{
			res = IntPtr.Size;
			if ((Info.ParamDesc.GetDataType() == 13) || (Info.ParamDesc.GetDataType() >= 21) && (Info.ParamDesc.GetDataType() < 23))
				pBind.wType = (ushort)(DBTYPE_BYREF | DBTYPE_BYTES);
			else
			{
				bool vIsWideString;
				if (!Info.ValueAvaliable)
					vIsWideString = Info.ParamDesc.GetDataType() >= 25 & Info.ParamDesc.GetDataType() < 27 || Info.IsWide;
				else
					vIsWideString = Variants.VarIsStr(Info.ParamDesc.Value);
				if ((!vIsWideString) && (Info.ParamDesc.Value is TBlob))
					vIsWideString = ((TBlob)Info.ParamDesc.Value).IsUnicode;
				if (vIsWideString)
					pBind.wType = (ushort)(DBTYPE_BYREF | DBTYPE_WSTR);
				else
					pBind.wType = (ushort)(DBTYPE_BYREF | DBTYPE_STR);
			}
		}
		else
			if (((tempRes = Info.ParamDesc.GetParamType()) >= TParamDirection.pdOutput) && (tempRes < TParamDirection.pdResult))
		{
			// For directions from pdOutput up to but not including pdResult, types 1, 21, 22 and
			// 25 get the full non-LOB slot: 8001 bytes for type 1 and 8000 for the others. When
			// both server and provider are version 9 or later, a slot already above 8000 is kept.
			if ((Info.ParamDesc.GetDataType() == 1) || ((Info.ParamDesc.GetDataType() >= 21) && ((Info.ParamDesc.GetDataType() < 23) || (Info.ParamDesc.GetDataType() == 25))))
			{
				if ((Info.Connection.DBMSPrimaryVer < 9) || (Info.Connection.ProviderPrimaryVer < 9) || (res <= MaxNonBlobFieldLen))
				{
					if (Info.ParamDesc.GetDataType() == 1)
						res = MaxNonBlobFieldLen + 1;
					else
						res = MaxNonBlobFieldLen;
				}
			}
		}
		System.Diagnostics.Debug.Assert(res >= 0);
		result = res;
		return result;
	}

	/// <summary>
	/// Fills one parameter's DBBINDING and advances BindMemorySize, the running size of the shared
	/// parameter buffer. Each slot is laid out as a 4-byte status, a 4-byte length and then the
	/// value. Starting at offset 0, a type 4 parameter gets status 0, length 4, value 8 and
	/// cbMaxLen 4, and the next parameter starts at 12.
	/// </summary>
	internal unsafe static void SetParamBinding([In] ref uint BindMemorySize, [In] ref DBBINDING pBind, [In] ref ParamBindInfo Info)
	{
		Int32 tempCurPos;
		DBOBJECT ObjectParm = default;
		pBind.iOrdinal = (UInt32)(Info.Ordinal);
		pBind.eParamIO = ConvertCRParamTypeToOLEDB(Info.ParamDesc.GetParamType());
		// Output LOB parameters are refused through DatabaseErrorFmt unless IsOutputLOB accepts
		// them.
		if ((IsLargeDataTypeUsed(Info.ParamDesc)))
		{
			if (pBind.eParamIO >= DBPARAMIO_OUTPUT)
			{
				if (!IsOutputLOB(Info.ParamDesc, Info.Connection.DBMSPrimaryVer, Info.Connection.ProviderPrimaryVer))
					Db.DatabaseErrorFmt("Bad parameter %s. Output parameters \"text\", \"ntext\" or \"image\" are not acceptable", new object[] {Info.ParamDesc.GetName()}, null);
			}
		}
		// When the provider major version is below 8, OldProvidersSupport is set, the OS major
		// version is not 6 and the provider is not compact, type 11 is rebound as type 5. The
		// change is made on the descriptor itself, so it persists after this call.
		if (Info.Connection.ProviderPrimaryVer < 8)
		{
			if (!IsWindowsVista && OldProvidersSupport && Info.Connection.FProvider != TOLEDBProvider.prCompact)
			{
				if (Info.ParamDesc.GetDataType() == 11)
					Info.ParamDesc.SetDataType(5);
			}
		}
		// A type 12 parameter holding a Currency variant is switched to type 27 before the DBTYPE
		// is chosen.
		if ((Info.ParamDesc.GetDataType() == 12) && Variants.VarType(Info.ParamDesc.Value) == VarTypes.varCurrency)
			Info.ParamDesc.SetDataType(27);
		if (Info.Connection != null)
			tempCurPos = Info.Connection.DBMSPrimaryVer;
		else
			tempCurPos = 0;
		// wType must be set before GetBindingMaxLength, which may override it.
		pBind.wType = ConvertInternalTypeToOLEDB(Info.ParamDesc.GetDataType(), true, tempCurPos);
		pBind.obStatus = BindMemorySize;
		pBind.obLength = (UInt32)(pBind.obStatus + sizeof(Int32));
		pBind.obValue = (UInt32)(pBind.obLength + sizeof(Int32));
		pBind.cbMaxLen = (UInt32)(GetBindingMaxLength(ref pBind, ref Info));
		// A zero-length slot is expected only for DBTYPE_BYTES and DBTYPE_WSTR bindings, such as
		// compact-edition null LOBs; any other type with no size trips a debug assertion.
		if ((pBind.wType != DBTYPE_BYTES && pBind.wType != DBTYPE_WSTR && pBind.cbMaxLen <= 0))
			System.Diagnostics.Debug.Assert(false, SysUtils.Format("Unknown datatype for param %s[%d] = %X", new object[] {Info.ParamDesc.GetName(), Info.Ordinal, Info.ParamDesc.GetDataType()}));
		BindMemorySize = (UInt32)(pBind.obValue + pBind.cbMaxLen);
		// Stream parameters need a DBOBJECT naming ISequentialStream, read-only for pure input and
		// read-write otherwise, and table-valued ones name IRowset. The DBOBJECT is allocated with
		// AllocHGlobal, so it must be released with FreeHGlobal by whoever disposes of the
		// binding.
		if (pBind.wType == DBTYPE_IUNKNOWN)
		{
			ObjectParm.iid = OLEDBCUni.IID_ISequentialStream;
			if (pBind.eParamIO == DBPARAMIO_INPUT)
				ObjectParm.dwFlags = STGM_READ;
			else
				ObjectParm.dwFlags = STGM_READWRITE;
			pBind.pObject = Marshal.AllocHGlobal(sizeof(DBOBJECT));
			Marshal.StructureToPtr(ObjectParm, pBind.pObject, false);
		}
		if (pBind.wType == DBTYPE_TABLE)
		{
			ObjectParm.iid = OLEDBCUni.IID_IRowset;
			ObjectParm.dwFlags = 0;
			pBind.pObject = Marshal.AllocHGlobal(sizeof(DBOBJECT));
			Marshal.StructureToPtr(ObjectParm, pBind.pObject, false);
		}
	}

	/// <summary>
	/// Binds one parameter: packs the arguments into a ParamBindInfo, resets the binding to
	/// defaults, then fills it. ValueAvaliable tells the sizing step whether the parameter's
	/// declared size and value can be used.
	/// </summary>
	public static void FillBindingForParam(Int32 Ordinal, TOLEDBParamDesc ParamDesc, TOLEDBConnection Connection, ref DBBINDING pBind, ref UInt32 BindMemorySize, [In] bool ValueAvaliable, [In] bool IsWide)
	{
		ParamBindInfo Info;
		Info.IsWide = IsWide;
		Info.ValueAvaliable = ValueAvaliable;
		Info.Connection = Connection;
		Info.ParamDesc = ParamDesc;
		Info.Ordinal = Ordinal;
		InitBindingDefaults(ref pBind);
		SetParamBinding(ref BindMemorySize, ref pBind, ref Info);
	}

	/// <summary>
	/// Copies an ISequentialStream, whose interface pointer is stored at pValue, into Blob piece by
	/// piece. A positive Length is a byte count that is read in full; with Length 0 or less,
	/// reading stops at the first short read. The first piece holds up to 10240 bytes and later
	/// ones MemData.DefaultPieceSize, or less when the remaining known length is smaller.
	/// </summary>
	internal unsafe static void ConvertStreamToBlob([In] IntPtr pValue, [In] int Length, TBlob Blob, bool OmitXMLPreamble = false)
	{
		bool UseLength;
		int ReadCapacity;
		int Remainder;
		ISequentialStream SequentialStream;
		IntPtr tempIntPtr;
		int tempLength;
		PPieceHeader PieceHeader = default;
		IntPtr StreamInterfacePtr;
		StreamInterfacePtr = Marshal.ReadIntPtr(pValue);
		System.Diagnostics.Debug.Assert(StreamInterfacePtr != IntPtr.Zero);
		tempLength = Length;
		UseLength = (tempLength > 0);
		SequentialStream = Marshal.GetObjectForIUnknown(StreamInterfacePtr) as ISequentialStream;
		IntPtr ReadCountPtr = Marshal.AllocHGlobal(sizeof(Int32));
		try
		{
			System.Diagnostics.Debug.Assert(SequentialStream != null);
			// When OmitXMLPreamble is set, the first two bytes of the stream are read into a
			// scratch buffer and discarded.
			if (OmitXMLPreamble)
			{
				tempIntPtr = Marshal.AllocHGlobal(sizeof(Int16));
				try
				{
					SequentialStream.Read(tempIntPtr, sizeof(Int16), ReadCountPtr);
				}
				finally
				{
					Marshal.FreeHGlobal(tempIntPtr);
				}
			}
			ReadCapacity = 10240;
			bool _pf = true;
			do
			{
				if ((tempLength < MemData.DefaultPieceSize) && UseLength)
					ReadCapacity = tempLength;
				else
				{
					if (!_pf)
						ReadCapacity = MemData.DefaultPieceSize;
				}
				TBlob.AllocPiece(TObjectHelper.ClassType(Blob) as TBlob.TBlobClass, ref PieceHeader, ReadCapacity);
				try
				{
					// Data goes directly after the piece header, and Used records the number of
					// bytes actually read.
					SequentialStream.Read(CRFunctions.PtrOffset((IntPtr)PieceHeader, sizeof(TPieceHeader)), ReadCapacity, ReadCountPtr);
					Remainder = System.Runtime.InteropServices.Marshal.ReadInt32(ReadCountPtr);
					PieceHeader.Used = Remainder;
					if (UseLength)
						tempLength -= Remainder;
				}
				finally
				{
					// Runs even when Read fails: the piece is compacted and then attached to the
					// blob if its pointer is still non-zero.
					Blob.CompressPiece(ref PieceHeader);
					if (((IntPtr)PieceHeader) != IntPtr.Zero)
						Blob.AppendPiece(PieceHeader);
					_pf = false;
				}
			} while (!((tempLength == 0) && UseLength) && ((ReadCapacity == Remainder) || UseLength));
		}
		finally
		{
			// Releases both the runtime wrapper and the reference held by the raw interface
			// pointer, then frees the read-count buffer.
			Marshal.ReleaseComObject(SequentialStream);
			Marshal.Release(StreamInterfacePtr);
			Marshal.FreeHGlobal(ReadCountPtr);
		}
	}

	/// <summary>
	/// Writes TypeName as UTF-16 plus a two-byte zero terminator at the cursor, returns the address
	/// of its first byte, and moves the cursor past the terminator. For example, "int" takes 6 + 2
	/// = 8 bytes.
	/// </summary>
	internal static IntPtr AddDataSourceType([In] ref DataSourceTypeCursor Cursor, [In] string TypeName)
	{
		IntPtr result = default;
		Int32 j;
		result = CRFunctions.PtrOffset(Cursor.pDataSourceTypes, Cursor.byteIndex);
		j = System.Text.Encoding.Unicode.GetBytes(TypeName, 0, TypeName != null ? TypeName.Length : 0, DataSourceTypes, Cursor.byteIndex);
		DataSourceTypes[Cursor.byteIndex + j] = 0;
		DataSourceTypes[Cursor.byteIndex + j + 1] = 0;
		Cursor.byteIndex = Cursor.byteIndex + j + 2;
		System.Diagnostics.Debug.Assert(Cursor.byteIndex + j < (DataSourceTypes != null ? DataSourceTypes.Length : 0));
		return result;
	}

	/// <summary>
	/// Replaces DataSourceTypes with a 350-byte array, copying over any earlier contents, pins it,
	/// and writes the twenty SQL type names into it. The names take 144 characters, which is 288
	/// bytes plus 40 terminator bytes, 328 in all. Pinning happens before any address is taken,
	/// because the garbage collector could otherwise move the array and leave the dst pointers
	/// dangling.
	/// </summary>
	internal static void InitDataSourceTypes()
	{
		DataSourceTypeCursor SmallSourceTypes;
		Byte[] OldArray;
		int copyLength;
		OldArray = DataSourceTypes;
		DataSourceTypes = new Byte[350];
		if (OldArray != null)
		{
			if ((copyLength = OldArray.Length) > DataSourceTypes.Length)
				copyLength = DataSourceTypes.Length;
			if (copyLength > 0)
				System.Array.Copy((System.Array)OldArray, (System.Array)DataSourceTypes, copyLength);
		}
		DataSourceTypesGC = GCHandle.Alloc(DataSourceTypes, GCHandleType.Pinned);
		SmallSourceTypes.pDataSourceTypes = Marshal.UnsafeAddrOfPinnedArrayElement(DataSourceTypes, 0);
		SmallSourceTypes.byteIndex = 0;
		dstSmallint = AddDataSourceType(ref SmallSourceTypes, "smallint");
		dstInt = AddDataSourceType(ref SmallSourceTypes, "int");
		dstReal = AddDataSourceType(ref SmallSourceTypes, "real");
		dstFloat = AddDataSourceType(ref SmallSourceTypes, "float");
		dstMoney = AddDataSourceType(ref SmallSourceTypes, "money");
		dstDateTime = AddDataSourceType(ref SmallSourceTypes, "datetime");
		dstNVarChar = AddDataSourceType(ref SmallSourceTypes, "nvarchar");
		dstNVarCharMax = AddDataSourceType(ref SmallSourceTypes, "nvarchar(max)");
		dstVarChar = AddDataSourceType(ref SmallSourceTypes, "varchar");
		dstVarCharMax = AddDataSourceType(ref SmallSourceTypes, "varchar(max)");
		dstBit = AddDataSourceType(ref SmallSourceTypes, "bit");
		dstTinyInt = AddDataSourceType(ref SmallSourceTypes, "tinyint");
		dstBigint = AddDataSourceType(ref SmallSourceTypes, "bigint");
		dstSql_variant = AddDataSourceType(ref SmallSourceTypes, "sql_variant");
		dstImage = AddDataSourceType(ref SmallSourceTypes, "image");
		dstBinary = AddDataSourceType(ref SmallSourceTypes, "binary");
		dstVarBinary = AddDataSourceType(ref SmallSourceTypes, "varbinary");
		dstGuid = AddDataSourceType(ref SmallSourceTypes, "uniqueidentifier");
		dstXML = AddDataSourceType(ref SmallSourceTypes, "xml");
		dstTable = AddDataSourceType(ref SmallSourceTypes, "table");
	}

	/// <summary>
	/// An unallocated GCHandle converts to IntPtr.Zero, so nothing is freed when
	/// InitDataSourceTypes never ran.
	/// </summary>
	internal static void FinalizeDataSourceTypes()
	{
		if ((IntPtr)DataSourceTypesGC != IntPtr.Zero)
			DataSourceTypesGC.Free();
	}

	/// <summary>
	/// Releases module-level state: the shared SQL info object, the locale list if it was built,
	/// and the pin on the type-name array. After this the dst pointers must not be used.
	/// </summary>
	public static void Finalization()
	{
		try
		{
			OLEDBSQLInfo.Free();
			if (LocaleIdentifierList != null)
				LocaleIdentifierList.Free();
			FinalizeDataSourceTypes();
		}
		finally
		{
		}
	}

	/// <summary>
	/// Sets module defaults and must run before parameter binding or table-name quoting. It pins
	/// the type names, detects OS major version 6 through GetVersionEx, clears the code-page cache
	/// so it is looked up again, and creates the shared OLEDBSQLInfo.
	/// </summary>
	public unsafe static void InitializeUnit()
	{
		_OSVERSIONINFO osVersion = default;
		__UseRPCCallStyle = true;
		InitDataSourceTypes();
		ParamsInfoOldBehavior = false;
		// GetVersionEx requires the structure size to be filled in before the call.
		osVersion.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);
		Windows.GetVersionEx(ref osVersion);
		IsWindowsVista = (osVersion.dwMajorVersion == 6);
		AnsiCodePageName = "";
		OLEDBSQLInfo = new TOLEDBSQLInfo(null);
	}
}
}
