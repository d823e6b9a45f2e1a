/*
 * Registers the ASE provider with the shared provider list and builds two name-to-text tables for
 * it. One table maps portable function names to ASE SQL templates with %s argument slots, and the
 * other maps macro names to ASE values. The static constructor forces all runtime, data-access,
 * ODBC and ASE units to start first, then registers Finalization as an exit procedure, then fills
 * the tables. At shutdown Finalization unregisters the provider and frees both tables.
 * RegisterComponent separately places the provider class on the providers palette page.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.ComponentModel.Design;
using Devart.UniDac.Units;
using Devart.UniDac.ODBC.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ASEDac;
using Devart.ASEDac.Units;

namespace Devart.UniDac.ASE.Units
{
public sealed class ASEUniProvider
	{
		/// <summary>
		/// Keys are function names; each object is the SQL text with one %s per argument, so
		/// SUBSTRING carries three slots and CONCAT carries two.
		/// </summary>
		internal static TStringList ASEFunctions;
		/// <summary>
		/// Keys are macro names; each object is the text tied to that name for this provider.
		/// </summary>
		internal static TStringList ASEMacros;

		static ASEUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEClassesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEServicesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEParserUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEConnectionPoolUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEDataTypeMapUni).TypeHandle);
			Borland.Delphi.Units.System._AddExitProc(new _FinalizeHandler(Finalization));
			InitializeProviderData();
		}

		/// <summary>
		/// Registers the same provider class that InitializeProviderData adds to the provider list.
		/// </summary>
		public static void RegisterComponent()
		{
			Borland.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[] { TASEUniProvider.UniProviderClass.Instance2 });
		}

		public static void Finalization()
		{
			try
			{
				// Unregisters first and then frees the tables, which reverses the order in which
				// InitializeProviderData set them up.
				UniProvider.UniProviders.UnRegisterProvider(TASEUniProvider.UniProviderClass.Instance2);
				ASEFunctions.Free();
				ASEMacros.Free();
			}
			finally
			{
			}
		}

		public static void InitializeProviderData()
		{
			// The provider is registered before its tables are built.
			UniProvider.UniProviders.RegisterProvider(TASEUniProvider.UniProviderClass.Instance2);
			ASEFunctions = new TStringList();
			ASEFunctions.AddObject("USER", "USER");
			ASEFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
			ASEFunctions.AddObject("LOCATE", "CHARINDEX(%s, %s)");
			ASEFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
			// CONCAT becomes the + operator between its two arguments.
			ASEFunctions.AddObject("CONCAT", "%s + %s");
			ASEFunctions.AddObject("CHAR", "CHAR(%s)");
			ASEFunctions.AddObject("TRIM", "LTRIM(RTRIM(%s))");
			// TRUNCATE maps to ROUND with the same two arguments.
			ASEFunctions.AddObject("TRUNCATE", "ROUND(%s, %s)");
			ASEFunctions.AddObject("CEILING", "CEILING(%s)");
			ASEFunctions.AddObject("CURRENT_DATE", "GETDATE()");
			ASEFunctions.AddObject("YEAR", "YEAR(%s)");
			ASEFunctions.AddObject("MONTH", "MONTH(%s)");
			ASEFunctions.AddObject("DAY", "DAY(%s)");
			ASEFunctions.AddObject("DATEADD", "DATEADD(%s, %s, %s)");
			ASEFunctions.AddObject("DATEDIFF", "DATEDIFF(%s, %s, %s)");
			// All three literal forms, and TODATE, convert their argument to DATETIME in the same
			// way.
			ASEFunctions.AddObject("__DATE_TIME_LITERAL", "CONVERT(DATETIME, %s)");
			ASEFunctions.AddObject("__DATE_LITERAL", "CONVERT(DATETIME, %s)");
			ASEFunctions.AddObject("__TIME_LITERAL", "CONVERT(DATETIME, %s)");
			ASEFunctions.AddObject("TODATE", "CONVERT(DATETIME, %s)");
			ASEFunctions.AddObject("TONUMBER", "CONVERT(FLOAT(53), %s)");
			ASEFunctions.AddObject("TOCHAR", "CONVERT(VARCHAR, %s, 20)");
			ASEMacros = new TStringList();
			ASEMacros.AddObject("PROVIDER", "ASE");
			ASEMacros.AddObject("ASE", "");
			ASEMacros.AddObject("DATETIME", "DATETIME");
			// DOUBLE maps to FLOAT(53), the same type that TONUMBER converts to.
			ASEMacros.AddObject("DOUBLE", "FLOAT(53)");
			ASEMacros.AddObject("VARCHAR", "VARCHAR");
		}

        /// <summary>
        /// Holds one field per provider service type, each named after its type.
        /// </summary>
        class ProviderServiceRefs
        {
            TASEConnectDialogService TASEConnectDialogService;
            TASEFormatter TASEFormatter;
        }
	}
}
