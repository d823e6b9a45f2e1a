/*
 * Configures SQLite for the universal layer. The connect dialog keeps a database history but
 * disables the username, password and server fields. The formatter uses SQLite's own function and
 * macro tables.
 */
namespace Devart.UniDac.SQLite
{
    public partial class TLiteConnectDialogService : TConnectDialogService
    {
        public TLiteConnectDialogService()
        {
        }

        public override bool UseDatabaseHistory()
        {
            return true;
        }

        public override bool UsernameEnabled()
        {
            return false;
        }

        public override bool PasswordEnabled()
        {
            return false;
        }

        public override bool ServerEnabled()
        {
            return false;
        }
    }

    public partial class TLiteFormatter : TUniSqlFormatter
    {
        public TLiteFormatter()
        {
            // The SQLite tables replace the base formatter's function and macro lists.
            FFunctions = Units.SQLiteUniProvider.LiteFunctions;
            FPredefinedMacros = Units.SQLiteUniProvider.LiteMacros;
        }
    }
}
