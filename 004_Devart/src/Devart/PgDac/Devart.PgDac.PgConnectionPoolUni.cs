/*
 * Holds the PostgreSQL connection settings as public fields. Strings start empty and the protocol
 * starts at 3.0; port, timeout, SSL mode and the Unicode flag start at their zero or false values.
 */
namespace Devart.PgDac
{
    /// <summary>
    /// The settings that tell pooled PostgreSQL connections apart.
    /// </summary>
    public partial class TPgConnectionParameters
    {
        public string Database = "";
        public int Port;
        public TProtocolVersion ProtocolVersion = TProtocolVersion.pv30;
        public string Charset = "";
        public bool UseUnicode;
        public string Schema = "";
        public int ConnectionTimeout;
        public string ApplicationName = "";
        public TSSLMode SSL_Mode;
        public string SSL_CACert = "";
        public string SSL_Cert = "";
        public string SSL_Key = "";
        public string SSL_CipherList = "";
    }
}
