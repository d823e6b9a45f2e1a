// The OraCall unit: the Oracle Call Interface as the Oracle classes call it. The OCI client
// library is loaded by the name the product gives it (OCI.DLL, "oci"); no Oracle client is
// packaged for this machine, so a call fails with DllNotFoundException until one is installed.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;

namespace Devart.Odac
{
	/// <summary>OCI's time of day.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct OCITime
	{
		/// <summary>
		/// Hour, minute and second take one byte each and, with sequential layout, sit back to back
		/// in that order.
		/// </summary>
		public byte OCITimeHH;
		public byte OCITimeMI;
		public byte OCITimeSS;
	}

	/// <summary>OCI's DATE: year, month, day and time of day.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct OCIDate
	{
		/// <summary>
		/// The year is a 16-bit signed value, followed by one byte each for month and day and then
		/// the nested OCITime; reordering these fields changes the unmanaged layout.
		/// </summary>
		public short OCIDateYYYY;
		public byte OCIDateMM;
		public byte OCIDateDD;
		public OCITime OCIDateTime;
	}

	/// <summary>OCI's NUMBER: 22 bytes, a length byte then the exponent and base-100 digits.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct OCINumber
	{
		/// <summary>
		/// ByValArray with SizeConst 22 marshals the array inline as exactly 22 bytes, but in
		/// managed code the field is still an array reference, which is null in a default struct
		/// until __Initialize__ runs.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
		public byte[] OCINumberPart;

		/// <summary>Gives the record its 22 bytes (a record's array is a reference here).</summary>
		public void __Initialize__()
		{
			// Each call replaces the array with a fresh, zeroed one, so any bytes this copy held
			// before are dropped.
			OCINumberPart = new byte[22];
		}

		/// <summary>Makes the bytes this copy's own, as a record assignment copies them.</summary>
		public void Assign()
		{
			// Copying the struct copies only the array reference, so two copies share one buffer
			// and a write through either shows in both. Cloning here detaches this copy: after b =
			// a; b.Assign(); a write to b.OCINumberPart[0] leaves a unchanged. A copy whose array
			// was never initialised stays null.
			if (OCINumberPart != null)
				OCINumberPart = (byte[])OCINumberPart.Clone();
		}
	}

	/// <summary>The call styles the loaded client supports: one bit per OciCallStyle ordinal.</summary>
	[Flags]
	public enum TOCICallStyleSet : byte
	{
		/// <summary>
		/// Each flag is 1 shifted left by the call style's ordinal, so OCI73 is bit 1 (value 2),
		/// OCI80 is bit 2 (value 4), a set holding both is 6, and no member has the value 1.
		/// </summary>
		None = 0,
		OCI73 = 2,
		OCI80 = 4
	}

	/// <summary>A pointer to an OCI 7 cursor data area.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PCDA
	{
		/// <summary>
		/// The raw address of the cursor data area; odescr takes the struct by value, so it
		/// marshals as this single pointer-sized field.
		/// </summary>
		public IntPtr Value;

		/// <summary>
		/// A plain static method named like an implicit operator; called directly, it wraps a raw
		/// pointer, and IntPtr.Zero gives a PCDA whose Value is zero.
		/// </summary>
		public static PCDA op_Implicit(IntPtr P)
		{
			return new PCDA { Value = P };
		}
	}

	/// <summary>An Oracle home the client was found in.</summary>
	public class TOracleHomeInfo
	{
		/// <summary>
		/// Both fields start as empty strings rather than null, so a new entry can be read without
		/// null checks.
		/// </summary>
		public string Name = "";
		public string Path = "";
	}

	/// <summary>OCI's constants (oci.h) under the names the classes use.</summary>
	public static class OCIConst
	{
		/// <summary>
		/// Status codes of the calls below. Only OCI_SUCCESS and OCI_SUCCESS_WITH_INFO pass Check;
		/// any other code, including OCI_NO_DATA and OCI_NEED_DATA, becomes an EOraError through
		/// OraError.
		/// </summary>
		public const int OCI_SUCCESS = 0;
		public const int OCI_SUCCESS_WITH_INFO = 1;
		public const int OCI_NEED_DATA = 99;
		public const int OCI_NO_DATA = 100;
		public const int OCI_ERROR = -1;
		public const int OCI_CONTINUE = -24200;
		/// <summary>
		/// Handle type codes for OCIHandleAlloc, OCIHandleFree and OCIAttrGet. DetectOCI allocates
		/// an OCI_HTYPE_ERROR handle under the environment, and FreeOCI frees both handles with
		/// these codes.
		/// </summary>
		public const uint OCI_DEFAULT = 0;
		public const uint OCI_HTYPE_ENV = 1;
		public const uint OCI_HTYPE_ERROR = 2;
		public const uint OCI_HTYPE_SVCCTX = 3;
		public const uint OCI_HTYPE_STMT = 4;
		/// <summary>
		/// Attribute codes for OCIAttrGet and OCIAttrSet; IsUnicodeEnv reads OCI_ATTR_ENV_UTF16
		/// from an environment handle.
		/// </summary>
		public const uint OCI_ATTR_ENV = 5;
		public const uint OCI_ATTR_LOBEMPTY = 45;
		public const uint OCI_ATTR_ENV_UTF16 = 209;
		public const uint OCI_NTV_SYNTAX = 1;
		/// <summary>
		/// Values for the piece argument of OCILobWrite and OCILobRead2. A piecewise transfer sends
		/// OCI_FIRST_PIECE, then any number of OCI_NEXT_PIECE and finally OCI_LAST_PIECE;
		/// OCI_ONE_PIECE moves the whole amount in one call.
		/// </summary>
		public const byte OCI_ONE_PIECE = 0;
		public const byte OCI_FIRST_PIECE = 1;
		public const byte OCI_NEXT_PIECE = 2;
		public const byte OCI_LAST_PIECE = 3;
		/// <summary>
		/// Descriptor type codes for OCIDescriptorAlloc and OCIDescriptorFree; a descriptor is
		/// freed with the same code it was allocated with.
		/// </summary>
		public const uint OCI_DTYPE_LOB = 50;
		public const uint OCI_DTYPE_TIMESTAMP = 68;
		public const uint OCI_DTYPE_TIMESTAMP_TZ = 69;
		public const uint OCI_DTYPE_TIMESTAMP_LTZ = 70;
		/// <summary>
		/// Durations, passed as the ushort duration argument of temporary LOB, object and XMLType
		/// calls.
		/// </summary>
		public const ushort OCI_DURATION_DEFAULT = 8;
		public const ushort OCI_DURATION_SESSION = 10;
		/// <summary>
		/// Sign flag for OCINumberFromInt and OCINumberToInt. It goes with a length of 4 for int or
		/// 8 for long.
		/// </summary>
		public const uint OCI_NUMBER_SIGNED = 2;
		public const ushort OCI_OBJECTFREE_FORCE = 1;
		public const ushort OCI_TYPECODE_OPAQUE = 58;
		public const ushort OCI_TYPECODE_REF = 110;
		public const ushort OCI_TYPECODE_NAMEDCOLLECTION = 122;
		/// <summary>
		/// Data type codes for the dty argument of OCIBindByPos.
		/// </summary>
		public const ushort SQLT_CHR = 1;
		public const ushort SQLT_INT = 3;
		public const ushort SQLT_STR = 5;
		/// <summary>
		/// Character set forms, as taken by OCILobCreateTemporary and returned by
		/// OCILobCharSetForm.
		/// </summary>
		public const byte SQLCS_IMPLICIT = 1;
		public const byte SQLCS_NCHAR = 2;
		public const ushort OCI_UTF16ID = 1000;
		/// <summary>
		/// Equals the 8100 threshold that CheckOCI81 compares OCIVersion with, which is version
		/// 8.1.0 in the major * 1000 + minor * 100 + update * 10 encoding.
		/// </summary>
		public const int OCI_8100 = 8100;
	}
}

