/*
 * Executes an Oracle OCI command and fetches its rows into record blocks, then exposes them as a
 * record set with null handling, comparison, bookmarks and complex field values held through GC
 * handles. Preparing runs InitFetchCursor and then SetCommandType. Opening goes through ExecFetch
 * to DoExecFetch and EndExecFetch, and FetchAll goes through DoFetchAll. Each Fetch call picks
 * FetchPiece or FetchArray. In non-blocking mode these run on threads from the connection, tracked
 * in hExecFetchThread and hFetchAllThread and coordinated through hEvent, FStopFetch and
 * FFetching. Array fetching stages complex and converted columns in one unmanaged block:
 * AllocFetchBlock sizes it, InitFetchBlockItems fills it with handles and ReadFetchedItems copies
 * values out, so all three must step through fields with the same per-field sizes.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using TCommandType = Devart.Dac.TCommandType;
using Devart.Dac.Units;
using Devart.Odac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Variants;
using static Borland.Vcl.Units.Windows;
using static Borland.Vcl.Units.SqlTimSt;
using static Devart.Dac.Units.CRFunctions;
using static Devart.Dac.Units.MemData;
using static Devart.Dac.Units.MemUtils;
using static Devart.Odac.Units.OraCall;
using static Devart.Odac.Units.OraClasses;
using static Devart.Odac.Units.OraError;
using static Devart.Odac.Units.OraObjects;

namespace Devart.Odac {
[TUnitName("Devart.Odac.OraClasses")]
public partial class TOCIRecordSet : TCRRecordSet {

/// <summary>
/// When true, Fetch unprepares the statement once the cursor reaches csFetched, and a fetch
/// cancelled from OnBeforeFetch cancels the command instead of just leaving fetch-all mode; set
/// through property 1003.
/// </summary>
internal bool FAutoClose;
/// <summary>
/// Only stored and returned here, through property 1007.
/// </summary>
internal bool FDeferredLobRead;
/// <summary>
/// Worker thread started by a non-blocking ExecFetch; EndExecFetch clears it, so non-null means
/// execution is still in progress, which InternalClose, GetEOF and Reopen test.
/// </summary>
internal TThread hExecFetchThread;
/// <summary>
/// Worker thread started by a non-blocking FetchAll and cleared in EndFetchAll; InternalClose and
/// Reopen wait for it to go away.
/// </summary>
internal TThread hFetchAllThread;
/// <summary>
/// Cursor rows are read from: the command's own cursor, or a cursor output parameter picked by
/// InitFetchCursor; DoExecFetch installs it on the command.
/// </summary>
internal TOraCursor FFetchCursor;
/// <summary>
/// Unmanaged staging buffer: FFetchRows row slots of FFetchBlockItemSize bytes each, followed by a
/// 2-byte-per-row indicator array for each type-16 field; zero when no field needs staging.
/// </summary>
internal System.IntPtr FFetchBlock;
internal int FFetchBlockItemSize;
internal bool FPieceFetch;
/// <summary>
/// Base address of fetched items that CallbackDefine indexes by iteration number to find the blob
/// and indicator of a row.
/// </summary>
internal System.IntPtr FFetchItems;
/// <summary>
/// FFetchAbsolute, FFetchStart and FFetchEnd track the window of absolute row positions held in
/// memory for scrollable cursors; SetToBegin and SetToBookmark move it when they throw the items
/// away.
/// </summary>
internal bool FFetchAbsolute;
internal int FFetchStart;
internal int FFetchEnd;
/// <summary>
/// Lazily created handle to this object, passed as the message parameter when Fetch posts the
/// after-fetch notification from a worker thread; freed in Dispose.
/// </summary>
internal System.IntPtr FGCHandle;
internal bool FHasConvertedFields;
/// <summary>
/// Synchronizes callers with the worker threads: reset before a thread starts, pulsed when it
/// begins and after each block in non-blocking fetch-all, set when it ends; InternalClose and
/// GetEOF wait on it.
/// </summary>
internal TEvent hEvent;
/// <summary>
/// Stop request checked by DoFetchAll before each Fetch; set by BreakFetch, InternalClose and
/// Reopen and cleared when a fetch-all starts.
/// </summary>
internal bool FStopFetch;
/// <summary>
/// True only while DoFetchAll runs; InternalClose spins on it after asking the fetch to stop.
/// </summary>
internal bool FFetching;
internal bool FHasObjectFields;
/// <summary>
/// Filter text held back while a non-blocking execution or fetch is in progress; EndExecFetch
/// applies it after a successful run.
/// </summary>
internal string FTempFilterText;
/// <summary>
/// Carries ExecFetch's DisableInitFields to DoExecFetch, which takes no arguments because it can
/// run as a thread method.
/// </summary>
internal bool FDisableInitFields;
/// <summary>
/// FDisconnectedMode, FUseUnicode and FCharLength cache connection settings so their getters still
/// answer when FConnection is null; Disconnect refreshes them first.
/// </summary>
internal bool FDisconnectedMode;
internal bool FUseUnicode;
internal int FCharLength;
protected internal TOCICommand FCommand;
protected internal OraConnection FConnection;

/// <summary>
/// Returns true as soon as any command parameter has DataType 32; with no parameters the loop does
/// not run and the result is false.
/// </summary>
internal bool HasCursorParams() {
	bool Result = false;
	for (int I = 0;
	I <= FCommand.GetParamCount() - 1;
	I++) {
		if (FCommand.GetParam(I).DataType == 32) {
			Result = true;
			break;
		}

	}
	return Result;
}

/// <summary>
/// Defaults to the command's cursor reference. Only for a native cursor with FSQLType 34 does it
/// look instead at the cursor parameters, taking the first whose statement handle is set and whose
/// attribute read through OCIAttrGet2 equals 2. Below OCI version 9100 the attribute is not read
/// but taken as 2, so the first cursor parameter with a handle wins.
/// </summary>
internal void InitFetchCursor() {
	FFetchCursor = FCommand.FCursorRef;
	int Attr = default;
	if (FCommand.NativeCursor() && FCommand.FSQLType == 34) {
		FFetchCursor = null;
		for (int I = 0;
		I <= FCommand.GetParamCount() - 1;
		I++) {
			if (FCommand.GetParam(I).DataType == 32) {
				TOraCursor wCursor = FCommand.GetParam(I).GetAsCursor();
				if (wCursor != null && wCursor.hOCIStmt != System.IntPtr.Zero) {
					// Attr is declared outside the loop, so each cursor parameter overwrites the
					// value from the one before.
					if (OCIVersion >= 9100) {
						Check(OCIAttrGet2(wCursor.OCIStmt, 4, ref Attr, System.IntPtr.Zero, 182, FCommand.hOCIError), System.IntPtr.Zero);
					}

					else {
						Attr = 2;
					}

					if (Attr == 2) {
						FFetchCursor = wCursor;
						break;
					}

				}

			}

		}

		// The command type follows from the search: no matching cursor parameter means the
		// statement returns no rows through a cursor.
		if (FFetchCursor == null) {
			FCommandType = TCommandType.ctStatement;
		}

		else {
			FCommandType = TCommandType.ctCursor;
		}

	}

}

/// <summary>
/// Computes the per-row byte size of the staging block and allocates FFetchRows rows of it. Only
/// top-level fields of complex or converted types take a slot. Example: a type 20 field of Length
/// 10 with a non-blob subtype adds 11, rounded up to 12, and a type 115 field then adds 22, giving
/// 34; with 25 rows that is 850 bytes.
/// </summary>
internal unsafe void AllocFetchBlock() {
	// Releases any earlier block so that a re-allocation with a different layout does not leak it.
	if (FFetchBlock != System.IntPtr.Zero) {
		FreeFetchBlock();
	}

	TFieldDesc Field;
	int Cols = 0;
	FFetchBlockItemSize = 0;
	for (int I = 0;
	I <= FieldCount - 1;
	I++) {
		Field = Fields[I];
		if (!Field.HasParent()) {
			if ((__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsComplexFieldType(Field.DataType) || IsConvertedFieldType(Field.DataType)) {
				switch(Field.DataType) {
					case 14:
					case 20:
						// A non-blob subtype stores the characters inline plus a terminator byte;
						// a blob subtype stores only a pointer.
						if (!(__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(Field.SubDataType)) {
							FFetchBlockItemSize = FFetchBlockItemSize + (Field.Length + 1);
							break;
						}

						FFetchBlockItemSize = FFetchBlockItemSize + sizeof(System.IntPtr);
						break;
					case 26:
					case 30:
						if (!(__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(Field.SubDataType)) {
							// Wide characters take two bytes each, plus a two-byte terminator:
							// Length 10 needs 22 bytes.
							FFetchBlockItemSize = FFetchBlockItemSize + ((Field.Length << 1) + 2);
							break;
						}

						FFetchBlockItemSize = FFetchBlockItemSize + sizeof(System.IntPtr);
						break;
					case 23:
						FFetchBlockItemSize = FFetchBlockItemSize + (Field.Length + 2);
						break;
					case 11 :
					case 27 :
					case 28 :
					case 115 :
						FFetchBlockItemSize = FFetchBlockItemSize + 22;
						break;
					case 16:
						FFetchBlockItemSize = FFetchBlockItemSize + sizeof(System.IntPtr);
						// Each type-16 field also reserves a 2-byte indicator per row after the
						// row slots; Cols counts them for the allocation below.
						Cols++;
						break;
					case 116:
						FFetchBlockItemSize = FFetchBlockItemSize + 2 * sizeof(System.IntPtr);
						break;
					default:
						FFetchBlockItemSize = FFetchBlockItemSize + sizeof(System.IntPtr);
						break;
	}

				// Addition binds tighter than &, so this rounds the running size up to an even
				// number: 11 becomes 12, while 34 stays 34.
				FFetchBlockItemSize = FFetchBlockItemSize + 1 & -2;
			}

		}

	}

	if (FFetchBlockItemSize > 0) {
		// Rows come first, then the indicator arrays: with 2 type-16 fields, 25 rows and a 34-byte
		// item size this allocates 850 + 100 bytes. Nothing is allocated when no field needs
		// staging.
		FFetchBlock = System.Runtime.InteropServices.Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows + ((Cols * FFetchRows) << 1));
	}

}

/// <summary>
/// Safe to call repeatedly: it frees only a non-zero block and always resets the pointer and item
/// size.
/// </summary>
internal void FreeFetchBlock() {
	if (FFetchBlock != System.IntPtr.Zero) {
		System.Runtime.InteropServices.Marshal.FreeHGlobal(FFetchBlock);
	}

	FFetchBlock = System.IntPtr.Zero;
	FFetchBlockItemSize = 0;
}

internal bool GetNonBlocking() {
	bool Result = FCommand.FNonBlocking;
	return Result;
}

/// <summary>
/// Allocated once and cached until Dispose frees it, so every posted message for this record set
/// carries the same handle.
/// </summary>
internal System.IntPtr GetGCHandle() {
	if (FGCHandle == System.IntPtr.Zero) {
		FGCHandle = AllocGCHandle(this, false);
	}

	System.IntPtr Result = FGCHandle;
	return Result;
}

/// <summary>
/// Refreshes the cached flag from the connection while one is attached; without a connection the
/// last cached value is returned.
/// </summary>
internal bool GetDisconnectedMode() {
	if (FConnection != null) {
		FDisconnectedMode = FConnection.DisconnectedMode;
	}

	bool Result = FDisconnectedMode;
	return Result;
}

internal bool GetUseUnicode() {
	if (FConnection != null) {
		FUseUnicode = FConnection.FUseUnicode;
	}

	bool Result = FUseUnicode;
	return Result;
}

internal int GetCharLength() {
	if (FConnection != null) {
		FCharLength = FConnection.FCharLength;
	}

	int Result = FCharLength;
	return Result;
}

/// <summary>
/// Types 11, 27, 28 and 31 are fetched into the staging block in another form and converted into
/// the record buffer by ReadFetchedItems; AllocFetchBlock checks only 11, 27 and 28 here, since its
/// switch has no case for 31.
/// </summary>
internal bool IsConvertedFieldType(ushort DataType) {
	bool Result;
	switch(DataType) {
		case 27 :
		case 28 :
		case 31 :
		case 11 :
			Result = true;
			break;
		default:
			Result = false;
			break;
	}

	return Result;
}

protected internal override void CreateCommand() {
	SetCommand(new TOCICommand());
}

/// <summary>
/// If Value is not a TOCICommand, FCommand becomes null and FConnection keeps its earlier value.
/// </summary>
protected internal override void SetCommand(TCRCommand Value) {
	base.SetCommand(Value);
	FCommand = Value as TOCICommand;
	if (FCommand != null) {
		FConnection = FCommand.FConnection;
	}

}

/// <summary>
/// Cursor parameters make the field list depend on what the parameters return, so fields must be
/// initialized at prepare time.
/// </summary>
protected internal override bool NeedInitFieldsOnPrepare() {
	bool Result = base.NeedInitFieldsOnPrepare() || HasCursorParams();
	return Result;
}

/// <summary>
/// InitFetchCursor must run before SetCommandType, because SetCommandType decides type-34
/// statements by whether FFetchCursor was found.
/// </summary>
protected internal override void InternalPrepare() {
	if (FCommand.NativeCursor()) {
		FCommand.Prepare();
	}

	InitFetchCursor();
	SetCommandType();
}

/// <summary>
/// For a non-native cursor the finally block detaches and frees the fetch cursor even if Finish
/// throws. The command is then finished again if still active, and FSQLType is reset to 0, which
/// makes SetCommandType answer ctUnknown and a later non-native Reopen raise an error.
/// </summary>
protected internal override void InternalUnPrepare() {
	if (!FCommand.NativeCursor()) {
		try {
			if (FCommand.GetCursorState() != TCursorState.csInactive) {
				FCommand.Finish();
			}

		}
		finally {
			FCommand.SetCursor((TCRCursor)null);
			FFetchCursor.FreeCursor();
		}

	}

	if (FCommand.GetCursorState() != TCursorState.csInactive) {
		FCommand.Finish();
	}

	CommandType = TCommandType.ctUnknown;
	FCommand.FSQLType = 0;
}

protected internal override void InternalOpen(bool DisableInitFields = false) {
	base.InternalOpen(DisableInitFields);
}

/// <summary>
/// Stops background work before tearing down: breaks a running execution, waits on hEvent twice
/// with the largest timeout, then pumps window messages until EndExecFetch has cleared
/// hExecFetchThread. A non-blocking fetch-all is stopped through FStopFetch. Only then are the
/// cursor, the state, the base data and the staging block released.
/// </summary>
protected internal override void InternalClose() {
	tagMSG Msg = default;
	if ((hExecFetchThread != null) || (hFetchAllThread != null)) {
		if (FCommand.Executing) {
			FCommand.BreakExec();
		}

		hEvent.WaitFor(uint.MaxValue);
		hEvent.WaitFor(uint.MaxValue);
		// The loop only dispatches messages; it ends when message processing runs EndExecFetch and
		// clears the thread field.
		while (hExecFetchThread != null) {
			if (PeekMessage(out Msg, hODACWindow, 0, 0, 1) != (LongBool)0) {
				DispatchMessage(ref Msg);
			}

		}

	}

	// Asks DoFetchAll to stop, spins until FFetching drops, then dispatches at most one pending
	// message 1024 for the window.
	if (GetNonBlocking() && (hFetchAllThread != null)) {
		FStopFetch = true;
		while (FFetching) {
			Sleep(0);
		}

		if (PeekMessage(out Msg, hODACWindow, 1024, 1024, 1) != (LongBool)0) {
			DispatchMessage(ref Msg);
		}

	}

	if (!FCommand.NativeCursor()) {
		if (FCommand.GetCursorState() != TCursorState.csInactive) {
			FCommand.Finish();
		}

		FFetchCursor.FreeCursor();
		FCommand.SetCursor((TCRCursor)null);
	}

	// Any state past csPrepared drops back to csPrepared, so a prepared statement can be executed
	// again.
	if (FCommand.GetCursorState() > TCursorState.csPrepared) {
		FCommand.SetCursorState(TCursorState.csPrepared);
	}

	base.InternalClose();
	FreeFetchBlock();
	// A record set that was not explicitly prepared is also unprepared on close.
	if (!Prepared) {
		InternalUnPrepare();
	}

}

/// <summary>
/// Dispatches on the command's OCI call style; for any style other than OCI73 or OCI80 the result
/// is false and CheckOCI is called.
/// </summary>
protected internal bool GetFieldDesc(int FieldNo, ref TCRFieldDesc Field, bool LongString, bool FlatBuffer) {
	bool Result;
	if (FCommand.FOCICallStyle == OciCallStyle.OCI73) {
		Result = GetFieldDesc7(FieldNo, ref Field, LongString, FlatBuffer);
	}

	else {
		if (FCommand.FOCICallStyle == OciCallStyle.OCI80) {
			Result = GetFieldDesc8(FieldNo, ref Field, LongString, FlatBuffer);
		}

		else {
			Result = false;
			CheckOCI();
		}

	}

	return Result;
}

/// <summary>
/// Describes one column through odescr. The name buffer holds 51 bytes, and MaxNameLen is passed by
/// reference so the returned name length is used when reading the string. Return code -303 is taken
/// as "no such column" and yields false without raising; any other non-zero code goes through
/// Check.
/// </summary>
protected internal unsafe bool GetFieldDesc7(int FieldNo, ref TCRFieldDesc Field, bool LongString, bool FlatBuffer) {
	int dbUserType = default;
	short DBType = default;
	AnsiString Name = default;
	System.IntPtr NamePtr;
	int MaxNameLen = 50;
	NamePtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(MaxNameLen + 1);
	int DBLength = default;
	short DBSubType = default, DBScale = default, Required = default;
	bool Result;
	int Retcode;
	try {
		Retcode = odescr(PCDA.op_Implicit(FCommand.FCursorRef.CDA), FieldNo, ref dbUserType, ref DBType, NamePtr, ref MaxNameLen, ref DBLength, ref DBSubType, ref DBScale, ref Required);
		if (Retcode == 0) {
			Name.Data = ToAnsiText(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(NamePtr, MaxNameLen));
		}

	}
	finally {
		System.Runtime.InteropServices.Marshal.FreeHGlobal(NamePtr);
	}

	if (Retcode == 0) {
		Field.Name = __n295aa26e710f203661a48328(Name.Data);
		Field.ActualFieldNo = unchecked((ushort)FieldNo);
		Field.Length = 0;
		Field.Scale = 0;
		Field.SubDataType = 0;
		switch(DBType) {
			case 1 :
			case 96 :
				// Short or LongString text: lengths of 32 and above become pointer-sized type 20
				// unless FlatBuffer, else inline type 1. Example: 40 without FlatBuffer gives type
				// 20; 20 gives type 1 of Size 21; 300 without LongString gives type 14 with
				// SubDataType 1.
				if ((dbUserType <= 255) || LongString) {
					if ((dbUserType >= 32) && (!FlatBuffer)) {
						Field.DataType = 20;
						Field.Size = sizeof(System.IntPtr);
					}

					else {
						Field.DataType = 1;
						Field.Size = dbUserType + 1;
					}

				}

				else {
					Field.DataType = 14;
					Field.SubDataType = 1;
					Field.Size = sizeof(System.IntPtr);
				}

				if (DBType == 96) {
					Field.SubDataType = 107;
				}

				Field.Length = unchecked((ushort)dbUserType);
				Field.Fixed = DBType == 96;
				break;
			case 2 :
				// As a string the default length is 38 when the server reports none, and Size adds
				// 3 bytes to the length.
				if (FCommand.FFieldsAsString || FCommand.FNumberAsString) {
					Field.DataType = 1;
					Field.SubDataType = 115;
					if (DBLength > 0) {
						Field.Length = unchecked((ushort)DBLength);
					}

					else {
						Field.Length = 38;
					}

					Field.Scale = unchecked((ushort)System.Math.Abs((int)DBScale));
					Field.Size = Field.Length + 3;
				}

				else {
					Field.Length = unchecked((ushort)DBLength);
					Field.Scale = unchecked((ushort)System.Math.Abs((int)DBScale));
					// Type 4 is chosen only when integers are enabled, the scale is 0 and the
					// precision is non-zero and within the integer precision; anything else
					// becomes 8-byte type 5.
					if (!FConnection.FEnableIntegers || (System.Math.Abs((int)DBScale) > 0) || (DBLength > FCommand.GetIntegerPrecision()) || (DBLength == 0)) {
						Field.DataType = 5;
						Field.Size = 8;
					}

					else {
						Field.DataType = 4;
						Field.Size = 4;
					}

				}

				break;
			case 8 :
				Field.DataType = 14;
				Field.Size = sizeof(System.IntPtr);
				break;
			case 11 :
				Field.DataType = 1;
				Field.SubDataType = 100;
				Field.Size = 19;
				Field.Length = 18;
				break;
			case 12 :
				if (FCommand.FFieldsAsString) {
					// The string length follows the NLS format in FNlsParams[1], plus 7 if it
					// contains MONTH and 9 if it contains DAY. Example: "DD-MON-RR" has 9
					// characters and neither word, so Length is 9 and Size 10.
					string NLSFormat = UpperCase(FConnection.FNlsParams[1].Value);
					int NLSLength = NLSFormat == null ? 0 : NLSFormat.Length;
					if (Pos("MONTH", NLSFormat) > 0) {
						NLSLength = NLSLength + 7;
					}

					if (Pos("DAY", NLSFormat) > 0) {
						NLSLength = NLSLength + 9;
					}

					Field.DataType = 1;
					Field.Size = NLSLength + 1;
					Field.Length = unchecked((ushort)NLSLength);
				}

				else {
					Field.DataType = 8;
					Field.Size = 7;
				}

				break;
			case 23 :
				// As a string the length is doubled: a 16-byte column gets Length 32 and Size 33;
				// otherwise Size adds 2 bytes to the byte length.
				if (FCommand.FFieldsAsString || FCommand.FRawAsString) {
					Field.DataType = 1;
					Field.Size = (dbUserType << 1) + 1;
					Field.Length = unchecked((ushort)(dbUserType << 1));
				}

				else {
					Field.DataType = 22;
					Field.Size = dbUserType + 2;
					Field.Length = unchecked((ushort)dbUserType);
				}

				break;
			case 24 :
				Field.DataType = 13;
				Field.Size = sizeof(System.IntPtr);
				break;
			case 106 :
				Field.DataType = 106;
				Field.Size = dbUserType;
				break;
			default:
				RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"));
				Field.DataType = 0;
				break;
		}

		// A zero nullability flag from odescr marks the field as required.
		Field.Required = Required == 0;
		Result = true;
	}

	else {
		if (Retcode != -303) {
			Check(Retcode, System.IntPtr.Zero);
		}

		Result = false;
	}

	return Result;
}

/// <summary>
/// Describes one column through OCI 8 calls: reads the column count, gets the parameter descriptor,
/// its name, type, charset form and length, then picks DataType, SubDataType, Length and Size. A
/// FieldNo past the column count returns false with LastError cleared. The descriptor is freed in
/// the inner finally and the length buffer in the outer one, which also runs on the early return.
/// </summary>
protected internal unsafe bool GetFieldDesc8(int FieldNo, ref TCRFieldDesc Field, bool LongString, bool FlatBuffer) {
	TFetchConverter Converter;
	System.IntPtr Descriptor;
	int attrCount = default;
	LengthHolder NameLen = default;
	bool Result = false;
	System.IntPtr LenBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(4);
	try {
		Check(OCIAttrGet2(FCommand.FCursorRef.OCIStmt, 4, ref attrCount, System.IntPtr.Zero, 18, hOCIError), System.IntPtr.Zero);
		int ColumnCount = attrCount;
		if (FieldNo > ColumnCount) {
			LastError = null;
			return false;
		}

		Descriptor = System.IntPtr.Zero;
		int Status = OCIParamGet(FCommand.FCursorRef.OCIStmt, 4, hOCIError, ref Descriptor, unchecked((uint)FieldNo));
		try {
			Check(Status, System.IntPtr.Zero);
			System.IntPtr NamePtr = System.IntPtr.Zero;
			System.IntPtr NameRef = OrdinalToPtr(out NamePtr);
			try {
				Check(OCIAttrGet1(Descriptor, 53, NameRef, LenBuf, 4, hOCIError), System.IntPtr.Zero);
			}
			finally {
				PtrToOrdinal(NameRef, out NamePtr);
			}

			NameLen.Len = System.Runtime.InteropServices.Marshal.ReadInt32(LenBuf);
			string Name = PtrToStringOCI(NamePtr, NameLen.Len, FConnection.FUnicodeEnv);
			Field.Name = Name;
			Field.ActualFieldNo = unchecked((ushort)FieldNo);
			Field.SubDataType = 0;
			// attrCount is reused as scratch for every attribute read; only its low bytes matter
			// for the byte-sized attributes cast below.
			Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 2, hOCIError), System.IntPtr.Zero);
			ushort DBType = (ushort)attrCount;
			bool CSForm;
			switch(DBType) {
				case 1 :
				case 96 :
				case 112 :
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 32, hOCIError), System.IntPtr.Zero);
					// CSForm is read only for types 1, 96 and 112 and is true when the attribute
					// equals 2; it later switches string subtypes to the 120-125 range.
					CSForm = (byte)attrCount == 2;
					break;
				default:
					CSForm = false;
					break;
			}

			bool Char01 = false;
			// Char01 is read only from OCI 9.0 on for types 1 and 96; when set, the column length
			// comes from attribute 286 instead of 1 and is later multiplied by the connection's
			// character length.
			if (((DBType == 1) || (DBType == 96)) && (OCIVersion >= 9000)) {
				Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 285, hOCIError), System.IntPtr.Zero);
				Char01 = (byte)attrCount == 1;
			}

			Field.Fixed = DBType == 96;
			switch(DBType) {
				case 1 :
				case 96 :
					if (Char01) {
						Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 286, hOCIError), System.IntPtr.Zero);
						Field.DBLength = unchecked((short)attrCount);
					}

					else {
						Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 1, hOCIError), System.IntPtr.Zero);
						Field.DBLength = unchecked((short)attrCount);
					}

					break;
				case 2 :
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 5, hOCIError), System.IntPtr.Zero);
					Field.DBLength = unchecked((short)attrCount);
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 6, hOCIError), System.IntPtr.Zero);
					Field.DBScale = unchecked((sbyte)attrCount);
					// Scale -127 with a positive precision scales the precision by 0.30103: 126
					// becomes ceil(37.93) = 38. A zero precision becomes 38, and the scale too
					// when it is not positive.
					if ((Field.DBScale == -127) && (Field.DBLength > 0)) {
						Field.DBLength = unchecked((short)Borland.Vcl.Units.Math.Ceil(Field.DBLength * 0.30103));
					}

					else {
						if (Field.DBLength == 0) {
							Field.DBLength = 38;
							if (Field.DBScale <= 0) {
								Field.DBScale = 38;
							}

						}

					}

					Field.DBScale = System.Math.Abs(Field.DBScale);
					break;
				case 187 :
				case 188 :
				case 232 :
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 16, hOCIError), System.IntPtr.Zero);
					Field.DBLength = unchecked((short)attrCount);
					break;
				case 189 :
				case 190 :
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 5, hOCIError), System.IntPtr.Zero);
					Field.DBLength = unchecked((short)attrCount);
					if (DBType == 190) {
						Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 6, hOCIError), System.IntPtr.Zero);
						Field.DBScale = unchecked((sbyte)attrCount);
					}

					break;
				default:
					Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 1, hOCIError), System.IntPtr.Zero);
					Field.DBLength = unchecked((short)attrCount);
					break;
			}

			// For types 108 and 110 the type name and schema are read and quoted, then looked up
			// as "schema.name" in the shared type cache; when not found a new TOraType is created
			// and Release is called on it.
			if ((DBType == 108) || (DBType == 110)) {
				NamePtr = System.IntPtr.Zero;
				NameRef = OrdinalToPtr(out NamePtr);
				try {
					Check(OCIAttrGet1(Descriptor, 53, NameRef, LenBuf, 8, hOCIError), System.IntPtr.Zero);
				}
				finally {
					PtrToOrdinal(NameRef, out NamePtr);
				}

				NameLen.Len = System.Runtime.InteropServices.Marshal.ReadInt32(LenBuf);
				string typeName = OCISQLInfo.QuoteIfNeed(PtrToStringOCI(NamePtr, NameLen.Len, FConnection.FUnicodeEnv));
				NamePtr = System.IntPtr.Zero;
				NameRef = OrdinalToPtr(out NamePtr);
				try {
					Check(OCIAttrGet1(Descriptor, 53, NameRef, LenBuf, 9, hOCIError), System.IntPtr.Zero);
				}
				finally {
					PtrToOrdinal(NameRef, out NamePtr);
				}

				NameLen.Len = System.Runtime.InteropServices.Marshal.ReadInt32(LenBuf);
				string typeSchema = OCISQLInfo.QuoteIfNeed(PtrToStringOCI(NamePtr, NameLen.Len, FConnection.FUnicodeEnv));
				if (OraObjects.ObjectTypes != null) {
					Field.ObjectType = OraObjects.ObjectTypes.FindType(FConnection.GetSvcCtx(), typeSchema + "." + typeName);
				}

				else {
					Field.ObjectType = null;
				}

				if (Field.ObjectType == null) {
					Field.ObjectType = new TOraType((TCRConnection)FConnection, typeSchema + "." + typeName);
					Field.ObjectType.Release();
				}

			}

			Field.SubDataType = unchecked((ushort)FCommand.GetInternalType8(DBType, CSForm));
			Field.DBType = TOraConverterManager.GetDBType(TOraConverterManager.OraConverterManagerFactory.Instance, DBType, CSForm);
			// A mapped fetch converter found for the column's name, type, length and scale decides
			// the DataType and bypasses the switch below.
			Converter = GetMapFetchConverter(Field.Name, Field.DBType, Field.DBLength, Field.DBScale);
			if (Converter != null) {
				Field.DataType = Converter.InternalDataType;
			}

			else {
				switch(DBType) {
					case 1 :
					case 96 :
						// Text over 255 becomes type 14 unless LongString; with Unicode, types 1
						// and 14 move to 25 and 30 and the subtypes 1, 120, 107 and 124 move to
						// 25, 121, 117 and 125.
						if (LongString || (Field.DBLength <= 255)) {
							Field.DataType = 1;
						}

						else {
							Field.DataType = 14;
						}

						if (FConnection.FUseUnicode) {
							if (Field.DataType == 1) {
								Field.DataType = 25;
							}

							else {
								if (Field.DataType == 14) {
									Field.DataType = 30;
								}

							}

							if (Field.SubDataType == 1) {
								Field.SubDataType = 25;
							}

							else {
								if (Field.SubDataType == 120) {
									Field.SubDataType = 121;
								}

								else {
									if (Field.SubDataType == 107) {
										Field.SubDataType = 117;
									}

									else {
										if (Field.SubDataType == 124) {
											Field.SubDataType = 125;
										}

									}

								}

							}

						}

						break;
					case 2 :
						if (FCommand.FFieldsAsString || FCommand.FNumberAsString) {
							if (FConnection.FUseUnicode) {
								Field.DataType = 25;
							}

							else {
								Field.DataType = 1;
							}

						}

						else {
							// The branches are tried in order and the first match wins: a scale-0
							// column within the smallint precision becomes type 3 even when it
							// would also fit the integer or largeint rules. Types 27 and 28 need
							// the scale within 0 and their scale limits; unmatched columns end as
							// type 5.
							if ((FCommand.FUseDefaultDataTypes || FConnection.FEnableIntegers) && (Field.DBLength <= FCommand.GetSmallintPrecision() && Field.DBScale == 0)) {
								Field.DataType = 3;
							}

							else {
								if ((FCommand.FUseDefaultDataTypes || FConnection.FEnableIntegers) && (Field.DBLength <= FCommand.GetIntegerPrecision() && Field.DBScale == 0)) {
									Field.DataType = 4;
								}

								else {
									if ((FCommand.FUseDefaultDataTypes || FConnection.FEnableIntegers) && (Field.DBLength <= FCommand.GetLargeintPrecision() && Field.DBScale == 0)) {
										Field.DataType = 11;
									}

									else {
										if ((!FCommand.FUseDefaultDataTypes) && (FConnection.EnableBCD || FCommand.EnableBCD) && (Field.DBLength <= FCommand.GetBCDPrecision() && Field.DBScale >= 0 && Field.DBScale <= FCommand.GetBCDScale())) {
											Field.DataType = 27;
										}

										else {
											if (Field.DBLength <= FCommand.GetFloatPrecision()) {
												Field.DataType = 5;
											}

											else {
												if ((!FCommand.FUseDefaultDataTypes) && (FConnection.EnableFMTBCD || FCommand.EnableFMTBCD) && (Field.DBLength <= FCommand.GetFmtBCDPrecision() && Field.DBScale >= 0 && Field.DBScale <= FCommand.GetFmtBCDScale())) {
													Field.DataType = 28;
												}

												else {
													if ((!FCommand.FUseDefaultDataTypes) && FConnection.FEnableNumbers) {
														Field.DataType = 115;
													}

													else {
														Field.DataType = 5;
													}

												}

											}

										}

									}

								}

							}

						}

						break;
					case 12 :
						if (FCommand.FFieldsAsString) {
							if (FConnection.FUseUnicode) {
								Field.DataType = 25;
							}

							else {
								Field.DataType = 1;
							}

						}

						else {
							Field.DataType = 8;
						}

						break;
					case 11 :
						if (FConnection.FUseUnicode) {
							Field.DataType = 25;
						}

						else {
							Field.DataType = 1;
						}

						break;
					case 104 :
						if (FConnection.FUseUnicode) {
							Field.DataType = 25;
						}

						else {
							Field.DataType = 1;
						}

						break;
					case 23 :
						if (FCommand.FFieldsAsString || FCommand.FRawAsString) {
							if (FConnection.FUseUnicode) {
								Field.DataType = 25;
							}

							else {
								Field.DataType = 1;
							}

						}

						else {
							Field.DataType = 22;
						}

						break;
					case 8 :
						if (FConnection.FUseUnicode) {
							Field.DataType = 30;
						}

						else {
							Field.DataType = 14;
						}

						break;
					case 24 :
						Field.DataType = 13;
						break;
					case 112 :
						if (FConnection.FUseUnicode && FConnection.FEnableWideOraClob) {
							Field.DataType = 123;
						}

						else {
							Field.DataType = 103;
						}

						break;
					case 113 :
						Field.DataType = 102;
						break;
					case 114 :
						Field.DataType = 104;
						break;
					case 115 :
						Field.DataType = 105;
						break;
					case 116 :
						Field.DataType = 32;
						break;
					case 108 :
						// Below OCI version 9200 a type-108 or type-110 column whose object type
						// has DataType 116 raises SDataTypeNotSupported.
						if ((OCIVersion < 9200) && ((Field.ObjectType as TOraType).DataType == 116)) {
							RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"));
						}

						Field.DataType = (Field.ObjectType as TOraType).DataType;
						break;
					case 110 :
						if ((OCIVersion < 9200) && ((Field.ObjectType as TOraType).DataType == 116)) {
							RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"));
						}

						Field.DataType = 16;
						break;
					case 106 :
						Field.DataType = 106;
						break;
					case 187 :
					case 188 :
					case 232 :
					case 189 :
					case 190 :
						if (OCIVersion < 9000) {
							RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"));
						}

						// FFieldsAsString turns all five types into strings, while
						// FIntervalAsString does so only for 189 and 190.
						if (FCommand.FFieldsAsString || (FConnection.FIntervalAsString && (DBType >= 189) && (DBType < 191))) {
							if (FConnection.FUseUnicode) {
								Field.DataType = 25;
							}

							else {
								Field.DataType = 1;
							}

						}

						else {
							switch(DBType) {
								case 189 :
									Field.DataType = 112;
									break;
								case 190 :
									Field.DataType = 113;
									break;
								default:
									// With FEnableSQLTimeStamp, types 187, 188 and 232 all become
									// type 31; otherwise each keeps its own type from 109 to 111.
									if (FConnection.FEnableSQLTimeStamp) {
										Field.DataType = 31;
									}

									else {
										switch(DBType) {
											case 187 :
												Field.DataType = 109;
												break;
											case 188 :
												Field.DataType = 110;
												break;
											case 232 :
												Field.DataType = 111;
												break;
											default:
												break;
										}

									}

									break;
							}

						}

						break;
					case 25 :
						Field.DataType = 108;
						break;
					case 100 :
						Field.DataType = 5;
						break;
					case 101 :
						Field.DataType = 5;
						break;
					default:
						RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"));
						break;
		}

			}

			// CSForm columns get the 120-125 subtype family: 107 and 124 become 124 and other
			// type-1 subtypes 120; 117 and 125 become 125 and other type-25 subtypes 121; long and
			// lob types get 122.
			if (CSForm) {
				switch(Field.DataType) {
					case 1 :
						switch(Field.SubDataType) {
							case 107 :
							case 124 :
								Field.SubDataType = 124;
								break;
							default:
								Field.SubDataType = 120;
								break;
		}

						break;
					case 25 :
						switch(Field.SubDataType) {
							case 117 :
							case 125 :
								Field.SubDataType = 125;
								break;
							default:
								Field.SubDataType = 121;
								break;
		}

						break;
					case 14 :
					case 30 :
					case 103 :
					case 123 :
						Field.SubDataType = 122;
						break;
		}

			}

			switch(Field.SubDataType) {
				case 1 :
				case 25 :
				case 107 :
				case 117 :
				case 120 :
				case 121 :
				case 124 :
				case 125 :
					// Character lengths start from the column length. With Char01 and a connection
					// character length above 1 they are multiplied: 20 characters times 3 gives
					// 60.
					Field.Length = unchecked((ushort)Field.DBLength);
					if (Char01) {
						switch(Field.SubDataType) {
							case 1 :
							case 107 :
							case 120 :
							case 124 :
								if (FConnection.FCharLength > 1) {
									Field.Length = unchecked((ushort)(Field.DBLength * FConnection.FCharLength));
								}

								break;
		}

					}

					// ConvertEOL leaves room for added line-break characters by growing the length
					// by half: 100 becomes 150.
					if (FConnection.ConvertEOL) {
						Field.Length = unchecked((ushort)((Field.Length * 3) >> 1));
					}

					break;
				case 22 :
				case 23 :
					// Types 1 and 25 double the byte length (16 becomes 32); other types keep it.
					if (Field.DataType == 25) {
						Field.Length = unchecked((ushort)(Field.DBLength << 1));
					}

					else {
						if (Field.DataType == 1) {
							Field.Length = unchecked((ushort)(Field.DBLength << 1));
						}

						else {
							Field.Length = unchecked((ushort)Field.DBLength);
						}

					}

					break;
				case 8 :
					// NameLen is reused as scratch storage for GetDBFormatLength.
					Field.Length = unchecked((ushort)GetDBFormatLength(ref NameLen, this, TNlsParamType.nlsDateFormat));
					break;
				case 100 :
					Field.Length = 18;
					break;
				case 109 :
				case 110 :
				case 111 :
				case 112 :
				case 113 :
					if (Field.DataType != 1) {
						Field.Length = unchecked((ushort)Field.DBLength);
					}

					else {
						switch(Field.SubDataType) {
							case 109 :
							case 111 :
								Field.Length = unchecked((ushort)GetDBFormatLength(ref NameLen, this, TNlsParamType.nlsTimeStampFormat));
								break;
							case 110 :
								Field.Length = unchecked((ushort)GetDBFormatLength(ref NameLen, this, TNlsParamType.nlsTimeStampTZFormat));
								break;
							case 112 :
								// Type 112 adds 4 to the precision; type 113 adds the scale and
								// 11, so precision 2 and scale 6 give 19.
								Field.Length = unchecked((ushort)(Field.DBLength + 4));
								break;
							case 113 :
								Field.Length = unchecked((ushort)(Field.DBLength + Field.DBScale + 11));
								break;
							default:
								break;
		}

					}

					break;
				case 114 :
					// Lengths above pointer size grow by 1.34 and round up: 10 becomes ceil(13.4)
					// = 14; smaller lengths use 18.
					if (Field.DBLength > sizeof(System.IntPtr)) {
						Field.Length = unchecked((ushort)Borland.Vcl.Units.Math.Ceil(Field.DBLength * 1.34));
					}

					else {
						Field.Length = 18;
					}

					break;
				case 115 :
					Field.Length = unchecked((ushort)Field.DBLength);
					Field.Scale = unchecked((ushort)Field.DBScale);
					if (Field.DataType == 1) {
						// As a string a zero precision gets 132 characters and other scales below
						// 127 add 2. Type 27 is capped at Length 18 and scale 4; type 28 at Length
						// 32 with the scale not above the length.
						if (Field.DBLength == 0) {
							Field.Length = 132;
						}

						else {
							if (Field.DBScale < 127) {
								Field.Length = unchecked((ushort)(Field.DBLength + 2));
							}

						}

					}

					else {
						if (Field.DataType == 27) {
							if (Field.Length > 18) {
								Field.Length = 18;
							}

							if (Field.Scale > 4) {
								Field.Scale = 4;
							}

						}

						else {
							if (Field.DataType == 28) {
								if (Field.Length > 32) {
									Field.Length = 32;
								}

								if (Field.Scale > Field.Length) {
									Field.Scale = unchecked((ushort)Field.Length);
								}

							}

						}

					}

					break;
				case 118 :
				case 119 :
					Field.Length = 38;
					Field.Scale = 127;
					break;
			}

			// Without a flat buffer, lengths of 32 and above move inline types 1, 25 and 22 to
			// their out-of-line forms 20, 26 and 23.
			if ((!FlatBuffer) && (Field.Length >= 32)) {
				if (Field.DataType == 1) {
					Field.DataType = 20;
				}

				else {
					if (Field.DataType == 25) {
						Field.DataType = 26;
					}

					else {
						if (Field.DataType == 22) {
							Field.DataType = 23;
						}

					}

				}

			}

			// Size is the bytes the field takes in the record buffer: type 1 adds a terminator,
			// type 25 uses two bytes per character plus two, and types not listed store a pointer.
			switch(Field.DataType) {
				case 1 :
					Field.Size = Field.Length + 1;
					break;
				case 3 :
					Field.Size = 2;
					break;
				case 4 :
					Field.Size = 4;
					break;
				case 5 :
					Field.Size = 8;
					break;
				case 8 :
					Field.Size = 7;
					break;
				case 11 :
					Field.Size = 8;
					break;
				case 22 :
					Field.Size = Field.Length + 2;
					break;
				case 25 :
					Field.Size = (Field.Length << 1) + 2;
					break;
				case 27 :
					Field.Size = sizeof(Currency);
					break;
				case 28 :
					Field.Size = 34;
					break;
				case 31 :
					Field.Size = sizeof(TSQLTimeStamp);
					break;
				case 108 :
					Field.Size = Field.Length;
					break;
				default:
					Field.Size = sizeof(System.IntPtr);
					break;
		}

			Check(OCIAttrGet2(Descriptor, 53, ref attrCount, System.IntPtr.Zero, 7, hOCIError), System.IntPtr.Zero);
			byte Nullable = (byte)attrCount;
			// Only a non-nullable column is required, and not when __n5c13c701d68c16d38d30a747 of
			// its name against "ROWID" returns 0.
			Field.Required = (Nullable == 0) && (__n5c13c701d68c16d38d30a747(Field.Name, "ROWID") != 0);
			Result = true;
		}
		finally {
			OCIDescriptorFree(Descriptor, 53);
		}

	}
	finally {
		System.Runtime.InteropServices.Marshal.FreeHGlobal(LenBuf);
	}

	return Result;
}

/// <summary>
/// Non-blocking mode requires a thread-safe connection. Fields are initialized on the caller's
/// thread, the filter is cleared and hEvent reset before the worker starts, and FDisableInitFields
/// is forced true so DoExecFetch does not repeat that work. In blocking mode DoExecFetch runs
/// inline; on failure LastError is set and EndExecFetch runs with the exception before it is
/// rethrown.
/// </summary>
protected internal override void ExecFetch(bool DisableInitFields) {
	FCommand.Executing = true;
	if (FCommand.FNonBlocking) {
		if (!FConnection.FThreadSafety) {
			RaiseError(__n1ed976cf218efd4876055e6d(typeof(OraConsts),"Devart.Odac.OraConsts:SNeedThreadSafety"));
		}

		if (!DisableInitFields) {
			InitFields();
			SetCommandType();
		}

		set_FilterFunc(null);
		base.SetFilterText("");
		StringHeap.ThreadSafety = true;
		hEvent.ResetEvent();
		FDisableInitFields = true;
		hExecFetchThread = FConnection.RunThread(new TRunMethod(DoExecFetch), new TEndMethod(EndExecFetch));
	}

	else {
		StringHeap.ThreadSafety = false;
		try {
			FDisableInitFields = DisableInitFields;
			DoExecFetch();
		}
		catch (System.Exception E) {
			LastError = E;
			EndExecFetch(E);
			throw;
		}

		EndExecFetch(null);
	}

}

/// <summary>
/// Two bytes per field: 5 fields give 10. SetNull and GetNull read field N's indicator at DataSize
/// + (N - 1) * 2.
/// </summary>
public override ushort GetIndicatorSize() {
	ushort Result = unchecked((ushort)(FieldCount << 1));
	return Result;
}

/// <summary>
/// At the last item, with no execution thread, it waits on hEvent so a non-blocking fetch-all can
/// deliver more rows; while the execution thread still runs it reports end of data at once.
/// </summary>
public override bool GetEOF() {
	bool Result;
	if (((System.IntPtr)CurrentItem == System.IntPtr.Zero) || ((System.IntPtr)CurrentItem.Next == System.IntPtr.Zero)) {
		if (hExecFetchThread == null) {
			hEvent.WaitFor(uint.MaxValue);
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
/// While a non-blocking statement is executing or fetching, the filter is stored in FTempFilterText
/// instead of being applied.
/// </summary>
public override void SetFilterText(string Value) {
	if ((!GetNonBlocking()) || (FCommand.GetCursorState() == TCursorState.csFetched) || ((FCommand.GetCursorState() == TCursorState.csInactive) && (!FCommand.Executing))) {
		base.SetFilterText(Value);
	}

	else {
		FTempFilterText = Value;
	}

}

/// <summary>
/// Filtered, non-fetch-all sets (unless non-blocking with index fields) initialize the new items,
/// starting from the last row when fetching backward. Example: 3 rows start at the block header
/// plus 2 item strides. Otherwise FRecordCount grows only on forward fetches that returned data.
/// </summary>
protected internal override unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack) {
	if ((Filtered()) && (!FFetchAll) && ((!GetNonBlocking()) || (IndexFields.Count <= 0))) {
		if (FetchBack) {
			InitFetchedItems(PtrOffset((System.IntPtr)Block, sizeof(TBlockHeader) + (RowsObtained - 1) * (sizeof(TItemHeader) + RecordSize)), FNoData, FetchBack);
		}

		else {
			InitFetchedItems(PtrOffset((System.IntPtr)Block, sizeof(TBlockHeader)), FNoData, FetchBack);
		}

	}

	else {
		if ((!FetchBack) && (!FNoData)) {
			FRecordCount = FRecordCount + RowsObtained;
		}

	}

	// In non-blocking fetch-all each block pulses hEvent, releasing a GetEOF caller that waits for
	// more rows.
	if ((GetNonBlocking()) && (FFetchAll)) {
		PulseEvent(hEvent.Handle);
	}

}

/// <summary>
/// Returns false without fetching when the cursor is inactive or fully fetched. Otherwise
/// OnBeforeFetch may cancel, then FetchPiece or FetchArray reads the next rows, and OnAfterFetch
/// follows even if the fetch throws. After a fetch that completes the cursor, FAutoClose unprepares
/// the statement but keeps CommandType.
/// </summary>
protected internal override bool Fetch(bool FetchBack = false) {
	bool Result = false;
	switch(FCommand.GetCursorState()) {
		case TCursorState.csInactive :
			break;
		case TCursorState.csFetched :
			break;
		default:
			// Marks whether this call runs on one of this record set's worker threads, which
			// decides how OnAfterFetch is delivered.
			bool FetchThreadMethod = ((hFetchAllThread != null) && Equals(hFetchAllThread.Handle, System.Threading.Thread.CurrentThread)) || ((hExecFetchThread != null) && Equals(hExecFetchThread.Handle, System.Threading.Thread.CurrentThread));
			bool Cancel = false;
			if (FOnBeforeFetch != null) {
				FOnBeforeFetch(ref Cancel);
				if (Cancel) {
					if (FAutoClose) {
						FCommand.InternalCancel();
					}

					else {
						if (FCommand.GetCursorState() == TCursorState.csFetchingAll) {
							FCommand.SetCursorState(TCursorState.csFetching);
						}

					}

				}

			}

			if (!Cancel) {
				try {
					if ((FPieceFetch) || (OCILite)) {
						Result = FetchPiece(FetchBack);
					}

					else {
						Result = FetchArray(FetchBack);
					}

				}
				catch (System.Exception E) {
					// A RuntimeWrappedException is unwrapped so LastError holds the thrown object,
					// and FEOF stops further reads.
					LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					FEOF = true;
					throw;
				}
				finally {
					if (FOnAfterFetch != null) {
						// From a worker thread the event is posted as message 1028 to the window
						// with GCHandle; during fetch-all only once the cursor is fully fetched.
						if (FetchThreadMethod) {
							if ((!FFetchAll) || (FCommand.GetCursorState() == TCursorState.csFetched)) {
								PostMessage(hODACWindow, 1028, (int)GCHandle, 0);
							}

						}

						else {
							FOnAfterFetch();
						}

					}

				}

			}

			break;
	}

	if ((FCommand.GetCursorState() == TCursorState.csFetched) && (FAutoClose)) {
		TCommandType SavedCommandType = CommandType;
		InternalUnPrepare();
		CommandType = SavedCommandType;
		Prepared = false;
	}

	return Result;
}

/// <summary>
/// Only a scrollable cursor reference allows backward fetching, which switches DoExecFetch to piece
/// fetching and turns on the bookmark logic below.
/// </summary>
protected internal override bool CanFetchBack() {
	bool Result;
	if ((FCommand.FCursorRef == null) || (!FCommand.FCursorRef.FScrollable)) {
		Result = false;
	}

	else {
		Result = true;
	}

	return Result;
}

/// <summary>
/// Unlinks every item from FirstItem on, returning items to BlockMan only when they carry flag 238
/// and piece fetching is on.
/// </summary>
protected internal void FreeAllItems() {
	while ((System.IntPtr)FirstItem != System.IntPtr.Zero) {
		PItemHeader Item = FirstItem;
		FirstItem = Item.Next;
		if ((Item.Flag == 238) && (FPieceFetch)) {
			BlockMan.FreeItem(Item);
		}

	}

	LastItem = (PItemHeader)System.IntPtr.Zero;
}

/// <summary>
/// Runs directly or as the execution thread: pulses hEvent, executes unless the cursor is already
/// executed, initializes fields or only the fetch cursor, chooses piece or array fetching, and in
/// non-blocking mode fetches the first rows. hEvent is set in the finally so waiters are released
/// even on failure.
/// </summary>
protected internal void DoExecFetch() {
	PulseEvent(hEvent.Handle);
	try {
		// When the statement is already prepared with SQL type 4 under OCI80 and the possible call
		// styles are not just OCI80, parameters are bound but Exec is skipped.
		bool Reprepared = (FCommand.GetCursorState() == TCursorState.csPrepared) && (FCommand.FSQLType == 4) && (FCommand.FOCICallStyle == OciCallStyle.OCI80) && (PossibleOCICallStyles != TOCICallStyleSet.OCI80);
		bool FetchStarted = FCommand.GetCursorState() == TCursorState.csExecuted;
		if ((FCommand.NativeCursor()) && (!FetchStarted)) {
			if (!Prepared) {
				InternalPrepare();
			}

			FCommand.BindParams();
			if (!Reprepared) {
				FCommand.Exec();
			}

		}

		if (!FDisableInitFields) {
			InitFields();
		}

		else {
			InitFetchCursor();
		}

		if (!RowsReturn()) {
			RaiseError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SNotRows"));
		}

		// Scrollable cursors require CheckOCI90 to pass, always use piece fetching and make
		// BlockMan allocate FFetchRows items per block.
		if (CanFetchBack()) {
			CheckOCI90();
			FPieceFetch = true;
			BlockMan.DefaultItemCount = unchecked((ushort)FFetchRows);
		}

		else {
			FPieceFetch = false;
			// Under OCI73 a type 13 or 14 field with Length 0 also forces piece fetching.
			if (FCommand.FOCICallStyle == OciCallStyle.OCI73) {
				for (int I = 0;
				I <= FFields.Count - 1;
				I++) {
					ushort DataType = FFields[I].DataType;
					if ((DataType >= 13) && (DataType < 15) && (FFields[I].Length == 0)) {
						FPieceFetch = true;
						break;
					}

				}

			}

		}

		FCommand.SetCursor((TCRCursor)FFetchCursor);
		if (GetNonBlocking()) {
			Fetch();
			CurrentItem = FirstItem;
			FBOF = (System.IntPtr)FirstItem == System.IntPtr.Zero;
		}

	}
	finally {
		hEvent.SetEvent();
	}

}

/// <summary>
/// Clears the execution thread; with no thread, the body runs only for a blocking command. It then
/// reports success to AfterExecFetch, continues into fetch-all or sorting, applies a deferred
/// filter, and clears Executing in a finally.
/// </summary>
protected internal void EndExecFetch(System.Exception E) {
	if (hExecFetchThread != null) {
		hExecFetchThread = null;
	}

	else {
		if ((FCommand == null) || (GetNonBlocking())) {
			return;
		}

	}

	try {
		if (FAfterExecFetch != null) {
			FAfterExecFetch((E == null));
		}

		if (E == null) {
			// Fetch-all, or non-blocking with index fields, fetches the remaining rows; if all are
			// already fetched, only the sort is still needed.
			if ((FFetchAll) || ((GetNonBlocking()) && (IndexFields.Count > 0))) {
				if (FCommand.GetCursorState() < TCursorState.csFetched) {
					FetchAll();
				}

				else {
					if ((GetNonBlocking()) && (IndexFields.Count > 0)) {
						SortItems();
					}

				}

			}

		}

		if ((E == null) && (GetNonBlocking()) && (__n5c13c701d68c16d38d30a747(FTempFilterText, "") != 0)) {
			base.SetFilterText(FTempFilterText);
			FTempFilterText = "";
			base.FilterUpdated();
			if (FOnDataChanged != null) {
				FOnDataChanged();
			}

		}

		if ((FFetchAll) && (GetNonBlocking()) && (FCommand.GetCursorState() != TCursorState.csFetchingAll)) {
			StopWait();
		}

	}
	finally {
		FCommand.Executing = false;
	}

	// Only for non-blocking commands: an Oracle error is offered to the connection's error
	// handler, starting as handled, and Abort is called if the handler clears the flag.
	if ((FCommand.FNonBlocking) && (E is EOraError)) {
		bool Handled = true;
		FConnection.DoError(E as EOraError, ref Handled);
		if (!Handled) {
			Abort();
		}

	}

}

/// <summary>
/// A scrollable cursor jumps to the end and fetches one block backward; otherwise Fetch repeats
/// until it returns false or FStopFetch is seen, which cancels the command. Any error marks the
/// cursor inactive and is rethrown.
/// </summary>
protected internal void DoFetchAll() {
	try {
		FStopFetch = false;
		FFetching = true;
		try {
			if (CanFetchBack()) {
				SetToEnd();
				Fetch(true);
			}

			else {
				do {
					if (FStopFetch) {
						FCommand.InternalCancel();
						break;
					}

				} while (Fetch());
			}

		}
		finally {
			FFetching = false;
		}

	}
	catch (System.Exception E) {
		LastError = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
		FCommand.SetCursorState(TCursorState.csInactive);
		throw;
	}

}

/// <summary>
/// Thread entry for non-blocking fetch-all: pulses hEvent at the start and sets it in the finally
/// so waiters are released even when fetching fails.
/// </summary>
protected internal void DoFetchAllPulse() {
	PulseEvent(hEvent.Handle);
	try {
		DoFetchAll();
	}
	finally {
		hEvent.SetEvent();
	}

}

/// <summary>
/// Like EndExecFetch: sorts non-blocking results with index fields, then reports success to
/// AfterFetchAll, and offers an Oracle error of a non-blocking command to the connection's handler.
/// </summary>
protected internal void EndFetchAll(System.Exception E) {
	if (hFetchAllThread != null) {
		hFetchAllThread = null;
	}

	else {
		if ((FCommand == null) || (GetNonBlocking())) {
			return;
		}

	}

	if ((GetNonBlocking()) && (IndexFields.Count > 0)) {
		SortItems();
	}

	if (FAfterFetchAll != null) {
		FAfterFetchAll((E == null));
	}

	if ((FCommand.FNonBlocking) && (E is EOraError)) {
		bool Handled = true;
		FConnection.DoError(E as EOraError, ref Handled);
		if (!Handled) {
			Abort();
		}

	}

}

/// <summary>
/// Piecewise define callback: finds the field by its define handle, appends a new blob piece of the
/// blob's PieceSize to that row's blob, and hands back the piece buffer, its used-length pointer
/// and the row's indicator. The row is found at Iter strides of RecordSize plus the item header
/// from FFetchItems.
/// </summary>
protected internal unsafe int CallbackDefine(System.IntPtr Define, uint Iter, ref System.IntPtr Buf, ref System.IntPtr BufLen, ref byte PieceStatus, ref System.IntPtr Ind) {
	int Result;
	ushort I = 0;
	while ((I < FieldCount) && (Fields[I].Handle != Define)) {
		I++;
	}

	// A define handle that matches no field is reported through __na9e2653a6652c9751c5e0669.
	if (I >= FieldCount) {
		__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12776);
	}

	TBlob Blob = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)Iter + sizeof(TItemHeader) + Fields[I].Offset)) as TBlob;
	uint BlobPieceSize = unchecked((uint)Blob.PieceSize);
	PPieceHeader PieceAddr = default;
	TBlob.AllocPiece(__nef0726f7190bd53527b35cfc(Blob) as TBlob.TBlobClass, ref PieceAddr, unchecked((int)BlobPieceSize));
	Blob.AppendPiece(PieceAddr);
	Buf = PieceData(PieceAddr);
	// The piece is marked fully used before the length pointer is returned, so the value the
	// callee writes there replaces the full size.
	PieceAddr.Used = unchecked((int)BlobPieceSize);
	BufLen = PieceUsedPtr(PieceAddr);
	Ind = PtrOffset(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)Iter + sizeof(TItemHeader) + DataSize + (I << 1));
	// From OCI version 8160 up to 9000 the indicator pointer moves back by 2 * Iter bytes.
	if ((OCIVersion >= 8160) && (OCIVersion < 9000)) {
		Ind = PtrOffset(Ind, -(int)Iter << 1);
	}

	PieceStatus = 2;
	Result = -24200;
	return Result;
}

protected internal System.IntPtr GCHandle {
	get {
		System.IntPtr Result = GetGCHandle();
		return Result;
	}
}

protected internal bool DisconnectedMode {
	get {
		bool Result = GetDisconnectedMode();
		return Result;
	}
}

protected internal bool UseUnicode {
	get {
		bool Result = GetUseUnicode();
		return Result;
	}
}

protected internal int CharLength {
	get {
		int Result = GetCharLength();
		return Result;
	}
}

/// <summary>
/// Fetches 25 rows per round trip by default; hEvent is created here and lives until Dispose.
/// </summary>
public TOCIRecordSet() : base() {
	FRequireEmptyStrToNull = true;
	FFetchRows = 25;
	hEvent = new TEvent(System.IntPtr.Zero, true, true, "", false);
	FHasObjectFields = false;
}

/// <summary>
/// Closes first, which waits for running work, then stops any remaining threads before freeing
/// hEvent, the staging block and the GC handle.
/// </summary>
public override void Dispose() {
	if (!Disposed_) {
		Close();
		if (hExecFetchThread != null) {
			FConnection.StopThread(ref hExecFetchThread, true);
		}

		if (hFetchAllThread != null) {
			FConnection.StopThread(ref hFetchAllThread, true);
		}

		hEvent.Free();
		FreeFetchBlock();
		if (FGCHandle != System.IntPtr.Zero) {
			FreeGCHandle(FGCHandle);
		}

		base.Dispose();
		Disposed_ = true;
	}

}

public override bool IsFullReopen() {
	bool Result = !FCommand.NativeCursor();
	return Result;
}

/// <summary>
/// A native cursor is re-run in place: pending non-blocking threads are drained by pumping
/// messages, the data is rebuilt and the set reopened with the existing fields. Other cursors need
/// a known SQL type and are closed and opened again.
/// </summary>
public override void Reopen() {
	if (FCommand.NativeCursor()) {
		if (GetNonBlocking()) {
			tagMSG Msg = default;
			while (hExecFetchThread != null) {
				if (PeekMessage(out Msg, hODACWindow, 0, 0, 1) != (LongBool)0) {
					DispatchMessage(ref Msg);
				}
			}

			// FStopFetch is set on every pass, so the fetch-all thread stops at its next check
			// while messages keep being dispatched.
			while ((GetNonBlocking()) && (hFetchAllThread != null)) {
				FStopFetch = true;
				if (PeekMessage(out Msg, hODACWindow, 0, 0, 1) != (LongBool)0) {
					DispatchMessage(ref Msg);
				}
			}

		}

		FreeData();
		InitData();
		if (FOnDataChanged != null) {
			FOnDataChanged();
		}

		InternalOpen(true);
	}

	else {
		if (FCommand.FSQLType == 0) {
			RaiseError(__n1ed976cf218efd4876055e6d(typeof(OraConsts),"Devart.Odac.OraConsts:SReopenNotAllowed"));
		}

		Close();
		Open();
	}

}

/// <summary>
/// SQL type 0 gives ctUnknown and 4 gives ctCursor; other types are cursors when the command
/// returns rows or, for type 34, when InitFetchCursor found a cursor parameter.
/// </summary>
public void SetCommandType() {
	switch(FCommand.FSQLType) {
		case 0 :
			CommandType = TCommandType.ctUnknown;
			break;
		case 4 :
			CommandType = TCommandType.ctCursor;
			break;
		default:
			if ((FCommand.RowsReturn()) || ((FCommand.FSQLType == 34) && (FFetchCursor != null))) {
				CommandType = TCommandType.ctCursor;
			}

			else {
				CommandType = TCommandType.ctStatement;
			}

			break;
	}

}

/// <summary>
/// Prepares only a non-cursor statement that is not yet prepared, and unprepares it after a
/// blocking execution if this call prepared it. A non-blocking non-cursor command is flagged with
/// FForceUnprepare instead.
/// </summary>
public override void ExecCommand() {
	bool Prepare = (CommandType != TCommandType.ctCursor) && (!Prepared);
	if (Prepare) {
		FCommand.Prepare();
	}

	try {
		base.ExecCommand();
		InitFetchCursor();
		SetCommandType();
		FCommand.FForceUnprepare = (FCommand.FNonBlocking) && (CommandType != TCommandType.ctCursor);
	}
	finally {
		if ((!FCommand.FNonBlocking) && (CommandType != TCommandType.ctCursor)) {
			if ((Prepare) && ((bool)FCommand.GetPrepared())) {
				FCommand.Unprepare();
			}

		}

	}

}

/// <summary>
/// Only sets the flag; DoFetchAll honours it before its next Fetch.
/// </summary>
public override void BreakFetch() {
	FStopFetch = true;
}

/// <summary>
/// Caches the connection settings before the base class disconnects, so the getters still answer
/// afterwards.
/// </summary>
public override void Disconnect() {
	GetDisconnectedMode();
	GetUseUnicode();
	GetCharLength();
	base.Disconnect();
}

/// <summary>
/// Does nothing once fetch-all is under way or the command is inactive. A not-yet-executing cursor
/// moves to csExecuteFetchAll, others to csFetchingAll; a non-blocking command starts the fetch-all
/// thread, which requires a thread-safe connection.
/// </summary>
public override void FetchAll() {
	if ((FCommand.GetCursorState() < TCursorState.csFetchingAll) && (FCommand.GetActive())) {
		if (FCommand.GetCursorState() < TCursorState.csExecuting) {
			FCommand.SetCursorState(TCursorState.csExecuteFetchAll);
		}

		else {
			FCommand.SetCursorState(TCursorState.csFetchingAll);
		}

		FStopFetch = false;
		if (FCommand.FNonBlocking) {
			if (!FConnection.FThreadSafety) {
				throw new System.Exception(__n1ed976cf218efd4876055e6d(typeof(OraConsts),"Devart.Odac.OraConsts:SNeedThreadSafety"));
			}

			hEvent.ResetEvent();
			hFetchAllThread = FConnection.RunThread(new TRunMethod(DoFetchAllPulse), new TEndMethod(EndFetchAll));
		}

		else {
			DoFetchAll();
		}

	}

}

/// <summary>
/// Before the command type is known, the answer comes from the command itself.
/// </summary>
public override bool RowsReturn() {
	bool Result;
	if (CommandType != TCommandType.ctUnknown) {
		Result = base.RowsReturn();
	}

	else {
		Result = FCommand.RowsReturn();
	}

	return Result;
}

public override TFieldDesc.FieldDescKind2 GetFieldDescType() {
	TFieldDesc.FieldDescKind2 Result = TOCIFieldDesc.FieldDescFactory.fav;
	return Result;
}

/// <summary>
/// Writes indicator -1 for null or 0 otherwise. Complex values are updated too: blobs are cleared
/// when nulled, objects get IsNull, and timestamps, intervals and numbers get the same indicator in
/// their own storage. Child fields are written as a zero pointer.
/// </summary>
public override void SetNull(ushort FieldNo, System.IntPtr RecBuf, bool Value) {
	TFieldDesc Desc = Fields[FieldNo - 1];
	if (!Desc.HasParent()) {
		short Indicator = Value ? (short)-1 : (short)0;
		System.Runtime.InteropServices.Marshal.WriteInt16(RecBuf, DataSize + ((FieldNo - 1) << 1), Indicator);
		if ((Value) && ((__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(Desc.DataType))) {
			TBlob Blob = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset)) as TBlob;
			if (Blob != null) {
				Blob.Clear();
			}

		}

		switch(Desc.DataType) {
			case 15 :
			case 17 :
			case 18 :
				TOraObject Obj = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset)) as TOraObject;
				if (Obj != null) {
					Obj.IsNull = Value;
				}

				break;
			case 109 :
			case 110 :
			case 111 :
				TOraTimeStamp TimeSt = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset)) as TOraTimeStamp;
				if (TimeSt != null) {
					System.Runtime.InteropServices.Marshal.WriteInt16(TimeSt.FIndicator, Indicator);
				}

				break;
			case 112 :
			case 113 :
				TOraInterval Interv = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset)) as TOraInterval;
				if (Interv != null) {
					System.Runtime.InteropServices.Marshal.WriteInt16(Interv.FIndicator, Indicator);
				}

				break;
			case 115 :
				System.IntPtr ValuePtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset);
				TOraNumber Numb = GetGCHandleTarget(ValuePtr) as TOraNumber;
				if (Numb != null) {
					System.Runtime.InteropServices.Marshal.WriteInt16(Numb.FIndicator, Indicator);
				}

				break;
			default:
				break;
		}

	}

	else {
		PutChildField(Desc, RecBuf, System.IntPtr.Zero);
	}

}

/// <summary>
/// Objects answer through IsNull; other fields through indicator -1. A type 8 value also counts as
/// null when its bytes fail the range checks. Example: an all-zero 7-byte buffer is null because
/// byte 0 is not above 100. A null result is finally passed through GetNullByBlob.
/// </summary>
public override bool GetNull(ushort FieldNo, System.IntPtr RecBuf) {
	TFieldDesc Desc = Fields[FieldNo - 1];
	bool Result;
	if (!Desc.HasParent()) {
		switch(Desc.DataType) {
			case 15 :
			case 17 :
			case 18 :
				TOraObject Obj = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Desc.Offset)) as TOraObject;
				Result = Obj.IsNull;
				break;
			default:
				Result = System.Runtime.InteropServices.Marshal.ReadInt16(RecBuf, DataSize + ((FieldNo - 1) << 1)) == -1;
				break;
	}

		if (!Result) {
			switch(Desc.DataType) {
				case 8 :
					System.IntPtr Value = PtrOffset(RecBuf, Desc.Offset);
					Result = (System.Runtime.InteropServices.Marshal.ReadByte(Value, 0) <= 100) || (System.Runtime.InteropServices.Marshal.ReadInt16(Value, 2) == 0) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 4) < 1) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 5) < 1) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 6) < 1) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 4) > 24) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 5) > 60) || (System.Runtime.InteropServices.Marshal.ReadByte(Value, 6) > 60);
					break;
				default:
					break;
	}

		}

	}

	else {
		Result = GetChildFieldIsNull(Desc, RecBuf);
	}

	if (Result) {
		Result = GetNullByBlob(FieldNo, RecBuf);
	}

	return Result;
}

/// <summary>
/// Conversion errors yield 86400000.0 in millisecond format and 0 as a date-time; LastError is set
/// and then cleared, so the error is not kept.
/// </summary>
public override void GetDateFromBuf(System.IntPtr Buf, TFieldDesc Field, System.IntPtr Date, TDateFormat Format) {
	if (Field.HasParent()) {
		base.GetDateFromBuf(Buf, Field, Date, Format);
	}

	else {
		switch(Format) {
			case TDateFormat.dfMSecs:
				try {
					System.Runtime.InteropServices.Marshal.WriteInt64(Date, System.BitConverter.DoubleToInt64Bits(OraDateToMSecs(Buf)));
				}
				catch (EConvertError E) {
					LastError = E;
					System.Runtime.InteropServices.Marshal.WriteInt64(Date, System.BitConverter.DoubleToInt64Bits((double)86400000.0));
					LastError = null;
				}

				break;
			case TDateFormat.dfDateTime:
				try {
					TDateTime d = OraDateToDateTime(Buf);
					System.Runtime.InteropServices.Marshal.WriteInt64(Date, System.BitConverter.DoubleToInt64Bits((double)d));
				}
				catch (EConvertError E) {
					LastError = E;
					System.Runtime.InteropServices.Marshal.WriteInt64(Date, 0);
					LastError = null;
				}

				break;
			default:
				base.GetDateFromBuf(Buf, Field, Date, Format);
				break;
	}

	}

}

public override void PutDateToBuf(System.IntPtr Buf, TFieldDesc Field, System.IntPtr Date, TDateFormat Format) {
	if (Field.HasParent()) {
		base.PutDateToBuf(Buf, Field, Date, Format);
	}

	else {
		switch(Format) {
			case TDateFormat.dfMSecs:
				MSecsToOraDate(BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Date)), Buf);
				break;
			case TDateFormat.dfDateTime:
				DateTimeToOraDate((TDateTime)BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Date)), Buf);
				break;
			default:
				base.PutDateToBuf(Buf, Field, Date, Format);
				break;
	}

	}

}

/// <summary>
/// Types 107 and 117 get line-break conversion when NeedConvertEOL is true; the wide form passes
/// Field.Size / 2 as its character count.
/// </summary>
public override void GetFieldData(TFieldDesc Field, System.IntPtr FieldBuf, System.IntPtr Dest, bool NeedConvert) {
	switch(Field.DataType) {
		case 107 :
			if (NeedConvertEOL()) {
				AddCRString(FieldBuf, Dest, Field.Size);
			}

			else {
				CopyBuffer(FieldBuf, Dest, Field.Size);
			}

			break;
		case 117 :
			if (NeedConvertEOL()) {
				AddCRUnicode(FieldBuf, Dest, Field.Size / 2);
			}

			else {
				CopyBuffer(FieldBuf, Dest, Field.Size);
			}

			break;
		default:
			base.GetFieldData(Field, FieldBuf, Dest, NeedConvert);
			break;
	}

}

/// <summary>
/// The handle is read from the start of FieldData for all types, though type 31 copies the
/// timestamp bytes directly instead.
/// </summary>
public override unsafe void GetFieldDataAsVariant(TFieldDesc Field, System.IntPtr RecBuf, System.IntPtr FieldData, [Variant]ref object Value) {
	System.IntPtr FieldHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldData);
	switch(Field.DataType) {
		case 31 :
			byte[] P = new byte[sizeof(TSQLTimeStamp)];
			System.Runtime.InteropServices.Marshal.Copy(FieldData, P, 0, sizeof(TSQLTimeStamp));
			Value = VarSQLTimeStampCreate(TSQLTimeStamp.FromBytes(P));
			break;
		case 103 :
			Value = (VariantHelper.op_Implicit((GetGCHandleTarget(FieldHandle) as TBlob).AsString));
			break;
		case 123 :
			Value = (VariantHelper.op_Implicit((GetGCHandleTarget(FieldHandle) as TBlob).AsWideString));
			break;
		case 109 :
		case 110 :
		case 111 :
			Value = (VariantHelper.op_Implicit((GetGCHandleTarget(FieldHandle) as TOraTimeStamp).AsDateTime));
			break;
		case 112 :
		case 113 :
			Value = (VariantHelper.op_Implicit((GetGCHandleTarget(FieldHandle) as TOraInterval).AsString));
			break;
		case 115 :
			Value = (VariantHelper.op_Implicit((GetGCHandleTarget(FieldHandle) as TOraNumber).AsFloat));
			break;
		default:
			base.GetFieldDataAsVariant(Field, RecBuf, FieldData, ref Value);
			break;
	}

}

/// <summary>
/// Null or empty variants set the field null. Type 115 is written through the TOraNumber behind the
/// handle; other types go to the base class. A child field's temporary handle buffer is freed in
/// the finally.
/// </summary>
public override void PutFieldAsVariant(ushort FieldNo, System.IntPtr RecBuf, [In][Variant]object Value, bool IsDatabaseValue = false) {
	if ((VarIsNull(Value)) || (VarIsEmpty(Value))) {
		SetNull(FieldNo, RecBuf, true);
	}

	else {
		System.IntPtr FieldHandle = default;
		bool Mapped = default;
		bool InRecBuf = default;
		TFieldDesc Field = Fields[FieldNo - 1];
		if (!Field.HasParent()) {
			FieldHandle = PtrOffset(RecBuf, Field.Offset);
			InRecBuf = true;
		}

		else {
			GetChildField(Field, RecBuf, out FieldHandle, out Mapped, out InRecBuf);
		}

		try {
			System.IntPtr H = System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle);
			switch(Field.DataType) {
				case 115 :
					// Variant types 2, 3 and 17 go through AsInteger, 4 and 5 and strings through
					// AsString; anything else raises EConvertError.
					switch(VarType(Value)) {
						case 2 :
						case 3 :
						case 17 :
							(GetGCHandleTarget(H) as TOraNumber).AsInteger = VariantHelper.op_Implicit(Value);
							break;
						case 4 :
						case 5 :
							(GetGCHandleTarget(H) as TOraNumber).AsString = VariantHelper.op_Implicit(Value);
							break;
						default:
							if (VarIsStr(Value)) {
								(GetGCHandleTarget(H) as TOraNumber).AsString = VariantHelper.op_Implicit(Value);
							}

							else {
								throw new EConvertError(__n1ed976cf218efd4876055e6d(typeof(DAConsts),"Devart.Dac.DAConsts:SCannotConvertType"));
							}

							break;
	}

					break;
				default:
					base.PutFieldAsVariant(FieldNo, RecBuf, Value, IsDatabaseValue);
					break;
	}

		}
		finally {
			if (!InRecBuf) {
				System.Runtime.InteropServices.Marshal.FreeHGlobal(FieldHandle);
			}

		}

	}

}

public override bool FieldListDependsOnParams() {
	bool Result = FCommand != null && (FCommand.FSQLType == 34) && HasCursorParams();
	return Result;
}

/// <summary>
/// Frees the shared objects behind complex field handles; blob types are skipped unless WithBlob.
/// </summary>
public override void FreeComplexFields(System.IntPtr RecBuf, bool WithBlob) {
	TFieldDesc Field;
	for (int I = 0;
	I <= FieldCount - 1;
	I++) {
		Field = Fields[I];
		if ((!Field.HasParent()) && ((!(__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(Field.DataType)) || (WithBlob))) {
			TSharedObject Obj;
			switch(Field.DataType) {
				case 15 :
				case 16 :
				case 17 :
				case 18 :
				case 32 :
				case 102 :
				case 103 :
				case 104 :
				case 105 :
				case 109 :
				case 110 :
				case 111 :
				case 112 :
				case 113 :
				case 115 :
				case 116 :
				case 123 :
					Obj = GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TSharedObject;
					Obj.Free();
					break;
				default:
					break;
	}

		}

	}

	base.FreeComplexFields(RecBuf, WithBlob);
}

/// <summary>
/// After the base copy, objects are deep-assigned into the destination's own instances and cached
/// in disconnected mode; timestamps, intervals and numbers are copied into the destination objects.
/// </summary>
public override void CopyComplexFields(System.IntPtr Source, System.IntPtr Dest, bool WithBlob) {
	base.CopyComplexFields(Source, Dest, WithBlob);
	TFieldDesc Field;
	TOraObject Obj, DestObj;
	for (int I = 0;
	I <= FieldCount - 1;
	I++) {
		Field = Fields[I];
		if ((!Field.HasParent()) && ((!(__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(Field.DataType)) || (WithBlob)) && ((__nef0726f7190bd53527b35cfc(this) as TOCIRecordSet.OCIRecordSetClass).IsComplexFieldType(Field.DataType))) {
			System.IntPtr Src = System.Runtime.InteropServices.Marshal.ReadIntPtr(Source, Field.Offset);
			System.IntPtr Dst = System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest, Field.Offset);
			switch(Field.DataType) {
				case 15 :
				case 16 :
				case 17 :
				case 18 :
				case 116 :
					Obj = GetGCHandleTarget(Src) as TOraObject;
					DestObj = GetGCHandleTarget(Dst) as TOraObject;
					DestObj.Assign(Obj);
					if (DisconnectedMode) {
						DestObj.CacheObject();
					}

					break;
				case 109 :
				case 110 :
				case 111 :
					(GetGCHandleTarget(Src) as TOraTimeStamp).AssignTo(GetGCHandleTarget(Dst) as TOraTimeStamp);
					break;
				case 112 :
				case 113 :
					(GetGCHandleTarget(Src) as TOraInterval).AssignTo(GetGCHandleTarget(Dst) as TOraInterval);
					break;
				case 115 :
					(GetGCHandleTarget(Src) as TOraNumber).AssignTo(GetGCHandleTarget(Dst) as TOraNumber);
					break;
				default:
					break;
	}

		}

	}

}

/// <summary>
/// Compares a raw value with a record's field. For types 115, 109-111 and 112-113 a plain value is
/// loaded into a temporary object of the field's kind and freed afterward, while a value of the
/// same kind is compared through its own handle. Other ValueType combinations go to
/// __na9e2653a6652c9751c5e0669.
/// </summary>
public override int CompareFieldValue(System.IntPtr ValuePtr, [In]int ValueType, TFieldDesc FieldDesc, System.IntPtr RecBuf, [In]TCompareOptions Options) {
	int Result;
	TOraNumber OracleNumber;
	TOraInterval IntervalValue;
	TOraTimeStamp TimeStamp;
	System.IntPtr FieldHandle;
	bool Mapped;
	bool FieldHandleInRecBuf;
	// A child field's handle lives in a separate buffer that the finally frees.
	if (FieldDesc.ParentField == null) {
		FieldHandle = PtrOffset(RecBuf, FieldDesc.Offset);
		FieldHandleInRecBuf = true;
	}

	else {
		GetChildField(FieldDesc, RecBuf, out FieldHandle, out Mapped, out FieldHandleInRecBuf);
	}

	Result = 0;
	try {
		switch(FieldDesc.DataType) {
			case 115 :
				if ((ValueType == 1) || ((ValueType >= 4) && (ValueType < 6)) || (ValueType == 11)) {
					OracleNumber = new TOraNumber();
					try {
						switch(ValueType) {
							case 5 :
								OracleNumber.AsFloat = System.BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(ValuePtr));
								break;
							case 4 :
								OracleNumber.AsInteger = System.Runtime.InteropServices.Marshal.ReadInt32(ValuePtr);
								break;
							case 1 :
								OracleNumber.AsString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ValuePtr);
								break;
							case 11 :
								OracleNumber.AsLargeInt = System.Runtime.InteropServices.Marshal.ReadInt64(ValuePtr);
								break;
	}

						Result = OracleNumber.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraNumber);
					}
					finally {
						OracleNumber.Free();
					}

				}

				else {
					if (ValueType == 115) {
						System.IntPtr VarHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValuePtr);
						OracleNumber = GetGCHandleTarget(VarHandle) as TOraNumber;
						Result = OracleNumber.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraNumber);
					}

					else {
						__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12559);
					}

				}

				break;
			case 109 :
			case 110 :
			case 111 :
				if ((ValueType == 1) || (ValueType == 8)) {
					TimeStamp = new TOraTimeStamp(FieldDesc.DataType);
					try {
						if (ValueType != 1) {
							if (ValueType == 8) {
								TimeStamp.AsDateTime = (TDateTime)BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(ValuePtr));
							}

						}

						else {
							TimeStamp.AsString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ValuePtr);
						}

						Result = TimeStamp.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraTimeStamp);
					}
					finally {
						TimeStamp.Free();
					}

				}

				else {
					if ((ValueType >= 109) && (ValueType < 112)) {
						System.IntPtr VarHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValuePtr);
						TimeStamp = GetGCHandleTarget(VarHandle) as TOraTimeStamp;
						Result = TimeStamp.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraTimeStamp);
					}

					else {
						__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12581);
					}

				}

				break;
			case 112 :
			case 113 :
				if (ValueType == 1) {
					IntervalValue = new TOraInterval(FieldDesc.DataType);
					try {
						IntervalValue.AsString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ValuePtr);
						Result = IntervalValue.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraInterval);
					}
					finally {
						IntervalValue.Free();
					}

				}

				else {
					if ((ValueType >= 112) && (ValueType < 114)) {
						System.IntPtr VarHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValuePtr);
						IntervalValue = GetGCHandleTarget(VarHandle) as TOraInterval;
						Result = IntervalValue.Compare(GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldHandle)) as TOraInterval);
					}

					else {
						__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12598);
					}

				}

				break;
			default:
				Result = base.CompareFieldValue(ValuePtr, ValueType, FieldDesc, RecBuf, Options);
				break;
	}

	}
	finally {
		if (!FieldHandleInRecBuf) {
			System.Runtime.InteropServices.Marshal.FreeHGlobal(FieldHandle);
		}

	}

	return Result;
}

/// <summary>
/// Nulls sort first: null against non-null gives -1, the reverse 1, two nulls 0. Child values are
/// read through GetField into a 4001-byte temporary buffer.
/// </summary>
public override int CompareFields(System.IntPtr RecBuf1, System.IntPtr RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options = 0) {
	int Result;
	switch(FieldDesc.DataType) {
		case 109 :
		case 110 :
		case 111 :
		case 112 :
		case 113 :
		case 115 :
			System.IntPtr ValuePtr = System.IntPtr.Zero;
			System.IntPtr Res = System.IntPtr.Zero;
			try {
				bool Null1;
				if (FieldDesc.ParentField == null) {
					ValuePtr = PtrOffset(RecBuf1, FieldDesc.Offset);
					Null1 = GetNull(FieldDesc.FieldNo, RecBuf1);
				}

				else {
					Res = System.Runtime.InteropServices.Marshal.AllocHGlobal(4001);
					ValuePtr = Res;
					GetField(FieldDesc.FieldNo, RecBuf1, ValuePtr, false, out Null1);
				}

				bool Null2 = GetNull(FieldDesc.FieldNo, RecBuf2);
				if ((Null1) && (!Null2)) {
					Result = -1;
				}

				else {
					if ((!Null1) && (Null2)) {
						Result = 1;
					}

					else {
						if ((Null1) && (Null2)) {
							Result = 0;
						}

						else {
							Result = CompareFieldValue(ValuePtr, FieldDesc.DataType, FieldDesc, RecBuf2, Options);
						}

					}

				}

			}
			finally {
				if (Res != System.IntPtr.Zero) {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(Res);
				}

			}

			break;
		default:
			Result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);
			break;
	}

	return Result;
}

/// <summary>
/// Sorting, like filtering, is skipped while a non-blocking statement is still running, and happens
/// in EndExecFetch or EndFetchAll instead.
/// </summary>
public override void SortItems() {
	if ((!GetNonBlocking()) || (FCommand.GetCursorState() == TCursorState.csFetched) || ((FCommand.GetCursorState() == TCursorState.csInactive) && (!FCommand.Executing))) {
		base.SortItems();
	}

}

public override void FilterUpdated() {
	if ((!GetNonBlocking()) || (FCommand.GetCursorState() == TCursorState.csFetched) || ((FCommand.GetCursorState() == TCursorState.csInactive) && (!FCommand.Executing))) {
		base.FilterUpdated();
	}

}

/// <summary>
/// Types 102, 103 and 123 are encryptable here; GetDecryptDataType maps them to 13, 14 and 30.
/// </summary>
public override bool IsEncryptableDataType(ushort DataType) {
	bool Result = (DataType >= 102) && (DataType < 104) || (DataType == 123) || (base.IsEncryptableDataType(DataType));
	return Result;
}

public override ushort GetDecryptDataType(ushort DataType) {
	ushort Result;
	switch(DataType) {
		case 102 :
			Result = 13;
			break;
		case 103 :
			Result = 14;
			break;
		case 123 :
			Result = 30;
			break;
		default:
			Result = base.GetDecryptDataType(DataType);
			break;
	}

	return Result;
}

/// <summary>
/// For a scrollable cursor whose window does not start at row 0, the items are dropped and the next
/// fetch is absolute from position 0.
/// </summary>
public override void SetToBegin() {
	base.SetToBegin();
	if ((CanFetchBack()) && (FFetchStart != 0)) {
		FFetchAbsolute = true;
		FreeAllItems();
		FFetchStart = 0;
		FFetchEnd = 0;
	}

}

/// <summary>
/// In non-blocking fetch-all it spins until fetching ends. A scrollable cursor jumps with
/// InternalFetch and restarts its window at FFetchedRows, unless it is already there with no data
/// left. Other cursors fetch everything first.
/// </summary>
public override void SetToEnd() {
	StartWait();
	try {
		if ((GetNonBlocking()) && (FFetchAll)) {
			while (FCommand.GetCursorState() == TCursorState.csFetchingAll) {
				Sleep(0);
			}

		}

		else {
			if (FCommand.GetCursorState() < TCursorState.csFetched) {
				if (CanFetchBack()) {
					if ((FFetchEnd != FCommand.FFetchedRows) || (!FNoData)) {
						FCommand.InternalFetch(1, 8, 0);
						FNoData = true;
						FreeAllItems();
						FFetchStart = FCommand.FFetchedRows;
					}

				}

				else {
					FetchAll();
					while (FCommand.GetCursorState() == TCursorState.csFetchingAll) {
						Sleep(0);
					}

				}

			}

		}

	}
	finally {
		StopWait();
	}

	base.SetToEnd();
}

/// <summary>
/// For scrollable cursors the bookmark records a position: in piece mode the absolute row, in array
/// mode the block's start position plus the index in the block. Example: an item 2 strides past the
/// block header gives Order 2.
/// </summary>
public override unsafe void GetBookmark(PRecBookmark Bookmark) {
	if (CanFetchBack()) {
		Bookmark.Item = CurrentItem;
		if ((System.IntPtr)CurrentItem != System.IntPtr.Zero) {
			if (FPieceFetch) {
				Bookmark.Order = GetItemFetchPos(CurrentItem);
			}

			else {
				Bookmark.RefreshIteration = GetBlockFetchPos(CurrentItem.Block);
				int RecordItemSize = RecordSize + sizeof(TItemHeader);
				Bookmark.Order = (PtrSubstract((System.IntPtr)CurrentItem, (System.IntPtr)CurrentItem.Block) - sizeof(TBlockHeader)) / RecordItemSize;
			}

		}

	}

	else {
		base.GetBookmark(Bookmark);
	}

}

/// <summary>
/// Restores a scrollable position. A still-loaded item at the recorded position is reused; piece
/// mode fetches row by row toward targets within half a block of the window, array mode fetches one
/// block toward targets within FFetchRows. Anything farther restarts the window at the target.
/// </summary>
public override void SetToBookmark(PRecBookmark Bookmark) {
	FetchStartHolder FetchPos = default;
	if (CanFetchBack()) {
		if ((System.IntPtr)Bookmark.Item != System.IntPtr.Zero) {
			FBOF = false;
			FEOF = false;
			if (FPieceFetch) {
				PItemHeader Item = Bookmark.Item;
				if ((Item.Flag == 238) && (Bookmark.Order == GetItemFetchPos(Bookmark.Item))) {
					CurrentItem = Bookmark.Item;
				}

				else {
					// Example: with 25 items per block the half is 12, so a window from 100 to 125
					// accepts orders 88 to 136.
					if ((Bookmark.Order >= FFetchStart - (BlockMan.DefaultItemCount >> 1)) && (Bookmark.Order < FFetchEnd + (BlockMan.DefaultItemCount >> 1))) {
						if (Bookmark.Order < FFetchStart) {
							int LastPos = FFetchStart - 1;
							for (int I = Bookmark.Order; I <= LastPos; I++) {
								Fetch(true);
							}

							CurrentItem = FirstItem;
						}

						else {
							if (Bookmark.Order > FFetchEnd) {
								int LastPos = Bookmark.Order;
								for (int I = FFetchEnd; I <= LastPos; I++) {
									Fetch();
								}

								CurrentItem = LastItem;
							}

						}

					}

					else {
						FetchPos.AFetchStart = Bookmark.Order;
						FreeAllItems();
						FFetchAbsolute = true;
						FFetchStart = FetchPos.AFetchStart;
						FFetchEnd = FetchPos.AFetchStart;
						FirstItem = (PItemHeader)System.IntPtr.Zero;
						LastItem = (PItemHeader)System.IntPtr.Zero;
						Fetch();
						CurrentItem = FirstItem;
					}

				}

			}

			else {
				PItemHeader Item = Bookmark.Item;
				if (Item.Flag == 238) {
					if (Bookmark.RefreshIteration == GetBlockFetchPos(Bookmark.Item.Block)) {
						CurrentItem = Bookmark.Item;
						return;
					}

				}

				FetchPos.AFetchStart = Bookmark.RefreshIteration + Bookmark.Order;
				if ((FetchPos.AFetchStart >= FFetchStart - FFetchRows) && (FetchPos.AFetchStart < FFetchEnd + FFetchRows)) {
					if (FetchPos.AFetchStart < FFetchStart) {
						Fetch(true);
					}

					else {
						if (FetchPos.AFetchStart > FFetchEnd) {
							Fetch();
						}

					}

					// The first block starts at FFetchEnd minus its used items and the next at
					// FFetchStart, matching GetBlockFetchPos.
					if (!BlockSearch(this, ref FetchPos, BlockMan.FirstBlock, FFetchEnd - BlockMan.FirstBlock.UsedItems)) {
						BlockSearch(this, ref FetchPos, BlockMan.FirstBlock.Next, FFetchStart);
					}

				}

				else {
					FreeAllItems();
					FFetchAbsolute = true;
					FFetchStart = FetchPos.AFetchStart;
					FFetchEnd = FetchPos.AFetchStart;
					FirstItem = (PItemHeader)System.IntPtr.Zero;
					LastItem = (PItemHeader)System.IntPtr.Zero;
					Fetch();
					CurrentItem = FirstItem;
				}

				// The list ends are cut so navigation cannot walk into items outside the loaded
				// blocks.
				if ((System.IntPtr)FirstItem != System.IntPtr.Zero) {
					FirstItem.Prev = (PItemHeader)System.IntPtr.Zero;
				}

				if ((System.IntPtr)LastItem != System.IntPtr.Zero) {
					LastItem.Next = (PItemHeader)System.IntPtr.Zero;
				}

			}

		}

		else {
			CurrentItem = (PItemHeader)System.IntPtr.Zero;
		}

	}

	else {
		base.SetToBookmark(Bookmark);
	}

}

/// <summary>
/// Example: FFetchEnd 50 with 25 used items in the first block puts it at 25; any other block is
/// placed at FFetchStart.
/// </summary>
public int GetBlockFetchPos(PBlockHeader Block) {
	int Result;
	if (Block == BlockMan.FirstBlock) {
		Result = FFetchEnd - BlockMan.FirstBlock.UsedItems;
	}

	else {
		Result = FFetchStart;
	}

	return Result;
}

/// <summary>
/// Counts Prev steps back to FirstItem and adds them to FFetchStart: the third item gives
/// FFetchStart + 2.
/// </summary>
public int GetItemFetchPos(PItemHeader Item) {
	int Result = FFetchStart;
	while (((System.IntPtr)Item != System.IntPtr.Zero) && ((System.IntPtr)Item != (System.IntPtr)FirstItem)) {
		Item = Item.Prev;
		Result++;
	}

	return Result;
}

public override void SetConnection(TCRConnection Value) {
	base.SetConnection(Value);
	FConnection = Value as TOCIConnection;
}

/// <summary>
/// Property 21 first frees the staging block, so the next AllocFetchBlock rebuilds it; properties
/// 50, 1003 and 1007 are stored here.
/// </summary>
public override bool SetProp(int Prop, [In][Variant]object Value) {
	bool Result = true;
	switch(Prop) {
		case 21 :
			FreeFetchBlock();
			Result = base.SetProp(Prop, Value);
			break;
		case 50 :
			FCommand.FFieldsAsString = VariantHelper.op_Implicit(Value);
			break;
		case 1003 :
			FAutoClose = VariantHelper.op_Implicit(Value);
			break;
		case 1007 :
			FDeferredLobRead = VariantHelper.op_Implicit(Value);
			break;
		default:
			Result = base.SetProp(Prop, Value);
			break;
	}

	return Result;
}

public override bool GetProp(int Prop, [Variant]out object Value) {
	bool Result = true;
	switch(Prop) {
		case 23 :
			Value = (VariantHelper.op_Implicit(FCommand.FFetchedRows));
			break;
		case 1003 :
			Value = (VariantHelper.op_Implicit(FAutoClose));
			break;
		case 1007 :
			Value = (VariantHelper.op_Implicit(FDeferredLobRead));
			break;
		case 1032 :
			Value = (VariantHelper.op_Implicit(FHasObjectFields));
			break;
		default:
			Result = base.GetProp(Prop, out Value);
			break;
	}

	return Result;
}

/// <summary>
/// Runs the OraClasses static constructor before this class is used.
/// </summary>
static TOCIRecordSet() {
	RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
}

/// <summary>Locals a nested routine shares with its caller: the length being summed.</summary>
private struct LengthHolder {
	public int Len;
}

/// <summary>Locals the block-fetch routines share: the block being filled and its layout.</summary>
private struct BlockFetchState {
	/// <summary>
	/// The block being filled or read; rows start after its header at ItemSize strides.
	/// </summary>
	public PBlockHeader Block;
	/// <summary>
	/// Running offset into FFetchBlock; it is not reset per row, so it runs across row slots in
	/// order.
	/// </summary>
	public int ComplexFieldOffset;
	/// <summary>
	/// Rows actually returned; FreeUnfetchedTimeStamps frees objects in the rows after it.
	/// </summary>
	public int Fetched;
	public int ItemSize;
	/// <summary>
	/// Count of type-16 fields already read in the current row, which selects that field's
	/// indicator array.
	/// </summary>
	public int RefFieldCount;
}

/// <summary>Locals shared with BlockSearch: the fetch position looked for.</summary>
private struct FetchStartHolder {
	public int AFetchStart;
}

/// <summary>
/// Loads session parameters when the NLS value is empty, then measures the upper-cased format with
/// the same MONTH and DAY additions as GetFieldDesc7, plus 4 for SSXFF in NLS types 3 and 4.
/// Example: "DD-MON-RR HH.MI.SSXFF AM" has 24 characters and gives 28 there.
/// </summary>
private static int GetDBFormatLength(ref LengthHolder Lengths, TOCIRecordSet Self, TNlsParamType NlsType) {
	if (__n5c13c701d68c16d38d30a747(Self.FConnection.FNlsParams[(int)NlsType].Value, "") == 0) {
		Self.FConnection.GetSessionParameters();
	}

	string S = _UpperCase(Self.FConnection.FNlsParams[(int)NlsType].Value);
	Lengths.Len = S?.Length ?? 0;
	if (Pos("MONTH", S) > 0) {
		Lengths.Len = Lengths.Len + 7;
	}

	if (Pos("DAY", S) > 0) {
		Lengths.Len = Lengths.Len + 9;
	}

	if (((int)NlsType >= 3) && ((int)NlsType < 5)) {
		if (Pos("SSXFF", S) > 0) {
			Lengths.Len = Lengths.Len + 4;
		}

	}

	int Result = Lengths.Len;
	return Result;
}

/// <summary>
/// Prepares each row slot before a fetch: creates the row's complex field objects and writes the
/// OCI handle each field needs into its staging slot. Text slots get an empty terminator and type
/// 31 gets a fresh timestamp. The offset must advance exactly as AllocFetchBlock sized it.
/// </summary>
private static unsafe void InitFetchBlockItems(TOCIRecordSet Self, ref BlockFetchState State) {
	State.ComplexFieldOffset = 0;
	if ((Self.HasComplexFields) || (Self.FHasConvertedFields)) {
		TFieldDesc FieldDesc;
		System.IntPtr RecBuf;
		System.IntPtr FieldHandle;
		System.IntPtr V;
		TOraTimeStamp TimeStamp;
		for (int I = 0;
		I <= Self.FFetchRows - 1;
		I++) {
			RecBuf = PtrOffset((System.IntPtr)State.Block, sizeof(TBlockHeader) + I * State.ItemSize + sizeof(TItemHeader));
			Self.CreateComplexFields(RecBuf, true);
			for (int J = 0;
			J <= Self.FieldCount - 1;
			J++) {
				FieldDesc = Self.Fields[J];
				if (!FieldDesc.HasParent()) {
					if ((__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsComplexFieldType(FieldDesc.DataType) || (Self.IsConvertedFieldType(FieldDesc.DataType))) {
						FieldHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset);
						V = PtrOffset(Self.FFetchBlock, State.ComplexFieldOffset);
						switch(FieldDesc.DataType) {
							case 14:
								switch(FieldDesc.SubDataType) {
									case 1 :
									case 107 :
									case 120 :
									case 124 :
										System.Runtime.InteropServices.Marshal.WriteByte(V, (byte)0);
										break;
	}

								break;
							case 15 :
							case 17 :
							case 18 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraObject).Instance);
								break;
							case 16 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraRef).OCIRef);
								break;
							case 20 :
							case 23 :
							case 26 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, System.IntPtr.Zero);
								break;
							case 30:
								switch(FieldDesc.SubDataType) {
									case 25 :
									case 117 :
									case 121 :
									case 125 :
										System.Runtime.InteropServices.Marshal.WriteInt16(V, (short)0);
										break;
	}

								break;
							case 31 :
								TimeStamp = new TOraTimeStamp(FieldDesc.DataType);
								TimeStamp.Precision = (byte)FieldDesc.Length;
								// The fresh timestamp replaces the record's handle;
								// ReadFetchedItems converts and frees it, or
								// FreeUnfetchedTimeStamps does for rows not fetched.
								System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, TimeStamp.GCHandle);
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, TimeStamp.OCIDateTime);
								break;
							case 32 :
								(GetGCHandleTarget(FieldHandle) as TOraCursor).State = TCursorState.csExecuted;
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraCursor).OCIStmt);
								break;
							case 102 :
							case 103 :
							case 104 :
							case 105 :
							case 123 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraLob).OCILobLocator);
								break;
							case 109 :
							case 110 :
							case 111 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraTimeStamp).OCIDateTime);
								break;
							case 112 :
							case 113 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraInterval).OCIInterval);
								break;
							case 116 :
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, (GetGCHandleTarget(FieldHandle) as TOraXML).Instance);
								// Type 116 uses two pointers: the instance, and a second one
								// cleared here that ReadFetchedItems reads back as the indicator.
								System.Runtime.InteropServices.Marshal.WriteIntPtr(V, sizeof(System.IntPtr), System.IntPtr.Zero);
								break;
	}

						if ((FieldDesc.DataType == 14) || (FieldDesc.DataType == 20)) {
							if (!(__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(FieldDesc.SubDataType)) {
								State.ComplexFieldOffset = State.ComplexFieldOffset + (FieldDesc.Length + 1);
							}

							else {
								State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
							}

						}

						else {
							if ((FieldDesc.DataType == 26) || (FieldDesc.DataType == 30)) {
								if (!(__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(FieldDesc.SubDataType)) {
									State.ComplexFieldOffset = State.ComplexFieldOffset + ((FieldDesc.Length << 1) + 2);
								}

								else {
									State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
								}

							}

							else {
								switch(FieldDesc.DataType) {
									case 23 :
										State.ComplexFieldOffset = State.ComplexFieldOffset + (FieldDesc.Length + 2);
										break;
									case 11 :
									case 27 :
									case 28 :
									case 115 :
										State.ComplexFieldOffset = State.ComplexFieldOffset + 22;
										break;
									case 116 :
										State.ComplexFieldOffset = State.ComplexFieldOffset + 2 * sizeof(System.IntPtr);
										break;
									default:
										State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
										break;
	}

							}

						}

						State.ComplexFieldOffset = State.ComplexFieldOffset + 1 & -2;
					}

				}

			}

		}

	}

}

/// <summary>
/// After a fetch, moves the staged values of the fetched rows into the record buffers. References
/// take an indicator from their array, text becomes blob pieces or heap strings, numbers and
/// timestamps are converted, and objects get their instance pointers. A single TOraNumber, created
/// only when converted fields exist, serves all rows.
/// </summary>
private static unsafe void ReadFetchedItems(TOCIRecordSet Self, ref BlockFetchState State, int Fetched) {
	TFieldDesc FieldDesc;
	int Len;
	int I, J;
	System.IntPtr RecBuf;
	System.IntPtr ValBuf;
	PPieceHeader Src = default;
	PPieceHeader FirstPiece;
	System.IntPtr FieldHandle;
	System.IntPtr StringBuf;
	byte[] Bytes;
	TBcd Bcd = default;
	TSQLTimeStamp SqlStamp = default;
	TOraNumber Numb;
	Bcd.__Initialize__();
	State.ComplexFieldOffset = 0;
	if ((Self.FHasConvertedFields)) {
		Numb = new TOraNumber();
	}
	else { Numb = null; }

	try {
		for (I = 0;
		I <= Fetched - 1;
		I++) {
			State.RefFieldCount = 0;
			RecBuf = PtrOffset((System.IntPtr)State.Block, sizeof(TBlockHeader) + I * State.ItemSize + sizeof(TItemHeader));
			for (J = 0;
			J <= Self.FieldCount - 1;
			J++) {
				FieldDesc = Self.Fields[J];
				if ((!FieldDesc.HasParent()) && ((__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsComplexFieldType(FieldDesc.DataType) || (Self.IsConvertedFieldType(FieldDesc.DataType)))) {
					FieldHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset);
					ValBuf = PtrOffset(Self.FFetchBlock, State.ComplexFieldOffset);
					switch(FieldDesc.DataType) {
						case 16 :
							TOraRef OracleRef = GetGCHandleTarget(FieldHandle) as TOraRef;
							OracleRef.Indicator = PtrOffset(RecBuf, Self.DataSize + (J << 1));
							// The indicator array follows the row slots. Example: 25 rows of 34
							// bytes, the second reference field and row 3 read offset 850 + 50 + 6
							// = 906.
							System.Runtime.InteropServices.Marshal.WriteInt16(OracleRef.Indicator, System.Runtime.InteropServices.Marshal.ReadInt16(Self.FFetchBlock, Self.FFetchRows * Self.FFetchBlockItemSize + (State.RefFieldCount * (Self.FFetchRows << 1)) + (I << 1)));
							OracleRef.OCIRef = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValBuf);
							State.RefFieldCount = State.RefFieldCount + 1;
							break;
						case 14:
							switch(FieldDesc.SubDataType) {
								case 1 :
								case 107 :
								case 120 :
								case 124 :
									Len = StrLen(PtrOffset(Self.FFetchBlock, State.ComplexFieldOffset));
									if (Len > 0) {
										TBlob.AllocPiece(__nef0726f7190bd53527b35cfc(GetGCHandleTarget(FieldHandle) as TBlob) as TBlob.TBlobClass, ref Src, Len);
										(GetGCHandleTarget(FieldHandle) as TBlob).AppendPiece(Src);
										CopyBuffer(ValBuf, PtrOffset((System.IntPtr)(GetGCHandleTarget(FieldHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader)), Len);
										FirstPiece = (GetGCHandleTarget(FieldHandle) as TBlob).FirstPiece();
										FirstPiece.Used = Len;
									}

									break;
	}

							break;
						case 30:
							switch(FieldDesc.SubDataType) {
								case 25 :
								case 117 :
								case 121 :
								case 125 :
									Len = StrLenW(PtrOffset(Self.FFetchBlock, State.ComplexFieldOffset)) << 1;
									if (Len > 0) {
										TBlob.AllocPiece(__nef0726f7190bd53527b35cfc(GetGCHandleTarget(FieldHandle) as TBlob) as TBlob.TBlobClass, ref Src, Len);
										(GetGCHandleTarget(FieldHandle) as TBlob).AppendPiece(Src);
										CopyBuffer(ValBuf, PtrOffset((System.IntPtr)(GetGCHandleTarget(FieldHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader)), Len);
										FirstPiece = (GetGCHandleTarget(FieldHandle) as TBlob).FirstPiece();
										FirstPiece.Used = Len;
									}

									break;
	}

							break;
						case 20 :
							// Fixed subtypes 107 and 124 pass the field length; other subtypes
							// pass -1.
							Len = FieldDesc.SubDataType == 107 || FieldDesc.SubDataType == 124 ? FieldDesc.Length : -1;
							System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Self.StringHeap.AllocStr(ValBuf, FieldDesc.Fixed && Self.TrimFixedChar, Len));
							break;
						case 26 :
							Len = FieldDesc.SubDataType == 117 || FieldDesc.SubDataType == 125 ? FieldDesc.Length : -1;
							System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Self.StringHeap.AllocWideStr(ValBuf, FieldDesc.Fixed && Self.TrimFixedChar, Len));
							break;
						case 23 :
							// The staged value starts with a 2-byte length; that length plus 2 is
							// allocated and copied.
							StringBuf = Self.StringHeap.NewBuf(System.Runtime.InteropServices.Marshal.ReadInt16(ValBuf) + 2);
							System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, StringBuf);
							CopyBuffer(ValBuf, StringBuf, System.Runtime.InteropServices.Marshal.ReadInt16(ValBuf) + 2);
							break;
						case 115 :
							CopyBuffer(ValBuf, (GetGCHandleTarget(FieldHandle) as TOraNumber).OCINumberPtr, 22);
							break;
						case 11 :
							if ((FieldDesc.SubDataType != 0)) {
								Numb.OCINumberPtr = ValBuf;
								System.Runtime.InteropServices.Marshal.WriteInt16(Numb.FIndicator, System.Runtime.InteropServices.Marshal.ReadInt16(RecBuf, Self.DataSize + (J << 1)));
								System.Runtime.InteropServices.Marshal.WriteInt64(RecBuf, FieldDesc.Offset, Numb.AsLargeInt);
							}

							break;
						case 27 :
							if ((FieldDesc.SubDataType != 0)) {
								Numb.OCINumberPtr = ValBuf;
								System.Runtime.InteropServices.Marshal.WriteInt16(Numb.FIndicator, System.Runtime.InteropServices.Marshal.ReadInt16(RecBuf, Self.DataSize + (J << 1)));
								Currency CurrValue;
								// A null number stores 0 in the currency slot.
								if (Numb.IsNull) {
									CurrValue = (Currency)0;
								}

								else {
									CurrValue = StrToCurr(Numb.AsString);
								}

								long cc = decimal.ToOACurrency((decimal)CurrValue);
								System.Runtime.InteropServices.Marshal.WriteInt64(RecBuf, FieldDesc.Offset, cc);
							}

							break;
						case 28 :
							if ((FieldDesc.SubDataType != 0)) {
								Numb.OCINumberPtr = ValBuf;
								System.Runtime.InteropServices.Marshal.WriteInt16(Numb.FIndicator, System.Runtime.InteropServices.Marshal.ReadInt16(RecBuf, Self.DataSize + (J << 1)));
								Bcd = Numb.AsBCD;
								Bcd.daz();
								Bytes = TBcd.ToBytes(Bcd);
								System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, PtrOffset(RecBuf, FieldDesc.Offset), 34);
							}

							break;
						case 31 :
							if ((FieldDesc.SubDataType != 0)) {
								TOraTimeStamp OraStamp = GetGCHandleTarget(FieldHandle) as TOraTimeStamp;
								System.Runtime.InteropServices.Marshal.WriteInt16(OraStamp.FIndicator, System.Runtime.InteropServices.Marshal.ReadInt16(RecBuf, Self.DataSize + (J << 1)));
								OraTimeStampToSQLTimeStamp(OraStamp, ref SqlStamp);
								// The temporary timestamp from InitFetchBlockItems is freed after
								// conversion; only its SQL timestamp bytes stay in the record.
								OraStamp.Free();
								Bytes = TSQLTimeStamp.ToBytes(SqlStamp);
								System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, PtrOffset(RecBuf, FieldDesc.Offset), sizeof(TSQLTimeStamp));
							}

							break;
						case 15 :
							(GetGCHandleTarget(FieldHandle) as TOraObject).Instance = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValBuf);
							break;
						case 116 :
							(GetGCHandleTarget(FieldHandle) as TOraXML).Instance = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValBuf);
							(GetGCHandleTarget(FieldHandle) as TOraXML).Indicator = System.Runtime.InteropServices.Marshal.ReadIntPtr(ValBuf, sizeof(System.IntPtr));
							(GetGCHandleTarget(FieldHandle) as TOraXML).ReadXML();
							break;
	}

					if ((FieldDesc.DataType == 14) || (FieldDesc.DataType == 20)) {
						if (!(__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(FieldDesc.SubDataType)) {
							State.ComplexFieldOffset = State.ComplexFieldOffset + (FieldDesc.Length + 1);
						}

						else {
							State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
						}

					}

					else {
						if ((FieldDesc.DataType == 26) || (FieldDesc.DataType == 30)) {
							if (!(__nef0726f7190bd53527b35cfc(Self) as TOCIRecordSet.OCIRecordSetClass).IsBlobFieldType(FieldDesc.SubDataType)) {
								State.ComplexFieldOffset = State.ComplexFieldOffset + ((FieldDesc.Length << 1) + 2);
							}

							else {
								State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
							}

						}

						else {
							switch(FieldDesc.DataType) {
								case 23 :
									State.ComplexFieldOffset = State.ComplexFieldOffset + (FieldDesc.Length + 2);
									break;
								case 11 :
								case 27 :
								case 28 :
								case 115 :
									State.ComplexFieldOffset = State.ComplexFieldOffset + 22;
									break;
								case 116 :
									State.ComplexFieldOffset = State.ComplexFieldOffset + 2 * sizeof(System.IntPtr);
									break;
								default:
									State.ComplexFieldOffset = State.ComplexFieldOffset + sizeof(System.IntPtr);
									break;
	}

						}

					}

					State.ComplexFieldOffset = State.ComplexFieldOffset + 1 & -2;
				}

				else {
					// Inline fixed text gets a terminator written at its declared length: one byte
					// for type 1, two for type 25.
					if (FieldDesc.DataType == 1) {
						switch(FieldDesc.SubDataType) {
							case 107 :
							case 124 :
								System.Runtime.InteropServices.Marshal.WriteByte(RecBuf, FieldDesc.Offset + FieldDesc.Length, (byte)0);
								break;
	}

					}

					if (FieldDesc.DataType == 25) {
						switch(FieldDesc.SubDataType) {
							case 117 :
							case 125 :
								System.Runtime.InteropServices.Marshal.WriteInt16(RecBuf, FieldDesc.Offset + (FieldDesc.Length << 1), unchecked((short)0));
								break;
	}

					}

				}

			}

		}

	}
	finally {
		if (Numb != null) {
			Numb.Free();
		}
	}

}

/// <summary>
/// Frees timestamps InitFetchBlockItems created in rows that received no data. Example: 10 of 25
/// rows fetched frees rows 10 to 24.
/// </summary>
private static unsafe void FreeUnfetchedTimeStamps(ref BlockFetchState State, TOCIRecordSet Self) {
	if ((Self.FHasConvertedFields)) {
		ushort Fetched = (ushort)State.Fetched;
		TFieldDesc FieldDesc;
		System.IntPtr RecBuf;
		System.IntPtr FieldHandle;
		TSharedObject Obj;
		for (int I = Fetched;
		I <= Self.FFetchRows - 1;
		I++) {
			RecBuf = PtrOffset((System.IntPtr)State.Block, sizeof(TBlockHeader) + I * State.ItemSize + sizeof(TItemHeader));
			for (int J = 0;
			J <= Self.FieldCount - 1;
			J++) {
				FieldDesc = Self.Fields[J];
				if (!FieldDesc.HasParent()) {
					if ((FieldDesc.DataType == 31) && (FieldDesc.SubDataType != 0)) {
						FieldHandle = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset);
						Obj = GetGCHandleTarget(FieldHandle) as TOraTimeStamp;
						Obj.Free();
					}

				}

			}

		}

	}

}

/// <summary>
/// Frees complex fields of every row slot except items flagged 221.
/// </summary>
private static unsafe void FreeBlockComplexFields(ref BlockFetchState State, TOCIRecordSet Self) {
	if ((Self.HasComplexFields)) {
		PItemHeader Item;
		System.IntPtr RecBuf;
		for (int I = 0;
		I <= Self.FFetchRows - 1;
		I++) {
			Item = (PItemHeader)PtrOffset((System.IntPtr)State.Block, sizeof(TBlockHeader) + I * State.ItemSize);
			if (Item.Flag != 221) {
				RecBuf = PtrOffset((System.IntPtr)Item, sizeof(TItemHeader));
				Self.FreeComplexFields(RecBuf, true);
			}

		}

	}

}

/// <summary>
/// Makes the two blocks a closed chain: Block1 first, Block2 last.
/// </summary>
private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2) {
	Block1.Prev = (PBlockHeader)System.IntPtr.Zero;
	Block1.Next = Block2;
	Block2.Next = (PBlockHeader)System.IntPtr.Zero;
	Block2.Prev = Block1;
}

/// <summary>
/// True when the wanted position lies in [ABlockFetchStart, ABlockFetchStart + UsedItems); it then
/// points CurrentItem at that row. Example: start 25 with 25 used and position 30 selects index 5.
/// An item without flag 238 is passed to __na9e2653a6652c9751c5e0669.
/// </summary>
private static unsafe bool BlockSearch(TOCIRecordSet Self, ref FetchStartHolder FetchPos, PBlockHeader Block, int ABlockFetchStart) {
	bool Result;
	if (((System.IntPtr)Block != System.IntPtr.Zero)) {
		Result = (FetchPos.AFetchStart >= ABlockFetchStart) && (FetchPos.AFetchStart < ABlockFetchStart + Block.UsedItems);
	}
	else { Result = false; }

	if (Result) {
		int RecordItemSize = Self.RecordSize + sizeof(TItemHeader);
		Self.CurrentItem = (PItemHeader)PtrOffset((System.IntPtr)Block, sizeof(TBlockHeader) + (FetchPos.AFetchStart - ABlockFetchStart) * RecordItemSize);
		if (Self.CurrentItem.Flag != 238) {
			__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15054);
		}

	}

	return Result;
}
}

}
