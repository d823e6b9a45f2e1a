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
		public TOraParam(TCollection Collection) : base(Collection)
		{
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
		public TOraTrace(Component Owner)
		{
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
