// Types of the OraClasses unit that its callers use and no file declared: the OCI connection,
// the cursor, number, interval and file values, and the enumerations beside them.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>
	/// Wraps Oracle values that live in unmanaged memory or OCI handles, and provides the
	/// class-reference objects that create connections and LOBs by class. TOraNumber keeps an
	/// Oracle NUMBER as raw bytes and converts it to and from decimal in its own Decode and Encode.
	/// TOraInterval and TOraFile pass their work to OCI calls on a descriptor or LOB locator.
	/// Number and interval values share one null rule: a 2-byte indicator below zero means null,
	/// and each new value starts null. OCIConnectionClass and LobOwner each hold one static
	/// Instance, chained to a parent class reference, whose CreateInstance builds the matching
	/// object.
	/// </summary>
	public enum TLobType : byte
	{
		ltBlob,
		ltClob,
		ltNClob
	}

	public enum TNlsParamType : byte
	{
		nlsDateFormat,
		nlsTimeStampFormat,
		nlsTimeStampTZFormat
	}

	/// <summary>
	/// Which Oracle home a session uses: ohDefault, or ordinal i + 1 for the i-th home OraCall
	/// detected (TOraSession.GetHome/SetHome).
	/// </summary>
	public enum TOracleHome : byte
	{
		ohDefault
	}

	/// <summary>The OCI interface version a connection calls through (None until detected).</summary>
	public enum OciCallStyle : byte
	{
		None,
		OCI73,
		OCI80
	}

	/// <summary>
	/// A connection to an Oracle server through the OCI client library: the OraClassesUni
	/// connection, whose commands are TOCICommand.
	/// </summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOCIConnection : OraConnection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class OCIConnectionClass : TCRConnection.ConnectionClass
		{
			/// <summary>
			/// Hides the base Instance; the static constructor fills it once, so every caller
			/// shares this one class reference.
			/// </summary>
			public static new OCIConnectionClass Instance;

			static OCIConnectionClass()
			{
				Instance = new OCIConnectionClass();
			}

			public OCIConnectionClass()
			{
				// Records the type this reference creates and chains it to the TCRConnection class
				// reference as its parent.
				FInstanceTypeHandle = typeof(TOCIConnection).TypeHandle;
				FClassParent = TCRConnection.ConnectionClass.Instance;
			}

			public override object CreateInstance()
			{
				return new TOCIConnection();
			}
		}

		public override TCRCommand.CommandClass GetCommandClass()
		{
			// Callers that ask the connection for a command class get the shared TOCICommand
			// factory.
			return TOCICommand.OciCommandFactory.Instance;
		}
	}

	/// <summary>A cursor an Oracle statement or parameter returns (REF CURSOR).</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraCursor : OraCursor
	{
	}

	public enum TOptimizerMode : byte
	{
		omDefault
	}

	/// <summary>
	/// An Oracle NUMBER value held in its OCI form: 22 bytes (a length byte, an exponent byte and
	/// up to 20 base-100 digits) and a 2-byte indicator, -1 when the value is null.
	/// </summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraNumber : TSharedObject
	{
		/// <summary>
		/// Every read and write goes through this pointer, which points either at the owned buffer
		/// or at a buffer set through OCINumberPtr.
		/// </summary>
		protected internal IntPtr FOCINumberPtr;
		protected internal IntPtr FIndicator;
		/// <summary>
		/// The buffer this object allocated, and the only number buffer that Dispose frees.
		/// </summary>
		private IntPtr FOwnNumber;

		public TOraNumber()
		{
			// The buffer is zeroed so that its length byte of 0 decodes as 0.
			FOwnNumber = Marshal.AllocHGlobal(22);
			for (int i = 0; i < 22; i++)
				Marshal.WriteByte(FOwnNumber, i, 0);
			FOCINumberPtr = FOwnNumber;
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, -1);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Frees the owned buffer even if OCINumberPtr was redirected; a buffer set from
				// outside is not freed here.
				Marshal.FreeHGlobal(FOwnNumber);
				Marshal.FreeHGlobal(FIndicator);
			}
			base.Dispose();
		}

		/// <summary>The 22 bytes the value lives in; a fetch buffer can be set in their place.</summary>
		public IntPtr OCINumberPtr
		{
			get { return FOCINumberPtr; }
			set { FOCINumberPtr = value; }
		}

		public bool IsNull
		{
			// Any negative indicator counts as null, not only -1.
			get { return Marshal.ReadInt16(FIndicator) < 0; }
			set { Marshal.WriteInt16(FIndicator, (short)(value ? -1 : 0)); }
		}

		public decimal AsDecimal
		{
			get { return IsNull ? 0m : Decode(); }
			// Writes the bytes first and then clears the indicator, so the value stops being null
			// only after encoding.
			set { Encode(value); IsNull = false; }
		}

		public string AsString
		{
			get { return IsNull ? "" : Decode().ToString(System.Globalization.CultureInfo.InvariantCulture); }
			// Parses with the invariant culture and float style, so "1.5E3" gives 1500; an empty
			// or blank string fails to parse.
			set { AsDecimal = decimal.Parse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture); }
		}

		public int AsInteger
		{
			// Truncates toward zero, so -2.7 gives -2; the int cast throws OverflowException
			// outside the int range.
			get { return (int)decimal.Truncate(AsDecimal); }
			set { AsDecimal = value; }
		}

		public long AsLargeInt
		{
			get { return (long)decimal.Truncate(AsDecimal); }
			set { AsDecimal = value; }
		}

		public double AsFloat
		{
			get { return (double)AsDecimal; }
			// The cast to decimal throws OverflowException for NaN, infinity or values beyond
			// decimal's range.
			set { AsDecimal = (decimal)value; }
		}

		public TBcd AsBCD
		{
			// Converts through text both ways, using AsString.
			get { return Borland.Vcl.Units.FMTBcd.StrToBcd(AsString); }
			set { AsString = Borland.Vcl.Units.FMTBcd.BcdToStr(value); }
		}

		/// <summary>Null sorts first; otherwise the values compare as numbers.</summary>
		public int Compare(TOraNumber Value)
		{
			if (IsNull || Value.IsNull)
				return (IsNull ? 0 : 1) - (Value.IsNull ? 0 : 1);
			return decimal.Compare(Decode(), Value.Decode());
		}

		public void AssignTo(TOraNumber Dest)
		{
			// Copies into Dest's current buffer and does not retarget Dest's pointer.
			for (int i = 0; i < 22; i++)
				Marshal.WriteByte(Dest.FOCINumberPtr, i, Marshal.ReadByte(FOCINumberPtr, i));
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
		}

		private decimal Decode()
		{
			// Byte 0 counts the exponent byte plus the digits, so len-1 digit bytes follow.
			int len = Marshal.ReadByte(FOCINumberPtr);
			int exp = Marshal.ReadByte(FOCINumberPtr, 1);
			if (len <= 1)
				return 0m;
			// A set high bit means positive; a negative value stores its exponent complemented.
			bool positive = (exp & 0x80) != 0;
			// For positive 195: 195&0x7F=67, 67-65=2; for negative 60: ~60&0x7F=67, giving 2 as
			// well.
			int e = positive ? (exp & 0x7F) - 65 : ((~exp) & 0x7F) - 65;
			decimal result = 0m;
			for (int i = 0; i < len - 1; i++)
			{
				int b = Marshal.ReadByte(FOCINumberPtr, 2 + i);
				// In negative numbers a byte of 102 ends the digits before the length runs out.
				if (!positive && b == 102)
					break;
				result = result * 100 + (positive ? b - 1 : 101 - b);
				e--;
			}
			// After the loop e+1 is the power of 100 of the last digit: for digits [5] with e=-1,
			// e ends at -2 and the result 5 is divided once, giving 0.05.
			for (int k = e + 1; k > 0; k--)
				result *= 100;
			for (int k = e + 1; k < 0; k++)
				result /= 100;
			return positive ? result : -result;
		}

		private void Encode(decimal Value)
		{
			// Zero is a length byte of 1 and an exponent byte of 0x80 with no digits.
			if (Value == 0m)
			{
				Marshal.WriteByte(FOCINumberPtr, 0, 1);
				Marshal.WriteByte(FOCINumberPtr, 1, 0x80);
				return;
			}
			bool positive = Value > 0m;
			decimal a = Math.Abs(Value);
			decimal intPart = decimal.Truncate(a), frac = a - intPart;
			var digits = new System.Collections.Generic.List<int>();
			// Splits the integer part into base-100 digits, most significant first: 12345 gives
			// [1,23,45].
			for (decimal v = intPart; v > 0m; v = decimal.Truncate(v / 100))
				digits.Insert(0, (int)(v % 100));
			// e is the base-100 exponent of the first digit, 2 for [1,23,45].
			int e = digits.Count - 1;
			// Adds fractional digits until 20 digits in all; anything beyond is cut off, not
			// rounded.
			while (frac > 0m && digits.Count < 20)
			{
				frac *= 100;
				int d = (int)decimal.Truncate(frac);
				frac -= d;
				// Below 1, leading zero digit pairs lower the exponent instead: 0.0005 first gives
				// d=0, so e goes from -1 to -2, and then 5 is stored.
				if (digits.Count == 0 && d == 0)
				{
					e--;
					continue;
				}
				digits.Add(d);
			}
			// Trailing zero digits are dropped and e is kept: 100 gives [1,0], e=1, stored as [1],
			// which Decode scales back by 100.
			while (digits.Count > 0 && digits[digits.Count - 1] == 0)
				digits.RemoveAt(digits.Count - 1);
			int n = 0;
			foreach (int d in digits)
				Marshal.WriteByte(FOCINumberPtr, 2 + n++, (byte)(positive ? d + 1 : 101 - d));
			// The 102 terminator is written only when fewer than 20 digits leave room for it.
			if (!positive && n < 20)
				Marshal.WriteByte(FOCINumberPtr, 2 + n++, 102);
			Marshal.WriteByte(FOCINumberPtr, 0, (byte)(n + 1));
			// For 12345 this writes length 4, exponent 195 and digits 2,24,46; for -12345 it
			// writes length 5, exponent 60 and digits 100,78,56,102.
			Marshal.WriteByte(FOCINumberPtr, 1, (byte)(positive ? e + 193 : 62 - e));
		}
	}

	/// <summary>
	/// An Oracle INTERVAL value: an OCI interval descriptor (year to month for data type 112, day
	/// to second for 113) and a 2-byte indicator, -1 when the value is null.
	/// </summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraInterval : TSharedObject
	{
		private const uint OCI_DTYPE_INTERVAL_YM = 62;
		private const uint OCI_DTYPE_INTERVAL_DS = 63;

		protected internal ushort FDataType;
		protected internal IntPtr FOCIInterval;
		protected internal IntPtr FIndicator;
		/// <summary>
		/// The leading field and fractional seconds precisions passed to OCIIntervalToText when
		/// formatting.
		/// </summary>
		protected internal byte FLeadPrecision = 2;
		protected internal byte FFracPrecision = 6;

		public TOraInterval(ushort DataType)
		{
			// Data type 112 selects the year-to-month descriptor; any other value selects
			// day-to-second.
			FDataType = DataType;
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, -1);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Frees the descriptor only if it was allocated or set, using the type chosen from
				// FDataType.
				if (FOCIInterval != IntPtr.Zero)
					Devart.Odac.Units.OraCall.OCIDescriptorFree(FOCIInterval, DescriptorType);
				Marshal.FreeHGlobal(FIndicator);
			}
			base.Dispose();
		}

		private uint DescriptorType
		{
			get { return FDataType == 112 ? OCI_DTYPE_INTERVAL_YM : OCI_DTYPE_INTERVAL_DS; }
		}

		/// <summary>The OCI descriptor, allocated on first use.</summary>
		public IntPtr OCIInterval
		{
			get
			{
				if (FOCIInterval == IntPtr.Zero)
				{
					// Runs CheckOCI before the first allocation, which uses the shared hOCIEnv.
					Devart.Odac.Units.OraCall.CheckOCI();
					IntPtr d = IntPtr.Zero;
					Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIDescriptorAlloc(Devart.Odac.Units.OraCall.hOCIEnv, ref d, DescriptorType, 0, IntPtr.Zero), IntPtr.Zero);
					FOCIInterval = d;
				}
				return FOCIInterval;
			}
			// Replaces the pointer without freeing any earlier descriptor; Dispose later frees
			// whichever descriptor is held here.
			set { FOCIInterval = value; }
		}

		public bool GetIsNull()
		{
			return Marshal.ReadInt16(FIndicator) < 0;
		}

		public bool IsNull
		{
			get { return GetIsNull(); }
			set { Marshal.WriteInt16(FIndicator, (short)(value ? -1 : 0)); }
		}

		public byte LeadPrecision
		{
			get { return FLeadPrecision; }
			set { FLeadPrecision = value; }
		}

		public byte FracPrecision
		{
			get { return FFracPrecision; }
			set { FFracPrecision = value; }
		}

		public string AsString
		{
			get
			{
				if (IsNull)
					return "";
				// Formats into a 256-byte buffer; len receives the number of bytes written.
				IntPtr buf = Marshal.AllocHGlobal(256);
				try
				{
					UIntPtr len;
					Devart.Odac.Units.OraCall.Check(OCIIntervalToText(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCIInterval, FLeadPrecision, FFracPrecision, buf, (UIntPtr)256, out len), IntPtr.Zero);
					return Marshal.PtrToStringAnsi(buf, (int)len);
				}
				finally
				{
					Marshal.FreeHGlobal(buf);
				}
			}
			set
			{
				// A null value is parsed as the empty string.
				IntPtr text = Marshal.StringToHGlobalAnsi(value ?? "");
				try
				{
					Devart.Odac.Units.OraCall.Check(OCIIntervalFromText(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, text, (UIntPtr)(value ?? "").Length, OCIInterval), IntPtr.Zero);
				}
				finally
				{
					Marshal.FreeHGlobal(text);
				}
				// Clears the null flag after the conversion call has filled the descriptor.
				IsNull = false;
			}
		}

		public int Compare(TOraInterval Value)
		{
			if (IsNull || Value.IsNull)
				return (IsNull ? 0 : 1) - (Value.IsNull ? 0 : 1);
			int result = 0;
			// The OCI call fills result with a negative, zero or positive value for less, equal or
			// greater.
			Devart.Odac.Units.OraCall.Check(OCIIntervalCompare(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCIInterval, Value.OCIInterval, ref result), IntPtr.Zero);
			return result;
		}

		public void AssignTo(TOraInterval Dest)
		{
			// A null source copies nothing through OCI, so Dest keeps its old descriptor contents
			// but is marked null.
			if (!IsNull)
				Devart.Odac.Units.OraCall.Check(OCIIntervalAssign(Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCIInterval, Dest.OCIInterval), IntPtr.Zero);
			Dest.IsNull = IsNull;
			// The precisions are copied so that Dest formats its text the same way.
			Dest.FLeadPrecision = FLeadPrecision;
			Dest.FFracPrecision = FFracPrecision;
		}

		[DllImport("oci")]
		private static extern int OCIIntervalToText(IntPtr hndl, IntPtr err, IntPtr interval, byte lfprec, byte fsprec, IntPtr buffer, UIntPtr buflen, out UIntPtr resultlen);

		[DllImport("oci")]
		private static extern int OCIIntervalFromText(IntPtr hndl, IntPtr err, IntPtr inpstring, UIntPtr strLen, IntPtr result);

		[DllImport("oci")]
		private static extern int OCIIntervalCompare(IntPtr hndl, IntPtr err, IntPtr inter1, IntPtr inter2, ref int result);

		[DllImport("oci")]
		private static extern int OCIIntervalAssign(IntPtr hndl, IntPtr err, IntPtr inpinter, IntPtr outinter);
	}

	/// <summary>An Oracle BFILE or CFILE: a large object read from a server file.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraFile : TOraLob
	{
		/// <summary>
		/// Both start empty, so SetName does nothing until a directory and a name are both set.
		/// </summary>
		protected internal string FFileDir = "";
		protected internal string FFileName = "";

		public TOraFile(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}

		/// <summary>The directory alias; setting it points the locator at the new file.</summary>
		public string FileDir
		{
			get { return FFileDir; }
			set
			{
				FFileDir = value ?? "";
				SetName();
			}
		}

		public string FileName
		{
			get { return FFileName; }
			set
			{
				FFileName = value ?? "";
				SetName();
			}
		}

		private void SetName()
		{
			// Whichever of FileDir and FileName is set second names the locator, so they can be
			// set in either order.
			if (FFileDir == "" || FFileName == "")
				return;
			// The locator comes from the TOraLob base class.
			IntPtr locator = OCILobLocator;
			IntPtr dir = Marshal.StringToHGlobalAnsi(FFileDir), name = Marshal.StringToHGlobalAnsi(FFileName);
			try
			{
				Devart.Odac.Units.OraCall.Check(OCILobFileSetName(hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, ref locator, dir, (ushort)FFileDir.Length, name, (ushort)FFileName.Length), IntPtr.Zero);
			}
			finally
			{
				Marshal.FreeHGlobal(dir);
				Marshal.FreeHGlobal(name);
			}
		}

		/// <summary>Reads the directory alias and file name back from the locator.</summary>
		public void Refresh()
		{
			// Both buffers are 256 bytes; each length goes in as capacity and comes back as the
			// actual length.
			IntPtr dir = Marshal.AllocHGlobal(256), name = Marshal.AllocHGlobal(256);
			try
			{
				ushort dirLen = 256, nameLen = 256;
				Devart.Odac.Units.OraCall.Check(OCILobFileGetName(hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCILobLocator, dir, ref dirLen, name, ref nameLen), IntPtr.Zero);
				FFileDir = Marshal.PtrToStringAnsi(dir, dirLen);
				FFileName = Marshal.PtrToStringAnsi(name, nameLen);
			}
			finally
			{
				Marshal.FreeHGlobal(dir);
				Marshal.FreeHGlobal(name);
			}
		}

		public bool Exists()
		{
			int flag = 0;
			// Uses the service context given at construction, not the environment handle that
			// SetName uses.
			Devart.Odac.Units.OraCall.Check(OCILobFileExists(FSvcCtx, Devart.Odac.Units.OraCall.hOCIError, OCILobLocator, ref flag), IntPtr.Zero);
			return flag != 0;
		}

		public void Open()
		{
			// Opens the file read-only; Close ends that open.
			Devart.Odac.Units.OraCall.Check(OCILobFileOpen(FSvcCtx, Devart.Odac.Units.OraCall.hOCIError, OCILobLocator, 1 /*OCI_FILE_READONLY*/), IntPtr.Zero);
		}

		public void Close()
		{
			Devart.Odac.Units.OraCall.Check(OCILobFileClose(FSvcCtx, Devart.Odac.Units.OraCall.hOCIError, OCILobLocator), IntPtr.Zero);
		}

		[DllImport("oci")]
		private static extern int OCILobFileSetName(IntPtr envhp, IntPtr errhp, ref IntPtr filepp, IntPtr dirAlias, ushort dLength, IntPtr filename, ushort fLength);

		[DllImport("oci")]
		private static extern int OCILobFileGetName(IntPtr envhp, IntPtr errhp, IntPtr filep, IntPtr dirAlias, ref ushort dLength, IntPtr filename, ref ushort fLength);

		[DllImport("oci")]
		private static extern int OCILobFileExists(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

		[DllImport("oci")]
		private static extern int OCILobFileOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, byte mode);

		[DllImport("oci")]
		private static extern int OCILobFileClose(IntPtr svchp, IntPtr errhp, IntPtr filep);
	}
}

