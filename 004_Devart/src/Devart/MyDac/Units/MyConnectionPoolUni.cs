/*
 * Gives the MySQL connection parameters their fields and starting values: port 3306, 15 for
 * ConnectionTimeout, and empty strings rather than null for the text settings. It also creates the
 * single pool manager that the unit class holds.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.MyDac
{
    public partial class TMyConnectionParameters
    {
        public string Database = "";
        public int Port = 3306;
        public int ConnectionTimeout = 15;
        public bool Compress;
        public bool UseUnicode;
        public string Charset = "";
        public TMyProtocol Protocol;
        public bool Embedded;
        public bool Direct;
        public bool Interactive;
        public string SSL_Cipher = "";
        public string SSL_CA = "";
        public string SSL_Key = "";
        public string SSL_Cert = "";
        /// <summary>
        /// Starts null, unlike FHttpOptions below, which is created together with each parameters
        /// object.
        /// </summary>
        protected internal TStrings FEmbParams;
        protected internal THttpOptions FHttpOptions = new THttpOptions();
    }
}

namespace Devart.MyDac.Units
{
    [TUnitName("Devart.MyDac.MyConnectionPoolUni")]
    public static class MyConnectionPoolUni
    {
        /// <summary>The pool manager every pooled MySQL connection goes through.</summary>
        public static TMyConnectionPoolManager ConnectionPoolManager;

        /// <summary>
        /// Runs before the class is first used, so ConnectionPoolManager is set before any caller
        /// can read it.
        /// </summary>
        static MyConnectionPoolUni()
        {
            ConnectionPoolManager = new TMyConnectionPoolManager();
        }
    }
}
