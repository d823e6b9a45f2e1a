namespace Devart.Odac.Units
{
	/// <summary>The OraConsts unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraConsts")]
	public sealed partial class OraConsts
	{
		/// <summary>Resource keys of the unit's messages, read at run time.</summary>
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedLobType = "Devart.Odac.OraConsts:SNeedLobType";
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedFileType = "Devart.Odac.OraConsts:SNeedFileType";
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedObjectType = "Devart.Odac.OraConsts:SNeedObjectType";
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedTimeStampType = "Devart.Odac.OraConsts:SNeedTimeStampType";
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedIntervalType = "Devart.Odac.OraConsts:SNeedIntervalType";
		[Borland.Delphi.TResourceKeyString]
		public const string SNeedNumberType = "Devart.Odac.OraConsts:SNeedNumberType";
		[Borland.Delphi.TResourceKeyString]
		public const string SInvalidTimeStamp = "Devart.Odac.OraConsts:SInvalidTimeStamp";
	}
}
