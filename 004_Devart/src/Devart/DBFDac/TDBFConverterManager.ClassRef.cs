/*
 * Registers the dBase converter manager class reference. It is a singleton chained to the ODBC
 * converter factory that reports provider code 1500, adds 500 to ODBC type codes and creates
 * TDBFConverterManager objects.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DBFDac
{
	[TUnitNameAttribute("Devart.DBFDac.DBFDataTypeMapUni")]
	public partial class TDBFConverterManager: TODBCConverterManager
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DBFConverterManagerMeta:TODBCConverterManager.ODBCConverterManagerFactory
		{
			public static new DBFConverterManagerMeta Instance;
			public DBFConverterManagerMeta()
			{
				FInstanceTypeHandle = typeof(TDBFConverterManager).TypeHandle; 
				FClassParent = TODBCConverterManager.ODBCConverterManagerFactory.Instance; 
			}

			static DBFConverterManagerMeta()
			{
				Instance = new TDBFConverterManager.DBFConverterManagerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBFConverterManager).TypeHandle);
			}

			/// <summary>
			/// A fixed value that does not depend on any connection or argument.
			/// </summary>
			public override ushort GetDBProvider()
			{
				ushort la;
				la = 1500;
				return la;
			}

			/// <summary>
			/// Example: a base type code of 12 gives 512; the ushort cast is applied to the int
			/// sum.
			/// </summary>
			public override ushort GetDBType(int SQLType)
			{
				ushort la;
				la = (ushort)(base.GetDBType(SQLType) + 500);
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TDBFConverterManager();
				return la;
			}
		}
	}
}
