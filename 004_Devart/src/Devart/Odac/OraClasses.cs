/*
 * Wraps one OCI timestamp descriptor in TOraTimeStamp and keeps a shared, locked list of object
 * types in TObjectTypes. The descriptor handle and a two-byte null indicator live in unmanaged
 * memory, so OCI calls can be given their addresses. Each getter that needs a value goes through
 * OCIDateTime, which allocates a descriptor of the current type on first use. Text conversion uses
 * an OCI format model that SetFormat builds from the locale's date and time formats when none is
 * set. The setters for date, time or zone read the current parts, change one and rebuild the whole
 * value through Construct.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraClasses")]
	public class TOraTimeStamp : TSharedObject
	{
		#region Fields
		/// <summary>
		/// Unmanaged cell, IntPtr.Size bytes, that holds the descriptor handle; OCIDateTimePtr
		/// hands out its address.
		/// </summary>
		internal IntPtr phOCIDateTime;
		internal uint FDescriptorType; // OCI_DTYPE_TIMESTAMP, OCI_DTYPE_TIMESTAMP_TZ, or OCI_DTYPE_TIMESTAMP_LTZ
		internal byte FPrecision;
		/// <summary>
		/// OCI format model used for text conversion; when empty, SetFormat("") rebuilds it from
		/// the locale before first use.
		/// </summary>
		internal string FFormat;
		/// <summary>
		/// True only when AllocDateTime created the descriptor, so FreeDateTime frees it; handles
		/// set through OCIDateTime are left to their owner.
		/// </summary>
		internal bool FNativeHandle;
		/// <summary>
		/// Unmanaged two-byte indicator: -1 means null and 0 means a value is present.
		/// </summary>
		internal IntPtr FIndicator;
		#endregion

		#region Internal methods
		/// <summary>
		/// Converts the value to text with FFormat and Precision; a null value gives an empty
		/// string.
		/// </summary>
		internal string GetAsString()
		{
			string AResult = null;
			uint Len = 0;
			int FormatLen = 0;
			IntPtr Buffer;
			IntPtr pFormat;
			EOraError E = null;
			EConvertError CE = null;

			if (IsNull)
				AResult = "";
			else
			{
				if (string.IsNullOrEmpty(FFormat))
					SetFormat("");
				// Room for 255 characters of the OCI character width; Len goes in as the buffer
				// size and comes back rewritten by the call, and that value is used to read the
				// text.
				Len = (uint)(255 * OraCall.SizeOfCharOCI(OraCall.OCIUnicode));
				Buffer = Marshal.AllocHGlobal((int)Len);
				pFormat = OraCall.StringToHGlobalOCI(FFormat, ref FormatLen, OraCall.OCIUnicode);
				try
				{
					OraCall.Check(OraCall.OCIDateTimeToText(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime,
					  pFormat, (System.Byte)FormatLen, Precision, IntPtr.Zero, 0, ref Len, Buffer), IntPtr.Zero);
					AResult = OraCall.PtrToStringOCI(Buffer, (Int32)Len, OraCall.OCIUnicode);
				}
				catch (EOraError E0)
				{
					E = E0;
					// An EOraError with code 1877 yields an empty string instead of propagating;
					// every other OCI error is rethrown.
					if (E.ErrorCode == 1877)
						AResult = "";
					else
						throw;
				}
				catch (EConvertError CE0)
				{
					CE = CE0;
					AResult = "";
				}
				finally
				{
					// Both unmanaged buffers are released on every path, including the rethrow.
					Marshal.FreeHGlobal(Buffer);
					OraCall.FreeStringOCI(pFormat, OraCall.OCIUnicode);
				}
			}
			return AResult;
		}

		/// <summary>
		/// Null or empty text marks the value null and leaves the descriptor untouched.
		/// </summary>
		internal void SetAsString(string Value)
		{
			IntPtr hDateTime;
			int Len = 0;
			int FormatLen = 0;
			IntPtr pValue;
			IntPtr pFormat;

			if (Value == null || Value == "")
				Marshal.WriteInt16(FIndicator, -1);
			else
			{
				if (string.IsNullOrEmpty(FFormat))
					SetFormat("");
				// Detaches the current handle so the OCIDateTime getter below allocates a fresh
				// descriptor to parse into; the old one is kept in hDateTime until the outcome is
				// known.
				hDateTime = hOCIDateTime;
				hOCIDateTime = IntPtr.Zero;
				pValue = OraCall.StringToHGlobalOCI(Value, ref Len, OraCall.OCIUnicode);
				pFormat = OraCall.StringToHGlobalOCI(FFormat, ref FormatLen, OraCall.OCIUnicode);
				try
				{
					try
					{
						OraCall.Check(OraCall.OCIDateTimeFromText(OraCall.hOCIEnv, OraCall.hOCIError, pValue,
						  (System.Int32)Len, pFormat, (System.Byte)FormatLen, IntPtr.Zero, 0, OCIDateTime), IntPtr.Zero);
					}
					catch (Exception)
					{
						// On a parse failure the handles are swapped back, so the object keeps its
						// old value and the new, half-filled descriptor is the one freed in the
						// finally block.
						IntPtr Temp = hDateTime;
						hDateTime = hOCIDateTime;
						hOCIDateTime = Temp;
						throw;
					}
					Marshal.WriteInt16(FIndicator, 0);
				}
				finally
				{
					OraCall.FreeStringOCI(pValue, OraCall.OCIUnicode);
					OraCall.FreeStringOCI(pFormat, OraCall.OCIUnicode);
					// Frees the old descriptor after success, or the new one after failure;
					// nothing is freed when there was no prior descriptor.
					if (hDateTime != IntPtr.Zero)
						OraCall.OCIDescriptorFree(hDateTime, FDescriptorType);
				}
			}
		}

		/// <summary>
		/// Builds a TDateTime from the descriptor's parts; a null value gives 0.
		/// </summary>
		internal TDateTime GetAsDateTime()
		{
			TDateTime AResult;

			Int16 Year = 0;
			byte Month = 0, Day = 0;
			byte Hour = 0, Min = 0, Sec = 0;
			uint FSec = 0;
			int i;

			if (IsNull)
				AResult = 0;
			else
			{
				GetDate(ref Year, ref Month, ref Day);
				GetTime(ref Hour, ref Min, ref Sec, ref FSec);

				TDateTime dDate = SysUtils.EncodeDate((UInt16)Year, Month, Day);
				// OCI returns fractional seconds in nanoseconds; six divisions by ten turn them
				// into milliseconds, e.g. 123456789 becomes 123.
				for (i = 6; i > 0; i--)
					FSec /= 10;
				TDateTime dTime = SysUtils.EncodeTime((UInt16)Hour, (UInt16)Min, (UInt16)Sec, (UInt16)FSec);

				// For TDateTime values below zero the time part counts as a positive fraction, so
				// it is subtracted: date -1 with 06:00 gives -1.25.
				if (dDate < 0)
					AResult = dDate - dTime;
				else
					AResult = dDate + dTime;
			}
			return AResult;
		}

		internal void SetAsDateTime(TDateTime Value)
		{
			ushort Year = 0, Month = 0, Day = 0;
			SysUtils.DecodeDate(Value, ref Year, ref Month, ref Day);

			ushort Hour = 0, Min = 0, Sec = 0, MSec = 0;
			SysUtils.DecodeTime(Value, ref Hour, ref Min, ref Sec, ref MSec);

			// The milliseconds are passed on as a fraction in nanoseconds.
			Construct((Int16) Year, (Byte) Month, (Byte) Day, (Byte) Hour, (Byte) Min, (Byte) Sec, (uint) MSec * 1000000u, "");
		}

		/// <summary>
		/// Reads the zone name into a 255-byte buffer; Len is rewritten by the call to the name's
		/// length.
		/// </summary>
		internal string GetTimeZone()
		{
			string AResult = null;
			uint Len = 255;
			IntPtr Buffer = Marshal.AllocHGlobal((int) Len);
			try
			{
				OraCall.Check(OraCall.OCIDateTimeGetTimeZoneName(OraCall.hOCIEnv, OraCall.hOCIError,
					OCIDateTime, Buffer, ref Len), IntPtr.Zero);
				AResult = Marshal.PtrToStringAnsi(Buffer, (int) Len);
			}
			finally 
			{
				Marshal.FreeHGlobal(Buffer);
			}
			return AResult;
		}

		/// <summary>
		/// hOCIDateTime is stored indirectly through phOCIDateTime, so any handle written here is
		/// also what OCI sees at OCIDateTimePtr.
		/// </summary>
		internal IntPtr GethOCIDateTime()
		{
			IntPtr AResult = Marshal.ReadIntPtr(phOCIDateTime);
			return AResult;
		}

		internal void SethOCIDateTime(IntPtr Value)
		{
			Marshal.WriteIntPtr(phOCIDateTime, Value);
		}

		/// <summary>
		/// Lazily allocates a descriptor of the current type, so reading this never returns a zero
		/// handle unless allocation throws.
		/// </summary>
		internal IntPtr GetOCIDateTime()
		{
			AllocDateTime();
			IntPtr AResult = hOCIDateTime;
			return AResult;
		}

		/// <summary>
		/// Releases any owned descriptor, then adopts the given handle without taking ownership and
		/// marks the value non-null; passing zero leaves the object empty and null.
		/// </summary>
		internal void SetOCIDateTime(IntPtr Value)
		{
			FreeDateTime();
			hOCIDateTime = Value;
			if (Value != IntPtr.Zero)
				{
				FNativeHandle = false;
				IsNull = false;
			}
		}

		/// <summary>
		/// A descriptor is allocated for one type only, so a type change frees it; the next access
		/// allocates one of the new type.
		/// </summary>
		internal void SetDescriptorType(uint Value)
		{
			if (FDescriptorType != Value)
			{
				FreeDateTime();
				FDescriptorType = Value;
			}
		}

		internal IntPtr GetOCIDateTimePtr()
		{
			AllocDateTime();
			IntPtr AResult = phOCIDateTime;
			return AResult;
		}

		/// <summary>
		/// OCIDateTimeCheck reports problems as a nonzero flag word; any nonzero result raises
		/// SInvalidTimeStamp.
		/// </summary>
		internal void CheckValid()
		{
			if (hOCIDateTime == IntPtr.Zero)
				 Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15717);
			uint Valid = 0;
			OraCall.Check(OraCall.OCIDateTimeCheck(OraCall.hOCIEnv, OraCall.hOCIError, hOCIDateTime, ref Valid), IntPtr.Zero);
			if (Valid != 0)
				throw new Exception(Devart.Odac.Units.OraConsts.SInvalidTimeStamp);
		}

		/// <summary>
		/// Translates the locale's ShortDateFormat and LongTimeFormat into an OCI format model,
		/// e.g. "dd/mm/yyyy" becomes "DD/MM/YYYY"; a non-empty argument is stored unchanged.
		/// </summary>
		internal void SetFormat(string AFormat)
		{
			int i, l;

			if (string.IsNullOrEmpty(AFormat))
			{
				FFormat = "";
				string dateFormat = SysUtils.ShortDateFormat;
				l = dateFormat == null ? 0 : dateFormat.Length;
				// Indices are 1-based like the locale strings; each case consumes a run of letters
				// and appends the matching OCI element.
				for (i = 1; i <= l; )
					switch (dateFormat[i - 1])
					{
						case 'D': case 'd':
							i++;
							if ((i <= l) && ((dateFormat[i - 1] == 'd') || (dateFormat[i - 1] == 'D')))
							{
								i++;
								if ((i <= l) && ((dateFormat[i - 1] == 'd') || (dateFormat[i - 1] == 'D')))
								{
									i++;
									if ((i <= l) && ((dateFormat[i - 1] == 'd') || (dateFormat[i - 1] == 'D')))
									{
										i++;
										// Runs of d map as 1 to "fmDDfm", 2 to "DD", 3 to "DY" and
										// 4 to "fmDAYfm"; fm toggles OCI fill mode so a single d
										// prints without padding.
										FFormat += "fmDAYfm";
									}
									else
										FFormat += "DY";
								}
								else
									FFormat += "DD";
							}
							else
								FFormat += "fmDDfm";
							break;
						case 'M': case 'm':
							i++;
							if ((i <= l) && ((dateFormat[i - 1] == 'm') || (dateFormat[i - 1] == 'M')))
							{
								i++;
								if ((i <= l) && ((dateFormat[i - 1] == 'm') || (dateFormat[i - 1] == 'M')))
								{
									i++;
									if ((i <= l) && ((dateFormat[i - 1] == 'm') || (dateFormat[i - 1] == 'M')))
									{
										i++;
										// Runs of m map as 1 to "fmMMfm", 2 to "MM", 3 to "MON"
										// and 4 to "MONTH".
										FFormat += "MONTH";
									}
									else
										FFormat += "MON";
								}
								else
									FFormat += "MM";
							}
							else
								FFormat += "fmMMfm";
							break;
						case 'G': case 'g':
							i++;
							FFormat += "E";
							break;
						case '"': case'\'':
							int j = i;
							i++;
							// Looks for the matching closing quote after the opening one at j; Pos
							// returns its position within the remainder, or 0.
							i = Borland.Delphi.Units.System.Pos(dateFormat[j - 1].ToString(), CopyStr(dateFormat, i, l - i + 1));
							if (i > 0)
							{
								// Turns the relative position into the absolute index just past
								// the closing quote: opening at 3, closing found at 3 in the
								// remainder, so i = 7 and the closing quote sits at 6.
								i += j + 1;
								// Both quote characters become double quotes, the literal form OCI
								// format models accept, and the quoted text is copied with them.
								dateFormat = SetCharAt(dateFormat, j - 1, '"');
								dateFormat = SetCharAt(dateFormat, i - 1 - 1, '"');
								FFormat += CopyStr(dateFormat, j, i - j);
							}
							else
							{
								// With no closing quote, the rest of the string is copied and a
								// closing double quote is appended.
								i = l + 1;
								FFormat += CopyStr(dateFormat, j, i - j) + "\"";
							}
							break;
						default:
							// Any other character, such as a separator or y, is copied
							// upper-cased, so yyyy becomes YYYY.
							FFormat += SysUtils.UpperCase(dateFormat[i - 1] + "");
							i++;
							break;
					}
				// A single space joins the date part to the time part.
				FFormat += " ";
				string timeFormat = SysUtils.LongTimeFormat;
				l = timeFormat == null ? 0 : timeFormat.Length;
				i = 1;
				while (i <= l)
					switch (timeFormat[i - 1])
					{
						// Any run of t letters becomes the meridian indicator.
						case 'T': case 't':
							i++;
							while ((i <= l) && ((timeFormat[i - 1] == 't') || (timeFormat[i - 1] == 'T')))
								i++;
							FFormat += "AM";
							break;
						case 'H': case 'h':
							i++;
							// Scans backward from the end down to just past the h for an A/P, AMPM
							// or AM/PM marker or a lowercase t; finding one switches to the
							// 12-hour element, e.g. "h:nn AMPM" gives "fmHH12fm:MI AM".
							int j = l;
							string format = "24";
							if (j > i)
								do
								{
									switch (timeFormat[j - 1])
									{
										case 'A': case 'a':
											if (SysUtils.UpperCase(CopyStr(timeFormat, j, 3)) == "A/P" ||
												SysUtils.UpperCase(CopyStr(timeFormat, j, 4)) == "AMPM" ||
												SysUtils.UpperCase(CopyStr(timeFormat, j, 5)) == "AM/PM")
												format = "12";
											break;
										case 't':
											format = "12";
											break;
									}
									j--;
								} while ((j > i) && (format == "24"));
							if ((i <= l) && ((timeFormat[i - 1] == 'h') || (timeFormat[i - 1] == 'H')))
							{
								i++;
								FFormat += "HH" + format;
							}
							else
								FFormat += "fmHH" + format + "fm";
							break;
						// In the time part m is treated like n, as minutes.
						case 'N': case 'n': case 'M': case 'm':
							i++;
							if ((i <= l) && ((timeFormat[i - 1] == 'n') || (timeFormat[i - 1] == 'N') ||
									(timeFormat[i - 1] == 'm') || (timeFormat[i - 1] == 'M')))
							{
								i++;
								FFormat += "MI";
							}
							else
								FFormat += "fmMIfm";
							break;
						case 'S': case 's':
							i++;
							string FracSec;
							// When Precision is nonzero and the format has no z element,
							// fractional seconds are appended after the locale decimal separator.
							if ((Precision > 0) && ((SysUtils.AnsiPos("Z", SysUtils.UpperCase(timeFormat)) == 0)))
								FracSec = SysUtils.DecimalSeparator + "FF";
							else
								FracSec = "";
							if ((i <= l) && ((timeFormat[i - 1] == 's') || (timeFormat[i - 1] == 'S')))
							{
								i++;
								FFormat += "SS" + FracSec;
							}
							else
								FFormat += "fmSSfm" + FracSec;
							break;
						// A run of z letters becomes fractional seconds.
						case 'Z': case 'z':
							FFormat += "FF";
							i++;
							while ((i <= l) && ((timeFormat[i - 1] == 'z') || (timeFormat[i - 1] == 'Z')))
								i++;
							break;
						case '"': case'\'':
							int j1 = i;
							i++;
							i = Borland.Delphi.Units.System.Pos(timeFormat[j1 - 1].ToString(), CopyStr(timeFormat, i, l - i + 1));
							if (i > 0)
							{
								i += j1 + 1;
								timeFormat = SetCharAt(timeFormat, j1 - 1, '"');
								timeFormat = SetCharAt(timeFormat, i - 1 - 1, '"');
								FFormat += CopyStr(timeFormat, j1, i - j1);
							}
							else
							{
								i = l + 1;
								FFormat += CopyStr(timeFormat, j1, i - j1) + "\"";
							}
							break;
						// The colon placeholder is replaced by the locale TimeSeparator.
						case ':':
							i++;
							FFormat += SysUtils.TimeSeparator;
							break;
						default:
							// Meridian markers are matched here only when they do not start with
							// t, A or a handled elsewhere; each becomes "AM".
							if (SysUtils.UpperCase(CopyStr(timeFormat, i, 3)) == "A/P")
							{
								FFormat += "AM";
								i += 3;
							}
							else
								if (SysUtils.UpperCase(CopyStr(timeFormat, i, 4)) == "AMPM")
							{
								FFormat += "AM";
								i += 4;
							}
							else
								if (SysUtils.UpperCase(CopyStr(timeFormat, i, 5)) == "AM/PM")
							{
								FFormat += "AM";
								i += 5;
							}
							else
							{
								FFormat += SysUtils.UpperCase(timeFormat[i - 1].ToString());
								i++;
							}
							break;
					}
				// Only the TIMESTAMP_TZ descriptor type gets hour and minute offset elements
				// appended.
				if (FDescriptorType == OraCall.OCI_DTYPE_TIMESTAMP_TZ)
					FFormat += " TZH:TZM";
			}
			else
				FFormat = AFormat;
		}

		/// <summary>
		/// Copy with 1-based Index; Index below 1 is treated as 1 and Count is clamped to the end,
		/// while an Index past the end or a Count of zero or less gives "".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			int Length = S == null ? 0 : S.Length;
			if (Index < 1)
				Index = 1;
			if ((Index > Length) || (Count <= 0))
				return "";
			if (Count > Length - Index + 1)
				Count = Length - Index + 1;
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Returns a copy with the character at the 0-based Index replaced.
		/// </summary>
		private static string SetCharAt(string S, int Index, char C)
		{
			char[] Chars = S.ToCharArray();
			Chars[Index] = C;
			return new string(Chars);
		}
		#endregion

		internal IntPtr hOCIDateTime {
			get { return GethOCIDateTime(); }
			set { SethOCIDateTime(value); }
		}

		/// <summary>
		/// Starts with no descriptor, a null indicator and precision 6; the descriptor is allocated
		/// on first use.
		/// </summary>
		public TOraTimeStamp(ushort DataType)
		{
			phOCIDateTime = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(phOCIDateTime, IntPtr.Zero);
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, -1);
			FPrecision = 6;
			hOCIDateTime = IntPtr.Zero;
			switch (DataType)
			{
				case 31: case 109:
					FDescriptorType = OraCall.OCI_DTYPE_TIMESTAMP;
					break;
				case 110:
					FDescriptorType = OraCall.OCI_DTYPE_TIMESTAMP_TZ;
					break;
				case 111:
					// Code 111 maps to plain TIMESTAMP unless OldTimeStampLTZRepresentation is
					// set.
					if (!OraClasses.OldTimeStampLTZRepresentation)
						FDescriptorType = OraCall.OCI_DTYPE_TIMESTAMP;
					else
					FDescriptorType = OraCall.OCI_DTYPE_TIMESTAMP_LTZ;
					break;
				default:
					Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15410);
					break;
			}
		}

		/// <summary>
		/// FreeDateTime reads the handle cell and writes the indicator, so it runs before either
		/// unmanaged block is released; Disposed_ keeps a second call from freeing them twice.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
				{
				FreeDateTime();
				Marshal.FreeHGlobal(phOCIDateTime);
				Marshal.FreeHGlobal(FIndicator);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public void AllocDateTime()
		{
			if (hOCIDateTime == IntPtr.Zero)
			{
				// Initializes OCI on first use, since allocation needs its environment handle.
				if (OraCall.OCIInited == false)
					OraClasses.OCIInit();
				// A local copy is passed by ref because the property itself cannot be.
				IntPtr ptr = hOCIDateTime;
				OraCall.Check(OraCall.OCIDescriptorAlloc(OraCall.hOCIEnv, ref ptr, FDescriptorType,
					0, IntPtr.Zero), IntPtr.Zero);
				this.hOCIDateTime = ptr;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// Frees the descriptor only when this object allocated it, then clears the handle and
		/// marks the value null.
		/// </summary>
		public void FreeDateTime()
		{
			if (hOCIDateTime != IntPtr.Zero)
			{
				if (FNativeHandle)
				{
					OraCall.Check(OraCall.OCIDescriptorFree(hOCIDateTime, FDescriptorType), IntPtr.Zero);
				}
				hOCIDateTime = IntPtr.Zero;
				Marshal.WriteInt16(FIndicator, -1);
				FNativeHandle = false;
			}
		}

		public virtual void Disconnect()
		{
			FreeDateTime();
		}

		/// <summary>
		/// Setting the type first may free Dest's descriptor; the allocation that follows then
		/// matches the new type. The value itself is copied only when this one is not null.
		/// </summary>
		public void AssignTo(TOraTimeStamp Dest)
		{
			Dest.DescriptorType = DescriptorType;
			Dest.AllocDateTime();
			Dest.Format = Format;
			Dest.Precision = Precision;
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
			if (IsNull == false)
				OraCall.Check(OraCall.OCIDateTimeAssign(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime,
					Dest.OCIDateTime), IntPtr.Zero);
		}

		/// <summary>
		/// Returns the sign reported by OCIDateTimeCompare; both getters allocate descriptors if
		/// they were absent.
		/// </summary>
		public int Compare(TOraTimeStamp Dest)
		{
			int ACompareResult = 0;
			OraCall.Check(OraCall.OCIDateTimeCompare(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Dest.OCIDateTime,
				ref ACompareResult), IntPtr.Zero);
			return ACompareResult;
		}

		public bool GetIsNull()
		{
			Int16 Indicator = Marshal.ReadInt16(FIndicator);
			// Only -1 counts as null; any other indicator value reads as non-null.
			bool AResult = Indicator == -1;
			return AResult;
		}

		public void SetIsNull(bool Value)
		{
			if (Value)
				Marshal.WriteInt16(FIndicator, -1);
			else
				Marshal.WriteInt16(FIndicator, 0);
		}

		public void Construct(Int16 Year, byte Month, byte Day, byte Hour, byte Min, byte Sec, uint FSec, 
			string TimeZone)
		{
			int TimeZoneLength = 0;
			IntPtr pTimeZone;
			int Err;
			if (!string.IsNullOrEmpty(TimeZone))
				pTimeZone = OraCall.StringToHGlobalOCI(TimeZone, ref TimeZoneLength, OraCall.OCIUnicode);
			else
			{
				pTimeZone = IntPtr.Zero;
				TimeZoneLength = 0;
			}
			// An empty TimeZone is passed as a null pointer with length 0; the string is freed
			// before Check so an error does not leak it.
			Err = OraCall.OCIDateTimeConstruct(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Year, Month, Day,
				Hour, Min, Sec, FSec, pTimeZone, TimeZoneLength);
			OraCall.FreeStringOCI(pTimeZone, OraCall.OCIUnicode);
			OraCall.Check(Err, IntPtr.Zero);
			Marshal.WriteInt16(FIndicator, 0);
		}

		public void GetDate(ref Int16 Year, ref byte Month, ref byte Day)
		{
			OraCall.Check(OraCall.OCIDateTimeGetDate(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime,
				ref Year, ref Month, ref Day), IntPtr.Zero);
		}

		/// <summary>
		/// Keeps the current time and, for zoned types, the current zone name; an EOraError reading
		/// the name falls back to no zone.
		/// </summary>
		public void SetDate(Int16 Year, byte Month, byte Day)
		{
			byte Hour = 0, Min = 0, Sec = 0;
			uint FSec = 0;
			GetTime(ref Hour, ref Min, ref Sec, ref FSec);
			string TimeZone = "";
			if (DescriptorType != OraCall.OCI_DTYPE_TIMESTAMP)
			{
				try
				{
					TimeZone = this.TimeZone;
				}
				catch (EOraError)
				{
				}
			}
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
		}

		public void GetTime(ref byte Hour, ref byte Min, ref byte Sec, ref uint FSec)
		{
			OraCall.Check(OraCall.OCIDateTimeGetTime(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime,
				ref Hour, ref Min, ref Sec, ref FSec), IntPtr.Zero);
		}

		/// <summary>
		/// Keeps the current date and, for zoned types, the zone name; unlike SetDate, an error
		/// reading the name propagates.
		/// </summary>
		public void SetTime(byte Hour, byte Min, byte Sec, uint FSec)
		{
			Int16 Year = 0;
			byte Month = 0, Day = 0;
			GetDate(ref Year, ref Month, ref Day);
			string TimeZone = "";
			if (DescriptorType != OraCall.OCI_DTYPE_TIMESTAMP)
				TimeZone = this.TimeZone;
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
		}

		public void GetTimeZoneOffset(ref SByte Hour, ref SByte Min)
		{
			OraCall.Check(OraCall.OCIDateTimeGetTimeZoneOffset(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime,
				ref Hour, ref Min), IntPtr.Zero);
		}

		public void SetTimeZoneOffset(SByte TZHour, SByte TZMin)
		{
			Int16 Year = 0;
			byte Month = 0, Day = 0, Hour = 0, Min = 0, Sec = 0;
			uint FSec = 0;

			GetDate(ref Year, ref Month, ref Day);
			GetTime(ref Hour, ref Min, ref Sec, ref FSec);

			// Builds a signed offset text: 5 and 30 give "+5:+30", -3 and 0 give "-3:+0"; the
			// rebuilt value is then checked for validity.
			String tmpTimeZone = "";
			if (TZHour >= 0)
				tmpTimeZone += "+";
			tmpTimeZone += SysUtils.IntToStr(TZHour) + ":";
			if (TZMin >= 0)
				tmpTimeZone += "+";
			tmpTimeZone += SysUtils.IntToStr(TZMin);
			Construct(Year, Month, Day, Hour, Min, Sec, FSec, tmpTimeZone);
			CheckValid();
		}

		#region Properties
		[BrowsableAttribute(false)]
		public uint DescriptorType
		{
			get 
			{
				return FDescriptorType;
			}
			set 
			{
				SetDescriptorType(value);
			}
		}

		[BrowsableAttribute(false)]
		public IntPtr OCIDateTime
		{
			get 
			{
				return GetOCIDateTime();
			}
			set 
			{
				SetOCIDateTime(value);
			}
		}

		[BrowsableAttribute(false)]
		public IntPtr OCIDateTimePtr
		{
			get 
			{
				return GetOCIDateTimePtr();
			}
		}

		[BrowsableAttribute(false)]
		public string Format
		{
			get 
			{
				return FFormat;
			}
			set 
			{
				SetFormat(value);
			}
		}

		[BrowsableAttribute(false)]
		public byte Precision
		{
			get 
			{
				return FPrecision;
			}
			set 
			{
				FPrecision = value;
			}
		}

		[BrowsableAttribute(false)]
		public string TimeZone
		{
			get 
			{
				return GetTimeZone();
			}
		}

		[BrowsableAttribute(false)]
		public string AsString
		{
			get 
			{
				return GetAsString();
			}
			set 
			{
				SetAsString(value);
			}
		}

		[BrowsableAttribute(false)]
		public TDateTime AsDateTime
		{
			get 
			{
				return GetAsDateTime();
			}
			set 
			{
				SetAsDateTime(value);
			}
		}

		[BrowsableAttribute(false)]
		public bool IsNull
		{
			get 
			{
				return GetIsNull();
			}
			set 
			{
				SetIsNull(value);
			}
		}
		#endregion
	}

	[TUnitName("Devart.Odac.OraObjects")]
	public class TObjectTypes : TThreadList
	{
		/// <summary>
		/// Normalizes the name, then under the list lock returns the first type whose upper-cased
		/// name and service context both match, or null.
		/// </summary>
		public TObjectType FindType(IntPtr SvcCtx, string Name)
		{
			Name = OraClasses.OCISQLInfo.NormalizeName(Name, false, false);
			TObjectType AResult = null;
			TList LList = LockList();
			try
			{
				for (int i = 0; i <= LList.Count - 1; i++)
				{
					if ((CRFunctions._UpperCase(((TObjectType) LList[i]).Name) == Name) &&
					  (((TOraType) LList[i]).FSvcCtx == SvcCtx))
					{
						AResult = LList[i] as TObjectType;
						break;
					}
				}
			}
			finally
			{
				UnlockList();
			}
			return AResult;
		}

		/// <summary>
		/// With LeaveTypes the types of the context are only marked invalid; otherwise each gets an
		/// extra reference, then has its attributes cleared, then is released.
		/// </summary>
		public void ClearTypes(IntPtr SvcCtx, bool LeaveTypes)
		{
			int i;
			TOraType OraType;
			TList LList = LockList();
			try
			{
				for (i = 0; i <= LList.Count - 1; i++)
				{
					OraType = LList[i] as TOraType;
					if (OraType.FSvcCtx == SvcCtx)
						if (LeaveTypes)
							OraType.FValid = false;
						else
							OraType.AddRef();
				}
				// The early return still passes through finally, so the list is unlocked.
				if (LeaveTypes != false)
					return;
				for (i = 0; i <= LList.Count - 1; i++)
				{
					OraType = LList[i] as TOraType;
					if (OraType.FSvcCtx == SvcCtx)
						OraType.ClearAttributes();
				}
				// i advances only past entries of other contexts, so the loop ends only once every
				// matching entry has left the list at index i.
				for (i = 0; i < LList.Count;)
				{
					OraType = LList[i] as TOraType;
					if (OraType.FSvcCtx == SvcCtx)
						OraType.Release();
					else
						i++;
				}
			}
			finally
			{
				UnlockList();
			}
		}
	}
}
