/*
 * Exposes a metadata dataset bound to a TUniConnection and TUniTransaction, republishing base
 * properties and events with typed accessors. When a connection begins, it pins the transaction in
 * use in FFixedUsedTransaction, and UsedTransaction returns that pinned transaction while it is
 * set. The pin is released by CloseCursor, EndConnection or a transaction change once the dataset
 * is no longer prepared or active. If the transaction changes while pinned and the connection
 * supports multiple transactions, the dataset is closed first, so it never stays open on the old
 * transaction. TUniMetaDataMeta is the factory used by the base class machinery.
 */
namespace Devart.UniDac
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Devart.Dac;
  
	
  /// <summary>
  /// Class for getting metadata from the database
  /// </summary>
  [TUnitName("Devart.UniDac.Uni")]
  public partial class TUniMetaData : TDAMetaData
  {
    /// <summary>
    /// Runs the Uni unit's static initializer before this type is used.
    /// </summary>
    static TUniMetaData()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
    
    public TUniMetaData(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    
    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public partial class TUniMetaDataMeta : Devart.Dac.TDAMetaData.TDAMetaDataMeta
    {
      /// <summary>
      /// Links this factory to the TUniMetaData type and to the base metadata factory as its
      /// parent.
      /// </summary>
      public TUniMetaDataMeta()
      {
        FInstanceTypeHandle = typeof(TUniMetaData).TypeHandle;
        FClassParent = Devart.Dac.TDAMetaData.TDAMetaDataMeta.Instance;
      }
      
      static TUniMetaDataMeta()
      {
        Instance = new TUniMetaDataMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniMetaData).TypeHandle);
      }
      
      /// <summary>
      /// Creates a new TUniMetaData owned by AOwner.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object result;
        result = new TUniMetaData(AOwner);
        return result;
      }
    }
    
    /// <summary>
    /// Returns null when the base connection is not a TUniConnection.
    /// </summary>
    internal TUniConnection GetConnection()
    {
      TUniConnection _result;
      _result = base.Connection as TUniConnection;
      return _result;
    }
    internal void SetConnection(TUniConnection Value)
    {
      base.Connection = Value;
    }
    /// <summary>
    /// Returns null when the base transaction is not a TUniTransaction.
    /// </summary>
    internal TUniTransaction GetUniTransaction()
    {
      TUniTransaction _result;
      _result = Transaction as TUniTransaction;
      return _result;
    }
    internal void SetUniTransaction(TUniTransaction Value)
    {
      base.Transaction = Value;
    }
    
    /// <summary>
    /// A prepared dataset keeps its pinned transaction after closing; an unprepared one drops it,
    /// so the next BeginConnection pins the current transaction again.
    /// </summary>
    protected internal override void CloseCursor()
    {
      base.CloseCursor();
      if (!Prepared)
      {
        FFixedUsedTransaction = null;
      }
    }
    /// <summary>
    /// While a transaction is pinned, it wins over the base choice, so a later change of
    /// Transaction does not affect an open or prepared dataset.
    /// </summary>
    protected internal override TDATransaction UsedTransaction()
    {
      TDATransaction result;
      if (FFixedUsedTransaction != null)
      {
        result = FFixedUsedTransaction;
      }
      else
      {
        result = base.UsedTransaction();
      }
      return result;
    }
    /// <summary>
    /// The close and unpin happen only when a different transaction is assigned while one is pinned
    /// and the connection allows multiple transactions. Otherwise the base setter runs directly and
    /// any pin remains in place.
    /// </summary>
    protected internal override void SetTransaction(TDATransaction Value)
    {
      if ((FFixedUsedTransaction != null) && !Equals(Value, FFixedUsedTransaction) && (UsedConnection() != null) && ((UsedConnection() as TUniConnection).IsMultipleTransactionsSupported()))
      {
        // Without the close and unpin, UsedTransaction would keep returning the old pinned
        // transaction after the new one is assigned.
        Close();
        if (!Prepared && !Active)
        {
          FFixedUsedTransaction = null;
        }
      }
      base.SetTransaction(Value);
    }
    /// <summary>
    /// Pins the transaction in use only if none is pinned yet, so nested or repeated calls keep the
    /// first one.
    /// </summary>
    protected internal override void BeginConnection()
    {
      base.BeginConnection();
      if (FFixedUsedTransaction == null)
      {
        FFixedUsedTransaction = UsedTransaction();
      }
    }
    /// <summary>
    /// The pin survives while the dataset is still prepared or active.
    /// </summary>
    protected internal override void EndConnection()
    {
      base.EndConnection();
      if (!Prepared && !Active)
      {
        FFixedUsedTransaction = null;
      }
    }
    
    /// <summary>
    /// Republished from the base dataset with Browsable(true); the getter and setter just forward.
    /// </summary>
    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public bool Active
    {
      get
      {
        bool _result;
        _result = base.Active;
        return _result;
      }
      set
      {
        base.Active = value;
      }
    }
    
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public bool Filtered
    {
      get
      {
        bool _result;
        _result = base.Filtered;
        return _result;
      }
      set
      {
        base.Filtered = value;
      }
    }
    
    [BrowsableAttribute(true)]
    public string Filter
    {
      get
      {
        string _result;
        _result = base.Filter;
        return _result;
      }
      [param: In]
      set
      {
        base.Filter = value;
      }
    }
    
    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public TFilterOptions FilterOptions
    {
      get
      {
        TFilterOptions _result;
        _result = base.FilterOptions;
        return _result;
      }
      set
      {
        base.FilterOptions = value;
      }
    }
    
    [BrowsableAttribute(true)]
    public string IndexFieldNames
    {
      get
      {
        string _result;
        _result = base.IndexFieldNames;
        return _result;
      }
      [param: In]
      set
      {
        base.IndexFieldNames = value;
      }
    }
    
    #region Events
    
    /// <summary>
    /// These event accessors lock on the instance and forward to the base dataset, so handlers are
    /// stored in the base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeOpen()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_BeforeOpen();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_BeforeOpen(TDataSetNotifyEvent Value)
    {
      base.set_BeforeOpen(Value);
    }
    
    /// <summary>
    /// Adding and removing handlers changes the base event under the same instance lock.
    /// </summary>
    public event TDataSetNotifyEvent BeforeOpen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeOpen += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeOpen -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterOpen()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_AfterOpen();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_AfterOpen(TDataSetNotifyEvent Value)
    {
      base.set_AfterOpen(Value);
    }
    
    public event TDataSetNotifyEvent AfterOpen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterOpen += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterOpen -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeClose()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_BeforeClose();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_BeforeClose(TDataSetNotifyEvent Value)
    {
      base.set_BeforeClose(Value);
    }
    
    public event TDataSetNotifyEvent BeforeClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeClose += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeClose -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterClose()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_AfterClose();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_AfterClose(TDataSetNotifyEvent Value)
    {
      base.set_AfterClose(Value);
    }
    
    public event TDataSetNotifyEvent AfterClose
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterClose += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterClose -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeScroll()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_BeforeScroll();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_BeforeScroll(TDataSetNotifyEvent Value)
    {
      base.set_BeforeScroll(Value);
    }
    
    public event TDataSetNotifyEvent BeforeScroll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeScroll += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeScroll -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterScroll()
    {
      TDataSetNotifyEvent _result;
      _result = base.get_AfterScroll();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_AfterScroll(TDataSetNotifyEvent Value)
    {
      base.set_AfterScroll(Value);
    }
    
    public event TDataSetNotifyEvent AfterScroll
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterScroll += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterScroll -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TFilterRecordEvent get_OnFilterRecord()
    {
      TFilterRecordEvent _result;
      _result = base.get_OnFilterRecord();
      return _result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFilterRecord([In] TFilterRecordEvent Value)
    {
      base.set_OnFilterRecord(Value);
    }
    
    public event TFilterRecordEvent OnFilterRecord
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnFilterRecord += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnFilterRecord -= value;
      }
    }
    
    #endregion
    
    /// <summary>
    /// Forwards to the base class, which decides which metadata set Restrictions apply to.
    /// </summary>
    [BrowsableAttribute(true)]
    public string MetaDataKind
    {
      get
      {
        string _result;
        _result = base.MetaDataKind;
        return _result;
      }
      [param: In]
      set
      {
        base.MetaDataKind = value;
      }
    }
    
    [BrowsableAttribute(true)]
    public TStrings Restrictions
    {
      get
      {
        TStrings _result;
        _result = base.Restrictions;
        return _result;
      }
      set
      {
        base.Restrictions = value;
      }
    }
    
    /// <summary>
    /// Setting a connection of any other type through the base class makes this getter return null.
    /// </summary>
    [BrowsableAttribute(true)]
    public TUniConnection Connection
    {
      get
      {
        TUniConnection _result;
        _result = GetConnection();
        return _result;
      }
      set
      {
        SetConnection(value);
      }
    }
    
    /// <summary>
    /// A typed wrapper over the base Transaction that uses the same conversion as
    /// GetUniTransaction.
    /// </summary>
    [SpecialNameAttribute]
    public TUniTransaction get_Transaction()
    {
      TUniTransaction _result;
      _result = GetUniTransaction();
      return _result;
    }
    [SpecialNameAttribute]
    public void set_Transaction(TUniTransaction Value)
    {
      SetUniTransaction(Value);
    }
    
    /// <summary>
    /// The result comes from IsTransactionStored in the base class.
    /// </summary>
    public bool stored_Transaction()
    {
      bool _result;
      _result = IsTransactionStored();
      return _result;
    }
  }
}
