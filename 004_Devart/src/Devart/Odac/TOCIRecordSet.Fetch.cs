// The array fetch of TOCIRecordSet: each column defined over a block of FFetchRows rows, the
// rows fetched through the command, then read into the records and linked into the data.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using static Devart.Odac.Units.OraCall;
using static Devart.Odac.Units.OraError;

namespace Devart.Odac
{
	public partial class TOCIRecordSet
	{
		private const int OCI_FETCH_NEXT = 2;
		private const int OCI_FETCH_PRIOR = 4;

		/// <summary>The bytes a complex or converted column takes per row in FFetchBlock (as AllocFetchBlock lays them out).</summary>
		private unsafe int FetchBlockSlotSize(TFieldDesc Field)
		{
			OCIRecordSetClass Checker = Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as OCIRecordSetClass;
			int Size;
			switch (Field.DataType)
			{
				case 14:
				case 20:
					Size = Checker.IsBlobFieldType(Field.SubDataType) ? sizeof(IntPtr) : Field.Length + 1;
					break;
				case 26:
				case 30:
					Size = Checker.IsBlobFieldType(Field.SubDataType) ? sizeof(IntPtr) : (Field.Length << 1) + 2;
					break;
				case 23:
					Size = Field.Length + 2;
					break;
				case 11:
				case 27:
				case 28:
				case 115:
					Size = 22;
					break;
				case 116:
					Size = 2 * sizeof(IntPtr);
					break;
				default:
					Size = sizeof(IntPtr);
					break;
			}
			return Size + 1 & -2;
		}

		/// <summary>
		/// Defines every top-level column for the rows of Block: a plain column straight into the
		/// record (value at its offset, indicator after the data), a complex or converted one into
		/// its slot of FFetchBlock, with the row strides as skips.
		/// </summary>
		protected internal unsafe void DefineColumns(PBlockHeader Block, int ItemSize)
		{
			OCIRecordSetClass Checker = Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as OCIRecordSetClass;
			IntPtr RecBuf = CRFunctions.PtrOffset((IntPtr)Block, sizeof(TBlockHeader) + sizeof(TItemHeader));
			IntPtr Stmt = FFetchCursor != null ? FFetchCursor.OCIStmt : FCommand.FCursorRef.OCIStmt;
			int SlotOffset = 0;
			for (int I = 0; I < FieldCount; I++)
			{
				TFieldDesc Field = Fields[I];
				if (Field.HasParent() || Field.FieldDescKind != TFieldDescKind.fdkData)
					continue;
				IntPtr Value;
				int Size, Skip;
				ushort Type;
				IntPtr Indicator = CRFunctions.PtrOffset(RecBuf, DataSize + ((Field.FieldNo - 1) << 1));
				if (Checker.IsComplexFieldType(Field.DataType) || IsConvertedFieldType(Field.DataType))
				{
					switch (Field.DataType)
					{
						case 15:
						case 16:
						case 17:
						case 18:
						case 116:
							RaiseError("Object columns are not fetched by this build: " + Field.Name);
							break;
					}
					Value = CRFunctions.PtrOffset(FFetchBlock, SlotOffset);
					Size = FetchBlockSlotSize(Field);
					Skip = FFetchBlockItemSize;
					SlotOffset += Size;
					switch (Field.DataType)
					{
						case 14:
						case 20:
						case 26:
						case 30:
							Type = Checker.IsBlobFieldType(Field.SubDataType) ? (ushort)FCommand.GetOraType8(Field.SubDataType, 0) : OraCall.SQLT_STR;
							break;
						case 23:
							Type = 15;
							break;
						case 11:
						case 27:
						case 28:
						case 115:
							Type = 6;
							break;
						default:
							Type = (ushort)FCommand.GetOraType8(Field.DataType, Field.SubDataType);
							Size = sizeof(IntPtr);
							break;
					}
				}
				else
				{
					Value = CRFunctions.PtrOffset(RecBuf, Field.Offset);
					Size = Field.Size;
					Skip = ItemSize;
					Type = (ushort)FCommand.GetOraType8(Field.DataType, Field.SubDataType);
				}
				IntPtr Define = IntPtr.Zero;
				Check(OraCommand.OCIDefineByPos(Stmt, ref Define, FCommand.hOCIError, (uint)Field.ActualFieldNo, Value, Size, Type, Indicator, IntPtr.Zero, IntPtr.Zero, OraCall.OCI_DEFAULT), IntPtr.Zero);
				Check(OraCommand.OCIDefineArrayOfStruct(Define, FCommand.hOCIError, (uint)Skip, (uint)ItemSize, 0, 0), IntPtr.Zero);
				Field.Handle = Define;
			}
		}

		/// <summary>
		/// Fetches the next block of rows (the previous one when FetchBack) into a new block of
		/// the data; false when the cursor gave no more rows.
		/// </summary>
		protected internal unsafe bool FetchArray(bool FetchBack)
		{
			PBlockHeader Block;
			BlockMan.AllocBlock(out Block, (ushort)FFetchRows);
			if ((HasComplexFields || FHasConvertedFields) && FFetchBlock == IntPtr.Zero)
				AllocFetchBlock();
			BlockFetchState State = new BlockFetchState();
			State.Block = Block;
			State.ItemSize = sizeof(TItemHeader) + RecordSize;
			try
			{
				InitFetchBlockItems(this, ref State);
				DefineColumns(Block, State.ItemSize);
				ushort Fetched = FCommand.InternalFetch((ushort)FFetchRows, FetchBack ? OCI_FETCH_PRIOR : OCI_FETCH_NEXT, 0);
				State.Fetched = Fetched;
				if (Fetched > 0)
				{
					ReadFetchedItems(this, ref State, Fetched);
					FreeUnfetchedTimeStamps(ref State, this);
					CreateBlockStruct(Block, Fetched, FetchBack);
					return true;
				}
				FreeUnfetchedTimeStamps(ref State, this);
				FreeBlockComplexFields(ref State, this);
				BlockMan.FreeBlock(Block);
				if (!FetchBack)
					FNoData = true;
				return false;
			}
			catch
			{
				FreeBlockComplexFields(ref State, this);
				BlockMan.FreeBlock(Block);
				throw;
			}
		}

		/// <summary>
		/// The fetch of scrollable cursors and of the OCI Lite client: the same block fetch, the
		/// block positioned by the cursor's scroll orientation.
		/// </summary>
		protected internal bool FetchPiece(bool FetchBack)
		{
			return FetchArray(FetchBack);
		}
	}
}
