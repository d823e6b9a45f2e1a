/*
 * Registers the SQL Server provider with the UniDAC provider list and builds two lookup tables for
 * SQL Server: generic function names mapped to SQL Server text templates, and macro names mapped
 * to values. The static constructor first forces the class constructors of the units this one
 * depends on, then registers Finalization for shutdown, then calls InitializeFunctionsAndMacros to
 * register the provider and fill both lists. Finalization reverses that setup. RegisterComponent
 * is separate and only adds the provider class to a component palette page.
 */
namespace Devart.UniDac.SQLServer.Units
{
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Sdac;
using Devart.UniDac.SQLServer;
using Devart.UniDac.Units;

public sealed class SQLServerUniProvider
{
	
	private static class ProviderServices
	{
		private static TMSConnectDialogService MSConnectDialogService;
		private static TMSSqlFormatter MSSqlFormatter;
	}
	
	/// <summary>
	/// Each entry pairs a function name with its SQL Server template, stored as the entry's object.
	/// Each %s marks one argument slot, so SUBSTRING takes three arguments and USER takes none.
	/// </summary>
	internal static TStringList MSFunctions;
	
	/// <summary>
	/// Each entry pairs a macro name with its SQL Server value, stored as the entry's object.
	/// SQLSERVER maps to an empty string, and DOUBLE maps to FLOAT(53).
	/// </summary>
	internal static TStringList MSMacros;
	
	static SQLServerUniProvider()
	{
		// Running these class constructors explicitly, in this order, makes sure the static state
		// of each dependency exists before this provider registers itself.
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Db).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRConnectionPool).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRFunctions).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemDS).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRParser).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAScript).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DADump).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Units.UniProvider).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRDataTypeMap).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.TypInfo).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.MSParserUni).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.MSConnectionPoolUni).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.MSServicesUni).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.MSScriptProcessorUni).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Sdac.Units.MSDataTypeMapUni).TypeHandle);
		// Hooks Finalization into unit shutdown so that the registration and both lists are
		// released there.
		global::Borland.Delphi.Units.System.RegisterFinalization(new global::Borland.Delphi._FinalizeHandler(SQLServerUniProvider.Finalization));
		SQLServerUniProvider.InitializeFunctionsAndMacros();
	}
	
	public static void RegisterComponent()
	{
		
		// Adds only the TSQLServerUniProvider class, on the "UniDAC Providers" page.
		global::Borland.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[]{TSQLServerUniProvider.MetaClass.Instance});
	}
	
	public static void Finalization()
	{
		try
		{
			// Unregistering comes first, so the provider is removed from the list before its
			// tables are freed.
			UniProvider.UniProviders.UnRegisterProvider(TSQLServerUniProvider.MetaClass.Instance);
			MSFunctions.Free();
			MSMacros.Free();
		}
		finally
		{
		}
	}
	
	
	public static void InitializeFunctionsAndMacros()
	{
		// Registration happens before either list is created.
		UniProvider.UniProviders.RegisterProvider(TSQLServerUniProvider.MetaClass.Instance);
		MSFunctions = new TStringList();
		MSFunctions.AddObject("USER", "USER");
		MSFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
		MSFunctions.AddObject("LOCATE", "CHARINDEX(%s, %s)");
		MSFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
		MSFunctions.AddObject("CONCAT", "%s + %s");
		MSFunctions.AddObject("CHAR", "CHAR(%s)");
		// Nesting RTRIM inside LTRIM strips both leading and trailing spaces.
		MSFunctions.AddObject("TRIM", "LTRIM(RTRIM(%s))");
		// In SQL Server, a non-zero third argument to ROUND truncates instead of rounding, so
		// ROUND(2.57, 1, 1) gives 2.5.
		MSFunctions.AddObject("TRUNCATE", "ROUND(%s, %s, 1)");
		MSFunctions.AddObject("CEILING", "CEILING(%s)");
		MSFunctions.AddObject("CURRENT_DATE", "GETDATE()");
		MSFunctions.AddObject("YEAR", "YEAR(%s)");
		MSFunctions.AddObject("MONTH", "MONTH(%s)");
		MSFunctions.AddObject("DAY", "DAY(%s)");
		MSFunctions.AddObject("DATEDIFF", "DATEDIFF(%s, %s, %s)");
		MSFunctions.AddObject("DATEADD", "DATEADD(%s, %s, %s)");
		MSFunctions.AddObject("__DATE_TIME_LITERAL", "CONVERT(DATETIME, %s)");
		MSFunctions.AddObject("__DATE_LITERAL", "CONVERT(DATE, %s)");
		MSFunctions.AddObject("__TIME_LITERAL", "CONVERT(TIME, %s)");
		MSFunctions.AddObject("TODATE", "CONVERT(DATETIME, %s)");
		// FLOAT(53) is SQL Server's 8-byte double-precision type.
		MSFunctions.AddObject("TONUMBER", "CONVERT(FLOAT(53), %s)");
		// Style 20 formats dates as yyyy-mm-dd hh:mi:ss.
		MSFunctions.AddObject("TOCHAR", "CONVERT(VARCHAR, %s, 20)");
		MSMacros = new TStringList();
		// The SQLSERVER macro below has an empty value but is still listed as defined.
		MSMacros.AddObject("PROVIDER", "SQL Server");
		MSMacros.AddObject("SQLSERVER", "");
		MSMacros.AddObject("DATETIME", "DATETIME");
		MSMacros.AddObject("DOUBLE", "FLOAT(53)");
		MSMacros.AddObject("VARCHAR", "VARCHAR");
	}
}
}
