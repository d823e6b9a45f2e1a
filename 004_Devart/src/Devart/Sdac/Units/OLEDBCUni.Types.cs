/*
 * Declares the OLE DB interface and record shapes the SQL Server engine programs against: the data
 * source (initialize, properties, sessions), the session (transactions, schema rowsets, commands),
 * commands and their results, rowsets for fetching, positioning and changing rows, accessors, and
 * error records. The sequential structures mirror unmanaged records, so their field order is their
 * memory layout. TOLEDBRecordSet builds DBBINDING arrays for IAccessor.CreateAccessor, and
 * PDBPropSet reads DBPROPSET memory by fixed offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Sdac.Units
{
	/// <summary>
	/// The OLE DB interfaces and structures of unit OLEDBCUni, with the members the engine calls and
	/// in the form it calls them: results are HRESULTs, row and accessor handles are numbers,
	/// buffers are pointers.
	/// </summary>
	public sealed partial class OLEDBCUni
	{
		public interface IDBInitialize
		{
			int Initialize();
		}

		/// <summary>
		/// GetConnectionProperties hands FIDBProperties to TOLEDBPropertiesGet to read the
		/// data-source-info set (server and provider name and version).
		/// </summary>
		public interface IDBProperties
		{
			int SetProperties(uint cPropertySets, IntPtr rgPropertySets);
			/// <summary>The property sets asked for and their values, freed by the caller.</summary>
			int GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, out uint pcPropertySets, out IntPtr prgPropertySets);
		}

		public interface IDBCreateSession
		{
			int CreateSession(object pUnkOuter, Guid riid, out object ppDBSession);
		}

		public interface ISessionProperties
		{
			int SetProperties(uint cPropertySets, IntPtr rgPropertySets);
		}

		public interface IDBDataSourceAdmin
		{
			int CreateDataSource(uint cPropertySets, IntPtr rgPropertySets, object pUnkOuter, Guid riid, out object ppDBSession);
		}

		public interface IDBSchemaRowset
		{
			int GetRowset(object pUnkOuter, Guid rguidSchema, uint cRestrictions, IntPtr rgRestrictions, Guid riid, uint cPropertySets, IntPtr rgPropertySets, out object ppRowset);
		}

		public interface ITransactionOptions
		{
		}

		public interface ITransactionLocal
		{
			int StartTransaction(int isoLevel, uint isoFlags, ITransactionOptions pOtherOptions, out uint pulTransactionLevel);
			int Commit(bool fRetaining, uint grfTC, uint grfRM);
			int Abort(IntPtr pboidReason, bool fRetaining, bool fAsync);
		}

		public interface ITransactionJoin
		{
			int JoinTransaction(object punkTransactionCoord, int isoLevel, uint isoFlags, ITransactionOptions pOtherOptions);
		}

		public interface IErrorInfo
		{
			int GetDescription(out string pBstrDescription);
		}

		public interface IErrorRecords
		{
			/// <summary>
			/// Records are numbered from 0 to the count less one; the SQL Server details of a
			/// record come through GetCustomErrorObject as an ISQLServerErrorInfo.
			/// </summary>
			int GetRecordCount(out uint pcRecords);
			int GetBasicErrorInfo(uint ulRecordNum, out ERRORINFO pErrorInfo);
			int GetCustomErrorObject(uint ulRecordNum, Guid riid, out object ppObject);
		}

		public interface ISQLServerErrorInfo
		{
			/// <summary>An SSERRORINFO and the buffer of its strings, both freed by the caller.</summary>
			int GetErrorInfo(out IntPtr ppErrorInfo, out IntPtr ppStringsBuffer);
		}

		/// <summary>
		/// FieldBinding binds long values through this interface, so a long column is read in
		/// pieces by Read; pcbRead may be IntPtr.Zero when the byte count is not wanted.
		/// </summary>
		public interface ISequentialStream
		{
			int Read(IntPtr pv, int cb, IntPtr pcbRead);
		}

		public interface IRowset
		{
			int GetData(uint hRow, uint hAccessor, IntPtr pData);
			/// <summary>
			/// lRowsOffset skips that many rows before cRows handles are fetched; prghRows receives
			/// the array of row handles.
			/// </summary>
			int GetNextRows(uint hReserved, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
			int ReleaseRows(uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);
		}

		public interface IRowsetLocate
		{
			int GetRowsAt(uint hReserved1, uint hReserved2, uint cbBookmark, IntPtr pBookmark, int lRowsOffset, int cRows, out uint pcRowsObtained, ref IntPtr prghRows);
		}

		public interface IRowsetChange
		{
			int DeleteRows(uint hReserved, uint cRows, IntPtr rghRows, IntPtr rgRowStatus);
			int SetData(uint hRow, uint hAccessor, IntPtr pData);
			int InsertRow(uint hReserved, uint hAccessor, IntPtr pData, out uint phRow);
		}

		/// <summary>
		/// UpdateCurrentRow uses this interface only when the rowset was opened in delayed update
		/// mode (FIRowsetUpdate set).
		/// </summary>
		public interface IRowsetUpdate : IRowsetChange
		{
			/// <summary>
			/// UpdateCurrentRow passes cRows 1 with a pinned row handle and frees both returned
			/// arrays before checking the result, so they are released on failure too.
			/// </summary>
			int Update(uint hReserved, uint cRows, IntPtr rghRows, out uint pcRows, out IntPtr prgRows, out IntPtr prgRowStatus);
			int Undo(uint hReserved, uint cRows, IntPtr rghRows, out uint pcRowsUndone, out IntPtr prgRowsUndone, out IntPtr prgRowStatus);
		}

		public interface IOpenRowset
		{
			int OpenRowset(object pUnkOuter, IntPtr pTableID, IntPtr pIndexID, Guid riid, uint cPropertySets, IntPtr rgPropertySets, ref object ppRowset);
		}

		public interface IColumnsInfo
		{
			/// <summary>An array of DBCOLUMNINFO and the buffer of its names, both freed by the caller.</summary>
			int GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
		}

		public interface IColumnsRowset
		{
			int GetColumnsRowset(object pUnkOuter, uint cOptColumns, IntPtr rgOptColumns, Guid riid, uint cPropertySets, IntPtr rgPropertySets, out object ppColRowset);
		}

		public interface IDBCreateCommand
		{
			int CreateCommand(object pUnkOuter, Guid riid, out object ppCommand);
		}

		public interface ICommandText
		{
			int SetCommandText(Guid rguidDialect, string pwszCommand);
			int Execute(object pUnkOuter, Guid riid, IntPtr pParams, out int pcRowsAffected, out object ppRowset);
		}

		public interface ICommandPrepare
		{
			int Prepare(uint cExpectedRuns);
			int Unprepare();
		}

		public interface ICommandProperties
		{
			/// <summary>
			/// ResolveActualCursorType reads the rowset properties back through this interface to
			/// learn the cursor the server actually opened.
			/// </summary>
			int SetProperties(uint cPropertySets, IntPtr rgPropertySets);
			/// <summary>The property sets asked for and their values, freed by the caller.</summary>
			int GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, out uint pcPropertySets, out IntPtr prgPropertySets);
		}

		public interface IMultipleResults
		{
			int GetResult(object pUnkOuter, int lResultFlag, Guid riid, out int pcRowsAffected, out object ppRowset);
		}

		public interface IAccessor
		{
			/// <summary>
			/// AllocFetchBlock passes cbRowSize 0 and stores phAccessor in its accessor block;
			/// FreeFetchBlock treats a handle of 0 as never created.
			/// </summary>
			int CreateAccessor(uint dwAccessorFlags, uint cBindings, IntPtr rgBindings, uint cbRowSize, out uint phAccessor, IntPtr rgStatus);
			int ReleaseAccessor(uint hAccessor, IntPtr pcRefCount);
		}

		public interface ISSCommandWithParameters
		{
			int SetParameterProperties(uint cParams, IntPtr rgParamProperties);
		}

		public interface IMultiLanguage
		{
			int GetCodePageInfo(uint uiCodePage, out MIMECPINFO pCodePageInfo);
		}

		/// <summary>
		/// hrError is the HRESULT of the failed call, dwMinor the provider's own error number.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct ERRORINFO
		{
			public int hrError;
			public uint dwMinor;
			public Guid clsid;
			public Guid iid;
			public int dispid;
		}

		public struct MIMECPINFO
		{
			public uint dwFlags;
			public uint uiCodePage;
			public uint uiFamilyCodePage;
			public string wszDescription;
			public string wszWebCharset;
			public string wszHeaderCharset;
			public string wszBodyCharset;

			public void __Initialize__()
			{
			}
		}

		/// <summary>The SQL Server properties of one parameter (see PSSParamProps for the pointer to it).</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SSPARAMPROPS
		{
			public uint iOrdinal;
			public uint cPropertySets;
			public IntPtr rgPropertySets;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DBPARAMS
		{
			/// <summary>
			/// pData is the parameter buffer laid out by the accessor hAccessor; cParamSets counts
			/// the parameter sets in it.
			/// </summary>
			public IntPtr pData;
			public uint cParamSets;
			public uint hAccessor;
		}

		/// <summary>
		/// Field order must stay as is: PDBPropSet reads rgProperties at offset 0, cProperties at
		/// IntPtr.Size and the GUID at IntPtr.Size + 4.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DBPROPSET
		{
			public IntPtr rgProperties;
			public uint cProperties;
			public Guid guidPropertySet;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DBID
		{
			public Guid uGuid;
			public uint eKind;
			/// <summary>The name (a string pointer) or the property id, as eKind says.</summary>
			public IntPtr uName;
		}

		/// <summary>
		/// FieldBinding fills only iid (IID_ISequentialStream), leaving dwFlags at 0, and frees the
		/// record after CreateAccessor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DBOBJECT
		{
			public uint dwFlags;
			public Guid iid;
		}

		/// <summary>
		/// AllocFetchBlock writes these records one after another, Marshal.SizeOf apart, and finds
		/// pObject by field name through Marshal.OffsetOf, so neither the order nor that name may
		/// change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DBBINDING
		{
			public uint iOrdinal;
			public uint obValue;
			public uint obLength;
			public uint obStatus;
			public IntPtr pTypeInfo;
			public IntPtr pObject;
			public IntPtr pBindExt;
			/// <summary>
			/// A combination of the value, length and status parts; FieldBinding adds the length
			/// part only for the types whose length it stores.
			/// </summary>
			public uint dwPart;
			public uint dwMemOwner;
			public uint eParamIO;
			/// <summary>
			/// For a fetch-block field FieldBinding sets this to the slot's end less the value
			/// offset; for a stream it is one pointer.
			/// </summary>
			public uint cbMaxLen;
			public uint dwFlags;
			public ushort wType;
			public byte bPrecision;
			public byte bScale;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DBCOLUMNINFO
		{
			[MarshalAs(UnmanagedType.LPWStr)] public string pwszName;
			public IntPtr pTypeInfo;
			public uint iOrdinal;
			public uint dwFlags;
			public uint ulColumnSize;
			public ushort wType;
			public byte bPrecision;
			public byte bScale;
			public DBID columnid;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DBTIME
		{
			public ushort hour;
			public ushort minute;
			public ushort second;
			public uint fraction;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DBTIMESTAMP
		{
			public short year;
			public ushort month;
			public ushort day;
			public ushort hour;
			public ushort minute;
			public ushort second;
			/// <summary>
			/// Billionths of a second, as OLE DB defines the timestamp fraction.
			/// </summary>
			public uint fraction;
		}

		/// <summary>
		/// A scaled number: val holds the magnitude in 16 little-endian bytes, sign is 1 for
		/// positive and 0 for negative.
		/// </summary>
		public struct DB_NUMERIC
		{
			/// <summary>
			/// Example: 12.5 stored with scale 1 has magnitude 125, so val[0] is 125, the other
			/// fifteen bytes 0, and sign 1.
			/// </summary>
			public byte precision;
			public byte scale;
			public byte sign;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] val;

			/// <summary>Gives the record its own 16-byte value (as a new record has).</summary>
			public void __Initialize__()
			{
				val = new byte[16];
			}

			/// <summary>Unshares the value bytes after the record was copied by assignment.</summary>
			public void dqh()
			{
				// A shorter array is padded with zeros and a null one gives sixteen zero bytes, so
				// val always ends up exactly 16 bytes long.
				byte[] v = new byte[16];
				if (val != null)
					Array.Copy(val, v, Math.Min(val.Length, 16));
				val = v;
			}
		}

		/// <summary>The DBTYPE modifier flags.</summary>
		[Flags]
		public enum DBTypeFlags : ushort
		{
		}
	}
}