namespace Devart.Odac.Units
{
	[TUnitName("Devart.Odac.OraCall")]
	public sealed partial class OraCall
	{
		private const string OCIDLL = "oci";

		/// <summary>
		/// Compile-time copies of the OCIConst values, so code inside OraCall can use the short
		/// names; they take any new value from OCIConst only when rebuilt.
		/// </summary>
		public const int OCI_SUCCESS = OCIConst.OCI_SUCCESS;
		public const int OCI_CONTINUE = OCIConst.OCI_CONTINUE;
		public const uint OCI_DEFAULT = OCIConst.OCI_DEFAULT;
		public const uint OCI_HTYPE_SVCCTX = OCIConst.OCI_HTYPE_SVCCTX;
		public const uint OCI_HTYPE_STMT = OCIConst.OCI_HTYPE_STMT;
		public const uint OCI_ATTR_ENV = OCIConst.OCI_ATTR_ENV;
		public const uint OCI_NTV_SYNTAX = OCIConst.OCI_NTV_SYNTAX;
		public const byte OCI_FIRST_PIECE = OCIConst.OCI_FIRST_PIECE;
		public const byte OCI_NEXT_PIECE = OCIConst.OCI_NEXT_PIECE;
		public const byte OCI_LAST_PIECE = OCIConst.OCI_LAST_PIECE;
		public const uint OCI_DTYPE_TIMESTAMP = OCIConst.OCI_DTYPE_TIMESTAMP;
		public const uint OCI_DTYPE_TIMESTAMP_TZ = OCIConst.OCI_DTYPE_TIMESTAMP_TZ;
		public const uint OCI_DTYPE_TIMESTAMP_LTZ = OCIConst.OCI_DTYPE_TIMESTAMP_LTZ;
		public const ushort OCI_DURATION_DEFAULT = OCIConst.OCI_DURATION_DEFAULT;
		public const ushort OCI_DURATION_SESSION = OCIConst.OCI_DURATION_SESSION;
		public const uint OCI_NUMBER_SIGNED = OCIConst.OCI_NUMBER_SIGNED;
		public const ushort OCI_OBJECTFREE_FORCE = OCIConst.OCI_OBJECTFREE_FORCE;
		public const ushort OCI_TYPECODE_OPAQUE = OCIConst.OCI_TYPECODE_OPAQUE;
		public const ushort OCI_TYPECODE_REF = OCIConst.OCI_TYPECODE_REF;
		public const ushort OCI_TYPECODE_NAMEDCOLLECTION = OCIConst.OCI_TYPECODE_NAMEDCOLLECTION;
		public const ushort SQLT_CHR = OCIConst.SQLT_CHR;
		public const ushort SQLT_INT = OCIConst.SQLT_INT;
		public const ushort SQLT_STR = OCIConst.SQLT_STR;

		/// <summary>Whether OCI is called with UTF-16 strings (set before the first connection).</summary>
		public static bool OCIUnicode;
		/// <summary>
		/// Set true only as the last step of a successful DetectOCI and back to false by FreeOCI.
		/// DetectOCI, FreeOCI and CheckOCI test it first, so repeated calls return at once.
		/// </summary>
		public static bool OCIInited;
		public static bool OCILite;
		/// <summary>The client version as major * 1000 + minor * 100 + update * 10 (9.2.0 gives 9200).</summary>
		public static int OCIVersion;
		public static OciCallStyle OCICallStyle = OciCallStyle.OCI80;
		/// <summary>
		/// Stays None (0) until DetectOCI sets it to OCI80 alone.
		/// </summary>
		public static TOCICallStyleSet PossibleOCICallStyles;
		/// <summary>
		/// The shared environment and error handles made by DetectOCI. Both are IntPtr.Zero before
		/// loading and after FreeOCI. Check reads message text through hOCIError, whatever handle
		/// the failing call used.
		/// </summary>
		public static IntPtr hOCIEnv;
		public static IntPtr hOCIError;
		/// <summary>
		/// Starts as an empty array, not null, so callers can take Length or loop over it before
		/// any homes are added.
		/// </summary>
		public static TOracleHomeInfo[] OracleHomes = new TOracleHomeInfo[0];
		public static string OracleHomeName = "";
		/// <summary>
		/// Read back by GetSubscriptionPort; it is 0 until something assigns it.
		/// </summary>
		public static int SubscriptionPort;

