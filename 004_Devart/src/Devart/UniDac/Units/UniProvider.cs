/*
 * Holds the process-wide registry of data providers, plus helpers that turn option lists into
 * "Prefix.Name=Value" text and back. The static constructor first forces the class constructors of
 * the units it depends on. It then registers Finalization with the runtime's finalize handlers and
 * fills UniProviders through RegisterProviders, so the registry exists before any static member is
 * reached. FillOptionsList writes lines in the format that ExtractOption parses back, and
 * SetSpecificOption stores a value by name on a connection's specific options.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.UniDac.Units
{
	public sealed class UniProvider
	{
		// Fields
		public static TUniProviders UniProviders;
		// Constructors
		static UniProvider() 
		{
			// Each call runs the named type's class constructor if it has not run yet and does
			// nothing otherwise, so these units are initialized in this order before anything
			// below uses them.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
			// Registered before RegisterProviders so that the registry created next is released
			// when the runtime runs its finalize handlers.
			Borland.Delphi.Units.System.AddFinalizeHandler(new Borland.Delphi._FinalizeHandler(Finalization));
			RegisterProviders();
		}
		// Methods
		public static void FillOptionsList([System.Runtime.InteropServices.In] string OptionPrefix, TOptionsList OptionsList, Borland.Vcl.TStrings List)
		{
			int I = 0;
			// Indices run from 0 to Count - 1, so an empty list adds no lines; lines are appended
			// to List without clearing it.
			int Last = ((Borland.Vcl.TStrings)OptionsList).Count - 1;
			for (I = 0; I <= Last; I++) {
				// Each line reads Prefix.Name=Default, for example Oracle.X=abc for an option X
				// whose default renders as abc, which is the form ExtractOption splits.
				List.Add(OptionPrefix + "." + OptionsList[I].OptionName + "=" + OptionsList[I].GetAsString(OptionsList[I].GetDefaultValue()));
			}
		}
		public static void GetOptionValuesList([System.Runtime.InteropServices.In] string OptionName, TOptionsList OptionsList, Borland.Vcl.TStrings List)
		{
			// An unknown name leaves List untouched instead of raising.
			TOption Option = OptionsList.OptionByName(OptionName);
			if (Option != null) {
				Option.GetValuesList(List);
			}
		}
		public static void ExtractOption([System.Runtime.InteropServices.In] string Str, ref string OptionPrefix, ref string OptionName, ref string OptionValue)
		{
			// Pos is 1-based and returns 0 when the character is absent.
			int Pos = Borland.Delphi.Units.System.Pos(".", Str);
			int PosEq = Borland.Delphi.Units.System.Pos("=", Str);
			// A dot after the equals sign belongs to the value and is ignored: in Name=a.b the dot
			// at 7 follows = at 5, so Pos becomes 0 and the whole text before = is taken as the
			// name.
			if (Pos > PosEq) {
				Pos = 0;
			}
			// Trace for MySQL.Charset=utf8: the dot is at 6 and = at 14, giving prefix Copy(1, 5)
			// = MySQL, name Copy(7, 7) = Charset and value from position 15 = utf8.
			if ((Pos > 0) && (PosEq > 0)) {
				OptionPrefix = Borland.Delphi.Units.System.Copy(Str, 1, Pos - 1);
			}
			// Without an = nothing is assigned, and without a prefix OptionPrefix is not cleared,
			// so each ref argument keeps its incoming value in those cases.
			if (PosEq > 0) {
				OptionName = Borland.Delphi.Units.System.Copy(Str, Pos + 1, PosEq - Pos - 1);
			}
			if (PosEq > 0) {
				// Passing the whole string length as the count takes everything after = to the
				// end.
				OptionValue = Borland.Delphi.Units.System.Copy(Str, PosEq + 1, (Str ?? "").Length);
			}
		}
		public static void WriteOptions(TOptionsList OptionsList, Borland.Vcl.TStrings List, Borland.Delphi.DelphiClassRef DestClass, TSetPropFunc SetPropFunc)
		{
		}
		/// <summary>
		/// The as-cast yields null for a connection that is not a TUniConnection, and the indexer
		/// access then throws NullReferenceException.
		/// </summary>
		public static void SetSpecificOption(Devart.Dac.TCustomDAConnection Connection, string Name, string Value)
		{
			((object)Connection as TUniConnection).SpecificOptions[Name] = Value;
		}
		/// <summary>
		/// Called through the finalize handler registered in the static constructor.
		/// </summary>
		public static void Finalization() 
		{
			try {
				UniProviders.Free();
			} finally {
			}
		}
		public static void RegisterProviders() 
		{
			// Assigns a new registry, replacing any earlier instance rather than adding to it.
			UniProviders = new TUniProviders();
			// Thirteen providers are registered. The first two arguments match except for SQL
			// Server versus SQLServer, and only InterBase, MySQL, Oracle, PostgreSQL and SQL
			// Server pass a non-empty last argument.
			UniProviders.RegisterProviderDesc("Access", "Access", "accessprovider", "Devart.UniDac.Access", "");
			UniProviders.RegisterProviderDesc("Advantage", "Advantage", "adsprovider", "Devart.UniDac.Advantage", "");
			UniProviders.RegisterProviderDesc("ASE", "ASE", "aseprovider", "Devart.UniDac.ASE", "");
			UniProviders.RegisterProviderDesc("DB2", "DB2", "db2provider", "Devart.UniDac.DB2", "");
			UniProviders.RegisterProviderDesc("DBF", "DBF", "dbfprovider", "Devart.UniDac.DBF", "");
			UniProviders.RegisterProviderDesc("InterBase", "InterBase", "ibprovider", "Devart.UniDac.InterBase", "IBDAC");
			UniProviders.RegisterProviderDesc("MySQL", "MySQL", "myprovider", "Devart.UniDac.MySQL", "MyDAC");
			UniProviders.RegisterProviderDesc("NexusDB", "NexusDB", "nexusprovider", "Devart.UniDac.NexusDB", "");
			UniProviders.RegisterProviderDesc("ODBC", "ODBC", "odbcprovider", "Devart.UniDac.ODBC", "");
			UniProviders.RegisterProviderDesc("Oracle", "Oracle", "oraprovider", "Devart.UniDac.Oracle", "ODAC");
			UniProviders.RegisterProviderDesc("PostgreSQL", "PostgreSQL", "pgprovider", "Devart.UniDac.PostgreSQL", "PgDAC");
			UniProviders.RegisterProviderDesc("SQL Server", "SQLServer", "msprovider", "Devart.UniDac.SQLServer", "SDAC");
			UniProviders.RegisterProviderDesc("SQLite", "SQLite", "liteprovider", "Devart.UniDac.SQLite", "");
		}
	}
}
