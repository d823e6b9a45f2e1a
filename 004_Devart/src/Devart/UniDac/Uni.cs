/*
 * Declares two Uni components, each with a factory that creates it for an owner. TUniUpdateSQL
 * only tells the inherited update-SQL logic which dataset and SQL factories to use. TUniMetaData
 * republishes inherited properties and events, exposes Connection and Transaction as their Uni
 * types, and pins the transaction in use: BeginConnection records it and UsedTransaction returns
 * it. CloseCursor releases it once unprepared, EndConnection once neither prepared nor active, and
 * SetTransaction may reset it when a different transaction is assigned. The outer types' static
 * constructors run the Uni unit's initializer, and each factory's creates Instance and then
 * initializes the type it builds.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
namespace Devart.UniDac
{
	// -------------------------
	// TUniUpdateSQL
	// -------------------------
	[TUnitNameAttribute("Devart.UniDac.Uni")]
	public partial class TUniUpdateSQL : Devart.Dac.TCustomDAUpdateSQL
	{
		/// <summary>
		/// Runs the Uni unit's class initializer first, so its static state is ready before this
		/// type is used.
		/// </summary>
		static TUniUpdateSQL()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
		}

		public TUniUpdateSQL(System.ComponentModel.Component Owner) : base(Owner)
		{
		}

		/// <summary>
		/// Tells the inherited update-SQL logic to build its datasets through the Uni dataset
		/// factory.
		/// </summary>
		protected internal override Devart.Dac.TCustomDADataSet.CustomDataSetClassFactory DataSetClass()
		{
			Devart.Dac.TCustomDADataSet.CustomDataSetClassFactory _DataSetClass_result;
			_DataSetClass_result = TCustomUniDataSet.DataSetClassFactory.Instance;
			return _DataSetClass_result;
		}

		/// <summary>
		/// Likewise selects the Uni SQL factory for the SQL objects this component uses.
		/// </summary>
		protected internal override Devart.Dac.TCustomDASQL.SqlClassId SQLClass()
		{
			Devart.Dac.TCustomDASQL.SqlClassId _SQLClass_result;
			_SQLClass_result = TUniSQL.UniSqlFactory.Instance;
			return _SQLClass_result;
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class UniUpdateSqlFactory : Devart.Dac.TCustomDAUpdateSQL.UpdateSqlFactoryBase
		{
			static UniUpdateSqlFactory()
			{
				// Creates the factory instance, then forces TUniUpdateSQL's initializer, which in
				// turn runs the Uni unit's.
				Instance = new TUniUpdateSQL.UniUpdateSqlFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniUpdateSQL).TypeHandle);
			}

			public UniUpdateSqlFactory() : base()
			{
				FInstanceTypeHandle = typeof(TUniUpdateSQL).TypeHandle;
				// FClassParent takes whatever the base factory's Instance holds when this
				// constructor runs.
				FClassParent = Devart.Dac.TCustomDAUpdateSQL.UpdateSqlFactoryBase.Instance;
			}

			public override object CreateInstance(System.ComponentModel.Component Owner)
			{
				object CreateInstance_result;
				CreateInstance_result = new TUniUpdateSQL(Owner);
				return CreateInstance_result;
			}
		}

	}

	// -------------------------
	// TUniMetaData
	// -------------------------
	[TUnitNameAttribute("Devart.UniDac.Uni")]
	public partial class TUniMetaData : Devart.Dac.TDAMetaData
	{
		/// <summary>
		/// The pinned transaction. Null means nothing is pinned, and UsedTransaction then falls
		/// back to the base choice.
		/// </summary>
		internal Devart.Dac.TDATransaction FFixedUsedTransaction;

		/// <summary>
		/// Uses as, so a connection of another type reads as null rather than throwing.
		/// </summary>
		internal TUniConnection GetConnection()
		{
			TUniConnection GetConnection_result;
			GetConnection_result = base.Connection as TUniConnection;
			return GetConnection_result;
		}

		internal void SetConnection(TUniConnection Value)
		{
			base.Connection = Value;
		}

		/// <summary>
		/// As with GetConnection, no transaction, or one that is not a TUniTransaction, yields
		/// null.
		/// </summary>
		internal TUniTransaction GetUniTransaction()
		{
			TUniTransaction GetUniTransaction_result;
			GetUniTransaction_result = base.Transaction as TUniTransaction;
			return GetUniTransaction_result;
		}

		internal void SetUniTransaction(TUniTransaction Value)
		{
			Transaction = Value;
		}

		/// <summary>
		/// Only an unprepared component drops its pin here. A prepared one keeps the pinned
		/// transaction for its next open.
		/// </summary>
		protected internal override void CloseCursor()
		{
			base.CloseCursor();
			if (!Prepared)
				FFixedUsedTransaction = null;
		}

		/// <summary>
		/// While a pin is set it wins, even if the inherited transaction setting has since changed.
		/// Otherwise the base decides.
		/// </summary>
		protected internal override Devart.Dac.TDATransaction UsedTransaction()
		{
			Devart.Dac.TDATransaction UsedTransaction_result;
			if (FFixedUsedTransaction != null)
				UsedTransaction_result = FFixedUsedTransaction;
			else
				UsedTransaction_result = base.UsedTransaction();
			return UsedTransaction_result;
		}

		protected internal override void SetTransaction(Devart.Dac.TDATransaction Value)
		{
			// The reset applies only when a different transaction is assigned over a pin and the
			// connection supports multiple transactions. Otherwise the pin stays as it is.
			if ((FFixedUsedTransaction != null) && !object.Equals(Value, FFixedUsedTransaction) && (UsedConnection() != null) && (UsedConnection() as TUniConnection).IsMultipleTransactionsSupported())
			{
				// Closing comes before unpreparing, and the pin is cleared only if the component
				// really ended up neither prepared nor active. This way the pin is never dropped
				// while still in use.
				Close();
				UnPrepare();
				if ((!Prepared) && (!Active))
					FFixedUsedTransaction = null;
			}
			// Runs in every case, after any reset, so the new value is stored even when the pin is
			// kept.
			base.SetTransaction(Value);
		}

		protected internal override void BeginConnection()
		{
			// A null pin is filled with the transaction chosen at this moment, which is the base
			// choice because nothing is pinned yet. A pin that is already set, for example from a
			// prepared state, is kept.
			base.BeginConnection();
			if (FFixedUsedTransaction == null)
				FFixedUsedTransaction = UsedTransaction();
		}

		protected internal override void EndConnection()
		{
			// The pin survives while the component is prepared or active, and is released only
			// once both are false.
			base.EndConnection();
			if ((!Prepared) && (!Active))
				FFixedUsedTransaction = null;
		}

		/// <summary>
		/// Re-declared with new and Browsable(true) to publish the inherited property. Get and set
		/// only forward to the base, as do Filtered, Filter, FilterOptions and IndexFieldNames
		/// below.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool Active
		{
			get
			{
				bool Active_result;
				Active_result = base.Active;
				return Active_result;
			}
			set
			{
				base.Active = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool Filtered
		{
			get
			{
				bool Filtered_result;
				Filtered_result = base.Filtered;
				return Filtered_result;
			}
			set
			{
				base.Filtered = value;
			}
		}

		[Browsable(true)]
		public new string Filter
		{
			get
			{
				string Filter_result;
				Filter_result = base.Filter;
				return Filter_result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Filter = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new Borland.Vcl.TFilterOptions FilterOptions
		{
			get
			{
				Borland.Vcl.TFilterOptions FilterOptions_result;
				FilterOptions_result = base.FilterOptions;
				return FilterOptions_result;
			}
			set
			{
				base.FilterOptions = value;
			}
		}

		[Browsable(true)]
		public new string IndexFieldNames
		{
			get
			{
				string IndexFieldNames_result;
				IndexFieldNames_result = base.IndexFieldNames;
				return IndexFieldNames_result;
			}
			set
			{
				base.IndexFieldNames = value;
			}
		}

		/// <summary>
		/// Events are re-declared to publish the inherited ones. Add and remove are marked
		/// Synchronized, which locks on this instance, so subscriptions from several threads are
		/// serialized.
		/// </summary>
		public new event Borland.Vcl.TDataSetNotifyEvent BeforeOpen
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeOpen += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeOpen -= value;
			}
		}

		/// <summary>
		/// These explicit accessor methods pair with the event, forward to the base and take the
		/// same instance lock. Each event below repeats this pattern.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_BeforeOpen()
		{
			Borland.Vcl.TDataSetNotifyEvent get_BeforeOpen_result;
			get_BeforeOpen_result = base.get_BeforeOpen();
			return get_BeforeOpen_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_BeforeOpen(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeOpen(Value);
		}

		public new event Borland.Vcl.TDataSetNotifyEvent AfterOpen
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.AfterOpen += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterOpen -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_AfterOpen()
		{
			Borland.Vcl.TDataSetNotifyEvent get_AfterOpen_result;
			get_AfterOpen_result = base.get_AfterOpen();
			return get_AfterOpen_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_AfterOpen(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterOpen(Value);
		}

		public new event Borland.Vcl.TDataSetNotifyEvent BeforeClose
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeClose += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeClose -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_BeforeClose()
		{
			Borland.Vcl.TDataSetNotifyEvent get_BeforeClose_result;
			get_BeforeClose_result = base.get_BeforeClose();
			return get_BeforeClose_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_BeforeClose(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeClose(Value);
		}

		public new event Borland.Vcl.TDataSetNotifyEvent AfterClose
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.AfterClose += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterClose -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_AfterClose()
		{
			Borland.Vcl.TDataSetNotifyEvent get_AfterClose_result;
			get_AfterClose_result = base.get_AfterClose();
			return get_AfterClose_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_AfterClose(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterClose(Value);
		}

		public new event Borland.Vcl.TDataSetNotifyEvent BeforeScroll
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeScroll += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeScroll -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_BeforeScroll()
		{
			Borland.Vcl.TDataSetNotifyEvent get_BeforeScroll_result;
			get_BeforeScroll_result = base.get_BeforeScroll();
			return get_BeforeScroll_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_BeforeScroll(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_BeforeScroll(Value);
		}

		public new event Borland.Vcl.TDataSetNotifyEvent AfterScroll
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.AfterScroll += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterScroll -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TDataSetNotifyEvent get_AfterScroll()
		{
			Borland.Vcl.TDataSetNotifyEvent get_AfterScroll_result;
			get_AfterScroll_result = base.get_AfterScroll();
			return get_AfterScroll_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_AfterScroll(Borland.Vcl.TDataSetNotifyEvent Value)
		{
			base.set_AfterScroll(Value);
		}

		/// <summary>
		/// Uses the filter-record delegate type but follows the same forwarding and locking as the
		/// notify events.
		/// </summary>
		public new event Borland.Vcl.TFilterRecordEvent OnFilterRecord
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnFilterRecord += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnFilterRecord -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public Borland.Vcl.TFilterRecordEvent get_OnFilterRecord()
		{
			Borland.Vcl.TFilterRecordEvent get_OnFilterRecord_result;
			get_OnFilterRecord_result = base.get_OnFilterRecord();
			return get_OnFilterRecord_result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		new public void set_OnFilterRecord([System.Runtime.InteropServices.In] Borland.Vcl.TFilterRecordEvent Value)
		{
			base.set_OnFilterRecord(Value);
		}

		[Browsable(true)]
		public new string MetaDataKind
		{
			get
			{
				string MetaDataKind_result;
				MetaDataKind_result = base.MetaDataKind;
				return MetaDataKind_result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.MetaDataKind = value;
			}
		}

		/// <summary>
		/// Forwards to the inherited Restrictions list in both directions.
		/// </summary>
		[Browsable(true)]
		public new Borland.Vcl.TStrings Restrictions
		{
			get
			{
				Borland.Vcl.TStrings Restrictions_result;
				Restrictions_result = base.Restrictions;
				return Restrictions_result;
			}
			set
			{
				base.Restrictions = value;
			}
		}

		/// <summary>
		/// Typed as TUniConnection and read through GetConnection, so it is null when the inherited
		/// connection is of another type.
		/// </summary>
		[Browsable(true)]
		public TUniConnection Connection
		{
			get
			{
				TUniConnection Connection_result;
				Connection_result = GetConnection();
				return Connection_result;
			}
			set
			{
				SetConnection(value);
			}
		}

		/// <summary>
		/// The get_/set_ pair, marked SpecialName, exposes Transaction as its Uni type. It reads as
		/// null when the inherited transaction is not a TUniTransaction.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public TUniTransaction get_Transaction()
		{
			TUniTransaction get_Transaction_result;
			get_Transaction_result = GetUniTransaction();
			return get_Transaction_result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Transaction(TUniTransaction Value)
		{
			SetUniTransaction(Value);
		}

		public bool stored_Transaction()
		{
			bool stored_Transaction_result;
			stored_Transaction_result = IsTransactionStored();
			return stored_Transaction_result;
		}

		static TUniMetaData()
		{
			// Runs the same Uni unit initializer as TUniUpdateSQL's.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
		}

		public TUniMetaData(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class MetaDataFactory : Devart.Dac.TDAMetaData.MetaDataFactoryBase
		{
			static MetaDataFactory()
			{
				// Assigns Instance first, then forces TUniMetaData's initializer, which runs the
				// Uni unit's.
				Instance = new TUniMetaData.MetaDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniMetaData).TypeHandle);
			}

			public MetaDataFactory() : base()
			{
				FInstanceTypeHandle = typeof(TUniMetaData).TypeHandle;
				FClassParent = Devart.Dac.TDAMetaData.MetaDataFactoryBase.Instance;
			}

			/// <summary>
			/// Each call builds a new component owned by AOwner.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object CreateInstance_result;
				CreateInstance_result = new TUniMetaData(AOwner);
				return CreateInstance_result;
			}
		}

	}

}