		/// <summary>
		/// Loads the client: creates the shared environment and error handles and reads the client
		/// version. A missing client leaves OCIInited false and raises.
		/// </summary>
		public static void DetectOCI()
		{
			// Once the client is loaded, later calls return at once, so only the first successful
			// call reads OCIUnicode; changing it afterwards does not change the environment's
			// mode.
			if (OCIInited)
				return;
			// Both modes carry the threaded and object flags, and Unicode adds the UTF-16 flag,
			// giving 0x4006 against 6 for the plain mode.
			uint mode = OCIUnicode ? 0x4000u /*OCI_UTF16*/ | 2u /*OCI_THREADED*/ | 4u /*OCI_OBJECT*/ : 2u | 4u;
			IntPtr env;
			int status;
			// This is the first call into the library, so a client that cannot be loaded shows up
			// as DllNotFoundException, and a library without OCIEnvCreate as
			// EntryPointNotFoundException; both become EOraError with code 0.
			try
			{
				status = OCIEnvCreate(out env, mode, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, UIntPtr.Zero, IntPtr.Zero);
			}
			catch (DllNotFoundException)
			{
				throw new EOraError(0, "Cannot load the Oracle client library (" + OCIDLL + "): no Oracle client is installed on this machine");
			}
			catch (EntryPointNotFoundException E)
			{
				throw new EOraError(0, "The Oracle client library (" + OCIDLL + ") is not an OCI library: " + E.Message);
			}
			// On a first load hOCIError is still IntPtr.Zero, so a failed OCIEnvCreate is reported
			// with the status text only. Checking before assigning hOCIEnv keeps a failed handle
			// out of the shared field.
			Check(status, IntPtr.Zero);
			hOCIEnv = env;
			IntPtr err = IntPtr.Zero;
			// The error handle belongs to the environment, so it can only be allocated once
			// hOCIEnv is set. A failure here is also reported without error text, since hOCIError
			// is not yet set.
			Check(OCIHandleAlloc(hOCIEnv, ref err, OCIConst.OCI_HTYPE_ERROR, 0, IntPtr.Zero), IntPtr.Zero);
			hOCIError = err;
			int major, minor, update, patch, portUpdate;
			// The patch and port update numbers are read but left out of OCIVersion.
			OCIClientVersion(out major, out minor, out update, out patch, out portUpdate);
			// Each part gets one decimal place: 11.2.0 gives 11000 + 200 + 0 = 11200, and 9.2.0
			// gives 9200.
			OCIVersion = major * 1000 + minor * 100 + update * 10;
			PossibleOCICallStyles = TOCICallStyleSet.OCI80;
			OCICallStyle = OciCallStyle.OCI80;
			// Set last, so an exception at any earlier step leaves OCIInited false and the next
			// CheckOCI runs DetectOCI again.
			OCIInited = true;
		}

		public static void FreeOCI()
		{
			// Nothing is freed when the client was never loaded or was already freed, so FreeOCI
			// can be called any number of times.
			if (!OCIInited)
				return;
			// The error handle is freed first, while the environment it was allocated under still
			// exists.
			OCIHandleFree(hOCIError, OCIConst.OCI_HTYPE_ERROR);
			OCIHandleFree(hOCIEnv, OCIConst.OCI_HTYPE_ENV);
			// Zeroing the handles and clearing OCIInited lets a later CheckOCI or DetectOCI build
			// a fresh environment.
			hOCIError = IntPtr.Zero;
			hOCIEnv = IntPtr.Zero;
			OCIInited = false;
		}

		public static void CheckOCI()
		{
			// Loads the client on first use. The version checks below go through here, so their
			// callers need not call DetectOCI first.
			if (!OCIInited)
				DetectOCI();
		}

		public static void CheckOCI81()
		{
			CheckOCI();
			// Under the major * 1000 + minor * 100 + update * 10 encoding, an 8.0.6 client gives
			// 8060 and is refused, while 8.1.7 gives 8170 and passes.
			if (OCIVersion < 8100)
				throw new EOraError(0, "Function is not supported by the Oracle client (8.1 or later needed)");
		}

		public static void CheckOCI90()
		{
			CheckOCI();
			// A 9.0.1 client gives 9010 and passes; an 8.1.7 client gives 8170 and is refused with
			// the 9.0 message.
			if (OCIVersion < 9000)
				throw new EOraError(0, "Function is not supported by the Oracle client (9.0 or later needed)");
		}

		/// <summary>OCI 7's describe of a select-list item (the OCI 7 call style, through its cursor data area).</summary>
		[DllImport(OCIDLL)]
		public static extern int odescr(PCDA cursor, int pos, ref int dbsize, ref short dbtype, IntPtr cbuf, ref int cbufl, ref int dsize, ref short prec, ref short scale, ref short nullok);

		public static int GetSubscriptionPort()
		{
			// Only returns the field; nothing here assigns or checks it.
			return SubscriptionPort;
		}

		/// <summary>Raises the error an OCI call returned, with the text the error handle holds.</summary>
		public static void OraError(int Status, bool UnicodeEnv, IntPtr hError)
		{
			// With no error handle, or for a status other than OCI_ERROR or OCI_SUCCESS_WITH_INFO,
			// the raw status becomes the exception's code. OCI_NO_DATA, for example, raises
			// EOraError(100, "OCI call failed with status 100").
			int code = Status;
			string msg = "OCI call failed with status " + Status;
			if (hError != IntPtr.Zero && (Status == OCIConst.OCI_ERROR || Status == OCIConst.OCI_SUCCESS_WITH_INFO))
			{
				// A 2048-byte unmanaged buffer receives the first error record, which is 1024
				// characters in a UTF-16 environment; the finally block frees it even if reading
				// or decoding throws.
				IntPtr buf = Marshal.AllocHGlobal(2048);
				try
				{
					// On success the Oracle error number from record 1 replaces the status as the
					// code. The text is decoded as UTF-16 or ANSI to match the environment, read
					// up to its terminating null, and trailing newlines are stripped.
					if (OCIErrorGet(hError, 1, IntPtr.Zero, out code, buf, 2048, OCIConst.OCI_HTYPE_ERROR) == OCIConst.OCI_SUCCESS)
						msg = (UnicodeEnv ? Marshal.PtrToStringUni(buf) : Marshal.PtrToStringAnsi(buf)).TrimEnd('\n');
				}
				finally
				{
					Marshal.FreeHGlobal(buf);
				}
			}
			// Always throws, so no caller continues past a failed status.
			throw new EOraError(code, msg);
		}

