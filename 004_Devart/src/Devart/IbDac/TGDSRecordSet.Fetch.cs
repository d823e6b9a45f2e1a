using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.IbDac
{
	public partial class TGDSRecordSet
	{
		/// <summary>
		/// Fetches up to FFetchRows rows into a new block (a unidirectional set reuses its one
		/// block): per row, each top-level data column's XSQLVAR points at its record slot, or at
		/// its slot of the fetch block for the complex values, and at its indicator; then
		/// isc_dsql_fetch fills them. The fetch-block values are then copied into the records. False
		/// when no row came; status 100 ends the cursor.
		/// </summary>
		internal unsafe bool InternalFetch()
		{
			CheckBlockMan();
			PBlockHeader Block;
			bool NewBlock = (IntPtr)BlockMan.FirstBlock == IntPtr.Zero || !FUniDirectional;
			if (NewBlock)
				BlockMan.AllocBlock(out Block, (ushort)FFetchRows);
			else
				Block = BlockMan.FirstBlock;
			if (FFetchBlock == IntPtr.Zero)
				AllocFetchBlock();
			ComplexFieldInfo Param = new ComplexFieldInfo();
			Param.Block = Block;
			Param.ItemSize = RecordSize + sizeof(TItemHeader);
			if (!NewBlock)
				FreeFetchBlockComplexFields(ref Param, this);
			ClearFetchBlockFields(this, ref Param);
			int Fetched = 0;
			int Offset = 0;
			try
			{
				for (int Row = 0; Row < FFetchRows; Row++)
				{
					IntPtr RecBuf = CRFunctions.PtrOffset((IntPtr)Block, sizeof(TBlockHeader) + Row * Param.ItemSize + sizeof(TItemHeader));
					for (int i = 0; i < FieldCount; i++)
					{
						TFieldDesc FieldDesc = Fields[i];
						if (FieldDesc.HasParent() || FieldDesc.FieldDescKind != TFieldDescKind.fdkData || FieldDesc.ActualFieldNo < 1)
							continue;
						TSQLVARAccessor SQLVAR = FFieldXSQLDA[FieldDesc.ActualFieldNo - 1];
						if (IsFetchBlockField(FieldDesc.DataType))
						{
							SQLVAR.sqldata = CRFunctions.PtrOffset(FFetchBlock, Offset);
							Offset += GetComplexFldOffset(FieldDesc);
						}
						else
							SQLVAR.sqldata = CRFunctions.PtrOffset(RecBuf, FieldDesc.Offset - (IsVarChar(FieldDesc) ? 2 : 0));
						SQLVAR.sqlind = CRFunctions.PtrOffset(RecBuf, DataSize + (FieldDesc.FieldNo - 1) * 2);
					}
					GDS.Busy();
					int Status;
					try
					{
						Status = GDS.isc_dsql_fetch(FCommand.FStatusVector, FCommand.FStmtHandle, (ushort)FConnection.FSQLDialect, FFieldXSQLDA.FXSQLDA);
					}
					finally
					{
						GDS.Release();
					}
					if (Status == 100)
					{
						FCommand.SetCursorState(TCursorState.csFetched);
						break;
					}
					Check(Status);
					EndVarChars(RecBuf);
					Fetched++;
				}
				if (FCommand.GetCursorState() < TCursorState.csFetching)
					FCommand.SetCursorState(TCursorState.csFetching);
				if (Fetched > 0)
				{
					CopyFetchBlockValues(ref Param, this, Fetched);
					CreateBlockStruct(Block, Fetched, false);
				}
				else
				{
					FreeFetchBlockComplexFields(ref Param, this);
					if (NewBlock)
						BlockMan.FreeBlock(Block);
				}
			}
			catch
			{
				FreeFetchBlockComplexFields(ref Param, this);
				if (NewBlock)
					BlockMan.FreeBlock(Block);
				throw;
			}
			return Fetched > 0;
		}

		/// <summary>A VARCHAR column read as a string: its 16-bit length stands in the record before its characters (InitFields).</summary>
		private static bool IsVarChar(TFieldDesc FieldDesc)
		{
			return FieldDesc.DataType == MemData.dtString && !FieldDesc.Fixed;
		}

		/// <summary>
		/// Ends each VARCHAR value of a fetched record with a zero, as the record engine reads a
		/// string; under TrimFixedChar a CHAR value ends before the blanks that pad it, else a UTF-8
		/// one (padded to CharLength bytes a character) after its Length / CharLength characters.
		/// </summary>
		private void EndVarChars(IntPtr RecBuf)
		{
			for (int i = 0; i < FieldCount; i++)
			{
				TFieldDesc FieldDesc = Fields[i];
				if (IsVarChar(FieldDesc) && !FieldDesc.HasParent() && FieldDesc.FieldDescKind == TFieldDescKind.fdkData && FieldDesc.ActualFieldNo >= 1)
				{
					int Len = Math.Min((ushort)Marshal.ReadInt16(RecBuf, FieldDesc.Offset - 2), FieldDesc.Size - 1);
					Marshal.WriteByte(RecBuf, FieldDesc.Offset + Len, 0);
				}
				else if (FieldDesc.DataType == MemData.dtString && FieldDesc.Fixed && !FieldDesc.HasParent() && FieldDesc.FieldDescKind == TFieldDescKind.fdkData && FieldDesc.ActualFieldNo >= 1)
				{
					TIBCFieldDesc IBCFieldDesc = (TIBCFieldDesc)FieldDesc;
					int Len = FieldDesc.Size - 1, Chars = FieldDesc.Length / IBCFieldDesc.CharLength;
					if (TrimFixedChar)
						while (Len > 0 && Marshal.ReadByte(RecBuf, FieldDesc.Offset + Len - 1) == 32)
							Len--;
					else if (IBCFieldDesc.CharsetID == 3 || IBCFieldDesc.CharsetID == 4)
						for (Len = 0; Len < FieldDesc.Size - 1 && (Chars > 0 || (Marshal.ReadByte(RecBuf, FieldDesc.Offset + Len) & 0xC0) == 0x80); Len++)
							if ((Marshal.ReadByte(RecBuf, FieldDesc.Offset + Len) & 0xC0) != 0x80)
								Chars--;
					Marshal.WriteByte(RecBuf, FieldDesc.Offset + Len, 0);
				}
			}
		}
	}
}
