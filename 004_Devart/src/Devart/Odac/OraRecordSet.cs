/*
 * Reads Oracle-style query rows into native record buffers and keeps a movable window of fetched
 * rows for navigation. AllocFetchBlock sizes an unmanaged per-row buffer from the field list.
 * SetNull, GetNull and CallbackDefine address the same record layout: field data first, then a
 * two-byte indicator per field starting at DataSize. Fetched rows sit in blocks of items, each an
 * item header followed by RecordSize bytes. FFetchStart and FFetchEnd give the fetch positions the
 * cached items cover, and the bookmark methods convert between cached items and those positions.
 * The command set through SetCommand supplies the connection, the OCI call style and the
 * non-blocking flag that the other members read.
 */
namespace Devart.Odac {

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using TCommandType = Devart.Dac.TCommandType;
using Devart.Dac.Units;
using Devart.Odac.Units;

[TUnitName("Devart.Odac.OraClassesUni")]
public partial class OraRecordSet : TCRRecordSet {

	internal Boolean FAutoClose;
	internal Boolean FDeferredLobRead;
	internal TThread hExecFetchThread;
	internal TThread hFetchAllThread;
	internal OraCursor FFetchCursor;
	/// <summary>
	/// Unmanaged buffer from AllocFetchBlock, FFetchBlockItemSize bytes per row; zero when nothing
	/// is allocated.
	/// </summary>
	internal IntPtr FFetchBlock;
	internal Int32 FFetchBlockItemSize;
	internal Boolean FPieceFetch;
	internal IntPtr FFetchItems;
	internal Boolean FFetchAbsolute;
	/// <summary>
	/// FFetchStart and FFetchEnd are the fetch positions that the cached items span;
	/// GetBlockFetchPos and GetItemFetchPos derive item positions from them.
	/// </summary>
	internal Int32 FFetchStart;
	internal Int32 FFetchEnd;
	/// <summary>
	/// Created on first use by GetGCHandle and then reused.
	/// </summary>
	internal IntPtr FGCHandle;
	internal Boolean FHasConvertedFields;
	/// <summary>
	/// Created in the constructor; GetEOF waits on it with an infinite timeout.
	/// </summary>
	internal TEvent hEvent;
	internal Boolean FStopFetch;
	internal Boolean FFetching;
	internal Boolean FHasObjectFields;
	internal String FTempFilterText;
	internal Boolean FDisableInitFields;
	internal Boolean FDisconnectedMode;
	/// <summary>
	/// FUseUnicode and FCharLength cache connection values so their getters can still answer when
	/// FConnection is null.
	/// </summary>
	internal Boolean FUseUnicode;
	internal Int32 FCharLength;
	protected internal OraCommand FCommand;
	protected internal OraConnection FConnection;

	/// <summary>
	/// These properties go through getters that refresh the cached fields from the connection when
	/// one is set.
	/// </summary>
	protected internal IntPtr GCHandle { get { return GetGCHandle(); } }
	protected internal Boolean DisconnectedMode { get { return GetDisconnectedMode(); } }
	protected internal Boolean UseUnicode { get { return GetUseUnicode(); } }
	protected internal Int32 CharLength { get { return GetCharLength(); } }

	/// <summary>
	/// Adds up a per-row byte size for top-level fields whose type is complex or converted, then
	/// allocates room for FFetchRows such rows. Each LOB field of type 16 also adds 2 bytes per
	/// row. For example, a single type 23 field of length 10 gives 10+2=12 bytes, which is already
	/// even, so 25 rows need 300 bytes. Any earlier block is freed first.
	/// </summary>
	internal unsafe void AllocFetchBlock() {
		if (FFetchBlock != IntPtr.Zero) {
			FreeFetchBlock();
		}
		TFieldDesc field;
		Int32 I;
		Int32 LobFields = 0;
		FFetchBlockItemSize = 0;
		Int32 LoopTo2 = (FieldCount - 1);
		for (I = 0; I <= LoopTo2; I++) {
			field = Fields[I];
			if (!field.HasParent()) {
				if ((Borland.Delphi.Units.System.ClassOf(this) as OraFieldTypes).IsComplexFieldType(field.DataType) || IsConvertedFieldType(field.DataType)) {
					switch (field.DataType) {
						case 14:
						case 20:
							if (!(Borland.Delphi.Units.System.ClassOf(this) as OraFieldTypes).IsBlobFieldType(field.SubDataType)) {
								// Non-blob string types need the declared length plus one byte.
								FFetchBlockItemSize += field.Length + 1;
							}
							else {
								FFetchBlockItemSize += sizeof(IntPtr);
							}
							break;
						case 26:
						case 30:
							if (!(Borland.Delphi.Units.System.ClassOf(this) as OraFieldTypes).IsBlobFieldType(field.SubDataType)) {
								// Types 26 and 30 need two bytes per character plus two; a length
								// of 5 gives 12.
								FFetchBlockItemSize += field.Length * 2 + 2;
							}
							else {
								FFetchBlockItemSize += sizeof(IntPtr);
							}
							break;
						case 23:
							FFetchBlockItemSize += field.Length + 2; // 2 bytes for lengths
							break;
						case 11:
							FFetchBlockItemSize += 22;
							break;
						case 16:
							FFetchBlockItemSize += sizeof(IntPtr);
							LobFields++;
							break;
						case 27:
						case 28:
						case 115:
							FFetchBlockItemSize += 22;
							break;
						case 116:
							FFetchBlockItemSize += 2*sizeof(IntPtr);
							break;
						default:
							FFetchBlockItemSize += sizeof(IntPtr);
							break;
					}
					// Rounds the running total up to an even number, because + binds tighter than
					// &: 13 becomes 14 and 12 stays 12.
					FFetchBlockItemSize = FFetchBlockItemSize + 1 & (~1);
				}
			}
		}
		// When no field contributes, no block is allocated and FFetchBlock stays zero from
		// FreeFetchBlock above.
		if (FFetchBlockItemSize > 0) {
			FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows + LobFields * FFetchRows * 2);
		}
	}