		public static void Check(int Status, IntPtr Component)
		{
			// Decodes messages with the current OCIUnicode, which matches the environment only if
			// OCIUnicode has not changed since DetectOCI.
			Check(Status, OCIUnicode, Component);
		}

		public static void Check(int Status, bool UnicodeEnv, IntPtr Component)
		{
			// OCI_SUCCESS_WITH_INFO counts as success and is not raised, so its text is not read.
			// Any other status, positive or negative, goes to OraError with the shared hOCIError.
			if (Status != OCIConst.OCI_SUCCESS && Status != OCIConst.OCI_SUCCESS_WITH_INFO)
				OraError(Status, UnicodeEnv, hOCIError);
		}

		public static bool IsUnicodeEnv(IntPtr hEnv, IntPtr hError)
		{
			int utf16 = 0;
			// The attribute is read into a 4-byte int with no size pointer, and any nonzero value
			// means the environment runs in UTF-16. A failed read raises through Check instead of
			// returning false.
			Check(OCIAttrGet2(hEnv, OCIConst.OCI_HTYPE_ENV, ref utf16, IntPtr.Zero, OCIConst.OCI_ATTR_ENV_UTF16, hError), IntPtr.Zero);
			return utf16 != 0;
		}

		public static int SizeOfCharOCI(bool Unicode)
		{
			// Byte width of one character passed to the client: 2 for UTF-16, 1 otherwise.
			return Unicode ? 2 : 1;
		}

		/// <summary>Copies S to unmanaged memory in the client's encoding; Len gets its byte length.</summary>
		public static IntPtr StringToHGlobalOCI(string S, ref int Len, bool Unicode)
		{
			// A null string is treated as empty, which gives Len 0 and a buffer holding only the
			// terminator.
			S = S ?? "";
			// Len is characters times their width, without the terminating null: "abc" gives 6 in
			// Unicode mode and 3 otherwise.
			Len = S.Length * SizeOfCharOCI(Unicode);
			// The caller owns the returned memory and releases it with FreeStringOCI. The pointer
			// and Len fit text-and-length arguments such as those of OCIStmtPrepare.
			return Unicode ? Marshal.StringToHGlobalUni(S) : Marshal.StringToHGlobalAnsi(S);
		}

		public static void FreeStringOCI(IntPtr P, bool Unicode)
		{
			// Both encodings are allocated as HGlobal memory, so one free serves either value of
			// Unicode.
			Marshal.FreeHGlobal(P);
		}

		/// <summary>Reads Len bytes of client-encoded text.</summary>
		public static string PtrToStringOCI(IntPtr P, int Len, bool Unicode)
		{
			// A zero pointer gives an empty string, whatever Len is.
			if (P == IntPtr.Zero)
				return "";
			// Len is a byte count. In Unicode mode it is halved to a character count, so 10 bytes
			// give 5 characters and an odd 7 gives 3, dropping the last byte; in ANSI mode Len
			// bytes are read as they are.
			return Unicode ? Marshal.PtrToStringUni(P, Len / 2) : Marshal.PtrToStringAnsi(P, Len);
		}

		// Environment, handles and errors.

		[DllImport(OCIDLL)]
		public static extern int OCIEnvCreate(out IntPtr envhpp, uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp, UIntPtr xtramemSz, IntPtr usrmempp);

		/// <summary>
		/// Fills in the version parts and returns no status to check; DetectOCI calls it after the
		/// environment exists.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern void OCIClientVersion(out int major, out int minor, out int update, out int patch, out int portUpdate);

		/// <summary>
		/// Writes the error text into bufp, up to bufsiz bytes, and the Oracle error number into
		/// errcodep; OraError passes IntPtr.Zero for the SQL state.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIErrorGet(IntPtr hndlp, uint recordno, IntPtr sqlstate, out int errcodep, IntPtr bufp, uint bufsiz, uint type);

		/// <summary>
		/// hndlpp receives the new handle and parenth names the handle it belongs to, as DetectOCI
		/// does with hOCIEnv for the error handle.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIHandleAlloc(IntPtr parenth, ref IntPtr hndlpp, uint type, uint xtramemSz, IntPtr usrmempp);

		[DllImport(OCIDLL)]
		public static extern int OCIHandleFree(IntPtr hndlp, uint type);

		public delegate int _OCIAttrGet1(IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, IntPtr sizep, uint attrtype, IntPtr errhp);
		/// <summary>
		/// Same entry point as OCIAttrGet2, but the attribute goes as a raw pointer, so the caller
		/// supplies memory of the size the attribute needs.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIAttrGet")]
		private static extern int OCIAttrGet1_(IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, IntPtr sizep, uint attrtype, IntPtr errhp);
		/// <summary>
		/// Like every public delegate field here, it starts out holding the matching import. The
		/// field is writable, so assigning another method of the same signature redirects every
		/// call made through it.
		/// </summary>
		public static _OCIAttrGet1 OCIAttrGet1 = OCIAttrGet1_;

		/// <summary>
		/// Marshals the attribute as a 4-byte int by reference, which suits integer and flag
		/// attributes such as OCI_ATTR_ENV_UTF16.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIAttrGet")]
		public static extern int OCIAttrGet2(IntPtr trgthndlp, uint trghndltyp, ref int attributep, IntPtr sizep, uint attrtype, IntPtr errhp);

		/// <summary>
		/// Writes a 4-byte int attribute; size tells OCI how many bytes to take from attributep.
		/// </summary>
		public delegate int _OCIAttrSet2(IntPtr trgthndlp, uint trghndltyp, ref int attributep, uint size, uint attrtype, IntPtr errhp);
		[DllImport(OCIDLL, EntryPoint = "OCIAttrSet")]
		private static extern int OCIAttrSet2_(IntPtr trgthndlp, uint trghndltyp, ref int attributep, uint size, uint attrtype, IntPtr errhp);
		public static _OCIAttrSet2 OCIAttrSet2 = OCIAttrSet2_;

