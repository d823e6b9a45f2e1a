/*
 * Supplies a typed collection of parameter descriptions and the encryption settings that belong to
 * one TCustomDADataSet. TDAParamsInfo wraps TCollection so items come back as TDAParamInfo.
 * TDAEncryption holds an encryptor and a field list for its owner, and pushes each change into the
 * owner's FIRecordSet when that record set exists. EncryptDataSet rewrites every modifiable field
 * of every record inside a transaction, so the record set stores them through the current
 * encryptor. Each static constructor first runs the DBAccess unit's class constructor, and each
 * Meta class keeps one instance of itself in a static field.
 */
namespace Devart.Dac
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.IO;
	using Borland.Delphi;
	using Borland.Vcl;

	// TKeyAndDataFields
	[StructLayout(LayoutKind.Auto)]
	public partial struct TKeyAndDataFields
	{
		
		/// <summary>
		/// Running the DBAccess unit's class constructor here makes unit initialization come before
		/// any use of this struct.
		/// </summary>
		static TKeyAndDataFields()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
	
	// TDAParamsInfo
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAParamsInfo : TCollection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTDAParamsInfo : TCollection.__n9b6f30f05d18bef4c68d63d9
		{
			
			/// <summary>
			/// Records TDAParamsInfo as the instance type and TCollection's metaclass as the
			/// parent, so class queries made through this metaclass resolve to the collection.
			/// </summary>
			public MetaTDAParamsInfo()
			{
				FInstanceTypeHandle = typeof(TDAParamsInfo).TypeHandle;
				FClassParent = TCollection.__n9b6f30f05d18bef4c68d63d9.__nb235c1e93c71e7796b98d39c;
				return;
			}
			
			/// <summary>
			/// Stores the shared metaclass instance first, then runs TDAParamsInfo's class
			/// constructor, which in turn runs the DBAccess unit's initialization.
			/// </summary>
			static MetaTDAParamsInfo()
			{
				Devart.Dac.TDAParamsInfo.MetaTDAParamsInfo.fbb = new Devart.Dac.TDAParamsInfo.MetaTDAParamsInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAParamsInfo).TypeHandle);
				return;
			}
			
			/// <summary>
			/// Creates a collection bound to the given item class and returns it as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307([TAliasType(typeof(TCollectionItem.__n60825413b35711fca7359582))]TCollectionItem.__n60825413b35711fca7359582 ItemClass)
			{
				object Result = new Devart.Dac.TDAParamsInfo(ItemClass);
				return Result;
			}
		}
		
		
		/// <summary>
		/// The 'as' cast yields null, rather than throwing, when the base item is not a
		/// TDAParamInfo.
		/// </summary>
		protected internal TDAParamInfo GetItem(int Index)
		{
			TDAParamInfo Result = base.GetItem(Index) as TDAParamInfo;
			return Result;
		}
		
		protected internal void SetItem(int Index, TDAParamInfo Value)
		{
			base.SetItem(Index, Value);
			return;
		}
		
		/// <summary>
		/// Indexer over GetItem and SetItem; index range handling is whatever the base TCollection
		/// methods do.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TDAParamInfo this[int Index]
		{
			get
			{
				TDAParamInfo Result = this.GetItem(Index);
				return Result;
			}
			set
			{
				this.SetItem(Index, value);
				return;
			}
		}
		
		static TDAParamsInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		/// <summary>
		/// Only passes the item class to TCollection; no state of its own is set.
		/// </summary>
		public TDAParamsInfo([TAliasType(typeof(TCollectionItem.__n60825413b35711fca7359582))]TCollectionItem.__n60825413b35711fca7359582 ItemClass) : 
				base(ItemClass)
		{
			return;
		}
	}
	
	// TDAEncryption
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAEncryption : MarshalByRefObject, __n529e580687b6b2426e710764
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTDAEncryption : __na21253d601aa31a4612b438b
		{
			
			public MetaTDAEncryption()
			{
				FInstanceTypeHandle = typeof(TDAEncryption).TypeHandle;
				return;
			}
			
			/// <summary>
			/// Builds the single metaclass instance, then forces TDAEncryption's static constructor
			/// so unit initialization also runs.
			/// </summary>
			static MetaTDAEncryption()
			{
				Devart.Dac.TDAEncryption.MetaTDAEncryption.fbd = new Devart.Dac.TDAEncryption.MetaTDAEncryption();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAEncryption).TypeHandle);
				return;
			}
			
			/// <summary>
			/// Creates an encryption object bound to the given owner dataset.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(TCustomDADataSet Owner)
			{
				object Result = new Devart.Dac.TDAEncryption(Owner);
				return Result;
			}
		}
		
		
		/// <summary>
		/// Does nothing when the value equals the current encryptor. Otherwise the free
		/// notification moves from the old encryptor to the new one, and the owner's record set, if
		/// created, gets the new encryptor. Disconnect(true) runs even when switching from or to
		/// null.
		/// </summary>
		internal void SetEncryptor(TCREncryptor Value)
		{
			if (!object.Equals(this.FEncryptor, Value))
			{
				if (this.FEncryptor != null)
				{
					this.FEncryptor.RemoveFreeNotification(this.FOwner);
				}
				this.FOwner.Disconnect(true);
				this.FEncryptor = Value;
				if (Value != null)
				{
					this.FEncryptor.FreeNotification(this.FOwner);
				}
				if (this.FOwner.FIRecordSet != null)
				{
					this.FOwner.FIRecordSet.Encryptor = this.FEncryptor;
				}
			}
			return;
		}
		
		/// <summary>
		/// Acts only when the comparison result is nonzero. CheckInactive requires a closed owner,
		/// and an existing record set receives the new list as property id 56, wrapped in a
		/// variant.
		/// </summary>
		internal void SetFields([In]string Value)
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FFields, Value) != 0)
			{
				this.FOwner.CheckInactive();
				this.FFields = Value;
				if (this.FOwner.FIRecordSet != null)
				{
					this.FOwner.FIRecordSet.SetProp(56, (object)Borland.Vcl.VariantHelper.op_Implicit(this.FFields));
				}
			}
			return;
		}
		
		/// <summary>
		/// Copies through the public properties, so the target's setters run, with their disconnect
		/// and inactive-state checks. Targets of any other type go to the default helper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			if ((Dest is TDAEncryption) != false)
			{
				(Dest as TDAEncryption).Encryptor = this.Encryptor;
				(Dest as TDAEncryption).Fields = this.Fields;
			}
			else
			{
				TPersistentHelper.AssignTo(this, Dest);
			}
			return;
		}
		
		void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		/// <summary>
		/// Returns false for a null descriptor or when the owner reports no active record buffer;
		/// otherwise the record set answers for that buffer, so the result concerns the current
		/// record.
		/// </summary>
		protected internal bool IsFieldEncrypted(TFieldDesc FieldDesc)
		{
			bool Result;
			IntPtr RecBuf;
			if (FieldDesc != null && this.FOwner.GetActiveRecBuf(out RecBuf))
			{
				Result = this.FOwner.FIRecordSet.GetEncrypted(FieldDesc, RecBuf);
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		/// <summary>
		/// The encryptor and field list start unset, so EncryptDataSet fails until both are
		/// assigned.
		/// </summary>
		public TDAEncryption(TCustomDADataSet Owner)
		{
			TPersistentHelper.Create(this);
			this.FOwner = Owner;
		}
		
		/// <summary>
		/// Returns false without any lookup while the owner has no record set; otherwise it
		/// resolves the name and defers to the descriptor overload.
		/// </summary>
		public bool IsFieldEncrypted([In]string FieldName)
		{
			bool Result;
			TFieldDesc FieldDesc = null;
			if (this.FOwner.FIRecordSet != null)
			{
				FieldDesc = this.FOwner.GetFieldDesc(FieldName);
				Result = this.IsFieldEncrypted(FieldDesc);
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		/// <summary>
		/// Same as the name overload, but looks the descriptor up by field number.
		/// </summary>
		public bool IsFieldEncrypted(int FieldNo)
		{
			bool Result;
			TFieldDesc FieldDesc = null;
			if (this.FOwner.FIRecordSet != null)
			{
				FieldDesc = this.FOwner.GetFieldDesc(FieldNo);
				Result = this.IsFieldEncrypted(FieldDesc);
			}
			else
			{
				Result = false;
			}
			return Result;
		}
		
		/// <summary>
		/// Before any work, each of these must hold: the owner is active and in dsBrowse, it has no
		/// pending updates, an encryptor is set and the field list is not empty. Each failed check
		/// raises a database error naming the owner.
		/// </summary>
		public void EncryptDataSet([DefaultParameterValue(true)]bool AutoCommitExplicitTransaction)
		{
			this.FOwner.CheckActive();
			if (this.FOwner.State != TDataSetState.dsBrowse)
			{
				Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataSetMustBeInState"), new object[]{Borland.Vcl.Units.TypInfo.GetEnumName(typeof(TDataSetState), (int)TDataSetState.dsBrowse)}, this.FOwner);
			}
			if (this.FOwner.UpdatesPending != false)
			{
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataSetMustNotHavePendingUpdates"), this.FOwner);
			}
			if (this.FOwner.Encryption.Encryptor == null)
			{
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SEncryptorNotDefined"), this.FOwner);
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FOwner.Encryption.Fields, "") == 0)
			{
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SEncrFieldsNotDefined"), this.FOwner);
			}
			// Starts at IntPtr.Zero so the outer finally has a defined value even if GetBookmark
			// throws.
			IntPtr BookmarkPointer = IntPtr.Zero;
			try
			{
				BookmarkPointer = ((TMemDataSet)this.FOwner).GetBookmark();
				this.FOwner.DisableControls();
				// Saved here and restored in the inner finally, so the caller's option survives
				// both success and failure.
				bool SaveUpdateAllFields = this.FOwner.Options.UpdateAllFields;
				TDATransaction Transaction = this.FOwner.UsedUpdateTransaction();
				try
				{
					// True only when this method starts the transaction itself; that flag later
					// chooses between a full commit or rollback and the retaining variants.
					bool NeedCommit = !Transaction.Active;
					if (NeedCommit)
					{
						Transaction.StartTransaction();
					}
					try
					{
						// Set so that each Post runs with UpdateAllFields on, even though no field
						// value actually changes.
						this.FOwner.Options.UpdateAllFields = true;
						this.FOwner.First();
						while (!this.FOwner.Eof)
						{
							this.FOwner.Edit();
							{
								// Assigning each modifiable field its own value marks it as
								// edited, so Post writes it back through the record set. With
								// FieldCount 3 the bound becomes 3 and indices 0, 1 and 2 are
								// visited; with FieldCount 0 the loop is skipped.
								int FieldCnt_1 = this.FOwner.FieldCount - 1;
								int FieldCnt = 0;
								if (FieldCnt <= FieldCnt_1)
								{
									FieldCnt_1++;
									do
									{
										if (this.FOwner.Fields[FieldCnt].CanModify)
										{
											this.FOwner.Fields[FieldCnt].Value = this.FOwner.Fields[FieldCnt].Value;
										}
										FieldCnt++;
									}
									while (FieldCnt != FieldCnt_1);
								}
							}
							((TMemDataSet)this.FOwner).Post();
							this.FOwner.Next();
						}
						// Cached changes must be applied before the commit, or the commit would
						// not include them.
						if (this.FOwner.CachedUpdates != false)
						{
							this.FOwner.ApplyUpdates();
						}
						// Commits only when this method opened the transaction or the caller asked
						// for it; otherwise the caller's transaction is left open.
						if ((NeedCommit || AutoCommitExplicitTransaction) != false)
						{
							// When the connection supports multiple transactions, a caller's
							// transaction gets a retaining commit that keeps its context open.
							if (!this.FOwner.Connection.IsMultipleTransactionsSupported() || NeedCommit)
							{
								Transaction.Commit();
							}
							else
							{
								Transaction.DoCommitRetaining();
							}
							if (this.FOwner.CachedUpdates != false)
							{
								this.FOwner.CommitUpdates();
							}
						}
					}
					catch (Exception Ex)
					{
						// Non-Exception throwables arrive wrapped, so the inner object is taken
						// out before it is stored in the unit-level variable.
						object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : (object)Ex;
						Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
						// Undoes cached changes, then rolls back with the same full or retaining
						// choice as the commit path. The bare throw rethrows the original
						// exception.
						if (this.FOwner.CachedUpdates != false)
						{
							this.FOwner.CancelUpdates();
						}
						if (!this.FOwner.Connection.IsMultipleTransactionsSupported() || NeedCommit)
						{
							Transaction.Rollback();
						}
						else
						{
							Transaction.DoRollbackRetaining();
						}
						throw;
					}
				}
				finally
				{
					this.FOwner.Options.UpdateAllFields = SaveUpdateAllFields;
				}
			}
			finally
			{
				// Runs on success and failure alike: it returns to the saved record, frees the
				// bookmark and re-enables the controls disabled above.
				this.FOwner.GotoBookmark(BookmarkPointer);
				((TMemDataSet)this.FOwner).FreeBookmark(ref BookmarkPointer);
				this.FOwner.EnableControls();
			}
			return;
		}
		
		/// <summary>
		/// Hidden from the property browser; writes go through SetEncryptor and its disconnect
		/// logic.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TCREncryptor Encryptor
		{
			get
			{
				TCREncryptor Result = this.FEncryptor;
				return Result;
			}
			set
			{
				this.SetEncryptor(value);
			}
		}
		
		/// <summary>
		/// Shown in the property browser; writes go through SetFields, which requires an inactive
		/// owner.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public string Fields
		{
			get
			{
				string Result = this.FFields;
				return Result;
			}
			[param: In]
			set
			{
				this.SetFields(value);
			}
		}
		
		/// <summary>
		/// Each persistence and object member from here on only forwards to TPersistentHelper or
		/// TObjectHelper, with this object or the metaclass passed in.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject Result = TPersistentHelper.GetOwner(this);
			return Result;
		}
		
		MarshalByRefObject __n529e580687b6b2426e710764.GetOwner()
		{
			MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			string Result = TPersistentHelper.GetNamePath(this);
			return Result;
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
			return Result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		/// <summary>
		/// Class-level methods are static and take the metaclass as Self, because they have no
		/// instance to work on.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(TDAEncryption.MetaTDAEncryption Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TDAEncryption.MetaTDAEncryption Self, [In]string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(TDAEncryption.MetaTDAEncryption Self)
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethod(4)]
		public static Type ClassInfo(TDAEncryption.MetaTDAEncryption Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TDAEncryption.MetaTDAEncryption Self, __na21253d601aa31a4612b438b AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(TDAEncryption.MetaTDAEncryption Self, [In]string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethod(4)]
		public static string MethodName(TDAEncryption.MetaTDAEncryption Self, MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Ensures that DBAccess unit initialization has run before any TDAEncryption is created.
		/// </summary>
		static TDAEncryption()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
}
