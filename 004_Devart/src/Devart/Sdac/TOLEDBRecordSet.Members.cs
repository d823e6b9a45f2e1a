using System;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	/// <summary>The cursor the server opened for an executed command and whether it can update.</summary>
	public struct CursorTypeSnapshot
	{
		public TMSCursorType ActualCursorType;
		public bool ActualSCReadOnly;
	}

	public partial class TOLEDBRecordSet
	{
		private const uint DBACCESSOR_ROWDATA = 0x2;
		private const uint DBPART_VALUE = 1;
		private const uint DBPART_LENGTH = 2;
		private const uint DBPART_STATUS = 4;
		private const uint DBPROP_OTHERINSERT = 87;
		private const uint DBPROP_OTHERUPDATEDELETE = 88;
		private const uint DBPROP_SERVERCURSOR = 108;
		private const uint DBPROP_IRowsetUpdate = 134;

		/// <summary>
		/// Splits the data fields into accessors (AssignAccessorBlockForField), allocates the fetch
		/// block for the fields the provider gives in another format than the record's and creates
		/// the accessors. A field of the record is bound at its offset with its status word after
		/// the data; a fetch-block field in its slot (status word, then value and length as
		/// FetchRowIntoFetchBlock reads them).
		/// </summary>
		protected internal void AllocFetchBlock()
		{
			FreeFetchBlock();
			AccessorPlanState Plan = default(AccessorPlanState);
			Plan.UsedIRowsetUpdate = FIRowsetUpdate != null;
			int Size = 0;
			for (int i = 0; i < Fields.Count; i++)
				if (Fields[i].FieldDescKind == TFieldDescKind.fdkData)
				{
					AssignAccessorBlockForField(ref Plan, this, i);
					if (OLEDBAccessUni.IsNeedFetchBlock(Fields[i], ProviderPrimaryVer))
						OLEDBAccessUni.IncFetchBlockOffset(ref Size, Fields[i]);
				}
			FFetchBlockSize = Size;
			if (Size > 0)
			{
				FFetchBlock = Marshal.AllocHGlobal(Size);
				MemUtils.FillChar(FFetchBlock, Size, (byte)0);
			}
			TAccessorBlock[] Blocks = FFetchAccessorData.AccessorBlocks;
			if (Blocks == null)
				return;
			object IFace;
			OLEDBAccessUni.QueryIntf(FIRowset, typeof(IAccessor).TypeHandle, out IFace);
			IAccessor Accessor = (IAccessor)IFace;
			int FetchBlockOffset = 0;
			int BindingSize = Marshal.SizeOf(typeof(DBBINDING));
			for (int b = 0; b < Blocks.Length; b++)
			{
				int[] FieldNums = Blocks[b].FieldNums;
				IntPtr pBindings = Marshal.AllocHGlobal(BindingSize * FieldNums.Length);
				try
				{
					for (int f = 0; f < FieldNums.Length; f++)
					{
						DBBINDING Bind = FieldBinding(FieldNums[f], Blocks[b].BlockType == TAccessorBlockType.abFetchBlock, ref FetchBlockOffset);
						Marshal.StructureToPtr(Bind, CRFunctions.PtrOffset(pBindings, f * BindingSize), false);
					}
					Check(Accessor.CreateAccessor(DBACCESSOR_ROWDATA, (uint)FieldNums.Length, pBindings, 0, out FFetchAccessorData.AccessorBlocks[b].hAcc, IntPtr.Zero), null, IntPtr.Zero);
				}
				finally
				{
					for (int f = 0; f < FieldNums.Length; f++)
					{
						IntPtr pObject = Marshal.ReadIntPtr(CRFunctions.PtrOffset(pBindings, f * BindingSize), (int)Marshal.OffsetOf(typeof(DBBINDING), "pObject"));
						if (pObject != IntPtr.Zero)
							Marshal.FreeHGlobal(pObject);
					}
					Marshal.FreeHGlobal(pBindings);
				}
			}
		}

		private DBBINDING FieldBinding(int FieldNum, bool InFetchBlock, ref int FetchBlockOffset)
		{
			TOLEDBFieldDesc Field = (TOLEDBFieldDesc)Fields[FieldNum];
			DBBINDING Bind = new DBBINDING();
			Bind.iOrdinal = Field.FieldNo;
			Bind.dwPart = DBPART_VALUE | DBPART_STATUS;
			Bind.wType = OLEDBAccessUni.ConvertInternalTypeToOLEDB(Field.DataType, false, DBMSPrimaryVer);
			Bind.bPrecision = (byte)Field.Length;
			Bind.bScale = (byte)Field.Scale;
			if (InFetchBlock)
			{
				int Slot = FetchBlockOffset;
				Bind.obStatus = (uint)Slot;
				Bind.obValue = (uint)(Slot + 4);
				OLEDBAccessUni.IncFetchBlockOffset(ref FetchBlockOffset, Field);
				switch (Field.DataType)
				{
					case 20:
					case 26:
						Bind.obLength = (uint)(Slot + 4);
						Bind.obValue = (uint)(Slot + 8);
						Bind.dwPart |= DBPART_LENGTH;
						break;
					case 13:
						Bind.obLength = (uint)(Slot + 4 + Field.Length);
						Bind.dwPart |= DBPART_LENGTH;
						break;
					case 23:
						Bind.obLength = (uint)(Slot + 4 + OLEDBAccessUni.MaxNonBlobFieldLen);
						Bind.dwPart |= DBPART_LENGTH;
						break;
					case 5:
					case 27:
						Bind.wType = 131; // DBTYPE_NUMERIC
						break;
				}
				Bind.cbMaxLen = (uint)(FetchBlockOffset - (int)Bind.obValue);
			}
			else
			{
				Bind.obStatus = (uint)(DataSize + (FieldNum << 2));
				Bind.obValue = (uint)Field.Offset;
				Bind.cbMaxLen = (uint)Field.Size;
				if (OLEDBAccessUni.IsLargeDataTypeUsed(Field))
				{
					// A long value is read as a stream; its size follows the stream pointer.
					Bind.wType = 13; // DBTYPE_IUNKNOWN
					Bind.obLength = (uint)(Field.Offset + IntPtr.Size);
					Bind.dwPart |= DBPART_LENGTH;
					Bind.cbMaxLen = (uint)IntPtr.Size;
					DBOBJECT StreamObject = new DBOBJECT();
					StreamObject.iid = IID_ISequentialStream;
					Bind.pObject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBOBJECT)));
					Marshal.StructureToPtr(StreamObject, Bind.pObject, false);
				}
			}
			return Bind;
		}

		/// <summary>Releases the accessors and the fetch block.</summary>
		protected internal void FreeFetchBlock()
		{
			TAccessorBlock[] Blocks = FFetchAccessorData.AccessorBlocks;
			IAccessor Accessor = FIRowset as IAccessor;
			if (Blocks != null && Accessor != null)
				for (int b = 0; b < Blocks.Length; b++)
					if (Blocks[b].hAcc != 0)
						Accessor.ReleaseAccessor(Blocks[b].hAcc, IntPtr.Zero);
			FFetchAccessorData.AccessorBlocks = null;
			if (FFetchBlock != IntPtr.Zero)
				Marshal.FreeHGlobal(FFetchBlock);
			FFetchBlock = IntPtr.Zero;
			FFetchBlockSize = 0;
		}

		/// <summary>Clears the fetch block, so no value of the last fetched row is posted with the record.</summary>
		private static void PrepareBufferCursor(ref BufferCursor Cursor, TOLEDBRecordSet Self)
		{
			if (Self.FFetchBlock != IntPtr.Zero)
				MemUtils.FillChar(Self.FFetchBlock, Self.FFetchBlockSize, (byte)0);
		}

		/// <summary>Transmits the pending change of the current row (rowsets in delayed update mode).</summary>
		protected internal void RowsetUpdateCommit()
		{
			UpdateCurrentRow(true);
		}

		/// <summary>Undoes the pending change of the current row (rowsets in delayed update mode).</summary>
		protected internal void RowsetUpdateRollback()
		{
			UpdateCurrentRow(false);
		}

		private void UpdateCurrentRow(bool Commit)
		{
			IRowsetUpdate RowsetUpdate = FIRowsetUpdate as IRowsetUpdate;
			if (RowsetUpdate == null)
				return;
			IntPtr HRowHandle = MemUtils.AllocGCHandle((object)FHRow, true);
			try
			{
				uint Rows;
				IntPtr pRows, pStatus;
				IntPtr pHRow = MemUtils.GetAddrOfPinnedObject(HRowHandle);
				int Status = Commit ? RowsetUpdate.Update(0, 1, pHRow, out Rows, out pRows, out pStatus) : RowsetUpdate.Undo(0, 1, pHRow, out Rows, out pRows, out pStatus);
				OLEDBAccessUni.FreeCoMem(pRows);
				OLEDBAccessUni.FreeCoMem(pStatus);
				Check(Status, null, IntPtr.Zero);
			}
			finally
			{
				MemUtils.FreeGCHandle(HRowHandle);
			}
		}

		/// <summary>
		/// The cursor the server actually opened, read from the executed command's rowset
		/// properties as SetCommandProp asks for them: a server cursor that sees others' inserts is
		/// dynamic, one that sees only their updates is keyset-driven, else static.
		/// </summary>
		private static void ResolveActualCursorType(ref CursorTypeSnapshot Snapshot, TOLEDBRecordSet Self)
		{
			object[] Values = null;
			TOLEDBPropertiesGet PropertiesGet = new TOLEDBPropertiesGet(Self.FCommand.FConnection, DBPROPSET_ROWSET);
			try
			{
				PropertiesGet.AddPropId(DBPROP_SERVERCURSOR);
				PropertiesGet.AddPropId(DBPROP_OTHERINSERT);
				PropertiesGet.AddPropId(DBPROP_OTHERUPDATEDELETE);
				PropertiesGet.AddPropId(DBPROP_IRowsetUpdate);
				PropertiesGet.GetProperties(Self.FCommand.FICommandProperties, ref Values);
			}
			finally
			{
				PropertiesGet.Free();
			}
			if (!Convert.ToBoolean(Values[0]))
				Snapshot.ActualCursorType = TMSCursorType.ctDefaultResultSet;
			else if (Convert.ToBoolean(Values[1]))
				Snapshot.ActualCursorType = TMSCursorType.ctDynamic;
			else if (Convert.ToBoolean(Values[2]))
				Snapshot.ActualCursorType = TMSCursorType.ctKeyset;
			else
				Snapshot.ActualCursorType = TMSCursorType.ctStatic;
			Snapshot.ActualSCReadOnly = !Convert.ToBoolean(Values[3]);
		}
	}
}
