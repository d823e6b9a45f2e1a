/*
 * Describes the result columns of a prepared statement, maps each server column type to an
 * internal field type and buffer size, fetches rows, and moves fetched values into record buffers,
 * blobs, arrays and the string heap. InternalInitFields prepares the command if needed and runs
 * isc_dsql_describe, then builds one descriptor per column through InitFieldFromSqlVar and
 * MapSqlType. It then fills TablesInfo from the SQL text and, when asked, reads domain names with
 * a nested record set. Fields that IsFetchBlockField selects are laid out row after row in the
 * unmanaged FFetchBlock, sized per field by GetComplexFldOffset; ClearFetchBlockFields and
 * CopyFetchBlockValues walk those same offsets to reset values and then convert them. Values read
 * from the connection are cached in fields so they can still be read after Disconnect.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac;
using Devart.IbDac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TCommandType = Devart.Dac.TCommandType;
namespace Devart.IbDac
{
	public partial class TGDSRecordSet : TCRRecordSet
	{
		/// <summary>
		/// Set through property 1009. When true, Fetch unprepares the statement as soon as the
		/// cursor reaches csFetched, and keeps CommandType as it was.
		/// </summary>
		internal bool FAutoClose;

		/// <summary>
		/// Descriptor area that isc_dsql_describe fills. InternalInitFields replaces it when its
		/// XSQLVAR kind does not match GDS.Version. CopyFetchBlockValues reads each column's
		/// sqltype from it at index ActualFieldNo - 1.
		/// </summary>
		internal TSQLDA FFieldXSQLDA;

		/// <summary>
		/// Property 50. When true, InitFieldFromSqlVar turns scalar columns into string fields and
		/// makes the server send them as text (sqltype 453).
		/// </summary>
		internal bool FFieldsAsString;

		/// <summary>
		/// Property 1018. When true, InternalInitFields also gives array (type 17) fields child
		/// object fields, as it does for type 15.
		/// </summary>
		internal bool FComplexArrayFields;

		internal bool FDeferredBlobRead;

		internal bool FDeferredArrayRead;

		/// <summary>
		/// Reset by InternalInitFields and set once any described field ends up with DataType 25.
		/// </summary>
		internal bool FHasFlatUnicodeFields;

		/// <summary>
		/// Unmanaged block of FFetchBlockItemSize * FFetchRows bytes, one slot per row, holding the
		/// fetch-block fields in field order. It is IntPtr.Zero while nothing is allocated. SetProp
		/// 21 frees it before the base class handles that property.
		/// </summary>
		internal IntPtr FFetchBlock;

		/// <summary>
		/// Bytes in one row slot of FFetchBlock: the sum of GetComplexFldOffset over top-level data
		/// fields that IsFetchBlockField selects.
		/// </summary>
		internal int FFetchBlockItemSize;

		/// <summary>
		/// Reset to 0 by ExecFetch and Dispose. GetProp 23 returns it.
		/// </summary>
		internal int FFetchedRows;

		internal int FFetchStart;

		internal int FFetchEnd;

		/// <summary>
		/// Allocated on first read by GetGCHandle and released in Dispose.
		/// </summary>
		internal IntPtr FGCHandle;

		/// <summary>
		/// These six cached values are refreshed from FConnection each time their getter runs while
		/// a connection is set. Otherwise the getter returns the last value read, or the default
		/// when none has been read.
		/// </summary>
		internal bool FIsFBConnection;

		internal int FMinorServerVersion;

		internal int FMajorServerVersion;

		internal bool FUseUnicode;

		internal int FCharLength;

		internal int FSQLDialect;

		/// <summary>
		/// Property 1021. When true, InternalInitFields turns integer fields whose domain name
		/// contains BOOLEAN into type 10.
		/// </summary>
		internal bool FBooleanDomainFields;

		/// <summary>
		/// Property 1032. When true, InternalInitFields fills DomainName for every top-level field
		/// that has table info.
		/// </summary>
		internal bool FSetDomainNames;

		/// <summary>
		/// SetCommand keeps this in step with the base command. It is null when the command given
		/// is not a TGDSCommand.
		/// </summary>
		protected internal TGDSCommand FCommand;

		/// <summary>
		/// Taken from the command in SetCommand, or from the value given to SetConnection.
		/// </summary>
		protected internal TGDSConnection FConnection;

		/// <summary>
		/// Reads the connection's flag when one is set and caches it. With no connection it returns
		/// the cache, which stays false if it was never filled.
		/// </summary>
		internal bool GetIsFBConnection()
		{
			if (FConnection != null)
			{
				FIsFBConnection = FConnection.IsFBServer();
			}
			return FIsFBConnection;
		}

		internal int GetMinorServerVersion()
		{
			if (FConnection != null)
			{
				FMinorServerVersion = FConnection.GetMinorServerVersion();
			}
			return FMinorServerVersion;
		}

		internal int GetMajorServerVersion()
		{
			if (FConnection != null)
			{
				FMajorServerVersion = FConnection.GetMajorServerVersion();
			}
			return FMajorServerVersion;
		}

		internal bool GetUseUnicode()
		{
			if (FConnection != null)
			{
				FUseUnicode = FConnection.FUseUnicode;
			}
			return FUseUnicode;
		}

		internal int GetCharLength()
		{
			if (FConnection != null)
			{
				FCharLength = FConnection.FCharLength;
			}
			return FCharLength;
		}

		internal int GetSQLDialect()
		{
			if (FConnection != null)
			{
				FSQLDialect = FConnection.FSQLDialect;
			}
			return FSQLDialect;
		}

		/// <summary>
		/// Created lazily so a record set that never needs a handle never allocates one. Later
		/// calls return the same handle.
		/// </summary>
		internal IntPtr GetGCHandle()
		{
			if (FGCHandle == IntPtr.Zero)
			{
				FGCHandle = MemUtils.AllocGCHandle(this, false);
			}
			return FGCHandle;
		}

		/// <summary>
		/// There is no null check: FConnection must be set, otherwise this throws a
		/// NullReferenceException.
		/// </summary>
		internal TGDS GetGDS()
		{
			TGDS result = FConnection.FGDS;
			return result;
		}

		/// <summary>
		/// Any previous block is released first, so calling this again resizes to the current field
		/// list. With no fetch-block fields the item size stays 0 and FFetchBlock stays
		/// IntPtr.Zero. Example: two such fields needing 8 and 33 bytes, with FFetchRows 25, give
		/// an item size of 41 and a block of 1025 bytes.
		/// </summary>
		internal void AllocFetchBlock()
		{
			if (FFetchBlock != IntPtr.Zero)
			{
				FreeFetchBlock();
			}
			FFetchBlockItemSize = 0;
			int i;
			TFieldDesc fieldDesc;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				fieldDesc = Fields[i];
				if (fieldDesc.FieldDescKind == TFieldDescKind.fdkData && !fieldDesc.HasParent() && IsFetchBlockField(fieldDesc.DataType))
				{
					FFetchBlockItemSize += GetComplexFldOffset(fieldDesc);
				}
			}
			if (FFetchBlockItemSize > 0)
			{
				FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows);
				// zeroed, so the byte after a CHAR value (which the server never writes) ends it
				MemUtils.FillChar(FFetchBlock, FFetchBlockItemSize * FFetchRows, 0);
			}
		}

		/// <summary>
		/// Safe to call repeatedly: the pointer and the item size are cleared even when nothing was
		/// allocated.
		/// </summary>
		internal void FreeFetchBlock()
		{
			if (FFetchBlock != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(FFetchBlock);
			}
			FFetchBlock = IntPtr.Zero;
			FFetchBlockItemSize = 0;
		}

		/// <summary>
		/// Bytes one field takes in a fetch-block slot. The default is a pointer's size. Types 20,
		/// 23 and text memos reserve Length * CharLength + 1 bytes, where CharLength is the
		/// connection's and type 23 uses 1. Types 25, 26 and unicode memos use the field's own
		/// CharLength. Non-fixed fields add a 2-byte length prefix. Example: type 20 with Length
		/// 40, connection CharLength 3, not fixed gives 40 * 3 + 1 + 2 = 123.
		/// </summary>
		internal unsafe int GetComplexFldOffset(TFieldDesc FieldDesc)
		{
			int result = sizeof(IntPtr);
			if (FieldDesc.DataType == 20 || FieldDesc.DataType == 23 || (FieldDesc.DataType == 14 && FieldDesc.SubDataType == 1) || FieldDesc.DataType == 26 || FieldDesc.DataType == 25 || (FieldDesc.DataType == 30 && FieldDesc.SubDataType == 25))
			{
				if (FieldDesc.DataType == 20 || FieldDesc.DataType == 23 || FieldDesc.DataType == 14)
				{
					if (CharLength > 1 && FieldDesc.DataType != 23)
					{
						result = FieldDesc.Length * CharLength + 1;
					}
					else
					{
						result = FieldDesc.Length + 1;
					}
				}
				else if (FieldDesc.DataType == 26 || FieldDesc.DataType == 25 || FieldDesc.DataType == 30)
				{
					result = FieldDesc.Length * ((TIBCFieldDesc)FieldDesc).CharLength + 1;
				}
				if (!FieldDesc.Fixed)
				{
					result += 2;
				}
			}
			else
			{
				ushort dataType = FieldDesc.DataType;
				// Blob and array fields that are not held as text take 8 bytes: the 64-bit ID that
				// CopyFetchBlockValues reads with ReadInt64.
				if (dataType == 13 || dataType == 14 || dataType == 17 || dataType == 30)
				{
					result = 8;
				}
			}
			return result;
		}

		/// <summary>
		/// Only a positive status raises, through the connection and the command's status vector.
		/// Zero and negative values return without effect.
		/// </summary>
		protected internal void Check(int Status)
		{
			if (Status > 0)
			{
				FConnection.IBCError(ref FCommand.FStatusVector, true, Component);
			}
		}

		protected internal override void CreateCommand()
		{
			SetCommand(new TGDSCommand());
		}

		/// <summary>
		/// When the new command is not a TGDSCommand, FCommand becomes null and FConnection keeps
		/// its old value.
		/// </summary>
		protected internal override void SetCommand(TCRCommand Value)
		{
			base.SetCommand(Value);
			FCommand = Value as TGDSCommand;
			if (FCommand != null)
			{
				FConnection = FCommand.FConnection;
			}
		}

		/// <summary>
		/// SetCommandType reads FSQLType, which is known only after Prepare.
		/// </summary>
		protected internal override void InternalPrepare()
		{
			FCommand.Prepare();
			SetCommandType();
		}

		/// <summary>
		/// CommandType is reset to ctUnknown even when the base unprepare throws.
		/// </summary>
		protected internal override void InternalUnPrepare()
		{
			try
			{
				base.InternalUnPrepare();
			}
			finally
			{
				CommandType = TCommandType.ctUnknown;
			}
		}

		protected internal override void InternalOpen([DefaultParameterValue(false)] bool DisableInitFields)
		{
			base.InternalOpen(DisableInitFields);
		}

		/// <summary>
		/// The cursor is freed on the server before the base close and the fetch block release. The
		/// status is checked only at the end, so the local cleanup and the unprepare both run
		/// before any error is raised.
		/// </summary>
		protected internal override void InternalClose()
		{
			// Lowers the cursor state to csPrepared so the command no longer reports an open or
			// fetching cursor.
			if (FCommand.GetCursorState() > TCursorState.csPrepared)
			{
				FCommand.SetCursorState(TCursorState.csPrepared);
			}
			int Status = 0;
			if (Active && FCommand.GetStmtHandle() != IntPtr.Zero)
			{
				switch (FCommand.FSQLType)
				{
				case 1:
				case 12:
					GDS.Busy();
					// Only cursor statements (SQL types 1 and 12) hold an open cursor to close. The end
					// of its transaction (a Commit) closed it already: the server then answers
					// isc_dsql_cursor_close_err, nothing is left to close.
					Status = GDS.isc_dsql_free_statement(FCommand.FStatusVector, FCommand.FStmtHandle, 1);
					GDS.Release();
					if (Status == (int)IBErrorCodes.isc_dsql_cursor_close_err)
						Status = 0;
					break;
				}
			}
			base.InternalClose();
			FreeFetchBlock();
			if (!Prepared)
			{
				InternalUnPrepare();
			}
			Check(Status);
		}

		/// <summary>
		/// The cursor state is saved and restored in the finally block. Describing fields therefore
		/// leaves the command as it was, except that a statement this method prepared itself is
		/// finished again.
		/// </summary>
		protected internal override void InternalInitFields()
		{
			base.InternalInitFields();
			TIBCFieldDesc tIBCFieldDesc = null;
			int sqld;
			TCursorState cursorState = FCommand.GetCursorState();
			try
			{
				// Describing needs a prepared statement, so an inactive command is prepared here
				// only for the duration of the describe.
				if (FCommand.GetCursorState() == TCursorState.csInactive)
				{
					FCommand.Prepare();
				}
				FCommand.CheckActive();
				// The descriptor kind must match the client library: vtGDS7 from GDS.Version 7 up,
				// vtGDS below. A mismatched or missing area is freed and rebuilt with zero
				// variables.
				if (FFieldXSQLDA == null || (GDS.Version < (Borland.Delphi.Currency)7 && FFieldXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS7) || (GDS.Version >= (Borland.Delphi.Currency)7 && FFieldXSQLDA.FXSQLVARType == TXSQLVARType.vtGDS))
				{
					FFieldXSQLDA?.Free();
					if (GDS.Version >= (Borland.Delphi.Currency)7)
					{
						FFieldXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS7);
					}
					else
					{
						FFieldXSQLDA = new TSQLDA(FConnection, TXSQLVARType.vtGDS);
					}
					FFieldXSQLDA.AllocSQLDA(0);
				}
				GDS.Busy();
				try
				{
					Check(GDS.isc_dsql_describe(FCommand.FStatusVector, FCommand.FStmtHandle, (ushort)FConnection.FSQLDialect, FFieldXSQLDA.FXSQLDA));
					// The first describe reports the real column count in sqld. When that exceeds
					// the allocated sqln, the area is grown and described again. Example: 5
					// columns against sqln 0 leads to AllocSQLDA(5) and a second describe.
					sqld = FFieldXSQLDA.GetSqld();
					if (sqld > FFieldXSQLDA.GetSqln())
					{
						FFieldXSQLDA.AllocSQLDA(sqld);
						Check(GDS.isc_dsql_describe(FCommand.FStatusVector, FCommand.FStmtHandle, (ushort)FConnection.FSQLDialect, FFieldXSQLDA.FXSQLDA));
					}
				}
				finally
				{
					GDS.Release();
				}
				// Cleared and made case sensitive before InitFieldFromSqlVar adds tables by
				// relation name. ParseTablesInfo then adds names and aliases found in the SQL
				// text.
				TablesInfo.Clear();
				TablesInfo.CaseSensitive = true;
				FHasFlatUnicodeFields = false;
				int iFieldNo;
				for (iFieldNo = 0; iFieldNo < sqld; iFieldNo++)
				{
					tIBCFieldDesc = new TIBCFieldDesc();
					InitFieldFromSqlVar(this, tIBCFieldDesc, FFieldXSQLDA[iFieldNo], iFieldNo + 1);
					// FieldNo counts every descriptor in FFields, including children that
					// InitObjectFields adds. It can therefore differ from ActualFieldNo, which is
					// the column position iFieldNo + 1.
					tIBCFieldDesc.FieldNo = (ushort)(FFields.Count + 1);
					FFields.Add(tIBCFieldDesc);
					if (tIBCFieldDesc.DataType == 15 || (tIBCFieldDesc.DataType == 17 && FComplexArrayFields))
					{
						InitObjectFields(tIBCFieldDesc.ObjectType, tIBCFieldDesc);
					}
				}
				ParseTablesInfo(this);
				if (FSetDomainNames)
				{
					AssignDomainNames(this, false);
				}
				if (FBooleanDomainFields)
				{
					MarkBooleanDomainFields(this);
				}
			}
			finally
			{
				if (cursorState == TCursorState.csInactive)
				{
					FCommand.Finish();
				}
				else
				{
					FCommand.SetCursorState(cursorState);
				}
			}
		}

		/// <summary>
		/// If the cursor is already executed, preparing, binding and executing are skipped and only
		/// the checks and InitFields run. A statement that returns no rows raises SNoRows.
		/// </summary>
		protected internal override void ExecFetch(bool DisableInitFields)
		{
			FFetchedRows = 0;
			FCommand.Executing = true;
			try
			{
				bool flag = FCommand.GetCursorState() == TCursorState.csExecuted;
				if (!flag)
				{
					if (!Prepared)
					{
						InternalPrepare();
					}
					FCommand.BindParams();
					FCommand.InternalExecute();
				}
				if (!RowsReturn())
				{
					IBCErrorUni.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SNoRows"));
				}
				// Fields are rebuilt when the statement was not prepared, none exist yet, or
				// NeedInitFieldsOnFetch asks for it. DisableInitFields suppresses all three cases.
				if (!DisableInitFields && (!Prepared || Fields.Count == 0 || NeedInitFieldsOnFetch()))
				{
					InitFields();
				}
			}
			catch
			{
				// On failure the handler hears false and Executing is cleared, even if the handler
				// itself throws, before the error is rethrown.
				try
				{
					if (FAfterExecFetch != null)
					{
						FAfterExecFetch(false);
					}
				}
				finally
				{
					FCommand.Executing = false;
				}
				throw;
			}
			try
			{
				if (FFetchAll)
				{
					try
					{
						FetchAll();
					}
					catch
					{
						// InternalClose frees the server cursor only while Active is true, so
						// Active is raised just for this close and then dropped again.
						Active = true;
						InternalClose();
						Active = false;
						throw;
					}
				}
				if (FAfterExecFetch != null)
				{
					FAfterExecFetch(true);
				}
			}
			finally
			{
				FCommand.Executing = false;
			}
		}

		/// <summary>
		/// Two bytes of null indicator per field. Example: 7 fields give 14 bytes, which SetNull
		/// and GetNull address at DataSize + (FieldNo - 1) * 2.
		/// </summary>
		public override ushort GetIndicatorSize()
		{
			ushort result = (ushort)(FieldCount << 1);
			return result;
		}

		/// <summary>
		/// Returns false without fetching when the cursor is inactive or fully fetched. A cancel
		/// from DoBeforeFetch also returns false, and then DoAfterFetch does not run. An exception
		/// during the fetch sets FEOF, and DoAfterFetch still runs.
		/// </summary>
		protected internal override bool Fetch([DefaultParameterValue(false)] bool FetchBack)
		{
			bool result = false;
			switch (FCommand.GetCursorState())
			{
			case TCursorState.csInactive:
			case TCursorState.csFetched:
				break;
			default:
				DoBeforeFetch(out var Cancel);
				if (Cancel)
				{
					return result;
				}
				try
				{
					try
					{
						result = InternalFetch();
					}
					catch
					{
						FEOF = true;
						throw;
					}
				}
				finally
				{
					DoAfterFetch();
				}
				break;
			}
			if (FCommand.GetCursorState() == TCursorState.csFetched && FAutoClose)
			{
				// InternalUnPrepare resets CommandType to ctUnknown, so the value is saved and put
				// back after the auto-close.
				TCommandType commandType = CommandType;
				InternalUnPrepare();
				CommandType = commandType;
				Prepared = false;
			}
			return result;
		}

		/// <summary>
		/// Item names follow the array's lower bound. Example: LowBound 1 and ItemIndex 0 give
		/// "[1]".
		/// </summary>
		protected internal override string GetArrayFieldName(TObjectType ObjectType, int ItemIndex)
		{
			string result = "[" + SysUtils.IntToStr(((TIBCArrayType)ObjectType).LowBound + ItemIndex) + "]";
			return result;
		}

		protected internal IntPtr GCHandle
		{
			get
			{
				IntPtr result = GetGCHandle();
				return result;
			}
		}

		protected internal bool IsFBConnection
		{
			get
			{
				bool result = GetIsFBConnection();
				return result;
			}
		}

		protected internal int MinorServerVersion
		{
			get
			{
				int result = GetMinorServerVersion();
				return result;
			}
		}

		protected internal int MajorServerVersion
		{
			get
			{
				int result = GetMajorServerVersion();
				return result;
			}
		}

		protected internal bool UseUnicode
		{
			get
			{
				bool result = GetUseUnicode();
				return result;
			}
		}

		protected internal int CharLength
		{
			get
			{
				int result = GetCharLength();
				return result;
			}
		}

		protected internal int SQLDialect
		{
			get
			{
				int result = GetSQLDialect();
				return result;
			}
		}

		public TGDSRecordSet()
		{
			// Rows per fetch block by default. AllocFetchBlock multiplies the slot size by this
			// value.
			FFetchRows = 25;
		}

		/// <summary>
		/// Close runs first, while the command and connection are still usable. The unmanaged
		/// block, descriptor area and handle are released before the base dispose. Disposed_ keeps
		/// a second call from doing anything.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				FreeFetchBlock();
				FFetchedRows = 0;
				FFieldXSQLDA?.Free();
				if (FGCHandle != IntPtr.Zero)
				{
					MemUtils.FreeGCHandle(FGCHandle);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returning false makes reopening go through Reopen, which keeps the prepared statement.
		/// </summary>
		public override bool IsFullReopen()
		{
			bool result = false;
			return result;
		}

		/// <summary>
		/// Row data is dropped and listeners are notified before the server cursor is closed.
		/// InternalOpen(true) then reopens without rebuilding the field list.
		/// </summary>
		public override void Reopen()
		{
			FreeData();
			InitData();
			if (FOnDataChanged != null)
			{
				FOnDataChanged();
			}
			if (Active && FCommand.GetStmtHandle() != IntPtr.Zero)
			{
				GDS.Busy();
				int status = GDS.isc_dsql_free_statement(FCommand.FStatusVector, FCommand.FStmtHandle, 1);
				GDS.Release();
				// a Commit or Rollback closed the cursor already, as in InternalClose
				if (status != (int)IBErrorCodes.isc_dsql_cursor_close_err)
					Check(status);
			}
			InternalOpen(true);
		}

		/// <summary>
		/// Types 1 and 12 hold a cursor, type 0 is unknown, and every other type is a plain
		/// statement.
		/// </summary>
		public void SetCommandType()
		{
			switch (FCommand.FSQLType)
			{
			case 0:
				CommandType = TCommandType.ctUnknown;
				break;
			case 1:
			case 12:
				CommandType = TCommandType.ctCursor;
				break;
			default:
				CommandType = TCommandType.ctStatement;
				break;
			}
		}

		public override void ExecCommand()
		{
			// The flag is computed before the command runs. Only a statement prepared here is
			// unprepared afterwards, and only if it did not turn out to be a cursor, which stays
			// prepared for fetching.
			bool flag = CommandType != TCommandType.ctCursor && !Prepared;
			if (flag)
			{
				FCommand.Prepare();
			}
			try
			{
				base.ExecCommand();
				SetCommandType();
			}
			finally
			{
				if (CommandType != TCommandType.ctCursor && flag)
				{
					FCommand.Unprepare();
				}
			}
		}

		/// <summary>
		/// Reads every cached connection value while the connection can still answer, so the
		/// properties keep working once it is gone. The snapshot is skipped while the connection is
		/// handling an error or the library reports AlerterFatalError.
		/// </summary>
		public override void Disconnect()
		{
			if (FConnection != null && !FConnection.InProcessError && !GDS.AlerterFatalError)
			{
				GetIsFBConnection();
				GetMinorServerVersion();
				GetMajorServerVersion();
				GetUseUnicode();
				GetCharLength();
				GetSQLDialect();
			}
			base.Disconnect();
		}

		/// <summary>
		/// When IsFBConnection is true and the major server version is 2 or more, the base
		/// comparison decides. Otherwise nulls sort after values in ascending order and before them
		/// in descending order. Example: ascending, first record null and second not, gives 1.
		/// </summary>
		public override int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TSortColumn SortColumn)
		{
			int result;
			if (IsFBConnection && MajorServerVersion >= 2)
			{
				result = base.CompareFields(RecBuf1, RecBuf2, SortColumn);
			}
			else
			{
				bool @null = GetNull(SortColumn.FieldDesc.FieldNo, RecBuf1);
				bool null2 = GetNull(SortColumn.FieldDesc.FieldNo, RecBuf2);
				if (@null && !null2)
				{
					if (SortColumn.DescendingOrder)
					{
						result = -1;
					}
					else
					{
						result = 1;
					}
				}
				else if (!@null && null2)
				{
					if (SortColumn.DescendingOrder)
					{
						result = 1;
					}
					else
					{
						result = -1;
					}
				}
				else if (@null && null2)
				{
					result = 0;
				}
				else
				{
					result = base.CompareFields(RecBuf1, RecBuf2, SortColumn);
				}
			}
			return result;
		}

		/// <summary>
		/// Runs only when the cursor is below csFetchingAll and the command is active. Fetch is
		/// repeated until it returns false. On error the state becomes csFetched, unless the cursor
		/// was already inactive, so later fetches stop.
		/// </summary>
		public override void FetchAll()
		{
			if (FCommand.GetCursorState() < TCursorState.csFetchingAll && FCommand.GetActive())
			{
				FCommand.SetCursorState(TCursorState.csFetchingAll);
				try
				{
					while (Fetch(false))
					{
					}
				}
				catch
				{
					if (FCommand.GetCursorState() != TCursorState.csInactive)
					{
						FCommand.SetCursorState(TCursorState.csFetched);
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Before the command type is known, the answer comes straight from FSQLType, using the
		/// same cursor types 1 and 12 as SetCommandType.
		/// </summary>
		public override bool RowsReturn()
		{
			bool result;
			if (CommandType != TCommandType.ctUnknown)
			{
				result = base.RowsReturn();
			}
			else
			{
				result = (FCommand.FSQLType == 1 || FCommand.FSQLType == 12);
			}
			return result;
		}

		public override TFieldDesc.FieldDescKind2 GetFieldDescType()
		{
			TFieldDesc.FieldDescKind2 result = TIBCFieldDesc.FieldDescClassInfo.Instance;
			return result;
		}

		/// <summary>
		/// After the base layout, non-fixed type 1 fields move 2 bytes forward past the length
		/// prefix that InitFieldFromSqlVar counted in Size. Example: sqllen 10 gives Size 13, which
		/// becomes Size 11 at Offset + 2.
		/// </summary>
		public override void InitFields()
		{
			base.InitFields();
			int i;
			TFieldDesc fieldDesc;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				fieldDesc = Fields[i];
				if (fieldDesc.DataType == 1 && fieldDesc.FieldDescKind == TFieldDescKind.fdkData && !fieldDesc.Fixed)
				{
					fieldDesc.Offset += 2;
					if (fieldDesc.Size >= 2)
					{
						fieldDesc.Size -= 2;
					}
				}
				// Boolean fields made by MarkBooleanDomainFields keep their integer type (3, 4 or
				// 11) in SubDataType, and take 2 bytes here.
				if (fieldDesc.DataType == 10)
				{
					switch (fieldDesc.SubDataType)
					{
					case 3:
					case 4:
					case 11:
						fieldDesc.Size = 2;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Top-level fields store -1 for null and 0 for not null in the indicator area. Setting a
		/// blob field to null also empties its blob object, which is found through the handle at
		/// the field offset. Child fields are written through PutChildField with no data.
		/// </summary>
		public override void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
		{
			TFieldDesc tFieldDesc = Fields[(int)(FieldNo - 1)];
			if (!tFieldDesc.HasParent())
			{
				short value;
				if (Value)
				{
					value = -1;
				}
				else
				{
					value = 0;
				}
				Marshal.WriteInt16(RecBuf, DataSize + (FieldNo - 1 << 1), value);
				if (Value && (Borland.Delphi.Units.System.GetClassRef(this) as GDSRecordSetClass).IsBlobFieldType(tFieldDesc.DataType))
				{
					TBlob tBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(CRFunctions.PtrOffset(RecBuf, tFieldDesc.Offset))) as TBlob;
					if (tBlob != null)
					{
						tBlob.Clear();
					}
				}
			}
			else
			{
				PutChildField(tFieldDesc, RecBuf, IntPtr.Zero);
			}
		}

		/// <summary>
		/// An array field counts as null when it has no handle or its array reports IsNull. Other
		/// top-level fields read the indicator, where -1 means null. Any null result is then passed
		/// to GetNullByBlob, whose answer is returned.
		/// </summary>
		public override bool GetNull(ushort FieldNo, IntPtr RecBuf)
		{
			TFieldDesc tFieldDesc = Fields[(int)(FieldNo - 1)];
			bool flag;
			if (!tFieldDesc.HasParent())
			{
				if (tFieldDesc.DataType == 17)
				{
					IntPtr intPtr = Marshal.ReadIntPtr(RecBuf, tFieldDesc.Offset);
					if (intPtr != IntPtr.Zero)
					{
						flag = ((TCustomIBCArray)MemUtils.GetGCHandleTarget(intPtr)).IsNull;
					}
					else
					{
						flag = true;
					}
				}
				else
				{
					flag = (Marshal.ReadInt16(RecBuf, DataSize + (FieldNo - 1 << 1)) == -1);
				}
			}
			else
			{
				flag = GetChildFieldIsNull(tFieldDesc, RecBuf);
			}
			if (flag)
			{
				flag = GetNullByBlob(FieldNo, RecBuf);
			}
			return flag;
		}

		public override void GetFieldDataAsVariant(TFieldDesc Field, IntPtr RecBuf, IntPtr FieldData, [Borland.Vcl.Variant] ref object Value)
		{
			ushort dataType = Field.DataType;
			IntPtr gCHandleTarget;
			switch (dataType)
			{
			case 13:
			case 14:
			case 30:
				// Blobs with sub types 1 and 25 go to the base conversion. Other blobs are read
				// here from the object behind the stored handle.
				if (Field.SubDataType != 1 && Field.SubDataType != 25)
				{
					gCHandleTarget = Marshal.ReadIntPtr(FieldData);
					// A binary blob's value is its bytes, a text blob's (sub type 1) its text.
					Value = ((TIBCFieldDesc)Field).SQLSubType != 1 ? (object)((TBlob)MemUtils.GetGCHandleTarget(gCHandleTarget)).AsBytes : ((TBlob)MemUtils.GetGCHandleTarget(gCHandleTarget)).AsString;
					break;
				}
				base.GetFieldDataAsVariant(Field, RecBuf, FieldData, ref Value);
				break;
			case 17:
				gCHandleTarget = Marshal.ReadIntPtr(FieldData);
				// An array field's value is the item collection of the array object its handle
				// points to.
				Value = ((TCustomIBCArray)MemUtils.GetGCHandleTarget(gCHandleTarget)).Items;
				break;
			default:
				base.GetFieldDataAsVariant(Field, RecBuf, FieldData, ref Value);
				break;
			}
		}

		public bool IsFetchBlockField(ushort DataType)
		{
			return IsFetchBlockField(Borland.Delphi.Units.System.GetClassRef(this) as GDSRecordSetClass, DataType);
		}

		/// <summary>
		/// Fetch-block fields are the complex types plus type 25.
		/// </summary>
		public static bool IsFetchBlockField(GDSRecordSetClass Self, ushort DataType)
		{
			bool result = Self.IsComplexFieldType(DataType) || DataType == 25;
			return result;
		}

		/// <summary>Values converted after the fetch: date, time, FMTBCD and the fetch-block fields.</summary>
		public static bool IsProcessFieldType(GDSRecordSetClass Self, ushort DataType)
		{
			return (DataType >= 6 && DataType <= 8) || DataType == 28 || IsFetchBlockField(Self, DataType);
		}

		/// <summary>
		/// Skips the per-field walk entirely when the record layout has no complex fields.
		/// </summary>
		public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			if (HasComplexFields)
			{
				base.CreateComplexFields(RecBuf, WithBlob);
			}
		}

		/// <summary>
		/// Skips child fields, calculated fields, and blob fields unless WithBlob is set. The
		/// handle of each new object is written at the field's offset in RecBuf.
		/// </summary>
		public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
		{
			TFieldDesc fieldDesc = Fields[FieldIndex];
			if (!fieldDesc.HasParent() && fieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && (!(Borland.Delphi.Units.System.GetClassRef(this) as GDSRecordSetClass).IsBlobFieldType(fieldDesc.DataType) || WithBlob))
			{
				IntPtr intPtr = CRFunctions.PtrOffset(RecBuf, fieldDesc.Offset);
				ushort dataType = fieldDesc.DataType;
				switch (dataType)
				{
				case 13:
				case 14:
				case 30:
					// Text and unicode memos use the base blob, created only when WithBlob is set.
					// It is marked unicode when UseUnicode is on and the column charset is not 1.
					if (fieldDesc.SubDataType == 1 || fieldDesc.SubDataType == 25)
					{
						if (WithBlob)
						{
							base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
							TBlob tBlob = (TBlob)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(CRFunctions.PtrOffset(RecBuf, fieldDesc.Offset)));
							tBlob.IsUnicode = (UseUnicode && ((TIBCFieldDesc)fieldDesc).CharsetID != 1);
						}
					}
					else
					{
						TIBCBlob tIBCBlob;
						// The blob is bound to the connection and the command's transaction only
						// while connected. Otherwise it is created without them.
						if (FConnection != null && FConnection.GetConnected())
						{
							tIBCBlob = new TIBCBlob(FConnection, FCommand.FTransaction);
						}
						else
						{
							tIBCBlob = new TIBCBlob((TGDSConnection)null, (TGDSTransaction)null);
						}
						tIBCBlob.CharsetID = ((TIBCFieldDesc)fieldDesc).CharsetID;
						if (fieldDesc.DataType == 30)
						{
							tIBCBlob.IsUnicode = true;
						}
						tIBCBlob.Cached = FCommand.FCacheBlobs;
						tIBCBlob.Streamed = FCommand.FStreamedBlobs;
						tIBCBlob.FSubType = ((TIBCFieldDesc)fieldDesc).SQLSubType;
						Marshal.WriteIntPtr(intPtr, tIBCBlob.GCHandle);
					}
					break;
				case 17:
				{
					TCustomIBCArray tCustomIBCArray;
					// Like blobs, the array is bound to the connection and transaction only while
					// connected. It reads its layout from the field's ObjectType.
					if (FConnection != null && FConnection.GetConnected())
					{
						tCustomIBCArray = new TCustomIBCArray(FConnection, FCommand.FTransaction, CRAccess.GenerateTableName((TCRFieldDesc)fieldDesc), fieldDesc.ActualName);
					}
					else
					{
						tCustomIBCArray = new TCustomIBCArray((TGDSConnection)null, (TGDSTransaction)null, CRAccess.GenerateTableName((TCRFieldDesc)fieldDesc), fieldDesc.ActualName);
					}
					tCustomIBCArray.Cached = FCommand.FCacheArrays;
					tCustomIBCArray.ArrayType = (TIBCArrayType)fieldDesc.ObjectType;
					Marshal.WriteIntPtr(intPtr, tCustomIBCArray.GCHandle);
					break;
				}
				default:
					base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
					break;
				}
			}
		}

		/// <summary>
		/// Array objects are freed here for the same fields CreateComplexField covers. The base
		/// call then handles the remaining complex fields.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			int i;
			TFieldDesc fieldDesc;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				fieldDesc = Fields[i];
				if (!fieldDesc.HasParent() && fieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && (!(Borland.Delphi.Units.System.GetClassRef(this) as GDSRecordSetClass).IsBlobFieldType(fieldDesc.DataType) || WithBlob) && fieldDesc.DataType == 17)
				{
					((TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(CRFunctions.PtrOffset(RecBuf, fieldDesc.Offset)))).Free();
				}
			}
			base.FreeComplexFields(RecBuf, WithBlob);
		}

		/// <summary>
		/// After the base copy, each array field's contents are assigned from the source object to
		/// the destination object. Both buffers must already hold array handles at that offset.
		/// </summary>
		public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
		{
			base.CopyComplexFields(Source, Dest, WithBlob);
			int i;
			TFieldDesc fieldDesc;
			for (i = 0; i <= FieldCount - 1; i++)
			{
				fieldDesc = Fields[i];
				if (!fieldDesc.HasParent() && fieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && fieldDesc.DataType == 17)
				{
					IntPtr intPtr = Marshal.ReadIntPtr(CRFunctions.PtrOffset(Source, fieldDesc.Offset));
					IntPtr intPtr2 = Marshal.ReadIntPtr(CRFunctions.PtrOffset(Dest, fieldDesc.Offset));
					TCustomIBCArray tCustomIBCArray = (TCustomIBCArray)MemUtils.GetGCHandleTarget(intPtr);
					TCustomIBCArray tCustomIBCArray2 = (TCustomIBCArray)MemUtils.GetGCHandleTarget(intPtr2);
					tCustomIBCArray2.Assign(tCustomIBCArray);
				}
			}
		}

		public override void SetToEnd()
		{
			// All rows are fetched first, so the end is the last row of the full result and not
			// just the rows fetched so far.
			FetchAll();
			base.SetToEnd();
		}

		public override void SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = Value as TGDSConnection;
		}

		public override bool SetProp(int Prop, [In] [Borland.Vcl.Variant] object Value)
		{
			bool result = true;
			switch (Prop)
			{
			case 21:
				// The fetch block is sized with FFetchRows, so it is released before the base
				// class takes the new value. The next AllocFetchBlock then sizes it again.
				FreeFetchBlock();
				result = base.SetProp(Prop, Value);
				break;
			case 50:
				FFieldsAsString = System.Convert.ToBoolean(Value);
				break;
			case 1009:
				FAutoClose = System.Convert.ToBoolean(Value);
				break;
			case 1015:
				FDeferredBlobRead = System.Convert.ToBoolean(Value);
				break;
			case 1018:
				FComplexArrayFields = System.Convert.ToBoolean(Value);
				break;
			case 1020:
				FDeferredArrayRead = System.Convert.ToBoolean(Value);
				break;
			case 1021:
				FBooleanDomainFields = System.Convert.ToBoolean(Value);
				break;
			case 1032:
				FSetDomainNames = System.Convert.ToBoolean(Value);
				break;
			default:
				result = base.SetProp(Prop, Value);
				break;
			}
			return result;
		}

		public override bool GetProp(int Prop, [Borland.Vcl.Variant] out object Value)
		{
			bool result = true;
			switch (Prop)
			{
			case 23:
				Value = FFetchedRows;
				break;
			case 50:
				Value = FFieldsAsString;
				break;
			case 1009:
				Value = FAutoClose;
				break;
			case 1010:
				// Returns the command's cursor name, read as an ANSI string from FCommand.FCursor.
				Value = Marshal.PtrToStringAnsi(FCommand.FCursor);
				break;
			case 1015:
				Value = FDeferredBlobRead;
				break;
			case 1018:
				Value = FComplexArrayFields;
				break;
			case 1020:
				Value = FDeferredArrayRead;
				break;
			case 1021:
				Value = FBooleanDomainFields;
				break;
			case 1032:
				Value = FSetDomainNames;
				break;
			default:
				result = base.GetProp(Prop, out Value);
				break;
			}
			return result;
		}

		[Browsable(false)]
		public TGDS GDS
		{
			get
			{
				TGDS result = GetGDS();
				return result;
			}
		}

		/// <summary>
		/// Runs IBCClassesUni's static constructor first, so the static precision values MapSqlType
		/// reads are set up before this class is used.
		/// </summary>
		static TGDSRecordSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
		}

		/// <summary>
		/// Chooses DataType, and for some types DataSize and Precision, from the server type.
		/// Callers pass sqllen as DataSize, so any type that sets DataSize here also replaces the
		/// caller's length. Server types not handled in the switch raise SDataTypeNotSupported.
		/// </summary>
		private static void MapSqlType(TGDSRecordSet Self, short InternalType, int CharsetID, int SQLPrecision, int SQLScale, int SQLSubType, bool IsDbKey, bool IsEncrypted, ref ushort DataType, ref int DataSize, ref int Precision)
		{
			Precision = 0;
			switch (InternalType)
			{
			case 448:
			case 452:
				// DB_KEY columns become type 21. Charset 1 gives 22 for type 448 and 21 for 452.
				// Otherwise the column maps to 25 under unicode and to 1 without it.
				if (IsDbKey)
				{
					DataType = 21;
				}
				else if (CharsetID == 1)
				{
					if (InternalType == 448)
					{
						DataType = 22;
					}
					else
					{
						DataType = 21;
					}
				}
				else if (Self.FConnection.FUseUnicode)
				{
					DataType = 25;
				}
				else
				{
					DataType = 1;
				}
				break;
			case 480:
			case 482:
				DataType = 5;
				DataSize = IBCClassesUni.FloatPrecision + 1;
				break;
			case 496:
			case 500:
			case 580:
				if (InternalType == 496)
				{
					if (Self.FConnection.FSimpleNumericMap)
					{
						Precision = 9;
					}
					else
					{
						Precision = IBCClassesUni.IntegerPrecision;
					}
					DataType = 4;
				}
				else if (InternalType == 500)
				{
					if (Self.FConnection.FSimpleNumericMap)
					{
						Precision = 4;
					}
					else
					{
						Precision = IBCClassesUni.IntegerPrecision / 2;
					}
					DataType = 3;
				}
				else
				{
					if (Self.FConnection.FSimpleNumericMap)
					{
						Precision = 18;
					}
					else
					{
						Precision = IBCClassesUni.IntegerPrecision << 1;
					}
					DataType = 11;
				}
				// A reported SQL precision replaces the default precision chosen above.
				if (SQLPrecision != 0)
				{
					Precision = SQLPrecision;
				}
				// Scaled numbers, and under the simple numeric map any non-zero sub type, need a
				// decimal type. Type 27 is used for scale at most 4 with BCD enabled, and under
				// the simple map only up to precision 14. Type 28 is next, where the connection's
				// FMTBCD setting counts only outside dialect 1. Type 5 is the last choice.
				// Example: type 580 with precision 18 and scale 2 under the simple map fails the
				// 27 test, and becomes 28 in dialect 3 with FMTBCD on.
				if (SQLScale != 0 || (Self.FConnection.FSimpleNumericMap && SQLSubType != 0))
				{
					if (SQLScale <= 4 && (Self.FConnection.EnableBCD || Self.FCommand.EnableBCD) && (!Self.FConnection.FSimpleNumericMap || Precision <= 14))
					{
						DataType = 27;
					}
					else if ((Self.FConnection.FSQLDialect != 1 && Self.FConnection.EnableFMTBCD) || Self.FCommand.EnableFMTBCD)
					{
						DataType = 28;
					}
					else
					{
						DataType = 5;
					}
				}
				DataSize = Precision + 1;
				break;
			case 510:
				DataType = 8;
				DataSize = 25;
				break;
			case 520:
			case 550:
				// an encrypted text blob is a memo (a plain one: a data set hands a wide memo's value on as
				// a memo's), so that its value is encrypted and stored as text (hex)
				if ((Self.FConnection.FEnableMemos || IsEncrypted) && SQLSubType == 1)
				{
					// The unicode memo type 30 is used only under unicode, for charsets 3, 4 or 0,
					// and never for encrypted fields, which stay type 14.
					if (Self.FConnection.FUseUnicode && !IsEncrypted && (CharsetID == 3 || CharsetID == 4 || CharsetID == 0))
					{
						DataType = 30;
					}
					else
					{
						DataType = 14;
					}
				}
				else
				{
					DataType = 13;
				}
				break;
			case 540:
				DataType = 17;
				break;
			case 560:
				DataType = 7;
				DataSize = 13;
				break;
			case 570:
				DataType = 6;
				DataSize = 11;
				break;
			case 590:
				DataType = 10;
				DataSize = 1;
				break;
			default:
				IBCErrorUni.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
				break;
			}
		}

		/// <summary>
		/// Reads table names and aliases from the SQL text into TablesInfo inside BeginUpdate and
		/// EndUpdate. The scan moves to lexem 145 or 138, then from 145 on to 138, then to 112, and
		/// then reads entries one at a time while each ends in a comma.
		/// </summary>
		private static void ParseTablesInfo(TGDSRecordSet Self)
		{
			Self.TablesInfo.BeginUpdate();
			int num = 0;
			TIBCParser tIBCParser = new TIBCParser(Self.FCommand.SQL);
			tIBCParser.OmitBlank = false;
			tIBCParser.OmitComment = true;
			try
			{
				num = tIBCParser.ToLexem(new int[]
				{
					145,
					138
				});
				if (num == 145)
				{
					num = tIBCParser.ToLexem(138, true);
				}
				if (num != 0 && tIBCParser.ToLexem(112, true) != 0)
				{
					string s;
					while (true)
					{
						num = tIBCParser.GetNext(out s);
						// Leading tokens of kind -107 before a name are skipped.
						if (num == -107)
						{
							continue;
						}
						string text2 = s;
						// The name is built by joining tokens until a comma, a parenthesis, end of
						// input (0) or a -107 token.
						while (true)
						{
							num = tIBCParser.GetNext(out s);
							int num2 = (s != null) ? s.Length : 0;
							if ((num2 > 0 && (s[0] == ',' || s[0] == '(' || s[0] == ')')) || num == 0 || num == -107)
							{
								break;
							}
							text2 += s;
						}
						string text3;
						// After a -107 token, an optional 102 token is skipped. A following -103
						// token is taken as the alias, and the next token that is not -107 goes
						// into s. A comma there keeps the list going. Any other token is pushed
						// back, and the entry has no alias.
						if (num == -107)
						{
							if (tIBCParser.GetNext(out text3) == 102)
							{
								tIBCParser.GetNext(out text3);
							}
							else
							{
								tIBCParser.Back();
							}
							if (tIBCParser.GetNext(out text3) == -103)
							{
								do
								{
									num = tIBCParser.GetNext(out s);
								}
								while (num == -107);
							}
							else
							{
								if (text3 == ",")
								{
									s = ",";
								}
								else
								{
									tIBCParser.Back();
								}
								text3 = string.Empty;
							}
						}
						else
						{
							text3 = string.Empty;
						}
						if (string.IsNullOrEmpty(text2))
						{
							Borland.Delphi.Units.System.AssertionFailed("TableName cannot be empty", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 6122);
						}
						// An entry is looked up by its normalized name, then by its unquoted name.
						// A match found that way, or a new entry, takes the normalized name and an
						// empty alias.
						text2 = Self.FCommand.SQLInfo.NormalizeName(text2, false, false);
						TCRTableInfo tCRTableInfo = Self.TablesInfo.FindByName(text2);
						if (tCRTableInfo == null)
						{
							tCRTableInfo = Self.TablesInfo.FindByName(Self.FCommand.SQLInfo.UnQuote(text2));
							if (tCRTableInfo == null)
							{
								tCRTableInfo = Self.TablesInfo.Add();
							}
							tCRTableInfo.TableName = text2;
							tCRTableInfo.TableAlias = string.Empty;
						}
						if (!string.IsNullOrEmpty(text3))
						{
							tCRTableInfo.TableAlias = Self.FCommand.SQLInfo.NormalizeName(text3, false, false);
						}
						// Only a comma after the entry continues the list. Anything else ends the
						// scan.
						if (s != ",")
						{
							break;
						}
					}
				}
			}
			finally
			{
				tIBCParser.Free();
				Self.TablesInfo.EndUpdate();
			}
		}

		/// <summary>
		/// For GDS.Version from 2.1 up to below 6, the charset is not looked up: it is 4 when the
		/// connection's charset is 4, and 3 otherwise. Newer versions ask isc_blob_lookup_desc and
		/// read the charset as a 16-bit value at offset 2 of a 70-byte descriptor.
		/// </summary>
		private static void LoadFieldCharset(TGDSRecordSet Self, TIBCFieldDesc Field, string FldTableName)
		{
			if (Self.GDS.Version >= (Borland.Delphi.Currency)2.1 && Self.GDS.Version < (Borland.Delphi.Currency)6)
			{
				if (Self.FConnection.FCharsetId != 4)
				{
					Field.CharsetID = 3;
				}
				else
				{
					Field.CharsetID = 4;
				}
				Field.CharLength = Self.FConnection.GetCharLength(Field.CharsetID, Field.ActualName);
				return;
			}
			byte[] array = IBCCallUni.StringToPtrGDS(FldTableName, Self.FConnection.FUseUnicode);
			byte[] array2 = IBCCallUni.StringToPtrGDS(Field.ActualName, Self.FConnection.FUseUnicode);
			IntPtr ptr = Marshal.AllocHGlobal(70);
			try
			{
				Self.GDS.Busy();
				int num = Self.GDS.isc_blob_lookup_desc(Self.FCommand.FStatusVector, Self.FConnection.FDatabaseHandle, Self.FCommand.FTransaction.FTransactionHandle, array, array2, ptr, IntPtr.Zero);
				Self.GDS.Release();
				// Status 335544396 leaves the field's charset and char length unchanged. Any other
				// status goes through Check before the descriptor is read.
				if (num != 335544396)
				{
					Self.Check(num);
					Field.CharsetID = (int)Marshal.ReadInt16(ptr, 2);
					Field.CharLength = Self.FConnection.GetCharLength(Field.CharsetID, Field.ActualName);
				}
			}
			finally
			{
				// The converted name buffers and the descriptor memory are released even when the
				// lookup raises.
				IBCCallUni.FreeStringGDS(array, Self.FConnection.FUseUnicode);
				IBCCallUni.FreeStringGDS(array2, Self.FConnection.FUseUnicode);
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Fills one field descriptor from a described column, and can rewrite the SQLVAR's
		/// sqltype, sqllen and sqlscale so the server returns the value in the layout the field
		/// expects. Results are reported as ReadOnly when the column has no relation name, and as
		/// Required only when the column is not nullable, comes from a table and is not DB_KEY.
		/// </summary>
		private static unsafe void InitFieldFromSqlVar(TGDSRecordSet Self, TIBCFieldDesc Field, TSQLVARAccessor SQLVAR, int FieldNo)
		{
			int precision = 0;
			ushort mappedType = 0;
			Field.Name = SQLVAR.aliasname;
			Field.ActualName = SQLVAR.sqlname;
			Field.ActualFieldNo = (ushort)FieldNo;
			Field.ReadOnly = string.IsNullOrEmpty(SQLVAR.relname);
			Field.CharsetID = 0;
			Field.CharLength = 1;
			Field.Length = 0;
			Field.Scale = 0;
			Field.SubDataType = 0;
			TFetchConverter tFetchConverter = null;
			// Columns with a relation name are linked to a TablesInfo entry under that name,
			// quoted if needed, and the entry is added when missing.
			string text = Self.FCommand.SQLInfo.QuoteIfNeed(SQLVAR.relname);
			if (!string.IsNullOrEmpty(text))
			{
				TCRTableInfo tCRTableInfo = Self.TablesInfo.FindByName(text);
				Self.TablesInfo.BeginUpdate();
				try
				{
					if (tCRTableInfo == null)
					{
						tCRTableInfo = Self.TablesInfo.Add();
						tCRTableInfo.TableName = text;
						tCRTableInfo.TableAlias = string.Empty;
					}
				}
				finally
				{
					Self.TablesInfo.EndUpdate();
				}
				Field.TableInfo = tCRTableInfo;
			}
			else
			{
				Field.TableInfo = null;
			}
			int sqllen = (int)SQLVAR.sqllen;
			Field.DBLength = sqllen;
			Field.DBScale = System.Math.Abs((int)SQLVAR.sqlscale);
			Field.SQLSubType = SQLVAR.sqlsubtype;
			short sqltype = SQLVAR.sqltype;
			switch (sqltype)
			{
			case 448:
			case 452:
				// A DB_KEY column is renamed to RDB$DB_KEY and marked with SubDataType 101.
				// MapSqlType and Required both test that mark later.
				if (Field.ActualName == "DB_KEY" || Field.ActualName == "RDB$DB_KEY")
				{
					Field.Name = "RDB$DB_KEY";
					Field.ActualName = "RDB$DB_KEY";
					Field.SubDataType = 101;
					Field.ReadOnly = true;
				}
				// The charset of a text column is the low byte of sqlsubtype.
				Field.CharsetID = (int)((byte)SQLVAR.sqlsubtype);
				Field.CharLength = Self.FConnection.GetCharLength(Field.CharsetID, Field.ActualName);
				break;
			case 496:
			case 500:
			case 580:
				precision = (int)SQLVAR.sqlprecision;
				// A missing precision defaults to 4, 9 or 18 digits for the three integer widths.
				// DBLength holds this digit count in place of the byte length.
				if (precision == 0)
				{
					switch (SQLVAR.sqltype)
					{
					case 500:
						precision = 4;
						break;
					case 496:
						precision = 9;
						break;
					case 580:
						precision = 18;
						break;
					}
				}
				Field.DBLength = precision;
				break;
			case 520:
			case 550:
				if (Self.FConnection.FUseUnicode && !string.IsNullOrEmpty(text))
				{
					LoadFieldCharset(Self, Field, text);
				}
				break;
			}
			Field.DBType = TIBCConverterManager.GetDBType(TIBCConverterManager.ConverterManagerClassInfo.Instance, (ushort)SQLVAR.sqltype, SQLVAR.sqlsubtype);
			// A fetch converter found for the name and DB type decides DataType on its own.
			// MapSqlType, the string conversion and the long string rules are then skipped.
			tFetchConverter = Self.GetMapFetchConverter(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);
			if (tFetchConverter != null)
			{
				Field.DataType = tFetchConverter.InternalDataType;
			}
			else
			{
				MapSqlType(Self, SQLVAR.sqltype, Field.CharsetID, SQLVAR.sqlprecision, System.Math.Abs((int)SQLVAR.sqlscale), SQLVAR.sqlsubtype, Field.SubDataType == 101, Self.FieldIsEncrypted(Field.Name), ref mappedType, ref sqllen, ref precision);
				Field.DataType = mappedType;
				Field.Length = (ushort)precision;
				if (Self.FFieldsAsString)
				{
					ushort dataType = Field.DataType;
					// Scalar types are turned into strings here, but blobs, arrays and unicode
					// memos are not. The original type is kept in SubDataType, and the server is
					// asked for text (453) of the length MapSqlType returned. Example: an integer
					// (496) with precision 9 gets DataSize 10, and is fetched as 10 characters.
					if (dataType < 13 || (dataType >= 15 && dataType != 17 && dataType != 30))
					{
						Field.SubDataType = Field.DataType;
						ushort stringType = Field.DataType;
						if (Self.FConnection.FUseUnicode && (stringType < 21 || stringType >= 23))
						{
							Field.DataType = 25;
						}
						else
						{
							Field.DataType = 1;
						}
						SQLVAR.sqllen = (ushort)sqllen;
						SQLVAR.sqltype = 453;
					}
				}
				// Without FLongStrings, strings over 255 bytes become text memos (14 with sub type
				// 1) or unicode memos (30 with sub type 25).
				if (!Self.FLongStrings && sqllen > 255)
				{
					if (Field.DataType == 1)
					{
						Field.DataType = 14;
						Field.SubDataType = 1;
					}
					else if (Field.DataType == 25)
					{
						Field.DataType = 30;
						Field.SubDataType = 25;
					}
				}
			}
			// For unicode strings sqllen changes from bytes to characters, and the server length
			// is rounded down to whole characters. Example: 40 bytes with CharLength 4 gives 10
			// characters and a server length of 40.
			if (Field.DataType == 25 || Field.SubDataType == 25)
			{
				sqllen /= Field.CharLength;
				SQLVAR.sqllen = (ushort)(sqllen * Field.CharLength);
			}
			// Without flat buffers, strings of 32 or more become pointer types 20, 26 or 23, held
			// outside the record. Type 25 also switches when its length plus 2 exceeds 32767.
			// DB_KEY values keep their type.
			if ((!Self.FFlatBuffers && sqllen >= 32) || (Field.DataType == 25 && sqllen + 2 > 32767))
			{
				if (Field.DataType == 1)
				{
					Field.DataType = 20;
				}
				else if (Field.DataType == 25)
				{
					Field.DataType = 26;
				}
				else
				{
					ushort bytesType = Field.DataType;
					if (bytesType >= 21 && bytesType < 23 && Field.SubDataType != 101)
					{
						Field.DataType = 23;
					}
				}
			}
			switch (Field.DataType)
			{
			case 3:
				Field.Size = 2;
				break;
			case 4:
				Field.Size = 4;
				break;
			case 11:
				Field.Size = 8;
				break;
			// Currency fields ask the server for type 581 with scale -4 and a currency-sized
			// length, so the value arrives already in that format.
			case 27:
				Field.Size = sizeof(Borland.Delphi.Currency);
				Field.Scale = (ushort)Field.DBScale;
				SQLVAR.sqltype = 581;
				SQLVAR.sqlscale = -4;
				SQLVAR.sqllen = (ushort)Field.Size;
				break;
			case 28:
				Field.Size = 34;
				Field.Scale = (ushort)Field.DBScale;
				break;
			case 5:
				Field.Size = 8;
				Field.Scale = (ushort)Field.DBScale;
				// Floating fields ask the server for an 8-byte value of type 481, unless the
				// column is already type 482.
				if (SQLVAR.sqltype != 482)
				{
					SQLVAR.sqltype = 481;
					SQLVAR.sqlscale = 0;
					SQLVAR.sqllen = (ushort)Field.Size;
				}
				break;
			case 10:
				Field.Size = 2;
				// Clients below GDS 7 receive boolean values as 2-byte type 501.
				if (Self.GDS.Version < (Borland.Delphi.Currency)7)
				{
					SQLVAR.sqltype = 501;
					SQLVAR.sqllen = 2;
				}
				break;
			case 6:
			case 7:
			case 8:
				Field.Size = sizeof(TDateTime);
				break;
			case 1:
				Field.Length = (ushort)sqllen;
				// Fixed text (452) needs only a terminator byte. Varying text also reserves 2
				// bytes for the length prefix, which InitFields later skips.
				if (SQLVAR.sqltype == 452)
				{
					Field.Size = sqllen + 1;
				}
				else
				{
					Field.Size = sqllen + 1 + 2;
				}
				break;
			case 25:
				Field.Length = (ushort)sqllen;
				// Two bytes per character plus a 2-byte terminator. Example: 10 characters take 22
				// bytes.
				Field.Size = sqllen + 1 << 1;
				break;
			case 20:
			case 26:
				Field.Length = (ushort)sqllen;
				Field.Size = sizeof(IntPtr);
				break;
			case 21:
				Field.Length = (ushort)sqllen;
				Field.Size = sqllen + 1;
				break;
			case 22:
				Field.Length = (ushort)sqllen;
				Field.Size = sqllen + 1 + 2;
				break;
			case 23:
				Field.Length = (ushort)sqllen;
				Field.Size = sizeof(IntPtr);
				// Type 23 fields are fetched as sqltype 449 into the fetch block, and the record
				// buffer keeps only a pointer.
				SQLVAR.sqltype = 449;
				break;
			case 13:
			case 14:
			case 30:
			{
				Field.Size = sizeof(IntPtr);
				ushort subDataType = Field.SubDataType;
				if (subDataType == 1 || subDataType == 25)
				{
					Field.Length = (ushort)sqllen;
				}
				break;
			}
			case 17:
			{
				Field.Size = sizeof(IntPtr);
				// The array type reads the array's layout from the table and column. It is
				// assigned to ObjectType, and the local reference is released in the finally
				// block.
				TIBCArrayType tIBCArrayType = new TIBCArrayType(Self.FConnection, Self.FCommand.FTransaction, text, Field.ActualName, true);
				try
				{
					Field.ObjectType = tIBCArrayType;
				}
				finally
				{
					tIBCArrayType.Free();
				}
				break;
			}
			}
			// Fixed follows the final sqltype, so fields rewritten to 453 by FieldsAsString are
			// never fixed.
			Field.Fixed = (SQLVAR.sqltype == 452);
			Field.Required = !SQLVAR.IsNullable && !string.IsNullOrEmpty(text) && Field.SubDataType != 101;
			Self.FHasFlatUnicodeFields = (Self.FHasFlatUnicodeFields || Field.DataType == 25);
		}

		/// <summary>
		/// Collects the distinct table names of top-level fields that have table info, in a sorted
		/// list with duplicates ignored. With OnlyForBooleanFields only types 3, 4 and 11 count. It
		/// returns at once when no table is found. Otherwise it queries the relation-field catalog
		/// and copies RDB$FIELD_SOURCE into DomainName for every field matching both table and
		/// column name exactly.
		/// </summary>
		private static void AssignDomainNames(TGDSRecordSet Self, [DefaultParameterValue(false)] bool OnlyForBooleanFields)
		{
			TStringList tStringList = new TStringList();
			string text = string.Empty;
			int i;
			try
			{
				tStringList.Sorted = true;
				tStringList.Duplicates = TDuplicates.dupIgnore;
				for (i = 0; i <= Self.Fields.Count - 1; i++)
				{
					if (Self.Fields[i].ParentField == null && ((TIBCFieldDesc)Self.Fields[i]).TableInfo != null)
					{
						if (OnlyForBooleanFields)
						{
							ushort dataType = Self.Fields[i].DataType;
							if (dataType < 3 || (dataType >= 5 && dataType != 11))
							{
								continue;
							}
						}
						string tableName = ((TIBCFieldDesc)Self.Fields[i]).TableInfo.TableName;
						if (!string.IsNullOrEmpty(tableName))
						{
							tStringList.Add(tableName);
						}
					}
				}
				if (tStringList.Count == 0)
				{
					return;
				}
				// Builds a quoted, comma-separated list for the IN clause. Example: tables A and B
				// give 'A', 'B'.
				for (i = 0; i <= tStringList.Count - 1; i++)
				{
					if (!string.IsNullOrEmpty(text))
					{
						text += ", ";
					}
					text += CRFunctions._QuotedStr(tStringList[i], '\'');
				}
			}
			finally
			{
				tStringList.Free();
			}
			// The nested record set shares this record set's connection and transaction, so it
			// sees the same catalog state.
			TGDSRecordSet tGDSRecordSet = new TGDSRecordSet();
			try
			{
				tGDSRecordSet.SetConnection(Self.FConnection);
				tGDSRecordSet.SetTransaction(Self.FCommand.FTransaction);
				tGDSRecordSet.SetSQL(CRFunctions._Format("SELECT RDB$RELATION_NAME, RDB$FIELD_NAME, RDB$FIELD_SOURCE FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME IN (%s)", new object[]
				{
					text
				}));
				tGDSRecordSet.SetProp(27, false);
				tGDSRecordSet.SetProp(25, true);
				// Catalog names are padded, and trimming them lets the ordinal comparisons below
				// match the field and table names.
				tGDSRecordSet.TrimFixedChar = true;
				tGDSRecordSet.Open();
				tGDSRecordSet.FetchAll();
				tGDSRecordSet.SetToBegin();
				if (tGDSRecordSet.RecordCount > 0)
				{
					IntPtr intPtr;
					// One record buffer is reused for every row and freed with FreeHGlobal in the
					// finally block.
					tGDSRecordSet.AllocRecBuf(out intPtr);
					try
					{
						tGDSRecordSet.GetNextRecord(intPtr);
						while (!tGDSRecordSet.Eof)
						{
							object obj;
							tGDSRecordSet.GetFieldAsVariant(1, intPtr, out obj);
							string b = CRFunctions._VarToStr(obj);
							tGDSRecordSet.GetFieldAsVariant(2, intPtr, out obj);
							string b2 = CRFunctions._VarToStr(obj);
							tGDSRecordSet.GetFieldAsVariant(3, intPtr, out obj);
							string domainName = CRFunctions._VarToStr(obj);
							for (i = 0; i <= Self.Fields.Count - 1; i++)
							{
								if (Self.Fields[i].ParentField == null && ((TIBCFieldDesc)Self.Fields[i]).TableInfo != null)
								{
									if (OnlyForBooleanFields)
									{
										ushort dataType2 = Self.Fields[i].DataType;
										if (dataType2 < 3 || (dataType2 >= 5 && dataType2 != 11))
										{
											continue;
										}
									}
									string tableName2 = ((TIBCFieldDesc)Self.Fields[i]).TableInfo.TableName;
									if (string.Compare(Self.Fields[i].ActualName, b2, StringComparison.Ordinal) == 0 && string.Compare(tableName2, b, StringComparison.Ordinal) == 0)
									{
										((TIBCFieldDesc)Self.Fields[i]).DomainName = domainName;
									}
								}
							}
							tGDSRecordSet.GetNextRecord(intPtr);
						}
					}
					finally
					{
						Marshal.FreeHGlobal(intPtr);
					}
				}
			}
			finally
			{
				tGDSRecordSet.Free();
			}
		}

		/// <summary>
		/// Domain names are fetched here for the integer fields only, unless FSetDomainNames
		/// already fetched them for all fields. Any type 3, 4 or 11 field whose upper-cased domain
		/// name contains BOOLEAN becomes type 10, and keeps its old type in SubDataType. Example:
		/// domain d_boolean_flag qualifies.
		/// </summary>
		private static void MarkBooleanDomainFields(TGDSRecordSet Self)
		{
			if (!Self.FSetDomainNames)
			{
				AssignDomainNames(Self, true);
			}
			int i;
			for (i = 0; i <= Self.Fields.Count - 1; i++)
			{
				ushort dataType = Self.Fields[i].DataType;
				string text;
				if (dataType >= 3)
				{
					if (dataType < 5 || dataType == 11)
					{
						text = CRFunctions._UpperCase(((TIBCFieldDesc)Self.Fields[i]).DomainName);
						if (Borland.Delphi.Units.System.Pos("BOOLEAN", text) > 0)
						{
							Self.Fields[i].SubDataType = Self.Fields[i].DataType;
							Self.Fields[i].DataType = 10;
						}
					}
				}
			}
		}

		/// <summary>
		/// Prepares all FFetchRows slots before a fetch. Each slot gets fresh complex field
		/// objects, and its fetch-block values are zeroed. ComplexFieldOffset is not reset between
		/// rows, so it keeps advancing, and slot i's fields follow those of slot i - 1 in
		/// FFetchBlock.
		/// </summary>
		private static unsafe void ClearFetchBlockFields(TGDSRecordSet Self, ref ComplexFieldInfo Param)
		{
			Param.ComplexFieldOffset = 0;
			if (Self.HasComplexFields)
			{
				int i;
				for (i = 0; i <= Self.FFetchRows - 1; i++)
				{
					// Row i's record buffer sits after the block header, i full items, and its own
					// item header.
					IntPtr recBuf = CRFunctions.PtrOffset((IntPtr)Param.Block, sizeof(TBlockHeader) + i * Param.ItemSize + sizeof(TItemHeader));
					Self.CreateComplexFields(recBuf, true);
					int j;
					TFieldDesc fieldDesc;
					for (j = 0; j <= Self.FieldCount - 1; j++)
					{
						fieldDesc = Self.Fields[j];
						if (!fieldDesc.HasParent() && Self.IsFetchBlockField(fieldDesc.DataType) && fieldDesc.FieldDescKind == TFieldDescKind.fdkData)
						{
							IntPtr ptr = CRFunctions.PtrOffset(Self.FFetchBlock, Param.ComplexFieldOffset);
							// A text memo starts as an empty string (first byte 0), and a unicode
							// memo with a zero length word. Blob and array IDs get 8 zero bytes,
							// pointer fields a null pointer, and only non-fixed type 25 fields a
							// zero length prefix.
							if (fieldDesc.DataType == 14 && fieldDesc.SubDataType == 1)
							{
								Marshal.WriteByte(ptr, 0);
							}
							else if (fieldDesc.DataType == 30 && fieldDesc.SubDataType == 25)
							{
								Marshal.WriteInt16(ptr, 0);
							}
							else
							{
								switch (fieldDesc.DataType)
								{
								case 13:
								case 14:
								case 17:
								case 30:
									Marshal.WriteInt64(ptr, 0L);
									break;
								case 25:
									if (!fieldDesc.Fixed)
									{
										Marshal.WriteInt16(ptr, 0);
									}
									break;
								case 20:
								case 23:
								case 26:
									Marshal.WriteIntPtr(ptr, IntPtr.Zero);
									break;
								}
							}
							Param.ComplexFieldOffset += Self.GetComplexFldOffset(fieldDesc);
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts the values of the Fetched rows just read. For each fetch-block field it reads
		/// the bytes at ComplexFieldOffset in FFetchBlock, and stores the result through the
		/// field's handle, the string heap or the record buffer. Date, time and type 28 values are
		/// converted in place in the record buffer. Their continue leaves ComplexFieldOffset where
		/// it was.
		/// </summary>
		private static unsafe void CopyFetchBlockValues(ref ComplexFieldInfo Param, TGDSRecordSet Self, int Fetched)
		{
			PPieceHeader tPieceHeader = default(PPieceHeader);
			Borland.Vcl.TBcd tBcd;
			Param.ComplexFieldOffset = 0;
			IntPtr intPtr = IntPtr.Zero;
			int num = 0;
			try
			{
				int i;
				for (i = 0; i <= Fetched - 1; i++)
				{
					IntPtr recBuf = CRFunctions.PtrOffset((IntPtr)Param.Block, sizeof(TBlockHeader) + i * Param.ItemSize + sizeof(TItemHeader));
					int j;
					TFieldDesc fieldDesc;
					for (j = 0; j <= Self.FieldCount - 1; j++)
					{
						fieldDesc = Self.Fields[j];
						if (!fieldDesc.HasParent() && IsFetchBlockValueType(Self, fieldDesc.DataType) && fieldDesc.FieldDescKind == TFieldDescKind.fdkData)
						{
							IntPtr intPtr2 = Marshal.ReadIntPtr(CRFunctions.PtrOffset(recBuf, fieldDesc.Offset));
							IntPtr intPtr3 = CRFunctions.PtrOffset(Self.FFetchBlock, Param.ComplexFieldOffset);
							int num2;
							if ((fieldDesc.DataType == 14 && fieldDesc.SubDataType == 1) || (fieldDesc.DataType == 30 && fieldDesc.SubDataType == 25))
							{
								// Text memo: skips the length prefix when not fixed, takes the
								// length up to the zero byte, and trims trailing spaces from fixed
								// values when TrimFixedChar is set. A non-empty value is copied
								// into one new blob piece.
								if (fieldDesc.SubDataType == 1)
								{
									if (!fieldDesc.Fixed)
									{
										intPtr3 = CRFunctions.PtrOffset(intPtr3, 2);
									}
									num2 = MemUtils.StrLen(intPtr3);
									if (fieldDesc.Fixed && Self.TrimFixedChar)
									{
										IntPtr intPtr4 = CRFunctions.PtrOffset(intPtr3, num2 - 1);
										while (num2 > 0 && Marshal.ReadByte(intPtr4) == 32)
										{
											intPtr4 = CRFunctions.PtrOffset(intPtr4, -1);
											num2--;
										}
									}
									if (num2 > 0)
									{
										TBlob.AllocPiece(Borland.Delphi.Units.System.GetClassRef((TBlob)MemUtils.GetGCHandleTarget(intPtr2)) as TBlob.TBlobClass, ref tPieceHeader, num2);
										((TBlob)MemUtils.GetGCHandleTarget(intPtr2)).AppendPiece(tPieceHeader);
										MemUtils.CopyBuffer(intPtr3, CRFunctions.PtrOffset((IntPtr)tPieceHeader, sizeof(TPieceHeader)), num2);
										tPieceHeader.Used = num2;
									}
								}
								else
								{
									// Unicode memo: the byte length is Length * CharLength for
									// fixed fields and the prefix otherwise. The value is
									// converted into a piece of Length * 2 bytes, and the blob is
									// then compressed.
									if (fieldDesc.Fixed)
									{
										num2 = fieldDesc.Length * ((TIBCFieldDesc)fieldDesc).CharLength;
									}
									else
									{
										num2 = (int)Marshal.ReadInt16(intPtr3);
										intPtr3 = CRFunctions.PtrOffset(intPtr3, 2);
									}
									if (Self.TrimFixedChar && fieldDesc.Fixed)
									{
										TrimTrailingSpaces(intPtr3, ref num2);
									}
									if (num2 > 0)
									{
										TBlob.AllocPiece(Borland.Delphi.Units.System.GetClassRef((TBlob)MemUtils.GetGCHandleTarget(intPtr2)) as TBlob.TBlobClass, ref tPieceHeader, fieldDesc.Length << 1);
										((TBlob)MemUtils.GetGCHandleTarget(intPtr2)).AppendPiece(tPieceHeader);
										IntPtr intPtr5 = CRFunctions.PtrOffset((IntPtr)tPieceHeader, sizeof(TPieceHeader));
										num2 = IBCCallUni.Utf8ToWs(intPtr3, num2, intPtr5, fieldDesc.Length << 1, false);
										tPieceHeader.Used = num2;
										((TBlob)MemUtils.GetGCHandleTarget(intPtr2)).Compress();
									}
								}
							}
							else
							{
								ushort dataType = fieldDesc.DataType;
								switch (dataType)
								{
								// Fixed strings are copied to the heap up to their terminator,
								// with optional trimming. Varying strings are copied with the
								// length from their 2-byte prefix. The record keeps only the heap
								// pointer.
								case 20:
								{
									IntPtr p;
									if (fieldDesc.Fixed)
									{
										p = Self.StringHeap.AllocStr(intPtr3, Self.TrimFixedChar, -1);
									}
									else
									{
										p = Self.StringHeap.AllocStr(CRFunctions.PtrOffset(intPtr3, 2), false, Marshal.ReadInt16(intPtr3));
									}
									Marshal.WriteIntPtr(CRFunctions.PtrOffset(recBuf, fieldDesc.Offset), p);
									break;
								}
								case 26:
								{
									if (fieldDesc.Fixed)
									{
										num2 = fieldDesc.Length * ((TIBCFieldDesc)fieldDesc).CharLength;
									}
									else
									{
										num2 = (int)Marshal.ReadInt16(intPtr3);
										intPtr3 = CRFunctions.PtrOffset(intPtr3, 2);
									}
									if (Self.TrimFixedChar && fieldDesc.Fixed)
									{
										TrimTrailingSpaces(intPtr3, ref num2);
									}
									// The scratch buffer grows to twice the byte length, is reused
									// by later fields and rows, and is freed in the finally block.
									// Example: 30 bytes need a 60-byte buffer.
									if (num < num2 << 1)
									{
										num = num2 << 1;
										if (intPtr != IntPtr.Zero)
										{
											Marshal.FreeHGlobal(intPtr);
										}
										intPtr = Marshal.AllocHGlobal(num);
									}
									if (num2 > 0)
									{
										num2 = IBCCallUni.Utf8ToWs(intPtr3, num2, intPtr, num, false);
									}
									// Converted fixed values are clipped to Length * 2 bytes. The
									// heap copy ends with a 16-bit zero.
									if (fieldDesc.Fixed)
									{
										num2 = System.Math.Min(num2, fieldDesc.Length << 1);
									}
									IntPtr intPtr7 = Self.StringHeap.NewBuf(num2 + 2);
									MemUtils.CopyBuffer(intPtr, intPtr7, num2);
									Marshal.WriteInt16(intPtr7, num2, 0);
									Marshal.WriteIntPtr(CRFunctions.PtrOffset(recBuf, fieldDesc.Offset), intPtr7);
									break;
								}
								case 25:
								{
									if (fieldDesc.Fixed)
									{
										num2 = fieldDesc.Length * ((TIBCFieldDesc)fieldDesc).CharLength;
									}
									else
									{
										num2 = (int)Marshal.ReadInt16(intPtr3);
										intPtr3 = CRFunctions.PtrOffset(intPtr3, 2);
									}
									if (Self.TrimFixedChar && fieldDesc.Fixed)
									{
										TrimTrailingSpaces(intPtr3, ref num2);
									}
									IntPtr intPtr6 = CRFunctions.PtrOffset(recBuf, fieldDesc.Offset);
									// Flat unicode values are converted straight into the record
									// buffer, limited to the field's Size.
									num2 = IBCCallUni.Utf8ToWs(intPtr3, num2, intPtr6, fieldDesc.Size, true);
									break;
								}
								case 23:
								{
									// The heap buffer takes the 2-byte length prefix together with
									// the bytes, so length + 2 bytes are copied.
									IntPtr p2 = Self.StringHeap.NewBuf((int)Marshal.ReadInt16(intPtr3) + 2);
									Marshal.WriteIntPtr(CRFunctions.PtrOffset(recBuf, fieldDesc.Offset), p2);
									MemUtils.CopyBuffer(intPtr3, p2, (int)Marshal.ReadInt16(intPtr3) + 2);
									break;
								}
								case 13:
								case 14:
								case 30:
									((TIBCBlob)MemUtils.GetGCHandleTarget(intPtr2)).ID = Marshal.ReadInt64(intPtr3);
									break;
								case 17:
									((TCustomIBCArray)MemUtils.GetGCHandleTarget(intPtr2)).ArrayID = Marshal.ReadInt64(intPtr3);
									break;
								case 6:
								case 7:
								case 8:
								{
									IntPtr ptr4 = CRFunctions.PtrOffset(recBuf, fieldDesc.Offset);
									switch (Self.FFieldXSQLDA.FXSQLVARs[fieldDesc.ActualFieldNo - 1].sqltype)
									{
									case 560:
										IBCClassesUni.SQLTimeToDateTime(ptr4, ptr4);
										break;
									case 570:
										IBCClassesUni.SQLDateToDateTime(ptr4, ptr4);
										break;
									case 510:
										IBCClassesUni.SQLTimeStampToDateTime(ptr4, ptr4);
										break;
									}
									continue;
								}
								case 28:
								{
									IntPtr ptr5 = CRFunctions.PtrOffset(recBuf, fieldDesc.Offset);
									// The scale comes from the column's sqlscale, sign flipped.
									// The raw integer is read at the width its sqltype gives, and
									// the 34-byte BCD is written over it. Example: raw 12345 with
									// sqlscale -2 becomes 123.45.
									int num4 = -1 * Self.FFieldXSQLDA.FXSQLVARs[fieldDesc.ActualFieldNo - 1].GetSqlScale();
									short num3 = Self.FFieldXSQLDA.FXSQLVARs[fieldDesc.ActualFieldNo - 1].sqltype;
									if (num3 != 496)
									{
										if (num3 != 500)
										{
											tBcd = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt64(ptr5), num4);
										}
										else
										{
											tBcd = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt16(ptr5), num4);
										}
									}
									else
									{
										tBcd = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt32(ptr5), num4);
									}
									byte[] array = Borland.Vcl.TBcd.ToBytes(tBcd);
									Marshal.Copy(array, 0, ptr5, 34);
									continue;
								}
								}
							}
							Param.ComplexFieldOffset += Self.GetComplexFldOffset(fieldDesc);
						}
					}
				}
			}
			finally
			{
				if (intPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(intPtr);
				}
			}
		}

		/// <summary>
		/// Shortens BufLen past trailing space bytes (32). A value made only of spaces ends with
		/// length 0, and the loop tests the length before reading.
		/// </summary>
		private static void TrimTrailingSpaces(IntPtr Buf, ref int BufLen)
		{
			IntPtr intPtr = CRFunctions.PtrOffset(Buf, BufLen - 1);
			while (BufLen > 0 && Marshal.ReadByte(intPtr) == 32)
			{
				intPtr = CRFunctions.PtrOffset(intPtr, -1);
				BufLen--;
			}
		}

		/// <summary>
		/// The types CopyFetchBlockValues must process: date and time types 6 to 8, type 28, and
		/// every fetch-block field.
		/// </summary>
		private static bool IsFetchBlockValueType(TGDSRecordSet Self, ushort DataType)
		{
			bool result;
			if ((DataType >= 6 && DataType <= 8) || DataType == 28)
			{
				result = true;
			}
			else
			{
				result = Self.IsFetchBlockField(DataType);
			}
			return result;
		}

		/// <summary>
		/// Frees the complex fields of all FFetchRows slots, fetched or not, matching the objects
		/// ClearFetchBlockFields created.
		/// </summary>
		private static unsafe void FreeFetchBlockComplexFields(ref ComplexFieldInfo Param, TGDSRecordSet Self)
		{
			if (Self.HasComplexFields)
			{
				int i;
				for (i = 0; i <= Self.FFetchRows - 1; i++)
				{
					IntPtr recBuf = CRFunctions.PtrOffset((IntPtr)Param.Block, sizeof(TBlockHeader) + i * Param.ItemSize + sizeof(TItemHeader));
					Self.FreeComplexFields(recBuf, true);
				}
			}
		}

		/// <summary>
		/// Makes a two-block chain: Block1 is the head with no previous block, and Block2 is the
		/// tail with no next block.
		/// </summary>
		private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2)
		{
			Block1.Prev = (PBlockHeader)IntPtr.Zero;
			Block1.Next = Block2;
			Block2.Next = (PBlockHeader)IntPtr.Zero;
			Block2.Prev = Block1;
		}
	}
}
