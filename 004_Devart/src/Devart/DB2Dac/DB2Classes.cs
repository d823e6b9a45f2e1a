/*
 * Registers factories for the DB2 connection, command, transaction and record set classes, each a
 * subclass of its ODBC counterpart. Each factory records the product's type handle and links
 * FClassParent to the matching ODBC factory. It creates its Instance in a static constructor and
 * then forces the product's static constructor to run. CreateInstance calls the product's
 * parameterless constructor. The command factory also supplies the DB2 type mapping rules.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2Connection : TODBCConnection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2ConnectionFactory : TODBCConnection.ODBCConnectionFactory
		{
			/// <summary>
			/// Declared with new, so it hides the ODBC factory's Instance.
			/// TODBCConnection.ODBCConnectionFactory.Instance still names the parent factory, and
			/// FClassParent is taken from it.
			/// </summary>
			public static new DB2ConnectionFactory Instance;
			public DB2ConnectionFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2Connection).TypeHandle;
				this.FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
			}

			static DB2ConnectionFactory()
			{
				DB2ConnectionFactory.Instance = new DB2ConnectionFactory();
				// Instance is assigned before TDB2Connection's static constructor is forced, so
				// that constructor sees a finished factory rather than null; the other factories
				// here follow the same order.
				RuntimeHelpers.RunClassConstructor(typeof(TDB2Connection).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TDB2Connection();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2Command : TODBCCommand
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2CommandFactory : TODBCCommand.ODBCCommandFactory
		{
			/// <summary>
			/// Hides the ODBC command factory's Instance in the same way as the connection factory.
			/// </summary>
			public static new DB2CommandFactory Instance;
			public DB2CommandFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2Command).TypeHandle;
				this.FClassParent = TODBCCommand.ODBCCommandFactory.Instance;
			}

			static DB2CommandFactory()
			{
				DB2CommandFactory.Instance = new DB2CommandFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2Command).TypeHandle);
			}

			public override TCRMapRules.MapRulesClass GetMapRulesClass()
			{
				// Commands created through this factory map types with the shared TDB2MapRules
				// class.
				TCRMapRules.MapRulesClass result = TDB2MapRules.DB2MapRulesClass.SharedInstance;
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TDB2Command();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2Transaction : TODBCTransaction
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2TransactionFactory : TODBCTransaction.ODBCTransactionFactory
		{
			public static new DB2TransactionFactory Instance;
			public DB2TransactionFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2Transaction).TypeHandle;
				this.FClassParent = TODBCTransaction.ODBCTransactionFactory.Instance;
			}

			static DB2TransactionFactory()
			{
				DB2TransactionFactory.Instance = new DB2TransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2Transaction).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TDB2Transaction();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2RecordSet : TODBCRecordSet
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2RecordSetFactory : TODBCRecordSet.ODBCRecordSetClass
		{
			public static new DB2RecordSetFactory Instance;
			public DB2RecordSetFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2RecordSet).TypeHandle;
				// Here the parent link is ODBCRecordSetClass.SharedInstance, the same parent the
				// ODBC metadata record set factory uses.
				this.FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
			}

			static DB2RecordSetFactory()
			{
				DB2RecordSetFactory.Instance = new DB2RecordSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2RecordSet).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TDB2RecordSet();
				return result;
			}
		}
	}
}
