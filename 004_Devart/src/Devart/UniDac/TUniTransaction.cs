/*
 * Implements the transaction component for this layer on top of the shared transaction base,
 * adding connection-typed access and provider-specific options. GetProvider finds the provider
 * through the connection in use and raises a database error when there is none.
 * GetITransactionClass asks that provider for the native transaction class, and SetITransaction
 * applies the specific options to the transaction object the base has just stored. Commit,
 * Rollback and the savepoint operations call CheckActive before the base work. The specific
 * options holder is created in the constructor with GetProvider as its lookup function and freed
 * in Dispose. Events and designer properties are passed through to the base.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Imports;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TDATransaction = Devart.Dac.TDATransaction;
using TTransactionType = Devart.Dac.TTransactionType;
using TCRTransaction = Devart.Dac.TCRTransaction;
using TDATransactionErrorEvent = Devart.Dac.TDATransactionErrorEvent;
using TCRIsolationLevel = Devart.Dac.TCRIsolationLevel;
using TCRTransactionAction = Devart.Dac.TCRTransactionAction;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.Uni")]
    public partial class TUniTransaction : TDATransaction
    {
        /// <summary>
        /// Owned by this transaction: created in the constructor and freed in Dispose.
        /// </summary>
        internal TUniTransactionSpecificOptions FSpecificOptions;
        /// <summary>
        /// The `as` cast gives null when the default connection is not a TUniConnection, not an
        /// exception.
        /// </summary>
        internal TUniConnection GetDefaultConnection()
        {
            TUniConnection Result = DefaultConnection as TUniConnection;
            return Result;
        }

        internal void SetDefaultConnection(TUniConnection Value)
        {
            DefaultConnection = Value;
        }

        /// <summary>
        /// As with the default connection, an entry that is not a TUniConnection comes back as
        /// null.
        /// </summary>
        internal TUniConnection GetConnection(int Index)
        {
            TUniConnection Result = base[Index] as TUniConnection;
            return Result;
        }

        /// <summary>
        /// Returns the holder's live list, so edits to it change this transaction's options
        /// directly.
        /// </summary>
        internal TSpecificOptionsList GetSpecificOptions()
        {
            TSpecificOptionsList Result = FSpecificOptions.Values;
            return Result;
        }

        /// <summary>
        /// Copies the entries into the existing list with Assign instead of replacing the list
        /// object, so the holder keeps its own list.
        /// </summary>
        internal void SetSpecificOptions([In] TSpecificOptionsList Value)
        {
            FSpecificOptions.Values.Assign(Value);
        }


    /// <summary>
    /// Copies the default connection, isolation level and specific options when the target is
    /// a TUniTransaction, then hands the target on to the base assignment.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      if (Dest is TUniTransaction)
      {
        (Dest as TUniTransaction).DefaultConnection = DefaultConnection;
        (Dest as TUniTransaction).IsolationLevel = IsolationLevel;
        (Dest as TUniTransaction).SpecificOptions.Assign(SpecificOptions);
      }
      base.AssignTo(Dest);
    }

    /// <summary>
    /// The constructor passes this method as the provider function for the specific options, so the
    /// options always resolve the provider through the connection in use at that moment.
    /// </summary>
    protected internal TUniProvider GetProvider()
    {
      if (UsedConnection() == null)
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
      TUniProvider Result = (UsedConnection() as TUniConnection).GetProvider();
      return Result;
    }


    /// <summary>
    /// Only native transactions take their class from the provider; every other transaction type
    /// keeps the base choice.
    /// </summary>
    protected internal override TCRTransaction.TransactionClass GetITransactionClass()
    {
      TCRTransaction.TransactionClass Result;
      if (TransactionType == TTransactionType.ttNative)
        Result = GetProvider().GetTransactionClass();
      else
        Result = base.GetITransactionClass();
      return Result;
    }

    /// <summary>
    /// The base call runs first so FITransaction already holds the new object when the provider
    /// copies the specific option values onto it; nothing is applied when it is null.
    /// </summary>
    protected internal override void SetITransaction(TCRTransaction Value)
    {
      base.SetITransaction(Value);
      if (FITransaction != null)
        GetProvider().SetObjectProps(FITransaction, FSpecificOptions.Values, true);
    }

    /// <summary>
    /// Ties this transaction's monitoring to the TUniSQLMonitor class reference, and so to the
    /// monitor that class registers.
    /// </summary>
    [return: TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    protected internal override Borland.Delphi.TClass SQLMonitorClass()
    {
      Borland.Delphi.TClass Result = TUniSQLMonitor.TUniSQLMonitorClassType.FTypeInfo;
      return Result;
    }


    /// <summary>
    /// Always false, so explicit transactions here are never auto-committed through this check.
    /// </summary>
    protected internal override bool CanAutoCommitExplicitTransaction()
    {
      bool Result = false;
      return Result;
    }


    protected internal override void CheckActive()
    {
      base.CheckActive();
    }

    protected internal override void CheckInactive()
    {
      base.CheckInactive();
    }

    /// <summary>
    /// CheckActive runs before the base savepoint work, so its check happens first; the same order
    /// holds for releasing and rolling back to a savepoint.
    /// </summary>
    protected internal override void DoSavepoint([In] string Name)
    {
      CheckActive();
      base.DoSavepoint(Name);
    }

    protected internal override void DoReleaseSavepoint([In] string Name)
    {
      CheckActive();
      base.DoReleaseSavepoint(Name);
    }

    protected internal override void DoRollbackToSavepoint([In] string Name)
    {
      CheckActive();
      base.DoRollbackToSavepoint(Name);
    }


        /// <summary>
        /// The default close action is set to rollback here, matching the DefaultValue declared on
        /// DefaultCloseAction below.
        /// </summary>
        public TUniTransaction(Component AOwner): base(AOwner)
        {
            FSpecificOptions = new TUniTransactionSpecificOptions(this, new TGetUniProviderFunc(GetProvider));
            FDefaultCloseAction = TCRTransactionAction.taRollback;

        }
    
    /// <summary>
    /// The options holder is freed before the base disposal, and Disposed_ makes later calls do
    /// nothing.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FSpecificOptions.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// As with the savepoints, the active check comes before the base commit; Rollback below
    /// follows the same order.
    /// </summary>
    public override void Commit()
    {
      CheckActive();
      base.Commit();
    }
    public override void Rollback()
    {
      CheckActive();
      base.Rollback();
    }
    /// <summary>
    /// Unlike Commit, no CheckActive call is made here before the retaining commit; the same holds
    /// for RollbackRetaining.
    /// </summary>
    public void CommitRetaining()
    {
      DoCommitRetaining();
    }
    public void RollbackRetaining()
    {
      DoRollbackRetaining();
    }
    /// <summary>
    /// Goes through the DoSavepoint override, so the active check still runs.
    /// </summary>
    public void Savepoint(string Name)
    {
      DoSavepoint(Name);
    }
    public void ReleaseSavePoint(string Name)
    {
      DoReleaseSavepoint(Name);
    }
    public void RollbackToSavepoint(string Name)
    {
      DoRollbackToSavepoint(Name);
    }
    /// <summary>
    /// The parameter type limits added and removed connections to TUniConnection.
    /// </summary>
    public void AddConnection(TUniConnection Connection)
    {
      DoAddConnection(Connection);
    }
    public void RemoveConnection(TUniConnection Connection)
    {
      DoRemoveConnection(Connection);
    }
        /// <summary>
        /// IndexerName exposes the indexer as Connections to other .NET languages; it returns null
        /// for entries that are not TUniConnection.
        /// </summary>
        [IndexerName("Connections")]
        [Browsable(false)]
        public TUniConnection this[int Index]
        {
            get
            {
                TUniConnection Result = GetConnection(Index);
                return Result;
            }
        }

    [Browsable(false)]
    public new int ConnectionsCount
    {
      get
      {
                int Result = base.ConnectionsCount;
                return Result;
        }
    }


        /// <summary>
        /// Typed accessors for the default connection; reading gives null when the stored
        /// connection is of another type.
        /// </summary>
        public TUniConnection get_DefaultConnection()
        {
            TUniConnection Result = GetDefaultConnection();
            return Result;
        }

        public void set_DefaultConnection(TUniConnection Value)
        {
            SetDefaultConnection(Value);
        }

        /// <summary>
        /// Returns IsInternalTrStored unchanged.
        /// </summary>
        public bool stored_DefaultConnection()
        {
            bool Result = IsInternalTrStored();
            return Result;
        }

        /// <summary>
        /// The getter returns the live list, and assigning copies the entries rather than replacing
        /// the list.
        /// </summary>
        [Browsable(true)]
        public TSpecificOptionsList SpecificOptions
        {
            get
            {
                TSpecificOptionsList Result = GetSpecificOptions();
                return Result;
            }
            [param: In]
            set
            {
                SetSpecificOptions(value);
            }
        }

        /// <summary>
        /// With the native default, GetITransactionClass asks the provider for the transaction
        /// class.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(TTransactionType.ttNative)]
    public new TTransactionType TransactionType
    {
      get
      {
                TTransactionType Result = base.TransactionType;
                return Result;
            }
      set
      {
        base.TransactionType = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(TCRIsolationLevel.ilReadCommitted)]
    public new TCRIsolationLevel IsolationLevel
    {
      get
      {
                TCRIsolationLevel Result = base.IsolationLevel;
                return Result;
            }
      set
      {
        base.IsolationLevel = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(false)]
    public new bool ReadOnly
    {
      get
      {
                bool Result = base.ReadOnly;
                return Result;
            }
      set
      {
        base.ReadOnly = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(TCRTransactionAction.taRollback)]
    public new TCRTransactionAction DefaultCloseAction
    {
      get
      {
                TCRTransactionAction Result = base.DefaultCloseAction;
                return Result;
            }
      set
      {
        base.DefaultCloseAction = value;
      }

    }

        /// <summary>
        /// These accessors lock on this transaction, as do the event add and remove handlers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDATransactionErrorEvent get_OnError()
        {
            TDATransactionErrorEvent Result = base.OnError;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnError(TDATransactionErrorEvent Value)
        {
            base.OnError = Value;
        }

        public event TDATransactionErrorEvent OnError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {base.OnError += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {base.OnError -= value;}
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStart()
        {
            TNotifyEvent Result = base.get_OnStart();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStart(TNotifyEvent Value)
        {
            base.set_OnStart(Value);
        }

        public event TNotifyEvent OnStart
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {base.OnStart += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {base.OnStart -= value;}
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCommit()
        {
            TNotifyEvent Result = base.get_OnCommit();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCommit(TNotifyEvent Value)
        {
            base.set_OnCommit(Value);
        }

        public event TNotifyEvent OnCommit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {base.OnCommit += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {base.OnCommit -= value;}
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnRollback()
        {
            TNotifyEvent Result = base.get_OnRollback();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRollback(TNotifyEvent Value)
        {
            base.set_OnRollback(Value);
        }

        public event TNotifyEvent OnRollback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {base.OnRollback += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {base.OnRollback -= value;}
        }

        static TUniTransaction()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
     	}

    #region TUniTransactionFake

    [ComVisible(false)]
    [CLSCompliant(false)]
        public partial class TUniTransactionFake: Borland.Delphi.DelphiClassRef 
    {
      /// <summary>
      /// Single class-reference instance, created by the static constructor below.
      /// </summary>
      public static TUniTransactionFake FTypeInfo;

      /// <summary>
      /// Records only the instance type; unlike the other class references shown, no FClassParent
      /// is set here.
      /// </summary>
      public TUniTransactionFake()
      {
        FInstanceTypeHandle = typeof(TUniTransaction).TypeHandle;
      }
            static TUniTransactionFake()
            {
                FTypeInfo = new TUniTransaction.TUniTransactionFake();
                RuntimeHelpers.RunClassConstructor(typeof(TUniTransaction).TypeHandle);
            }
      /// <summary>
      /// Builds a transaction for the given owner, for callers that hold only this class reference.
      /// </summary>
      public virtual object CreateInstance(Component AOwner)
      {
        object Result = new TUniTransaction(AOwner);
        return Result;
      }

    }

    #endregion TUniTransactionFake

  }
}
