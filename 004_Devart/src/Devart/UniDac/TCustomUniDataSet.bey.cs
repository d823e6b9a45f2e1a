/*
 * Ties the generic data-access dataset to the provider reached through its TUniConnection. Most
 * hooks call CanGetProvider/GetProvider to get the parser class, field-type map, dataset service
 * class or option handling from that provider, and fall back to the base class when no provider
 * can be obtained. Provider options in FSpecificOptions are pushed to the command and record set
 * when a record set is attached, to the dataset service when it is attached, and again at
 * BeginConnection if they changed. BeginConnection pins the transaction in use in
 * FFixedUsedTransaction. EndConnection, CloseCursor and a transaction switch release it once the
 * dataset is neither prepared nor active.
 */
namespace Devart.UniDac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.UniDac.Units;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TUnitName("Devart.UniDac.Uni")]
	public partial class TCustomUniDataSet : TCustomDADataSet
	{
		internal TUniConnection GetConnection()
		{
			// The `as` cast yields null when the base connection is not a TUniConnection; the
			// other typed getters below behave the same way for their own types.
			return base.Connection as TUniConnection;
		}
		
		internal void SetConnection(TUniConnection Value)
		{
			base.Connection = Value;
		}
		
		internal TUniEncryption GetEncryption()
		{
			return base.Encryption as TUniEncryption;
		}
		
		internal void SetEncryption(TUniEncryption Value)
		{
			// Copies the given settings into the dataset's own encryption object through Assign
			// instead of replacing the reference, so the dataset keeps ownership; SetOptions and
			// SetSpecificOptions do the same.
			Encryption.Assign(Value);
		}
		
		internal TUniDataSetOptions GetOptions()
		{
			return base.Options as TUniDataSetOptions;
		}
		
		internal void SetOptions(TUniDataSetOptions Value)
		{
			Options.Assign(Value);
		}
		
		internal TSpecificOptionsList GetSpecificOptions()
		{
			return FSpecificOptions.Values;
		}
		
		internal void SetSpecificOptions(TSpecificOptionsList Value)
		{
			FSpecificOptions.Values.Assign(Value);
		}
		
		internal TUniTransaction GetUniTransaction()
		{
			return base.Transaction as TUniTransaction;
		}
		
		internal void SetUniTransaction(TUniTransaction Value)
		{
			base.Transaction = Value;
		}
		
		internal TUniTransaction GetUpdateTransaction()
		{
			return base.UpdateTransaction as TUniTransaction;
		}
		
		internal void SetUpdateTransaction(TUniTransaction Value)
		{
			base.UpdateTransaction = Value;
		}
		
		internal TUniParams GetParams()
		{
			return base.Params as TUniParams;
		}
		
		internal void SetParams(TUniParams Value)
		{
			base.Params = Value;
		}
		
		internal TUniUpdateSQL GetUpdateObject()
		{
			return base.UpdateObject as TUniUpdateSQL;
		}
		
		internal void SetUpdateObject(TUniUpdateSQL Value)
		{
			base.UpdateObject = Value;
		}
		
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			// Base settings are copied first; the provider-specific option list is copied only
			// when the destination is also a TCustomUniDataSet.
			base.AssignTo(Dest);
			if (Dest is TCustomUniDataSet)
			{
				(Dest as TCustomUniDataSet).SpecificOptions.Assign(SpecificOptions);
			}
		}
		
		protected internal override TCRCursor GetCRCursor()
		{
			TCRCursor Result;
			// FCursor holds the cursor as it was handed in, which may be a TUniCursor wrapper,
			// whereas the base class may hold only the native cursor unwrapped in SetCRCursor.
			if (FCursor != null)
				Result = FCursor;
			else
				Result = base.GetCRCursor();
			return Result;
		}
		
		protected internal override void SetCRCursor(TCRCursor Value)
		{
			// Assigning the cursor that is already held does nothing, so its reference is neither
			// freed nor added again.
			if (!System.Object.Equals((object)Value, (object)FCursor))
			{
				// The previous cursor is freed before the field is overwritten, and the new one
				// gets AddRef, so that FCursor keeps its own reference for as long as it holds the
				// cursor.
				if (FCursor != null)
					(FCursor).Free();
				FCursor = Value;
				if (FCursor != null)
					(FCursor).AddRef();
				// The base class gets the native cursor behind a TUniCursor and gets any other
				// cursor unchanged.
				if (Value is TUniCursor)
					base.SetCRCursor((Value as TUniCursor).GetNativeCursor());
				else
					base.SetCRCursor(Value);
			}
		}
		
		protected internal bool CanGetProvider()
		{
			// True only when a connection is in use and that connection reports that it can supply
			// a provider; the fallback branches below depend on this check.
			bool Result = UsedConnection() != null && (UsedConnection() as TUniConnection).CanGetProvider();
			return Result;
		}
		
		protected internal TUniProvider GetProvider()
		{
			// Without a connection this raises a database error carrying the SConnectionNotDefined
			// message, so callers that must not fail check CanGetProvider first.
			if (UsedConnection() == null)
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
			TUniProvider Result = (UsedConnection() as TUniConnection).GetProvider();
			return Result;
		}
		
		protected internal override void CheckInactive()
		{
			base.CheckInactive();
		}
		
		protected internal override void SetIRecordSet(TData Value)
		{
			base.SetIRecordSet(Value);
			// When a record set is attached, the provider options are applied to the existing
			// command as well as to the new record set, so both run with the same settings.
			if (FICommand != null)
				GetProvider().SetObjectProps(FICommand, FSpecificOptions.Values, true);
			if (FIRecordSet != null)
			{
				// Passes the current LockFetchAll value on to the new record set, using the same
				// property id as SetLockFetchAll, so the lock is kept when record sets are
				// swapped.
				FIRecordSet.SetProp(47, VariantHelper.op_Implicit(FLockFetchAll));
				GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, true);
			}
		}
		
		protected internal override void CreateCommand()
		{
			SetCommand(new TUniSQL(this));
		}
		
		protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			// Calls GetProvider with no CanGetProvider fallback, so this fails when the dataset
			// has no connection.
			TDataSetService.DataSetServiceFactory Result = GetProvider().GetDataSetServiceClass();
			return Result;
		}
		
		protected internal override void SetDataSetService(TDataSetService Value)
		{
			base.SetDataSetService(Value);
			if (FDataSetService != null)
				GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, true);
		}
		
		protected internal override TDADataSetOptions CreateOptions()
		{
			TDADataSetOptions Result = new TUniDataSetOptions(this);
			return Result;
		}
		
		protected internal override TDAEncryption CreateEncryption()
		{
			TDAEncryption Result = new TUniEncryption(this);
			return Result;
		}
		
		/// <summary>
		/// CheckUniMacros runs before the base call. Any exception is passed to
		/// Uni.HandleInternalError, and the shared static exception field in
		/// Borland.Delphi.Units.System holds it only while that call runs; OpenCursor, CloseCursor,
		/// Prepare and UnPrepare follow the same pattern.
		/// </summary>
		protected internal override void InternalExecute()
		{
			(FCommand as TUniSQL).CheckUniMacros();
			try
			{
				base.InternalExecute();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = Ex;
				System.Exception E = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(E);
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
		}
		
		protected internal override void OpenCursor(bool InfoQuery)
		{
			(FCommand as TUniSQL).CheckUniMacros();
			try
			{
				base.OpenCursor(InfoQuery);
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = Ex;
				System.Exception E = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(E);
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
		}
		
		protected internal override void CloseCursor()
		{
			try
			{
				base.CloseCursor();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = Ex;
				System.Exception E = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(E);
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
			// A dataset that is still prepared keeps its pinned transaction; otherwise closing the
			// cursor releases it, and the next BeginConnection pins the transaction then in use.
			if (!Prepared)
				FFixedUsedTransaction = null;
		}
		
		protected internal override bool NeedComplexUpdateFieldDefList()
		{
			bool Result;
			if (CanGetProvider())
				Result = GetProvider().NeedComplexUpdateFieldDefList();
			else
				Result = base.NeedComplexUpdateFieldDefList();
			return Result;
		}
		
		protected internal override TDATransaction GetTransaction()
		{
			TDATransaction Result = base.GetTransaction();
			// When no transaction is set on the dataset itself, the connection's
			// DefaultTransaction is used, if there is one.
			if (Result == null)
			{
				TCustomDAConnection Connection = UsedConnection();
				if (Connection != null && (Connection as TUniConnection).DefaultTransaction != null)
					Result = (Connection as TUniConnection).DefaultTransaction;
			}
			return Result;
		}
		
		protected internal override void SetTransaction(TDATransaction Value)
		{
			// Acts only when a transaction is pinned, the new value differs from it, and the
			// connection supports multiple transactions. The dataset is then disconnected so it
			// does not keep working in the old transaction, and the pin is dropped if the dataset
			// is neither prepared nor active. The base setter runs in every case.
			if (FFixedUsedTransaction != null && !System.Object.Equals((object)Value, (object)FFixedUsedTransaction) && UsedConnection() != null && (UsedConnection() as TUniConnection).IsMultipleTransactionsSupported())
			{
				Disconnect(true);
				if (!Prepared)
				{
					if (FIRecordSet == null || !FIRecordSet.Active)
						FFixedUsedTransaction = null;
				}
			}
			base.SetTransaction(Value);
		}
		
		protected internal override TDATransaction UsedTransaction()
		{
			TDATransaction Result;
			// A pinned transaction takes priority over whatever the base class would pick, so a
			// transaction that changes mid-connection does not affect the running statement.
			if (FFixedUsedTransaction != null)
				Result = FFixedUsedTransaction;
			else
				Result = base.UsedTransaction();
			return Result;
		}
		
		protected internal override void BeginConnection([DefaultParameterValue(true)] bool NoConnectCheck)
		{
			base.BeginConnection(NoConnectCheck);
			// The IsModified flag stops options being reapplied on every connect. The final false
			// argument differs from the true used when objects are attached, and the flag is
			// cleared only after both objects have been updated.
			if (FSpecificOptions.IsModified)
			{
				GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, false);
				GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, false);
				FSpecificOptions.IsModified = false;
			}
			// Pins the transaction only when none is pinned yet. If the transaction in use is not
			// a TUniTransaction, the cast yields null and nothing is pinned.
			if (FFixedUsedTransaction == null)
				FFixedUsedTransaction = UsedTransaction() as TUniTransaction;
		}
		
		protected internal override void EndConnection()
		{
			base.EndConnection();
			if (!Prepared)
			{
				// Like CloseCursor, this keeps the pin while the dataset is prepared or its record
				// set is still active.
				if (FIRecordSet == null || !FIRecordSet.Active)
					FFixedUsedTransaction = null;
			}
		}
		
		protected internal override TCustomDAConnection UsedConnection()
		{
			TCustomDAConnection Result = base.UsedConnection();
			return Result;
		}
		
		protected internal TDATransaction GetPSTransaction()
		{
			// When the update transaction is the connection's internal default, the public
			// DefaultTransaction is substituted. PSInTransaction and PSStartTransaction both rely
			// on this, so they check and start the same object.
			TDATransaction Result = UsedUpdateTransaction();
			TUniConnection LConnection = UsedConnection() as TUniConnection;
			if (System.Object.Equals((object)Result, (object)LConnection.GetInternalDefTransaction()))
				Result = LConnection.DefaultTransaction;
			return Result;
		}
		
		protected internal override bool PSInTransaction()
		{
			bool Result = GetPSTransaction().Active;
			return Result;
		}
		
		protected internal override void PSStartTransaction()
		{
			GetPSTransaction().StartTransaction();
		}
		
		protected internal override TFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			TFieldTypeMap.FieldTypeMapFactory Result;
			if (CanGetProvider())
				Result = GetProvider().GetFieldTypeMapClass();
			else
				Result = base.GetFieldTypeMapClass();
			return Result;
		}
		
		protected internal override TField.aft GetFieldClass(TFieldType FieldType)
		{
			TField.aft Result;
			// Cursor-typed fields get TDACursorField.bfj.fhg, and every other field type is
			// resolved by the base class.
			if (FieldType == TFieldType.ftCursor)
				Result = TDACursorField.bfj.fhg;
			else
				Result = base.GetFieldClass(FieldType);
			return Result;
		}
		
		protected internal override string SQLGetFrom(string SQLText)
		{
			string Result;
			// The parser class comes from the provider when one is available, and
			// TSQLParser.auo.ewk is used otherwise; the other SQL text helpers below make the same
			// choice.
			if (CanGetProvider())
				Result = DBAccess._GetFrom(SQLText, GetProvider().GetParserClass(), false);
			else
				Result = DBAccess._GetFrom(SQLText, TSQLParser.auo.ewk, false);
			return Result;
		}
		
		protected internal override string SQLAddWhere(string SQLText, string Condition)
		{
			TUniConnection LConnection;
			string Result;
			if (CanGetProvider())
			{
				// When the command has FEnableUniSQL set, macros in the condition are expanded
				// through the connection before the condition is inserted. Condition is a by-value
				// string parameter, so only this local copy changes.
				if ((FCommand as TUniSQL).FEnableUniSQL)
				{
					LConnection = UsedConnection() as TUniConnection;
					if (LConnection != null)
						LConnection.ExpandMacros(ref Condition);
				}
				Result = DBAccess._AddWhere(SQLText, Condition, GetProvider().GetParserClass(), false);
			}
			else
				Result = DBAccess._AddWhere(SQLText, Condition, TSQLParser.auo.ewk, false);
			return Result;
		}
		
		protected internal override string SQLDeleteWhere(string SQLText)
		{
			string Result;
			if (CanGetProvider())
				Result = DBAccess._SetWhere(SQLText, "", GetProvider().GetParserClass(), true);
			else
				Result = DBAccess._SetWhere(SQLText, "", TSQLParser.auo.ewk, true);
			return Result;
		}
		
		protected internal override string SQLGetWhere(string SQLText)
		{
			string Result;
			if (CanGetProvider())
				Result = DBAccess._GetWhere(SQLText, GetProvider().GetParserClass(), false);
			else
				Result = DBAccess._GetWhere(SQLText, TSQLParser.auo.ewk, false);
			return Result;
		}
		
		protected internal override string SQLSetOrderBy(string SQLText, string Fields)
		{
			TUniConnection LConnection;
			string Result;
			if (CanGetProvider())
			{
				// Expands macros in the ORDER BY field list the same way SQLAddWhere expands them
				// in its condition.
				if ((FCommand as TUniSQL).FEnableUniSQL)
				{
					LConnection = UsedConnection() as TUniConnection;
					if (LConnection != null)
						LConnection.ExpandMacros(ref Fields);
				}
				Result = DBAccess._SetOrderBy(SQLText, Fields, GetProvider().GetParserClass());
			}
			else
				Result = DBAccess._SetOrderBy(SQLText, Fields, TSQLParser.auo.ewk);
			return Result;
		}
		
		protected internal override string SQLGetOrderBy(string SQLText)
		{
			string Result;
			if (CanGetProvider())
				Result = DBAccess._GetOrderBy(SQLText, GetProvider().GetParserClass());
			else
				Result = DBAccess._GetOrderBy(SQLText, TSQLParser.auo.ewk);
			return Result;
		}
		
		protected internal void SetLockFetchAll(bool Value)
		{
			// Writes to the record set only on a real change; a record set attached later gets the
			// value through SetIRecordSet.
			if (Value != FLockFetchAll)
			{
				FLockFetchAll = Value;
				if (FIRecordSet != null)
					FIRecordSet.SetProp(47, VariantHelper.op_Implicit(Value));
			}
		}
		
		protected internal override bool GetFetchAll()
		{
			bool Result;
			if (FIRecordSet != null)
			{
				object LValue;
				// Reads the fetch-all state from the record set under property id 22, and reports
				// false when no record set exists.
				FIRecordSet.GetProp(22, out LValue);
				Result = VariantHelper.op_Implicit(LValue);
			}
			else
				Result = false;
			return Result;
		}
		
		protected internal override void SetFetchAll(bool Value)
		{
			// Lifts the lock only while the base setter runs. The finally block restores the
			// previous lock even if the base setter throws.
			bool OldLockFetchAll = LockFetchAll;
			LockFetchAll = false;
			try
			{
				base.SetFetchAll(Value);
			}
			finally
			{
				LockFetchAll = OldLockFetchAll;
			}
		}
		
		protected internal override void QuickOpen(ref TQuickOpenInfo Info, [DefaultParameterValue(false)] bool Refresh)
		{
			bool OldLockFetchAll = LockFetchAll;
			// Locks fetch-all for the length of the quick open, and Restore below does the same.
			// The earlier value comes back in the finally block.
			LockFetchAll = true;
			try
			{
				base.QuickOpen(ref Info, Refresh);
			}
			finally
			{
				LockFetchAll = OldLockFetchAll;
			}
		}
		
		protected internal override void Restore([In] TQuickOpenInfo Info, [DefaultParameterValue(true)] bool RestoreActive)
		{
			bool OldLockFetchAll = LockFetchAll;
			LockFetchAll = true;
			try
			{
				base.Restore(Info, RestoreActive);
			}
			finally
			{
				LockFetchAll = OldLockFetchAll;
			}
		}
		
		protected internal bool LockFetchAll { get { return FLockFetchAll; } set { SetLockFetchAll(value); } }
		
		public TCustomUniDataSet(Component AOwner) : base(AOwner)
		{
			// The options object gets GetProvider as a delegate, which finds the provider from
			// whatever connection is in use when it is called.
			FSpecificOptions = new TUniDataSetSpecificOptions(this, new TGetUniProviderFunc(GetProvider));
		}
		
		public override void Dispose()
		{
			// Disposed_ turns repeated Dispose calls into no-ops. The options and the cursor are
			// freed before the base class is disposed.
			if (!Disposed_)
			{
				(FSpecificOptions).Free();
				(FCursor).Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public TUniParam FindParam([In] string Value)
		{
			TUniParam Result;
			if (CanGetProvider())
				Result = Params.FindParam((UsedConnection() as TUniConnection).GetProvider().CheckParamName(Value));
			else
				Result = Params.FindParam(Value);
			return Result;
		}
		
		public TUniParam ParamByName([In] string Value)
		{
			TUniParam Result;
			if (CanGetProvider())
				Result = Params.ParamByName((UsedConnection() as TUniConnection).GetProvider().CheckParamName(Value));
			else
				Result = Params.ParamByName(Value);
			return Result;
		}
		
		public override void Prepare()
		{
			(FCommand as TUniSQL).CheckUniMacros();
			try
			{
				base.Prepare();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = Ex;
				System.Exception E = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(E);
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
		}
		
		public override void UnPrepare()
		{
			try
			{
				base.UnPrepare();
			}
			catch (System.Exception Ex)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = Ex;
				System.Exception E = Ex;
				Devart.UniDac.Units.Uni.HandleInternalError(E);
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
		}
		
		public void CreateProcCall([In] string Name)
		{
			InternalCreateProcCall(Name, true, false);
		}
		
		public bool OpenNext()
		{
			bool Result = DoOpenNext();
			return Result;
		}
		
		public void RefreshQuick([In] bool CheckDeleted)
		{
			InternalRefreshQuick(CheckDeleted);
		}
		
		[Browsable(false)]
		public TUniConnection Connection { get { return GetConnection(); } set { SetConnection(value); } }
		
		[Browsable(false)]
		public TUniEncryption Encryption { get { return GetEncryption(); } set { SetEncryption(value); } }
		
		public TUniTransaction Transaction { get { return GetUniTransaction(); } set { SetUniTransaction(value); } }
		
		public bool stored_Transaction()
		{
			bool Result = IsTransactionStored();
			return Result;
		}
		
		[Browsable(false)]
		public TUniTransaction UpdateTransaction { get { return GetUpdateTransaction(); } set { SetUpdateTransaction(value); } }
		
		public TUniParams Params { get { return GetParams(); } set { SetParams(value); } }
		
		public bool stored_Params()
		{
			// Always returns false, so Params is never written out as a stored property.
			bool Result = false;
			return Result;
		}
		
		[Browsable(false)]
		public TUniDataSetOptions Options { get { return GetOptions(); } set { SetOptions(value); } }
		
		[Browsable(false)]
		public TSpecificOptionsList SpecificOptions { get { return GetSpecificOptions(); } set { SetSpecificOptions(value); } }
		
		[Browsable(false)]
		public TUniUpdateSQL UpdateObject { get { return GetUpdateObject(); } set { SetUpdateObject(value); } }
		
		[Browsable(false)]
		public long LastInsertId { get { return FLastInsertId; } }
		
		[Browsable(false)]
		public string KeyFields { get { return base.KeyFields; } [param: In] set { base.KeyFields = value; } }
		
		[Browsable(false)]
		public TLockMode LockMode { get { return base.LockMode; } set { base.LockMode = value; } }
		
		[Browsable(false)]
		public bool DMLRefresh { get { return base.DMLRefresh; } set { base.DMLRefresh = value; } }
		
		[Browsable(false)]
		public TCRCursor Cursor { get { return base.Cursor; } set { base.Cursor = value; } }
		
		static TCustomUniDataSet()
		{
			// Runs the class constructor of Devart.UniDac.Units.Uni so that unit's static state is
			// initialised before this class is used.
			RuntimeHelpers.RunClassConstructor((typeof(Devart.UniDac.Units.Uni)).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class bey : TCustomDADataSet.awj
		{
			/// <summary>
			/// Records TCustomUniDataSet as the instance type and TCustomDADataSet.awj.eyf as the
			/// class parent.
			/// </summary>
			public bey() : base()
			{
				FInstanceTypeHandle = (typeof(TCustomUniDataSet)).TypeHandle;
				FClassParent = TCustomDADataSet.awj.eyf;
			}
			
			static bey()
			{
				// Keeps a single instance in fgv, then forces TCustomUniDataSet's own class
				// constructor to run.
				fgv = new TCustomUniDataSet.bey();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TCustomUniDataSet)).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				// Builds a new TCustomUniDataSet for the given owner. The result is typed as
				// object.
				object Result = new TCustomUniDataSet(AOwner);
				return Result;
			}
		}
	}
}
