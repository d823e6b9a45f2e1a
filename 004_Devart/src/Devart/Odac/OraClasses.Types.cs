// Types of the OraClasses unit that its callers use and no file declared: the OCI connection,
// the cursor, number, interval and file values, and the enumerations beside them.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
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
			public static new OCIConnectionClass Instance;

			static OCIConnectionClass()
			{
				Instance = new OCIConnectionClass();
			}

			public OCIConnectionClass()
			{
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
		protected internal IntPtr FOCINumberPtr;
		protected internal IntPtr FIndicator;
		private IntPtr FOwnNumber;

		public TOraNumber()
		{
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
			get { return Marshal.ReadInt16(FIndicator) < 0; }
			set { Marshal.WriteInt16(FIndicator, (short)(value ? -1 : 0)); }
		}

		public decimal AsDecimal
		{
			get { return IsNull ? 0m : Decode(); }
			set { Encode(value); IsNull = false; }
		}

		public string AsString
		{
			get { return IsNull ? "" : Decode().ToString(System.Globalization.CultureInfo.InvariantCulture); }
			set { AsDecimal = decimal.Parse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture); }
		}

		public int AsInteger
		{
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
			set { AsDecimal = (decimal)value; }
		}

		public TBcd AsBCD
		{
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
			for (int i = 0; i < 22; i++)
				Marshal.WriteByte(Dest.FOCINumberPtr, i, Marshal.ReadByte(FOCINumberPtr, i));
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
		}

		private decimal Decode()
		{
			int len = Marshal.ReadByte(FOCINumberPtr);
			int exp = Marshal.ReadByte(FOCINumberPtr, 1);
			if (len <= 1)
				return 0m;
			bool positive = (exp & 0x80) != 0;
			int e = positive ? (exp & 0x7F) - 65 : ((~exp) & 0x7F) - 65;
			decimal result = 0m;
			for (int i = 0; i < len - 1; i++)
			{
				int b = Marshal.ReadByte(FOCINumberPtr, 2 + i);
				if (!positive && b == 102)
					break;
				result = result * 100 + (positive ? b - 1 : 101 - b);
				e--;
			}
			for (int k = e + 1; k > 0; k--)
				result *= 100;
			for (int k = e + 1; k < 0; k++)
				result /= 100;
			return positive ? result : -result;
		}

		private void Encode(decimal Value)
		{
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
			for (decimal v = intPart; v > 0m; v = decimal.Truncate(v / 100))
				digits.Insert(0, (int)(v % 100));
			int e = digits.Count - 1;
			while (frac > 0m && digits.Count < 20)
			{
				frac *= 100;
				int d = (int)decimal.Truncate(frac);
				frac -= d;
				if (digits.Count == 0 && d == 0)
				{
					e--;
					continue;
				}
				digits.Add(d);
			}
			while (digits.Count > 0 && digits[digits.Count - 1] == 0)
				digits.RemoveAt(digits.Count - 1);
			int n = 0;
			foreach (int d in digits)
				Marshal.WriteByte(FOCINumberPtr, 2 + n++, (byte)(positive ? d + 1 : 101 - d));
			if (!positive && n < 20)
				Marshal.WriteByte(FOCINumberPtr, 2 + n++, 102);
			Marshal.WriteByte(FOCINumberPtr, 0, (byte)(n + 1));
			Marshal.WriteByte(FOCINumberPtr, 1, (byte)(positive ? e + 193 : 62 - e));
		}
	}

	/// <summary>An Oracle INTERVAL value.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraInterval : TSharedObject
	{
		protected internal ushort FDataType;

		public TOraInterval(ushort DataType)
		{
			FDataType = DataType;
		}
	}

	/// <summary>An Oracle BFILE or CFILE: a large object read from a server file.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraFile : TOraLob
	{
		public TOraFile(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}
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

