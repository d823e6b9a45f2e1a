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
		public TOraDataSetOptions(TCustomDADataSet Owner) : base(Owner)
		{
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
		public TOraSessionOptions(TCustomDAConnection Owner) : base(Owner)
		{
		}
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
