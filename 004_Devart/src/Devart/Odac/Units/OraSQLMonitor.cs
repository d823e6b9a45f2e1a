/*
 * Holds the shared OraMonitor reference and FieldTypeNames, a 38-entry table whose slots hold type
 * names or empty strings. Its type initializer makes the listed units, Ora among them, initialize
 * before this class is used.
 */
namespace Devart.Odac.Units
{
	using global::Borland.Delphi;
	using global::Borland.Delphi.Units;
	using global::Borland.Vcl;
	using global::Borland.Vcl.Units;
	using global::Devart.Dac.Units;
	using global::System;
	using global::System.Runtime.CompilerServices;
	
	
	public sealed class OraSQLMonitor
	{
		/// <summary>The monitor the sessions report their SQL to: the first one created.</summary>
		internal static global::Devart.Dac.TCustomDASQLMonitor OraMonitor;

		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor first, so state such as
		/// Ora.Sessions already exists by the time this class is used.
		/// </summary>
		static OraSQLMonitor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraObjects).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			OraSQLMonitor.Placeholder();
		}
		
		/// <summary>
		/// Has 38 entries, the same count as Ora.ODACFieldClasses; slot 22 holds CURSOR here and
		/// the cursor field factory there.
		/// </summary>
		internal static string[] FieldTypeNames = new string[] {"Unknown", "VARCHAR", "", "INTEGER", "", "BOOLEAN", "FLOAT", "", "", "DATE", "TIME", "DATE", "", "", "", "BLOB", "MEMO", "", "", "", "", "", "CURSOR", "CHAR", "VARCHAR", "INTEGER", "", "ARRAY", "REFERENCE", "DATASET", "HUGEBLOB", "HUGECLOB", "VARIANT", "INTERFACE", "DISPATCH", "", "", ""};
		
		public static void Placeholder()
		{
			// No-op.
		}
	}

}