		/// <summary>
		/// descpp receives a descriptor allocated under parenth with one of the OCI_DTYPE codes,
		/// and OCIDescriptorFree must be given the same type.
		/// </summary>
		public delegate int _OCIDescriptorAlloc(IntPtr parenth, ref IntPtr descpp, uint type, uint xtramemSz, IntPtr usrmempp);
		[DllImport(OCIDLL, EntryPoint = "OCIDescriptorAlloc")]
		private static extern int OCIDescriptorAlloc_(IntPtr parenth, ref IntPtr descpp, uint type, uint xtramemSz, IntPtr usrmempp);
		public static _OCIDescriptorAlloc OCIDescriptorAlloc = OCIDescriptorAlloc_;

		public delegate int _OCIDescriptorFree(IntPtr descp, uint type);
		[DllImport(OCIDLL, EntryPoint = "OCIDescriptorFree")]
		private static extern int OCIDescriptorFree_(IntPtr descp, uint type);
		public static _OCIDescriptorFree OCIDescriptorFree = OCIDescriptorFree_;

		/// <summary>
		/// parmdpp receives the parameter descriptor at position pos of the given handle.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIParamGet(IntPtr hndlp, uint htype, IntPtr errhp, ref IntPtr parmdpp, uint pos);

		// Statements and binds.

		[DllImport(OCIDLL)]
		public static extern int OCIStmtPrepare(IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmtLen, uint language, uint mode);

		/// <summary>
		/// iters sets how many times the statement runs over bound arrays, starting at row rowoff.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIStmtExecute(IntPtr svchp, IntPtr stmtp, IntPtr errhp, uint iters, uint rowoff, IntPtr snapIn, IntPtr snapOut, uint mode);

		/// <summary>
		/// bindp receives the bind handle that OCIBindArrayOfStruct takes; valueSz is the byte size
		/// of one value, and dty is one of the SQLT codes.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIBindByPos(IntPtr stmtp, ref IntPtr bindp, IntPtr errhp, uint position, IntPtr valuep, int valueSz, ushort dty, IntPtr indp, IntPtr alenp, IntPtr rcodep, uint maxarrLen, IntPtr curelep, uint mode);

		/// <summary>
		/// The skip values are the byte strides between consecutive entries of the value,
		/// indicator, length and return-code arrays when an array of records is bound.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIBindArrayOfStruct(IntPtr bindp, IntPtr errhp, uint pvskip, uint indskip, uint alskip, uint rcskip);

		// Datetime and interval descriptors.

		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeAssign(IntPtr hndl, IntPtr err, IntPtr from, IntPtr to);

		/// <summary>
		/// valid receives a mask of problems found; zero means the datetime is valid.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeCheck(IntPtr hndl, IntPtr err, IntPtr date, ref uint valid);

		/// <summary>
		/// result receives the order of date1 against date2: negative, zero or positive.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeCompare(IntPtr hndl, IntPtr err, IntPtr date1, IntPtr date2, ref int result);

		/// <summary>
		/// Fills a datetime descriptor that is already allocated; the time zone goes as text with
		/// its byte length.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeConstruct(IntPtr hndl, IntPtr err, IntPtr datetime, short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, IntPtr timezone, int timezoneLength);

		/// <summary>
		/// Each text argument comes with its length, and fmtLength is a single byte, so a format
		/// can be at most 255 bytes.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeFromText(IntPtr hndl, IntPtr err, IntPtr dateStr, int dstrLength, IntPtr fmt, byte fmtLength, IntPtr langName, int langLength, IntPtr datetime);

		/// <summary>
		/// Year, month and day come back through the ref arguments, with the year as a 16-bit
		/// signed value as in OCIDate.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeGetDate(IntPtr hndl, IntPtr err, IntPtr date, ref short year, ref byte month, ref byte day);

		/// <summary>
		/// fsec receives the fractional seconds as an unsigned integer.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeGetTime(IntPtr hndl, IntPtr err, IntPtr datetime, ref byte hour, ref byte min, ref byte sec, ref uint fsec);

		/// <summary>
		/// buflen goes in as the size of buf and comes back as the length written.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeGetTimeZoneName(IntPtr hndl, IntPtr err, IntPtr datetime, IntPtr buf, ref uint buflen);

		/// <summary>
		/// The hour and minute offsets are signed bytes, so zones west of UTC come back negative.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeGetTimeZoneOffset(IntPtr hndl, IntPtr err, IntPtr datetime, ref sbyte hour, ref sbyte min);

		/// <summary>
		/// bufSize goes in as the space in buf and comes back as the length written; fsprec sets
		/// how many fractional-second digits are printed.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDateTimeToText(IntPtr hndl, IntPtr err, IntPtr date, IntPtr fmt, byte fmtLength, byte fsprec, IntPtr langName, int langLength, ref uint bufSize, IntPtr buf);

		// LOBs.

		public delegate int _OCILobCharSetForm(IntPtr envhp, IntPtr errhp, IntPtr locp, ref byte csfrm);
		/// <summary>
		/// csfrm receives the locator's character set form, one of the SQLCS values.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCILobCharSetForm")]
		private static extern int OCILobCharSetForm_(IntPtr envhp, IntPtr errhp, IntPtr locp, ref byte csfrm);
		public static _OCILobCharSetForm OCILobCharSetForm = OCILobCharSetForm_;

		public delegate int _OCILobCreateTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, ushort duration);
		/// <summary>
		/// Makes the locator a temporary LOB that lives for the given duration, such as
		/// OCI_DURATION_SESSION.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCILobCreateTemporary")]
		private static extern int OCILobCreateTemporary_(IntPtr svchp, IntPtr errhp, IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, ushort duration);
		public static _OCILobCreateTemporary OCILobCreateTemporary = OCILobCreateTemporary_;

		/// <summary>
		/// One delegate type serves the three calls that take only a service context, an error
		/// handle and a locator.
		/// </summary>
		public delegate int _OCILobLocatorCall(IntPtr svchp, IntPtr errhp, IntPtr locp);
		[DllImport(OCIDLL, EntryPoint = "OCILobDisableBuffering")]
		private static extern int OCILobDisableBuffering_(IntPtr svchp, IntPtr errhp, IntPtr locp);
		public static _OCILobLocatorCall OCILobDisableBuffering = OCILobDisableBuffering_;
		[DllImport(OCIDLL, EntryPoint = "OCILobEnableBuffering")]
		private static extern int OCILobEnableBuffering_(IntPtr svchp, IntPtr errhp, IntPtr locp);
		public static _OCILobLocatorCall OCILobEnableBuffering = OCILobEnableBuffering_;
		/// <summary>
		/// Releases a temporary LOB made by OCILobCreateTemporary.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCILobFreeTemporary")]
		private static extern int OCILobFreeTemporary_(IntPtr svchp, IntPtr errhp, IntPtr locp);
		public static _OCILobLocatorCall OCILobFreeTemporary = OCILobFreeTemporary_;

