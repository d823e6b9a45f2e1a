// The value buffers of TOraParamDesc: the memory a parameter's items are bound from, and the
// variant setters and getters the other members read and write them through.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class TOraParamDesc
	{
		private const int DefaultStringSize = 4000;

		/// <summary>
		/// Allocates, once per data type and length, the bind buffer: FLength slots of FValueSize
		/// bytes for the scalar types (a string slot holds its terminator, a byte-array slot a
		/// 2-byte length first), the value objects of the number, date-time, interval, LOB, file
		/// and cursor types (one in FData, or a variant array of them for an array), and for an
		/// array one indicator per item, all null.
		/// </summary>
		protected internal void AllocBuffer()
		{
			if (FBufferAllocated)
				return;
			int size = FSize > 0 ? FSize : DefaultStringSize;
			bool objects = false;
			switch (FDataType)
			{
				case 1:
				case 107:
					FValueSize = size + 1;
					break;
				case 25:
				case 117:
					FValueSize = (size + 1) * 2;
					break;
				case 21:
				case 22:
					FValueSize = size + 2;
					break;
				case 2:
				case 34:
					FValueSize = 1;
					break;
				case 3:
				case 9:
					FValueSize = 2;
					break;
				case 4:
				case 10:
				case 24:
					FValueSize = 4;
					break;
				case 5:
					FValueSize = 8;
					break;
				case 8:
					FValueSize = 7;
					break;
				case 11:
				case 27:
				case 28:
				case 115:
					FValueSize = FLength > 1 ? 22 : 0;
					objects = true;
					break;
				case 13:
				case 14:
				case 30:
				case 31:
				case 32:
				case 102:
				case 103:
				case 104:
				case 105:
				case 109:
				case 110:
				case 111:
				case 112:
				case 113:
				case 122:
				case 123:
					FValueSize = FLength > 1 ? IntPtr.Size : 0;
					objects = true;
					break;
				default:
					FValueSize = 0;
					break;
			}
			if (FValueSize > 0 && FValue == IntPtr.Zero)
			{
				FValue = Marshal.AllocHGlobal(FValueSize * FLength);
				MemUtils.FillChar(FValue, FValueSize * FLength, (byte)0);
			}
			if (FLength > 1 && !FTableIndicator)
			{
				FIndicator = Marshal.AllocHGlobal(2 * FLength);
				for (int i = 0; i < FLength; i++)
					Marshal.WriteInt16(FIndicator, 2 * i, -1);
				FTableIndicator = true;
			}
			FBufferAllocated = true;
			if (objects)
			{
				if (FLength > 1)
				{
					object items = Variants.VarArrayCreate(new int[2] { 1, FLength }, 12);
					for (int i = 1; i <= FLength; i++)
						VariantHelper.set_Items(items, new int[1] { i }, CreateValueObject());
					FData = items;
				}
				else if (GetObject() == null)
				{
					SetObject(CreateValueObject());
					GetObject().Release();
				}
			}
		}

		/// <summary>The object an item of an object-valued data type holds.</summary>
		private TSharedObject CreateValueObject()
		{
			switch (FDataType)
			{
				case 11:
				case 27:
				case 28:
				case 115:
					return new TOraNumber();
				case 31:
				case 109:
				case 110:
				case 111:
					return new TOraTimeStamp(FDataType);
				case 112:
				case 113:
					return new TOraInterval(FDataType);
				case 104:
				case 105:
					return new TOraFile(IntPtr.Zero);
				case 32:
					return new TOraCursor();
				case 13:
				case 14:
				case 30:
					return new TCompressedBlob(FDataType == 30);
				default:
					return CreateLobByDataType(FDataType);
			}
		}

		public void GetItemAsBcd(int Index, ref TBcd Value)
		{
			if (!GetItemNull(Index) && FDataType == 28)
				Value = (GetLength() > 1 ? (TOraNumber)GetItemAsObject(Index) : GetAsNumber()).AsBCD;
			else
				Value = FMTBcd.NullBcd();
		}

		/// <summary>
		/// Writes Value into item Index through the setter of the parameter's data type; with no
		/// data type yet, the type follows the value's. Null and Unassigned make the item null.
		/// </summary>
		public void SetItemAsVariant(int Index, [Variant] object Value)
		{
			object v = Variants.Unwrap(Value);
			if (FDataType == 0)
				FDataType = DataTypeOf(v);
			if (v == null || v is DBNull)
			{
				CheckRange(Index);
				SetItemNull(Index, true);
				return;
			}
			switch (FDataType)
			{
				case 1:
				case 107:
					SetItemAsAnsiString(Index, Variants.VarToStr(v));
					break;
				case 25:
				case 117:
					SetItemAsWideString(Index, Variants.VarToStr(v));
					break;
				case 2:
				case 3:
				case 4:
				case 9:
				case 24:
				case 34:
					SetItemAsInteger(Index, Convert.ToInt32(v), FDataType);
					break;
				case 5:
					SetItemAsFloat(Index, Convert.ToDouble(v));
					break;
				case 8:
					SetItemAsDateTime(Index, v is TDateTime ? (TDateTime)v : (TDateTime)Convert.ToDateTime(v));
					break;
				case 10:
					SetItemAsBoolean(Index, Convert.ToBoolean(v));
					break;
				case 11:
					SetItemAsLargeInt(Index, Convert.ToInt64(v));
					break;
				case 27:
					SetItemAsCurrency(Index, v is Currency ? (Currency)v : (Currency)Convert.ToDecimal(v));
					break;
				case 28:
					SetItemAsBcd(Index, FMTBcd.VarToBcd(v));
					break;
				case 31:
					SetItemAsSQLTimeStamp(Index, v is TSQLTimeStamp ? (TSQLTimeStamp)v : SqlTimSt.DateTimeToSQLTimeStamp(v is TDateTime ? (TDateTime)v : (TDateTime)Convert.ToDateTime(v)));
					break;
				case 21:
				case 22:
					SetItemAsBytes(Index, v as byte[] ?? Borland.Delphi.Units.System.ToAnsiText(Variants.VarToStr(v)));
					break;
				case 13:
				case 14:
				case 30:
				case 102:
				case 103:
				case 122:
				case 123:
					AllocBuffer();
					TBlob blob = (TBlob)GetItemAsObject(Index);
					if (blob.IsUnicode)
						blob.AsWideString = Variants.VarToStr(v);
					else
						blob.AsString = Variants.VarToStr(v);
					SetItemNull(Index, blob.Size == 0);
					break;
				default:
					// The object types take their value through SetObject.
					break;
			}
		}

		/// <summary>A byte-array item: its 2-byte length, then the bytes.</summary>
		private void SetItemAsBytes(int Index, byte[] Value)
		{
			CheckRange(Index);
			int len = Value != null ? Value.Length : 0;
			if (len > FSize)
				SetSize(len);
			AllocBuffer();
			int offset = (Index - 1) * FValueSize;
			if (len > FValueSize - 2)
				len = FValueSize - 2;
			Marshal.WriteInt16(FValue, offset, (short)len);
			if (len > 0)
				Marshal.Copy(Value, 0, CRFunctions.PtrOffset(FValue, offset + 2), len);
			SetItemNull(Index, len == 0);
		}

		/// <summary>The data type a parameter without one takes from its first value.</summary>
		private static ushort DataTypeOf(object Value)
		{
			if (Value is string || Value is AnsiString || Value is char)
				return 1;
			if (Value is byte || Value is sbyte || Value is short || Value is ushort || Value is int)
				return 4;
			if (Value is long || Value is uint || Value is ulong)
				return 11;
			if (Value is float || Value is double || Value is decimal)
				return 5;
			if (Value is bool)
				return 10;
			if (Value is DateTime || Value is TDateTime)
				return 8;
			if (Value is Currency)
				return 27;
			if (Value is TBcd)
				return 28;
			if (Value is TSQLTimeStamp)
				return 31;
			if (Value is byte[])
				return 22;
			return 1;
		}
	}
}
