using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac;
using Devart.Sdac.Units;

namespace Devart.Sdac
{
	/// <summary>
	/// The kinds of cursor a SQL Server record set opens. A cursor type's byte value is its bit in
	/// TMSCursorTypes.
	/// </summary>
	public enum TMSCursorType : byte
	{
		ctDefaultResultSet = 0,
		ctStatic = 1,
		ctKeyset = 2,
		ctDynamic = 3,
		ctBaseTable = 4,
		ctUpsert = 5,
	}

	/// <summary>A set of cursor types: bit n stands for the cursor type of value n.</summary>
	[Flags]
	public enum TMSCursorTypes : byte
	{
		None = 0,
		ctStatic = 1 << (int)TMSCursorType.ctStatic,
		ctKeyset = 1 << (int)TMSCursorType.ctKeyset,
		ctDynamic = 1 << (int)TMSCursorType.ctDynamic,
	}

	public enum TMSAuthentication : byte
	{
		auWindows = 0,
		auServer = 1,
	}

	public enum TCompactVersion : byte
	{
		cvAuto = 0,
		cv30 = 1,
		cv35 = 2,
		cv40 = 3,
	}

	public enum TNativeClientVersion : byte
	{
		ncAuto = 0,
		nc2005 = 1,
		nc2008 = 2,
		nc2012 = 3,
	}

	public enum TCompactCommitMode : byte
	{
		cmAsynchCommit = 0,
		cmSynchCommit = 1,
	}

	public enum TMSInitMode : byte
	{
		imReadOnly = 0,
		imReadWrite = 1,
		imExclusive = 2,
		imShareRead = 3,
	}

	/// <summary>How the columns of one accessor are bound and posted.</summary>
	public enum TAccessorBlockType : byte
	{
		abOrdinary = 0,
		abReadOnly = 1,
		abBLOB = 2,
		abFetchBlock = 3,
	}

	/// <summary>Receives the server's informational messages (errors of severity 10 and below).</summary>
	public delegate void TMSInfoMessageProc(EMSError E);

	/// <summary>Told when the server opened another cursor type than the one asked for.</summary>
	public delegate void TCursorTypeChangedProc();

	/// <summary>One OLE DB accessor of a record set and the fields it binds.</summary>
	public struct TAccessorBlock
	{
		public TAccessorBlockType BlockType;
		public uint hAcc;
		public int[] FieldNums;
		public int BlobFieldNum;
	}

	/// <summary>The accessors a record set fetches its rows through.</summary>
	public struct TFetchAccessorData
	{
		public TAccessorBlock[] AccessorBlocks;
	}

	/// <summary>The column flags (DBCOLUMNFLAGS) of one column.</summary>
	public struct ColumnFlags
	{
		public uint Flags;
	}

	/// <summary>The record a row is posted from and where its fetch-block part begins.</summary>
	public struct BufferCursor
	{
		public IntPtr pRec;
		public int FetchBlockOffset;
	}

	/// <summary>One append or update of a row: the kind and the blob streams handed to the provider.</summary>
	public struct AppendState
	{
		public bool IsAppend;
		public TList StreamList;
	}

	/// <summary>The row being read from the accessors into a record.</summary>
	public struct RowFetchState
	{
		public uint Row;
		public IntPtr pRec;
		public int FetchBlockOffset;
	}

	/// <summary>The direction of one fetch and the bookmark mode it began with.</summary>
	public struct FetchState2
	{
		public bool FetchBack;
		public bool OldFetchFromBookmark;
	}

	/// <summary>The object whose column descriptions are read.</summary>
	public struct ColumnsRowsetSource
	{
		public object IUnk;
		public uint Count;
	}

	/// <summary>A field being defined from one column's description.</summary>
	public struct ColumnDefinitionState
	{
		public TOLEDBFieldDesc Field;
		public bool IsAutoIncrement;
		public uint dwFlags;
	}

	/// <summary>The columns rowset read for column descriptions and its record buffer.</summary>
	public struct ColumnsMetaReader
	{
		public TOLEDBRecordSet ColumnsMetaInfo;
		public IntPtr RecBuf;
	}

	/// <summary>How the fields of a record set are split into accessors.</summary>
	public struct AccessorPlanState
	{
		public bool UsedIRowsetUpdate;
	}

	/// <summary>One parameter being bound.</summary>
	public struct ParamBindInfo
	{
		public int Ordinal;
		public TOLEDBParamDesc ParamDesc;
		public TOLEDBConnection Connection;
		public bool ValueAvaliable;
		public bool IsWide;
	}

	/// <summary>A DB_NUMERIC and the count of its value bytes that are in use.</summary>
	public struct NumericBuffer
	{
		public OLEDBCUni.DB_NUMERIC Value;
		public int SignificantBytes;
	}

	/// <summary>Where the next data source type name is written in the pinned name buffer.</summary>
	public struct DataSourceTypeCursor
	{
		public IntPtr pDataSourceTypes;
		public int byteIndex;
	}

	/// <summary>The properties set on a session.</summary>
	public struct ConnectionPropertyBag
	{
		public TOLEDBPropertiesSet OLEDBProperties;
	}
}
