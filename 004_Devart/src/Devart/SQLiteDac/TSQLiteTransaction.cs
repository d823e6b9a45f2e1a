using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
	/// <summary>
	/// Transaction of a SQLite connection: BEGIN, COMMIT and ROLLBACK (and savepoints) run as
	/// statements on the connection's internal command.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
	public class TSQLiteTransaction : Devart.Dac.TCRTransaction
	{
		internal TSQLiteConnection GetSQLiteConnection()
		{
			if (ConnectionsCount == 0)
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
			return GetConnection(0) as TSQLiteConnection;
		}

		public override void StartTransaction()
		{
			GetSQLiteConnection().ExecCommand("BEGIN");
			FActive = true;
		}

		public override void Commit()
		{
			GetSQLiteConnection().ExecCommand("COMMIT");
			FActive = false;
		}

		public override void Rollback()
		{
			// a ROLLBACK fails when the server has already ended the transaction (ON CONFLICT ROLLBACK,
			// RAISE(ROLLBACK), SQLITE_FULL): it is ended here too
			FActive = false;
			GetSQLiteConnection().ExecCommand("ROLLBACK");
		}

		public override void Savepoint(string Name)
		{
			GetSQLiteConnection().ExecCommand("SAVEPOINT " + Name);
		}

		public override void ReleaseSavepoint(string Name)
		{
			GetSQLiteConnection().ExecCommand("RELEASE SAVEPOINT " + Name);
		}

		public override void RollbackToSavepoint(string Name)
		{
			GetSQLiteConnection().ExecCommand("ROLLBACK TO SAVEPOINT " + Name);
		}

		public TSQLiteTransaction() : base()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SQLiteTransactionFactory : Devart.Dac.TCRTransaction.TransactionClass
		{
			public static new SQLiteTransactionFactory Instance;

			static SQLiteTransactionFactory()
			{
				Instance = new SQLiteTransactionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTransaction).TypeHandle);
			}

			public SQLiteTransactionFactory()
			{
				FInstanceTypeHandle = typeof(TSQLiteTransaction).TypeHandle;
				FClassParent = Devart.Dac.TCRTransaction.TransactionClass.Instance;
			}

			public override object CreateInstance()
			{
				object result = new TSQLiteTransaction();
				return result;
			}
		}
	}

	/// <summary>
	/// Error raised by the SQLite engine: the extended result code and SQLite's message.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteErrorUni")]
	public class ESQLiteError : Devart.Dac.EDAError
	{
		public ESQLiteError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
		{
		}

		public void Free()
		{
			TObjectHelper.Free((object)this);
		}
	}

	/// <summary>
	/// The user functions of a connection, registered with SQLite each time it connects.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
	public class TSQLiteFunctionManager : IDisposable
	{
		internal TSQLiteConnection FConnection;
		internal System.Collections.Generic.List<TCustomLiteFunctionDesc> FFunctionList = new System.Collections.Generic.List<TCustomLiteFunctionDesc>();
		protected internal bool Disposed_;

		public TSQLiteFunctionManager(TSQLiteConnection Connection)
		{
			FConnection = Connection;
		}

		public void RegistrAllFunctions()
		{
			for (int i = 0; i < FFunctionList.Count; i++)
				FFunctionList[i].RegisterFunction();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				for (int i = 0; i < FFunctionList.Count; i++)
					FFunctionList[i].Free();
				FFunctionList.Clear();
				Disposed_ = true;
			}
		}

		public void Free()
		{
			TObjectHelper.Free((object)this);
		}
	}

	/// <summary>
	/// The declared type of a result column as DescribeFieldDesc parses it.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct DeclaredTypeInfo
	{
		public string DataTypeName;
	}

	public enum TIndexType
	{
	}

	/// <summary>
	/// A metadata record set and the record buffer its values are read into.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct RecordBufferContext
	{
		public TData MetaData;
		public IntPtr RecBuf;
	}

	/// <summary>
	/// The record sets of a dataset and of its update query, whose properties are copied across.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct RecordSetPair
	{
		public TCRRecordSet SourceRecordSet;
		public TCRRecordSet DestRecordSet;
	}
}
