/*
 * Holds one Oracle bind parameter whose value sits in unmanaged memory: a value buffer of FLength
 * items, each FValueSize bytes wide, plus an array of 2-byte indicators where a negative entry
 * marks an item as null. The typed setters assign FDataType, call AllocBuffer, and write at offset
 * (Index-1)*FValueSize before clearing that item's indicator. The getters read a value back only
 * when the item is not null and the type matches, and return a default otherwise. Number,
 * timestamp, interval and LOB values live as objects in FData, which is a single object or a
 * 1-based variant array. SyncIndicator copies their handles into the buffer and refreshes the
 * indicators. Changing the type, size or length frees the buffer through FreeBuffer, so items must
 * be written after those settings.
 */
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraParamDesc: TParamDesc
	{
		#region Private fields

		/// <summary>
		/// Unmanaged value buffer for all items, released by FreeBuffer with FreeHGlobal when
		/// FValueSize is positive.
		/// </summary>
		internal IntPtr FValue;
		/// <summary>
		/// Byte stride of one item, so with FValueSize 8 item 3 starts at offset 16.
		/// </summary>
		internal int FValueSize;
		/// <summary>
		/// When true, the string setters cut values to fit the buffer instead of enlarging Size.
		/// </summary>
		internal bool FNeedTruncateString;
		/// <summary>
		/// 4-byte unmanaged cell, allocated in the constructor and freed in Dispose, read and
		/// written through ActualLength.
		/// </summary>
		internal IntPtr FActualLengthPtr;
		/// <summary>
		/// 2-byte cell set to -1 (null) by the constructor; FreeBuffer points FIndicator back here.
		/// </summary>
		internal IntPtr FDefIndicator;
		/// <summary>
		/// Indicator array with 2 bytes per item; it may be FDefIndicator, a separate table flagged
		/// by FTableIndicator, or the indicator owned by an object passed to SetObject.
		/// </summary>
		internal IntPtr FIndicator;
		internal bool FTable;
		/// <summary>
		/// Item count: 1 for a scalar, more than 1 for an array parameter whose objects sit in a
		/// variant array in FData.
		/// </summary>
		internal int FLength;
		internal IntPtr FHandle;
		internal int FBindBufferSize;
		internal int FBlobPiece;
		/// <summary>
		/// Length of the last string written for a scalar, or the longest written so far for an
		/// array.
		/// </summary>
		internal int FLen;
		/// <summary>
		/// True when FIndicator was allocated on its own and FreeBuffer must release it.
		/// </summary>
		internal bool FTableIndicator;
		internal bool FHasDefault;
		internal bool FBufferAllocated;
		internal bool FIsResult;

		/// <summary>
		/// Owning command, read by SetDataType to find the connection's FUnicodeEnv flag.
		/// </summary>
		internal OraCommand FOwner;

		#endregion

		#region Internal methods

		/// <summary>
		/// Reads the Int32 at FActualLengthPtr; valid only until Dispose frees that cell.
		/// </summary>
		internal int GetActualLength()
		{
		  int Result;
		  Result = Marshal.ReadInt32(this.FActualLengthPtr);
		  return Result;
		}

		internal void SetActualLength(int Value)
		{
		  Marshal.WriteInt32(this.FActualLengthPtr, Value);
		}

		internal int ActualLength
		{
		  get
		  {
			int Result;
			Result = GetActualLength();
			return Result;
		  }
		  set
		  {
			SetActualLength(value);
		  }
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Releases everything built for the current type and length, and returns the parameter to
		/// the default indicator cell. Per-item objects of array parameters go first, then the
		/// value buffer, any separate indicator table, a scalar object in FData, and the bind
		/// handle.
		/// </summary>
		protected internal void FreeBuffer()
		{
		  ushort a;
		  a = this.DataType;
		  // Codes 11, 27, 28 and 31 pass this test; for an array parameter their objects are freed
		  // one by one and FData becomes Unassigned.
		  if ((int) a == 11 || (int) a >= 27 && ((int) a < 29 || (int) a == 31))
		  {
			if (this.FLength > 1)
			  FreeObjectItems(this);
		  }
		  // The FValueSize guard leaves an unsized buffer alone; FValue is zeroed so a later free
		  // cannot repeat.
		  if (this.FValueSize > 0 && this.FValue != (IntPtr) IntPtr.Zero)
		  {
			Marshal.FreeHGlobal(this.FValue);
			this.FValue = IntPtr.Zero;
		  }
		  if (this.FLength > 1)
		  {
			ushort b;
			b = this.FDataType;
			// Whether or not a value buffer was allocated, the per-item LOB, timestamp, interval
			// and number objects of an array parameter need freeing here.
			if ((int) b == 13 || (int) b >= 102 && ((int) b < 104 || (int) b >= 109 && ((int) b < 114 || (int) b == 115 || (int) b >= 122 && (int) b < 124)))
			  FreeObjectItems(this);
		  }
		  if (this.FTableIndicator)
		  {
			Marshal.FreeHGlobal(this.FIndicator);
			this.FTableIndicator = false;
		  }
		  // Objects from SetObject may have replaced FIndicator with their own cell, so it is
		  // reset before the object is freed below.
		  this.FIndicator = this.FDefIndicator;
		  // Reached for a scalar object; after FreeObjectItems, FData is Unassigned and GetObject
		  // returns null.
		  if (GetObject() != null)
		  {
			GetObject().Free();
			this.FData = Variants.Unassigned();
		  }
		  ClearBindData();
		  this.FBufferAllocated = false;
		}

		/// <summary>
		/// Valid indexes run from 1 to FLength; a scalar accepts only 1, and anything else raises
		/// ERangeError.
		/// </summary>
		protected internal void CheckRange(int Index)
		{
		  if (1 > Index || Index > this.FLength)
			throw new ERangeError(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidIndex"));
		}

		/// <summary>
		/// When OraCall.OCIVersion is at most 8170, a value of type 25 or 117 is read as a wide
		/// string and converted to ANSI. The conversion must come before FreeBuffer, which releases
		/// FValue. The value is then stored again through SetItemAsAnsiString, which turns both
		/// codes into 1 because neither equals 107.
		/// </summary>
		protected internal void ValidateParamValue()
		{
		  AnsiString a;
		  if ((int) OraCall.OCIVersion <= 8170)
		  {
			ushort b;
			b = this.FDataType;
			if ((int) b == 25 || (int) b == 117)
			{
			  a = new AnsiString();
			  a.Data = Borland.Delphi.Units.System.ToAnsiText(GetItemAsWideString(1));
			  FreeBuffer();
			  SetItemAsAnsiString(1, a);
			}
		  }
		}

		/// <summary>
		/// Name, DataType, SubDataType, ParamType and Size only forward to the base class.
		/// </summary>
		protected internal string Name
		{
		  get
		  {
			string Result;
			Result = base.Name;
			return Result;
		  }
		  set
		  {
			base.Name = value;
		  }
		}

		protected internal ushort DataType
		{
		  get
		  {
			ushort Result;
			Result = base.DataType;
			return Result;
		  }
		  set
		  {
			base.DataType = value;
		  }
		}

		protected internal ushort SubDataType
		{
		  get
		  {
			ushort Result;
			Result = base.SubDataType;
			return Result;
		  }
		  set
		  {
			base.SubDataType = value;
		  }
		}

		protected internal TParamDirection ParamType
		{
		  get
		  {
			TParamDirection Result;
			Result = base.ParamType;
			return Result;
		  }
		  set
		  {
			base.ParamType = value;
		  }
		}

		protected internal int Size
		{
		  get
		  {
			int Result;
			Result = base.Size;
			return Result;
		  }
		  set
		  {
			base.Size = value;
		  }
		}

		/// <summary>
		/// Drops the bind handle and its size; FreeBuffer calls this so the next bind starts fresh.
		/// </summary>
		protected internal void ClearBindData()
		{
		  this.FHandle = IntPtr.Zero;
		  this.FBindBufferSize = 0;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// A new parameter is a null scalar: actual length 0, indicator -1, FLength 1.
		/// </summary>
		public TOraParamDesc()
		{
		  this.FActualLengthPtr = Marshal.AllocHGlobal(4);
		  Marshal.WriteInt32(this.FActualLengthPtr, 0);
		  this.FDefIndicator = Marshal.AllocHGlobal(2);
		  Marshal.WriteInt16(this.FDefIndicator, (short)(-1));
		  this.FIndicator = this.FDefIndicator;
		  this.FLength = 1;
		}

		/// <summary>
		/// Disposed_ makes repeated calls no-ops. FreeBuffer runs first because it resets
		/// FIndicator to FDefIndicator, and that cell is freed only afterwards.
		/// </summary>
		public override void Dispose()
		{
		  if (!this.Disposed_)
		  {
			FreeBuffer();
			Marshal.FreeHGlobal(this.FDefIndicator);
			Marshal.FreeHGlobal(this.FActualLengthPtr);
			base.Dispose();
			this.Disposed_ = true;
		  }
		}

		/// <summary>
		/// The same code is a no-op; any other code frees the buffer before it is stored.
		/// </summary>
		public override void SetDataType(ushort Value)
		{
		  if ((int) Value != (int) this.FDataType)
		  {
			FreeBuffer();
			switch (Value)
			{
			  case 1:
			  case 14:
			  case 107:
				// In a Unicode environment codes 1, 107 and 14 are stored as 25, 117 and 30, so
				// SetDataType(1) leaves FDataType at 25.
				if (this.FOwner != null && this.FOwner.FConnection != null && this.FOwner.FConnection.FUnicodeEnv)
				{
				  switch (Value)
				  {
					case 1:
					  this.FDataType = 25;
					  return;
					case 107:
					  this.FDataType = 117;
					  return;
					case 14:
					  this.FDataType = 30;
					  return;
				  }
				}
				// Without an owner, a connection or a Unicode environment, the code is stored as
				// given.
				break;
			}
			this.FDataType = Value;
		  }
		}

		/// <summary>
		/// Only codes 1, 21, 22, 25, 107 and 117 free the buffer on a size change; for other types
		/// only FSize changes.
		/// </summary>
		public override void SetSize(int Value)
		{
		  if (Value != this.FSize)
		  {
			ushort a;
			a = this.FDataType;
			if ((int) a == 1 || (int) a == 21 || (int) a == 22 || (int) a == 25 || (int) a == 107 || (int) a == 117)
			  FreeBuffer();
			this.FSize = Value;
		  }
		}

		public void SetNeedTruncateString(bool Value)
		{
		  this.FNeedTruncateString = Value;
		}

		public void SetTable(bool Value)
		{
		  this.FTable = Value;
		}

		/// <summary>
		/// A new item count discards every item, so the length must be set before items are
		/// written.
		/// </summary>
		public void SetLength(int Value)
		{
		  if (Value != this.FLength)
		  {
			FreeBuffer();
			this.FLength = Value;
		  }
		}

		public void SetHasDefault(bool Value)
		{
		  this.FHasDefault = Value;
		}

		public void SetIsResult(bool Value)
		{
		  this.FIsResult = Value;
		}

		public bool GetTable()
		{
		  bool Result;
		  Result = this.FTable;
		  return Result;
		}

		public int GetLength()
		{
		  int Result;
		  Result = this.FLength;
		  return Result;
		}

		public bool GetHasDefault()
		{
		  bool Result;
		  Result = this.FHasDefault;
		  return Result;
		}

		public bool GetIsResult()
		{
		  bool Result;
		  Result = this.FIsResult;
		  return Result;
		}

		/// <summary>
		/// Type 32 always reports 0 (not null) and skips the range check. Otherwise the Int16 at
		/// (Index-1)*2 is read, so index 3 reads bytes 4 and 5.
		/// </summary>
		public short GetIndicator(int Index)
		{
		  short Result;
		  if (this.FDataType == 32)
		  {
			Result = (short) 0;
		  }
		  else
		  {
			CheckRange(Index);
			Result = Marshal.ReadInt16(this.FIndicator, Index - 1 << 1);
		  }
		  return Result;
		}

		/// <summary>
		/// Range is checked for every type, including 32.
		/// </summary>
		public void SetIndicator(int Index, short Value)
		{
		  CheckRange(Index);
		  Marshal.WriteInt16(this.FIndicator, Index - 1 << 1, Value);
		}

		public IntPtr ValuePtr()
		{
		  IntPtr Result;
		  Result = this.FValue;
		  return Result;
		}

		public int GetValueSize()
		{
		  int Result;
		  Result = this.FValueSize;
		  return Result;
		}

		public IntPtr IndicatorPtr()
		{
		  IntPtr Result;
		  Result = this.FIndicator;
		  return Result;
		}

		/// <summary>
		/// Brings indicators, and for arrays the value buffer, in line with the objects held in
		/// FData before a bind. Array items copy their locator, timestamp or interval handle, or
		/// number bytes into their slot and take their indicator from the object. A missing object
		/// marks its item null.
		/// </summary>
		public void SyncIndicator(TOCIConnection Connection)
		{
		  int a;
		  int b;
		  short c;
		  TOraLob g;
		  TOraTimeStamp h;
		  TOraInterval i;
		  TOraNumber j;
		  if (this.FLength > 1)
		  {
			ushort d;
			d = this.FDataType;
			if ((int) d == 11 || (int) d == 13 || (int) d == 27 || (int) d == 28 || (int) d == 31 || (int) d == 102 || (int) d == 103 || (int) d >= 109 && (int) d <= 113 || (int) d == 115 || (int) d == 122 || (int) d == 123)
			{
			  b = this.FLength;
			  for (a = 1; a <= b; a++)
			  {
				switch (this.FDataType)
				{
				  case 13:
				  case 102:
				  case 103:
				  case 122:
				  case 123:
					// LOB items: FValueSize bytes of the locator go into the slot, and an empty
					// LOB (Size 0) is marked null.
					g = GetItemAsObject(a) as TOraLob;
					if (g != null)
					{
					  g.SetConnection(Connection);
					  MemUtils.CopyBuffer(g.OCILobLocatorPtr, CRFunctions.PtrOffset(this.FValue, (a - 1) * this.FValueSize), this.FValueSize);
					  if (g.Size != 0U)
						SetIndicator(a, (short) 0);
					  else
						SetIndicator(a, (short) (-1));
					}
					else
					  SetIndicator(a, (short) (-1));
					break;
				  case 31:
				  case 109:
				  case 110:
				  case 111:
					// The handle is written as an Int32 into the slot. Only for code 31 is the
					// object's OCIDateTime then repointed at that slot.
					h = GetItemAsObject(a) as TOraTimeStamp;
					if (h != null)
					{
					  Marshal.WriteInt32(this.FValue, (a - 1) * this.FValueSize, (int) h.OCIDateTime);
					  if ((int) this.FDataType == 31)
						h.OCIDateTime = CRFunctions.PtrOffset(this.FValue, (a - 1) * this.FValueSize);
					  SetIndicator(a, Marshal.ReadInt16(h.FIndicator));
					}
					else
					  SetIndicator(a, (short) (-1));
					break;
				  case 112:
				  case 113:
					i = GetItemAsObject(a) as TOraInterval;
					if (i != null)
					{
					  Marshal.WriteInt32(this.FValue, (a - 1) * this.FValueSize, (int) i.OCIInterval);
					  SetIndicator(a, Marshal.ReadInt16(i.FIndicator));
					}
					else
					  SetIndicator(a, (short) (-1));
					break;
				  case 11:
				  case 27:
				  case 28:
				  case 115:
					// Number bytes are copied into the slot, and except for code 115 the object's
					// OCINumberPtr then points at the slot instead of its own storage.
					j = GetItemAsObject(a) as TOraNumber;
					if (j != null)
					{
					  MemUtils.CopyBuffer(j.OCINumberPtr, CRFunctions.PtrOffset(this.FValue, (a - 1) * this.FValueSize), this.FValueSize);
					  if ((int) this.FDataType != 115)
						j.OCINumberPtr = CRFunctions.PtrOffset(this.FValue, (a - 1) * this.FValueSize);
					  SetIndicator(a, Marshal.ReadInt16(j.FIndicator));
					}
					else
					  SetIndicator(a, (short) (-1));
					break;
				}
			  }
			}
		  }
		  else
		  {
			// Scalar branch: for object-backed codes the indicator follows FData, and a variant
			// array in FData leaves it untouched.
			ushort k;
			k = this.FDataType;
			if ((int) k == 11 || (int) k >= 13 && (int) k <= 18 || (int) k == 27 || (int) k == 28 || (int) k >= 30 && (int) k <= 32 || (int) k >= 102 && (int) k <= 105 || (int) k >= 109 && (int) k <= 113 || (int) k == 115 || (int) k == 116)
			{
			  if (Variants.VarIsArray(this.FData))
				return;
			  if (this.FData == null)
			  {
				c = (short) (-1);
			  }
			  else
			  {
				// Blobs count as null when empty, objects when Instance is zero, and files when
				// both FileDir and FileName are empty. Code 32 is never null.
				switch (this.FDataType)
				{
				  case 13:
				  case 14:
				  case 30:
				  case 102:
				  case 103:
					if (((TBlob) this.FData).Size == 0U)
					  c = (short) (-1);
					else
					  c = (short) 0;
					break;
				  case 15:
				  case 16:
				  case 17:
				  case 18:
				  case 116:
					if (((TOraObject) this.FData).Instance == IntPtr.Zero)
					  c = (short) (-1);
					else
					  c = (short) 0;
					break;
				  case 32:
					c = (short) 0;
					break;
				  case 104:
				  case 105:
					if (Borland.Delphi.Units.System.CompareStrings(((TOraFile) this.FData).FileDir, "") == 0 && Borland.Delphi.Units.System.CompareStrings(((TOraFile) this.FData).FileName, "") == 0)
					  c = (short) (-1);
					else
					  c = (short) 0;
					break;
				  // Codes 11, 27, 28, 31, 109–113 and 115 fall here unchanged, because SetObject
				  // already pointed FIndicator at the object's own indicator.
				  default:
					return;
				}
			  }
			}
			else
			{
			  // Other types keep their indicator once a value buffer exists; without one the item
			  // is marked null.
			  if (this.FValue != IntPtr.Zero)
				return;
			  c = (short) (-1);
			}
			SetIndicator(1, c);
		  }
		}

		/// <summary>
		/// GetItemNull runs CheckRange, so a bad index raises even though the fallback is a default
		/// TDateTime.
		/// </summary>
		public TDateTime GetItemAsDateTime(int Index)
		{
		  TDateTime Result;
		  if (!GetItemNull(Index) && (int) this.FDataType == 8)
		  {
			IntPtr a;
			a = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
			Result = OraClasses.OraDateToDateTime(a);
		  }
		  else
			Result = new TDateTime();
		  return Result;
		}

		/// <summary>
		/// FDataType is assigned directly, bypassing SetDataType's FreeBuffer and Unicode mapping,
		/// and AllocBuffer must run before the slot is written.
		/// </summary>
		public void SetItemAsDateTime(int Index, TDateTime Value)
		{
		  IntPtr a;
		  CheckRange(Index);
		  this.FDataType = (ushort) 8;
		  AllocBuffer();
		  a = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
		  OraClasses.DateTimeToOraDate(Value, a);
		  SetItemNull(Index, false);
		}

		/// <summary>
		/// Type 5 items hold a double as 8 raw bytes, read back through their Int64 bit pattern.
		/// </summary>
		public double GetItemAsFloat(int Index)
		{
		  double Result;
		  if (!GetItemNull(Index) && (int) this.FDataType == 5)
			Result = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(this.FValue, (Index - 1) * this.FValueSize));
		  else
			Result = 0.0;
		  return Result;
		}

		public void SetItemAsFloat(int Index, double Value)
		{
		  CheckRange(Index);
		  this.FDataType = (ushort) 5;
		  AllocBuffer();
		  Marshal.WriteInt64(this.FValue, (Index - 1) * this.FValueSize, BitConverter.DoubleToInt64Bits(Value));
		  SetItemNull(Index, false);
		}

		/// <summary>
		/// No null check here. The read width follows the type: 2 is a signed byte, 34 an unsigned
		/// byte, 3 Int16, 9 UInt16, and 4 and 24 Int32. A byte 0xFF gives -1 for 2 and 255 for 34.
		/// </summary>
		public int GetItemAsInteger(int Index)
		{
		  int Result;
		  switch (this.FDataType)
		  {
			case 2:
			  Result = (int) (sbyte) Marshal.ReadByte(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			case 3:
			  Result = (int) Marshal.ReadInt16(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			case 4:
			  Result = Marshal.ReadInt32(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			case 9:
			  Result = (int) (ushort) Marshal.ReadInt16(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			case 24:
			  Result = Marshal.ReadInt32(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			case 34:
			  Result = (int) Marshal.ReadByte(this.FValue, (Index - 1) * this.FValueSize);
			  break;
			default:
			  Result = 0;
			  break;
		  }
		  return Result;
		}

		/// <summary>
		/// The value is cut to the slot width, so 300 stored as type 2 keeps 44. Types without a
		/// case fail the assertion.
		/// </summary>
		public void SetItemAsInteger(int Index, int Value, [DefaultParameterValue((ushort) 4)]ushort DataType)
		{
		  CheckRange(Index);
		  this.FDataType = DataType;
		  AllocBuffer();
		  switch (this.FDataType)
		  {
			case 2:
			case 34:
			  Marshal.WriteByte(this.FValue, (Index - 1) * this.FValueSize, (byte) Value);
			  break;
			case 3:
			case 9:
			  Marshal.WriteInt16(this.FValue, (Index - 1) * this.FValueSize, (short) Value);
			  break;
			case 4:
			case 24:
			  Marshal.WriteInt32(this.FValue, (Index - 1) * this.FValueSize, Value);
			  break;
			default:
			  Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5118);
			  break;
		  }
		  SetItemNull(Index, false);
		}

		/// <summary>
		/// Type 27 values go through the TOraNumber's text, taken per item for arrays and from
		/// FData for a scalar.
		/// </summary>
		public Currency GetItemAsCurrency(int Index)
		{
		  Currency Result;
		  if (!GetItemNull(Index) && (int) this.FDataType == 27)
		  {
			if (GetLength() > 1)
			  Result = SysUtils.StrToCurr(((TOraNumber) GetItemAsObject(Index)).AsString);
			else
			  Result = SysUtils.StrToCurr(GetAsNumber().AsString);
		  }
		  else
			Result = new Currency();
		  return Result;
		}

		/// <summary>
		/// The value is written into the TOraNumber rather than FValue; for arrays SyncIndicator
		/// later copies it into the item slot.
		/// </summary>
		public void SetItemAsCurrency(int Index, Currency Value)
		{
		  TOraNumber a;
		  CheckRange(Index);
		  this.FDataType = (ushort) 27;
		  AllocBuffer();
		  if (GetLength() > 1)
			a = GetItemAsObject(Index) as TOraNumber;
		  else
			a = GetAsNumber();
		  if (a == null)
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5149);
		  a.AsString = SysUtils.CurrToStr(Value);
		}

		public long GetItemAsLargeInt(int Index)
		{
		  long Result;
		  if (!GetItemNull(Index) && (int) this.FDataType == 11)
		  {
			if (GetLength() > 1)
			  Result = ((TOraNumber) GetItemAsObject(Index)).AsLargeInt;
			else
			  Result = GetAsNumber().AsLargeInt;
		  }
		  else
			Result = 0L;
		  return Result;
		}

		public void SetItemAsLargeInt(int Index, long Value)
		{
		  TOraNumber a;
		  CheckRange(Index);
		  this.FDataType = (ushort) 11;
		  AllocBuffer();
		  if (GetLength() > 1)
			a = GetItemAsObject(Index) as TOraNumber;
		  else
			a = GetAsNumber();
		  if (a == null)
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5179);
		  a.AsLargeInt = Value;
		}

		public void SetItemAsBcd(int Index, [In]TBcd Value)
		{
		  TOraNumber a;
		  CheckRange(Index);
		  this.FDataType = (ushort) 28;
		  AllocBuffer();
		  if (GetLength() > 1)
			a = GetItemAsObject(Index) as TOraNumber;
		  else
			a = GetAsNumber();
		  if (a == null)
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5209);
		  a.AsBCD = Value;
		}

		/// <summary>
		/// A null item or another type yields NullSQLTimeStamp.
		/// </summary>
		public void GetItemAsSQLTimeStamp(int Index, ref TSQLTimeStamp Value)
		{
		  TOraTimeStamp a;
		  if (!GetItemNull(Index) && (int) this.FDataType == 31)
		  {
			if (GetLength() > 1)
			  a = GetItemAsObject(Index) as TOraTimeStamp;
			else
			  a = GetAsTimeStamp();
			OraClasses.OraTimeStampToSQLTimeStamp(a, ref Value);
		  }
		  else
			Value = SqlTimSt.NullSQLTimeStamp();
		}

		public void SetItemAsSQLTimeStamp(int Index, [In]TSQLTimeStamp Value)
		{
		  TOraTimeStamp a;
		  CheckRange(Index);
		  this.FDataType = (ushort) 31;
		  AllocBuffer();
		  if (GetLength() > 1)
			a = GetItemAsObject(Index) as TOraTimeStamp;
		  else
			a = GetAsTimeStamp();
		  if (a == null)
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5241);
		  OraClasses.SQLTimeStampToOraTimeStamp(a, Value);
		}

		/// <summary>
		/// Null items give an AnsiString with null Data. Codes 1 and 107 read a zero-terminated
		/// ANSI string from the slot, and 25 and 117 convert the wide-string reading.
		/// </summary>
		public AnsiString GetItemAsAnsiString(int Index)
		{
		  AnsiString Result;
		  int a;
		  IntPtr b;
		  IntPtr c;
		  if (GetItemNull(Index))
		  {
			Result.Data = null;
		  }
		  else
		  {
			ushort d;
			d = this.FDataType;
			switch (d)
			{
			  case 1:
			  case 107:
				b = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
				if (this.FConvertEOL)
				{
				  // With FConvertEOL the text passes through AddCRString into a temporary buffer
				  // twice the byte length. The returned count bounds the string, and the buffer is
				  // freed in finally.
				  a = MemUtils.StrLen(b);
				  c = Marshal.AllocHGlobal(a << 1);
				  try
				  {
					a = MemData.AddCRString(b, c, a);
					Result.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(c, a));
				  }
				  finally
				  {
					Marshal.FreeHGlobal(c);
				  }
				}
				else
				  Result.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(b));
				break;
			  case 25:
			  case 117:
				Result.Data = Borland.Delphi.Units.System.ToAnsiText(GetItemAsWideString(Index));
				break;
			  default:
				Result.Data = null;
				break;
			}
		  }
		  return Result;
		}

		/// <summary>
		/// The type becomes 1 unless it is 107, and a is the byte count of the value.
		/// </summary>
		public void SetItemAsAnsiString(int Index, [In]AnsiString Value)
		{
		  int a;
		  IntPtr b;
		  IntPtr c;
		  byte[] d;
		  CheckRange(Index);
		  if ((int) this.FDataType != 107)
			this.FDataType = (ushort) 1;
		  d = Value.Data;
		  a = d != null ? d.Length : 0;
		  // Without truncation, a longer value grows Size first; for types 1 and 107 that frees
		  // the buffer, which AllocBuffer then rebuilds at the new size.
		  if (!this.FNeedTruncateString && a > this.FSize)
			SetSize(a);
		  AllocBuffer();
		  b = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
		  // An empty string sets the item null instead of storing text.
		  if (Borland.Delphi.Units.System.CompareStrings(Borland.Delphi.Units.System.FromAnsiText(Value.Data), "") != 0)
		  {
			// One byte is kept for the terminator: with FValueSize 11, a 15-byte value keeps 10.
			if (this.FNeedTruncateString && a > this.FValueSize - 1)
			  a = this.FValueSize - 1;
			c = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Value.Data));
			try
			{
			  if (this.FConvertEOL)
				a = MemData.RemoveCRString(c, b, a, (Value.Data != null ? Value.Data.Length : 0));
			  else
				MemUtils.CopyBuffer(c, b, a);
			}
			finally
			{
			  MemUtils.FreeString(c);
			}
			// A scalar records this length; an array keeps the longest seen.
			if (this.FLength == 1 || a > this.FLen)
			  this.FLen = a;
			Marshal.WriteByte(b, a, (byte) 0);
			SetItemNull(Index, false);
		  }
		  else
			SetItemNull(Index, true);
		}

		/// <summary>
		/// No null check here for codes 25 and 117. Codes 1 and 107 go through GetItemAsAnsiString,
		/// which does check.
		/// </summary>
		public string GetItemAsWideString(int Index)
		{
		  int a;
		  string Result;
		  IntPtr b;
		  IntPtr c;
		  switch (this.FDataType)
		  {
			case 1:
			case 107:
			  Result = Borland.Delphi.Units.System.FromAnsiText(GetItemAsAnsiString(Index).Data);
			  break;
			case 25:
			case 117:
			  b = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
			  if (this.FConvertEOL)
			  {
				// The temporary buffer has a<<2 bytes, twice the character count in UTF-16, and
				// AddCRUnicode returns the character count to read.
				a = MemUtils.StrLenW(b);
				c = Marshal.AllocHGlobal(a << 2);
				try
				{
				  a = MemData.AddCRUnicode(b, c, a);
				  Result = Marshal.PtrToStringUni(c, a);
				}
				finally
				{
				  Marshal.FreeHGlobal(c);
				}
			  }
			  else
				Result = Marshal.PtrToStringUni(b);
			  break;
			default:
			  Result = "";
			  break;
		  }
		  return Result;
		}

		public void SetItemAsWideString(int Index, [In]string Value)
		{
		  int a;
		  IntPtr b;
		  IntPtr c;
		  CheckRange(Index);
		  if ((int) this.FDataType != 117)
			this.FDataType = (ushort) 25;
		  // Here a counts UTF-16 characters, so copies and offsets use a<<1 bytes.
		  a = Value != null ? Value.Length : 0;
		  if (!this.FNeedTruncateString && a > this.FSize)
			SetSize(a);
		  AllocBuffer();
		  b = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
		  if (Borland.Delphi.Units.System.CompareStrings(Value, "") != 0)
		  {
			// Two bytes are kept for the terminator: FValueSize 22 allows 10 characters.
			if (this.FNeedTruncateString && a << 1 > this.FValueSize - 2)
			  a = (this.FValueSize - 2) / 2;
			c = Marshal.StringToHGlobalUni(Value);
			try
			{
			  if (this.FConvertEOL)
				a = MemData.RemoveCRUnicode(c, b, a, (Value != null ? Value.Length : 0));
			  else
				MemUtils.CopyBuffer(c, b, a << 1);
			}
			finally
			{
			  MemUtils.FreeString(c);
			}
			if (this.FLength == 1 || a > this.FLen)
			  this.FLen = a;
			Marshal.WriteInt16(b, a << 1, (short) 0);
			SetItemNull(Index, false);
		  }
		  else
			SetItemNull(Index, true);
		}

		/// <summary>
		/// Type 10 stores a boolean as an Int32; any nonzero value reads true.
		/// </summary>
		public bool GetItemAsBoolean(int Index)
		{
		  bool Result;
		  if (!GetItemNull(Index) && (int) this.FDataType == 10)
			Result = Marshal.ReadInt32(this.FValue, (Index - 1) * this.FValueSize) != 0;
		  else
			Result = false;
		  return Result;
		}

		public void SetItemAsBoolean(int Index, bool Value)
		{
		  CheckRange(Index);
		  this.FDataType = (ushort) 10;
		  AllocBuffer();
		  Marshal.WriteInt32(this.FValue, (Index - 1) * this.FValueSize, Value ? 1 : 0);
		  SetItemNull(Index, false);
		}

		/// <summary>
		/// With a variant array in FData the object goes into slot Index; otherwise only index 1 is
		/// allowed and it replaces FData. Indicators are left as they are.
		/// </summary>
		public void SetItemAsObject(int Index, TSharedObject Value)
		{
		  object a;
		  AllocBuffer();
		  a = Value;
		  if (Variants.VarIsArray(this.FData))
			VariantHelper.set_Items(this.FData, new int[1]{Index}, a);
		  else
		  {
			if (Index != 1)
			  Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5441);
			this.FData = a;
		  }
		}

		/// <summary>
		/// Returns null when the slot or FData is empty, and asserts on any value that is not a
		/// TSharedObject.
		/// </summary>
		public TSharedObject GetItemAsObject(int Index)
		{
		  object a;
		  TSharedObject Result;
		  if (Variants.VarIsArray(this.FData))
			a = VariantHelper.get_Items(this.FData, new int[1]{Index});
		  else
		  {
			if (Index != 1)
			  Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5453);
			a = this.FData;
		  }
		  if (a != null && !(a is TSharedObject))
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 5458);
		  Result = a as TSharedObject;
		  return Result;
		}
		[return: Variant]
		public object GetItemAsVariant(int Index)
		{
		  // CheckRange runs first. A null item of type 1 gives an empty string; other null items
		  // give Null.
		  object Result = null;
		  ushort a;
		  ushort c;
		  TBcd d = new TBcd();
		  TSQLTimeStamp e = new TSQLTimeStamp();
		  d.__Initialize__();
		  CheckRange(Index);
		  if (GetItemNull(Index))
		  {
			if ((int) this.FDataType == 1)
			  Result = (object) "";
			else
			  Result = Variants.Null();
		  }
		  else
		  {
			ushort a1;
			a1 = this.FDataType;
			switch (a1)
			{
			  case 0:
				Result = Variants.Unassigned();
				break;
			  case 1:
			  case 107:
				  Result = (object) GetItemAsAnsiString(Index);
				break;
			  case 2:
				Result = (object) (sbyte) GetItemAsInteger(Index);
				break;
			  case 3:
				Result = (object) (short) GetItemAsInteger(Index);
				break;
			  case 4:
				Result = (object) GetItemAsInteger(Index);
				break;
			  case 5:
				Result = (object) GetItemAsFloat(Index);
				break;
			  case 8:
				Result = (object) GetItemAsDateTime(Index);
				break;
			  case 9:
				Result = (object) (ushort) GetItemAsInteger(Index);
				break;
			  case 10:
				Result = (object) GetItemAsBoolean(Index);
				break;
			  case 11:
				Result = (object) GetItemAsLargeInt(Index);
				break;
			  case 13:
			  case 14:
			  case 30:
				// Blob types read FData directly whatever the index.
				if (((TBlob) this.FData).IsUnicode)
				  Result = (object) ((TBlob) this.FData).AsWideString;
				else
				  Result = (object) ((TBlob) this.FData).AsString;
				break;
			  case 21:
			  case 22:
				// For types 21 and 22 the first two bytes of the slot hold a byte count c, and the
				// bytes follow. With c = 3, offsets +2 to +4 fill a 0-based array, and c = 0 gives
				// bounds 0..-1, an empty array.
				c = (ushort) Marshal.ReadInt16(this.FValue, (Index - 1) * this.FValueSize);
				Result = Variants.VarArrayCreate(new int[2]{0, c - 1}, 17);
				for (a = 0; a < c; a++)
				  VariantHelper.set_Items(Result, new int[1]{a}, (object) Marshal.ReadByte(this.FValue, (Index - 1) * this.FValueSize + a + 2));
				break;
			  case 24:
				Result = (object) (uint) GetItemAsInteger(Index);
				break;
			  case 25:
			  case 117:
				Result = (object) GetItemAsWideString(Index);
				break;
			  case 27:
				Result = (object) GetItemAsCurrency(Index);
				break;
			  case 28:
				GetItemAsBcd(Index, ref d);
				FMTBcd.VarFMTBcdCreate(ref Result, d);
				break;
			  case 31:
				GetItemAsSQLTimeStamp(Index, ref e);
				SqlTimSt.VarSQLTimeStampCreate(ref Result, e);
				break;
			  case 34:
				Result = (object) (byte) GetItemAsInteger(Index);
				break;
			  default:
				Result = Variants.Null();
				break;
			}
		  }
		  return Result;
		}
		[return: Variant]
		public override object GetValue()
		{
		  object Result = null;

		  int a;
		  // An array parameter returns a 1-based variant array of per-item variants; a scalar
		  // returns item 1 itself.
		  if (this.FLength > 1)
		  {
			Result = Variants.VarArrayCreate(new int[2]{1, this.FLength}, 12);
			for (a = 1; a <= this.FLength; a++)
			  VariantHelper.set_Items(Result, new int[1]{a}, GetItemAsVariant(a));
		  }
		  else
			Result = GetItemAsVariant(1);
		  return Result;
		}
		public override void SetValue([In][Variant()]object Value)
		{
		  int a;
		  int b;
		  ushort c;
		  c = this.FDataType;
		  // For codes 21 and 22, a byte array (VarType 8209) or a string is one value, so it is
		  // tested before the general array case.
		  if ((int) c >= 21 && (int) c < 23 && (Variants.VarType(Value) == 8209 || Variants.VarIsStr(Value)))
		  {
			SetItemAsVariantEncrypted(this, 1, Value);
		  }
		  else if (Variants.VarIsArray(Value))
		  {
			// The length comes from the high bound, so a 1-based array of n elements gives FLength
			// n. SetLength frees the buffer only when that count changes.
			this.FLen = 0;
			SetLength(Variants.VarArrayHighBound(Value, 1));
			b = Variants.VarArrayHighBound(Value, 1);
			for (a = Variants.VarArrayLowBound(Value, 1); a <= b; a++)
			  SetItemAsVariantEncrypted(this, a, (object) VariantHelper.get_Items(Value, new int[1]{a}));
		  }
		  else
			SetItemAsVariantEncrypted(this, 1, Value);
		}

		/// <summary>
		/// These accessors return null whenever FData holds a different type.
		/// </summary>
		public TBlob GetAsBlobRef()
		{
		  TBlob Result;
		  Result = this.FData as TBlob;
		  return Result;
		}

		public TOraCursor GetAsCursor()
		{
		  TOraCursor Result;
		  Result = this.FData as TOraCursor;
		  return Result;
		}

		public TOraLob GetAsOraBlob()
		{
		  TOraLob Result;
		  Result = this.FData as TOraLob;
		  return Result;
		}

		public TOraFile GetAsBFile()
		{
		  TOraFile Result;
		  Result = this.FData as TOraFile;
		  return Result;
		}

		public TOraTimeStamp GetAsTimeStamp()
		{
		  TOraTimeStamp Result;
		  Result = this.FData as TOraTimeStamp;
		  return Result;
		}

		public TOraInterval GetAsInterval()
		{
		  TOraInterval Result;
		  Result = this.FData as TOraInterval;
		  return Result;
		}

		public TOraNumber GetAsNumber()
		{
		  TOraNumber Result;
		  Result = this.FData as TOraNumber;
		  return Result;
		}

		public override TSharedObject GetObject()
		{
		  TSharedObject Result;
		  if (this.FData is TSharedObject)
			Result = this.FData as TSharedObject;
		  else
			Result = null;
		  return Result;
		}

		/// <summary>
		/// The same object is a no-op. Otherwise FreeBuffer releases the current object first.
		/// </summary>
		public override void SetObject(TSharedObject Value)
		{
		  ushort a;
		  if (!object.Equals(Value, GetObject()))
		  {
			FreeBuffer();
			// Codes 102, 103 and 123 are handed to EncryptObject as 13, 14 and 30, and the object
			// it returns is stored in place of the argument.
			if (this.FEncryptor != null)
			{
			  switch (this.FDataType)
			  {
				case 102:
				  a = (ushort) 13;
				  break;
				case 103:
				  a = (ushort) 14;
				  break;
				case 123:
				  a = (ushort) 30;
				  break;
				default:
				  a = this.FDataType;
				  break;
			  }
			  Value = EncryptObject(a, Value);
			}
			this.FData = Value;
			if (Value != null)
			{
			  // Number, timestamp and interval codes share the object's indicator cell, so
			  // nullness follows the object and SyncIndicator leaves these codes alone.
			  Value.AddRef();
			  switch (this.FDataType)
			  {
				case 11:
				case 27:
				case 28:
				case 115:
				  this.FIndicator = ((TOraNumber) Value).FIndicator;
				  break;
				case 31:
				case 109:
				case 110:
				case 111:
				  this.FIndicator = ((TOraTimeStamp) Value).FIndicator;
				  break;
				case 112:
				case 113:
				  this.FIndicator = ((TOraInterval) Value).FIndicator;
				  break;
			  }
			}
			this.FBufferAllocated = true;
		  }
		}

		public override bool GetNull()
		{
		  bool Result;
		  Result = GetItemNull(1);
		  return Result;
		}

		public override void SetNull([In]bool Value)
		{
		  SetItemNull(1, Value);
		}

		/// <summary>
		/// A negative indicator means null; type 32 is never null.
		/// </summary>
		public bool GetItemNull(int Index)
		{
		  bool Result;
		  Result = GetIndicator(Index) < 0;
		  return Result;
		}

		/// <summary>
		/// AllocBuffer runs first so the indicator and slot exist. Setting null also clears the
		/// slot by type: an ANSI terminator, zeroed numbers or dates, an emptied blob, an object
		/// marked IsNull, or a 2-byte zero. Clearing null only sets the indicator to 0.
		/// </summary>
		public void SetItemNull(int Index, bool Value)
		{
		  IntPtr a;
		  AllocBuffer();
		  if (Value)
		  {
			SetIndicator(Index, (short) (-1));
			switch (this.FDataType)
			{
			  case 1:
			  case 107:
				Marshal.WriteByte(this.FValue, (Index - 1) * this.FValueSize, (byte) 0);
				break;
			  case 4:
				Marshal.WriteInt32(this.FValue, (Index - 1) * this.FValueSize, 0);
				break;
			  case 5:
				Marshal.WriteInt64(this.FValue, (Index - 1) * this.FValueSize, 0L);
				break;
			  case 8:
				a = CRFunctions.PtrOffset(this.FValue, (Index - 1) * this.FValueSize);
				MemUtils.FillChar(a, this.FValueSize, (byte) 0);
				break;
			  case 13:
			  case 14:
			  case 30:
			  case 102:
			  case 103:
				((TBlob) GetItemAsObject(Index)).Clear();
				break;
			  case 15:
			  case 16:
			  case 17:
			  case 18:
			  case 116:
				((TOraObject) GetItemAsObject(Index)).IsNull = true;
				break;
			  case 21:
			  case 22:
			  case 25:
			  case 117:
				Marshal.WriteInt16(this.FValue, (Index - 1) * this.FValueSize, (short) 0);
				break;
			}
			// Only a scalar resets FLen; an array keeps its longest length.
			if (this.FLength == 1)
			  this.FLen = 0;
		  }
		  else
			SetIndicator(Index, (short) 0);
		}

		#endregion
		static TOraParamDesc()
		{
			// Runs the OraClasses static constructor before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}
		/// <summary>
		/// Codes 13 and 102 give ltBlob, 103 gives ltClob, and 122 or 123 give ltNClob; any other
		/// code leaves the LobType of the new TOraLob unchanged.
		/// </summary>
		private static TOraLob CreateLobByDataType(int LobDataType)
		{
		  TOraLob Result = new TOraLob(IntPtr.Zero);
		  if (LobDataType == 13 || LobDataType == 102)
			Result.LobType = TLobType.ltBlob;
		  else
			if (LobDataType == 103)
			Result.LobType = TLobType.ltClob;
		  else
			if (LobDataType >= 122 && LobDataType < 124)
			Result.LobType = TLobType.ltNClob;
		  return Result;
		}

		/// <summary>
		/// Expects a variant array in FData, frees each TSharedObject from index 1 to the high
		/// bound, then leaves FData Unassigned.
		/// </summary>
		private static void FreeObjectItems([In]TOraParamDesc Self)
		{
		  int b;
		  TSharedObject a;
		  int d;
		  b = Variants.VarArrayHighBound(Self.FData, 1);
		  for (d = 1; d <= b; d++)
		  {
			a = VariantHelper.get_Items(Self.FData, new int[1]{d}) as TSharedObject;
			if (a != null)
			  a.Free();
		  }
		  Self.FData = Variants.Unassigned();
		}

		/// <summary>
		/// With an encryptor, codes 107, 120 and 124 are encrypted as 1, and 117, 121 and 125 as
		/// 25; other codes pass unchanged. The result is stored through SetItemAsVariant.
		/// </summary>
		private static void SetItemAsVariantEncrypted([In]TOraParamDesc Self, int Index, [In][Variant()]object Value)
		{
		  ushort a;
		  if (Self.FEncryptor != null)
		  {
			switch (Self.FDataType)
			{
			  case 107:
				a = (ushort) 1;
				break;
			  case 117:
				a = (ushort) 25;
				break;
			  case 120:
				a = (ushort) 1;
				break;
			  case 121:
				a = (ushort) 25;
				break;
			  case 124:
				a = (ushort) 1;
				break;
			  case 125:
				a = (ushort) 25;
				break;
			  default:
				a = Self.FDataType;
				break;
			}
			Self.SetItemAsVariant(Index, Self.EncryptValue(a, Value));
		  }
		  else
			Self.SetItemAsVariant(Index, Value);
		}
	}
}