	/// <summary>
	/// Works when nothing is allocated and resets both fields, so AllocFetchBlock and SetProp can
	/// call it without checking first.
	/// </summary>
	internal void FreeFetchBlock() {
		if (FFetchBlock != IntPtr.Zero)
			Marshal.FreeHGlobal(FFetchBlock);
		FFetchBlock = IntPtr.Zero;
		FFetchBlockItemSize = 0;
	}

	internal Boolean GetNonBlocking() {
		Boolean Result;
		Result = FCommand.FNonBlocking;
		return Result;
	}

	internal IntPtr GetGCHandle() {
		IntPtr Result;
		if (FGCHandle == IntPtr.Zero) {
			FGCHandle = MemUtils.AllocGCHandle(this, false);
		}
		Result = FGCHandle;
		return Result;
	}

	/// <summary>
	/// Takes the connection's value when a connection is set; otherwise it returns the last cached
	/// value.
	/// </summary>
	internal Boolean GetUseUnicode() {
		Boolean Result;
		if (FConnection != null) {
			FUseUnicode = FConnection.FUseUnicode;
		}
		Result = FUseUnicode;
		return Result;
	}

	internal Int32 GetCharLength() {
		Int32 Result;
		if (FConnection != null) {
			FCharLength = FConnection.FCharLength;
		}
		Result = FCharLength;
		return Result;
	}

	/// <summary>
	/// True only for data types 11, 27, 28 and 31. AllocFetchBlock uses it to decide which fields
	/// need fetch-block space.
	/// </summary>
	internal Boolean IsConvertedFieldType(UInt16 DataType) {
		Boolean result;
		if ((DataType == 11) || (DataType == 27) || (DataType == 28) || (DataType == 31)) {
			result = true;
		}
		else
			result = false;
		return result;
	}

	protected internal override void CreateCommand() {
		SetCommand(new OraCommand());
	}

	/// <summary>
	/// If Value is not an OraCommand, FCommand becomes null and FConnection keeps its previous
	/// value.
	/// </summary>
	protected internal override void SetCommand(TCRCommand Value) {
		base.SetCommand(Value);
		FCommand = Value as OraCommand;
		if (FCommand != null) {
			FConnection = FCommand.FConnection;
		}
	}

	/// <summary>
	/// Cursor parameters also force field initialisation on prepare, on top of whatever the base
	/// class requires.
	/// </summary>
	protected internal override Boolean NeedInitFieldsOnPrepare() {
		Boolean result;
		if (base.NeedInitFieldsOnPrepare() || HasCursorParams()) {
			result = true;
		}
		else
			result = false;
		return result;
	}

	protected internal override void InternalOpen([DefaultParameterValue(false)] Boolean DisableInitFields) {
		base.InternalOpen(DisableInitFields);
	}

	/// <summary>
	/// Chooses the describe routine by the command's OCI call style. For any other style the result
	/// is false and OraCall.CheckOCI is called.
	/// </summary>
	protected internal Boolean GetFieldDesc(Int32 FieldNo, ref TCRFieldDesc Field, Boolean LongString, Boolean FlatBuffer) {
		Boolean result;
		if (FCommand.FOCICallStyle == OciCallStyle.OCI73) {
			result = GetFieldDesc7(FieldNo, ref Field, LongString, FlatBuffer);
		}
		else if (FCommand.FOCICallStyle == OciCallStyle.OCI80) {
			result = GetFieldDesc8(FieldNo, ref Field, LongString, FlatBuffer);
		}
		else {
			result = false;
			OraCall.CheckOCI();
		}
		return result;
	}

	/// <summary>
	/// Two bytes per field, which matches the indicator area that SetNull and GetNull use; 5 fields
	/// give 10 bytes.
	/// </summary>
	public override UInt16 GetIndicatorSize() {
		UInt16 Result;
		Result = (UInt16)(FieldCount << 1);
		return Result;
	}

	/// <summary>
	/// At the end of the cached list, with no exec-fetch thread, this blocks on hEvent before the
	/// base check runs. When that thread exists it reports end of data at once.
	/// </summary>
	public override Boolean GetEOF() {
		Boolean Result;
		if (((IntPtr)CurrentItem == IntPtr.Zero) || ((IntPtr)CurrentItem.Next == IntPtr.Zero)) {
			if (hExecFetchThread == null) {
				hEvent.WaitFor(0xFFFFFFFF);
			}
			else {
				Result = true;
				return Result;
			}
		}
		Result = base.GetEOF();
		return Result;
	}

