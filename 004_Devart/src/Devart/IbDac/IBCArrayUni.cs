/*
 * Gives InterBase array columns a managed face. TIBCArrayType fetches a column's native descriptor
 * once, and TDescAccessor reads it at offsets that depend on its layout. TCustomIBCArray keeps the
 * array ID in an 8-byte native buffer that a statement can bind through
 * TIBCArrayUtils.GetArrayIDPtr. It turns the elements into objects when they are first read, and
 * writes them back as a new server array. Each server call runs between GDS.Busy and GDS.Release,
 * and every native buffer it uses is freed in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	/// <summary>
	/// Reads and writes an array descriptor (ISC_ARRAY_DESC, 136 bytes; InterBase 7's
	/// ISC_ARRAY_DESC_V2, 212 bytes) in native memory: the element's type, scale and length, and
	/// the bounds of each dimension.
	/// </summary>
	public partial class TDescAccessor
	{
		protected internal TARRAYDESCType FArrayDescType;
		protected internal IntPtr FDesc;

		public TDescAccessor(TARRAYDESCType ArrayDescType, IntPtr Desc)
		{
			FArrayDescType = ArrayDescType;
			FDesc = Desc;
		}

		/// <summary>
		/// The GDS7 layout carries the same fields further into the struct, so every accessor picks
		/// its offset from this flag.
		/// </summary>
		private bool IsGDS7
		{
			get { return FArrayDescType == TARRAYDESCType.adGDS7; }
		}

		public int DataType
		{
			get { return Marshal.ReadByte(FDesc, IsGDS7 ? 2 : 0); }
			set { Marshal.WriteByte(FDesc, IsGDS7 ? 2 : 0, (byte)value); }
		}

		public int Scale
		{
			// Scale is a signed byte, so a stored 0xFE reads back as -2.
			get { return unchecked((sbyte)Marshal.ReadByte(FDesc, IsGDS7 ? 4 : 1)); }
			set { Marshal.WriteByte(FDesc, IsGDS7 ? 4 : 1, unchecked((byte)(sbyte)value)); }
		}

		public int Length
		{
			// Read as unsigned, so lengths up to 65535 do not come back negative.
			get { return (ushort)Marshal.ReadInt16(FDesc, IsGDS7 ? 6 : 2); }
			set { Marshal.WriteInt16(FDesc, IsGDS7 ? 6 : 2, unchecked((short)value)); }
		}

		public int Dimensions
		{
			get { return Marshal.ReadInt16(FDesc, IsGDS7 ? 144 : 68); }
		}

		public int GetLower(int Dimension)
		{
			// Each dimension holds a pair of 16-bit bounds, 4 bytes apart, with the lower bound
			// first. In the adGDS layout, dimension 1 has its lower bound at 76 and its upper
			// bound at 78.
			return Marshal.ReadInt16(FDesc, (IsGDS7 ? 148 : 72) + Dimension * 4);
		}

		public int GetUpper(int Dimension)
		{
			return Marshal.ReadInt16(FDesc, (IsGDS7 ? 148 : 72) + Dimension * 4 + 2);
		}
	}

	/// <summary>
	/// The type of an array column: its descriptor, looked up with isc_array_lookup_bounds from
	/// the table and column names.
	/// </summary>
	public partial class TIBCArrayType
	{
		protected internal IntPtr FDesc;
		protected internal TDescAccessor FDescAccessor;
		protected internal string FTableName = "";
		protected internal string FColumnName = "";

		public TIBCArrayType()
		{
			// The descriptor starts zeroed, so Dimensions and ItemCount stay 0 until Describe
			// fills it.
			FDesc = Marshal.AllocHGlobal(IBCArrayUni.ARRAYDESC_LENGTH(TARRAYDESCType.adGDS));
			MemUtils.FillChar(FDesc, IBCArrayUni.ARRAYDESC_LENGTH(TARRAYDESCType.adGDS), 0);
			FDescAccessor = new TDescAccessor(TARRAYDESCType.adGDS, FDesc);
			// 17 matches MemData.dtArray.
			FDataType = 17;
		}

		public TIBCArrayType(IntPtr DbHandle, IntPtr TrHandle, string TableName, string ColumnName, bool NeedDescribe = true) : this()
		{
			FTableName = TableName;
			FColumnName = ColumnName;
			if (NeedDescribe)
				Describe(IBCCallUni.GDSList.GetGDS(""), DbHandle, TrHandle);
		}

		public TIBCArrayType(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName, bool NeedDescribe = true) : this()
		{
			FTableName = TableName;
			FColumnName = ColumnName;
			// With a null connection or transaction, the descriptor stays zeroed instead of
			// failing.
			if (NeedDescribe && Connection != null && Transaction != null)
				Describe(Connection.FGDS, Connection.FDatabaseHandle, Transaction.FTransactionHandle);
		}

		public TDescAccessor DescAccessor
		{
			get { return FDescAccessor; }
		}

		public int LowBound
		{
			// Only the first dimension is used, so these bounds do not describe a
			// multi-dimensional array.
			get { return FDescAccessor.GetLower(0); }
		}

		public int HighBound
		{
			get { return FDescAccessor.GetUpper(0); }
		}

		/// <summary>Elements over all dimensions.</summary>
		public int ItemCount
		{
			get
			{
				int Result = 1;
				for (int i = 0; i < FDescAccessor.Dimensions; i++)
					Result *= FDescAccessor.GetUpper(i) - FDescAccessor.GetLower(i) + 1;
				return FDescAccessor.Dimensions > 0 ? Result : 0;
			}
		}

		public int ItemScale
		{
			get { return FDescAccessor.Scale; }
		}

		protected internal void Describe(TGDS GDS, IntPtr DbHandle, IntPtr TrHandle)
		{
			IntPtr Status = Marshal.AllocHGlobal(20 * IntPtr.Size);
			IntPtr Table = Marshal.StringToHGlobalAnsi(FTableName);
			IntPtr Column = Marshal.StringToHGlobalAnsi(FColumnName);
			GDS.Busy();
			try
			{
				// The server writes the column's bounds and element type straight into FDesc.
				int Res = GDS.isc_array_lookup_bounds(Status, DbHandle, TrHandle, Table, Column, FDesc);
				if (Res > 0)
					throw new EIBCError(0, Res, "Cannot describe the array column " + FTableName + "." + FColumnName, "");
			}
			finally
			{
				GDS.Release();
				Marshal.FreeHGlobal(Status);
				Marshal.FreeHGlobal(Table);
				Marshal.FreeHGlobal(Column);
			}
			// FName is set only after a successful lookup, because a failure has already thrown.
			FName = FTableName + "." + FColumnName;
		}

		public override void Dispose()
		{
			if (FDesc != IntPtr.Zero)
				Marshal.FreeHGlobal(FDesc);
			// Clearing the pointer stops a second Dispose from freeing the block again.
			FDesc = IntPtr.Zero;
			base.Dispose();
		}
	}

	/// <summary>
	/// The value of an array column: its server ID (ISC_QUAD, in an 8-byte native buffer the
	/// XSQLVAR points at) and its elements (Items, one-dimensional over all dimensions), read with
	/// isc_array_get_slice and written with isc_array_put_slice.
	/// </summary>
	public partial class TCustomIBCArray
	{
		protected internal TGDSConnection FConnection;
		protected internal TGDSTransaction FTransaction;
		protected internal IntPtr FDbHandle;
		protected internal IntPtr FTrHandle;
		protected internal string FTableName = "";
		protected internal string FColumnName = "";
		protected internal IntPtr FArrayIDPtr;
		protected internal bool FCached = true;
		protected internal object[] FItems;

		public TCustomIBCArray()
		{
			// The ID buffer stays in one place for the object's lifetime, because its address is
			// what gets bound as the column's data.
			FArrayIDPtr = Marshal.AllocHGlobal(8);
			Marshal.WriteInt64(FArrayIDPtr, 0);
		}

		public TCustomIBCArray(IntPtr DbHandle, IntPtr TrHandle) : this()
		{
			FDbHandle = DbHandle;
			FTrHandle = TrHandle;
		}

		public TCustomIBCArray(IntPtr DbHandle, IntPtr TrHandle, string TableName, string ColumnName) : this(DbHandle, TrHandle)
		{
			FTableName = TableName;
			FColumnName = ColumnName;
		}

		public TCustomIBCArray(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName) : this()
		{
			FConnection = Connection;
			FTransaction = Transaction;
			FTableName = TableName;
			FColumnName = ColumnName;
		}

		public TGDSConnection Connection { get { return FConnection; } set { FConnection = value; } }
		public TGDSTransaction Transaction { get { return FTransaction; } set { FTransaction = value; } }
		public bool Cached { get { return FCached; } set { FCached = value; } }

		private IntPtr DbHandle
		{
			// A connection or transaction object, when set, wins over the raw handles given at
			// construction.
			get { return FConnection != null ? FConnection.FDatabaseHandle : FDbHandle; }
		}

		private IntPtr TrHandle
		{
			get { return FTransaction != null ? FTransaction.FTransactionHandle : FTrHandle; }
		}

		private TGDS GDS
		{
			get { return FConnection != null ? FConnection.FGDS : IBCCallUni.GDSList.GetGDS(""); }
		}

		public TIBCArrayType ArrayType
		{
			get
			{
				// The type is created and described on first use, then kept in FObjectType and
				// reused by later reads and writes.
				if (FObjectType == null)
					FObjectType = FConnection != null
						? new TIBCArrayType(FConnection, FTransaction, FTableName, FColumnName)
						: new TIBCArrayType(FDbHandle, FTrHandle, FTableName, FColumnName);
				return (TIBCArrayType)FObjectType;
			}
			set { FObjectType = value; }
		}

		public int ItemScale
		{
			get { return ArrayType.ItemScale; }
		}

		/// <summary>The server ID; a new one drops the elements read before, which are read again on use.</summary>
		public long ArrayID
		{
			get { return Marshal.ReadInt64(FArrayIDPtr); }
			set
			{
				Marshal.WriteInt64(FArrayIDPtr, value);
				FItems = null;
			}
		}

		public bool IsNull
		{
			// An array with no server ID but with elements set in memory is not null.
			get { return ArrayID == 0 && FItems == null; }
		}

		/// <summary>The elements, read from the server on first use.</summary>
		public object Items
		{
			get
			{
				// Elements are fetched only when there is a server ID; with ID 0 this returns
				// whatever was assigned, or null.
				if (FItems == null && ArrayID != 0)
					ReadArray();
				return FItems;
			}
			// Any value that is not an object[] clears the elements.
			set { FItems = value as object[]; }
		}

		/// <summary>The slice descriptor: the column's, with scaled and 64-bit numbers asked for as doubles.</summary>
		private IntPtr CopyDesc(out TDescAccessor Accessor)
		{
			int Len = IBCArrayUni.ARRAYDESC_LENGTH(TARRAYDESCType.adGDS);
			byte[] Bytes = new byte[Len];
			// The descriptor is copied, so AdaptArrayDesc changes only the slice request and not
			// the descriptor ArrayType holds.
			Marshal.Copy(ArrayType.FDesc, Bytes, 0, Len);
			IntPtr Desc = Marshal.AllocHGlobal(Len);
			Marshal.Copy(Bytes, 0, Desc, Len);
			Accessor = new TDescAccessor(TARRAYDESCType.adGDS, Desc);
			IBCArrayUni.AdaptArrayDesc(Accessor);
			return Desc;
		}

		private static int ElementSize(TDescAccessor Accessor, ushort InternalType)
		{
			switch (InternalType)
			{
				// Date and time elements take 4 bytes and a timestamp takes 8. Every other type
				// uses the descriptor's element length after adapting.
				case 6: case 7: return 4;
				case 8: return 8;
				default: return Accessor.Length;
			}
		}

		public void ReadArray()
		{
			TDescAccessor Accessor;
			IntPtr Desc = CopyDesc(out Accessor);
			int VariantType = 0, InternalSize = 0;
			ushort InternalType = 0;
			IBCArrayUni.GetItemType(Accessor, ref VariantType, ref InternalType, ref InternalSize);
			int Count = ArrayType.ItemCount;
			int Size = ElementSize(Accessor, InternalType);
			// Math.Max keeps the allocation at one byte or more when the array has no elements.
			IntPtr Buffer = Marshal.AllocHGlobal(Math.Max(Count * Size, 1));
			IntPtr SliceLength = Marshal.AllocHGlobal(4);
			IntPtr Status = Marshal.AllocHGlobal(20 * IntPtr.Size);
			IntPtr DateBuf = Marshal.AllocHGlobal(8);
			TGDS G = GDS;
			G.Busy();
			try
			{
				// The slice length tells the server how many bytes Buffer can take, for example 6
				// elements of 8 bytes give 48.
				Marshal.WriteInt32(SliceLength, Count * Size);
				int Res = G.isc_array_get_slice(Status, DbHandle, TrHandle, FArrayIDPtr, Desc, Buffer, SliceLength);
				if (Res > 0)
					throw new EIBCError(0, Res, "Cannot read the array", "");
				object[] Items = new object[Count];
				for (int i = 0; i < Count; i++)
				{
					// InternalType follows MemData's codes: 5 float, 4 integer, 3 smallint, 10
					// boolean, 6 date, 7 time, 8 date-time and 1 string.
					IntPtr P = new IntPtr(Buffer.ToInt64() + (long)i * Size);
					switch (InternalType)
					{
						case 5: Items[i] = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(P)); break;
						case 4: Items[i] = Marshal.ReadInt32(P); break;
						case 3: Items[i] = Marshal.ReadInt16(P); break;
						case 10: Items[i] = Marshal.ReadInt16(P) != 0; break;
						// The SQL date is converted into the 8-byte DateBuf and read back as the
						// bits of a double that holds the TDateTime.
						case 6: IBCClassesUni.SQLDateToDateTime(P, DateBuf); Items[i] = (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(DateBuf)); break;
						case 7: IBCClassesUni.SQLTimeToDateTime(P, DateBuf); Items[i] = (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(DateBuf)); break;
						case 8: IBCClassesUni.SQLTimeStampToDateTime(P, DateBuf); Items[i] = (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(DateBuf)); break;
						case 1:
						{
							byte[] Bytes = new byte[Size];
							Marshal.Copy(P, Bytes, 0, Size);
							// Fixed-length text arrives padded, so trailing zeros and spaces are
							// removed.
							Items[i] = Encoding.Default.GetString(Bytes).TrimEnd('\0', ' ');
							break;
						}
						// Element types with no case here come back as null.
						default: Items[i] = null; break;
					}
				}
				// FItems is replaced only after every element converts, so a failed read leaves
				// the old state as it was.
				FItems = Items;
			}
			finally
			{
				G.Release();
				Marshal.FreeHGlobal(Desc);
				Marshal.FreeHGlobal(Buffer);
				Marshal.FreeHGlobal(SliceLength);
				Marshal.FreeHGlobal(Status);
				Marshal.FreeHGlobal(DateBuf);
			}
		}

		/// <summary>Writes the elements as a new server array and takes its ID.</summary>
		public void WriteArray()
		{
			// Without elements nothing is written, and the current ID is kept.
			if (FItems == null)
				return;
			TDescAccessor Accessor;
			IntPtr Desc = CopyDesc(out Accessor);
			int VariantType = 0, InternalSize = 0;
			ushort InternalType = 0;
			IBCArrayUni.GetItemType(Accessor, ref VariantType, ref InternalType, ref InternalSize);
			int Count = ArrayType.ItemCount;
			int Size = ElementSize(Accessor, InternalType);
			IntPtr Buffer = Marshal.AllocHGlobal(Math.Max(Count * Size, 1));
			IntPtr SliceLength = Marshal.AllocHGlobal(4);
			IntPtr Status = Marshal.AllocHGlobal(20 * IntPtr.Size);
			// The buffer is zeroed first, so null or DBNull elements and positions past the end of
			// FItems are sent as zero bytes.
			MemUtils.FillChar(Buffer, Math.Max(Count * Size, 1), 0);
			TGDS G = GDS;
			G.Busy();
			try
			{
				// Extra elements beyond the descriptor's count are ignored.
				for (int i = 0; i < Count && i < FItems.Length; i++)
				{
					object V = FItems[i];
					if (V == null || V is DBNull)
						continue;
					IntPtr P = new IntPtr(Buffer.ToInt64() + (long)i * Size);
					switch (InternalType)
					{
						case 5: Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(Convert.ToDouble(V))); break;
						case 4: Marshal.WriteInt32(P, Convert.ToInt32(V)); break;
						case 3: Marshal.WriteInt16(P, Convert.ToInt16(V)); break;
						case 10: Marshal.WriteInt16(P, (short)(Convert.ToBoolean(V) ? 1 : 0)); break;
						case 6: IBCClassesUni.DateTimeToSQLDate(Borland.Vcl.Units.Variants.VarToDateTime(V), P); break;
						case 7: IBCClassesUni.DateTimeToSQLTime(Borland.Vcl.Units.Variants.VarToDateTime(V), P); break;
						case 8: IBCClassesUni.DateTimeToSQLTimeStamp(Borland.Vcl.Units.Variants.VarToDateTime(V), P); break;
						case 1:
						{
							byte[] Bytes = Encoding.Default.GetBytes(Convert.ToString(V));
							// Strings longer than the element are cut to its length, and shorter
							// ones keep the zero padding.
							Marshal.Copy(Bytes, 0, P, Math.Min(Bytes.Length, Size));
							break;
						}
					}
				}
				Marshal.WriteInt32(SliceLength, Count * Size);
				// The ID is cleared through the pointer and not through the ArrayID setter, which
				// would drop FItems before they are written.
				Marshal.WriteInt64(FArrayIDPtr, 0);
				int Res = G.isc_array_put_slice(Status, DbHandle, TrHandle, FArrayIDPtr, Desc, Buffer, SliceLength);
				if (Res > 0)
					throw new EIBCError(0, Res, "Cannot write the array", "");
			}
			finally
			{
				G.Release();
				Marshal.FreeHGlobal(Desc);
				Marshal.FreeHGlobal(Buffer);
				Marshal.FreeHGlobal(SliceLength);
				Marshal.FreeHGlobal(Status);
			}
		}

		public void Assign(TCustomIBCArray Source)
		{
			FConnection = Source.FConnection;
			FTransaction = Source.FTransaction;
			FDbHandle = Source.FDbHandle;
			FTrHandle = Source.FTrHandle;
			FTableName = Source.FTableName;
			FColumnName = Source.FColumnName;
			// The type object is shared with the source, while the element array is cloned so that
			// later writes to either list do not affect the other.
			FObjectType = Source.FObjectType;
			FCached = Source.FCached;
			// The ID is written directly, because the setter would clear FItems, which the next
			// line sets anyway.
			Marshal.WriteInt64(FArrayIDPtr, Source.ArrayID);
			FItems = Source.FItems == null ? null : (object[])Source.FItems.Clone();
		}

		public override void Dispose()
		{
			if (FArrayIDPtr != IntPtr.Zero)
				Marshal.FreeHGlobal(FArrayIDPtr);
			FArrayIDPtr = IntPtr.Zero;
			base.Dispose();
		}
	}

	public partial class TIBCArrayUtils
	{
		/// <summary>The address of the array's ID, bound as the XSQLVAR's data.</summary>
		public static IntPtr GetArrayIDPtr(ArrayUtilsClassInfo Self, TCustomIBCArray Obj)
		{
			// The statement binds this address, so the server reads and writes the same ID that
			// ArrayID exposes.
			return Obj.FArrayIDPtr;
		}
	}
}
