using System;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	public partial class TOLEDBConnection
	{
		/// <summary>
		/// Reads what the data source says of itself: the server's name and version and the
		/// provider's name and version (a version's primary part is its number before the first
		/// point: "10.50.1600" gives 10).
		/// </summary>
		protected internal void GetConnectionProperties()
		{
			object[] Values = null;
			TOLEDBPropertiesGet PropertiesGet = new TOLEDBPropertiesGet(this, DBPROPSET_DATASOURCEINFO);
			try
			{
				PropertiesGet.AddPropId(DBPROP_DBMSNAME);
				PropertiesGet.AddPropId(DBPROP_DBMSVER);
				PropertiesGet.AddPropId(DBPROP_PROVIDERFRIENDLYNAME);
				PropertiesGet.AddPropId(DBPROP_PROVIDERVER);
				PropertiesGet.GetProperties(FIDBProperties, ref Values);
			}
			finally
			{
				PropertiesGet.Free();
			}
			FDBMSName = Convert.ToString(Values[0]);
			FDBMSVer = Convert.ToString(Values[1]);
			FProviderFriendlyName = Convert.ToString(Values[2]);
			FProviderVer = Convert.ToString(Values[3]);
			FDBMSPrimaryVer = PrimaryVersion(FDBMSVer);
			FProviderPrimaryVer = PrimaryVersion(FProviderVer);
		}

		private static int PrimaryVersion(string Version)
		{
			int Dot = Version.IndexOf('.');
			int Result;
			return int.TryParse(Dot < 0 ? Version : Version.Substring(0, Dot), out Result) ? Result : 0;
		}
	}
}
