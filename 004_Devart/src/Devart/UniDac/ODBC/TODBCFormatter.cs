/*
 * Registers the ODBC SQL formatter for UniDAC. Its factory keeps itself in SharedInstance, links
 * to the base formatter factory's _instance and creates a new TODBCFormatter on each
 * CreateInstance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.UniDac.ODBC
{
	[TUnitName("Devart.UniDac.ODBC.ODBCUniProvider")]
	public partial class TODBCFormatter : TUniSqlFormatter
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCFormatterFactory : TUniSqlFormatter.UniSqlFormatterClass
		{
			public static ODBCFormatterFactory SharedInstance;

			public ODBCFormatterFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCFormatter).TypeHandle;
				this.FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
			}

			static ODBCFormatterFactory()
			{
				ODBCFormatterFactory.SharedInstance = new ODBCFormatterFactory();
				// The formatter type's static constructor is forced only after SharedInstance is
				// assigned.
				RuntimeHelpers.RunClassConstructor(typeof(TODBCFormatter).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCFormatter();
				return result;
			}
		}
	}
}
