namespace Devart.Odac.Units
{
	/// <summary>The OraClassesUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
	public sealed partial class OraClassesUni
	{
		/// <summary>Whether carriage returns inside string literals are dropped from the SQL sent as well.</summary>
		public static bool RemoveCRInStringLiterals;

		/// <summary>Reads "precision,scale" (e.g. "14,4"); a missing scale leaves Scale as it is.</summary>
		public static void GetPrecAndScale(string Value, ref int Precision, ref int Scale)
		{
			string[] parts = (Value ?? "").Split(',');
			if (parts[0].Trim() != "")
				Precision = int.Parse(parts[0].Trim());
			if (parts.Length > 1 && parts[1].Trim() != "")
				Scale = int.Parse(parts[1].Trim());
		}
	}
}
