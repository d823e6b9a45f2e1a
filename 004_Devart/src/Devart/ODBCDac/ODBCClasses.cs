/*
 * Defines the ODBC parameter, transaction and metadata classes with their factories. It also lets
 * a record set read the result of an ODBC catalog function instead of a query.
 * TODBCMetaDataRecordSet creates a TODBCMetaDataCommand, and the caller fills its MetaDataKind and
 * MetaDataArgs before opening the record set. The command's Prepare and Execute then call the
 * catalog function on its statement handle. After base preparation the record set switches its
 * command type to a cursor, so the rows are fetched like a query's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCParamDesc : TParamDesc
	{
		/// <summary>Date-time values are sent with their milliseconds.</summary>
		protected internal bool FEnableMSec = true;

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ODBCParamDescFactory : TParamDesc.SelfClass
		{
			public static new ODBCParamDescFactory Instance;

			public ODBCParamDescFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCParamDesc).TypeHandle;
				this.FClassParent = TParamDesc.SelfClass.Instance;
			}

			static ODBCParamDescFactory()
			{
				ODBCParamDescFactory.Instance = new ODBCParamDescFactory();
				// Instance exists before TODBCParamDesc's static constructor is forced, as in the
				// other factories here.
				RuntimeHelpers.RunClassConstructor(typeof(TODBCParamDesc).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCParamDesc();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCMetaDataRecordSet : TODBCRecordSet
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ODBCMetaDataRecordSetFactory : TODBCRecordSet.ODBCRecordSetClass
		{
			public static new ODBCMetaDataRecordSetFactory Instance;

			public ODBCMetaDataRecordSetFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCMetaDataRecordSet).TypeHandle;
				this.FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
			}

			static ODBCMetaDataRecordSetFactory()
			{
				ODBCMetaDataRecordSetFactory.Instance = new ODBCMetaDataRecordSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaDataRecordSet).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCMetaDataRecordSet();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCMetaDataCommand : TODBCCommand
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ODBCMetaDataCommandFactory : TODBCCommand.ODBCCommandFactory
		{
			public static new ODBCMetaDataCommandFactory Instance;

			public ODBCMetaDataCommandFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCMetaDataCommand).TypeHandle;
				this.FClassParent = TODBCCommand.ODBCCommandFactory.SharedInstance;
			}

			static ODBCMetaDataCommandFactory()
			{
				ODBCMetaDataCommandFactory.Instance = new ODBCMetaDataCommandFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaDataCommand).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCMetaDataCommand();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TMetaDataArgs
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaDataArgsFactory : DelphiClassRef
		{
			public static MetaDataArgsFactory Instance;

			public MetaDataArgsFactory()
			{
				// This factory has no parent link. It only records its type and builds new
				// argument objects through CreateMetaDataArgs.
				this.FInstanceTypeHandle = typeof(TMetaDataArgs).TypeHandle;
			}

			static MetaDataArgsFactory()
			{
				MetaDataArgsFactory.Instance = new MetaDataArgsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMetaDataArgs).TypeHandle);
			}

			public virtual object CreateMetaDataArgs()
			{
				object result = new TMetaDataArgs();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCTransaction : TCRTransaction
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCTransactionFactory : TCRTransaction.TransactionClass
		{
			public static new ODBCTransactionFactory Instance;

			public ODBCTransactionFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCTransaction).TypeHandle;
				this.FClassParent = TCRTransaction.TransactionClass.Instance;
			}

			static ODBCTransactionFactory()
			{
				ODBCTransactionFactory.Instance = new ODBCTransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCTransaction).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCTransaction();
				return result;
			}
		}
	}
	/// <summary>The catalog function a metadata command calls instead of running SQL.</summary>
	public enum TODBCMetaDataKind { mkSpecialColumns }

	public partial class TODBCMetaDataCommand
	{
		/// <summary>
		/// Defaults to mkSpecialColumns, the only member. CallCatalogFunction does nothing for any
		/// other value.
		/// </summary>
		public TODBCMetaDataKind MetaDataKind;
		/// <summary>
		/// Created together with the command and filled in place by callers such as GetDBKeyList
		/// before the record set is opened.
		/// </summary>
		public TMetaDataArgs MetaDataArgs = new TMetaDataArgs();

		/// <summary>
		/// Calls the catalog function on a fresh statement; its result set is then described and
		/// fetched like a query's.
		/// </summary>
		public override void Prepare()
		{
			// A statement that is already prepared or open is left as it is.
			if (GetCursorState() != TCursorState.csInactive)
				return;
			// The handle is allocated before the catalog call and freed again if the call throws.
			// The cursor state is then never set, so a failed Prepare leaves the command inactive.
			AllocStmt();
			try
			{
				CallCatalogFunction();
			}
			catch
			{
				FreeStmt();
				throw;
			}
			SetCursorState(TCursorState.csPrepared);
		}

		/// <summary>Runs the catalog function again when the statement was prepared earlier.</summary>
		public override void Execute(int Iters = 1)
		{
			if (!GetPrepared())
				Prepare();
			else
			{
				// The open cursor has to be closed before the same statement handle can run the
				// catalog function again.
				Cli().SQLCloseCursor(FStmt);
				CallCatalogFunction();
			}
			// A catalog call affects no rows, so the count is reset after either path.
			FRowsAffected = 0;
		}

		private void CallCatalogFunction()
		{
			TMetaDataArgs A = MetaDataArgs;
			switch (MetaDataKind)
			{
				case TODBCMetaDataKind.mkSpecialColumns:
					// Param1 to Param3 are passed as ushort. Empty catalog and schema names go in
					// as null with length 0, while the table name is passed as given.
					Check(Cli().SQLSpecialColumns(FStmt, (ushort)A.Param1, NullIfEmpty(A.CatalogName), NameLength(A.CatalogName),
						NullIfEmpty(A.SchemaName), NameLength(A.SchemaName), A.ObjectName, NameLength(A.ObjectName), (ushort)A.Param2, (ushort)A.Param3));
					break;
			}
		}

		private static string NullIfEmpty(string S)
		{
			// Null and empty strings both become null, so the catalog call receives no name rather
			// than an empty one.
			return string.IsNullOrEmpty(S) ? null : S;
		}

		private static short NameLength(string S)
		{
			// The length is in characters, and 0 for null or empty names.
			return (short)(string.IsNullOrEmpty(S) ? 0 : S.Length);
		}
	}

	public partial class TODBCMetaDataRecordSet
	{
		internal protected override void CreateCommand()
		{
			// Because of this, callers can cast GetCommand() of a metadata record set to
			// TODBCMetaDataCommand.
			SetCommand(new TODBCMetaDataCommand());
		}

		/// <summary>The catalog function always gives a result set.</summary>
		internal protected override void InternalPrepare()
		{
			base.InternalPrepare();
			CommandType = TCommandType.ctCursor;
		}
	}
}
