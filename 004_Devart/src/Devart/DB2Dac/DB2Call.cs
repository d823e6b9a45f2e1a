/*
 * Plugs DB2 into the ODBC layer. TDB2Environment is an ODBC environment that loads the DB2 client
 * library named by Units.DB2CallUni.DB2DLLName and builds a TDB2CliAPI through CreateAPI. Each of
 * the two types has a factory object that constructs it. A factory's static constructor publishes
 * its Instance and then forces the product type's static constructor to run. FClassParent links
 * each factory to the ODBC factory it stands in for.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2CallUni")]
	public partial class TDB2Environment : TODBCEnvironment, IDB2Environment, IODBCEnvironment
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2EnvironmentFactory : TODBCEnvironment.ODBCEnvironmentFactory
		{
			public static DB2EnvironmentFactory Instance;

			public DB2EnvironmentFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2Environment).TypeHandle;
				this.FClassParent = TODBCEnvironment.ODBCEnvironmentFactory.SharedInstance;
			}

			static DB2EnvironmentFactory()
			{
				DB2EnvironmentFactory.Instance = new DB2EnvironmentFactory();
				// This runs after Instance is set, so anything TDB2Environment's static
				// constructor reaches through Instance finds the factory instead of null.
				RuntimeHelpers.RunClassConstructor(typeof(TDB2Environment).TypeHandle);
			}

			public override object CreateInstance(TCriticalSection Lock)
			{
				// The lock goes straight to the ODBC environment constructor through base(Lock).
				object result = new TDB2Environment(Lock);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2CallUni")]
	public partial class TDB2CliAPI : TODBCCliAPI
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2CliAPIFactory : TODBCCliAPI.ODBCCliAPIObject
		{
			public static DB2CliAPIFactory Instance;

			public DB2CliAPIFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2CliAPI).TypeHandle;
				this.FClassParent = TODBCCliAPI.ODBCCliAPIObject.SharedInstance;
			}

			static DB2CliAPIFactory()
			{
				DB2CliAPIFactory.Instance = new DB2CliAPIFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2CliAPI).TypeHandle);
			}

			public override object CreateInstance(TODBCEnvironment ODBCEnv)
			{
				// The API object is bound to the environment passed in, the same way CreateAPI
				// binds it to the environment that calls it.
				object result = new TDB2CliAPI(ODBCEnv);
				return result;
			}
		}
	}

	/// <summary>The DB2 call level interface environment, as the DB2 connection asks for it.</summary>
	public interface IDB2Environment : IODBCEnvironment
	{
	}

	public partial class TDB2Environment
	{
		public TDB2Environment(TCriticalSection Lock) : base(Lock)
		{
		}

		/// <summary>The DB2 client library instead of the ODBC driver manager.</summary>
		protected internal override string GetLibName()
		{
			return Units.DB2CallUni.DB2DLLName;
		}

		protected internal override TODBCCliAPI CreateAPI()
		{
			// Each call returns a new TDB2CliAPI bound to this environment.
			return new TDB2CliAPI(this);
		}
	}

	public partial class TDB2CliAPI
	{
		public TDB2CliAPI(TODBCEnvironment ODBCEnv) : base(ODBCEnv)
		{
		}
	}
}
