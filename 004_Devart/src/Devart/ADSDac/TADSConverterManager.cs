/*
 * Registers the ADS converter manager as a class-reference object. A single
 * ADSConverterManagerMeta, built in its static constructor, chains to the ODBC converter factory
 * as its parent, reports a fixed provider code, adds a fixed offset to the ODBC type codes and
 * creates new TADSConverterManager objects.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.ADSDac
{
	[TUnitNameAttribute("Devart.ADSDac.ADSDataTypeMapUni")]
	public partial class TADSConverterManager: TODBCConverterManager
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ADSConverterManagerMeta:TODBCConverterManager.ODBCConverterManagerFactory
		{
			public static new ADSConverterManagerMeta Instance;
			public ADSConverterManagerMeta()
			{
				FInstanceTypeHandle = typeof(TADSConverterManager).TypeHandle; 
				FClassParent = TODBCConverterManager.ODBCConverterManagerFactory.Instance; 
			}

			static ADSConverterManagerMeta()
			{
				Instance = new TADSConverterManager.ADSConverterManagerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSConverterManager).TypeHandle);
			}

			public override ushort GetDBProvider()
			{
				ushort la;
				la = 1200;
				return la;
			}

			/// <summary>
			/// Adds 200 to whatever the ODBC factory returns for SQLType, so a base code of 7
			/// becomes 207; the sum is formed as an int before the cast to ushort.
			/// </summary>
			public override ushort GetDBType(int SQLType)
			{
				ushort la;
				la = (ushort)(base.GetDBType(SQLType) + 200);
				return la;
			}

			public override object CreateInstance()
			{
				object la;
				la = new TADSConverterManager();
				return la;
			}
		}
	}
}
