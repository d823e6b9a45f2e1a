/*
 * Holds the fixed numbers and GUIDs that the SQL Server engine passes to OLE DB calls, plus one
 * class id read from the registry. No state is kept; the only code that runs is ClassIdOf, called
 * from the static initializer of CLSID_SQLSERVERCE_4_0, so that id is looked up once when the type
 * is initialized and stays fixed afterwards.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Sdac.Units
{
	/// <summary>
	/// Unit OLEDBCUni: the OLE DB and SQL Server provider declarations the SQL Server engine calls
	/// (class and interface ids, property set ids and property ids, result codes, structures and
	/// interfaces), as the engine declares and calls them. The providers are COM servers; without
	/// them ActiveX.CoCreateInstance answers REGDB_E_CLASSNOTREG and nothing here is called.
	/// </summary>
	public sealed partial class OLEDBCUni
	{
		// Result codes
		public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
		/// <summary>
		/// Both codes have the high bit clear, so as HRESULTs they are successes that carry a
		/// warning, not failures.
		/// </summary>
		public const int DB_S_ERRORSOCCURRED = 0x00040EDA;
		public const int DB_S_NORESULT = 0x00040EC9;

		/// <summary>
		/// Accessor flag for parameter bindings, as DBACCESSOR_ROWDATA is for the row bindings the
		/// record set creates.
		/// </summary>
		public const uint DBACCESSOR_PARAMETERDATA = 0x4;
		/// <summary>
		/// Passed by TOLEDBTransaction.Commit so that the commit call returns only once the commit
		/// has completed.
		/// </summary>
		public const uint XACTTC_SYNC = 2;
		/// <summary>
		/// Bit flags: an input-output binding carries both (1 | 2 = 3), and WriteParamValue tests
		/// only the input bit, so it still writes the value.
		/// </summary>
		public const uint DBPARAMIO_INPUT = 1;
		public const uint DBPARAMIO_OUTPUT = 2;
		/// <summary>The command text's dialect: the provider's own SQL.</summary>
		public static readonly Guid DBGUID_DEFAULT = new Guid("C8B521FB-5CF3-11CE-ADE5-00AA0044773D");

		// Provider classes
		public static readonly Guid CLSID_SQLOLEDB = new Guid("0C7FF16C-38E3-11D0-97AB-00C04FC2AD98");
		/// <summary>
		/// Fixed class ids of the provider versions; only the 4.0 compact provider is looked up at
		/// run time below.
		/// </summary>
		public static readonly Guid CLSID_SQLNCLI = new Guid("85ECAFCC-BDD9-4B03-97A8-FA65CBE3859B");
		public static readonly Guid CLSID_SQLNCLI10 = new Guid("8F4A6B68-4F36-4E3C-BE81-BC7CA4E9C45C");
		public static readonly Guid CLSID_SQLNCLI11 = new Guid("397C2819-8272-4532-AD3A-FB5E43BEAA39");
		public static readonly Guid CLSID_SQLSERVERCE_3_0 = new Guid("32CE2952-2585-49A6-AEFF-1732076C2945");
		public static readonly Guid CLSID_SQLSERVERCE_3_5 = new Guid("F49C559D-E9E5-467C-8C18-3326AAE4EBCC");
		/// <summary>The class registered under the 4.0 provider's name; empty where it is not registered.</summary>
		public static readonly Guid CLSID_SQLSERVERCE_4_0 = ClassIdOf("Microsoft.SQLSERVER.CE.OLEDB.4.0");
		public static readonly Guid CLSID_CMultiLanguage = new Guid("275C23E2-3747-11D0-9FEA-00AA003F8646");

		// Interfaces
		public static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		public static readonly Guid IID_ICommandText = new Guid("0C733A27-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IMultipleResults = new Guid("0C733A90-2A1C-11CE-ADE5-00AA0044773D");
		/// <summary>
		/// Used in a DBOBJECT when a long field is bound as a stream in FieldBinding.
		/// </summary>
		public static readonly Guid IID_ISequentialStream = new Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IDBCreateSession = new Guid("0C733A5D-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IOpenRowset = new Guid("0C733A69-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IDBDataSourceAdmin = new Guid("0C733A7A-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IRowset = new Guid("0C733A7C-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_ISessionProperties = new Guid("0C733A85-2A1C-11CE-ADE5-00AA0044773D");
		public static readonly Guid IID_IDBInitialize = new Guid("0C733A8B-2A1C-11CE-ADE5-00AA0044773D");
		/// <summary>
		/// The SQL Server-specific error interface whose records are laid out as SSERRORINFO.
		/// </summary>
		public static readonly Guid IID_ISQLServerErrorInfo = new Guid("5CF4CA12-EF21-11D0-97E7-00C04FC2AD98");
		public static readonly Guid IID_IMultiLanguage = new Guid("275C23E1-3747-11D0-9FEA-00AA003F8646");

		// Property sets
		public static readonly Guid DBPROPSET_DATASOURCE = new Guid("C8B522BA-5CF3-11CE-ADE5-00AA0044773D");
		public static readonly Guid DBPROPSET_DATASOURCEINFO = new Guid("C8B522BB-5CF3-11CE-ADE5-00AA0044773D");
		public static readonly Guid DBPROPSET_DBINIT = new Guid("C8B522BC-5CF3-11CE-ADE5-00AA0044773D");
		public static readonly Guid DBPROPSET_ROWSET = new Guid("C8B522BE-5CF3-11CE-ADE5-00AA0044773D");
		public static readonly Guid DBPROPSET_SESSION = new Guid("C8B522C6-5CF3-11CE-ADE5-00AA0044773D");
		public static readonly Guid DBPROPSET_SQLSERVERDBINIT = new Guid("5CF4CA10-EF21-11D0-97E7-00C04FC2AD98");
		public static readonly Guid DBPROPSET_SSCE_DBINIT = new Guid("2B9AB5BA-4F6C-4DDD-BF18-24DD4BD41848");
		public static readonly Guid DBPROPSET_SSCE_SESSION = new Guid("22FE7D33-5E5C-4A45-B723-8BED2374A06B");

		// Properties
		public const uint DBPROPOPTIONS_REQUIRED = 0;
		/// <summary>
		/// Declared as short because the prompt property holds a two-byte integer value.
		/// </summary>
		public const short DBPROMPT_NOPROMPT = 4;
		public const uint DBPROP_AUTH_INTEGRATED = 0x07;
		/// <summary>
		/// Ids repeat across sets: DBPROP_AUTH_PASSWORD here and SSPROP_INIT_PACKETSIZE below are
		/// both 9, told apart only by their property set.
		/// </summary>
		public const uint DBPROP_AUTH_PASSWORD = 0x09;
		public const uint DBPROP_AUTH_PERSIST_SENSITIVE_AUTHINFO = 0x0B;
		public const uint DBPROP_AUTH_USERID = 0x0C;
		public const uint DBPROP_COMMANDTIMEOUT = 0x22;
		public const uint DBPROP_CURRENTCATALOG = 0x25;
		public const uint DBPROP_DBMSNAME = 0x28;
		public const uint DBPROP_DBMSVER = 0x29;
		public const uint DBPROP_PROVIDERVER = 0x2C;
		public const uint DBPROP_PROVIDERFRIENDLYNAME = 0xEB;
		public const uint DBPROP_INIT_DATASOURCE = 0x40;
		public const uint DBPROP_INIT_LOCATION = 0x41;
		public const uint DBPROP_INIT_PROMPT = 0x42;
		public const uint DBPROP_INIT_TIMEOUT = 0x43;
		public const uint DBPROP_SESS_AUTOCOMMITISOLEVELS = 0xBE;
		public const uint DBPROP_INIT_CATALOG = 0xE9;
		/// <summary>
		/// The SSPROP_INIT ids belong to DBPROPSET_SQLSERVERDBINIT, not to the standard
		/// initialization set.
		/// </summary>
		public const uint SSPROP_INIT_CURRENTLANGUAGE = 4;
		public const uint SSPROP_INIT_NETWORKLIBRARY = 6;
		public const uint SSPROP_INIT_AUTOTRANSLATE = 8;
		public const uint SSPROP_INIT_PACKETSIZE = 9;
		public const uint SSPROP_INIT_APPNAME = 10;
		public const uint SSPROP_INIT_WSID = 11;
		public const uint SSPROP_INIT_ENCRYPT = 13;
		public const uint SSPROP_INIT_FAILOVERPARTNER = 18;
		public const uint SSPROP_INIT_TRUST_SERVER_CERTIFICATE = 21;

		/// <summary>The class id registered for a ProgID (HKEY_CLASSES_ROOT\ProgID\CLSID), or Guid.Empty.</summary>
		private static Guid ClassIdOf(string ProgID)
		{
			// Reads the default value of HKEY_CLASSES_ROOT\ProgID\CLSID; a missing key yields a
			// null value and so Guid.Empty.
			using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ProgID + "\\CLSID"))
			{
				object Value = Key == null ? null : Key.GetValue("");
				Guid Result;
				// A value not in GUID form also gives Guid.Empty, so comparing the result with
				// Guid.Empty tells whether the provider is registered.
				return Value != null && Guid.TryParse(Value.ToString(), out Result) ? Result : Guid.Empty;
			}
		}
	}
}