		/// <summary>
		/// lenp receives the length as a 32-bit unsigned value.
		/// </summary>
		public delegate int _OCILobGetLength(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp);
		[DllImport(OCIDLL, EntryPoint = "OCILobGetLength")]
		private static extern int OCILobGetLength_(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp);
		public static _OCILobGetLength OCILobGetLength = OCILobGetLength_;

		/// <summary>
		/// flag is the Borland.Delphi LongBool type rather than a C# bool.
		/// </summary>
		public delegate int _OCILobIsTemporary(IntPtr envhp, IntPtr errhp, IntPtr locp, ref LongBool flag);
		[DllImport(OCIDLL, EntryPoint = "OCILobIsTemporary")]
		private static extern int OCILobIsTemporary_(IntPtr envhp, IntPtr errhp, IntPtr locp, ref LongBool flag);
		public static _OCILobIsTemporary OCILobIsTemporary = OCILobIsTemporary_;
		/// <summary>
		/// Differs from _OCILobIsTemporary only in taking a plain int flag, which is nonzero when
		/// the locator is initialised.
		/// </summary>
		public delegate int _OCILobFlag(IntPtr envhp, IntPtr errhp, IntPtr locp, ref int flag);
		[DllImport(OCIDLL, EntryPoint = "OCILobLocatorIsInit")]
		private static extern int OCILobLocatorIsInit_(IntPtr envhp, IntPtr errhp, IntPtr locp, ref int flag);
		public static _OCILobFlag OCILobLocatorIsInit = OCILobLocatorIsInit_;

