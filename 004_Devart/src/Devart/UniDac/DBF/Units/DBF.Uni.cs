/*
 * Sets up the DBF provider for UniDAC: its static constructor forces the class constructors of the
 * shared DAC, ODBC and DBF units, registers Finalization with the Delphi finalize list, and then
 * calls InitializeDbfProvider. That method registers the provider class instance in UniProviders
 * and builds two string lists, DBFFunctions and DBFMacros, that map names to DBF text.
 * Finalization unregisters the same instance and frees both lists, so the lists exist only between
 * those two steps. RegisterComponent is separate and puts the provider class on the UniDAC
 * Providers palette page.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.UniDac.DBF.Units
{
	public sealed class DBFUniProvider
	{
		/// <summary>
		/// Each entry pairs a function name with a Delphi Format template held as the entry's
		/// object; formatting SUBSTRING's template with name, 1 and 3 gives SUBSTR(name, 1, 3).
		/// </summary>
		internal static TStringList DBFFunctions;

		/// <summary>
		/// Name and value pairs stored the same way as DBFFunctions, with the value as the entry's
		/// object; for example DATETIME maps to DATE and VARCHAR to TEXT.
		/// </summary>
		internal static TStringList DBFMacros;

		static DBFUniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFServicesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DBFDac.Units.DBFDataTypeMapUni).TypeHandle);
			Borland.Delphi.Units.System.AddFinalizeHandler(new _FinalizeHandler(Finalization));
			InitializeDbfProvider();
		}

		#region The class initialization and finalization codes

		// <summary>
		// Registers provider's component in UniDAC Providers tab.
		// </summary>
		public static void RegisterComponent()
		{
			string StringTemp = "UniDAC Providers";
			Borland.Delphi.DelphiClassRef[] classRefs = new Borland.Delphi.DelphiClassRef[1];
			// Instance2 is the same class reference that InitializeDbfProvider registers and
			// Finalization unregisters.
			classRefs[0] = TDBFUniProvider.DBFUniProviderClass.Instance2;
			Borland.Vcl.Units.Classes.RegisterComponents(StringTemp, classRefs);
		}
		
		// <summary>
		// Unregisters provider.
		// </summary>
		public static void Finalization()
		{
			try
			{
				// Unregisters the instance registered in InitializeDbfProvider, then frees both
				// lists, so DBFFunctions and DBFMacros must not be used after this.
				Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TDBFUniProvider.DBFUniProviderClass.Instance2);
				((TStrings) DBFFunctions).Free();
				((TStrings) DBFMacros).Free();
			}
			finally
			{
			}
		}
		
		public static void InitializeDbfProvider()
		{
			// <summary>
			// Registers provider.
			// </summary>
			Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TDBFUniProvider.DBFUniProviderClass.Instance2);
			
			DBFFunctions = new TStringList();
			// USER and CURRENT_DATE have no %s slot, so Format places none of the call's arguments
			// in their output.
			DBFFunctions.AddObject("USER", "USER");
			DBFFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
			// The indexed placeholders swap the arguments: formatting with 'a' and col puts
			// argument 1 first, giving POSSTR(col, 'a').
			DBFFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
			DBFFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
			// CONCAT has no function form here; the arguments a and b become the expression a + b.
			DBFFunctions.AddObject("CONCAT", "%s + %s");
			DBFFunctions.AddObject("CHAR", "CHAR(%s)");
			DBFFunctions.AddObject("TRIM", "TRIM(%s)");
			DBFFunctions.AddObject("TRUNCATE", "TRUNC(%s, %s)");
			DBFFunctions.AddObject("CEILING", "CEILING(%s)");
			DBFFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
			DBFFunctions.AddObject("YEAR", "YEAR(%s)");
			DBFFunctions.AddObject("MONTH", "MONTH(%s)");
			DBFFunctions.AddObject("DAY", "DAY(%s)");
			// The literal markers and the TODATE, TONUMBER and TOCHAR conversions below only wrap
			// their single argument in parentheses, so x becomes (x).
			DBFFunctions.AddObject("__DATE_TIME_LITERAL", "(%s)");
			DBFFunctions.AddObject("__DATE_LITERAL", "(%s)");
			DBFFunctions.AddObject("__TIME_LITERAL", "(%s)");
			DBFFunctions.AddObject("TODATE", "(%s)");
			DBFFunctions.AddObject("TONUMBER", "(%s)");
			DBFFunctions.AddObject("TOCHAR", "(%s)");
			
			DBFMacros = new TStringList();
			DBFMacros.AddObject("PROVIDER", "DBF");
			DBFMacros.AddObject("DBF", "");
			DBFMacros.AddObject("DATETIME", "DATE");
			DBFMacros.AddObject("DOUBLE", "DOUBLE");
			DBFMacros.AddObject("VARCHAR", "TEXT");
		}
		
		#endregion
	}
}
