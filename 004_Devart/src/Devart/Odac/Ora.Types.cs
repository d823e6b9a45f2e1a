// Types of the Ora unit that its callers use and no file declared: the enumerations, events,
// parameter, option and session-list classes, and the TOraQuery/TOraTable components.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	public enum TSubFieldType : byte
	{
	}

	public enum TCharLength : byte
	{
	}

	public enum TFailoverState : byte
	{
		fsEnd,
		fsAbort,
		fsReauth,
		fsBegin,
		fsError
	}

	public enum TFailoverType : byte
	{
		ftNone,
		ftSession,
		ftSelect,
		ftTransaction
	}

	public enum TOraIsolationLevel : byte
	{
	}

	public enum TSequenceMode : byte
	{
		smInsert,
		smPost
	}

	public enum TCheckMode : byte
	{
		cmNone,
		cmException
	}

	public enum TSqlTraceMode : byte
	{
	}

	public enum TPlSqlTraceMode : byte
	{
	}

	public enum TTraceState : byte
	{
	}

	/// <summary>Same ordinals as Dac's TLockMode: TOraDataSet casts one to the other.</summary>
	public enum TLockMode : byte
	{
		lmNone,
		lmPessimistic,
		lmOptimistic
	}

	public enum TRefreshMode : byte
	{
		rmNone,
		rmAfterInsert,
		rmAfterUpdate,
		rmAlways
	}

	public delegate void TInfoMessageEvent(object Sender, EOraError Error);

	public delegate void TFailoverEvent(object Sender, TFailoverState FailoverState, TFailoverType FailoverType, ref bool Retry);

	public delegate void TOraChangeNotificationEvent(object Sender, TNotifyTableChanges TableChanges);

	/// <summary>The sessions that exist, shared by every thread (Ora.Sessions).</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TSessionList : TThreadList
	{
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraParam : TDAParam
	{
		protected internal bool FTable;
		protected internal int FLength = 1;
		protected internal bool FHasDefault;
		protected internal bool FIsResult;
		protected internal bool FNational;
		protected internal TOraParamDesc FParamDescRef;

		public TOraParam(TCollection Collection) : base(Collection)
		{
		}

		/// <summary>True for a PL/SQL table (index-by array) parameter.</summary>
		public bool Table
		{
			get { return FTable; }
			set { FTable = value; }
		}

		/// <summary>The number of elements an array or PL/SQL table parameter holds (1 for a scalar).</summary>
		public int Length
		{
			get { return FLength; }
			set { FLength = value; }
		}

		public bool National
		{
			get { return FNational; }
			set { FNational = value; }
		}

		/// <summary>Object, reference, array and nested-table values (data types 15 to 18).</summary>
		public bool IsObjectDataType()
		{
			return ParamObject is TOraObject;
		}

		public TOraObject AsObject
		{
			get { return ParamObject as TOraObject; }
			set { ParamObject = value; }
		}

		public TOraXML AsXML
		{
			get { return ParamObject as TOraXML; }
			set { ParamObject = value; }
		}

		public TOraLob AsOraClob
		{
			get { return ParamObject as TOraLob; }
			set { ParamObject = value; }
		}

		public TOraLob AsBlobRef
		{
			get { return ParamObject as TOraLob; }
			set { ParamObject = value; }
		}

		public TOraFile AsBFile
		{
			get { return ParamObject as TOraFile; }
			set { ParamObject = value; }
		}

		public TOraArray AsArray
		{
			get { return ParamObject as TOraArray; }
			set { ParamObject = value; }
		}

		public TOraNestTable AsTable
		{
			get { return ParamObject as TOraNestTable; }
			set { ParamObject = value; }
		}
	}

	public partial class TOraParam
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class OraParamClass : TDAParam.TDAParamClass
		{
			public static new OraParamClass Instance;

			static OraParamClass()
			{
				Instance = new OraParamClass();
			}

			public OraParamClass()
			{
				FInstanceTypeHandle = typeof(TOraParam).TypeHandle;
				FClassParent = TDAParam.TDAParamClass.Instance;
			}

			public override object CreateInstance(TCollection Collection)
			{
				return new TOraParam(Collection);
			}
		}
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraParams : TDAParams
	{
		public TOraParams(MarshalByRefObject Owner) : base(Owner, TOraParam.OraParamClass.Instance)
		{
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public new TOraParam this[int Index]
		{
			get { return base[Index] as TOraParam; }
			set { base[Index] = value; }
		}

		public new TOraParam FindParam(string Value)
		{
			return base.FindParam(Value) as TOraParam;
		}

		public new TOraParam ParamByName(string Value)
		{
			return base.ParamByName(Value) as TOraParam;
		}
	}

	/// <summary>The fields of TOraSQL that its members use.</summary>
	public partial class TOraSQL
	{
		internal new TOCICommand FICommand;
		internal bool FNonBlocking;
		internal bool FStatementCache;
		internal bool FTemporaryLobUpdate = true;
		/// <summary>Set while SetStoredProcName clears the SQL, so the text change is not taken as a new statement.</summary>
		internal bool FLockAssembleSQL;
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraDataSetOptions : TDADataSetOptions
	{
		protected internal bool FScrollableCursor;
		protected internal bool FRawAsString;
		protected internal bool FTemporaryLobUpdate;
		protected internal bool FStatementCache;
		protected internal int FPrefetchRows;
		protected internal bool FExtendedFieldsInfo;

		public TOraDataSetOptions(TCustomDADataSet Owner) : base(Owner)
		{
		}

		public bool ScrollableCursor { get { return FScrollableCursor; } set { FScrollableCursor = value; } }

		public bool RawAsString { get { return FRawAsString; } set { FRawAsString = value; } }

		public bool TemporaryLobUpdate { get { return FTemporaryLobUpdate; } set { FTemporaryLobUpdate = value; } }

		public bool StatementCache { get { return FStatementCache; } set { FStatementCache = value; } }

		/// <summary>Rows the client fetches ahead with each round trip (the command's prPrefetchRows).</summary>
		public int PrefetchRows { get { return FPrefetchRows; } set { FPrefetchRows = value; } }

		public bool ExtendedFieldsInfo { get { return FExtendedFieldsInfo; } set { FExtendedFieldsInfo = value; } }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class OraDataSetOptionsClass : DelphiClassRef
		{
			public static OraDataSetOptionsClass Instance;

			static OraDataSetOptionsClass()
			{
				Instance = new OraDataSetOptionsClass();
			}

			public OraDataSetOptionsClass()
			{
				FInstanceTypeHandle = typeof(TOraDataSetOptions).TypeHandle;
			}

			public virtual object CreateInstance(TCustomDADataSet Owner)
			{
				return new TOraDataSetOptions(Owner);
			}
		}
	}

	/// <summary>The options a TOraDataSet publishes (its Options viewed by OptionsDS).</summary>
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraDataSetOptionsDS : TOraDataSetOptions
	{
		public TOraDataSetOptionsDS(TCustomDADataSet Owner) : base(Owner)
		{
		}
	}

	/// <summary>The fields of TOraSession that its members use.</summary>
	public partial class TOraSession
	{
		internal new TOCIConnection FIConnection;
		internal new TOraSessionOptions FOptions;
		internal new TOraPoolingOptions FPoolingOptions;
		internal TOraTrace FTrace;
		internal TOraSession FProxySession;
		internal string FSchema = "";
		internal string FHomeName = "";
		internal string FInternalName = "";
		internal bool FThreadSafety;
		internal OciCallStyle FOCICallStyle;
		internal TConnectMode FConnectMode;
		internal TDAList FChangeNotifications;
		internal TConnectChangeEvent FOnConnectChange;
		internal TInfoMessageEvent FOnInfoMessage;
		internal TFailoverEvent FFailoverEvent;

		/// <summary>The connect string SetConnectString hands to IsOracleConnectString.</summary>
		private struct aaf
		{
			public string Value;
		}

		private const int PropCharset = 1015;
		private const int PropUseUnicode = 1023;
		private const int PropConnectionTimeout = 1031;
		private const int PropDirect = 1043;

		/// <summary>The data sets that use the session.</summary>
		public int DataSetCount
		{
			get { return FDataSets.Count; }
		}

		/// <summary>The data sets that use the session, by index (a connection's default DataSets property).</summary>
		public new Component this[int Index]
		{
			get { return FDataSets[Index]; }
		}

		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
		}

		/// <summary>The statement the session runs for ExecSQL and its own queries, made on first use.</summary>
		internal void CheckCommand()
		{
			if (FCommand == null)
				FCommand = CreateSQL();
		}

		internal string InternalGetServer()
		{
			return FServer;
		}

		/// <summary>A new internal connection with the session's settings (Direct mode, Unicode, charset, timeout, mode).</summary>
		internal TOCIConnection GetOCIConnection()
		{
			TOCIConnection Result = (TOCIConnection)GetIConnectionClass().CreateInstance();
			Result.SetProp(PropDirect, FOptions.Direct);
			Result.SetProp(PropUseUnicode, FOptions.UseUnicode);
			Result.SetProp(PropCharset, FOptions.Charset);
			Result.SetProp(PropConnectionTimeout, FOptions.ConnectionTimeout);
			Result.SetProp(PropThreadSafety, FThreadSafety);
			Result.SetProp(PropConnectMode, FConnectMode);
			Result.SetProp(PropHomeName, FHomeName);
			Result.SetProp(PropSchema, FSchema);
			if (FOCICallStyle != OciCallStyle.None)
				Result.SetOCICallStyle(FOCICallStyle);
			return Result;
		}
	}

	/// <summary>Access to a session's internal connection for the other Ora classes.</summary>
	public partial class TOraUtils
	{
		/// <summary>The session's OCI connection, made when it has none yet.</summary>
		public static TOCIConnection GetIConnection(OraUtilsClass Self, TOraSession Obj)
		{
			Obj.CreateIConnection();
			return Obj.FIConnection;
		}
	}

	/// <summary>A stream over a BFILE field (an operating system file the server reads).</summary>
	public partial class TBFileStream
	{
		public TBFileStream(TBlobField Field, TBlobStreamMode Mode) : base(Field, Mode)
		{
		}
	}

	/// <summary>The metadata component of an Oracle session.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraMetaData : TDAMetaData
	{
		public TOraMetaData(Component Owner) : base(Owner)
		{
		}
	}

	/// <summary>The fields of TOraDataSet that its members use.</summary>
	public partial class TOraDataSet
	{
		internal new TOCIRecordSet FIRecordSet;
		internal new TOCICommand FICommand;
		internal new TOraDataSetService FDataSetService;
	}

	/// <summary>The data set an Oracle nested table field shows.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraNestedTable : TOraDataSet
	{
		public TOraNestedTable(Component Owner) : base(Owner)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class OraNestedTableClass : TOraDataSet.OraDataSetClass
		{
			public static new OraNestedTableClass Instance;

			static OraNestedTableClass()
			{
				Instance = new OraNestedTableClass();
			}

			public OraNestedTableClass()
			{
				FInstanceTypeHandle = typeof(TOraNestedTable).TypeHandle;
				FClassParent = TOraDataSet.OraDataSetClass.Instance;
			}

			public override object CreateInstance(Component Owner)
			{
				return new TOraNestedTable(Owner);
			}
		}
	}

	/// <summary>A nested table (data set) field of an Oracle object.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraDataSetField : TDataSetField
	{
		protected internal bool FModified;

		public TOraDataSetField(Component Owner) : base(Owner)
		{
		}

		/// <summary>True once the nested rows were changed, so the field is written back.</summary>
		public bool Modified
		{
			get { return FModified; }
			set { FModified = value; }
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DataSetFieldFactory : TField.FieldClass
		{
			public static DataSetFieldFactory dataSetFieldFactory;

			static DataSetFieldFactory()
			{
				dataSetFieldFactory = new DataSetFieldFactory();
			}

			public DataSetFieldFactory()
			{
				FInstanceTypeHandle = typeof(TOraDataSetField).TypeHandle;
			}

			public override object CreateInstance(Component Owner)
			{
				return new TOraDataSetField(Owner);
			}
		}
	}

	/// <summary>A REF field of an Oracle object.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraReferenceField : TReferenceField
	{
		protected internal bool FModified;

		public TOraReferenceField(Component Owner) : base(Owner)
		{
		}

		/// <summary>True once the reference was changed, so the field is written back.</summary>
		public bool Modified
		{
			get { return FModified; }
			set { FModified = value; }
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ReferenceFieldFactory : TField.FieldClass
		{
			public static ReferenceFieldFactory referenceFieldFactory;

			static ReferenceFieldFactory()
			{
				referenceFieldFactory = new ReferenceFieldFactory();
			}

			public ReferenceFieldFactory()
			{
				FInstanceTypeHandle = typeof(TOraReferenceField).TypeHandle;
			}

			public override object CreateInstance(Component Owner)
			{
				return new TOraReferenceField(Owner);
			}
		}
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraSessionOptions : TDAConnectionOptions
	{
		protected internal bool FDirect;
		protected internal bool FUseUnicode;
		protected internal string FCharset = "";
		protected internal int FConnectionTimeout;
		protected internal int FStatementCacheSize;
		protected internal bool FNeverConnect;
		protected internal string FHost = "";
		protected internal string FPort = "";
		protected internal string FSID = "";
		protected internal string FServiceName = "";

		public TOraSessionOptions(TCustomDAConnection Owner) : base(Owner)
		{
		}

		/// <summary>Options kept alone, to split or build a Direct-mode server string.</summary>
		public TOraSessionOptions() : base(null)
		{
		}

		/// <summary>At design time the session is never connected when this is set.</summary>
		public bool NeverConnect { get { return FNeverConnect; } set { FNeverConnect = value; } }

		public string Host { get { return FHost; } set { FHost = value ?? ""; } }

		public string Port { get { return FPort; } set { FPort = value ?? ""; } }

		public string SID { get { return FSID; } set { FSID = value ?? ""; } }

		public string ServiceName { get { return FServiceName; } set { FServiceName = value ?? ""; } }

		/// <summary>
		/// The Direct-mode server: "host:port:sid", or "host:port/service" when a service name is
		/// given; the port is left out when empty.
		/// </summary>
		public string GetServerInfo()
		{
			string Result = FHost;
			if (FPort != "")
				Result += ":" + FPort;
			if (FServiceName != "")
				Result += "/" + FServiceName;
			else if (FSID != "")
				Result += (FPort != "" ? ":" : "::") + FSID;
			return Result;
		}

		/// <summary>Splits a server written as GetServerInfo writes it ("host", "host:port", "host:port:sid", "host:port/service").</summary>
		public void SetServerInfo(string Value)
		{
			string s = Value ?? "";
			FServiceName = "";
			FSID = "";
			int slash = s.IndexOf('/');
			if (slash >= 0)
			{
				FServiceName = s.Substring(slash + 1);
				s = s.Substring(0, slash);
			}
			string[] parts = s.Split(':');
			FHost = parts[0];
			FPort = parts.Length > 1 ? parts[1] : "";
			if (parts.Length > 2 && FServiceName == "")
				FSID = parts[2];
		}

		/// <summary>Connect over the network without the OCI client (Direct mode).</summary>
		public bool Direct { get { return FDirect; } set { FDirect = value; } }

		public bool UseUnicode { get { return FUseUnicode; } set { FUseUnicode = value; } }

		public string Charset { get { return FCharset; } set { FCharset = value ?? ""; } }

		public int ConnectionTimeout { get { return FConnectionTimeout; } set { FConnectionTimeout = value; } }

		public int StatementCacheSize { get { return FStatementCacheSize; } set { FStatementCacheSize = value; } }
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraPoolingOptions : TPoolingOptions
	{
		public TOraPoolingOptions(TCustomDAConnection Owner) : base(Owner)
		{
		}
	}

	/// <summary>What happened to a table (OCI's operation codes, one bit each).</summary>
	[Flags]
	public enum TNotifyOperations : byte
	{
		opAllRows = 1,
		opInsert = 2,
		opUpdate = 4,
		opDelete = 8,
		opAlter = 16,
		opDrop = 32
	}

	/// <summary>What happened to a row (OCI's operation codes, one bit each).</summary>
	[Flags]
	public enum TNotifyRowOperations : byte
	{
		roInsert = 2,
		roUpdate = 4,
		roDelete = 8
	}

	/// <summary>One changed row of a table: its ROWID and what happened to it.</summary>
	public class TNotifyRowChange
	{
		public string RowId = "";
		public TNotifyRowOperations Operations;
	}

	public class TNotifyRowChanges : System.Collections.Generic.List<TNotifyRowChange>
	{
	}

	/// <summary>One changed table (SCHEMA.NAME, upper case), what happened to it and its changed rows.</summary>
	public class TNotifyTableChange
	{
		public string TableName = "";
		public TNotifyOperations Operations;
		public TNotifyRowChanges RowChanges = new TNotifyRowChanges();
	}

	/// <summary>The tables whose rows changed, as a change notification reports them.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TNotifyTableChanges : System.Collections.Generic.List<TNotifyTableChange>
	{
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraChangeNotification : Component
	{
		protected internal TList FDatasets = new TList();
		protected internal TOraSession FSession;
		protected internal OraHandle FIChangeNotification;
		protected internal bool FActive;

		public bool Active
		{
			get { return FActive; }
			set { FActive = value; }
		}

		/// <summary>Drops the registration made through Session when that session goes away.</summary>
		public void RemoveRegistration(TOraSession Session)
		{
			if (FSession == Session)
			{
				FActive = false;
				FIChangeNotification = null;
			}
		}

		public TOraChangeNotification(Component Owner)
		{
		}

		public TOraSession Session
		{
			get { return FSession; }
			set { FSession = value; }
		}
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraTrace : Component
	{
		protected internal bool FEnabled;
		protected internal bool FTracing;
		protected internal TOraSession FSession;

		public TOraTrace(Component Owner)
		{
		}

		public bool Enabled
		{
			get { return FEnabled; }
			set { FEnabled = value; }
		}

		public TOraSession Session
		{
			get { return FSession; }
			set { FSession = value; }
		}

		/// <summary>Turns SQL tracing on for the session (ALTER SESSION SET SQL_TRACE).</summary>
		public void StartTrace()
		{
			if (FSession != null && FSession.Connected)
				RunSQL("ALTER SESSION SET SQL_TRACE = TRUE");
			FTracing = true;
		}

		private void RunSQL(string Text)
		{
			TOraSQL sql = FSession.GetSQL();
			sql.SQL.Text = Text;
			sql.Execute();
		}

		public void StopTrace()
		{
			if (FSession != null && FSession.Connected)
				RunSQL("ALTER SESSION SET SQL_TRACE = FALSE");
			FTracing = false;
		}
	}

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraFieldTypeMap : TCustomOraFieldTypeMap
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class FieldTypeMapFactory : TCustomOraFieldTypeMap.OraFieldTypeMapClass
		{
			public static new FieldTypeMapFactory Instance;

			static FieldTypeMapFactory()
			{
				Instance = new FieldTypeMapFactory();
			}

			public FieldTypeMapFactory()
			{
				FInstanceTypeHandle = typeof(TOraFieldTypeMap).TypeHandle;
				FClassParent = TCustomOraFieldTypeMap.OraFieldTypeMapClass.Instance;
			}
		}
	}

	/// <summary>A query on an Oracle session: the SQL it holds is run as it is written.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraQuery : TCustomOraQuery
	{
		public TOraQuery(Component Owner) : base(Owner)
		{
		}
	}

	/// <summary>The rows of one table of an Oracle session (SELECT * FROM TableName).</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TOraTable : TOraDataSet
	{
		protected internal string FTableName = "";

		public TOraTable(Component Owner) : base(Owner)
		{
		}

		public string TableName
		{
			get { return FTableName; }
			set
			{
				if (value == FTableName)
					return;
				Close();
				FTableName = value ?? "";
				SQL.Text = FTableName == "" ? "" : "SELECT * FROM " + FTableName;
			}
		}
	}
}

namespace Devart.Odac
{
	public partial class TBFileField
	{
		/// <summary>Refresh the file's content from the server when the field is read.</summary>
		protected internal bool FAutoRefresh;
	}

	public partial class TOraIntervalField
	{
		protected internal int FLeadPrecision;
		protected internal int FFracPrecision;
	}

	public partial class TOraTimeStampField
	{
		/// <summary>The display format of the value (empty: the session's format).</summary>
		protected internal string FFormat = "";
	}
}