	/// <summary>
	/// Fetching backwards needs a cursor reference marked scrollable; without one, the bookmark and
	/// SetToBegin overrides use the base behaviour.
	/// </summary>
	protected internal override Boolean CanFetchBack() {
		Boolean Result;
		if ((FCommand.FCursorRef == null) || !FCommand.FCursorRef.FScrollable) {
			Result = false;
		}
		else
			Result = true;
		return Result;
	}

	/// <summary>
	/// Unlinks every item starting from FirstItem. Only items flagged 238 are returned to BlockMan,
	/// and only in piece-fetch mode. Both list ends are zero afterwards.
	/// </summary>
	protected internal void FreeAllItems() {
		PItemHeader CurItem;
		while ((IntPtr)FirstItem != IntPtr.Zero) {
			CurItem = FirstItem;
			FirstItem = CurItem.Next;
			if ((CurItem.Flag == 238) && FPieceFetch) {
				BlockMan.FreeItem(CurItem);
			}
		}
		LastItem = (PItemHeader)IntPtr.Zero;
	}

	/// <summary>
	/// Clears the fetch-all thread when one is set. Without such a thread it returns early when
	/// there is no command or the command is non-blocking. Next it sorts the rows when the command
	/// is non-blocking and index fields exist, then raises FAfterFetchAll with true only when E is
	/// null.
	/// </summary>
	protected internal void EndFetchAll(Exception E) {
		if (hFetchAllThread != null) {
			hFetchAllThread = null;
		}
		else if ((FCommand == null) || GetNonBlocking()) {
			return;
		}
		if (GetNonBlocking() && (IndexFields.Count > 0)) {
			SortItems();
		}
		if (FAfterFetchAll != null) {
			FAfterFetchAll(E == null);
		}
		// In non-blocking mode an OraError2 goes to the connection's error handler, and the
		// operation aborts if the handler leaves Handled false.
		if (FCommand.FNonBlocking && (E is OraError2)) {
			Boolean Handled = true;
			FConnection.DoError(E as OraError2, ref Handled);
			if (Handled == false) {
				SysUtils.Abort();
			}
		}
	}

