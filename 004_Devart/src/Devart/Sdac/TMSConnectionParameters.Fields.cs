/*
 * Holds, as plain public fields, the SQL Server settings of a pooled connection: the database and
 * port, how it logs in, the provider and client versions, and the session options it opens with.
 * String fields start empty rather than null.
 */
using Devart.Dac;

namespace Devart.Sdac
{
	/// <summary>The SQL Server settings a pooled connection is opened with.</summary>
	public partial class TMSConnectionParameters
	{
		public string Database = "";
		public int Port;
		public TCRIsolationLevel IsolationLevel;
		public TMSAuthentication Authentication;
		public TOLEDBProvider Provider;
		public TCompactVersion CompactVersion;
		public TNativeClientVersion NativeClientVersion;
		public bool QuotedIdentifier;
		public string Language = "";
		public bool Encrypt;
		public bool PersistSecurityInfo;
		public bool AutoTranslate;
		public string NetworkLibrary = "";
		public string ApplicationName = "";
		public string WorkstationID = "";
		public int PacketSize;
		public bool TrustServerCertificate;
		public bool ForceCreateDatabase;
		public TApplicationIntent ApplicationIntent;
	}
}
