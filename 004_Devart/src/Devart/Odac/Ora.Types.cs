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

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraParams : TDAParams
	{
		public TOraParams(MarshalByRefObject Owner) : base(Owner)
		{
		}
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

	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraSessionOptions : TDAConnectionOptions
	{
		protected internal bool FDirect;
		protected internal bool FUseUnicode;
		protected internal string FCharset = "";
		protected internal int FConnectionTimeout;
		protected internal int FStatementCacheSize;

		public TOraSessionOptions(TCustomDAConnection Owner) : base(Owner)
		{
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

	/// <summary>The tables whose rows changed, as a change notification reports them.</summary>
	[TUnitName("Devart.Odac.Ora")]
	public class TNotifyTableChanges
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
