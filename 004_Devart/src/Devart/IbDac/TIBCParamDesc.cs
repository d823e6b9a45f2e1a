using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Math = System.Math;

namespace Devart.IbDac
{
	/// <summary>
	/// A parameter with its value in a native buffer that an XSQLVAR points at: ValuePtr is that
	/// buffer (the value as the data type lays it out: ANSI or UTF-16 text with a terminator, bytes
	/// after a 16-bit length, the number, a TBcd), InternalValuePtr what is bound (the same buffer
	/// unless the command converts into one of its own, or a blob or array ID), IndicatorPtr the
	/// 16-bit null indicator.
	/// </summary>
	public partial class TIBCParamDesc
	{
		protected internal IntPtr FValue;
		protected internal int FValueSize;
		protected internal IntPtr FInternalValue;
		protected internal int FInternalSize;
		protected internal IntPtr FIndicator;
		protected internal int FScale;
		protected internal int FPrecision;

		public TIBCParamDesc()
		{
			FIndicator = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FIndicator, 0);
		}

		public int Scale
		{
			get { return FScale; }
			set { FScale = value; }
		}

		public int Precision
		{
			get { return FPrecision; }
			set { FPrecision = value; }
		}

		public IntPtr ValuePtr()
		{
			return FValue;
		}

		public IntPtr InternalValuePtr()
		{
			return FInternalValue;
		}

		public IntPtr IndicatorPtr()
		{
			return FIndicator;
		}

		/// <summary>-1 in the indicator for a null value, else 0.</summary>
		public void SyncIndicator()
		{
			Marshal.WriteInt16(FIndicator, (short)(GetNull() ? -1 : 0));
		}

		/// <summary>The value as a date; 0 for a null one (its indicator says null, the buffer is not read).</summary>
		public TDateTime GetAsDateTime()
		{
			object Value = GetValue();
			return GetNull() || Value == null || Value is DBNull ? (TDateTime)0 : Variants.VarToDateTime(Value);
		}

		private bool IsTextType
		{
			get { return FDataType == 1 || FDataType == 102; }
		}

		private bool IsWideTextType
		{
			get { return FDataType == 25 || FDataType == 103; }
		}

		private bool IsBytesType
		{
			get { return FDataType == 21 || FDataType == 22; }
		}

		/// <summary>The buffer's size for the data type, the declared Size and the value's own length.</summary>
		protected internal int GetBufferSize()
		{
			object Value = GetValue();
			bool HasValue = !(Value == null || Value is DBNull || Variants.VarIsEmpty(Value));
			if (IsTextType)
				return Math.Max(FSize, HasValue ? Encoding.Default.GetByteCount(Convert.ToString(Value)) : 0) + 1;
			if (IsWideTextType)
				return (Math.Max(FSize, HasValue ? Convert.ToString(Value).Length : 0) + 1) * 2;
			if (IsBytesType)
				return Math.Max(FSize, HasValue && Value is byte[] ? ((byte[])Value).Length : 0) + 2;
			if (FDataType == 28)
				return 34;
			return 8;
		}

		/// <summary>Allocates the value buffer for the current type and value and writes the value into it.</summary>
		public void AllocBuffer()
		{
			FreeBuffer();
			FValueSize = GetBufferSize();
			FValue = Marshal.AllocHGlobal(FValueSize);
			MemUtils.FillChar(FValue, FValueSize, 0);
			FInternalValue = FValue;
			WriteBuffer();
		}

		protected internal void FreeBuffer()
		{
			if (FInternalValue != IntPtr.Zero && FInternalValue != FValue && FInternalSize > 0)
				Marshal.FreeHGlobal(FInternalValue);
			if (FValue != IntPtr.Zero)
				Marshal.FreeHGlobal(FValue);
			FValue = IntPtr.Zero;
			FInternalValue = IntPtr.Zero;
			FValueSize = 0;
			FInternalSize = 0;
		}