		/// <summary>
		/// amtp goes in as the amount wanted and comes back as the amount read; LOB offsets in OCI
		/// start at 1.
		/// </summary>
		public delegate int _OCILobRead(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		[DllImport(OCIDLL, EntryPoint = "OCILobRead")]
		private static extern int OCILobRead_(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		public static _OCILobRead OCILobRead = OCILobRead_;

		/// <summary>
		/// The 64-bit variant takes byte and character amounts separately, and its piece argument
		/// allows reading in pieces with the OCI_*_PIECE values.
		/// </summary>
		public delegate int _OCILobRead2(IntPtr svchp, IntPtr errhp, IntPtr locp, ref long byteAmtp, ref long charAmtp, ulong offset, IntPtr bufp, ulong bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		[DllImport(OCIDLL, EntryPoint = "OCILobRead2")]
		private static extern int OCILobRead2_(IntPtr svchp, IntPtr errhp, IntPtr locp, ref long byteAmtp, ref long charAmtp, ulong offset, IntPtr bufp, ulong bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		public static _OCILobRead2 OCILobRead2 = OCILobRead2_;

		public delegate int _OCILobTrim(IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen);
		/// <summary>
		/// Cuts the LOB down to newlen.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCILobTrim")]
		private static extern int OCILobTrim_(IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen);
		public static _OCILobTrim OCILobTrim = OCILobTrim_;

		/// <summary>
		/// With OCI_FIRST_PIECE, OCI_NEXT_PIECE and OCI_LAST_PIECE a large value is sent over
		/// several calls. OCI_NEED_DATA can come back between pieces, and Check raises on it, so a
		/// piecewise caller must read that status itself.
		/// </summary>
		public delegate int _OCILobWrite(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint buflen, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		[DllImport(OCIDLL, EntryPoint = "OCILobWrite")]
		private static extern int OCILobWrite_(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint buflen, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);
		public static _OCILobWrite OCILobWrite = OCILobWrite_;

		// Numbers.

		[DllImport(OCIDLL)]
		public static extern int OCINumberFromInt(IntPtr err, ref int inum, uint inumLength, uint inumSFlag, IntPtr number);
		/// <summary>
		/// The long overload takes an inumLength of 8, the int overload 4, each with
		/// OCI_NUMBER_SIGNED; number points at 22 bytes of OCINumber storage.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCINumberFromInt(IntPtr err, ref long inum, uint inumLength, uint inumSFlag, IntPtr number);
		/// <summary>
		/// rnumLength is the size of the double, 8 bytes.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCINumberFromReal(IntPtr err, ref double rnum, uint rnumLength, IntPtr number);
		[DllImport(OCIDLL)]
		public static extern int OCINumberToInt(IntPtr err, IntPtr number, uint rslLength, uint rslFlag, ref int rsl);
		/// <summary>
		/// rslLength must match the result: 4 for the int overload, 8 for the long one.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCINumberToInt(IntPtr err, IntPtr number, uint rslLength, uint rslFlag, ref long rsl);
		[DllImport(OCIDLL)]
		public static extern int OCINumberToReal(IntPtr err, IntPtr number, uint rslLength, ref double rsl);

		// Objects, collections and strings.

		[DllImport(OCIDLL)]
		public static extern int OCICollAppend(IntPtr env, IntPtr err, IntPtr elem, IntPtr elemind, IntPtr coll);
		/// <summary>
		/// Replaces the element at index with elem and its null indicator.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCICollAssignElem(IntPtr env, IntPtr err, int index, IntPtr elem, IntPtr elemind, IntPtr coll);
		/// <summary>
		/// exists says whether an element is present at index; elem and elemind receive pointers to
		/// it.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCICollGetElem(IntPtr env, IntPtr err, IntPtr coll, int index, ref int exists, ref IntPtr elem, ref IntPtr elemind);
		[DllImport(OCIDLL)]
		public static extern int OCICollSize(IntPtr env, IntPtr err, IntPtr coll, ref int size);
		/// <summary>
		/// Walks a nested table that may have gaps: nextIndex receives the next index after index,
		/// and exists says whether there is one.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCITableNext(IntPtr env, IntPtr err, int index, IntPtr tbl, ref int nextIndex, ref int exists);
		[DllImport(OCIDLL)]
		public static extern int OCITableSize(IntPtr env, IntPtr err, IntPtr tbl, ref int size);

		/// <summary>
		/// Copies source into target, with their null structures, for the type tdo describes.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIObjectCopy(IntPtr env, IntPtr err, IntPtr svc, IntPtr source, IntPtr nullSource, IntPtr target, IntPtr nullTarget, IntPtr tdo, ushort duration, byte option);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectExists(IntPtr env, IntPtr err, IntPtr ins, ref int exist);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectFlush(IntPtr env, IntPtr err, IntPtr obj);
		/// <summary>
		/// flags take values such as OCI_OBJECTFREE_FORCE.
		/// </summary>
		public delegate int _OCIObjectFree(IntPtr env, IntPtr err, IntPtr instance, ushort flags);
		[DllImport(OCIDLL, EntryPoint = "OCIObjectFree")]
		private static extern int OCIObjectFree_(IntPtr env, IntPtr err, IntPtr instance, ushort flags);
		public static _OCIObjectFree OCIObjectFree = OCIObjectFree_;
		[DllImport(OCIDLL)]
		public static extern int OCIObjectGetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr nullStruct, IntPtr tdo, IntPtr names, IntPtr lengths, uint nameCount, IntPtr indexes, uint indexCount, IntPtr attrNullStatus, IntPtr attrNullStruct, IntPtr attrValue, IntPtr attrTdo);
		public delegate int _OCIObjectGetInd(IntPtr env, IntPtr err, IntPtr instance, IntPtr nullStruct);
		[DllImport(OCIDLL, EntryPoint = "OCIObjectGetInd")]
		private static extern int OCIObjectGetInd_(IntPtr env, IntPtr err, IntPtr instance, IntPtr nullStruct);
		public static _OCIObjectGetInd OCIObjectGetInd = OCIObjectGetInd_;
		[DllImport(OCIDLL)]
		public static extern int OCIObjectGetObjectRef(IntPtr env, IntPtr err, IntPtr obj, IntPtr objectRef);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectIsDirty(IntPtr env, IntPtr err, IntPtr ins, ref int dirty);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectIsLocked(IntPtr env, IntPtr err, IntPtr ins, ref int lockStatus);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectLock(IntPtr env, IntPtr err, IntPtr obj);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectMarkDelete(IntPtr env, IntPtr err, IntPtr instance);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectMarkUpdate(IntPtr env, IntPtr err, IntPtr obj);
		/// <summary>
		/// typecode takes values such as OCI_TYPECODE_REF, OCI_TYPECODE_NAMEDCOLLECTION or
		/// OCI_TYPECODE_OPAQUE; instance receives the new object, which lives for the given
		/// duration.
		/// </summary>
		public delegate int _OCIObjectNew(IntPtr env, IntPtr err, IntPtr svc, ushort typecode, IntPtr tdo, IntPtr table, ushort duration, int value, ref IntPtr instance);
		[DllImport(OCIDLL, EntryPoint = "OCIObjectNew")]
		private static extern int OCIObjectNew_(IntPtr env, IntPtr err, IntPtr svc, ushort typecode, IntPtr tdo, IntPtr table, ushort duration, int value, ref IntPtr instance);
		public static _OCIObjectNew OCIObjectNew = OCIObjectNew_;
		[DllImport(OCIDLL)]
		public static extern int OCIObjectRefresh(IntPtr env, IntPtr err, IntPtr obj);
		/// <summary>
		/// nullStatus is the null flag set for the attribute along with its value.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIObjectSetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr nullStruct, IntPtr tdo, IntPtr names, IntPtr lengths, uint nameCount, IntPtr indexes, uint indexCount, short nullStatus, IntPtr attrNullStruct, IntPtr attrValue);
		[DllImport(OCIDLL)]
		public static extern int OCIObjectUnmark(IntPtr env, IntPtr err, IntPtr obj);

		[DllImport(OCIDLL)]
		public static extern int OCIStringAssign(IntPtr env, IntPtr err, IntPtr rhs, IntPtr lhs);
		public delegate int _OCIStringAssignText(IntPtr env, IntPtr err, IntPtr rhs, uint rhsLen, IntPtr lhs);
		[DllImport(OCIDLL, EntryPoint = "OCIStringAssignText")]
		private static extern int OCIStringAssignText_(IntPtr env, IntPtr err, IntPtr rhs, uint rhsLen, IntPtr lhs);
		public static _OCIStringAssignText OCIStringAssignText = OCIStringAssignText_;
		/// <summary>
		/// Returns a pointer to the text of an OCI string; OCIStringSize gives its size.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern IntPtr OCIStringPtr(IntPtr env, IntPtr vs);
		[DllImport(OCIDLL)]
		public static extern int OCIStringResize(IntPtr env, IntPtr err, uint newSize, IntPtr str);
		[DllImport(OCIDLL)]
		public static extern uint OCIStringSize(IntPtr env, IntPtr vs);

		// Direct path loading.

		[DllImport(OCIDLL)]
		public static extern int OCIDirPathColArrayReset(IntPtr dpca, IntPtr errhp);
		/// <summary>
		/// Turns rowcnt rows of the column array, starting at rowoff, into the stream.
		/// OCIDirPathLoadStream then sends it, and both are reset before the next batch.
		/// </summary>
		[DllImport(OCIDLL)]
		public static extern int OCIDirPathColArrayToStream(IntPtr dpca, IntPtr dpctx, IntPtr dpstr, IntPtr errhp, uint rowcnt, uint rowoff);
		[DllImport(OCIDLL)]
		public static extern int OCIDirPathLoadStream(IntPtr dpctx, IntPtr dpstr, IntPtr errhp);
		[DllImport(OCIDLL)]
		public static extern int OCIDirPathStreamReset(IntPtr dpstr, IntPtr errhp);

		// XMLType and its streams.

		public delegate int _OCIXMLTypeCreateFromSrc(IntPtr svchp, IntPtr errhp, ushort dur, byte srcType, IntPtr src, int indSrc, ref IntPtr retInstance);
		/// <summary>
		/// srcType and src say what the new XMLType is built from; retInstance receives it.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeCreateFromSrc")]
		private static extern int OCIXMLTypeCreateFromSrc_(IntPtr svchp, IntPtr errhp, ushort dur, byte srcType, IntPtr src, int indSrc, ref IntPtr retInstance);
		public static _OCIXMLTypeCreateFromSrc OCIXMLTypeCreateFromSrc = OCIXMLTypeCreateFromSrc_;

		/// <summary>
		/// elname and schemaURL are C# strings with default marshaling, which for these imports and
		/// delegates is ANSI, since no CharSet is set; each comes with its length.
		/// </summary>
		public delegate int _OCIXMLTypeNew(IntPtr svchp, IntPtr errhp, ushort dur, string elname, uint elnameLen, string schemaURL, uint schemaURLLen, ref IntPtr retInstance);
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeNew")]
		private static extern int OCIXMLTypeNew_(IntPtr svchp, IntPtr errhp, ushort dur, string elname, uint elnameLen, string schemaURL, uint schemaURLLen, ref IntPtr retInstance);
		public static _OCIXMLTypeNew OCIXMLTypeNew = OCIXMLTypeNew_;

		public delegate int _OCIXMLTypeExtract(IntPtr errhp, IntPtr doc, ushort dur, string xpathexpr, uint xpathexprLen, string nsmap, uint nsmapLen, ref IntPtr retDoc);
		/// <summary>
		/// Extracts the nodes matching xpathexpr, with prefixes resolved through nsmap, into
		/// retDoc.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeExtract")]
		private static extern int OCIXMLTypeExtract_(IntPtr errhp, IntPtr doc, ushort dur, string xpathexpr, uint xpathexprLen, string nsmap, uint nsmapLen, ref IntPtr retDoc);
		public static _OCIXMLTypeExtract OCIXMLTypeExtract = OCIXMLTypeExtract_;

		public delegate int _OCIXMLTypeExists(IntPtr errhp, IntPtr doc, string xpathexpr, uint xpathexprLen, string nsmap, uint nsmapLen, ref uint retval);
		/// <summary>
		/// retval is nonzero when xpathexpr matches in doc.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeExists")]
		private static extern int OCIXMLTypeExists_(IntPtr errhp, IntPtr doc, string xpathexpr, uint xpathexprLen, string nsmap, uint nsmapLen, ref uint retval);
		public static _OCIXMLTypeExists OCIXMLTypeExists = OCIXMLTypeExists_;

		public delegate int _OCIXMLTypeTransform(IntPtr errhp, ushort dur, IntPtr doc, IntPtr xsldoc, ref IntPtr retDoc);
		/// <summary>
		/// Applies the stylesheet xsldoc to doc; retDoc receives the result.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeTransform")]
		private static extern int OCIXMLTypeTransform_(IntPtr errhp, ushort dur, IntPtr doc, IntPtr xsldoc, ref IntPtr retDoc);
		public static _OCIXMLTypeTransform OCIXMLTypeTransform = OCIXMLTypeTransform_;

		public delegate int _OCIXMLTypeGetSchema(IntPtr errhp, IntPtr doc, ref IntPtr schemadoc, ref IntPtr schemaURL, ref uint schemaURLLen, ref IntPtr rootelem, ref uint rootelemLen);
		/// <summary>
		/// Each pointer result comes with its length in the matching ref argument.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeGetSchema")]
		private static extern int OCIXMLTypeGetSchema_(IntPtr errhp, IntPtr doc, ref IntPtr schemadoc, ref IntPtr schemaURL, ref uint schemaURLLen, ref IntPtr rootelem, ref uint rootelemLen);
		public static _OCIXMLTypeGetSchema OCIXMLTypeGetSchema = OCIXMLTypeGetSchema_;

		public delegate int _OCIXMLTypeIsSchemaBased(IntPtr errhp, IntPtr doc, ref uint retval);
		/// <summary>
		/// retval is nonzero for a schema-based document.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeIsSchemaBased")]
		private static extern int OCIXMLTypeIsSchemaBased_(IntPtr errhp, IntPtr doc, ref uint retval);
		public static _OCIXMLTypeIsSchemaBased OCIXMLTypeIsSchemaBased = OCIXMLTypeIsSchemaBased_;

		public delegate int _OCIXMLTypeValidate(IntPtr errhp, IntPtr doc, string schemaURL, uint schemaURLLen, ref uint retval);
		/// <summary>
		/// Checks doc against schemaURL; retval receives the outcome.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIXMLTypeValidate")]
		private static extern int OCIXMLTypeValidate_(IntPtr errhp, IntPtr doc, string schemaURL, uint schemaURLLen, ref uint retval);
		public static _OCIXMLTypeValidate OCIXMLTypeValidate = OCIXMLTypeValidate_;

		public delegate int _OCIPStreamFromXMLType(IntPtr errhp, IntPtr stream, IntPtr doc, uint mode);
		/// <summary>
		/// Opens a stream over doc. It is read with OCIPStreamRead and then closed with
		/// OCIPStreamClose.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIPStreamFromXMLType")]
		private static extern int OCIPStreamFromXMLType_(IntPtr errhp, IntPtr stream, IntPtr doc, uint mode);
		public static _OCIPStreamFromXMLType OCIPStreamFromXMLType = OCIPStreamFromXMLType_;

		public delegate int _OCIPStreamRead(IntPtr errhp, IntPtr stream, IntPtr bufp, ref long len, uint mode);
		/// <summary>
		/// len goes in as the space in bufp and comes back as the amount read.
		/// </summary>
		[DllImport(OCIDLL, EntryPoint = "OCIPStreamRead")]
		private static extern int OCIPStreamRead_(IntPtr errhp, IntPtr stream, IntPtr bufp, ref long len, uint mode);
		public static _OCIPStreamRead OCIPStreamRead = OCIPStreamRead_;

		public delegate int _OCIPStreamClose(IntPtr errhp, IntPtr stream);
		[DllImport(OCIDLL, EntryPoint = "OCIPStreamClose")]
		private static extern int OCIPStreamClose_(IntPtr errhp, IntPtr stream);
		/// <summary>
		/// Ends a stream opened by OCIPStreamFromXMLType; it is not read after this.
		/// </summary>
		public static _OCIPStreamClose OCIPStreamClose = OCIPStreamClose_;
	}
}
