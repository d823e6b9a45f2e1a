/*
 * Declares the shared types of the data access layer: COM interop interfaces for distributed
 * transactions, an ICryptoTransform contract, event and callback delegate signatures, and paired
 * enums. The transaction signatures chain together: a _DtcGetTransactionManagerEx delegate yields
 * an ICRTransactionDispenserSC. Its GetOptionsObject supplies an ICRTransactionOptions, which
 * BeginTransaction takes back to produce an ICRTransaction. Several single-value enums have a
 * Flags twin marked with TSetElementType, in which each member's bit is 1 shifted left by the
 * element's ordinal, so a set of elements packs into one integer. Nothing here holds state; the
 * file declares types only.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using System.Xml.Serialization;
using System.ComponentModel;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
	/// <summary>
	/// ComImport with InterfaceIsIUnknown binds calls by vtable slot, so member order must match
	/// the native interface exactly; reordering or inserting a method would call the wrong slot.
	/// Without PreserveSig, a failing HRESULT from either method surfaces as a COMException.
	/// </summary>
	[ComImport, Guid("3A6AD9E1-23B9-11CF-AD60-00AA00A74CCD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICRTransactionDispenserSC
	{
		/// <summary>
		/// The options object returned here is the kind BeginTransaction accepts as pOptions.
		/// </summary>
		void GetOptionsObject([MarshalAs(UnmanagedType.Interface)] out ICRTransactionOptions ppOptions);

		/// <summary>
		/// punkOuter is marshaled as a raw IUnknown and isoLevel and isoFlags pass through as plain
		/// integers; the new transaction comes back through the out parameter.
		/// </summary>
		void BeginTransaction([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, int isoLevel, uint isoFlags, [MarshalAs(UnmanagedType.Interface), In] ICRTransactionOptions pOptions, [MarshalAs(UnmanagedType.Interface)] out ICRTransaction ppTransaction);
	}

	[ComImport, Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICRTransactionOptions
	{
		/// <summary>
		/// PreserveSig returns the HRESULT as the int result instead of throwing, so callers must
		/// test it themselves; a negative value means failure.
		/// </summary>
		[PreserveSig]
		[return: Borland.Vcl.HRESULT]
		int SetOptions(ref CRXACTOPT pOptions);
		[PreserveSig]
		[return: Borland.Vcl.HRESULT]
		int GetOptions(ref CRXACTOPT pOptions);
	}

	/// <summary>
	/// Shares its GUID with ICRTransactionOptions, giving a second managed view of the same COM
	/// interface in which a failing HRESULT throws a COMException instead of being returned. Both
	/// views depend on the same slot order: SetOptions, then GetOptions.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD")]
	public interface ICRTransactionOptionsSC
	{
		/// <summary>
		/// CRXACTOPT goes by ref, so the callee reads and may write the caller's own struct.
		/// </summary>
		void SetOptions(ref CRXACTOPT pOptions);
		
		void GetOptions(ref CRXACTOPT pOptions);
	}

	[ComImport, Guid("0FB15084-AF41-11CE-BD2B-204C4F4F5020"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICRTransactionSC
	{
		/// <summary>
		/// fRetaining is a LongBool, so it marshals as a four-byte boolean; grfTC and grfRM pass
		/// through unchanged as unsigned flag words.
		/// </summary>
		void Commit(LongBool fRetaining, uint grfTC, uint grfRM);

		/// <summary>
		/// pboidReason is a raw pointer, so passing IntPtr.Zero sends a null reason.
		/// </summary>
		void Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);

		void GetTransactionInfo(out CRXACTTRANSINFO pinfo);
	}

	/// <summary>
	/// A plain managed interface rather than ComImport, so nothing here binds it to a native
	/// vtable. Browsable(false) hides each property from designer property grids.
	/// </summary>
	[Guid("AE5FFE08-1D09-4452-91C8-122B05513FEB")]
	public interface ICryptoTransform
	{
		[Browsable(false)]
		bool CanReuseTransform
		{
			get;
		}

		[Browsable(false)]
		bool CanTransformMultipleBlocks
		{
			get;
		}

		[Browsable(false)]
		int InputBlockSize
		{
			get;
		}

		[Browsable(false)]
		int OutputBlockSize
		{
			get;
		}

		void TransformBlock([In] byte[] InputBuffer, int InputOffset, int InputCount);
		/// <summary>
		/// Unlike the void overload above, this one writes into OutputBuffer from OutputOffset and
		/// returns an int; the ref lets an implementation replace the array itself.
		/// </summary>
		int TransformBlock([In] byte[] InputBuffer, int InputOffset, int InputCount, ref byte[] OutputBuffer, int OutputOffset);
		void TransformFinalBlock([In] byte[] InputBuffer, int InputOffset, int InputCount);
	}

	public delegate void TAfterExecuteEvent(object Sender, bool Result);
	public delegate void TAfterFetchProc();
	public delegate void TAfterStatementExecuteEvent(object Sender, string SQL);
	public delegate void TBeforeExecuteEvent(object Sender);
	/// <summary>
	/// Cancel is ref, so a handler can set it and the invoker sees the change.
	/// </summary>
	public delegate void TBeforeFetchProc(ref bool Cancel);
	/// <summary>
	/// SQL and Omit are both ref, so a handler can rewrite the statement text or set Omit, and the
	/// invoking code reads back the new values.
	/// </summary>
	public delegate void TBeforeStatementExecuteEvent(object Sender, ref string SQL, ref bool Omit);
	public delegate void TBoolProc(bool Value);
	public delegate void TCRAlerterErrorCallback(Exception E);
	public delegate void TCRAlerterEventCallback(string EventName, string Message);
	public enum TCREncDataHeader : byte
	{
		ehTagAndHash,
		ehTag,
		ehNone
	}
	public enum TCREncryptionAlgorithm : byte
	{
		eaTripleDES,
		eaBlowfish,
		eaAES128,
		eaAES192,
		eaAES256,
		eaCast128,
		eaRC4
	}
	/// <summary>
	/// Fail is ref, letting an error handler change the outcome flag it was handed.
	/// </summary>
	public delegate void TCRErrorProc(Exception E, ref bool Fail);
	public enum TCRHashAlgorithm : byte
	{
		haSHA1,
		haMD5
	}
	public enum TCRInvalidHashAction : byte
	{
		ihFail,
		ihSkipData,
		ihIgnoreError
	}
	public enum TCRIsolationLevel : byte
	{
		ilReadCommitted,
		ilReadUnCommitted,
		ilRepeatableRead,
		ilIsolated,
		ilSnapshot,
		ilCustom
	}
	public enum TCRServiceStatus : byte
	{
		ssStopped,
		ssStartPending,
		ssStopPending,
		ssRunning,
		ssContinuePending,
		ssPausePending,
		ssPaused
	}
	public enum TCRTransactionAction : byte
	{
		taCommit,
		taRollback
	}
	public delegate int TCalcSizeFunc(int Value);
	public enum TCipherMode : byte
	{
		cmCBC,
		cmECB,
	}
	/// <summary>
	/// LongBool is four bytes wide, so these internal delegate shapes read any nonzero 32-bit
	/// result as true; handles travel as plain int.
	/// </summary>
	internal delegate LongBool TCloseServiceHandle(int hSCObject);
	public enum TCommandType : byte
	{
		ctUnknown,
		ctStatement,
		ctCursor
	}
	public enum TCompareOption : byte
	{
		coCaseInsensitive,
		coPartialKey,
		coPartialCompare,
		coOrdinalCompare,
		coInvertNullOrder
	}
	/// <summary>
	/// Each bit is 1 shifted by the matching TCompareOption ordinal. For example, coOrdinalCompare
	/// has ordinal 3, giving 1&lt;&lt;3 = 8. Adding a member to one enum without the other breaks
	/// that correspondence.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TCompareOption))]
	public enum TCompareOptions : byte
	{
		coCaseInsensitive=1,
		coPartialKey=2,
		coPartialCompare=4,
		coOrdinalCompare=8,
		coInvertNullOrder=16
	}
	public enum TConnLostCause : byte
	{
		clUnknown,
		clExecute,
		clOpen,
		clRefresh,
		clApply,
		clServiceQuery,
		clTransStart,
		clConnectionApply,
		clConnect
	}
	/// <summary>
	/// RetryMode is ref: a handler replaces the incoming value to choose among raising,
	/// reconnecting, or reconnecting and re-executing.
	/// </summary>
	public delegate void TConnectionLostEvent(object Sender, Component Component, TConnLostCause ConnLostCause, ref TRetryMode RetryMode);
	internal delegate LongBool TControlService(int hService, uint dwControl, out TServiceStatus lpServiceStatus);
	/// <summary>
	/// Source and Dest are raw pointers, each with its own length and scale, so a conversion works
	/// directly between buffers; the caller decides IgnoreConvertErrors.
	/// </summary>
	public delegate void TConvertProcedure(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors);
	public enum TCursorState : byte
	{
		csInactive,
		csOpen,
		csParsed,
		csPrepared,
		csBound,
		csExecuteFetchAll,
		csExecuting,
		csExecuted,
		csFetching,
		csFetchingAll,
		csFetched
	}
	public delegate void TDABackupProgressEvent(object Sender, string ObjectName, int ObjectNum, int ObjectCount, int Percent);
	public delegate void TDAConnectionErrorEvent(object Sender, EDAError E, ref bool Fail);
	public enum TDANumericType : byte
	{
		ntFloat,
		ntBCD,
		ntFmtBCD
	}
	public delegate void TDARestoreProgressEvent(object Sender, int Percent);
	public enum TDATraceFlag : byte
	{
		tfQPrepare,
		tfQExecute,
		tfQFetch,
		tfError,
		tfStmt,
		tfConnect,
		tfTransact,
		tfBlob,
		tfService,
		tfMisc,
		tfParams,
		tfObjDestroy,
		tfPool,
	}
	/// <summary>
	/// Backed by ushort because the 13 flags need bits 0 to 12; tfPool = 1&lt;&lt;12 = 4096 would
	/// not fit in a byte.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TDATraceFlag))]
	public enum TDATraceFlags : ushort
	{
		tfQPrepare=1<<0,
		tfQExecute=1<<1,
		tfQFetch=1<<2,
		tfError=1<<3,
		tfStmt=1<<4,
		tfConnect=1<<5,
		tfTransact=1<<6,
		tfBlob=1<<7,
		tfService=1<<8,
		tfMisc=1<<9,
		tfParams=1<<10,
		tfObjDestroy=1<<11,
		tfPool=1<<12
	}
	public delegate void TDATransactionErrorEvent(object Sender, EDAError E, ref bool Fail);
	public delegate void TDataChangeProc();
	public enum TDateFormat : byte
	{
		dfMSecs,
		dfDateTime,
		dfTime,
		dfDate
	}
	/// <summary>
	/// Decryption works in place on a raw buffer and returns success as a bool; Length is ref so
	/// the callee can report a changed size.
	/// </summary>
	public delegate bool TDecryptionMethod(IntPtr Data, ushort DataType, ref uint Length);
	public enum TDelimiterState : byte
	{
		dsNone,
		dsDelimiter,
		dsBlank,
		dsValue,
		dsSet
	}
	/// <summary>
	/// Encryption takes a managed byte array and returns its result as a Variant-marked object,
	/// with Length again ref for the resulting size.
	/// </summary>
	[return: Variant]
	public delegate object TEncryptionMethod(byte[] Data, ushort DataType, ref uint Length);
	/// <summary>
	/// pcbBytesNeeded and lpServicesReturned are out, so the callee reports the size and count, and
	/// lpResumeHandle is ref, so its updated value returns to the caller.
	/// </summary>
	internal delegate LongBool TEnumServicesStatus(int hSCManager, uint dwServiceType, uint dwServiceState, IntPtr lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);
	public enum TErrorAction : byte
	{
		eaAbort,
		eaFail,
		eaException,
		eaContinue
	}
	/// <summary>
	/// Fail, Reconnect, Reexecute and ConnLostCause are all ref outputs a handler may change, while
	/// ReconnectAttempt is passed in by value only.
	/// </summary>
	public delegate void TErrorProc(Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref TConnLostCause ConnLostCause);
	public enum TExpressionType : byte
	{
		ntEqual,
		ntMore,
		ntLess,
		ntMoreEqual,
		ntLessEqual,
		ntNoEqual,
		ntAnd,
		ntOr,
		ntNot,
		ntField,
		ntValue,
		ntTrue,
		ntFalse,
		ntLike,
		ntNotLike
	}
	public enum TFieldDescKind : byte
	{
		fdkData,
		fdkCached,
		fdkCalculated
	}
	public delegate bool TFilterFunc(IntPtr RecBuf);
	public enum TIdentCase : byte
	{
		icUpper,
		icLower,
		icMixed,
		icMixedCaseSensitive
	}
	public enum TItemFilterState : byte
	{
		fsNotChecked,
		fsNotOmitted,
		fsOmitted
	}
	public enum TItemStatus : byte
	{
		isUnmodified,
		isUpdated,
		isAppended,
		isDeleted
	}
	/// <summary>
	/// Bits follow TItemStatus ordinals: isDeleted has ordinal 3, so its flag is 1&lt;&lt;3 = 8.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TItemStatus))]
	public enum TItemTypes : byte
	{
		isUnmodified=1<<0,
		isUpdated=1<<1,
		isAppended=1<<2,
		isDeleted=1<<3
	}
	public enum TLabelSet : byte
	{
		lsCustom,
		lsEnglish,
		lsFrench,
		lsGerman,
		lsItalian,
		lsPolish,
		lsPortuguese,
		lsRussian,
		lsSpanish
	}
	public enum TLocateExOption : byte
	{
		lxCaseInsensitive,
		lxPartialKey,
		lxNearest,
		lxNext,
		lxUp,
		lxPartialCompare
	}
	/// <summary>
	/// lxPartialCompare has ordinal 5, giving 1&lt;&lt;5 = 32; six members fit within the byte
	/// backing.
	/// </summary>
	[Serializable, TSetElementType(typeof(TLocateExOption)), Flags]
	public enum TLocateExOptions : byte
	{
		lxCaseInsensitive=1<<0,
		lxPartialKey=1<<1,
		lxNearest=1<<2,
		lxNext=1<<3,
		lxUp=1<<4,
		lxPartialCompare=1<<5
	}
	public enum TLockMode : byte
	{
		lmNone,
		lmPessimistic,
		lmOptimistic
	}
	public enum TLockTrStarted : byte
	{
		ltsNone,
		ltsOnLock,
		ltsOnLockCachedUpdates,
		ltsBeforeLockCachedUpdates
	}
	public enum TMonitorOption : byte
	{
		moDialog,
		moSQLMonitor,
		moDBMonitor,
		moCustom,
		moHandled
	}
	[Serializable, TSetElementType(typeof(TMonitorOption)), Flags]
	public enum TMonitorOptions : byte
	{
		moDialog=1<<0,
		moSQLMonitor=1<<1,
		moDBMonitor=1<<2,
		moCustom=1<<3,
		moHandled=1<<4
	}
	internal delegate int TNetApiBufferFree(IntPtr BufPtr);
	/// <summary>
	/// BufPtr, EntriesRead, TotalEntries and ResumeHandle are ref, so the callee writes a buffer
	/// address and counts back; TNetApiBufferFree takes such an address.
	/// </summary>
	internal delegate int TNetServerEnum(IntPtr ServerName, int Level, ref IntPtr BufPtr, int PrefMaxLen, ref int EntriesRead, ref int TotalEntries, int ServType, IntPtr Domain, ref int ResumeHandle);
	public delegate void TOnApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem);
	public delegate void TOnErrorEvent(object Sender, Exception E, string SQL, ref TErrorAction Action);
	public delegate void TOnFieldsChanged();
	public delegate void TOnGetCachedBuffer(IntPtr Buffer, IntPtr Source);
	public delegate void TOnGetCachedFields();
	public delegate void TOnModifyRecord();
	public delegate void TOnSQLEvent(object Sender, string Text, TDATraceFlag Flag);
	internal delegate int TOpenSCManager(string lpMachineName, IntPtr lpDatabaseName, uint dwDesiredAccess);
	internal delegate int TOpenService(int hSCManager, AnsiString lpServiceName, uint dwDesiredAccess);
	public enum TPAction : byte
	{
		paEncode,
		paDecode,
		paScramble,
		paCalc,
		paWipe
	}
	[Serializable, TSetElementType(typeof(TPAction)), Flags]
	public enum TPActions : byte
	{
		paEncode=1<<0,
		paDecode=1<<1,
		paScramble=1<<2,
		paCalc=1<<3,
		paWipe=1<<4
	}
	public enum TPaddingMode : byte
	{
		pmNone,
		pmPKCS7,
		pmZeros
	}
	public enum TParamDirection : byte
	{
		pdUnknown,
		pdInput,
		pdOutput,
		pdInputOutput,
		pdResult
	}
	public enum TParamsChangeType : byte
	{
		ctGenerated,
		ctUsers,
		ctUserChecked,
	}
	internal delegate LongBool TQueryServiceStatus(int hService, out TServiceStatus lpServiceStatus);
	public delegate void TReadParamsProc();
	public delegate void TReconnectProc();
	public enum TRefreshOption : byte
	{
		roAfterInsert,
		roAfterUpdate,
		roBeforeEdit
	}
	[Serializable, TSetElementType(typeof(TRefreshOption)), Flags]
	public enum TRefreshOptions : byte
	{
		roAfterInsert=1<<0,
		roAfterUpdate=1<<1,
		roBeforeEdit=1<<2
	}
	public enum TReorderOption : byte
	{
		roInsert,
		roDelete,
		roFull
	}
	public enum TRetryMode : byte
	{
		rmRaise,
		rmReconnect,
		rmReconnectExecute
	}
	public enum TSortType : byte
	{
		stCaseSensitive,
		stCaseInsensitive,
		stBinary
	}
	internal delegate LongBool TStartService(int hService, uint dwNumServiceArgs, IntPtr lpServiceArgVectors);
	public enum TStatementType : byte
	{
		stQuery,
		stInsert,
		stUpdate,
		stDelete,
		stLock,
		stRefresh,
		stCustom,
		stRefreshQuick,
		stRefreshCheckDeleted,
		stBatchUpdate
	}
	/// <summary>
	/// ushort backing is required because stBatchUpdate = 1&lt;&lt;9 = 512 exceeds a byte.
	/// </summary>
	[Serializable, TSetElementType(typeof(TStatementType)), Flags]
	public enum TStatementTypes : ushort
	{
		stQuery=1<<0,
		stInsert=1<<1,
		stUpdate=1<<2,
		stDelete=1<<3,
		stLock=1<<4,
		stRefresh=1<<5,
		stCustom=1<<6,
		stRefreshQuick=1<<7,
		stRefreshCheckDeleted=1<<8,
		stBatchUpdate=1<<9
	}
	internal delegate void TThreadMethod();
	public enum TTransactionType : byte
	{
		ttNative,
		ttMTS
	}
	public enum TUpdateRecAction : byte
	{
		urFail,
		urAbort,
		urSkip,
		urRetry,
		urApplied,
		urNone,
		urSuspended
	}
	public enum TUpdateRecKind : byte
	{
		ukUpdate,
		ukInsert,
		ukDelete
	}
	[Serializable, Flags, TSetElementType(typeof(TUpdateRecKind))]
	public enum TUpdateRecKinds : byte
	{
		ukUpdate=1<<0,
		ukInsert=1<<1,
		ukDelete=1<<2
	}
	/// <summary>
	/// rtUnmodified takes the highest bit, 1&lt;&lt;3 = 8, after rtModified, rtInserted and
	/// rtDeleted.
	/// </summary>
	[Serializable, TSetElementType(typeof(TUpdateRecordType)), Flags]
	public enum TUpdateRecordTypes : byte
	{
		rtModified=1<<0,
		rtInserted=1<<1,
		rtDeleted=1<<2,
		rtUnmodified=1<<3
	}
	/// <summary>
	/// Returns an int status and hands back the dispenser through the out parameter; riid and
	/// pvConfigParams are raw pointers, so IntPtr.Zero passes null.
	/// </summary>
	public delegate int _DtcGetTransactionManagerEx(AnsiString pszHost, AnsiString pszTmName, IntPtr riid, int grfOptions, IntPtr pvConfigParams, out ICRTransactionDispenserSC ppvObject);
}
