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
			/// <summary>
			/// DB2 environment reference, chained under the ODBC environment reference so it can be
			/// used wherever an ODBC environment reference is expected.
			/// </summary>
			public DB2EnvironmentFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2Environment).TypeHandle;
				this.FClassParent = TODBCEnvironment.ODBCEnvironmentFactory.Instance;
			}

			static DB2EnvironmentFactory()
			{
				DB2EnvironmentFactory.Instance = new DB2EnvironmentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2Environment).TypeHandle);
			}

			/// <summary>
			/// The lock is handed to the new environment as given. Callers that pass the same lock
			/// share it.
			/// </summary>
			public override object CreateInstance(TCriticalSection Lock)
			{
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
			public DB2CliAPIFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2CliAPI).TypeHandle;
				this.FClassParent = TODBCCliAPI.ODBCCliAPIObject.Instance;
			}

			static DB2CliAPIFactory()
			{
				DB2CliAPIFactory.Instance = new DB2CliAPIFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2CliAPI).TypeHandle);
			}

			/// <summary>
			/// The CLI API object is built over an existing ODBC environment that the caller
			/// supplies.
			/// </summary>
			public override object CreateInstance(TODBCEnvironment ODBCEnv)
			{
				object result = new TDB2CliAPI(ODBCEnv);
				return result;
			}
		}
	}
}
