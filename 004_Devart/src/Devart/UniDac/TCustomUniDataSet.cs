/*
 * Adapts the generic data-access dataset to the unified connection layer. Typed accessors recast
 * the base connection, transaction, params, options and update object to their Uni types.
 * Provider-specific work (field type maps, SQL parsers, dataset services, object properties) goes
 * to the provider supplied by the connection in use. Specific options are pushed onto the command,
 * record set and dataset service when each is assigned, and again at BeginConnection if they
 * changed. A transaction is pinned when a connection begins and released once the dataset is
 * neither prepared nor holding an active record set. Fetch-all is governed by a lock flag mirrored
 * into the record set.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.UniDac
{
  /// <summary>
  ///  Represents a set of records, which are the result of an SQL SELECT statement executed against the database.
  /// </summary>
  [TUnitName("Devart.UniDac.Uni")]
  public partial class TCustomUniDataSet : TCustomDADataSet
  {
    /// <summary>
    /// Per-server option values, created in the constructor and freed in Dispose; its IsModified
    /// flag decides whether BeginConnection re-applies the values to the record set and dataset
    /// service.
    /// </summary>
    internal TUniDataSetSpecificOptions FSpecificOptions;
    /// <summary>
    /// Transaction captured in BeginConnection; UsedTransaction returns it ahead of the base
    /// result, so the dataset keeps working on that transaction until CloseCursor, EndConnection or
    /// SetTransaction clears it.
    /// </summary>
    internal TUniTransaction FFixedUsedTransaction;
    /// <summary>
    /// Cursor assigned through SetCRCursor; the reference is taken with AddRef and given up with
    /// Free when it is replaced or the dataset is disposed.
    /// </summary>
    internal TCRCursor FCursor;
    /// <summary>
    /// Local copy of the record set's lock-fetch-all setting, kept so that a record set created
    /// later still receives it in SetIRecordSet.
    /// </summary>
    internal bool FLockFetchAll;

    /// <summary>
    /// Property identifiers passed to GetProp and SetProp on the record set.
    /// </summary>
    private const int prFetchAll = 22;
    private const int prLockFetchAll = 47;

    #region Protected methods

    #region Accessors

    #region Connection

    internal TUniConnection GetConnection()
    {
      return base.Connection as TUniConnection;
    }

    internal void SetConnection(TUniConnection Value)
    {
      base.Connection = Value;
    }

    #endregion

    internal TUniEncryption GetEncryption()
    {
      return base.Encryption as TUniEncryption;
    }

    internal void SetEncryption(TUniEncryption Value)
    {
      // The existing encryption object takes over the settings of Value through Assign; the
      // reference itself is not replaced, and the option, specific-option and params setters below
      // work the same way.
      GetEncryption().Assign(Value);
    }

    #region Options

    internal TUniDataSetOptions GetOptions()
    {
      return base.Options as TUniDataSetOptions;
    }

     internal void SetOptions(TUniDataSetOptions Value)
     {
       GetOptions().Assign(Value);
     }

     #endregion

     #region SpecificOptions

     internal TSpecificOptionsList GetSpecificOptions()
     {
       return FSpecificOptions.Values;
     }

     internal void SetSpecificOptions(TSpecificOptionsList Value)
     {
       GetSpecificOptions().Assign(Value);
     }

     #endregion

     #region Transaction

    internal TUniTransaction GetUniTransaction()
    {
      return base.Transaction as TUniTransaction;
    }

     internal void SetUniTransaction(TUniTransaction Value)
     {
       base.Transaction = Value;
     }

     #endregion

     #region UpdateTransaction

    internal TUniTransaction GetUpdateTransaction()
    {
      return base.UpdateTransaction as TUniTransaction;
    }

    internal void SetUpdateTransaction(TUniTransaction Value)
    {
      base.UpdateTransaction = Value;
    }

    #endregion

    #region Params

    internal TUniParams GetParams()
    {
      return base.Params as TUniParams;
    }

    internal void SetParams(TUniParams Value)
    {
      base.Params.Assign(Value);
    }

    #endregion

    #region UpdateObject

    internal TUniUpdateSQL GetUpdateObject()
    {
      return base.UpdateObject as TUniUpdateSQL;
    }

    internal void SetUpdateObject(TUniUpdateSQL Value)
    {
      base.UpdateObject = Value;
    }

    #endregion

    #endregion

    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      base.AssignTo(Dest);

      // Only another Uni dataset receives the specific options; any other destination gets just
      // what the base copy provides.
      if (Dest is TCustomUniDataSet)
      {
        (Dest as TCustomUniDataSet).SpecificOptions.Assign(SpecificOptions);
      }
    }

    #region Cursor

    protected internal override TCRCursor GetCRCursor()
    {
      // A cursor set explicitly on this dataset takes precedence over the one the base class
      // holds.
      if (FCursor != null)
        return FCursor;
      else
        return base.GetCRCursor();
    }

    protected internal override void SetCRCursor(TCRCursor Value)
    {
      // Reassigning the same cursor does nothing; otherwise the old reference is released before
      // the new one is held, so each assigned cursor carries exactly one reference from this
      // dataset.
      if (!Equals(Value, FCursor))
      {
        if (FCursor != null)
          FCursor.Free();
        FCursor = Value;
        if (FCursor != null)
          FCursor.AddRef();

        // For a TUniCursor wrapper the base class works with the native cursor inside it, while
        // FCursor keeps the wrapper itself.
        if (Value is TUniCursor)
          base.SetCRCursor((Value as TUniCursor).GetNativeCursor());
        else
          base.SetCRCursor(Value);
      }
    }
    #endregion

    protected internal bool CanGetProvider()
    {
      // True only when a connection is in use and it can supply a provider; the overrides below
      // use this to fall back to base or generic behaviour instead of raising an error.
      return (UsedConnection() != null) &&
        (UsedConnection() as TUniConnection).CanGetProvider();
    }

    protected internal TUniProvider GetProvider()
    {
      // With no connection in use this raises a database error with the connection-not-defined
      // message; otherwise the provider comes from the Uni connection.
      if (UsedConnection() == null)
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
      return (UsedConnection() as TUniConnection).GetProvider();
    }

    protected internal override void CheckInactive()
    {
      base.CheckInactive();
    }

    protected internal override void SetIRecordSet(TData Value)
    {
      // After the base assigns the record set, the specific options are copied onto the command
      // and the record set; the record set also receives the stored lock-fetch-all value before
      // those options are applied.
      base.SetIRecordSet(Value);

      if (FICommand != null)
        GetProvider().SetObjectProps(FICommand, FSpecificOptions.Values, true);

      if (FIRecordSet != null)
      {
        FIRecordSet.SetProp(prLockFetchAll, FLockFetchAll);
        GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, true);
      }
    }

    protected internal override void CreateCommand()
    {
      SetCommand(new TUniSQL(this));
    }

    protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
    {
      return GetProvider().GetDataSetServiceClass();
    }

    protected internal override void SetDataSetService(TDataSetService Value)
    {
      // The new dataset service receives the specific options as soon as it is assigned, the same
      // way the record set does in SetIRecordSet.
      base.SetDataSetService(Value);

      if (FDataSetService != null)
        GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, true);
    }

    protected internal override TDADataSetOptions CreateOptions()
    {
      return new TUniDataSetOptions(this);
    }

    protected internal override TDAEncryption CreateEncryption()
    {
      return new TUniEncryption(this);
    }

    /// <summary>
    /// Unified macros in the command are checked before execution starts, and any exception from
    /// the base execution goes to the shared internal-error handler; OpenCursor, CloseCursor,
    /// Prepare and UnPrepare use the same handler.
    /// </summary>
    protected internal override void InternalExecute()
    {
      (FCommand as TUniSQL).CheckUniMacros();
      try
      {
        base.InternalExecute();
      }
      catch (Exception E)
      {
        Units.Uni.HandleInternalError(E);
      }
    }

    protected internal override void OpenCursor(bool InfoQuery)
    {
      (FCommand as TUniSQL).CheckUniMacros();
      try
      {
        base.OpenCursor(InfoQuery);
      }
      catch (Exception E)
      {
        Units.Uni.HandleInternalError(E);
      }
    }

    protected internal override void CloseCursor()
    {
      try
      {
        base.CloseCursor();
      }
      catch (Exception E)
      {
        Units.Uni.HandleInternalError(E);
      }

      // A prepared dataset keeps its pinned transaction after closing, so reopening it runs on the
      // same transaction.
      if (!Prepared)
        FFixedUsedTransaction = null;
    }

    protected internal override bool NeedComplexUpdateFieldDefList()
    {
      if (CanGetProvider())
        return GetProvider().NeedComplexUpdateFieldDefList();
      else
        return base.NeedComplexUpdateFieldDefList();
    }

    protected internal override void SetTransaction(TDATransaction Value)
    {
      // Switching transactions while one is pinned disconnects the dataset first, but only when
      // the connection supports multiple transactions and the new value differs from the pinned
      // one. The pin is dropped only if the dataset is not prepared and has no active record set.
      if ((FFixedUsedTransaction != null) &&
        !Equals(Value, FFixedUsedTransaction) &&
        (UsedConnection() != null) &&
        (UsedConnection() as TUniConnection).IsMultipleTransactionsSupported())
      {
        Disconnect(true);
        if (!Prepared)
          if ((FIRecordSet == null) || !FIRecordSet.Active)
            FFixedUsedTransaction = null;
      }
      base.SetTransaction(Value);
    }

    protected internal override TDATransaction GetTransaction()
    {
      // When no transaction has been assigned, the connection's DefaultTransaction is returned
      // instead, if there is one.
      TDATransaction Result = base.GetTransaction();
      if (Result == null)
      {
        TCustomDAConnection Connection = UsedConnection();
        if (Connection != null && (Connection as TUniConnection).DefaultTransaction != null)
          Result = (Connection as TUniConnection).DefaultTransaction;
      }
      return Result;
    }

    protected internal override TDATransaction UsedTransaction()
    {
      if (FFixedUsedTransaction != null)
        return FFixedUsedTransaction;
      else
        return base.UsedTransaction();
    }

    protected internal override void BeginConnection([Optional, DefaultParameterValue(true)]bool NoConnectCheck)
    {
      base.BeginConnection(NoConnectCheck);

      // Options changed since the last application are pushed to the record set and dataset
      // service, and the modified flag is reset so that later connections skip this step until the
      // options change again.
      if (FSpecificOptions.IsModified)
      {
        GetProvider().SetObjectProps(FIRecordSet, FSpecificOptions.Values, false);
        GetProvider().SetObjectProps(FDataSetService, FSpecificOptions.Values, false);
        FSpecificOptions.IsModified = false;
      }

      // The first BeginConnection pins the transaction in use; later calls keep that pin even if
      // the assigned transaction changes.
      if (FFixedUsedTransaction == null)
        FFixedUsedTransaction = UsedTransaction() as TUniTransaction;
    }

    protected internal override void EndConnection()
    {
      base.EndConnection();

      // The pin is released only when the dataset is not prepared and no active record set
      // remains; otherwise the open data stays on its original transaction.
      if (!Prepared)
        if ((FIRecordSet == null) || !FIRecordSet.Active)
          FFixedUsedTransaction = null;
    }

    protected internal override TCustomDAConnection UsedConnection()
    {
      return base.UsedConnection();
    }

    protected internal TDATransaction GetPSTransaction()
    {
      // Updates normally run on the update transaction, but when that is the connection's internal
      // default transaction, the connection's public DefaultTransaction is used in its place;
      // PSInTransaction and PSStartTransaction both rely on this choice.
      TDATransaction Result = UsedUpdateTransaction();
      TUniConnection Connection = UsedConnection() as TUniConnection;
      if (Equals(Result, Connection.FInternalDefTransaction))
        Result = Connection.DefaultTransaction;
      return Result;
    }

    protected internal override bool PSInTransaction()
    {
      return GetPSTransaction().Active;
    }

    protected internal override void PSStartTransaction()
    {
      GetPSTransaction().StartTransaction();
    }

    protected internal override TFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
    {
      if (CanGetProvider())
        return GetProvider().GetFieldTypeMapClass();
      else
        return base.GetFieldTypeMapClass();
    }

    protected internal override TField.aft GetFieldClass(TFieldType FieldType)
    {
      // Cursor-typed fields are created through the data-access cursor field factory; every other
      // type follows the base mapping.
      if (FieldType == TFieldType.ftCursor)
        return TDACursorField.CursorFieldFactory.Instance;
      else
        return base.GetFieldClass(FieldType);
    }

    #region SQL parsers

    protected internal override string SQLGetFrom(string SQLText)
    {
      // Each SQL helper here parses with the provider's parser class when a provider is available
      // and with the generic TSQLParser otherwise.
      if (CanGetProvider())
        return DBAccess._GetFrom(SQLText, GetProvider().GetParserClass(), false);
      else
        return DBAccess._GetFrom(SQLText, TSQLParser.SqlParserClass.Instance, false);
    }

    protected internal override string SQLAddWhere(string SQLText, string Condition)
    {
      if (CanGetProvider())
      {
        // When unified SQL is enabled, macros in the condition are expanded by the connection
        // before the condition is inserted into the statement text.
        if ((FCommand as TUniSQL).FEnableUniSQL)
        {
          TUniConnection conn = UsedConnection() as TUniConnection;
          if (conn != null)
            conn.ExpandMacros(ref Condition);
        }

        return DBAccess._AddWhere(SQLText, Condition, GetProvider().GetParserClass(), false);
      }
      else
        return DBAccess._AddWhere(SQLText, Condition, TSQLParser.SqlParserClass.Instance, false);
    }

    protected internal override string SQLDeleteWhere(string SQLText)
    {
      if (CanGetProvider())
        return DBAccess._SetWhere(SQLText, "", GetProvider().GetParserClass(), true);
      else
        return DBAccess._SetWhere(SQLText, "", TSQLParser.SqlParserClass.Instance, true);
    }

    protected internal override string SQLGetWhere(string SQLText)
    {
      if (CanGetProvider())
        return DBAccess._GetWhere(SQLText, GetProvider().GetParserClass(), false);
      else
        return DBAccess._GetWhere(SQLText, TSQLParser.SqlParserClass.Instance, false);
    }

    protected internal override string SQLSetOrderBy(string SQLText, string Fields)
    {
      if (CanGetProvider())
      {
        // When unified SQL is enabled, the ORDER BY field list is macro-expanded in the same way
        // as the WHERE condition.
        if ((FCommand as TUniSQL).FEnableUniSQL)
        {
          TUniConnection conn = UsedConnection() as TUniConnection;
          if (conn != null)
            conn.ExpandMacros(ref Fields);
        }

        return DBAccess._SetOrderBy(SQLText, Fields, GetProvider().GetParserClass());
      }
      else
        return DBAccess._SetOrderBy(SQLText, Fields, TSQLParser.SqlParserClass.Instance);
    }

    protected internal override string SQLGetOrderBy(string SQLText)
    {
      if (CanGetProvider())
        return DBAccess._GetOrderBy(SQLText, GetProvider().GetParserClass());
      else
        return DBAccess._GetOrderBy(SQLText, TSQLParser.SqlParserClass.Instance);
    }

    #endregion

    internal protected void SetLockFetchAll(bool Value)
    {
      // The record set is updated only when the value actually changes; with no record set yet,
      // the value is kept in FLockFetchAll and applied later by SetIRecordSet.
      if (Value != FLockFetchAll)
      {
        FLockFetchAll = Value;
        if (FIRecordSet != null)
          FIRecordSet.SetProp(prLockFetchAll, Value);
      }
    }

    protected internal override bool GetFetchAll()
    {
      // The value is read from the record set's fetch-all property, so with no record set the
      // result is false.
      if (FIRecordSet != null)
      {
        object Value;
        FIRecordSet.GetProp(prFetchAll, out Value);
        return Convert.ToBoolean(Value);
      }
      else
        return false;
    }

    protected internal override void SetFetchAll(bool Value)
    {
      // The lock is lowered while the base changes fetch-all, and the finally block restores the
      // previous lock even if the base call throws.
      bool SaveLockFetchAll = LockFetchAll;
      LockFetchAll = false;
      try
      { 
        base.SetFetchAll(Value);
      }
      finally
      {
        LockFetchAll = SaveLockFetchAll;
      }
    }

    protected internal override void QuickOpen(ref TQuickOpenInfo Info, [Optional, DefaultParameterValue(false)]bool Refresh)
    {
      // The lock is raised for the duration of the quick open and then restored to its previous
      // value; Restore below follows the same pattern.
      bool SaveLockFetchAll = LockFetchAll;
      LockFetchAll = true;
      try
      {
        base.QuickOpen(ref Info, Refresh);
      }
      finally
      {
        LockFetchAll = SaveLockFetchAll;
      }
    }

    protected internal override void Restore([In]TQuickOpenInfo Info, [Optional, DefaultParameterValue(true)]bool RestoreActive)
    {
      bool SaveLockFetchAll = LockFetchAll;
      LockFetchAll = true;
      try
      {
        base.Restore(Info, RestoreActive);
      }
      finally
      {
        LockFetchAll = SaveLockFetchAll;
      }
    }

    protected internal bool LockFetchAll
    {
      get
      {
        return FLockFetchAll;
      }
      set
      {
        SetLockFetchAll(value);
      }
    }

    #endregion

    #region Public methods

    public TCustomUniDataSet(Component AOwner) : base (AOwner)
    {
      // GetProvider is passed as a delegate so that the options object can reach the provider
      // later, once a connection is available.
      FSpecificOptions = new TUniDataSetSpecificOptions(this, new TGetUniProviderFunc(GetProvider));
    }

    public override void Dispose()
    {
      // Repeated calls do nothing; the specific options and any held cursor are released before
      // the base disposal runs.
      if (!Disposed_)
      {
        FSpecificOptions.Free();
        if (FCursor != null) FCursor.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    #region FindParam

    // Do not remove. This method overrides result type only.
    public TUniParam FindParam([In]string Value)
    {
      return Params.FindParam(Value);
    }

    #endregion

    #region ParamByName
    // Do not remove. This method overrides result type only.
    public TUniParam ParamByName([In]string Value)
    {
      return Params.ParamByName(Value);
    }
    #endregion

    #region Prepare

    public override void Prepare()
    {
      (FCommand as TUniSQL).CheckUniMacros();
      try
      {
        base.Prepare();
      }
      catch (Exception E)
      {
        Units.Uni.HandleInternalError(E);
      }
    }

    #endregion

    #region UnPrepare

    public override void UnPrepare()
    {
      try
      {
        base.UnPrepare();
      }
      catch (Exception E)
      {
        Units.Uni.HandleInternalError(E);
      }
    }

    #endregion
    #region CreateProcCall

    /// <summary>
    /// Creates a SQL statement for stored procedure call with parameters indicated.
    /// </summary>
    /// <param name="Name">The name of the stored procedure.</param>
    public void CreateProcCall([In]string Name)
    {
      InternalCreateProcCall(Name, true, false);
    }

    #endregion

    #region OpenNext

    public bool OpenNext()
    {
      return DoOpenNext();
    }

    #endregion

    #region RefreshQuick

    public void RefreshQuick([In]bool CheckDeleted)
    {
      InternalRefreshQuick(CheckDeleted);
    }

    #endregion

    #endregion
    #region Properties

    /// <summary>
    /// Indicates the connection object using for database connection.
    /// </summary>
    [Browsable(false)]
    public TUniConnection Connection
    {
      get
      {
        return GetConnection();
      }
      set
      {
        SetConnection(value);
      }
    }

    #region Encryption

    /// <summary>
    /// Contains the settings for encrypting and decrypting data when rendering with a component.
    /// </summary>
    [Browsable(false)]
    public TUniEncryption Encryption
    {
      get
      {
        return GetEncryption();
      }
      set
      {
        SetEncryption(value);
      }
    }

    #endregion

    #region Transaction

    /// <summary>
    /// Indicates the transaction where the query should work.
    /// </summary>
    public new TUniTransaction Transaction
    {
      get
      {
        return GetUniTransaction();
      }
      set
      {
        SetUniTransaction(value);
      }
    }

    #region stored_Transaction
    /// <summary>
    /// Determines whether the `Transaction` property is included in the project file
    /// in the description for the form.
    ///  </summary>
    /// <returns>True if <b>Transaction</b>  is stored to .dfm and .xfm file if changed; otherwise False.</returns>
    public bool stored_Transaction()
    {
      return IsTransactionStored();
    }
    #endregion

    #endregion

    #region UpdateTransaction

    /// <summary>
    ///  Indicates the transaction where updates should be executed.
    /// </summary>
    [Browsable(false)]
    public TUniTransaction UpdateTransaction
    {
      get
      {
        return GetUpdateTransaction();
      }
      set
      {
        SetUpdateTransaction(value);
      }
    }

    #endregion

    #region Params

    /// <summary>
    /// Stores all <b>TUniParam</b> objects representing a unified collection of parameters for dataset.
    /// </summary>
    public new TUniParams Params
    {
      get
      {
        return GetParams();
      }
      set
      {
        SetParams(value);
      }
    }

    #region stored_Params
    /// <summary>
    /// Determines whether the `Params` property is included in the project file
    /// in the description for the form.
    ///  </summary>
    /// <returns>True if <b>Params</b>  is stored to .dfm and .xfm file if changed; otherwise False.</returns>
    public bool stored_Params()
    {
      // Always false, so Params is never written to the form description.
      return false;
    }
    #endregion

    #endregion

    #region Options

    /// <summary>
    /// Contains the group of properties used for tuning of DataAccess behavior.
    /// </summary>
    [Browsable(false)]
    public TUniDataSetOptions Options
    {
      get
      {
        return GetOptions();
      }
      set
      {
        SetOptions(value);
      }
    }

    #endregion

    #region SpecificOptions

    /// <summary>
    /// Contains the specifics properties for different database servers.
    /// </summary>
    [Browsable(false)]
    public TSpecificOptionsList SpecificOptions
    {
      get
      {
        return GetSpecificOptions();
      }
      set
      {
        SetSpecificOptions(value);
      }
    }

    #endregion

    #region UpdateObject

    /// <summary>
    /// Used for assigning of the object that performs updating of tables for the dataset.
    /// </summary>
    [Browsable(false)]
    public TUniUpdateSQL UpdateObject
    {
      get
      {
        return GetUpdateObject();
      }
      set
      {
        SetUpdateObject(value);
      }
    }

    #endregion

    [Browsable(false)]
    public Int64 LastInsertId
    {
      get
      {
        return FLastInsertId;
      }
    }

    #region KeyFields

    /// <summary>
    /// For internal use only.
    /// </summary>
    [Browsable(false)]
    public new string KeyFields
    {
      get
      {
        return base.KeyFields;
      }
      [param: In]
      set
      {        
        base.KeyFields = value;
      }
    }

    #endregion

    #region LockMode

    /// <summary>
    /// Enables record locking for SELECT statement.
    /// </summary>
    [Browsable(false)]
    public new TLockMode LockMode
    {
      get
      {
        return base.LockMode;
      }
      set
      {
        base.LockMode = value;
      }
    }

    #endregion

    #region DMLRefresh

    /// <summary>
    /// Performs SELECT query to refresh data when posting update automatically.
    /// </summary>
    [Browsable(false)]
    public new bool DMLRefresh
    {
      get
      {
        return base.DMLRefresh;
      }
      set
      {
        base.DMLRefresh = value;
      }
    }

    #endregion

    #region Cursor

    /// <summary>
    /// Indicates the symbolic or native cursor object corresponding to a cursor on the server.
    /// </summary>
    [Browsable(false)]
    public new TCRCursor Cursor
    {
      get
      {
        return base.Cursor;
      }
      set
      {
        base.Cursor = value;
      }
    }
    #endregion

    #endregion
  
  }

}
