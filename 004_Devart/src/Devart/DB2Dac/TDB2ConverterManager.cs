/*
 * Registers a DB2 converter manager as a subclass of the ODBC one. Its factory reports provider
 * code 1400 and shifts every type code from the ODBC mapping by 400.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2DataTypeMapUni")]
	public partial class TDB2ConverterManager : TODBCConverterManager
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2ConverterManagerFactory : TODBCConverterManager.ODBCConverterManagerFactory
		{
			public static new DB2ConverterManagerFactory Instance;
			public DB2ConverterManagerFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ConverterManager).TypeHandle;
				this.FClassParent = TODBCConverterManager.ODBCConverterManagerFactory.Instance;
			}

			static DB2ConverterManagerFactory()
			{
				DB2ConverterManagerFactory.Instance = new DB2ConverterManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ConverterManager).TypeHandle);
			}

			public override ushort GetDBProvider()
			{
				ushort result = 1400;
				return result;
			}

			public override ushort GetDBType(int SQLType)
			{
				// E.g. a base type code of 10 becomes 410, and the sum is cast back to ushort.
				ushort result = (ushort)(base.GetDBType(SQLType) + 400);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TDB2ConverterManager();
				return result;
			}
		}
	}
}
