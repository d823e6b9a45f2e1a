/*
 * Loads rows in bulk into a database table through an internal loader object that this component
 * creates, configures and frees. Each load runs between BeginConnection and EndConnection, which
 * connect, attach the loader to the connection and, where several transactions are allowed, to a
 * transaction, and then release them. Column definitions are kept in FColumns; they are read from
 * the table, built from a dataset's fields or set by the user, and WriteColumns copies them to the
 * loader before data is sent. Rows come from an OnPutData handler, from OnGetColumnData cell by
 * cell, or from a dataset in LoadFromDataSet, after which the loader runs DoLoad and CommitData.
 * Most of the remaining members pass standard component behaviour on to shared helper routines.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
	[Borland.Delphi.TUnitNameAttribute("Devart.Dac.DALoader")]
	public partial class TDALoader : Component, IDisposable, Borland.Vcl.__nee4b568280f14116b953c323, Borland.Vcl.__n529e580687b6b2426e710764
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class bgz : DelphiClassRef
		{
			/// <summary>
			/// Class reference for TDALoader; it records the instance type handle so that the
			/// helper routines can tell which type an instance of this class reference creates.
			/// </summary>
			public bgz()
			{ 
				FInstanceTypeHandle = typeof(TDALoader).TypeHandle;
			}
			/// <summary>
			/// Builds the single shared class reference in fiw and runs TDALoader's static
			/// constructor, so the unit initialisation that TDALoader's static constructor triggers
			/// has happened before the class reference is used.
			/// </summary>
			static bgz() 
			{ 
				fiw = new bgz();
				RuntimeHelpers.RunClassConstructor(typeof(TDALoader).TypeHandle);
			}
			
			/// <summary>
			/// The column class returned here is the one the constructor passes to TDAColumns, so a
			/// derived class reference can change which column type FColumns creates.
			/// </summary>
			protected internal virtual TDAColumn.bha GetColumnClass()
			{
				TDAColumn.bha Result = TDAColumn.bha.fix;
				return Result;
			}
			
			/// <summary>
			/// Factory used through the class reference: it builds a new loader owned by Owner.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(Component Owner)
			{
				object Result = new TDALoader(Owner);
				return Result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		
		/// <summary>
		/// Only acts when the connection actually changes; the old connection stops sending free
		/// notifications and the new one starts, so Notification can clear FConnection if the
		/// connection is destroyed first.
		/// </summary>
		internal void SetConnection([In] TCustomDAConnection Value)
		{
			if (!object.Equals((object)Value, (object)FConnection))
			{
				if (FConnection != null)
				{
					FConnection.RemoveFreeNotification(this);
				}
				FConnection = Value;
				if (FConnection != null)
				{
					FConnection.FreeNotification(this);
				}
			}
		}
		
		/// <summary>
		/// Copies the given collection's items into the existing FColumns rather than replacing the
		/// collection object, which the loader keeps owning.
		/// </summary>
		internal void SetColumns([In] TDAColumns Value)
		{
			FColumns.Assign(Value);
		}
		
		/// <summary>
		/// Columns are streamed only when at least one exists, so an empty list is left out of the
		/// stored form.
		/// </summary>
		internal bool IsColumnsStored()
		{
			bool Result = FColumns.Count > 0;
			return Result;
		}
		
		/// <summary>
		/// Rebuilds FColumns from a dataset's fields, one column per writable field in field order;
		/// read-only fields get no column, which LoadFromDataSet relies on when it numbers columns.
		/// The flags mark the columns as generated from fields and not edited by the user, and
		/// FInCreation is reset in the finally block even if adding a column fails.
		/// </summary>
		internal void CreateColumnsByFields([In] TFields Fields)
		{
			FColumns.BeginUpdate();
			try
			{
				FColumns.FChangedByUser = false;
				FColumns.FInCreation = true;
				FColumns.FCreatedFromFields = true;
				FColumns.Clear();
				for (int I = 0; I < Fields.Count; I++)
				{
					TField FieldRef = Fields[I];
					if (!FieldRef.ReadOnly)
					{
						TDAColumn Column = FColumns.Add() as TDAColumn;
						Column.Name = FieldRef.FieldName;
						Column.FieldType = FieldRef.DataType;
					}
				}
			}
			finally
			{
				FColumns.FInCreation = false;
				FColumns.EndUpdate();
			}
		}
		
		protected internal virtual TCRLoader.CRLoaderClass GetInternalLoaderClass()
		{
			Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DALoader.pas", 277);
			TCRLoader.CRLoaderClass Result = TCRLoader.CRLoaderClass._instance;
			return Result;
		}
		
		/// <summary>
		/// The loader being replaced is freed before the new one is stored, so this component owns
		/// at most one internal loader at a time; the new one receives the current table name at
		/// once.
		/// </summary>
		protected internal virtual void SetInternalLoader([In] TCRLoader Value)
		{
			if (!object.Equals((object)Value, (object)FILoader))
			{
				FreeInternalLoader();
				FILoader = Value;
				if (FILoader != null)
				{
					FILoader.TableName = FTableName;
				}
			}
		}
		
		/// <summary>
		/// Creates a loader of the type GetInternalLoaderClass reports and installs it through
		/// SetInternalLoader.
		/// </summary>
		protected internal void CreateInternalLoader()
		{
			SetInternalLoader(GetInternalLoaderClass().CreateInstance() as TCRLoader);
		}
		
		protected internal void FreeInternalLoader()
		{
			FILoader?.Free();
			FILoader = null;
		}
		
		/// <summary>
		/// IsInstanceOfType is false for null, so this creates a loader when none exists and also
		/// replaces one of the wrong type, for example after a derived class reports a different
		/// loader class.
		/// </summary>
		protected internal void CheckInternalLoader()
		{
			if (!GetInternalLoaderClass().InstanceType().IsInstanceOfType(FILoader))
			{
				FreeInternalLoader();
				CreateInternalLoader();
			}
		}
		
		/// <summary>
		/// Raises OnProgress with the percentage passed in; nothing happens when no handler is set.
		/// </summary>
		protected internal void DoLoaderProgress(int Percent)
		{
			if (FOnLoaderProgress != null)
			{
				FOnLoaderProgress(this, Percent);
			}
		}
		
		/// <summary>
		/// Runs after the component is read from a stream; clearing FDesignCreate marks the
		/// component as no longer freshly dropped at design time.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			FDesignCreate = false;
		}
		/// <summary>
		/// Explicit interface members such as this one forward to the virtual method so that
		/// overrides in derived classes are used when the component is called through the
		/// interface.
		/// </summary>
		void Borland.Vcl.__nee4b568280f14116b953c323.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// For another loader, copies connection, transaction, table name, columns and
			// AutoCommit. The table name is written straight into the field, bypassing
			// SetTableName, so the target does not rebuild its columns; its existing internal
			// loader is given the name by hand. Any other destination falls back to the standard
			// persistence behaviour.
			if (Dest is TDALoader)
			{
				(Dest as TDALoader).Connection = Connection;
				(Dest as TDALoader).Transaction = Transaction;
				(Dest as TDALoader).FTableName = TableName;
				if ((Dest as TDALoader).FILoader != null)
				{
					(Dest as TDALoader).FILoader.TableName = TableName;
				}
				(Dest as TDALoader).Columns.Assign(Columns);
				(Dest as TDALoader).AutoCommit = AutoCommit;
			}
			else
			{
				TPersistentHelper.AssignTo(this, Dest);
			}
		}
		void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		/// <summary>
		/// When a linked connection or transaction is being removed, the stale reference is dropped
		/// so later loads do not use a freed component; the base handling then runs for every
		/// notification.
		/// </summary>
		protected internal virtual void Notification(Component Component, TOperation Operation)
		{
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals((object)Component, (object)FConnection))
				{
					FConnection = null;
				}
				else if (object.Equals((object)Component, (object)FTransaction))
				{
					FTransaction = null;
				}
			}
			TComponentHelper.Notification(this, Component, Operation);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.Notification(Component Component, TOperation Operation)
		{
			this.Notification(Component, Operation);
		}
		
		/// <summary>
		/// The order matters: connect first, then make sure the internal loader exists, then hand
		/// it the connection interface and, if the connection supports several transactions, a
		/// transaction. A missing connection throws; a missing transaction in that case reports a
		/// database error.
		/// </summary>
		protected internal virtual void BeginConnection()
		{
			TCustomDAConnection Connection = UsedConnection();
			if (Connection == null)
			{
				throw (new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined")));
			}
			TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
			CheckInternalLoader();
			FILoader.Connection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
			if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection))
			{
				TDATransaction Transaction = UsedTransaction();
				if (Transaction == null)
				{
					Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned"), null);
				}
				// Gains the transaction before passing it to the loader; EndConnection releases it
				// again.
				TDBAccessUtils.GainTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction);
				FILoader.Transaction = TDBAccessUtils.GetITransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction);
			}
		}
		
		/// <summary>
		/// Undoes BeginConnection in reverse: the transaction is released, if one was gained,
		/// before the connection is disconnected.
		/// </summary>
		protected internal virtual void EndConnection()
		{
			TCustomDAConnection Connection = UsedConnection();
			if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection))
			{
				TDATransaction Transaction = UsedTransaction();
				TDBAccessUtils.ReleaseTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction);
			}
			TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
		}
		
		/// <summary>
		/// Auto-commit applies only if both the connection and this loader have it enabled; for
		/// example a connection with auto-commit on and AutoCommit false gives false. The
		/// transaction call is made only for connections that support several transactions.
		/// </summary>
		protected internal virtual void CommitData()
		{
			TCustomDAConnection Connection = UsedConnection();
			bool UseAutoCommit = TDBAccessUtils.GetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection) && AutoCommit;
			if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection))
			{
				TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedTransaction(), UseAutoCommit);
			}
		}
		
		/// <summary>
		/// Asks OnGetColumnData for each cell, row by row starting at row 1, and passes values to
		/// the loader until the handler sets Eof. Nothing is loaded when no handler is assigned.
		/// </summary>
		protected internal virtual void InternalPutData()
		{
			object Value = default(object);
			if (FOnGetColumnData != null)
			{
				int Row = 1;
				bool Eof = false;
				while (!Eof)
				{
					for (int Col = 0; Col < FColumns.Count; Col++)
					{
						FOnGetColumnData(this, FColumns[Col], Row, ref Value, ref Eof);
						if (!Eof)
						{
							FILoader.PutColumnData(Col, Row, Value);
						}
						else
						{
							// Eof on the first column ends the data cleanly; Eof part way through
							// a row leaves the row incomplete, so its already sent values are
							// discarded.
							if (Col == 0)
							{
								break;
							}
							FILoader.DiscardRow();
							break;
						}
					}
					// Row advances only after a complete row; once Eof is set the outer loop ends.
					if (!Eof)
					{
						Row++;
					}
				}
			}
		}
		
		/// <summary>
		/// An OnPutData handler replaces the cell-by-cell OnGetColumnData path entirely; the
		/// handler is expected to send data itself, for example through PutColumnData.
		/// </summary>
		protected internal virtual void PutData()
		{
			if (FOnPutData != null)
			{
				FOnPutData(this);
			}
			else
			{
				InternalPutData();
			}
		}
		
		/// <summary>
		/// Null and empty names are treated as equal, so changing between them does nothing. After
		/// a real change the loader gets the new name, and the columns are rebuilt from the table
		/// only outside stream loading, with a connected connection, and when the user has not
		/// edited the columns; an empty name clears them instead.
		/// </summary>
		protected internal virtual void SetTableName([In] string Value)
		{
			if (string.CompareOrdinal(Value ?? string.Empty, FTableName ?? string.Empty) != 0)
			{
				FTableName = Value;
				if (FILoader != null)
				{
					FILoader.TableName = Value;
				}
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0
					&& UsedConnection() != null
					&& UsedConnection().Connected
					&& !FColumns.ChangedByUser)
				{
					if (string.IsNullOrEmpty(FTableName))
					{
						ClearColumns();
					}
					else
					{
						CreateColumns();
					}
				}
			}
		}
		
		protected internal virtual TFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			TFieldTypeMap.FieldTypeMapFactory Result = TFieldTypeMap.FieldTypeMapFactory.Instance;
			Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DALoader.pas", 675);
			return Result;
		}
		
		/// <summary>
		/// The transaction is streamed only when one is assigned.
		/// </summary>
		protected internal bool IsTransactionStored()
		{
			bool Result = FTransaction != null;
			return Result;
		}
		
		protected internal virtual TDATransaction GetTransaction()
		{
			TDATransaction Result = FTransaction;
			return Result;
		}
		
		/// <summary>
		/// Same free-notification handling as SetConnection, so a destroyed transaction is cleared
		/// by Notification.
		/// </summary>
		protected internal virtual void SetTransaction([In] TDATransaction Value)
		{
			if (!object.Equals((object)Value, (object)FTransaction))
			{
				if (FTransaction != null)
				{
					FTransaction.RemoveFreeNotification(this);
				}
				FTransaction = Value;
				if (FTransaction != null)
				{
					FTransaction.FreeNotification(this);
				}
			}
		}
		
		protected internal virtual TCustomDAConnection UsedConnection()
		{
			TCustomDAConnection Result = FConnection;
			return Result;
		}
		
		/// <summary>
		/// Picks the transaction for loading: the assigned Transaction only if the connection
		/// supports several transactions, otherwise or when none is assigned, the connection's own
		/// used transaction. Without a connection the result is null.
		/// </summary>
		protected internal virtual TDATransaction UsedTransaction()
		{
			TCustomDAConnection Connection = UsedConnection();
			TDATransaction Result;
			if (Connection != null)
			{
				if (TDBAccessUtils.IsMultipleTransactionsSupported(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection))
				{
					Result = Transaction;
				}
				else
				{
					Result = null;
				}
				if (Result == null)
				{
					Result = TDBAccessUtils.UsedTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
				}
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		
		/// <summary>
		/// Returning false makes WriteColumns rebuild the loader's column list from FColumns;
		/// derived classes can return true to merge with the columns the loader reads itself.
		/// </summary>
		protected internal virtual bool NeedRecreateColumns()
		{
			bool Result = false;
			return Result;
		}
		
		/// <summary>
		/// Copies a loader column into a component column, mapping the loader's data type to a
		/// field type through the field type map.
		/// </summary>
		protected internal virtual void ReadColumn([In] TDAColumn Column, [In] TCRLoaderColumn CRColumn)
		{
			Column.Name = CRColumn.Name;
			Column.FieldType = GetFieldTypeMapClass().GetFieldType(CRColumn.DataType);
		}
		
		/// <summary>
		/// Reverse of ReadColumn: the field type is mapped back to a data type before being stored
		/// on the loader column.
		/// </summary>
		protected internal virtual void WriteColumn([In] TDAColumn Column, [In] TCRLoaderColumn CRColumn)
		{
			CRColumn.Name = Column.Name;
			CRColumn.UpdateDataType((ushort)GetFieldTypeMapClass().GetDataType(Column.FieldType));
		}
		
		/// <summary>
		/// Empties FColumns and marks them as not edited by the user, so a later table name change
		/// may rebuild them.
		/// </summary>
		protected internal void ClearColumns()
		{
			FColumns.BeginUpdate();
			try
			{
				FColumns.FChangedByUser = false;
				FColumns.Clear();
			}
			finally
			{
				FColumns.EndUpdate();
			}
		}
		
		/// <summary>
		/// Mirrors the internal loader's columns into FColumns in the same order; this requires a
		/// loader whose columns have been filled, as CreateColumns does just before.
		/// </summary>
		protected internal void ReadColumns()
		{
			FColumns.BeginUpdate();
			try
			{
				FColumns.FChangedByUser = false;
				FColumns.FInCreation = true;
				FColumns.FCreatedFromFields = false;
				FColumns.Clear();
				for (int I = 0; I < FILoader.Columns.Count; I++)
				{
					TDAColumn Column = FColumns.Add() as TDAColumn;
					ReadColumn(Column, FILoader.Columns[I]);
				}
			}
			finally
			{
				FColumns.FInCreation = false;
				FColumns.EndUpdate();
			}
		}
		
		protected internal void WriteColumns()
		{
			int I;
			TCRLoaderColumn Column;
			int Index;
			if (!NeedRecreateColumns())
			{
				// Rebuild mode: the loader's list is cleared and gets one new column per component
				// column, created from the loader's own column class.
				FILoader.Columns.Clear();
				for (I = 0; I < Columns.Count; I++)
				{
					Column = (TObjectHelper.ClassType(FILoader) as TCRLoader.CRLoaderClass).GetColumnClass().CreateInstance() as TCRLoaderColumn;
					WriteColumn(Columns[I], Column);
					FILoader.Columns.Add(Column);
				}
			}
			else
			{
				// Merge mode: the loader first fills its columns, then each component column is
				// found by name; a found one is updated from the component column unless the
				// columns were generated from dataset fields, and a missing one is appended.
				FILoader.CreateColumns();
				for (I = 0; I < Columns.Count; I++)
				{
					Index = FILoader.Columns.GetColumnIndexByName(Columns[I].Name);
					if (Index != -1)
					{
						Column = FILoader.Columns[Index];
						if (!FColumns.FCreatedFromFields)
						{
							WriteColumn(Columns[I], Column);
						}
					}
					else
					{
						Column = (TObjectHelper.ClassType(FILoader) as TCRLoader.CRLoaderClass).GetColumnClass().CreateInstance() as TCRLoaderColumn;
						Index = FILoader.Columns.Add(Column);
						WriteColumn(Columns[I], Column);
					}
					if (Index != I)
					{
						FILoader.Columns.Move(Index, I);
					}
				}
				// Drops loader columns left beyond the component's columns, walking backwards so
				// the deletions do not shift indexes still to be visited.
				for (I = FILoader.Columns.Count - 1; I >= Columns.Count; I--)
				{
					FILoader.Columns.Delete(I);
				}
			}
		}
		
		protected internal TDATransaction Transaction
		{
			get
			{
				TDATransaction Result = GetTransaction();
				return Result;
			}
			
			set
			{
				SetTransaction(value);
			}
		}
		protected internal bool stored_Transaction()
		{
			bool Result = IsTransactionStored();
			return Result;
		}
		
		protected internal bool AutoCommit
		{
			
			get
			{
				bool Result = FAutoCommit;
				return Result;
			}
			
			set
			{
				FAutoCommit = value;
			}
		}
		
		/// <summary>
		/// Builds the column collection with the column class from this type's class reference;
		/// AutoCommit starts true, and FDesignCreate records whether the component was created in
		/// the designer.
		/// </summary>
		public TDALoader(Component Owner) : base()
		{
			TComponentHelper.Create(this, Owner);
			FColumns = new TDAColumns(this, (TObjectHelper.ClassType(this) as TDALoader.bgz).GetColumnClass());
			FAutoCommit = true;
			FDesignCreate = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing; the columns and any internal loader are freed
		/// before the base component is disposed.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FColumns.Free();
				FILoader?.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Ensures a suitable internal loader exists before passing the value on; Col is a
		/// zero-based column index.
		/// </summary>
		public virtual void PutColumnData(int Col, int Row, [In][Variant] object Value)
		{
			CheckInternalLoader();
			FILoader.PutColumnData(Col, Row, Value);
		}
		
		/// <summary>
		/// Finds the column by case-insensitive name, first match winning, and sends the value to
		/// its index; an unknown name throws an exception carrying the name.
		/// </summary>
		public void PutColumnData([In] string ColName, int Row, [In][Variant] object Value)
		{
			for (int I = 0; I < FColumns.Count; I++)
			{
				if (SysUtils.SameText(ColName, FColumns[I].Name))
				{
					PutColumnData(I, Row, Value);
					return;
				}
			}
			throw (new Exception(SysUtils.Format(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SColumnNotFound"), new object[] { ColName })));
		}
		
		/// <summary>
		/// Runs one load: with no columns defined they are read from the table, otherwise the
		/// defined ones are written to the loader. Finish and StopWait run even if putting data,
		/// loading or committing fails, and EndConnection runs in every case once BeginConnection
		/// has succeeded.
		/// </summary>
		public virtual void Load()
		{
			BeginConnection();
			try
			{
				if (Columns.Count == 0)
				{
					// CreateColumns makes its own BeginConnection and EndConnection calls inside
					// the connection this method already holds.
					CreateColumns();
				}
				else
				{
					WriteColumns();
				}
				try
				{
					FILoader.Prepare();
					global::Devart.Dac.Units.MemData.StartWait();
					PutData();
					FILoader.DoLoad();
					CommitData();
				}
				finally
				{
					FILoader.Finish();
					global::Devart.Dac.Units.MemData.StopWait();
				}
			}
			finally
			{
				EndConnection();
			}
		}
		
		/// <summary>
		/// Fills the loader's column list from the target table and copies it into FColumns, inside
		/// its own connection scope.
		/// </summary>
		public void CreateColumns()
		{
			BeginConnection();
			try
			{
				FILoader.CreateColumns();
				ReadColumns();
			}
			finally
			{
				EndConnection();
			}
		}
		
		/// <summary>
		/// Loads every record of a dataset. The dataset's active state, position and control
		/// updates are restored in a finally block, and the connection is released in an outer one.
		/// </summary>
		public void LoadFromDataSet(TDataSet DataSet)
		{
			hy Info = default(hy);
			Info.DataSet = DataSet;
			BeginConnection();
			try
			{
				if (Info.DataSet == null)
				{
					throw (new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataSetNotDefined")));
				}
				// Saved before Open so the dataset can be returned to closed if it was closed.
				bool OldState = Info.DataSet.Active;
				IntPtr Bookmark = IntPtr.Zero;
				try
				{
					Info.DataSet.DisableControls();
					Bookmark = Info.DataSet.GetBookmark();
					Info.DataSet.Open();
					Info.DataSet.First();
					int[] OldColNo = Info.ColNo;
					Info.ColNo = new int[Info.DataSet.FieldCount];
					// Any earlier mapping entries are kept, up to the shorter of the old length
					// and the new field count.
					if ((OldColNo != null) && ((Info.DataSet.FieldCount > 0) && (OldColNo.Length > 0)))
					{
						int CopyCount = ((OldColNo.Length < Info.DataSet.FieldCount) ? OldColNo.Length : Info.DataSet.FieldCount);
						if (CopyCount > 0)
						{
							Array.Copy(OldColNo, Info.ColNo, CopyCount);
						}
					}
					// With no columns defined they are built from the dataset's fields and each
					// writable field is sent to its column in order, read-only fields being
					// skipped. Otherwise fields are paired with columns by name.
					if (Columns.Count == 0)
					{
						CreateColumnsByFields(Info.DataSet.Fields);
						int ColIndex = 0;
						for (int I = 0; I < Info.DataSet.FieldCount; I++)
						{
							if (Info.DataSet.Fields[I].ReadOnly)
							{
								Info.ColNo[I] = -1;
							}
							else
							{
								Info.ColNo[I] = ColIndex++;
							}
						}
					}
					else
					{
						// Case-insensitive name match; fields without a matching column get -1 and
						// are skipped during the copy.
						MatchColumnsByName(this, ref Info);
					}
					// The mapping above must be built before the columns are written, because with
					// no columns they are first created from the fields.
					WriteColumns();
					// Set only once Prepare succeeds, so Finish is called only for a loader that
					// was prepared.
					bool PrepaireDone = false;
					global::Devart.Dac.Units.MemData.StartWait();
					try
					{
						Info.DataSet.First();
						// The record count is passed to Prepare and also serves as the divisor for
						// progress.
						int RecordCount = Info.DataSet.RecordCount;
						FILoader.Prepare(RecordCount);
						PrepaireDone = true;
						while (!Info.DataSet.Eof)
						{
							object V = default(object);
							for (int I = 0; I < Info.DataSet.FieldCount; I++)
							{
								if (Info.ColNo[I] >= 0)
								{
									TField Field = Info.DataSet.Fields[I];
									// For blob fields of this component family's own datasets, the
									// value is taken as the shared object straight from the record
									// buffer, or as Null, and sent directly to the loader;
									// continue then skips the general Field.Value path for that
									// field.
									if (Info.DataSet is TCustomDADataSet)
									{
										TCustomDADataSet CustomDADataSet = Info.DataSet as TCustomDADataSet;
										TFieldDesc FieldDesc = CustomDADataSet.GetFieldDesc(Field);
										if (FieldDesc != null)
										{
											TCRRecordSet RecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Info.DataSet as TCustomDADataSet);
											if (FieldDesc.IsBlob)
											{
												bool IsNull = RecordSet.GetNull(FieldDesc, CustomDADataSet.ActiveBuffer());
												TSharedObject O = RecordSet.GetObject(FieldDesc, CustomDADataSet.ActiveBuffer());
												if (IsNull)
												{
													V = Variants.Null();
												}
												else
												{
													V = O;
												}
												FILoader.PutColumnData(Info.ColNo[I], Info.DataSet.RecNo, V);
												continue;
											}
										}
									}
									// Other fields go through PutColumnData, which checks the
									// internal loader first; the dataset's RecNo is used as the
									// loader row number.
									V = Field.Value;
									PutColumnData(Info.ColNo[I], Info.DataSet.RecNo, V);
								}
							}
							// Percent done after each record, rounded: for example record 3 of 8
							// gives 300/8 = 37.5, which Math.Round turns into 38.
							DoLoaderProgress(checked((int)System.Math.Round((double)(Info.DataSet.RecNo * 100) / (double)RecordCount)));
							Info.DataSet.Next();
						}
						FILoader.DoLoad();
						CommitData();
					}
					finally
					{
						if (PrepaireDone)
						{
							FILoader.Finish();
						}
						global::Devart.Dac.Units.MemData.StopWait();
					}
				}
				finally
				{
					// Restores the saved active state, returns to the bookmarked record, frees the
					// bookmark and re-enables controls, whether or not loading succeeded.
					Info.DataSet.Active = OldState;
					Info.DataSet.GotoBookmark(Bookmark);
					Info.DataSet.FreeBookmark(ref Bookmark);
					Info.DataSet.EnableControls();
				}
			}
			finally
			{
				EndConnection();
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TCustomDAConnection Connection
		{
			
			get
			{
				TCustomDAConnection Result = FConnection;
				return Result;
			}
			
			set
			{
				SetConnection(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string TableName
		{
			
			get
			{
				string Result = FTableName;
				return Result;
			}
			
			[param: In]
			set
			{
				SetTableName(value);
			}
		}
		
		public TDAColumns Columns
		{
			get
			{
				TDAColumns Result = FColumns;
				return Result;
			}
			
			set
			{
				SetColumns(value);
			}
		}
		public bool stored_Columns()
		{
			bool Result = IsColumnsStored();
			return Result;
		}
		
		/// <summary>
		/// Accessors are synchronized on the instance, so reads and writes of the handler field do
		/// not interleave across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDAPutDataEvent get_OnPutData()
		{
			TDAPutDataEvent Result = FOnPutData;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPutData([In]TDAPutDataEvent Value)
		{
			FOnPutData = Value;
		}
		
		/// <summary>
		/// Holds a single handler: adding replaces any earlier one, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TDAPutDataEvent OnPutData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPutData(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnPutData() == (object)value)
				{
					set_OnPutData(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetColumnDataEvent get_OnGetColumnData()
		{
			TGetColumnDataEvent Result = FOnGetColumnData;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetColumnData([In]TGetColumnDataEvent Value)
		{
			FOnGetColumnData = Value;
		}
		
		/// <summary>
		/// Same single-handler behaviour as OnPutData; this handler is used by InternalPutData only
		/// when no OnPutData handler is set.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TGetColumnDataEvent OnGetColumnData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetColumnData(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetColumnData() == (object)value)
				{
					set_OnGetColumnData(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TLoaderProgressEvent get_OnProgress()
		{
			TLoaderProgressEvent Result = FOnLoaderProgress;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnProgress([In]TLoaderProgressEvent Value)
		{
			FOnLoaderProgress = Value;
		}
		
		/// <summary>
		/// Same single-handler behaviour; the handler receives the percentages computed in
		/// LoadFromDataSet.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TLoaderProgressEvent OnProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnProgress(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnProgress() == (object)value)
				{
					set_OnProgress(null);
				}
			}
		}
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		public string Name
		{
			[return: TComponentName]
			get
			{
				string Result = GetName();
				return Result;
			}
			
			[param: In, TComponentName]
			set
			{
				SetName(value);
			}
		}
		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		[System.ComponentModel.Browsable(true)][Variant]
		public object Tag
		{
			[return: Variant]
			
			get
			{
				object Result = GetTag();
				return Result;
			}
			
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		void Borland.Vcl.__nee4b568280f14116b953c323.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(bgz Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(bgz Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)][return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(bgz Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(bgz Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(bgz Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(bgz Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(bgz Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Running the unit's static constructor first ensures its initialisation has happened
		/// before any TDALoader is used.
		/// </summary>
		static TDALoader()
		{ 
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DALoader).TypeHandle);
		}
		
		/// <summary>
		/// Fills Data.ColNo with, for each dataset field, the index of the first column whose name
		/// matches case-insensitively, or -1 when none does; for example fields ID, Name against
		/// columns NAME gives -1, 0.
		/// </summary>
		private static void MatchColumnsByName([In]TDALoader Self, [In]ref hy Data)
		{
			for (int FieldIndex = 0; FieldIndex < Data.DataSet.FieldCount; FieldIndex++)
			{
				// Reset first so a field that matches no column stays marked as skipped.
				Data.ColNo[FieldIndex] = -1;
				string FieldName = Data.DataSet.Fields[FieldIndex].FieldName;
				for (int ColumnIndex = 0; ColumnIndex < Self.FColumns.Count; ColumnIndex++)
				{
					if (SysUtils.SameText(FieldName, Self.FColumns[ColumnIndex].Name))
					{
						Data.ColNo[FieldIndex] = ColumnIndex;
						break;
					}
				}
			}
		}
	}
}