		/// <summary>Writes the value into the buffer as the data type lays it out.</summary>
		protected internal void WriteBuffer()
		{
			object Value = GetValue();
			if (FValue == IntPtr.Zero || GetNull() || Value == null || Value is DBNull || Value is TSharedObject)
				return;
			switch (FDataType)
			{
				case 1:
				case 102:
				{
					byte[] Bytes = Encoding.Default.GetBytes(Convert.ToString(Value));
					int Len = Math.Min(Bytes.Length, FValueSize - 1);
					Marshal.Copy(Bytes, 0, FValue, Len);
					Marshal.WriteByte(FValue, Len, 0);
					break;
				}
				case 25:
				case 103:
				{
					string S = Convert.ToString(Value);
					int Len = Math.Min(S.Length, FValueSize / 2 - 1);
					Marshal.Copy(S.ToCharArray(), 0, FValue, Len);
					Marshal.WriteInt16(FValue, Len * 2, 0);
					break;
				}
				case 21:
				case 22:
				{
					byte[] Bytes = Value as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(Value));
					int Len = Math.Min(Bytes.Length, FValueSize - 2);
					Marshal.WriteInt16(FValue, (short)Len);
					Marshal.Copy(Bytes, 0, new IntPtr(FValue.ToInt64() + 2), Len);
					break;
				}
				case 2:
				case 3:
				case 9:
				case 34:
					Marshal.WriteInt16(FValue, unchecked((short)Convert.ToInt32(Value)));
					break;
				case 10:
					Marshal.WriteInt16(FValue, (short)(Convert.ToBoolean(Value) ? 1 : 0));
					break;
				case 4:
					Marshal.WriteInt32(FValue, Convert.ToInt32(Value));
					break;
				case 5:
					Marshal.WriteInt64(FValue, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
					break;
				case 11:
					Marshal.WriteInt64(FValue, Convert.ToInt64(Value));
					break;
				case 12:
				case 27:
					// four fractional digits, as the command binds them (sqlscale -4)
					Marshal.WriteInt64(FValue, (long)Math.Round(Convert.ToDecimal(Value) * 10000m));
					break;
				case 28:
				{
					byte[] Bytes = TBcd.ToBytes(FMTBcd.VarToBcd(Value));
					Marshal.Copy(Bytes, 0, FValue, Math.Min(Bytes.Length, FValueSize));
					break;
				}
			}
		}

		/// <summary>
		/// Takes as value and null flag what a run left in an output parameter's buffer and
		/// indicator (the command's ReadOutParams has laid it out as WriteBuffer does, a VARYING
		/// text behind its 16-bit length); a blob or array stays the object it is.
		/// </summary>
		protected internal void ReadBuffer()
		{
			FIsNull = Marshal.ReadInt16(FIndicator) < 0;
			if (FValue == IntPtr.Zero || FData is TSharedObject)
				return;
			if (FIsNull)
			{
				FData = null;
				return;
			}
			int Offset = FDataType == 1 || FDataType == 25 ? 2 : 0;
			switch (FDataType)
			{
				case 1:
				case 102:
					FData = Marshal.PtrToStringAnsi(new IntPtr(FValue.ToInt64() + Offset));
					break;
				case 25:
				case 103:
					FData = Marshal.PtrToStringUni(new IntPtr(FValue.ToInt64() + Offset));
					break;
				case 2:
				case 3:
				case 9:
				case 34:
					FData = (int)Marshal.ReadInt16(FValue);
					break;
				case 10:
					FData = Marshal.ReadInt16(FValue) != 0;
					break;
				case 4:
					FData = Marshal.ReadInt32(FValue);
					break;
				case 5:
					FData = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FValue));
					break;
				case 6:
				case 7:
				case 8:
					FData = (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FValue));
					break;
				case 11:
					FData = Marshal.ReadInt64(FValue);
					break;
				case 12:
				case 27:
					FData = Marshal.ReadInt64(FValue) / 10000m;
					break;
				case 28:
				{
					byte[] Bytes = new byte[34];
					Marshal.Copy(FValue, Bytes, 0, 34);
					FData = FMTBcd.VarFMTBcdCreate(TBcd.FromBytes(Bytes));
					break;
				}
			}
		}

		/// <summary>
		/// Writes the value into the buffer, allocating it (again) when there is none or it is too
		/// small. A text's Size covers it (as stored: encrypted, it is longer): the command sizes the
		/// text's UTF-8 copy by Size.
		/// </summary>
		public override void SetValue(object Value)
		{
			base.SetValue(Value);
			if ((IsTextType || IsWideTextType) && !GetNull())
				FSize = Math.Max(FSize, Convert.ToString(GetValue()).Length);
			if (FValue == IntPtr.Zero || GetBufferSize() > FValueSize)
				AllocBuffer();
			else
				WriteBuffer();
		}

		/// <summary>A new type lays the value out anew in a buffer of its own.</summary>
		public override void SetDataType(ushort Value)
		{
			bool Changed = Value != FDataType && FValue != IntPtr.Zero;
			if (Changed)
				FreeBuffer();
			base.SetDataType(Value);
			if (Changed)
				AllocBuffer();
		}

		public override void SetSize(int Value)
		{
			base.SetSize(Value);
			if (FValue != IntPtr.Zero && GetBufferSize() > FValueSize)
				AllocBuffer();
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeBuffer();
				if (FIndicator != IntPtr.Zero)
					Marshal.FreeHGlobal(FIndicator);
				FIndicator = IntPtr.Zero;
			}
			base.Dispose();
		}
	}
}
