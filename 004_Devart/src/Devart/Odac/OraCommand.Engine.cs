// The OCI command engine of OraCommand: prepare, bind, execute, fetch and finish a statement over
// the OCI binding of the OraCall unit (OCI 8 call style), and the description of a stored
// procedure's parameters.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class OraCommand
	{
		// The statement kinds, as the SQL type codes the classes test (4: query, 34: PL/SQL block).
		internal const ushort SQL_INSERT = 3;
		internal const ushort SQL_SELECT = 4;
		internal const ushort SQL_UPDATE = 5;
		internal const ushort SQL_DELETE = 9;
		internal const ushort SQL_PLSQL = 34;

		private const uint OCI_ATTR_ROW_COUNT = 9;
		private const uint OCI_ATTR_ROWID = 19;
		private const uint OCI_ATTR_STMT_TYPE = 24;
		private const uint OCI_ATTR_PARSE_ERROR_OFFSET = 129;
		private const uint OCI_ATTR_ROWS_FETCHED = 197;
		private const uint OCI_DTYPE_ROWID = 4;
		private const uint OCI_STMT_SCROLLABLE_READONLY = 0x08;
		private const uint OCI_COMMIT_ON_SUCCESS = 0x20;
		private const ushort OCI_FETCH_NEXT = 2;

		/// <summary>Unmanaged cells holding a handle a bind points at (a cursor's statement, an interval); freed by Finish.</summary>
		private readonly List<IntPtr> FBindCells = new List<IntPtr>();

		[DllImport("oci")]
		private static extern int OCIBindByName(IntPtr stmtp, ref IntPtr bindp, IntPtr errhp, IntPtr placeholder, int placehLen, IntPtr valuep, int valueSz, ushort dty, IntPtr indp, IntPtr alenp, IntPtr rcodep, uint maxarrLen, IntPtr curelep, uint mode);

		[DllImport("oci")]
		internal static extern int OCIDefineByPos(IntPtr stmtp, ref IntPtr defnp, IntPtr errhp, uint position, IntPtr valuep, int valueSz, ushort dty, IntPtr indp, IntPtr rlenp, IntPtr rcodep, uint mode);

		[DllImport("oci")]
		internal static extern int OCIDefineArrayOfStruct(IntPtr defnp, IntPtr errhp, uint pvskip, uint indskip, uint rlskip, uint rcskip);

		[DllImport("oci")]
		private static extern int OCIStmtFetch2(IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation, int fetchOffset, uint mode);

		[DllImport("oci")]
		private static extern int OCIBreak(IntPtr hndlp, IntPtr errhp);

		[DllImport("oci")]
		private static extern int OCIReset(IntPtr hndlp, IntPtr errhp);

		[DllImport("oci")]
		private static extern int OCIRowidToChar(IntPtr rowidDesc, IntPtr outbfp, ref ushort outbflp, IntPtr errhp);

		public override void SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = Value as OraConnection;
		}

		/// <summary>The state of the cursor the command runs on (its own, or a cursor set from a parameter).</summary>
		public override TCursorState GetCursorState()
		{
			return FCursorRef.State;
		}

		public override void SetCursorState(TCursorState Value)
		{
			FCursorRef.State = Value;
		}

		public override void SetCursor(TCRCursor Value)
		{
			FCursorRef = Value as TOraCursor ?? FCursor;
		}

		public int GetParamCount()
		{
			return FParams.Count;
		}

		private void CheckSession()
		{
			if (FConnection == null || FConnection.hSvcCtx == IntPtr.Zero)
				RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SNoOCISvcCtx"));
			CheckOCI80();
			hOCIError = OraCall.hOCIError;
		}

		/// <summary>Parses the statement on the server and reads its kind.</summary>
		public override void Prepare()
		{
			if (GetPrepared())
				return;
			CheckSession();
			int errorOffset = -1;
			string sql = RemoveCRSymbols(Borland.Vcl.Units.SysUtils.TrimRight(FSQL), ref errorOffset);
			int len = 0;
			IntPtr text = OraCall.StringToHGlobalOCI(sql, ref len, FConnection.FUnicodeEnv);
			try
			{
				Check(OraCall.OCIStmtPrepare(FCursorRef.OCIStmt, hOCIError, text, (uint)len, OraCall.OCI_NTV_SYNTAX, OraCall.OCI_DEFAULT));
			}
			finally
			{
				OraCall.FreeStringOCI(text, FConnection.FUnicodeEnv);
			}
			int stmtType = 0;
			Check(OraCall.OCIAttrGet2(FCursorRef.OCIStmt, OraCall.OCI_HTYPE_STMT, ref stmtType, IntPtr.Zero, OCI_ATTR_STMT_TYPE, hOCIError));
			switch (stmtType)
			{
				case 1: FSQLType = SQL_SELECT; break;
				case 2: FSQLType = SQL_UPDATE; break;
				case 3: FSQLType = SQL_DELETE; break;
				case 4: FSQLType = SQL_INSERT; break;
				case 8:
				case 9:
				case 10: FSQLType = SQL_PLSQL; break;
				default: FSQLType = (ushort)(100 + stmtType); break;
			}
			FLastSQLType = FSQLType;
			FFetchedRows = 0;
			SetCursorState(TCursorState.csPrepared);
		}

		/// <summary>A cell holding Handle, whose address a bind hands to OCI.</summary>
		private IntPtr BindCell(IntPtr Handle)
		{
			IntPtr cell = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(cell, Handle);
			FBindCells.Add(cell);
			return cell;
		}

		/// <summary>
		/// Binds every parameter the statement uses by its name: the value buffer (or the handle of
		/// a LOB, date-time, interval, number or cursor value), its OCI type and the indicator.
		/// </summary>
		public void BindParams()
		{
			CheckSession();
			TOCIConnection connection = FConnection as TOCIConnection;
			for (int i = 0; i < FParams.Count; i++)
			{
				OraParamDesc p = (OraParamDesc)FParams[i];
				if (FSQLType == SQL_PLSQL && !NeedBindParam(p))
					continue;
				p.AllocBuffer();
				p.SyncIndicator(connection);
				IntPtr value;
				int size;
				ushort type = (ushort)GetOraType8(p.DataType, p.SubDataType);
				TSharedObject obj = p.GetLength() > 1 ? null : p.GetObject();
				if (obj is TOraNumber)
				{
					value = ((TOraNumber)obj).OCINumberPtr;
					size = 22;
				}
				else if (obj is TOraTimeStamp)
				{
					value = ((TOraTimeStamp)obj).OCIDateTimePtr;
					size = IntPtr.Size;
				}
				else if (obj is TOraInterval)
				{
					value = BindCell(((TOraInterval)obj).OCIInterval);
					size = IntPtr.Size;
				}
				else if (obj is TOraCursor)
				{
					value = BindCell(((TOraCursor)obj).OCIStmt);
					size = 0;
				}
				else if (obj is TOraLob)
				{
					TOraLob lob = (TOraLob)obj;
					lob.OCISvcCtx = FConnection.hSvcCtx;
					if (p.ParamType != TParamDirection.pdOutput && FTemporaryLobUpdate && lob.Size > 0 && !lob.IsInit())
					{
						lob.CreateTemporary(lob.LobType);
						lob.WriteLob();
					}
					value = lob.OCILobLocatorPtr;
					size = IntPtr.Size;
				}
				else
				{
					value = p.ValuePtr();
					size = p.GetValueSize();
				}
				int nameLen = 0;
				IntPtr name = OraCall.StringToHGlobalOCI(":" + p.GetName(), ref nameLen, FConnection.FUnicodeEnv);
				IntPtr count = IntPtr.Zero;
				try
				{
					if (p.GetTable())
						count = BindCell((IntPtr)p.GetLength());
					IntPtr bind = IntPtr.Zero;
					Check(OCIBindByName(FCursorRef.OCIStmt, ref bind, hOCIError, name, nameLen, value, size, type, p.IndicatorPtr(), IntPtr.Zero, IntPtr.Zero,
						p.GetTable() ? (uint)p.GetLength() : 0, count, OraCall.OCI_DEFAULT));
					p.FHandle = bind;
				}
				finally
				{
					OraCall.FreeStringOCI(name, FConnection.FUnicodeEnv);
				}
			}
			SetCursorState(TCursorState.csBound);
		}

		/// <summary>
		/// Executes the prepared statement: a query is only opened (its rows are fetched later), a
		/// DML statement runs FIterCount times over the array binds; with AutoCommit the change is
		/// committed on success.
		/// </summary>
		public void Exec()
		{
			CheckSession();
			Busy();
			try
			{
				uint mode = OraCall.OCI_DEFAULT;
				uint iters = (uint)FIterCount;
				if (FSQLType == SQL_SELECT)
				{
					iters = 0;
					if (FCursorRef.FScrollable)
						mode |= OCI_STMT_SCROLLABLE_READONLY;
				}
				else if (FAutoCommit && FConnection.AutoCommit)
					mode |= OCI_COMMIT_ON_SUCCESS;
				ExecuteStatement(iters, mode);
				if (FSQLType == SQL_SELECT)
					SetCursorState(TCursorState.csExecuted);
				else
				{
					SetCursorState(TCursorState.csPrepared);
					for (int i = 0; i < FParams.Count; i++)
					{
						TOraCursor cursor = ((OraParamDesc)FParams[i]).GetAsCursor();
						if (cursor != null)
							cursor.State = TCursorState.csExecuted;
					}
				}
			}
			finally
			{
				Release();
			}
		}

		/// <summary>OCIStmtExecute, keeping the error position of a failed parse and the rows processed.</summary>
		private int ExecuteStatement(uint Iters, uint Mode)
		{
			int status = OraCall.OCIStmtExecute(FConnection.hSvcCtx, FCursorRef.OCIStmt, hOCIError, Iters, 0, IntPtr.Zero, IntPtr.Zero, Mode);
			if (status != OCIConst.OCI_SUCCESS && status != OCIConst.OCI_SUCCESS_WITH_INFO && status != OCIConst.OCI_NO_DATA)
			{
				int offset = 0;
				OraCall.OCIAttrGet2(FCursorRef.OCIStmt, OraCall.OCI_HTYPE_STMT, ref offset, IntPtr.Zero, OCI_ATTR_PARSE_ERROR_OFFSET, hOCIError);
				FErrorOffset = (ushort)offset;
				Check(status);
			}
			int rows = 0;
			Check(OraCall.OCIAttrGet2(FCursorRef.OCIStmt, OraCall.OCI_HTYPE_STMT, ref rows, IntPtr.Zero, OCI_ATTR_ROW_COUNT, hOCIError));
			FRowsProcessed = rows;
			FRowsAffected = rows;
			return status;
		}

		/// <summary>Ends the statement: its binds and the statement handle of the cursor are released.</summary>
		public void Finish()
		{
			foreach (IntPtr cell in FBindCells)
				Marshal.FreeHGlobal(cell);
			FBindCells.Clear();
			for (int i = 0; i < FParams.Count; i++)
				((OraParamDesc)FParams[i]).ClearBindData();
			FCursorRef.FreeCursor();
			SetCursorState(TCursorState.csInactive);
		}

		/// <summary>Stops a statement running on the session (from another thread) and resets the session for the next call.</summary>
		public void InternalCancel()
		{
			if (FConnection != null && FConnection.hSvcCtx != IntPtr.Zero)
			{
				OCIBreak(FConnection.hSvcCtx, OraCall.hOCIError);
				OCIReset(FConnection.hSvcCtx, OraCall.hOCIError);
			}
			SetCursorState(TCursorState.csFetched);
		}

		public override void BreakExec()
		{
			if (FExecuting || GetCursorState() == TCursorState.csFetching || GetCursorState() == TCursorState.csFetchingAll)
				InternalCancel();
		}

		/// <summary>A query, or a PL/SQL block whose rows come through a cursor parameter.</summary>
		public bool RowsReturn()
		{
			return FSQLType == SQL_SELECT || !NativeCursor();
		}

		/// <summary>Executes a query and fetches its first Rows rows in the same round trip.</summary>
		protected internal ushort InternalExecuteFetch8(ushort Rows)
		{
			uint mode = FCursorRef.FScrollable ? OCI_STMT_SCROLLABLE_READONLY : OraCall.OCI_DEFAULT;
			int status = ExecuteStatement(FCursorRef.FScrollable ? 0u : Rows, mode);
			SetCursorState(TCursorState.csExecuted);
			if (FCursorRef.FScrollable)
				return InternalFetch8(Rows, OCI_FETCH_NEXT, 0);
			return FetchedAfter(status);
		}

		/// <summary>Fetches up to Rows rows into the defined buffers (Orientation: OCI's next, prior, absolute, ...).</summary>
		protected internal ushort InternalFetch8(ushort Rows, int Orientation, int Offset)
		{
			int status = OCIStmtFetch2(FCursorRef.OCIStmt, hOCIError, Rows, (ushort)Orientation, Offset, OraCall.OCI_DEFAULT);
			if (status != OCIConst.OCI_SUCCESS && status != OCIConst.OCI_SUCCESS_WITH_INFO && status != OCIConst.OCI_NO_DATA)
				Check(status);
			return FetchedAfter(status);
		}

		private ushort FetchedAfter(int Status)
		{
			int fetched = 0;
			Check(OraCall.OCIAttrGet2(FCursorRef.OCIStmt, OraCall.OCI_HTYPE_STMT, ref fetched, IntPtr.Zero, OCI_ATTR_ROWS_FETCHED, hOCIError));
			FFetchedRows += fetched;
			if (Status == OCIConst.OCI_NO_DATA)
				SetCursorState(TCursorState.csFetched);
			return (ushort)fetched;
		}

		/// <summary>
		/// Fetches one row piecewise: the status tells whether OCI waits for the next piece of a
		/// long value (OCI_NEED_DATA), has no more rows (OCI_NO_DATA) or is done with the row.
		/// </summary>
		protected internal int InternalFetchPiece8(int Orientation, int Offset)
		{
			int status = OCIStmtFetch2(FCursorRef.OCIStmt, hOCIError, 1, (ushort)Orientation, Offset, OraCall.OCI_DEFAULT);
			if (status == OCIConst.OCI_NO_DATA)
				SetCursorState(TCursorState.csFetched);
			else if (status != OCIConst.OCI_SUCCESS && status != OCIConst.OCI_SUCCESS_WITH_INFO && status != OCIConst.OCI_NEED_DATA)
				Check(status);
			else
				FFetchedRows++;
			return status;
		}

		/// <summary>The OCI 7 call style: this binding calls OCI 8 only.</summary>
		protected internal ushort InternalFetch7(ushort Rows)
		{
			CheckOCI80();
			return 0;
		}

		protected internal int InternalFetchPiece7()
		{
			CheckOCI80();
			return 0;
		}

		/// <summary>The ROWID of the row the last DML statement changed, as text.</summary>
		public string GetRowId()
		{
			IntPtr rowid = IntPtr.Zero;
			Check(OraCall.OCIDescriptorAlloc(OraCall.hOCIEnv, ref rowid, OCI_DTYPE_ROWID, 0, IntPtr.Zero));
			IntPtr cell = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr text = Marshal.AllocHGlobal(64);
			try
			{
				Marshal.WriteIntPtr(cell, rowid);
				Check(OraCall.OCIAttrGet1(FCursorRef.OCIStmt, OraCall.OCI_HTYPE_STMT, cell, IntPtr.Zero, OCI_ATTR_ROWID, hOCIError));
				ushort len = 64;
				Check(OCIRowidToChar(rowid, text, ref len, hOCIError));
				FRowId = Marshal.PtrToStringAnsi(text, len);
				return FRowId;
			}
			finally
			{
				Marshal.FreeHGlobal(text);
				Marshal.FreeHGlobal(cell);
				OraCall.OCIDescriptorFree(rowid, OCI_DTYPE_ROWID);
			}
		}

		/// <summary>The OCI external type a value of internal type DataType is bound or fetched as.</summary>
		protected internal int GetOraType8(int DataType, int SubDataType)
		{
			switch (DataType)
			{
				case 1:
				case 25:
				case 100:
				case 114:
				case 120:
				case 121:
					return OraCall.SQLT_STR;
				case 107:
				case 117:
				case 124:
				case 125:
					return 96;              // SQLT_AFC
				case 2:
				case 3:
				case 4:
				case 9:
				case 10:
				case 24:
				case 34:
					return OraCall.SQLT_INT;
				case 5:
					return 4;               // SQLT_FLT
				case 8:
					return 12;              // SQLT_DAT
				case 11:
				case 27:
				case 28:
				case 115:
					return 6;               // SQLT_VNU
				case 13:
					return 24;              // SQLT_LBI
				case 14:
				case 30:
					return 8;               // SQLT_LNG
				case 21:
				case 22:
					return 15;              // SQLT_VBI
				case 32:
					return 116;             // SQLT_RSET
				case 102:
					return 113;             // SQLT_BLOB
				case 103:
				case 122:
				case 123:
					return 112;             // SQLT_CLOB
				case 104:
					return 114;             // SQLT_BFILE
				case 105:
					return 115;             // SQLT_CFILE
				case 109:
					return 187;             // SQLT_TIMESTAMP
				case 110:
					return 188;             // SQLT_TIMESTAMP_TZ
				case 111:
					return 232;             // SQLT_TIMESTAMP_LTZ
				case 112:
					return 189;             // SQLT_INTERVAL_YM
				case 113:
					return 190;             // SQLT_INTERVAL_DS
				case 118:
					return 100;             // SQLT_BFLOAT
				case 119:
					return 101;             // SQLT_BDOUBLE
				case 15:
				case 16:
				case 17:
				case 18:
				case 116:
					return 108;             // SQLT_NTY
				default:
					RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
					return 0;
			}
		}

		/// <summary>The function result among the parameters (pdResult, or a parameter marked as the result).</summary>
		private static OraParamDesc GetParamForResult(OraCommand Self)
		{
			for (int i = 0; i < Self.FParams.Count; i++)
			{
				OraParamDesc p = (OraParamDesc)Self.FParams[i];
				if (p.ParamType == TParamDirection.pdResult || p.FIsResult)
					return p;
			}
			return null;
		}

		/// <summary>
		/// Describes the stored procedure Name through DescSP and makes one parameter per top-level
		/// argument of overload Overload (the first one when Overload is 0): its name, type,
		/// direction and whether it has a default. A function's result comes first, named Result.
		/// </summary>
		protected internal void InitProcParams(string Name, int Overload)
		{
			const int Max = 256;
			uint count = Max;
			IntPtr ovrld = Marshal.AllocHGlobal(2 * Max), pos = Marshal.AllocHGlobal(2 * Max), level = Marshal.AllocHGlobal(2 * Max);
			IntPtr argnam = Marshal.AllocHGlobal(30 * Max), arnlen = Marshal.AllocHGlobal(2 * Max), dtype = Marshal.AllocHGlobal(2 * Max);
			IntPtr defsup = Marshal.AllocHGlobal(Max), mode = Marshal.AllocHGlobal(Max), dtsiz = Marshal.AllocHGlobal(4 * Max);
			IntPtr prec = Marshal.AllocHGlobal(2 * Max), scale = Marshal.AllocHGlobal(2 * Max), radix = Marshal.AllocHGlobal(Max), spare = Marshal.AllocHGlobal(4 * Max);
			try
			{
				CheckSession();
				Check(DescSP(Name, ovrld, pos, level, argnam, arnlen, dtype, defsup, mode, dtsiz, prec, scale, radix, spare, ref count));
				FParams.Clear();
				int wanted = -1;
				for (int i = 0; i < count; i++)
				{
					int o = Marshal.ReadInt16(ovrld, 2 * i);
					if (Marshal.ReadInt16(level, 2 * i) != 0 || (Overload > 0 && o != Overload))
						continue;
					if (wanted < 0)
						wanted = o;
					if (o != wanted || Marshal.ReadInt16(dtype, 2 * i) == 0)
						continue;
					OraParamDesc p = (OraParamDesc)AddParam();
					int nameLen = Marshal.ReadInt16(arnlen, 2 * i);
					bool result = Marshal.ReadInt16(pos, 2 * i) == 0;
					p.SetName(result ? "Result" : Marshal.PtrToStringAnsi(CRFunctions.PtrOffset(argnam, 30 * i), Math.Min(nameLen, 30)));
					p.SetDataType((ushort)GetInternalType8(Marshal.ReadInt16(dtype, 2 * i), false));
					switch (Marshal.ReadByte(mode, i))
					{
						case 1: p.SetParamType(result ? TParamDirection.pdResult : TParamDirection.pdOutput); break;
						case 2: p.SetParamType(TParamDirection.pdInputOutput); break;
						default: p.SetParamType(TParamDirection.pdInput); break;
					}
					p.SetHasDefault(Marshal.ReadByte(defsup, i) != 0);
				}
			}
			finally
			{
				foreach (IntPtr buffer in new IntPtr[] { ovrld, pos, level, argnam, arnlen, dtype, defsup, mode, dtsiz, prec, scale, radix, spare })
					Marshal.FreeHGlobal(buffer);
			}
		}
	}
}