namespace Devart.Odac
{
	/// <summary>How a session logs on (TOraSession.ConnectMode).</summary>
	public enum TConnectMode : byte
	{
		cmNormal
	}
}


namespace Devart.Odac
{
	/// <summary>Access to the protected members of the OCI classes for the other Ora units.</summary>
	public partial class TOraClassesUtils
	{
		public static void InternalUnPrepare(OraClassesUtilsClass Self, TOCIRecordSet Obj)
		{
			// Lets units outside the class hierarchy reach the protected InternalUnPrepare of a
			// record set.
			Obj.InternalUnPrepare();
		}
	}
}

namespace Devart.Odac
{
	public partial class TOraLob
	{
		/// <summary>Class reference of TOraLob, the owner its data pieces are allocated for.</summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LobOwner : TCompressedBlob.CompressedBlobFactory
		{
			/// <summary>
			/// Hides the base Instance with one shared LobOwner, built by the static constructor.
			/// </summary>
			public static new LobOwner Instance;

			static LobOwner()
			{
				Instance = new LobOwner();
			}

			public LobOwner()
			{
				FInstanceTypeHandle = typeof(TOraLob).TypeHandle;
				// Chains this class reference to the TCompressedBlob factory as its parent.
				FClassParent = TCompressedBlob.CompressedBlobFactory.Instance;
			}

			public override object CreateInstance(IntPtr ASvcCtx)
			{
				// Each created LOB is bound to the service context passed in.
				return new TOraLob(ASvcCtx);
			}
		}
	}
}
