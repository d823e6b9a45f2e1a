/*
 * Turns the rows that a TPgSQLCommand returns into a block-based record set, and builds the field
 * descriptors from the columns the server describes. Preparing picks the fetch cursor and the
 * command type. InternalInitFields builds one field descriptor per described column. ExecFetch
 * runs the command and then fetches. InternalFetch has the connection's protocol fill one block,
 * calling ReceiveFetchBuffer for each value it reads. The command's cursor state (executed,
 * fetching, fetching all, fetched) is shared with the command; it decides when fetching stops and
 * when the portal is closed and the command unprepared. Fields that hold objects keep a GC handle
 * in the record buffer, so blocks are cleared, freed, copied and compared field by field through
 * those handles.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.PgDac
{
using Devart.Dac;
using Devart.Dac.Units;

public partial class TPgSQLRecordSet : TCRRecordSet
{
	/// <summary>
	/// Typed view of the command, kept by SetCommand; the command's FRecordSet points back to this
	/// record set.
	/// </summary>
	internal TPgSQLCommand FCommand;
	/// <summary>
	/// Cursor whose statement handle is fetched from and described: either the command's first
	/// output cursor or its FCursorRef, as chosen by InitFetchCursor.
	/// </summary>
	internal TPgCursor FFetchCursor;
	internal TCreateFieldObjectFunc FCreateFieldObjectFunc;
	/// <summary>
	/// Maps a column position, as the protocol reports it, to that field's index in FFields;
	/// ReceiveFetchBuffer looks up FTopFields[Col]. InternalInitFields rebuilds it and ClearFields
	/// sets it to null.
	/// </summary>
	internal int[] FTopFields = null;
	/// <summary>
	/// True only while InternalInitFields runs the command just to describe it; ExecCommand then
	/// skips the AfterExecute callback.
	/// </summary>
	internal bool FDescribeExecute;
	/// <summary>
	/// Set when fields were described while rows were still pending on the connection; InternalOpen
	/// reads the extended info later, and CanDisconnect refuses while this is set.
	/// </summary>
	internal bool FNeedExtFieldsInfo;
	/// <summary>
	/// RecordCount after the last fetch that returned rows; GetProp code 23 returns it.
	/// </summary>
	internal int FRowsFetched;
	/// <summary>
	/// With FDeferredBlobRead off, InternalFetch reads the contents of the TPgSQLLargeObject fields
	/// as soon as their rows arrive.
	/// </summary>
	internal bool FCacheBlobs;
	internal bool FDeferredBlobRead;

	internal bool FCursorAsString;
	internal bool FUnknownAsString;
	/// <summary>
	/// ctCursor when the command returns rows, else ctStatement; ExecFetch and InternalInitFields
	/// raise SNotRows for anything but ctCursor.
	/// </summary>
	internal void SetCommandType()
	{
		if (FCommand.RowsReturn())
			FCommandType = TCommandType.ctCursor;
		else
			FCommandType = TCommandType.ctStatement;
	}

	/// <summary>
	/// Copied to the statement handle's WithHold in ExecCommand; it also lets a select run with
	/// FetchAll off outside a transaction.
	/// </summary>
	internal bool FCursorWithHold;
	#region OnCreateFieldObject
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TCreateFieldObjectFunc get_OnCreateFieldObject()
	{
		TCreateFieldObjectFunc result = FCreateFieldObjectFunc;
		return result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnCreateFieldObject(TCreateFieldObjectFunc Value)
	{
		FCreateFieldObjectFunc = Value;
	}

	/// <summary>
	/// Holds a single handler, not a multicast list: add replaces the handler, and remove clears it
	/// only when the same delegate is passed. InternalCreateComplexField calls the handler once for
	/// each complex field it creates.
	/// </summary>
	[Browsable(false)]
	public event TCreateFieldObjectFunc OnCreateFieldObject
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			set_OnCreateFieldObject(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			if ((object)get_OnCreateFieldObject() == (object)value)
				set_OnCreateFieldObject(null);
		}
	}
	#endregion

	/// <summary>
	/// Fetch callback, called once per value with the target row and column. The row's record
	/// buffer starts at sizeof(TBlockHeader) + Row * (RecordSize + sizeof(TItemHeader)) +
	/// sizeof(TItemHeader) within the block; for Row 2 that is the block header, two full items and
	/// the third item's header.
	/// </summary>
	internal unsafe void ReceiveFetchBuffer(TPgSQLNet Source, int Size, IntPtr FetchBlock, int Row, int Col)
	{
		TPgSQLFieldDesc FieldDesc = FFields[FTopFields[Col]] as TPgSQLFieldDesc;
		int FieldNo = FTopFields[Col] + 1;
		IntPtr RecBuf = CRFunctions.PtrOffset(FetchBlock,
			sizeof(TBlockHeader) + (RecordSize + sizeof(TItemHeader)) * Row + sizeof(TItemHeader));
		IntPtr FieldBuf = CRFunctions.PtrOffset(RecBuf, FieldDesc.Offset);
		// The field's object is created before the value is read, so a converter writing an object
		// field finds its object already in place.
		CreateComplexField(RecBuf, FTopFields[Col], true);

		// The protocol passes Size -1 for a null value; nothing is read then and the field keeps
		// only its null flag.
		bool IsNull = Size == -1;
		SetNull((ushort)FieldNo, RecBuf, IsNull);

		if (!IsNull)
		{
			IntPtr ValueBuf;
			IntPtr ValueBufAddr;
			switch (FieldDesc.DataType)
			{
				// For types 20 and 26 the value goes to a separate string-heap buffer whose
				// address is then stored in the field: 20 gets Size + 1 bytes and 26 twice that,
				// so Size 5 gives 6 and 12 bytes. Every other type is written straight into the
				// field buffer.
				case 20:
					ValueBufAddr = StringHeap.NewBuf(Size + 1);
					ValueBuf = ValueBufAddr;
					break;
				case 26:
					ValueBufAddr = StringHeap.NewBuf((Size + 1) << 1);
					ValueBuf = ValueBufAddr;
					break;
				default:
					ValueBufAddr = IntPtr.Zero;
					ValueBuf = FieldBuf;
					break;
			}

			// The format flag was set per field in InitFieldFromItem from the command's format
			// code; fixed-length values are trimmed only when TrimFixedChar is on.
			if (FieldDesc.FIsTextMode)
				TPgTextConverter.ReadValue(TPgTextConverter.TextValueKind.Instance, Source, Size, ValueBuf, FieldDesc.DataType, FieldDesc.SubDataType, FieldDesc.Fixed && TrimFixedChar, UsedConnection());
			else
				TPgBinaryConverter.ReadValue(TPgBinaryConverter.BinaryConverterFactory.Instance, Source, Size, ValueBuf, FieldDesc.DataType, FieldDesc.SubDataType, FieldDesc.Fixed && TrimFixedChar, UsedConnection());

			if (ValueBufAddr != IntPtr.Zero)
				Marshal.WriteIntPtr(FieldBuf, ValueBufAddr);
		}
	}

	/// <summary>
	/// Fetches one batch of up to FFetchRows rows into one block and returns true when at least one
	/// row arrived. NoData reports that the statement has no more rows. On failure the block is
	/// undone, and a server error is handed to the connection instead of being rethrown.
	/// </summary>
	internal unsafe bool InternalFetch(bool FetchBack, ref bool NoData)
	{
		bool Result = false;

		int RowsFetched;
		PBlockHeader pHBlock;
		CheckBlockMan();
		// A unidirectional set that already has a block reuses its first block, after freeing the
		// objects of the previous rows; in every other case a new block is allocated.
		bool NewBlock = ((IntPtr)BlockMan.FirstBlock == IntPtr.Zero || !FUniDirectional);
		if (NewBlock)
			BlockMan.AllocBlock(out pHBlock, (ushort)FFetchRows);
		else
		{
			pHBlock = BlockMan.FirstBlock;
			FreeComplexFieldsInBlock(this, pHBlock);
		}
		// The handle slots of complex fields are zeroed in all FFetchRows rows, so rows the
		// protocol fills get fresh handles and no slot keeps a handle from an earlier batch.
		ClearComplexFieldPointers(this, pHBlock);

		// The list ends are saved so that a failed fetch can cut the new block back out of the
		// item list.
		PItemHeader OldFirstItem = FirstItem;
		PItemHeader OldLastItem = LastItem;

		try
		{
			RowsFetched = UsedConnection().FProtocol.FetchStmt(FFetchCursor.FStmtHandle, FFetchRows,
				(IntPtr)pHBlock, ReceiveFetchBuffer);

			// The state only moves forward here, so a cursor already in csFetchingAll stays in
			// that state.
			if (FCommand.GetCursorState() < TCursorState.csFetching)
				FCommand.SetCursorState(TCursorState.csFetching);

			Result = RowsFetched > 0;
			NoData = UsedConnection().FProtocol.NoData(FFetchCursor.FStmtHandle);
			// The cursor is marked fetched only when no further result set follows; otherwise
			// FetchAll moves on to the next set.
			if (NoData && !UsedConnection().FProtocol.HasMoreResultSets())
				FCommand.SetCursorState(TCursorState.csFetched);

			if (RowsFetched > 0)
			{
				CreateBlockStruct(pHBlock, RowsFetched, FetchBack);
				FRowsFetched = RecordCount;

			    // Without FetchAll, only the new block's rows are read, starting just past the
			    // block header. With FetchAll, the read waits until the cursor is fetched and then
			    // walks every row from FirstItem.
			    if (!FDeferredBlobRead && FCacheBlobs)
				{
					if (!FFetchAll)
						ReadLargeObjectBlobs(this, (PItemHeader)CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader)));
					else
						if (FCommand.GetCursorState() == TCursorState.csFetched)
							ReadLargeObjectBlobs(this, FirstItem);
				}
			}
			else
				BlockMan.FreeBlock(pHBlock);
		}
		catch (Exception e)
		{
			// Only a newly allocated block is freed. The saved ends are restored and their outer
			// links are cut, so no item points into the freed block.
			if (NewBlock)
				if ((IntPtr)BlockMan.FirstBlock != IntPtr.Zero)
				{
					BlockMan.FreeBlock(pHBlock);

					FirstItem = OldFirstItem;
					LastItem = OldLastItem;

					if ((IntPtr)FirstItem != IntPtr.Zero)
						FirstItem.Prev = (PItemHeader)IntPtr.Zero;
					if ((IntPtr)LastItem != IntPtr.Zero)
						LastItem.Next = (PItemHeader)IntPtr.Zero;
				}

			// A server error marks the cursor fetched and goes to the connection's
			// ProcessInternalException, and the method then returns false; any other exception is
			// rethrown.
			if (e is EPgError)
			{
				FCommand.SetCursorState(TCursorState.csFetched);
				UsedConnection().ProcessInternalException(e as EPgError, Component);
			}
			else
				throw;
		}

		return Result;
	}

	protected internal override void CreateCommand()
	{
		SetCommand(new TPgSQLCommand());
	}

	/// <summary>
	/// A command of another type leaves FCommand null and sets no back-link.
	/// </summary>
	protected internal override void SetCommand(TCRCommand Value)
	{
		base.SetCommand(Value);

		FCommand = Value as TPgSQLCommand;
		if (FCommand != null)
			FCommand.FRecordSet = this;
	}

	protected internal TPgSQLConnection UsedConnection()
	{
		TPgSQLConnection result = FCommand.FUsedConnection;
		return result;
	}

	protected internal TSharedObject InternalGetObject(ushort FieldNo, IntPtr RecBuf)
	{
		TSharedObject result = base.InternalGetObject(FieldNo, RecBuf);
		return result;
	}

	/// <summary>
	/// The fetch cursor and command type depend on the prepared command, so InitFetchCursor runs
	/// after the base preparation.
	/// </summary>
	protected internal override void InternalPrepare()
	{
		base.InternalPrepare();
		InitFetchCursor();
	}

	protected internal override void InternalUnPrepare()
	{
		// A native cursor is left as it is. For any other cursor the command is unprepared, and
		// its cursor reference is cleared in the finally block even if Unprepare throws.
		if (!FCommand.NativeCursor())
		{
			try
			{
				FCommand.Unprepare();
			}
			finally
			{
				FCommand.SetCursor((TCRCursor)null);
			}
		}

		base.InternalUnPrepare();
		
		// ctUnknown makes the next InternalInitFields call InitFetchCursor again.
		CommandType = TCommandType.ctUnknown;
	}

	/// <summary>
	/// With a native cursor and output parameters, the command's first cursor becomes the fetch
	/// cursor: the command is executed once if it has not run yet, then switched to that cursor and
	/// prepared, and the switch is undone if preparing fails. Otherwise the command's own
	/// FCursorRef is fetched.
	/// </summary>
	protected internal void InitFetchCursor()
	{
		TPgCursor PgCursor = null;
		if (FCommand.NativeCursor() &&
			(FCommand.FOutParamsCount > 0))
			PgCursor = FCommand.GetFirstCursor();

		if (PgCursor != null)
		{
			if (FCommand.GetCursorState() < TCursorState.csExecuted)
				FCommand.Execute(1);
			FCommand.SetCursor(PgCursor);
			try
			{
				FCommand.Prepare();
			}
			catch (Exception)
			{
				FCommand.SetCursor((TCRCursor)null);
				FCommand.Unprepare();
				throw;
			}
			FFetchCursor = PgCursor;
		}
		else FFetchCursor = FCommand.FCursorRef;

		// On the simple protocol the type comes from NativeCursor rather than RowsReturn, because
		// nothing has been described yet; ExecCommand calls SetCommandType again once the command
		// has run.
		if (FCommand.UseSimpleProtocol())
		{
			if (!FCommand.NativeCursor())
				CommandType = TCommandType.ctCursor;
			else
				CommandType = TCommandType.ctStatement;
		}
		else
			SetCommandType();
	}

	/// <summary>
	/// Record sets over non-native cursors describe their fields again on each ExecFetch.
	/// </summary>
	protected internal override bool NeedInitFieldsOnFetch()
	{
		bool result = !FCommand.NativeCursor();
		return result;
	}

	/// <summary>
	/// Describes result columns. If the command is inactive, it is prepared or executed only for
	/// the description and returned to inactive in the finally block. On the simple protocol a
	/// prepared statement is described by running it too: preparing told nothing of its rows.
	/// </summary>
	protected internal override void InternalInitFields()
	{
		TPgSQLFieldDesc FieldDesc;
		int j, SaveLength;

		TCursorState SaveCursorState = FCommand.GetCursorState();
		// The command runs when it is inactive, or when it is a prepared native cursor on the
		// simple protocol.
		if (SaveCursorState == TCursorState.csInactive || SaveCursorState == TCursorState.csPrepared && FCommand.NativeCursor() && FCommand.UseSimpleProtocol())
		{
			if (!FCommand.UseSimpleProtocol())
				InternalPrepare();
			else
			{
				FDescribeExecute = true;
				try
				{
					ExecCommand();
				}
				finally
				{
					FDescribeExecute = false;
				}
			}
		}
		else if (CommandType == TCommandType.ctUnknown)
			// a cursor another command has executed (output parameters, a refcursor) becomes the fetch cursor
			InitFetchCursor();

		TPgSQLItemDesc[] ItemDesc = null;
		try
		{
		if (CommandType != TCommandType.ctCursor)
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNotRows"));

		UsedConnection().FProtocol.DescribeFields(FFetchCursor.FStmtHandle, ref ItemDesc);
		// FTopFields is resized to the column count, keeping old entries up to the new length; the
		// loop below then writes every entry.
		SaveLength = (ItemDesc != null) ? ItemDesc.Length : 0;
		{
			int[] src = FTopFields;
			int[] NewTopFields = new int[SaveLength];
			int copyLength;
			if (SaveLength > 0 && src != null)
			{
				copyLength = src.Length;
				if (copyLength > SaveLength)
					copyLength = SaveLength;
				if (copyLength > 0)
					System.Array.Copy(src, NewTopFields, copyLength);
			}
			FTopFields = NewTopFields;
		}

		for (j = 0; j <= SaveLength - 1; j++)
		{
			FieldDesc = GetFieldDescType().CreateInstance() as TPgSQLFieldDesc;
			// The FieldNo is Count + 1 and the map entry is Count, both taken before the Add. With
			// 3 existing fields, column 0 gets FieldNo 4 and FTopFields[0] = 3.
			InitFieldFromItem(this, FieldDesc, ItemDesc[j], FFields.Count + 1);
			FTopFields[j] = FFields.Count;
			FFields.Add(FieldDesc);
			// Fields of type 15 get child field descriptors from their object type.
			if (FieldDesc.DataType == 15)
				InitObjectFields(FieldDesc.ObjectType, FieldDesc);
		}

		// Table names parsed from the SQL are matched case-sensitively, for example by
		// GetExtFieldsInfo's TablesInfo.FindByName.
		FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
		TablesInfo.CaseSensitive = true;

		TCursorState CursorState = FCommand.GetCursorState();
		// The metadata query is run at once unless the cursor has executed but is not yet fetched;
		// in that case rows are still pending on the connection, and the read waits for
		// InternalOpen.
		if ((CursorState < TCursorState.csExecuted) || (CursorState >= TCursorState.csFetched))
			GetExtFieldsInfo();
		else
			FNeedExtFieldsInfo = true;
		}
		finally
		{
		// Only a command that was inactive on entry is unprepared again, so a prepared command
		// stays prepared.
		if (SaveCursorState == TCursorState.csInactive)
			InternalUnPrepare();
		}
	}

	/// <summary>
	/// Executes, checks that rows come back, describes the fields when needed, then fetches
	/// everything or one block depending on FFetchAll.
	/// </summary>
	protected internal override void ExecFetch(bool DisableInitFields)
	{
		ExecCommand();

		if (CommandType != TCommandType.ctCursor)
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNotRows"));

		if (!DisableInitFields)
			if (!Prepared || (Fields.Count == 0) || NeedInitFieldsOnFetch())
				InitFields();

		if (FFetchAll)
			FetchAll();
		else
			Fetch();
	}

	/// <summary>
	/// Extended field info deferred by InternalInitFields is read after the first fetch, and
	/// DoAfterFetch fires again once it is in place.
	/// </summary>
	protected internal override void InternalOpen([Optional]bool DisableInitFields)
	{
		base.InternalOpen(DisableInitFields);

		if (FNeedExtFieldsInfo)
		{
			GetExtFieldsInfo();
			DoAfterFetch();
		}
	}
	
	protected internal override void InternalClose()
	{
		// The portal is closed before the base close. A set that is not prepared is also
		// unprepared.
		FCommand.PerformClosePortal();
		base.InternalClose();
		
		if (!Prepared)
			InternalUnPrepare();
	}

	/// <summary>
	/// Fetches only between executed and fetched. DoBeforeFetch can cancel, which reports NoData
	/// and marks the cursor fetched. A failed fetch sets FEOF. In the finally block, once the
	/// cursor is fetched the portal is closed, and a set that is not prepared is unprepared.
	/// </summary>
	protected internal bool Fetch(bool FetchBack, ref bool NoData)
	{
		bool Result = false;

		try
		{
			if ((FCommand.GetCursorState() >= TCursorState.csExecuted) &&
				(FCommand.GetCursorState() != TCursorState.csFetched))
			{
				bool Cancel;
				DoBeforeFetch(out Cancel);
				if (Cancel)
				{
					NoData = true;
					FCommand.SetCursorState(TCursorState.csFetched);
					return Result;
				}

				try
				{
					Result = InternalFetch(FetchBack, ref NoData);
				}
				catch (Exception)
				{
					FEOF = true;
					throw;
				}
				finally
				{
					DoAfterFetch();
				}
			}
		}
		finally
		{
		if (FCommand.GetCursorState() == TCursorState.csFetched)
		{
			FCommand.PerformClosePortal();
			if (!Prepared)
			{
				// InternalUnPrepare resets CommandType to ctUnknown, so the type is saved and
				// restored for the rows already held.
				TCommandType SaveCommandType = CommandType;
				InternalUnPrepare();
				CommandType = SaveCommandType;
				Prepared = false;
			}
		}
		}

		return Result;
	}

	/// <summary>
	/// Same fetch, with the NoData result dropped.
	/// </summary>
	protected internal override bool Fetch([Optional]bool FetchBack)
	{
		bool NoData = false;
		bool Result = Fetch(FetchBack, ref NoData);
		return Result;
	}

	protected internal bool IsFetchAll
	{
		get {
			bool result = FFetchAll;
			return result;
		}
	}


	public TPgSQLRecordSet() : base()
	{
		// Defaults: fetch all rows, in blocks of 25.
		FFetchAll = true;
		FFetchRows = 25;
	}


	public override void Dispose()
	{
		// Disposed_ guards against a second disposal; the set is closed before the base dispose.
		if (!Disposed_)
		{
			Close();
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Runs only from executed up to, but not including, csFetchingAll, so a nested call returns at
	/// once. When a result set runs out and the connection has another, the data is reset and the
	/// fields are described anew before the loop continues.
	/// </summary>
	public override void FetchAll()
	{
		bool NoData = false;

		if ((FCommand.GetCursorState() >= TCursorState.csExecuted) &&
			(FCommand.GetCursorState() < TCursorState.csFetchingAll))
		{
			FCommand.SetCursorState(TCursorState.csFetchingAll);
			try
			{
				while (true)
				{
					Fetch(false, ref NoData);
					if (NoData)
						if (UsedConnection().GetConnected() && UsedConnection().FProtocol.HasMoreResultSets())
						{
							FreeData();
							InitData();
							FEOF = false;
							InitFields();
						}
						else
							break;
				}
			}
			finally
			{
			// An inactive command is left inactive; any other state ends as fetched.
			if (FCommand.GetCursorState() != TCursorState.csInactive)
				FCommand.SetCursorState(TCursorState.csFetched);
			}
		}
	}
	public override bool CanDisconnect()
	{
		// Pending extended field info needs the connection for its metadata query, so
		// disconnecting is refused until it is read.
		bool result = !FNeedExtFieldsInfo && base.CanDisconnect();
		return result;
	}
	public override void ExecCommand()
	{
		try
		{
			// A set that is not prepared is prepared just for this run and unprepared again if the
			// run fails or returns no rows.
			bool SaveUnprepare = !Prepared;
			if (SaveUnprepare)
				InternalPrepare();

			try
			{
				FFetchCursor.FStmtHandle.FetchAll = FFetchAll;
				FFetchCursor.FStmtHandle.WithHold = FCursorWithHold;
				// FetchRows 0 goes with FetchAll; otherwise the handle fetches FFetchRows rows per
				// call.
				if (FFetchAll)
					FFetchCursor.FStmtHandle.FetchRows = 0;
				else
					FFetchCursor.FStmtHandle.FetchRows = FFetchRows;

				// A select fetched piece by piece needs a cursor with hold or an open transaction;
				// otherwise SFetchAllFalseNeedTransaction is raised before the command runs.
				if ((FCommand.GetParsedStmtType() == TParsedStmtType.stSelect) &&
					!FCursorWithHold && !FFetchAll && !UsedConnection().GetInTransaction())
					throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.PgDac.Units.PgConstsUni), "Devart.PgDac.PgConstsUni:SFetchAllFalseNeedTransaction"));

				base.ExecCommand();

				if (FCommand.UseSimpleProtocol())
					SetCommandType();
			}
			catch (Exception)
			{
				if (SaveUnprepare)
					InternalUnPrepare();

				throw;
			}

			// A command that returns no rows gives its resources back at once: it is unprepared if
			// it was prepared here, otherwise only its portal is closed.
			if (CommandType != TCommandType.ctCursor)
				if (SaveUnprepare)
					InternalUnPrepare();
				else
					FCommand.PerformClosePortal();
		}
		catch (Exception)
		{
			// AfterExecute gets false on failure and true on success, but is not called for a
			// describe-only run.
			if (!FDescribeExecute && (FCommand.AfterExecute != null))
				FCommand.AfterExecute(FCommand, false);
			throw;
		}

		if (!FDescribeExecute && (FCommand.AfterExecute != null))
			FCommand.AfterExecute(FCommand, true);
	}

	public override bool IsFullReopen() {
		// Only a native cursor can be reopened in place, as Reopen does.
		bool result = !FCommand.NativeCursor();
		return result;
	}
	/// <summary>
	/// A native cursor is reopened in place: the portal is closed, the data is reset, OnDataChanged
	/// fires, and InternalOpen(true) keeps the current field descriptors. Any other cursor is
	/// closed and opened again.
	/// </summary>
	public override void Reopen()
	{
		if (FCommand.NativeCursor())
		{
			FCommand.PerformClosePortal();
			FreeData();
			InitData();
			if (FOnDataChanged != null)
				FOnDataChanged();
			InternalOpen(true);
		}
		else
		{
			Close();
			Open();
		}
	}
	public override TFieldDesc.FieldDescKind2 GetFieldDescType()
	{
		TFieldDesc.FieldDescKind2 result = TPgSQLFieldDesc.FieldDescFactory.Instance;
		return result;
	}
	public override void ClearFields()
	{
		base.ClearFields();
		// The column map belongs to the cleared fields, so it is dropped with them.
		FTopFields = null;
	}

	/// <summary>
	/// Fills one field descriptor from a described column. The name is decoded as UTF-8 when the
	/// connection uses Unicode, else as ANSI bytes. Length and scale come from the type OID and
	/// modifier, and a fetch converter is looked up by name and database type. DetectDataType then
	/// sets the internal type, size and fixedness, and may adjust the length and scale.
	/// </summary>
	private static void InitFieldFromItem([In]TPgSQLRecordSet Self,
		TPgSQLFieldDesc Field, TPgSQLItemDesc ItemDesc, int FieldNo)
	{
		{
			if (Self.UsedConnection().FUseUnicode)
				Field.Name = CRFunctions.Utf8Decode(ItemDesc.FieldName);
			else
				Field.Name = Borland.Delphi.Units.System.BytesToAnsiString(ItemDesc.FieldName.Data);
		}
		Field.ActualName = Field.Name;
		Field.FieldNo = (ushort)FieldNo;
		Field.ActualFieldNo = (ushort)FieldNo;
		Field.TableOID = ItemDesc.TableOid;
		Field.TableCol = ItemDesc.TableCol;
		// an expression (of no table) is read-only
		Field.ReadOnly = ItemDesc.TableOid == 0;

		int FieldLength = 0, FieldScale = 0;
		ushort DataType = 0, SubDataType = 0;
		TFetchConverter Fetcher;
		// These are the length and scale stored as DBLength and DBScale, taken before
		// DetectDataType may change them.
		Self.UsedConnection().FTypes.DecodeTypeLength(ItemDesc.TypeOid, ItemDesc.TypeModifier,
			ref FieldLength, ref FieldScale);
		Field.DBLength = FieldLength;
		Field.DBScale = FieldScale;
		Field.DBType = TPgConverterManager.GetDBType(TPgConverterManager.ConverterManagerFactory.Instance, (ushort)ItemDesc.TypeOid);
		Fetcher = Self.GetMapFetchConverter(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);

		int Size = 0;
		bool Fixed = false;
		TObjectType ObjectType = null;
		Self.UsedConnection().FTypes.DetectDataType(ItemDesc.TypeOid, Fetcher,
			ref DataType, ref SubDataType, ref FieldLength, ref FieldScale, ref Size, ref Fixed, ref ObjectType,
			Self.FLongStrings, Self.FFlatBuffers, Self.FCommand.FOIDAsInt,
			Self.FCommand.EnableBCD, Self.FCommand.EnableFMTBCD, Self.FCursorAsString, Self.FUnknownAsString,
			Self.FCommand.FFieldsAsText);
		// A format code of 0 means the field's values arrive as text; ReceiveFetchBuffer picks the
		// text or binary converter from this flag.
		Field.FIsTextMode = (Self.FCommand.GetFormatCode(DataType, ItemDesc.TypeModifier, FieldScale, true) == 0);
		// A column named OID (compared case-insensitively) with a negative TableCol and type 108
		// is turned into type 4.
		if (CRFunctions._CompareText(Field.Name, "OID") == 0 && Field.TableCol < 0 &&
			DataType == 108)
			DataType = 4;
		Field.DataType = DataType;
		Field.SubDataType = SubDataType;
		Field.Size = Size;
		Field.Length = FieldLength;
		Field.Scale = (ushort)FieldScale;
		Field.Fixed = Fixed;
		Field.ObjectType = ObjectType;
	}

	/// <summary>
	/// Zeroes the handle slots of top-level, non-calculated fields of complex types in each of the
	/// block's FFetchRows rows. The row addresses are computed as in ReceiveFetchBuffer.
	/// </summary>
	private static unsafe void ClearComplexFieldPointers(
		[In]TPgSQLRecordSet Self, PBlockHeader pHBlock)
	{
		if (Self.HasComplexFields)
		{
			TFieldDesc FieldDesc;
			IntPtr RecBuf;
			int r;
			int RecBufSize = Self.RecordSize + sizeof(TItemHeader);
			for (r = 0; r <= Self.FFetchRows - 1; r++)
			{
				RecBuf = CRFunctions.PtrOffset((IntPtr)pHBlock,
					sizeof(TBlockHeader) + r * RecBufSize + sizeof(TItemHeader));
				for (int i = 0; i <= Self.FieldCount - 1; i++)
				{
					FieldDesc = Self.Fields[i];
					if (!(FieldDesc.HasParent()) && FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated)
						switch (FieldDesc.DataType)
						{
							case 13:
							case 14:
							case 15:
							case 19:
							case 20:
							case 23:
							case 26:
							case 30:
							case 32:
							case 108:
							case 109:
							case 110:
							case 111:
							case 112:
							case 113:
							case 115:
							case 116:
							case 117:
							case 118:
							case 119:
							case 120:
								Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, IntPtr.Zero);
								break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Frees the field objects of each of the FFetchRows row slots in the block, including slots
	/// beyond the rows the last fetch filled.
	/// </summary>
	private static unsafe void FreeComplexFieldsInBlock(
		[In]TPgSQLRecordSet Self, PBlockHeader pHBlock)
	{
		if (Self.HasComplexFields)
		{
			int r;
			int RecBufSize = Self.RecordSize + sizeof(TItemHeader);
			for (r = 0; r <= Self.FFetchRows - 1; r++)
				Self.FreeComplexFields(CRFunctions.PtrOffset((IntPtr)pHBlock,
					sizeof(TBlockHeader) + r * RecBufSize + sizeof(TItemHeader)), true);
		}
	}

	/// <summary>
	/// Walks the item list through Next, starting at FirstItem. For each field of type 108 it reads
	/// the object's handle from the item and has each created object read its blob. One piece
	/// buffer, allocated on first need, serves all of these reads and is freed in the finally
	/// block.
	/// </summary>
	private static unsafe void ReadLargeObjectBlobs([In]TPgSQLRecordSet Self, PItemHeader FirstItem)
	{
		PItemHeader pHItem = FirstItem;
		IntPtr BlobHandle;
		TPgSQLLargeObject LargeObject;
		PPieceHeader pHPiece = (PPieceHeader)System.IntPtr.Zero;

		try
{
		while ((IntPtr)pHItem != IntPtr.Zero)
		{
			for (int Field = 0; Field <= Self.Fields.Count - 1; Field++)
				if (Self.Fields[Field].DataType == 108)
				{
					BlobHandle = Marshal.ReadIntPtr((IntPtr)pHItem, sizeof(TItemHeader) + Self.Fields[Field].Offset);
					LargeObject = MemUtils.GetGCHandleTarget(BlobHandle) as TPgSQLLargeObject;
					if (LargeObject.IsCreated())
					{
						if ((IntPtr)pHPiece == IntPtr.Zero)
							TBlob.AllocPiece(TBlob.TBlobClass.Instance, ref pHPiece, MemData.DefaultPieceSize);
						LargeObject.ReadBlob(ref pHPiece);
					}
				}
			pHItem = pHItem.Next;
		}
		}
		finally
		{
		if ((IntPtr)pHPiece != IntPtr.Zero)
			Marshal.FreeHGlobal((IntPtr)pHPiece);
		}
	}

	private static void SetDefaultExpr(TPgSQLFieldDesc FieldDesc, string DefValue)
	{
		FieldDesc.DefaultExpr = DefValue;
	}

	/// <summary>
	/// Frame shared with the nested FindRecordByFieldValue: the record set scanned and its record buffer.
	/// </summary>
	private struct RecordCursor
	{
		public TPgSQLRecordSet RecordSet;
		public IntPtr RecBuf;
	}

	/// <summary>
	/// Reads the columns of the tables the result comes from (Columns metadata by TABLE_OID) and
	/// sets the column's name as ActualName, the table as TableInfo, NOT NULL without a default as
	/// Required and the column default as DefaultExpr on the matching fields.
	/// Runs only when extended fields info or default values are asked for; else the columns of
	/// several tables (a join), whose tables are not known, are read-only.
	/// </summary>
	protected internal void GetExtFieldsInfo()
	{
		// The flag is cleared first, so the info is not requested again even if the query fails.
		FNeedExtFieldsInfo = false;
		System.Collections.Generic.List<int> TableOIDs = new System.Collections.Generic.List<int>();
		for (int i = 0; i < FFields.Count; i++)
		{
			TPgSQLFieldDesc Field = FFields[i] as TPgSQLFieldDesc;
			// Only columns of a real table (TableCol > 0) count; each table OID is listed once.
			if (Field != null && Field.TableOID != 0 && Field.TableCol > 0 && !TableOIDs.Contains(Field.TableOID))
				TableOIDs.Add(Field.TableOID);
		}
		if (!FExtendedFieldsInfo && !FDefaultValues)
		{
			// Without either option nothing is queried. When the result spans more than one table,
			// every table-bound field becomes read-only; with one table the fields keep their
			// flags.
			for (int i = 0; TableOIDs.Count > 1 && i < FFields.Count; i++)
				if (FFields[i] is TPgSQLFieldDesc Field && Field.TableOID != 0)
					Field.ReadOnly = true;
			return;
		}
		if (TableOIDs.Count == 0)
			return;
		TPgSQLMetaData Meta = new TPgSQLMetaData();
		try
		{
			foreach (int TableOID in TableOIDs)
			{
				TStringList Restrictions = new TStringList();
				// One Columns metadata query per table, restricted to that table's OID.
				Restrictions.Text = "TABLE_OID=" + TableOID;
				TPgSQLRecordSet Columns = Meta.GetMetaData(UsedConnection(), UsedConnection().GetInternalTransaction(), "Columns", Restrictions) as TPgSQLRecordSet;
				RecordCursor Cursor;
				Cursor.RecordSet = Columns;
				Columns.AllocRecBuf(out Cursor.RecBuf);
				try
				{
					ushort PositionNo = Columns.Fields.FieldByName("POSITION").FieldNo;
					ushort NullableNo = Columns.Fields.FieldByName("NULLABLE").FieldNo;
					ushort DefaultNo = Columns.Fields.FieldByName("DEFAULT_VALUE").FieldNo;
					ushort TableNameNo = Columns.Fields.FieldByName("TABLE_NAME").FieldNo;
					ushort TableSchemaNo = Columns.Fields.FieldByName("TABLE_SCHEMA").FieldNo;
					ushort ColumnNameNo = Columns.Fields.FieldByName("COLUMN_NAME").FieldNo;
					for (int i = 0; i < FFields.Count; i++)
					{
						TPgSQLFieldDesc Field = FFields[i] as TPgSQLFieldDesc;
						if (Field == null || Field.TableOID != TableOID || Field.TableCol <= 0)
							continue;
						// The column is found by POSITION equal to TableCol, compared as strings:
						// TableCol 3 matches "3". A column with no match is skipped.
						if (!FindRecordByFieldValue(ref Cursor, PositionNo, Field.TableCol.ToString()))
							continue;
						object Value;
						// the column's own name, which an alias (nom AS libelle) does not change
						Columns.GetFieldAsVariant(ColumnNameNo, Cursor.RecBuf, out Value);
						Field.ActualName = CRFunctions._VarToStr(Value);
						// the column's table (the FROM's entry named with its schema or without, a name holding a dot quoted as there): a join's updating table writes its own columns only
						object Schema;
						Columns.GetFieldAsVariant(TableSchemaNo, Cursor.RecBuf, out Schema);
						Columns.GetFieldAsVariant(TableNameNo, Cursor.RecBuf, out Value);
						string Table = CRFunctions._VarToStr(Value).Contains(".") ? FCommand.SQLInfo.Quote(CRFunctions._VarToStr(Value)) : CRFunctions._VarToStr(Value);
						// A schema-qualified name is tried first, then the bare name; if neither
						// is in TablesInfo, a new entry named after the table is added.
						Field.TableInfo = TablesInfo.FindByName(CRFunctions._VarToStr(Schema) + "." + Table) ?? TablesInfo.FindByName(Table);
						if (Field.TableInfo == null)
							(Field.TableInfo = TablesInfo.Add()).TableName = Table;
						// NOT NULL is Required unless the server fills the column (a default, a serial)
						object Default;
						Columns.GetFieldAsVariant(DefaultNo, Cursor.RecBuf, out Default);
						Columns.GetFieldAsVariant(NullableNo, Cursor.RecBuf, out Value);
						if (FExtendedFieldsInfo && Value != null)
							Field.Required = Convert.ToInt32(Value) == 0 && Default == null;
						Value = Default;
						if (FDefaultValues && Value != null)
							SetDefaultExpr(Field, Value is TBlob ? ((TBlob)Value).AsString : CRFunctions._VarToStr(Value)); // the text column is read as a memo
					}
				}
				finally
				{
					Columns.FreeRecBuf(Cursor.RecBuf);
				}
			}
		}
		finally
		{
			Meta.Free();
		}
	}

	/// <summary>
	/// Rescans the record set from its start on each call, comparing values as strings. It returns
	/// false at Eof, or true with Cursor.RecBuf holding the matching record.
	/// </summary>
	private static bool FindRecordByFieldValue([In]ref RecordCursor Cursor, int FieldNo, string Value)
	{
		Cursor.RecordSet.SetToBegin();
		object FieldValue;
		while (true)
		{
			Cursor.RecordSet.GetNextRecord(Cursor.RecBuf);
			if (Cursor.RecordSet.Eof)
				return false;
			Cursor.RecordSet.GetFieldAsVariant((ushort)FieldNo, Cursor.RecBuf, out FieldValue);
			if (CRFunctions._VarToStr(FieldValue) == Value)
				return true;
		}

	}

	public override void PutFieldData(
		TFieldDesc Field, IntPtr FieldBuf, IntPtr Source, bool NeedConvert, [Optional]bool IsDatabaseValue)
	{
		base.PutFieldData(Field, FieldBuf, Source, NeedConvert, IsDatabaseValue);

		// Applies to sub-types 0x6e–0x6f and 0x71–0x72 whose scale, read as signed short, is
		// negative.
		if ((Field.SubDataType >= 0x6e) &&
			((Field.SubDataType < 0x70) || ((Field.SubDataType >= 0x71) && (Field.SubDataType < 0x73))) &&
			((short)Field.Scale < 0))
		{
			// The factor starts at 86400 and is multiplied by 10 for each step from the scale down
			// to -6. For scale -3 that is three steps, giving 86,400,000; a scale of -6 or lower
			// keeps 86400. The value is rounded to the nearest 1/factor, and the checked cast
			// throws OverflowException when value times factor exceeds the long range.
			int Scale = 86400;
			int i = (short)Field.Scale;
			if (i > -6)
				do
				{
					Scale = Scale * 10;
					i = i - 1;
				} while (i > -6);
			double ChildValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldBuf));
			ChildValue = checked((long)Math.Round(ChildValue * Scale)) / (double)Scale;
			Marshal.WriteInt64(FieldBuf, BitConverter.DoubleToInt64Bits(ChildValue));
		}
	}

	public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
	{
		TFieldDesc FieldDesc = Fields[FieldIndex];
		InternalCreateComplexField(Borland.Delphi.Units.System.GetMetaFromObject(this) as PgSQLRecordSetClass, RecBuf, UsedConnection(),
			WithBlob, FieldDesc.Offset, FieldDesc.DataType,
			FieldDesc.SubDataType, FieldDesc.ObjectType, FCreateFieldObjectFunc, FCacheBlobs);
	}

	/// <summary>
	/// The creation handler, when set, is called first for every type. Its object is kept for type
	/// 108 and for the types below that create nothing themselves. Any object still held at the end
	/// has its GC handle written into the field.
	/// </summary>
	public static void InternalCreateComplexField(PgSQLRecordSetClass Self, IntPtr RecBuf, TPgSQLConnection Connection,
		bool WithBlob, int Offset, ushort DataType, ushort SubDataType,
		TObjectType ObjectType, TCreateFieldObjectFunc CreateFieldObjectFunc, bool CacheBlobs)
	{
		TSharedObject Obj = null;
		IntPtr FieldBuf = CRFunctions.PtrOffset(RecBuf, Offset);

		if (CreateFieldObjectFunc != null)
			Obj = CreateFieldObjectFunc(DataType);
		switch (DataType)
		{
			case 13:
			case 14:
			case 30:
				if (WithBlob)
				{
					Obj = new TCompressedBlob(false);
					if (DataType == 30)
						(Obj as TBlob).IsUnicode = true;
					(Obj as TBlob).EnableRollback();
				}
				break;
			case 20:
			case 23:
			case 26:
				Marshal.WriteIntPtr(FieldBuf, IntPtr.Zero);
				break;
			case 108:
				if (Obj == null)
					Obj = new TPgSQLLargeObject(Connection);
				(Obj as TPgSQLLargeObject).Cached = CacheBlobs;
				break;
			case 109:
				Obj = new TPgDate();
				break;
			case 110:
				Obj = new TPgTime();
				// SubDataType 114 marks a time with time zone; for timestamps, 113 plays the same
				// role.
				if (SubDataType == 114)
					(Obj as TPgTime).HasTimeZone = true;
				break;
			case 111:
			case 113:
				Obj = new TPgTimeStamp();
				if (SubDataType == 113)
					(Obj as TPgTimeStamp).HasTimeZone = true;
				break;
			case 112:
				Obj = new TPgInterval();
				break;
			case 115:
				Obj = new TPgPoint();
				break;
			case 116:
				Obj = new TPgLSeg();
				break;
			case 117:
				Obj = new TPgBox();
				break;
			case 118:
				Obj = new TPgPath();
				break;
			case 119:
				Obj = new TPgPolygon();
				break;
			case 120:
				Obj = new TPgCircle();
				break;
			case 15:
				Obj = new TPgRow(ObjectType as TPgRowType);
				break;
			case 32:
				Obj = new TPgRefCursor();
				break;
			case 114:
				break;
		}
		if (Obj != null)
			Marshal.WriteIntPtr(FieldBuf, Obj.GCHandle);
	}

	/// <summary>
	/// Frees the objects of top-level fields of the object-holding types, then lets the base class
	/// free the rest.
	/// </summary>
	public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
	{
		TFieldDesc FieldDesc;

		for (int FieldIndex = 0; FieldIndex <= FieldCount - 1; FieldIndex++)
		{
			FieldDesc = Fields[FieldIndex];
			if (!(FieldDesc.HasParent()))
				switch (FieldDesc.DataType)
				{
					case 15:
					case 32:
					case 108:
					case 109:
					case 110:
					case 111:
					case 112:
					case 113:
					case 115:
					case 116:
					case 117:
					case 118:
					case 119:
					case 120:
						TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TSharedObject;
						Obj.Free();
						break;
				}
		}
		base.FreeComplexFields(RecBuf, WithBlob);
	}

	/// <summary>
	/// After the base copy, the destination's objects take the source objects' values through
	/// Assign, so the destination record must already hold its own objects for these types.
	/// </summary>
	public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
	{
		base.CopyComplexFields(Source, Dest, WithBlob);

		IntPtr ValBuf, NewValBuf;
		TFieldDesc FieldDesc;

		for (int FieldIndex = 0; FieldIndex <= FieldCount - 1; FieldIndex++)
		{
			FieldDesc = Fields[FieldIndex];
			if (!(FieldDesc.HasParent()))
			{
				ValBuf = Marshal.ReadIntPtr(Source, FieldDesc.Offset);
				NewValBuf = Marshal.ReadIntPtr(Dest, FieldDesc.Offset);
				switch (FieldDesc.DataType)
				{
					case 15:
						(MemUtils.GetGCHandleTarget(NewValBuf) as TPgRow).Assign(
							MemUtils.GetGCHandleTarget(ValBuf) as TPgRow);
						break;
					case 109:
					case 110:
					case 111:
					case 113:
						(MemUtils.GetGCHandleTarget(NewValBuf) as TCustomPgTimeStamp).Assign(
							MemUtils.GetGCHandleTarget(ValBuf) as TCustomPgTimeStamp);
						break;
					case 112:
						(MemUtils.GetGCHandleTarget(NewValBuf) as TPgInterval).Assign(
							MemUtils.GetGCHandleTarget(ValBuf) as TPgInterval);
						break;
					case 115:
					case 116:
					case 117:
					case 118:
					case 119:
					case 120:
						(MemUtils.GetGCHandleTarget(NewValBuf) as TPgGeometric).Assign(
							MemUtils.GetGCHandleTarget(ValBuf) as TPgGeometric);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Compares a given value with a field value. A child field is first copied into a 4000-byte
	/// temporary buffer. Unless the value is already an object of the field's kind, it is converted
	/// through TPgBufferConverter, and TempFlag tells whether the converted object must be freed.
	/// The sign comes from comparing the given value against the field.
	/// </summary>
	override public int CompareFieldValue(IntPtr ValuePtr, [In]int ValueType, TFieldDesc FieldDesc, IntPtr RecBuf, [In]TCompareOptions Options)
	{
		int result;
		IntPtr FieldBuf;
		IntPtr TempBuf = IntPtr.Zero;
		object Value;
		bool Null;
		TSharedObject ObjectConv = null;
		bool TempFlag = false;
		try
		{
			if (FieldDesc.ParentField == null)
				FieldBuf = CRFunctions.PtrOffset(RecBuf, FieldDesc.Offset);
			else
			{
				TempBuf = Marshal.AllocHGlobal(4000);
				FieldBuf = TempBuf;
				GetField(FieldDesc.FieldNo, RecBuf, FieldBuf, false, out Null);
			}
			switch (FieldDesc.DataType)
			{
				case 109:
				case 110:
				case 111:
				case 113:
				{
					TCustomPgTimeStamp PgTimeStamp = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldBuf)) as TCustomPgTimeStamp;
					TCustomPgTimeStamp PgSrcTimeStamp = null;
					Value = Borland.Vcl.Units.Variants.Unassigned();
					switch (ValueType)
					{
						case 1:
							Value = Marshal.PtrToStringAnsi(ValuePtr);
							break;
						case 25:
							Value = Marshal.PtrToStringUni(ValuePtr);
							break;
						case 6:
						case 7:
						case 8:
							Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
							break;
						case 109:
						case 110:
						case 111:
						case 113:
							PgSrcTimeStamp = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TCustomPgTimeStamp;
							break;
						default:
							Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 6944);
							break;
					}
					if (PgSrcTimeStamp == null)
					{
						switch (FieldDesc.DataType)
						{
							case 109:
								TPgBufferConverter.VarToPgDate(TPgBufferConverter.BufferConverterFactory.Instance, Value, ref ObjectConv, ref TempFlag);
								break;
							case 110:
								TPgBufferConverter.VarToPgTime(TPgBufferConverter.BufferConverterFactory.Instance, Value, PgTimeStamp.HasTimeZone, ref ObjectConv, ref TempFlag);
								break;
							case 111:
							case 113:
								TPgBufferConverter.VarToPgTimeStamp(TPgBufferConverter.BufferConverterFactory.Instance, Value, ref ObjectConv, ref TempFlag);
								break;
						}
						PgSrcTimeStamp =  (ObjectConv) as TCustomPgTimeStamp;
					}
					result = PgSrcTimeStamp.Compare(PgTimeStamp);
				}
				break;
				case 112:
				{
					TPgInterval Interval = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldBuf)) as TPgInterval;
					TPgInterval SrcInterval = null;
					Value = Borland.Vcl.Units.Variants.Unassigned();
					switch (ValueType)
					{
						case 1:
							Value = Marshal.PtrToStringAnsi(ValuePtr);
							break;
						case 25:
							Value = Marshal.PtrToStringUni(ValuePtr);
							break;
						case 112:
							SrcInterval = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TPgInterval;
							break;
						default:
							Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 6971);
							break;
					}
					if (SrcInterval == null)
					{
						TPgBufferConverter.VarToPgInterval(TPgBufferConverter.BufferConverterFactory.Instance, Value, ref ObjectConv, ref TempFlag);
						SrcInterval =  (ObjectConv) as TPgInterval;
					}
					result = SrcInterval.Compare(Interval);
				}
				break;
				case 115:
				case 116:
				case 117:
				case 118:
				case 119:
				case 120:
				{
					TPgGeometric Geometric = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldBuf)) as TPgGeometric;
					TPgGeometric SrcGeometric = null;
					Value = Borland.Vcl.Units.Variants.Unassigned();
					switch (ValueType)
					{
						case 1:
							Value = Marshal.PtrToStringAnsi(ValuePtr);
							break;
						case 25:
							Value = Marshal.PtrToStringUni(ValuePtr);
							break;
						case 115:
						case 116:
						case 117:
						case 118:
						case 119:
						case 120:
							SrcGeometric = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TPgGeometric;
							break;
						default:
							Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 6991);
							break;
					}
					if (SrcGeometric == null)
					{
						TPgBufferConverter.VarToPgGeometric(TPgBufferConverter.BufferConverterFactory.Instance, 
							Value, FieldDesc.DataType, ref ObjectConv, ref TempFlag);
						SrcGeometric =  (ObjectConv) as TPgGeometric;
					}
					// Geometric values are compared by their string forms.
					result = MemUtils.AnsiCompareStr(SrcGeometric.AsString, Geometric.AsString);
				}
				break;
				default:
					result = base.CompareFieldValue(ValuePtr, ValueType, FieldDesc, RecBuf, Options);
					break;
			}
		}
		finally
		{
			if (TempBuf != IntPtr.Zero)
				Marshal.FreeHGlobal(TempBuf);
			if (TempFlag)
				ObjectConv.Free();
		}
		return result;
	}

	public override int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options = 0)
	{
		int result;
		// The null order is inverted for every field comparison made through this record set.
		Options = Options | TCompareOptions.coInvertNullOrder;
		result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);
		return result;
	}

	public override bool GetNull(ushort FieldNo, IntPtr RecBuf)
	{
		bool result;
		TFieldDesc FieldDesc = Fields[FieldNo - 1];
		if (!(FieldDesc.HasParent()))
		{
			// A type-15 field's null state comes from its row object. Any other top-level field
			// uses the null byte at DataSize + FieldNo - 1 (FieldNo 3 reads byte DataSize + 2); a
			// set byte is then checked with GetNullByBlob.
			if (FieldDesc.DataType == 15)
			{
				TPgRow Obj;
				Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TPgRow;
				result = Obj.IsNull;
			}
			else
			{
				result = Marshal.ReadByte(RecBuf, DataSize + FieldNo - 1) == 1;
				if (result)
					result = GetNullByBlob(FieldNo, RecBuf);
			}
		}
		else
			result = GetChildFieldIsNull(FieldDesc, RecBuf);
		return result;
	}

	public override void SetToEnd()
	{
		// All rows are fetched first, so the end is the true last row.
		FetchAll();
		base.SetToEnd();
	}

	/// <summary>
	/// Sets an option by the codes GetProp reads; command options go to the command.
	/// </summary>
	public override bool SetProp(int Prop, object Value)
	{
		// Codes handled here return true; options that belong to the command are stored on
		// FCommand, and any other code goes to the base class.
		switch (Prop)
		{
			case 1009: FCommand.FForceSimpleProtocol = Convert.ToBoolean(Value); break;
			case 1010: FCommand.FOIDAsInt = Convert.ToBoolean(Value); break;
			case 1011: FCacheBlobs = Convert.ToBoolean(Value); break;
			case 1012: FDeferredBlobRead = Convert.ToBoolean(Value); break;
			case 1013: FCommand.FCommandTimeout = Convert.ToInt32(Value); break;
			case 1014: FCursorAsString = Convert.ToBoolean(Value); break;
			case 1015: FUnknownAsString = Convert.ToBoolean(Value); break;
			case 1023: FCommand.FFieldsAsText = Convert.ToBoolean(Value); break;
			case 1027: FCommand.FUseParamTypes = Convert.ToBoolean(Value); break;
			case 1028: FCursorWithHold = Convert.ToBoolean(Value); break;
			default: return base.SetProp(Prop, Value);
		}
		return true;
	}

	public override bool GetProp(int Prop, out object Value)
	{
		bool Result = true;

		// Code 23 reports the row count from the last fetch; codes not listed here go to the base
		// class.
		switch (Prop)
		{
			case 23:
				Value = FRowsFetched;
				break;
			case 1010:
				Value = FCommand.FOIDAsInt;
				break;
			case 1011:
				Value = FCacheBlobs;
				break;
			case 1012:
				Value = FDeferredBlobRead;
				break;
			case 1013:
				if (FCommand == null) 
{
Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 7094);
}				Value = FCommand.FCommandTimeout;
				break;
			case 1015:
				Value = FUnknownAsString;
				break;
			case 1023:
				Value = FCommand.FFieldsAsText;
				break;
			case 1009:
				Value = FCommand.FForceSimpleProtocol;
				break;
			case 1027:
				Value = FCommand.FUseParamTypes;
				break;
			case 1028:
				Value = FCursorWithHold;
				break;
			default:
				Result = base.GetProp(Prop, out Value);
				break;
		}
		return Result;
	}
}
}