	/// <summary>
	/// Piecewise define callback. It finds the field whose Handle matches Define and reads that
	/// row's blob through the GC handle stored in FFetchItems at a stride of RecordSize plus the
	/// item header. It then appends a new piece of PieceSize bytes and hands back the piece's data
	/// and Used pointer. Ind points at the field's indicator. With RecordSize 40, a 16-byte header,
	/// DataSize 32, field index 2 and Iter 3, Ind = FFetchItems + 56*3 + 16 + 32 + 4 = +220.
	/// </summary>
	protected internal unsafe Int32 CallbackDefine(IntPtr Define, UInt32 Iter, ref IntPtr Buf, ref IntPtr BufLen, ref Byte PieceStatus, ref IntPtr Ind) {
		Int32 Result;
		UInt16 I;
		IntPtr RecBuf;
		TBlob BlobObj;
		UInt32 PieceSizeL;
		PPieceHeader PieceL = default(PPieceHeader);
		I = 0;
		while ((I < FieldCount) && (Fields[I].Handle != Define)) {
			I++;
		}
		if (I >= FieldCount) {
			// The define handle must belong to one of the fields; otherwise the assertion fails
			// before any buffer is touched.
			Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12776);
		}
		RecBuf = Marshal.ReadIntPtr(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (Int32)Iter + sizeof(TItemHeader)/* skip item header */ + Fields[I].Offset);
		BlobObj = MemUtils.GetGCHandleTarget(RecBuf) as TBlob;
		PieceSizeL = (UInt32)BlobObj.PieceSize;
		TBlob.AllocPiece(Borland.Delphi.Units.System.ClassOf(BlobObj) as TBlob.TBlobClass, ref PieceL, (Int32)PieceSizeL);
		BlobObj.AppendPiece(PieceL);
		Buf = MemData.PieceData(PieceL);
		// Used starts at the full piece size, so the value BufLen points to equals the piece's
		// capacity.
		PieceL.Used = (Int32)PieceSizeL;
		BufLen = MemData.PieceUsedPtr(PieceL);
		Ind = CRFunctions.PtrOffset(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (Int32)Iter + sizeof(TItemHeader) + DataSize + (I << 1));
		// For OCIVersion values from 8160 up to, but not including, 9000, the indicator pointer
		// moves back by Iter*2 bytes, because -(Int32)Iter<<1 is (-Iter)<<1. Iter 3 moves it back
		// 6 bytes.
		if (OraCall.OCIVersion >= 8160 && OraCall.OCIVersion < 9000)
			Ind = CRFunctions.PtrOffset(Ind, -(Int32)Iter<<1);
		PieceStatus = 2;
		Result = -24200;
		return Result;
	}

	/// <summary>
	/// Fetches 25 rows at a time by default and creates hEvent before any fetch can wait on it.
	/// </summary>
	public OraRecordSet() : base() {
		FRequireEmptyStrToNull = true;
		FFetchRows = 25;
		hEvent = new TEvent(IntPtr.Zero, true, true, "", false);
		FHasObjectFields = false;
	}

	/// <summary>
	/// Prepares the command only when it is not a cursor and not yet prepared, and records that in
	/// A. The finally block unprepares only what this call prepared, and only in blocking mode,
	/// even when execution throws. Non-blocking, non-cursor commands are marked for forced
	/// unprepare instead.
	/// </summary>
	public override void ExecCommand() {
		Boolean A;
		if ((CommandType != TCommandType.ctCursor) && !Prepared) {
			A = true;
		}
		else
			A = false;
		if (A) {
			FCommand.Prepare();
		}
		try {
			base.ExecCommand();
			InitFetchCursor();
			SetCommandType();
			FCommand.FForceUnprepare = FCommand.FNonBlocking && (CommandType != TCommandType.ctCursor);
		}
		finally {
			if (!FCommand.FNonBlocking && (CommandType != TCommandType.ctCursor)) {
				if (A && FCommand.GetPrepared()) {
					FCommand.Unprepare();
				}
			}
		}
	}

	/// <summary>
	/// Only sets FStopFetch; nothing here waits for a fetch to stop.
	/// </summary>
	public override void BreakFetch() {
		FStopFetch = true;
	}

	/// <summary>
	/// Reads mode, Unicode flag and char length into their cached fields before base.Disconnect
	/// runs, so later reads can come from the cache.
	/// </summary>
	public override void Disconnect() {
		GetDisconnectedMode();
		GetUseUnicode();
		GetCharLength();
		base.Disconnect();
	}

	public override TFieldDesc.FieldDescKind2 GetFieldDescType() {
		TFieldDesc.FieldDescKind2 Result;
		Result = OraFieldDesc.OraFieldKind.Native;
		return Result;
	}

	/// <summary>
	/// FieldNo is 1-based. The indicator for field 3 is at DataSize+4 and gets -1 for null or 0
	/// otherwise. For fields whose slot holds a GC handle, the referenced object's own indicator or
	/// IsNull is kept in step, and blobs are cleared when set to null. Child fields go to
	/// PutChildField with a zero pointer.
	/// </summary>
	public override void SetNull(UInt16 FieldNo, IntPtr RecBuf, Boolean Value) {
		TFieldDesc aIFieldDescItem;
		aIFieldDescItem = Fields[FieldNo - 1];
		if (!aIFieldDescItem.HasParent()) {
			Int16 aL;
			if (Value)
				aL = -1;
			else
				aL = 0;
			Marshal.WriteInt16(RecBuf, DataSize + ((FieldNo - 1) << 1), aL);
			TBlob aBlob;
			if (Value && (Borland.Delphi.Units.System.ClassOf(this) as OraFieldTypes).IsBlobFieldType(aIFieldDescItem.DataType)) {
				aBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as TBlob;
				if (aBlob != null)
					aBlob.Clear();
			}
			switch (aIFieldDescItem.DataType) {
				case 112:
				case 113:
					OraTypedSharedObject atgObjRefArray;
					atgObjRefArray = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as OraTypedSharedObject;
					if (atgObjRefArray != null)
						Marshal.WriteInt16(atgObjRefArray.FIndicator, aL);
					break;
				case 115:
					OraSharedObject sharedObj;
					sharedObj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as OraSharedObject;
					if (sharedObj != null)
						Marshal.WriteInt16(sharedObj.FIndicator, aL);
					break;
				case 109:
				case 110:
				case 111:
					OraDateTime ghsObjRef;
					ghsObjRef = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as OraDateTime;
					if (ghsObjRef != null)
						Marshal.WriteInt16(ghsObjRef.FIndicator, aL);
					break;
				case 15:
				case 17:
				case 18:
					OraDBObject vBCDBufItem;
					vBCDBufItem = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as OraDBObject;
					if (vBCDBufItem != null)
						vBCDBufItem.IsNull = Value;
					break;
			}
		}
		else
			PutChildField(aIFieldDescItem, RecBuf, IntPtr.Zero);
	}

	/// <summary>
	/// Types 15, 17 and 18 ask their object; all others compare the field's indicator with -1. A
	/// non-null type 8 value is reported null unless its bytes pass the range check below. Any null
	/// result is finally passed to GetNullByBlob, which decides the returned value.
	/// </summary>
	public override Boolean GetNull(UInt16 FieldNo, IntPtr RecBuf) {
		Boolean Result;
		TFieldDesc aIFieldDescItem;
		aIFieldDescItem = Fields[FieldNo - 1];
		if (!aIFieldDescItem.HasParent()) {
			OraDBObject TempBCD;
			switch (aIFieldDescItem.DataType) {
				case 15:
				case 17:
				case 18:
					TempBCD = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, aIFieldDescItem.Offset)) as OraDBObject;
					Result = TempBCD.IsNull;
					break;
				default:
					Result = Marshal.ReadInt16(RecBuf, DataSize + ((FieldNo - 1) << 1)) == -1;
					break; // Indicator field
			}
			if (!Result) {
				switch (aIFieldDescItem.DataType) {
					case 8:
						IntPtr Buf;
						Buf = CRFunctions.PtrOffset(RecBuf, aIFieldDescItem.Offset);
						// Not null only when byte 0 is above 100, the Int16 at offset 2 is
						// nonzero, byte 4 is in 1..24, and bytes 5 and 6 are each in 1..60.
						if ((Marshal.ReadByte(Buf, 0) > 100) && (Marshal.ReadInt16(Buf, 2) != 0) && (Marshal.ReadByte(Buf, 4) >= 1) && (Marshal.ReadByte(Buf, 5) >= 1) && (Marshal.ReadByte(Buf, 6) >= 1) && (Marshal.ReadByte(Buf, 4) <= 24) && (Marshal.ReadByte(Buf, 5) <= 60) && (Marshal.ReadByte(Buf, 6) <= 60)) {
							Result = false;
						}
						else {
							Result = true;
						}
						break;
				}
			}
		}
		else
			Result = GetChildFieldIsNull(aIFieldDescItem, RecBuf);
		if (Result)
			Result = GetNullByBlob(FieldNo, RecBuf);
		return Result;
	}

	/// <summary>
	/// Child fields and other formats go to the base class. A failed conversion does not propagate:
	/// dfMSecs writes MSecsPerDay and dfDateTime writes 0.0. LastError is set during the fallback
	/// and cleared again.
	/// </summary>
	public override void GetDateFromBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format) {
		if (Field.HasParent()) {
			base.GetDateFromBuf(Buf, Field, Date, Format);
		}
		else {
			switch (Format) {
				case TDateFormat.dfMSecs:
					try {
						Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits(OraClassesUni.OraDateToMSecs(Buf)));
					}
					catch (EConvertError E) {
						Borland.Delphi.Units.System.LastError = E;
						Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits(SysUtils.MSecsPerDay));
						Borland.Delphi.Units.System.LastError = null;
					}
					break;
				case TDateFormat.dfDateTime:
					try {
						TDateTime aOptr;
						aOptr = OraClasses.OraDateToDateTime(Buf);
						Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits((Double)aOptr));
					}
					catch (EConvertError E) {
						Borland.Delphi.Units.System.LastError = E;
						Marshal.WriteInt64(Date, 0);
						Borland.Delphi.Units.System.LastError = null;
					}
					break;
				default:
					base.GetDateFromBuf(Buf, Field, Date, Format);
					break;
			}
		}
	}

	/// <summary>
	/// The reverse of GetDateFromBuf for top-level fields, with no fallback on conversion errors.
	/// </summary>
	public override void PutDateToBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format) {
		if (Field.HasParent()) {
			base.PutDateToBuf(Buf, Field, Date, Format);
		}
		else {
			switch (Format) {
				case TDateFormat.dfMSecs:
					OraClassesUni.MSecsToOraDate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date)), Buf);
					break;
				case TDateFormat.dfDateTime:
					OraClasses.DateTimeToOraDate((TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date)), Buf);
					break;
				default:
					base.PutDateToBuf(Buf, Field, Date, Format);
					break;
			}
		}
	}

	/// <summary>
	/// Types 107 and 117 copy Field.Size bytes unless EOL conversion is needed. The Unicode variant
	/// takes a character count, so a Size of 20 becomes 10.
	/// </summary>
	public override void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest, Boolean NeedConvert) {
		switch (Field.DataType) {
			case 107:
				if (((TCRRecordSet)this).NeedConvertEOL()) {
					MemData.AddCRString(FieldBuf, Dest, Field.Size);
				}
				else {
					MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
				}
				break;
			case 117:
				if (((TCRRecordSet)this).NeedConvertEOL()) {
					MemData.AddCRUnicode(FieldBuf, Dest, Field.Size/2);
				}
				else {
					MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
				}
				break;
			default:
				base.GetFieldData(Field, FieldBuf, Dest, NeedConvert);
				break;
		}
	}

	/// <summary>
	/// True only when the command's SQL type is 34 and it has cursor parameters.
	/// </summary>
	public override Boolean FieldListDependsOnParams() {
		Boolean result;
		if (FCommand != null && FCommand.FSQLType == 34 && HasCursorParams()) {
			result = true;
		}
		else
			result = false;
		return result;
	}

	/// <summary>
	/// For top-level fields, blob types are skipped unless WithBlob is set. Each listed type stores
	/// a GC handle to a TSharedObject, which is freed before the base class releases the rest.
	/// </summary>
	public override void FreeComplexFields(IntPtr RecBuf, Boolean WithBlob) {
		TFieldDesc Field;
		Int32 I;
		Int32 LoopTo1 = (FieldCount - 1);
		for (I = 0; I <= LoopTo1; I++) {
			Field = Fields[I];
			if (!Field.HasParent() && (!(Borland.Delphi.Units.System.ClassOf(this) as OraFieldTypes).IsBlobFieldType(Field.DataType) | WithBlob)) {
				TSharedObject SharedObj;
				switch (Field.DataType) {
					case 15:
					case 16:
					case 17:
					case 18:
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
					case 115:
					case 116:
					case 123:
						SharedObj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TSharedObject;
						SharedObj.Free();
						break;
				}
			}
		}
		base.FreeComplexFields(RecBuf, WithBlob);
	}

	/// <summary>
	/// For object-like types, null orders before non-null and two nulls are equal. RecBuf1's value
	/// is read in place for top-level fields or copied into a 4001-byte temporary buffer for child
	/// fields. CompareFieldValue reads RecBuf2 itself.
	/// </summary>
	public override Int32 CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc, [DefaultParameterValue(default(TCompareOptions))] TCompareOptions Options) {
		Boolean RecBuf2Null;
		Int32 Result;
		UInt16 DataType;
		IntPtr FieldBuf = IntPtr.Zero;
		IntPtr Buffer = IntPtr.Zero;
		Boolean RecBuf1Null;
		IntPtr Buf;
		switch (FieldDesc.DataType) {
			case 109:
			case 110:
			case 111:
			case 112:
			case 113:
			case 115:
				FieldBuf = IntPtr.Zero;
				Buffer = IntPtr.Zero;
				try {
					if (FieldDesc.ParentField == null) {
						Buf = CRFunctions.PtrOffset(RecBuf1, FieldDesc.Offset);
						RecBuf1Null = GetNull(FieldDesc.FieldNo, RecBuf1);
					} else {
						FieldBuf = Marshal.AllocHGlobal(4001);
						Buf = FieldBuf;
						GetField(FieldDesc.FieldNo, RecBuf1, Buf, false, out RecBuf1Null);
					}
					RecBuf2Null = GetNull(FieldDesc.FieldNo, RecBuf2);

					if (RecBuf1Null && !RecBuf2Null) {
						Result = -1;  // RecBuf1 is less then RecBuf2
					}
					else if (!RecBuf1Null && RecBuf2Null) {
						Result = 1;  // RecBuf1 greater then RecBuf2
					}
					else if (RecBuf1Null && RecBuf2Null) {
						Result = 0;
					}
					else {
						DataType = FieldDesc.DataType;
						Result = CompareFieldValue(Buf, DataType, FieldDesc, RecBuf2, Options);
					}
				} finally {
					// The temporary buffer is freed even when a read or the comparison throws.
					if (FieldBuf != IntPtr.Zero) {
						Marshal.FreeHGlobal(FieldBuf);
					}
					if (Buffer != IntPtr.Zero) {
						Marshal.FreeHGlobal(Buffer);
					}
				}
				break;
			default:
				Result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);
				break;
		}
		return Result;
	}

	public override Boolean IsEncryptableDataType(UInt16 DataType) {
		Boolean result;
		// Accepts types 102 and 103 (the range stops below 104), type 123, and whatever the base
		// class accepts.
		if ((DataType >= 102 && DataType < 104) || DataType == 123 || base.IsEncryptableDataType(DataType)) {
			result = true;
		}
		else
			result = false;
		return result;
	}

	/// <summary>
	/// Maps each encryptable type added here to the type used after decryption; all others go to
	/// the base class.
	/// </summary>
	public override UInt16 GetDecryptDataType(UInt16 DataType) {
		UInt16 Result;
		switch (DataType) {
			case 102:
				Result = 13;
				break;
			case 103:
				Result = 14;
				break;
			case 123:
				Result = 30;
				break;
			default:
				Result = base.GetDecryptDataType(DataType);
				break;
		}
		return Result;
	}

	/// <summary>
	/// With a scrollable cursor and a cache that does not start at position 0, it drops the cached
	/// items and asks for an absolute fetch starting from 0.
	/// </summary>
	public override void SetToBegin() {
		base.SetToBegin();
		if (CanFetchBack() && (FFetchStart != 0)) {
			FFetchAbsolute = true;
			FreeAllItems();
			FFetchStart = 0;
			FFetchEnd = 0;
		}
	}

	/// <summary>
	/// In piece-fetch mode, Order is the item's fetch position. Otherwise RefreshIteration is the
	/// block's starting position and Order is the item's index in the block. With a 16-byte block
	/// header and a 56-byte item size, an item at block+16+112 gives Order 2.
	/// </summary>
	public override unsafe void GetBookmark(PRecBookmark Bookmark) {
		if (CanFetchBack()) {
			Bookmark.Item = CurrentItem;
			if ((IntPtr)CurrentItem != IntPtr.Zero) {
				if (FPieceFetch) {
					Bookmark.Order = GetItemFetchPos(CurrentItem);
				}
				else {
					Bookmark.RefreshIteration = GetBlockFetchPos(CurrentItem.Block);
					Int32 itemSize = RecordSize + sizeof(TItemHeader);
					Bookmark.Order = (CRFunctions.PtrSubstract((IntPtr)CurrentItem, (IntPtr)CurrentItem.Block) - sizeof(TBlockHeader)) / itemSize;
				}
			}
		}
		else {
			base.GetBookmark(Bookmark);
		}
	}

	/// <summary>
	/// Reuses the bookmarked item when it is still valid. When the target is near the cached
	/// window, it fetches forward or backward toward it. Otherwise it drops the cache and fetches
	/// absolutely at the target position. A bookmark with no item leaves no current row.
	/// </summary>
	public override void SetToBookmark(PRecBookmark Bookmark) {
		FetchPosition dLocalsRec = new FetchPosition();
		if (CanFetchBack()) {
			if ((IntPtr)Bookmark.Item != IntPtr.Zero) {
				FBOF = false;
				FEOF = false;
				if (FPieceFetch) {
					Int32 I;
					Int32 LoopTo;
					Int32 LoopTo1;
					PItemHeader item = Bookmark.Item;
					// An item is still valid only while it carries flag 238 and sits at the same
					// fetch position it had when the bookmark was taken.
					if ((item.Flag == 238) && (Bookmark.Order == GetItemFetchPos(Bookmark.Item))) {
						CurrentItem = Bookmark.Item;
					}
					else if ((Bookmark.Order >= FFetchStart - (BlockMan.DefaultItemCount / 2)) && (Bookmark.Order < FFetchEnd + (BlockMan.DefaultItemCount / 2))) {
						if (Bookmark.Order < FFetchStart) {
							LoopTo = FFetchStart - 1;
							for (I = Bookmark.Order; I <= LoopTo; I++) {
								Fetch(true);
							}
							CurrentItem = FirstItem;
						}
						else if (Bookmark.Order > FFetchEnd) {
							LoopTo1 = FFetchEnd;
							for (I = Bookmark.Order; I >= LoopTo1; I--) {
								Fetch(false);
							}
							CurrentItem = LastItem;
						}
					}
					else {
						FreeAllItems();
						FFetchAbsolute = true;
						FFetchStart = Bookmark.Order;
						FFetchEnd = Bookmark.Order;
						FirstItem = (PItemHeader)IntPtr.Zero;
						LastItem = (PItemHeader)IntPtr.Zero;
						Fetch(false);
						CurrentItem = FirstItem;
					}
				}
				else {
					PItemHeader item = Bookmark.Item;
					if ((item.Flag == 238) && (Bookmark.RefreshIteration == GetBlockFetchPos(Bookmark.Item.Block))) {
						CurrentItem = Bookmark.Item;
					}
					else {
						// The absolute target is the block's starting position plus the index
						// within it, as GetBookmark stored them.
						dLocalsRec.AFetchStart = Bookmark.RefreshIteration + Bookmark.Order;
						// This window is one FFetchRows batch on each side. With 25 rows and a
						// cache spanning 100 to 150, targets 75 to 174 need at most one Fetch.
						if ((dLocalsRec.AFetchStart >= FFetchStart - FFetchRows) && (dLocalsRec.AFetchStart < FFetchEnd + FFetchRows)) {
							if (dLocalsRec.AFetchStart < FFetchStart) {
								Fetch(true);
							}
							else if (dLocalsRec.AFetchStart > FFetchEnd) {
								Fetch(false);
							}
							// Searches the first block from FFetchEnd minus its used items, then
							// the next block from FFetchStart, the same starting points
							// GetBlockFetchPos returns.
							if (!LocateItemInBlock(this, ref dLocalsRec, BlockMan.FirstBlock, FFetchEnd - BlockMan.FirstBlock.UsedItems)) {
								LocateItemInBlock(this, ref dLocalsRec, BlockMan.FirstBlock.Next, FFetchStart);
							}
						}
						else {
							FreeAllItems();
							FFetchAbsolute = true;
							FFetchStart = dLocalsRec.AFetchStart;
							FFetchEnd = dLocalsRec.AFetchStart;
							FirstItem = (PItemHeader)IntPtr.Zero;
							LastItem = (PItemHeader)IntPtr.Zero;
							Fetch(false);
							CurrentItem = FirstItem;
						}
						// Cuts the list at both ends so navigation stops at the cached rows.
						if ((IntPtr)FirstItem != IntPtr.Zero) {
							FirstItem.Prev = (PItemHeader)IntPtr.Zero;
						}
						if ((IntPtr)LastItem != IntPtr.Zero) {
							LastItem.Next = (PItemHeader)IntPtr.Zero;
						}
					}
				}
			}
			else {
				CurrentItem = (PItemHeader)IntPtr.Zero;
			}
		}
		else {
			base.SetToBookmark(Bookmark);
		}
	}

	/// <summary>
	/// Two-block model: the first block ends at FFetchEnd, and any other block starts at
	/// FFetchStart. With FFetchEnd 150 and 25 used items, the first block starts at 125.
	/// </summary>
	public Int32 GetBlockFetchPos(PBlockHeader Block) {
		Int32 Result;
		if (Block == BlockMan.FirstBlock) {
			Result = FFetchEnd - BlockMan.FirstBlock.UsedItems;
		}
		else {
			Result = FFetchStart;
		}
		return Result;
	}

	/// <summary>
	/// Walks Prev links back to FirstItem and adds one per step, so the cost grows with distance.
	/// The third item after FirstItem with FFetchStart 40 gets 42.
	/// </summary>
	public Int32 GetItemFetchPos(PItemHeader Item) {
		Int32 Result;
		Result = FFetchStart;
		while (((IntPtr)Item != IntPtr.Zero) && ((IntPtr)Item != (IntPtr)FirstItem)) {
			Item = Item.Prev;
			Result++;
		}
		return Result;
	}

	/// <summary>
	/// FConnection becomes null when Value is not an OraConnection.
	/// </summary>
	public override void SetConnection(TCRConnection Value) {
		base.SetConnection(Value);
		FConnection = Value as OraConnection;
	}

	public override Boolean SetProp(Int32 Prop, [In] [Variant] Object Value) {
		Boolean result = true;
		switch (Prop) {
			case 21:
				// The current fetch block is released before the base class handles property 21.
				FreeFetchBlock();
				result = base.SetProp(Prop, Value);
				break;
			case 50: // prFieldsAsString
				FCommand.FFieldsAsString = Convert.ToBoolean(Value);
				break;
			case 1003: // prAutoClose
				FAutoClose = Convert.ToBoolean(Value);
				break;
			case 1007: // prDeferredLobRead
				FDeferredLobRead = Convert.ToBoolean(Value);
				break;
			default:
				result = base.SetProp(Prop, Value);
				break;
		}
		return result;
	}

	/// <summary>
	/// The cases handled here come from this record set or its command; all others go to the base
	/// class.
	/// </summary>
	public override Boolean GetProp(Int32 Prop, [Variant] out Object Value) {
		Boolean result = true;
		switch (Prop) {
			case 23: // prFetched
				Value = FCommand.FFetchedRows;
				break;
			case 1003: // prAutoClose
				Value = FAutoClose;
				break;
			case 1007: // prDeferredLobRead
				Value = FDeferredLobRead;
				break;
			case 1032: // prHasObjectFields
				Value = FHasObjectFields;
				break;
			default:
				result = base.GetProp(Prop, out Value);
				break;
		}
		return result;
	}

	/// <summary>Locals the fetch routines share: the block being filled and its layout.</summary>
	private struct FetchState {
		/// <summary>
		/// Target fetch position or batch start, plus the block, its filled row count and the item
		/// size.
		/// </summary>
		public int AFetchStart;
		public PBlockHeader Block;
		public int Fetched;
		public int ItemSize;
	}

	/// <summary>Locals shared with LocateItemInBlock: the fetch position looked for.</summary>
	private struct FetchPosition {
		public int AFetchStart;
		public PBlockHeader Block;
		public int Fetched;
		public int ItemSize;
	}

	/// <summary>
	/// Runs only when converted fields exist. For row slots of a.Block from index a.Fetched up to
	/// FFetchRows-1, it frees the object behind each top-level type 31 field with a nonzero
	/// SubDataType. A row's data sits after the block header, row*ItemSize, and the item header.
	/// </summary>
	private static unsafe void FreeConvertedLobs([In] ref FetchState a, [In] OraRecordSet Self) {
		if (Self.FHasConvertedFields) {
			UInt16 I;
			TFieldDesc field;
			Int32 LoopTo1;
			Int32 I1;
			Int32 LoopTo2;
			I = a.Fetched;
			Int32 LoopTo = (Self.FFetchRows - 1);
			for (I1 = I; I1 <= LoopTo; I1++) {
				IntPtr FetchItem = CRFunctions.PtrOffset((IntPtr)a.Block, sizeof(TBlockHeader) + I1 * a.ItemSize + sizeof(TItemHeader)); // skip block and item headers
				LoopTo1 = (Self.FieldCount - 1);
				for (LoopTo2 = 0; LoopTo2 <= LoopTo1; LoopTo2++) {
					field = Self.Fields[LoopTo2];
					if (!field.HasParent()) {
						switch (field.DataType) {
							case 31:
								if (field.SubDataType != 0) {
									IntPtr RecBufT = Marshal.ReadIntPtr(FetchItem, field.Offset);
									TSharedObject TempObject = MemUtils.GetGCHandleTarget(RecBufT) as OraDateTime;
									TempObject.Free();
								}
								break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// For every row slot in the block except those flagged 221, frees complex fields, blobs
	/// included.
	/// </summary>
	private static unsafe void FreeRowComplexFields([In] ref FetchState a, [In] OraRecordSet Self) {
		if (Self.HasComplexFields) {
			Int32 LoopTo = (Self.FFetchRows - 1);
			for (Int32 I = 0; I <= LoopTo; I++) {
				PItemHeader item = (PItemHeader)CRFunctions.PtrOffset((IntPtr)a.Block, sizeof(TBlockHeader) + I * a.ItemSize);
				if (item.Flag != 221) {
					Self.FreeComplexFields(CRFunctions.PtrOffset((IntPtr)item, sizeof(TItemHeader)), true);
				}
			}
		}
	}

	/// <summary>
	/// Builds a two-block list, Block1 then Block2, with both outer ends cleared.
	/// </summary>
	private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2) {
		Block1.Prev = (PBlockHeader)IntPtr.Zero;
		Block1.Next = Block2;
		Block2.Next = (PBlockHeader)IntPtr.Zero;
		Block2.Prev = Block1;
	}

	/// <summary>
	/// True when the target lies in the range from ABlockFetchStart up to, but not including, that
	/// start plus UsedItems; CurrentItem is then set by index. With a start of 125, 25 used items
	/// and a target of 130, the item is at block header + 5*itemSize. The located item must carry
	/// flag 238.
	/// </summary>
	private static unsafe Boolean LocateItemInBlock([In] OraRecordSet Self, [In] ref FetchPosition a, PBlockHeader Block, Int32 ABlockFetchStart) {
		Boolean result;
		if (((IntPtr)Block != IntPtr.Zero) && (a.AFetchStart >= ABlockFetchStart && a.AFetchStart < ABlockFetchStart + Block.UsedItems)) {
			result = true;
		}
		else
			result = false;
		if (result) {
			Int32 itemSize = Self.RecordSize + sizeof(TItemHeader);
			Self.CurrentItem = (PItemHeader)CRFunctions.PtrOffset((IntPtr)Block, sizeof(TBlockHeader) + (a.AFetchStart - ABlockFetchStart) * itemSize);
			if (Self.CurrentItem.Flag != 238) {
				Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15054);
			}
		}
		return result;
	}

	static OraRecordSet() {
		// Runs OraClassesUni's class constructor first, so its static state is set up before this
		// type is used.
		RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
	}
}
}
