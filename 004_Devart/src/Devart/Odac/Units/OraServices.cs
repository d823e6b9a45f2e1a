/*
 * Declares three byte parameter codes and OraDataTypeMap, a 38-entry ushort table filled once by
 * its field initializer. The type initializer runs the class constructors of the listed units in a
 * fixed order before this class is used.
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
	
	
	public sealed class OraServices
	{
		/// <summary>
		/// prKeySequence, prSequenceMode and prTNSPath are byte codes in one numbering, and 103 is
		/// left out of it.
		/// </summary>
		public const byte prKeySequence = 101;
		
		public const byte prSequenceMode = 102;
		
		public const byte prTNSPath = 104;
		
		/// <summary>
		/// OraDataTypeMap is set before this body runs; the body then forces each listed unit's
		/// static constructor to run in this order.
		/// </summary>
		static OraServices()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Registry).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DADump).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(OraParser).TypeHandle);
			OraServices.PlaceholderInit();
		}
		
		/// <summary>
		/// Matches the length of Ora.ODACFieldClasses and OraSQLMonitor.FieldTypeNames, so indexes
		/// 0 to 37 apply here too. Entries 0, 14, 17 to 21 and 32 to 34 hold 0, and slots 0 and 32
		/// to 34 are also null in ODACFieldClasses.
		/// </summary>
		internal static ushort[] OraDataTypeMap = new ushort[] {0, 1, 3, 4, 9, 10, 5, 12, 27, 6, 7, 8, 21, 22, 0, 13, 14, 0, 0, 0, 0, 0, 32, 107, 25, 11, 15, 17, 16, 18, 102, 103, 0, 0, 0, 29, 31, 28};
		
		public static void PlaceholderInit()
		{
			// No-op.
		}
		
		static class ServerTypeRefs
		{
			public static TSequenceMode _TSequenceMode;
			
			public static TCustomOraFieldTypeMap TCustomOraFieldTypeMap;
			
			public static TCustomOraSQLGenerator TCustomOraSQLGenerator;
			
			public static TCustomOraDataSetUpdater TCustomOraDataSetUpdater;
			
			public static TCustomOraDataSetService TCustomOraDataSetService;
			
			public static TOraServerEnumerator TOraServerEnumerator;
			
			public static TCustomOraDumpProcessor TCustomOraDumpProcessor;
		}
	}

}
