/*
 * Holds one Oracle bind parameter, kept in unmanaged memory. The value buffer FValue has FLength
 * items of FValueSize bytes each, and item Index (counted from 1) starts at FValue +
 * (Index-1)*FValueSize. Each item has a 2-byte indicator, read through FIndicator, where a
 * negative value means null, and ActualLength is kept in a separate 4-byte cell. Object-backed
 * values (numbers, timestamps, LOB-like types) live in FData as one shared object, or as a variant
 * array of them when FLength > 1. The typed setters force FDataType, call AllocBuffer, write the
 * item and then clear its null flag. SetDataType, SetLength and some SetSize calls run FreeBuffer,
 * so the next setter allocates again for the new shape.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
namespace Devart.Odac
{
	/// <summary>
	/// Plain name/value record; IsUserDefined is a flag carried with the pair, and no member shown
	/// here reads it.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct NameValuePair
	{
		public System.String Name;
		public System.String Value;
		public System.Boolean IsUserDefined;
	}

	[Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
	public partial class OraParamDesc : Devart.Dac.TParamDesc
	{
		/// <summary>
		/// Unmanaged value buffer laid out as FLength items of FValueSize bytes; FreeBuffer
		/// releases it only when FValueSize &gt; 0.
		/// </summary>
		internal System.IntPtr FValue;
		internal System.Int32 FValueSize;
		/// <summary>
		/// When true, the string setters clip text to the current buffer instead of growing Size to
		/// fit it.
		/// </summary>
		internal System.Boolean FNeedTruncateString;
		/// <summary>
		/// 4-byte unmanaged cell allocated in the constructor and freed in Dispose; ActualLength
		/// reads and writes it with no checks.
		/// </summary>
		internal System.IntPtr FActualLengthPtr;
		/// <summary>
		/// 2-byte indicator allocated once in the constructor and set to -1, so a new parameter
		/// reads as null; FIndicator falls back to it on every FreeBuffer.
		/// </summary>
		internal System.IntPtr FDefIndicator;
		/// <summary>
		/// Indicator array with 2 bytes per item. It points at FDefIndicator, at its own allocation
		/// (then FTableIndicator is true) or, after SetObject, at the shared object's indicator.
		/// </summary>
		internal System.IntPtr FIndicator;
		internal System.Boolean FTable;
		/// <summary>
		/// Item count, starting at 1; values above 1 mean array binding, and objects are then held
		/// in a variant array in FData.
		/// </summary>
		internal System.Int32 FLength;
		internal System.IntPtr FHandle;
		internal System.Int32 FBindBufferSize;
		internal System.Int32 FBlobPiece;
		/// <summary>
		/// String length in characters from the last string store, or the largest one seen for
		/// array parameters; SetValue resets it to 0 before storing an array.
		/// </summary>
		internal System.Int32 FLen;
		/// <summary>
		/// True only when FIndicator owns a separate allocation that FreeBuffer must release.
		/// </summary>
		internal System.Boolean FTableIndicator;
		internal System.Boolean FHasDefault;
		internal System.Boolean FBufferAllocated;
		internal System.Boolean FIsResult;
		internal Devart.Odac.OraCommand FOwner;
		internal System.Int32 GetActualLength()
		{
			System.Int32 Result = default(System.Int32);
			Result = Marshal.ReadInt32(FActualLengthPtr);
			return Result;
		}

		internal void SetActualLength(System.Int32 Value)
		{
			Marshal.WriteInt32(FActualLengthPtr, Value);
		}

		internal System.Int32 ActualLength
		{
			get
			{
				System.Int32 Result = default(System.Int32);
				Result = GetActualLength();
				return Result;
			}

			set
			{
				SetActualLength(value);
			}

		}
		// End of property ActualLength

		protected internal void FreeBuffer()
		{
			// Shared objects held in the FData variant array are freed first for the listed type
			// codes, but only when there is more than one item.
			System.UInt16 _S1 = DataType;
			if (_S1 == 11 || _S1 >= 27 && (_S1 < 29 || _S1 == 31))
			{
				if (FLength > 1)
				{
					FreeObjectItems(this);
				}

			}

			// The raw buffer is freed when one exists; only when it does not are array object
			// items freed for this second set of type codes.
			if (FValueSize > 0 && FValue != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(FValue);
				FValue = IntPtr.Zero;
			}
			else
			{
				if (FLength > 1)
				{
					System.UInt16 _S2 = FDataType;
					if (_S2 == 13 || _S2 >= 102 && (_S2 < 104 || _S2 >= 109 && (_S2 < 114 || _S2 == 115 || _S2 >= 122 && _S2 < 124)))
					{
						FreeObjectItems(this);
					}

				}

			}

			if (FTableIndicator)
			{
				Marshal.FreeHGlobal(FIndicator);
				FTableIndicator = false;
			}

			// Points the indicator back at the default cell. That cell is not reset, so
			// GetItemNull then reports whatever value was last written there.
			FIndicator = FDefIndicator;
			// A single shared object in FData is released and FData emptied, so GetObject returns
			// null afterwards.
			if (GetObject() != null)
			{
				GetObject().Free();
				FData = Borland.Vcl.Units.Variants.Unassigned();
			}

			// Bind handle and size are cleared last, so the next bind starts from zero.
			ClearBindData();
			FBufferAllocated = false;
		}

		/// <summary>
		/// Indexes run from 1 to FLength. With FLength 3, indexes 1 to 3 pass, while 0 or 4 throw
		/// ERangeError with the localized invalid-index message.
		/// </summary>
		protected internal void CheckRange(System.Int32 Index)
		{
			if (1 > Index || Index > FLength)
			{
				throw new ERangeError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SInvalidIndex"));
			}

		}

		protected internal void ValidateParamValue()
		{
			// For OCI versions up to 8170, a wide-string item is re-stored as ANSI.
			// SetItemAsAnsiString keeps code 107 and otherwise sets 1, so both 25 and 117 end up
			// as code 1.
			if (OraCall.OCIVersion <= 8170)
			{
				Borland.Delphi.AnsiString S = default(Borland.Delphi.AnsiString);
				System.UInt16 _S1 = FDataType;
				if (_S1 == 25 || _S1 == 117)
				{
					// The text is copied into S before FreeBuffer runs, because freeing discards
					// the buffer that holds it.
					S.Data = Borland.Delphi.Units.System.ToAnsiText(GetItemAsWideString(1));
					FreeBuffer();
					SetItemAsAnsiString(1, S);
				}

			}

		}

		/// <summary>
		/// These redeclared properties forward unchanged to the base class and expose Name,
		/// DataType, SubDataType, ParamType and Size at protected internal level.
		/// </summary>
		protected internal System.String Name
		{
			get
			{
				System.String Result = default(System.String);
				Result = base.Name;
				return Result;
			}

			set
			{
				base.Name = value;
			}

		}
		// End of property Name

		protected internal System.UInt16 DataType
		{
			get
			{
				System.UInt16 Result = default(System.UInt16);
				Result = base.DataType;
				return Result;
			}

			set
			{
				base.DataType = value;
			}

		}
		// End of property DataType

		protected internal System.UInt16 SubDataType
		{
			get
			{
				System.UInt16 Result = default(System.UInt16);
				Result = base.SubDataType;
				return Result;
			}

			set
			{
				base.SubDataType = value;
			}

		}
		// End of property SubDataType

		protected internal Devart.Dac.TParamDirection ParamType
		{
			get
			{
				Devart.Dac.TParamDirection Result = default(Devart.Dac.TParamDirection);
				Result = base.ParamType;
				return Result;
			}

			set
			{
				base.ParamType = value;
			}

		}
		// End of property ParamType

		protected internal System.Int32 Size
		{
			get
			{
				System.Int32 Result = default(System.Int32);
				Result = base.Size;
				return Result;
			}

			set
			{
				base.Size = value;
			}

		}
		// End of property Size

		protected internal void ClearBindData()
		{
			FHandle = IntPtr.Zero;
			FBindBufferSize = 0;
		}

		/// <summary>
		/// The length cell starts at 0 and the default indicator at -1, so GetItemNull(1) on a new
		/// parameter returns true with FLength 1.
		/// </summary>
		public OraParamDesc() : base()
		{
			FActualLengthPtr = Marshal.AllocHGlobal(4);
			Marshal.WriteInt32(FActualLengthPtr, 0);
			FDefIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FDefIndicator, (short)-1);
			FIndicator = FDefIndicator;
			FLength = 1;
		}

		public override void Dispose()
		{
			// The Disposed_ guard makes a second call do nothing. FreeBuffer runs first because it
			// resets FIndicator to FDefIndicator, which is freed only afterwards.
			if (!Disposed_)
			{
				FreeBuffer();
				Marshal.FreeHGlobal(FDefIndicator);
				Marshal.FreeHGlobal(FActualLengthPtr);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override void SetDataType(System.UInt16 Value)
		{
			// Any change of code frees the buffer. The comparison uses the unmapped value, so
			// calling SetDataType(1) again in a Unicode environment, where 25 is stored, frees the
			// buffer again.
			if (Value != FDataType)
			{
				FreeBuffer();
				// When the owner's connection has FUnicodeEnv set, codes 1, 107 and 14 are stored
				// as 25, 117 and 30; for example, SetDataType(107) leaves FDataType at 117. With
				// no owner or connection, the value is stored as given.
				if ((Value == 1 || Value == 14 || Value == 107) && FOwner != null && FOwner.FConnection != null && FOwner.FConnection.FUnicodeEnv)
				{
					switch (Value)
					{
						case 1:
						FDataType = 25;
						break;
						case 107:
						FDataType = 117;
						break;
						case 14:
						FDataType = 30;
						break;
						default:
						break;
					}

				}
				else
				{
					FDataType = Value;
				}

			}

		}
		// End of method SetDataType

		public override void SetSize(System.Int32 Value)
		{
			if (Value != FSize)
			{
				System.UInt16 _S1 = FDataType;
				// Only these type codes free the buffer on a size change; for any other code only
				// FSize changes and an existing buffer stays.
				if (_S1 == 1 || _S1 == 21 || _S1 == 22 || _S1 == 25 || _S1 == 107 || _S1 == 117)
				{
					FreeBuffer();
				}

				FSize = Value;
			}

		}
		// End of method SetSize

		public void SetNeedTruncateString(System.Boolean Value)
		{
			FNeedTruncateString = Value;
		}

		public void SetTable(System.Boolean Value)
		{
			FTable = Value;
		}

		public void SetLength(System.Int32 Value)
		{
			// The buffer is freed before the count changes, so the buffer and object arrays sized
			// for the old count are released.
			if (Value != FLength)
			{
				FreeBuffer();
				FLength = Value;
			}

		}
		// End of method SetLength

		public void SetHasDefault(System.Boolean Value)
		{
			FHasDefault = Value;
		}

		public void SetIsResult(System.Boolean Value)
		{
			FIsResult = Value;
		}

		public System.Boolean GetTable()
		{
			System.Boolean Result = default(System.Boolean);
			Result = FTable;
			return Result;
		}

		public System.Int32 GetLength()
		{
			System.Int32 Result = default(System.Int32);
			Result = FLength;
			return Result;
		}

		public System.Boolean GetHasDefault()
		{
			System.Boolean Result = default(System.Boolean);
			Result = FHasDefault;
			return Result;
		}

		public System.Boolean GetIsResult()
		{
			System.Boolean Result = default(System.Boolean);
			Result = FIsResult;
			return Result;
		}

		public System.Int16 GetIndicator(System.Int32 Index)
		{
			System.Int16 Result = default(System.Int16);
			System.UInt16 _S1 = FDataType;
			// Type code 32 always reads as not null, without checking the range.
			if (_S1 == 32)
			{
				Result = 0;
			}
			else
			{
				CheckRange(Index);
				// Indicators are 2 bytes wide, so Index 3 reads at byte offset (3-1)<<1 = 4.
				Result = Marshal.ReadInt16(FIndicator, unchecked(Index - 1 << 1));
			}

			return Result;
		}

		public void SetIndicator(System.Int32 Index, System.Int16 Value)
		{
			CheckRange(Index);
			// Writes wherever FIndicator points, which after SetObject may be the shared object's
			// own indicator.
			Marshal.WriteInt16(FIndicator, unchecked(Index - 1 << 1), Value);
		}

		public System.IntPtr ValuePtr()
		{
			System.IntPtr Result = default(System.IntPtr);
			Result = FValue;
			return Result;
		}

		public System.Int32 GetValueSize()
		{
			System.Int32 Result = default(System.Int32);
			Result = FValueSize;
			return Result;
		}

		public System.IntPtr IndicatorPtr()
		{
			System.IntPtr Result = default(System.IntPtr);
			Result = FIndicator;
			return Result;
		}

		public Borland.Delphi.TDateTime GetItemAsDateTime(System.Int32 Index)
		{
			Borland.Delphi.TDateTime Result = default(Borland.Delphi.TDateTime);
			// GetItemNull range-checks the index through GetIndicator. The result is 0 when the
			// item is null or FDataType is not 8, the code SetItemAsDateTime sets.
			if (!GetItemNull(Index) && FDataType == 8)
			{
				// Item address example: with FValueSize 8 and Index 3, P is FValue + 16.
				System.IntPtr P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
				Result = OraClasses.OraDateToDateTime(P);
			}
			else
			{
				Result = (Borland.Delphi.TDateTime)0;
			}

			return Result;
		}

		public void SetItemAsDateTime(System.Int32 Index, Borland.Delphi.TDateTime Value)
		{
			CheckRange(Index);
			// FDataType is assigned directly rather than through SetDataType, so this does not
			// free the buffer or apply the Unicode mapping.
			FDataType = 8;
			AllocBuffer();
			System.IntPtr P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
			OraClasses.DateTimeToOraDate(Value, P);
			SetItemNull(Index, false);
		}

		public System.Double GetItemAsFloat(System.Int32 Index)
		{
			System.Double Result = default(System.Double);
			if (!GetItemNull(Index) && FDataType == 5)
			{
				// The double is stored as its raw 64-bit pattern and reinterpreted on read.
				Result = System.BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FValue, (Index - 1) * FValueSize));
			}
			else
			{
				Result = 0.0;
			}

			return Result;
		}

		public void SetItemAsFloat(System.Int32 Index, System.Double Value)
		{
			CheckRange(Index);
			FDataType = 5;
			AllocBuffer();
			Marshal.WriteInt64(FValue, (Index - 1) * FValueSize, System.BitConverter.DoubleToInt64Bits(Value));
			SetItemNull(Index, false);
		}

		public System.Int32 GetItemAsInteger(System.Int32 Index)
		{
			System.Int32 Result = default(System.Int32);
			// No null or range check here; the read width and sign follow the type code. A byte
			// 0xFF reads as -1 under code 2 and as 255 under code 34, and codes 3 and 9 differ the
			// same way for 16 bits.
			System.UInt16 _S1 = FDataType;
			switch (_S1)
			{
				case 2:
				Result = unchecked((sbyte)(Marshal.ReadByte(FValue, (Index - 1) * FValueSize)));
				break;
				case 34:
				Result = Marshal.ReadByte(FValue, (Index - 1) * FValueSize);
				break;
				case 3:
				Result = Marshal.ReadInt16(FValue, (Index - 1) * FValueSize);
				break;
				case 9:
				Result = unchecked((System.UInt16)(Marshal.ReadInt16(FValue, (Index - 1) * FValueSize)));
				break;
				case 4:
				Result = Marshal.ReadInt32(FValue, (Index - 1) * FValueSize);
				break;
				case 24:
				Result = Marshal.ReadInt32(FValue, (Index - 1) * FValueSize);
				break;
				default:
				Result = 0;
				break;
			}

			return Result;
		}

		/// <summary>
		/// The default code is 4. The value is cut to the width of the chosen code, so 300 stored
		/// under code 2 keeps only its low byte, 44; any other code fails the assertion.
		/// </summary>
		public void SetItemAsInteger(System.Int32 Index, System.Int32 Value, System.UInt16 DataType = 4)
		{
			CheckRange(Index);
			FDataType = DataType;
			AllocBuffer();
			System.UInt16 _S1 = FDataType;
			switch (_S1)
			{
				case 2:
				case 34:
				Marshal.WriteByte(FValue, (Index - 1) * FValueSize, unchecked((System.Byte)Value));
				break;
				case 3:
				case 9:
				Marshal.WriteInt16(FValue, (Index - 1) * FValueSize, unchecked((System.Int16)Value));
				break;
				case 4:
				case 24:
				Marshal.WriteInt32(FValue, (Index - 1) * FValueSize, Value);
				break;
				default:
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5118);
				break;
			}

			SetItemNull(Index, false);
		}

		public void SetItemAsCurrency(System.Int32 Index, Borland.Delphi.Currency Value)
		{
			CheckRange(Index);
			FDataType = 27;
			AllocBuffer();
			OraSharedObject ON;
			// Array parameters take the item's own shared object, and a single item uses FData.
			// Unlike the raw setters, no SetItemNull call follows here.
			if (GetLength() > 1)
			{
				ON = GetItemAsObject(Index) as OraSharedObject;
			}
			else
			{
				ON = GetAsNumber();
			}

			if (ON == null)
			{
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5149);
			}

			// The currency value is handed to the number object as text produced by CurrToStr.
			ON.AsString = Borland.Vcl.Units.SysUtils.CurrToStr(Value);
		}

		public void SetItemAsLargeInt(System.Int32 Index, System.Int64 Value)
		{
			CheckRange(Index);
			// Same object path as SetItemAsCurrency, but the value is assigned as a 64-bit integer
			// through AsLargeInt.
			FDataType = 11;
			AllocBuffer();
			OraSharedObject ON;
			if (GetLength() > 1)
			{
				ON = GetItemAsObject(Index) as OraSharedObject;
			}
			else
			{
				ON = GetAsNumber();
			}

			if (ON == null)
			{
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5179);
			}

			ON.AsLargeInt = Value;
		}

		public void SetItemAsBcd(System.Int32 Index, [System.Runtime.InteropServices.In] Borland.Vcl.TBcd Value)
		{
			CheckRange(Index);
			// Same object path again, with the BCD value assigned through AsBCD.
			FDataType = 28;
			AllocBuffer();
			OraSharedObject ON;
			if (GetLength() > 1)
			{
				ON = GetItemAsObject(Index) as OraSharedObject;
			}
			else
			{
				ON = GetAsNumber();
			}

			if (ON == null)
			{
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5209);
			}

			ON.AsBCD = Value;
		}

		public void GetItemAsSQLTimeStamp(System.Int32 Index, ref Borland.Vcl.TSQLTimeStamp Value)
		{
			// A null item or any code other than 31 yields NullSQLTimeStamp instead of reading the
			// timestamp object.
			if (!GetItemNull(Index) && FDataType == 31)
			{
				OraDateTime OT;
				if (GetLength() > 1)
				{
					OT = GetItemAsObject(Index) as OraDateTime;
				}
				else
				{
					OT = GetAsTimeStamp();
				}

				OraClasses.OraTimeStampToSQLTimeStamp(OT, ref Value);
			}
			else
			{
				Value = Borland.Vcl.Units.SqlTimSt.NullSQLTimeStamp();
			}

		}

		public void SetItemAsSQLTimeStamp(System.Int32 Index, [System.Runtime.InteropServices.In] Borland.Vcl.TSQLTimeStamp Value)
		{
			CheckRange(Index);
			// The timestamp object for the item is found the same way as numbers: an array item
			// for multi-item parameters, otherwise FData.
			FDataType = 31;
			AllocBuffer();
			OraDateTime OT;
			if (GetLength() > 1)
			{
				OT = GetItemAsObject(Index) as OraDateTime;
			}
			else
			{
				OT = GetAsTimeStamp();
			}

			if (OT == null)
			{
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5241);
			}

			OraClasses.SQLTimeStampToOraTimeStamp(OT, Value);
		}
		// End of method SetItemAsSQLTimeStamp

		public Borland.Delphi.AnsiString GetItemAsAnsiString(System.Int32 Index)
		{
			Borland.Delphi.AnsiString Result = default(Borland.Delphi.AnsiString);
			System.Int32 Len = 0;
			System.IntPtr P;
			System.IntPtr PTmp;
			// A null item returns AnsiString data set to null rather than an empty string.
			if (GetItemNull(Index))
			{
				Result.Data = null;
			}
			else
			{
				System.UInt16 _S1 = FDataType;
				switch (_S1)
				{
					case 1:
					
					case 107:
					P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
					// The temporary buffer is twice the source length, so text may grow up to
					// double during conversion; AddCRString's returned length limits the copy.
					if (FConvertEOL)
					{
						Len = MemUtils.StrLen(P);
						PTmp = Marshal.AllocHGlobal(Len << 1);
						try
						{
							Len = MemData.AddCRString(P, PTmp, Len);
							Result.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(PTmp, Len));
						}
						finally
						{
							Marshal.FreeHGlobal(PTmp);
						}

					}
					else
					{
						Result.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(P));
					}

					break;
					case 25:
					
					case 117:
					// Wide-string items are read through GetItemAsWideString and narrowed; any
					// other code yields null data.
					Result.Data = Borland.Delphi.Units.System.ToAnsiText(GetItemAsWideString(Index));
					break;
					default:
					Result.Data = null;
					break;
				}

			}

			return Result;
		}

		public void SetItemAsAnsiString(System.Int32 Index, [System.Runtime.InteropServices.In] Borland.Delphi.AnsiString Value)
		{
			CheckRange(Index);
			// Code 107 is kept, and anything else becomes 1.
			if (FDataType != 107)
			{
				FDataType = 1;
			}

			System.Int32 Len;
			Len = Value.Data != null ? Value.Data.Length : 0;
			// Without truncation, Size grows to the text length; SetSize frees the buffer for
			// string codes, so AllocBuffer below allocates again at the new size.
			if (!FNeedTruncateString && Len > FSize)
			{
				SetSize(Len);
			}

			AllocBuffer();
			System.IntPtr P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
			// An empty string is not copied; the item is marked null instead.
			if (Borland.Delphi.Units.System.CompareStrings(Borland.Delphi.Units.System.FromAnsiText(Value.Data), "") != 0)
			{
				// One byte is kept for the terminator. With FValueSize 11, a 15-character value is
				// cut to 10.
				if (FNeedTruncateString && Len > FValueSize - 1)
				{
					Len = FValueSize - 1;
				}

				System.IntPtr PTmp = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Value.Data));
				try
				{
					if (FConvertEOL)
					{
						System.IntPtr j = PTmp;
						System.IntPtr l = P;
						int m = Len;
						{
							// RemoveCRString returns the converted length, which replaces Len for
							// the FLen update and the terminator position.
							Len = MemData.RemoveCRString(j, l, m, Value.Data != null ? Value.Data.Length : 0);
						}
					}
					else
					{
						MemUtils.CopyBuffer(PTmp, P, Len);
					}

				}
				finally
				{
					MemUtils.FreeString(PTmp);
				}

				// A single item always records its own length, while array items keep the longest
				// length seen.
				if (FLength == 1 || Len > FLen)
				{
					FLen = Len;
				}

				// Writes the zero terminator right after the stored characters.
				Marshal.WriteByte(P, Len, unchecked((System.Byte)0));
				SetItemNull(Index, false);
			}
			else
			{
				SetItemNull(Index, true);
			}

		}
		// End of method SetItemAsAnsiString

		public System.String GetItemAsWideString(System.Int32 Index)
		{
			System.String Result = default(System.String);
			System.Int32 Len = 0;
			System.UInt16 _S1 = FDataType;
			switch (_S1)
			{
				case 1:
				
				case 107:
				Result = Borland.Delphi.Units.System.FromAnsiText(GetItemAsAnsiString(Index).Data);
				break;
				case 25:
				
				case 117:
				// The text is read as zero-terminated UTF-16 at the item address.
				System.IntPtr P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
				System.IntPtr PTmp;
				if (FConvertEOL)
				{
					Len = MemUtils.StrLenW(P);
					// Len<<2 bytes gives room for twice as many 2-byte characters, so the text may
					// double during conversion.
					PTmp = Marshal.AllocHGlobal(Len << 2);
					try
					{
						Len = MemData.AddCRUnicode(P, PTmp, Len);
						Result = Marshal.PtrToStringUni(PTmp, Len);
					}
					finally
					{
						Marshal.FreeHGlobal(PTmp);
					}

				}
				else
				{
					Result = Marshal.PtrToStringUni(P);
				}

				break;
				default:
				// Non-string codes return an empty string, not null.
				Result = "";
				break;
			}

			return Result;
		}

		public void SetItemAsWideString(System.Int32 Index, [System.Runtime.InteropServices.In] System.String Value)
		{
			CheckRange(Index);
			if (FDataType != 117)
			{
				FDataType = 25;
			}

			System.Int32 Len = Value != null ? Value.Length : 0;
			if (!FNeedTruncateString && Len > FSize)
			{
				SetSize(Len);
			}

			AllocBuffer();
			System.IntPtr P = CRFunctions.PtrOffset(FValue, (Index - 1) * FValueSize);
			if (Borland.Delphi.Units.System.CompareStrings(Value, "") != 0)
			{
				// Each character takes 2 bytes plus a 2-byte terminator. With FValueSize 22, a
				// 15-character value (30 bytes > 20) is cut to 10 characters.
				if (FNeedTruncateString && Len << 1 > FValueSize - 2)
				{
					Len = (FValueSize - 2) / 2;
				}

				System.IntPtr PTmp = Marshal.StringToHGlobalUni(Value);
				try
				{
					if (FConvertEOL)
					{
						{
							Len = MemData.RemoveCRUnicode(PTmp, P, Len, Value != null ? Value.Length : 0);
						}
					}
					else
					{
						MemUtils.CopyBuffer(PTmp, P, Len << 1);
					}

				}
				finally
				{
					MemUtils.FreeString(PTmp);
				}

				if (FLength == 1 || Len > FLen)
				{
					FLen = Len;
				}

				// A 16-bit zero terminator is written after Len characters.
				Marshal.WriteInt16(P, Len << 1, unchecked((System.Int16)0));
				SetItemNull(Index, false);
			}
			else
			{
				SetItemNull(Index, true);
			}

		}
		// End of method SetItemAsWideString

		public System.Boolean GetItemAsBoolean(System.Int32 Index)
		{
			System.Boolean Result = default(System.Boolean);
			if (!GetItemNull(Index) && FDataType == 10)
			{
				// Stored as a 32-bit 0 or 1, and any nonzero value reads as true.
				Result = Marshal.ReadInt32(FValue, (Index - 1) * FValueSize) != 0;
			}
			else
			{
				Result = false;
			}

			return Result;
		}

		public void SetItemAsBoolean(System.Int32 Index, System.Boolean Value)
		{
			CheckRange(Index);
			FDataType = 10;
			AllocBuffer();
			Marshal.WriteInt32(FValue, (Index - 1) * FValueSize, Value ? 1 : 0);
			SetItemNull(Index, false);
		}

		public void SetItemAsObject(System.Int32 Index, Devart.Dac.TSharedObject Value)
		{
			// No CheckRange here. For a non-array FData the index must be 1, which the assertion
			// enforces.
			AllocBuffer();
			object V = Value;
			if (Borland.Vcl.Units.Variants.VarIsArray(FData))
			{
				object _with1 = FData;
				int[] _S1 = new int[1];
				_S1[0] = Index;
				VariantHelper.set_Items(_with1, _S1, V);
			}
			else
			{
				if (Index != 1)
				{
					Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5441);
				}

				object _with2 = FData;
				int[] _S2 = new int[1];
				_S2[0] = Index;
				VariantHelper.set_Items(_with2, _S2, V);
			}

		}

		public Devart.Dac.TSharedObject GetItemAsObject(System.Int32 Index)
		{
			Devart.Dac.TSharedObject Result = default(Devart.Dac.TSharedObject);
			object V;
			if (Borland.Vcl.Units.Variants.VarIsArray(FData))
			{
				object _with3 = FData;
				int[] _S1 = new int[1];
				_S1[0] = Index;
				V = VariantHelper.get_Items(_with3, _S1);
			}
			else
			{
				if (Index != 1)
				{
					Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5453);
				}

				V = FData;
			}

			// A non-null value that is not a shared object fails the assertion; null is returned
			// as null.
			if (V != null && !(V is Devart.Dac.TSharedObject))
			{
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 5458);
			}

			Result = V as Devart.Dac.TSharedObject;
			return Result;
		}

		[return: Borland.Vcl.Variant]
		public override System.Object GetValue()
		{
			System.Object Result = default(System.Object);
			// Multi-item parameters return a variant array with bounds 1..FLength. With FLength 3,
			// it holds GetItemAsVariant(1) to (3).
			if (FLength > 1)
			{
				int[] _S3 = new int[2];
				_S3[0] = 1;
				_S3[1] = FLength;
				Result = Borland.Vcl.Units.Variants.VarArrayCreate(_S3, 12);
				for (int I = 1; I <= FLength; I++)
				{
					int[] _S5 = new int[1];
					_S5[0] = I;
					VariantHelper.set_Items(Result, _S5, GetItemAsVariant(I));
				}

			}
			else
			{
				Result = GetItemAsVariant(1);
			}

			return Result;
		}

		public override void SetValue([System.Runtime.InteropServices.In] [Borland.Vcl.Variant] System.Object Value)
		{
			System.UInt16 _S1 = FDataType;
			// For codes 21 and 22, a byte array or a string is stored whole as item 1 instead of
			// being split into items.
			if (_S1 >= 21 && _S1 < 23 && (Borland.Vcl.Units.Variants.VarType(Value) == 8209 || Borland.Vcl.Units.Variants.VarIsStr(Value)))
			{
				StoreValue(this, 1, Value);
			}
			else if (Borland.Vcl.Units.Variants.VarIsArray(Value))
			{
				FLen = 0;
				// Length comes from the high bound, so the array is expected to start at 1: bounds
				// 1..3 give FLength 3 and store items 1, 2 and 3.
				SetLength(Borland.Vcl.Units.Variants.VarArrayHighBound(Value, 1));
				int _S2 = Borland.Vcl.Units.Variants.VarArrayLowBound(Value, 1);
				int _E4 = Borland.Vcl.Units.Variants.VarArrayHighBound(Value, 1);
				for (int I = _S2; I <= _E4; I++)
				{
					int[] _S5 = new int[1];
					_S5[0] = I;
					StoreValue(this, I, VariantHelper.get_Items(Value, _S5));
				}

			}
			else
			{
				StoreValue(this, 1, Value);
			}

		}

		public Devart.Dac.TBlob GetAsBlobRef()
		{
			Devart.Dac.TBlob Result = default(Devart.Dac.TBlob);
			// Each GetAs accessor casts FData and returns null when it holds a different type or a
			// variant array.
			Result = FData as Devart.Dac.TBlob;
			return Result;
		}

		public OraCursor GetAsCursor()
		{
			OraCursor Result = default(OraCursor);
			Result = FData as OraCursor;
			return Result;
		}

		public OraCompressedBlob GetAsOraBlob()
		{
			OraCompressedBlob Result = default(OraCompressedBlob);
			Result = FData as OraCompressedBlob;
			return Result;
		}

		public OraStreamBlob GetAsBFile()
		{
			OraStreamBlob Result = default(OraStreamBlob);
			Result = FData as OraStreamBlob;
			return Result;
		}

		public OraDateTime GetAsTimeStamp()
		{
			OraDateTime Result = default(OraDateTime);
			Result = FData as OraDateTime;
			return Result;
		}

		public OraTypedSharedObject GetAsInterval()
		{
			OraTypedSharedObject Result = default(OraTypedSharedObject);
			Result = FData as OraTypedSharedObject;
			return Result;
		}

		public OraSharedObject GetAsNumber()
		{
			OraSharedObject Result = default(OraSharedObject);
			Result = FData as OraSharedObject;
			return Result;
		}

		public override Devart.Dac.TSharedObject GetObject()
		{
			Devart.Dac.TSharedObject Result = default(Devart.Dac.TSharedObject);
			if (FData is Devart.Dac.TSharedObject)
			{
				Result = FData as Devart.Dac.TSharedObject;
			}
			else
			{
				Result = null;
			}

			return Result;
		}

		public override void SetObject(Devart.Dac.TSharedObject Value)
		{
			// Setting the same object again is a no-op. Otherwise FreeBuffer releases the previous
			// object and buffers first.
			if (!object.Equals(Value, GetObject()))
			{
				FreeBuffer();
				// With an encryptor, LOB codes 102, 103 and 123 are passed as 13, 14 and 30, and
				// other codes are passed unchanged.
				if (FEncryptor != null)
				{
					System.UInt16 T;
					System.UInt16 _S1 = FDataType;
					switch (_S1)
					{
						case 102:
						T = 13;
						break;
						case 103:
						T = 14;
						break;
						case 123:
						T = 30;
						break;
						default:
						T = FDataType;
						break;
					}

					Value = EncryptObject(T, Value);
				}

				FData = Value;
				if (Value != null)
				{
					// The parameter takes a reference to the object. For the listed codes,
					// FIndicator is redirected to the object's indicator, so null state is read
					// through the object.
					Value.AddRef();
					System.UInt16 _S2 = FDataType;
					switch (_S2)
					{
						case 11:
						case 27:
						case 28:
						case 115:
						FIndicator = (Value as OraSharedObject).FIndicator;
						break;
						case 31:
						case 109:
						case 110:
						case 111:
						FIndicator = (Value as OraDateTime).FIndicator;
						break;
						case 112:
						case 113:
						FIndicator = (Value as OraTypedSharedObject).FIndicator;
						break;
						default:
						break;
					}

				}

				// Marked allocated even when Value is null.
				FBufferAllocated = true;
			}

		}

		public override System.Boolean GetNull()
		{
			System.Boolean Result = default(System.Boolean);
			Result = GetItemNull(1);
			return Result;
		}

		public override void SetNull([System.Runtime.InteropServices.In] System.Boolean Value)
		{
			SetItemNull(1, Value);
		}

		public System.Boolean GetItemNull(System.Int32 Index)
		{
			System.Boolean Result = default(System.Boolean);
			// Null means a negative indicator; the -1 written in the constructor counts as null.
			Result = GetIndicator(Index) < 0;
			return Result;
		}

		private static OraCompressedBlob CreateLob(System.Int32 LobDataType)
		{
			OraCompressedBlob Result = default(OraCompressedBlob);
			// Creates a LOB with a zero handle. Its kind follows the code: 13 or 102 give ltBlob,
			// 103 gives ltClob, 122 or 123 give ltNClob, and other codes keep the default.
			Result = new OraCompressedBlob(IntPtr.Zero);
			if (LobDataType == 13 || LobDataType == 102)
			{
				Result.LobType = LobKind.ltBlob;
			}
			else
			{
				if (LobDataType == 103)
				{
					Result.LobType = LobKind.ltClob;
				}
				else
				{
					if (LobDataType >= 122 && LobDataType < 124)
					{
						Result.LobType = LobKind.ltNClob;
					}

				}

			}

			return Result;
		}

		private static void FreeObjectItems([System.Runtime.InteropServices.In] OraParamDesc Self)
		{
			Devart.Dac.TSharedObject Obj;
			// FData must be a variant array here; entries 1 to the high bound are freed when they
			// are shared objects, non-object entries are skipped, and FData is emptied.
			int _E4 = Borland.Vcl.Units.Variants.VarArrayHighBound(Self.FData, 1);
			for (int I = 1; I <= _E4; I++)
			{
				object _with5 = Self.FData;
				int[] _S4 = new int[1];
				_S4[0] = I;
				Obj = VariantHelper.get_Items(_with5, _S4) as Devart.Dac.TSharedObject;
				if (Obj != null)
				{
					Obj.Free();
				}

			}

			Self.FData = Borland.Vcl.Units.Variants.Unassigned();
		}

		private static void StoreValue([System.Runtime.InteropServices.In] OraParamDesc Self, System.Int32 Index, [System.Runtime.InteropServices.In] [Borland.Vcl.Variant] System.Object Value)
		{
			// Before encryption, codes 107, 124 and 120 are passed as 1, and 117, 125 and 121 as
			// 25; the encrypted result is stored through SetItemAsVariant.
			if (Self.FEncryptor != null)
			{
				System.UInt16 T;
				System.UInt16 _S1 = Self.FDataType;
				switch (_S1)
				{
					case 107:
					T = 1;
					break;
					case 117:
					T = 25;
					break;
					case 124:
					T = 1;
					break;
					case 125:
					T = 25;
					break;
					case 120:
					T = 1;
					break;
					case 121:
					T = 25;
					break;
					default:
					T = Self.FDataType;
					break;
				}

				Self.SetItemAsVariant(Index, Self.EncryptValue(T, Value));
			}
			else
			Self.SetItemAsVariant(Index, Value);

		}
	}
}
