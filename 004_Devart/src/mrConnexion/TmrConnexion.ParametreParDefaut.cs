/*
 * Builds per-database defaults for a connection: a TSyntaxeSQL record of SQL delimiters, date
 * layouts and join keywords, and a list of name=value connection parameters.
 * ClassSyntaxeSQLParDefaut picks its syntax by asking the ClassIsX predicates in a fixed order.
 * The parameter methods branch on the layer string aCoucheDBExpress and the aIsUnidac flag.
 * ClassParametreParDefaut clears the list, fills the entries for the layer, adds FetchRows under
 * UniDAC, then hands the list to ClassDLLParDefautXE2, which adds or strips the driver entries.
 * InitialiserParametreParDefaut runs that chain on the instance's own FParametre and then derives
 * its two stored password values from the result.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;

namespace mrConnexion
{
    public partial class TmrConnexion : mrVisibilite.TmrVisibilite
    {
        /// <summary>
        /// Returns the default SQL syntax for the database that the ClassIsX predicates recognise
        /// from aCoucheDBExpress and aPilote. The predicates are tried one after another, and the
        /// first that returns true fixes every field. When none match, the final else branch
        /// supplies single-quoted text and dates in MDY order with '/' separators. aIsUnidac is
        /// consulted only inside the Access branch, to choose the identifier quote.
        /// </summary>
        [TMethod(4u)]
        public static TSyntaxeSQL ClassSyntaxeSQLParDefaut(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote, bool aIsUnidac)
        {
            // Starts from default(TSyntaxeSQL). Every branch assigns the same twenty fields, so
            // any other field keeps its default unless a branch sets it, as the AS400 branch does.
            TSyntaxeSQL syntaxe = default(TSyntaxeSQL);
            // Order matters: if two predicates could both accept the same layer and driver, only
            // the earlier branch is used.
            if (ClassIsOracle(Self, aCoucheDBExpress, aPilote))
            {
                // Text values use single quotes and identifiers stay unquoted in this branch.
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                // DelimDateG opens a TO_DATE call and DelimDateD closes it with a day/month/year
                // mask. That is why SeparateurDate is '/' and FormatDate is DMY just below;
                // changing one without the other makes the date text and the mask disagree.
                syntaxe.DelimDateG = "TO_DATE('";
                syntaxe.DelimDateD = "','DD/MM/YYYY HH24:MI:SS')";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "DMY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                // Outer joins are written with the (+) marker on both sides and JointureTotale is
                // left empty. The other branches put join keywords in all three fields.
                syntaxe.JointureG = "(+)";
                syntaxe.JointureD = "(+)";
                syntaxe.JointureTotale = "";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsSQLServer(Self, aCoucheDBExpress, aPilote))
            {
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                // The closing text passes style 102 to CONVERT. SeparateurDate and FormatDate
                // below describe the date text that goes between the two parts: year first, with
                // '-' between the parts.
                syntaxe.DelimDateG = "CONVERT(DATETIME,'";
                syntaxe.DelimDateD = "',102)";
                syntaxe.SeparateurDate = "-";
                syntaxe.FormatDate = "YMD";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                // Table and field names are enclosed in double quotes in this branch, while text
                // values keep single quotes.
                syntaxe.DelimTableG = "\"";
                syntaxe.DelimTableD = "\"";
                syntaxe.DelimChampG = "\"";
                syntaxe.DelimChampD = "\"";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsDBase(Self, aCoucheDBExpress, aPilote))
            {
                // Text values are enclosed in double quotes here, and dates use the {d '...'}
                // escape form. The next branch shares that date form but keeps single quotes for
                // text.
                syntaxe.DelimTexteG = "\"";
                syntaxe.DelimTexteD = "\"";
                syntaxe.DelimDateG = "{d '";
                syntaxe.DelimDateD = "'}";
                syntaxe.SeparateurDate = "-";
                syntaxe.FormatDate = "YMD";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsSage(Self, aCoucheDBExpress, aPilote))
            {
                // Identical to the previous branch except that text values are enclosed in single
                // quotes instead of double quotes.
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                syntaxe.DelimDateG = "{d '";
                syntaxe.DelimDateD = "'}";
                syntaxe.SeparateurDate = "-";
                syntaxe.FormatDate = "YMD";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsAccess(Self, aCoucheDBExpress, aPilote))
            {
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                // Dates are enclosed in # marks and written month first with '/' separators, and
                // the join keywords below drop OUTER, as in LEFT JOIN.
                syntaxe.DelimDateG = "#";
                syntaxe.DelimDateD = "#";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "MDY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                // This is the only place the method reads aIsUnidac. When ClassIsAccessODBCUnidac
                // returns true, identifiers get double quotes; otherwise they get backquotes.
                if (ClassIsAccessODBCUnidac(Self, aCoucheDBExpress, aPilote, aIsUnidac))
                {
                    syntaxe.DelimTableG = "\"";
                    syntaxe.DelimTableD = "\"";
                    syntaxe.DelimChampG = "\"";
                    syntaxe.DelimChampD = "\"";
                }
                else
                {
                    syntaxe.DelimTableG = "`";
                    syntaxe.DelimTableD = "`";
                    syntaxe.DelimChampG = "`";
                    syntaxe.DelimChampD = "`";
                }
                syntaxe.JointureG = "LEFT JOIN";
                syntaxe.JointureD = "RIGHT JOIN";
                syntaxe.JointureTotale = "FULL JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsInformix(Self, aCoucheDBExpress, aPilote))
            {
                // Text and dates both use double quotes in this branch, and all three join fields
                // hold the same OUTER keyword.
                syntaxe.DelimTexteG = "\"";
                syntaxe.DelimTexteD = "\"";
                syntaxe.DelimDateG = "\"";
                syntaxe.DelimDateD = "\"";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "MDY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "OUTER";
                syntaxe.JointureD = "OUTER";
                syntaxe.JointureTotale = "OUTER";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsFirebirdNatif(Self, aCoucheDBExpress) || ClassIsFirebirdODBC(Self, aCoucheDBExpress, aPilote) || ClassIsInterbaseNatif(Self, aCoucheDBExpress) || ClassIsInterbaseODBC(Self, aCoucheDBExpress, aPilote))
            {
                syntaxe.DelimTexteG = "\"";
                syntaxe.DelimTexteD = "\"";
                syntaxe.DelimDateG = "\"";
                syntaxe.DelimDateD = "\"";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "MDY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsAS400(Self, aCoucheDBExpress, aPilote))
            {
                // Text and dates use plain single quotes, with dates written month first and
                // separated by '/'.
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                syntaxe.DelimDateG = "'";
                syntaxe.DelimDateD = "'";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "MDY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                // '/' goes into SeparateurBiblioAS400 only on this path; a syntax built for any
                // other database leaves it as default(TSyntaxeSQL) gave it.
                syntaxe.SeparateurBiblioAS400 = "/";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsMySQL(Self, aCoucheDBExpress, aPilote))
            {
                // Text and dates use double quotes here; dates are year first but separated by
                // '/'.
                syntaxe.DelimTexteG = "\"";
                syntaxe.DelimTexteD = "\"";
                syntaxe.DelimDateG = "\"";
                syntaxe.DelimDateD = "\"";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "YMD";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsProgress(Self, aCoucheDBExpress, aPilote))
            {
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                syntaxe.DelimDateG = "'";
                syntaxe.DelimDateD = "'";
                syntaxe.SeparateurDate = "-";
                syntaxe.FormatDate = "YMD";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                // Only field names are quoted in this branch; table names stay bare.
                syntaxe.DelimChampG = "\"";
                syntaxe.DelimChampD = "\"";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else if (ClassIsPostgreSQL(Self, aCoucheDBExpress, aPilote))
            {
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                syntaxe.DelimDateG = "'";
                syntaxe.DelimDateD = "'";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "DMY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                // Boolean values are wrapped in single quotes here. This is the only branch with
                // non-empty DelimBoolG and DelimBoolD, and dates are written day first.
                syntaxe.DelimBoolG = "'";
                syntaxe.DelimBoolD = "'";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            else
            {
                // Fallback for any database that none of the predicates recognised.
                syntaxe.DelimTexteG = "'";
                syntaxe.DelimTexteD = "'";
                syntaxe.DelimDateG = "'";
                syntaxe.DelimDateD = "'";
                syntaxe.SeparateurDate = "/";
                syntaxe.FormatDate = "MDY";
                syntaxe.DelimNumG = "";
                syntaxe.DelimNumD = "";
                syntaxe.DelimBoolG = "";
                syntaxe.DelimBoolD = "";
                syntaxe.DelimTableG = "";
                syntaxe.DelimTableD = "";
                syntaxe.DelimChampG = "";
                syntaxe.DelimChampD = "";
                syntaxe.JointureG = "LEFT OUTER JOIN";
                syntaxe.JointureD = "RIGHT OUTER JOIN";
                syntaxe.JointureTotale = "FULL OUTER JOIN";
                syntaxe.ParametreDropTable = "";
                syntaxe.ParametreCreateTable = "";
                syntaxe.ParametreFinRequete = "";
            }
            return syntaxe;
        }

        /// <summary>
        /// Rebuilds aParametre from scratch as the default connection parameters for the layer
        /// named by aCoucheDBExpress. Each branch is taken when __n5c13c701d68c16d38d30a747 returns
        /// 0 for aCoucheDBExpress and one layer name, and only the first taken branch runs.
        /// Example: MSSQL without UniDAC ends with thirteen entries, nine here plus four from
        /// ClassDLLParDefautXE2. MSSQL with UniDAC ends with five, four here plus FetchRows.
        /// </summary>
        [TMethod(4u)]
        public static void ClassParametreParDefaut(TmrConnexion.ConnectionClass Self, TStrings aParametre, string aCoucheDBExpress, bool aIsUnidac, bool aIsDW)
        {
            // Clear discards every entry already in the list, including any the caller set, so the
            // result depends only on the arguments. It also means the Add calls below cannot
            // duplicate a name.
            aParametre.Clear();
            // A layer that matches no branch, such as Access or PostgreSQL without UniDAC, gets no
            // entries here. The list then holds only FetchRows when aIsUnidac is set, or stays
            // empty.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle") == 0)
            {
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                // Add is used for names whose default is empty because assigning an empty string
                // through Values removes the entry from a TStrings. Add keeps a Name= line in the
                // list.
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Oracle TransIsolation", "ReadCommited");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle (ODAC)") == 0)
            {
                aParametre.set_Values("HostName", "Server");
                // Only this branch reads aIsDW. When it is true an empty Database= line is added;
                // otherwise this layer's list has no Database entry at all.
                if (aIsDW)
                {
                    aParametre.Add("Database=");
                }
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Oracle TransIsolation", "ReadCommited");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MSSQL") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("OS Authentication", "False");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("MSSQL TransIsolation", "ReadCommited");
                aParametre.Add("Failover Partner=");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MSSQL") == 0 & aIsUnidac)
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Access") == 0 & aIsUnidac)
            {
                aParametre.set_Values("Database", "C:\\DATABASE.MDB");
                aParametre.set_Values("Password", "password");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "PostgreSQL") == 0 & aIsUnidac)
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Port", "5432");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("ServerCharSet", "UTF8");
                aParametre.set_Values("Initial schema", "public");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Firebird") == 0)
            {
                aParametre.set_Values("HostName", "SERVER");
                aParametre.set_Values("Database", "C:\\DATABASE.MRD");
                aParametre.set_Values("User_Name", "sysdba");
                aParametre.set_Values("Password", "masterkey");
                aParametre.set_Values("SQLDialect", "1");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("CommitRetain", "False");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("RoleName", "RoleName");
                aParametre.Add("ServerCharSet=");
                aParametre.set_Values("IsolationLevel", "ReadCommited");
                aParametre.set_Values("WaitOnLocks", "True");
                aParametre.set_Values("Trim char", "False");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Interbase") == 0)
            {
                aParametre.set_Values("HostName", "SERVER");
                aParametre.set_Values("Database", "C:\\database.gb");
                aParametre.set_Values("User_Name", "sysdba");
                aParametre.set_Values("Password", "masterkey");
                aParametre.set_Values("SQLDialect", "1");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("CommitRetain", "False");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("RoleName", "RoleName");
                aParametre.Add("ServerCharSet=");
                aParametre.set_Values("IsolationLevel", "ReadCommited");
                aParametre.set_Values("WaitOnLocks", "True");
                aParametre.set_Values("Trim char", "False");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix") == 0)
            {
                aParametre.set_Values("HostName", "ServerName");
                aParametre.set_Values("Database", "Database Name");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.set_Values("Informix TransIsolation", "ReadCommited");
                aParametre.set_Values("TrimChar", "True");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix(Luxena)") == 0)
            {
                // The HostName value packs several key=value settings separated by semicolons.
                // Values splits each line at its first '=', so the '=' signs inside the value stay
                // part of it.
                aParametre.set_Values("HostName", "InformixServer=server; WaitOnLocks=False; Trim Char=False; money=currency; decimal=bcd; int8=fmtbcd; lvarchar=string");
                aParametre.set_Values("Database", "database");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("AutoCommit", "True");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("WaitOnLocks", "True");
                aParametre.set_Values("CommitRetain", "True");
                aParametre.set_Values("InformixLuxena TransIsolation", "ReadCommitted");
                aParametre.set_Values("Trim Char", "False");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MySQL") == 0)
            {
                aParametre.set_Values("HostName", "localhost");
                aParametre.set_Values("Database", "DBNAME");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("LocaleCode", "0000");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "AS400") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("Database", "*");
                aParametre.set_Values("Custom String", "/trace=0/limitmd=0/fullquoting");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
                aParametre.set_Values("BlobSize", "-1");
                aParametre.set_Values("LocaleCode", "0000");
                aParametre.Add("ServerCharSet=");
                aParametre.Add("ErrorResourceFile=");
                aParametre.set_Values("RowSetSize", "-1");
                aParametre.set_Values("RoleName", "/sysnaming/libs=");
                aParametre.set_Values("CommitRetain", "True");
                aParametre.set_Values("AutoCommit", "True");
                aParametre.set_Values("Connexion Timeout", "-1");
                aParametre.set_Values("CA400 IsolationLevel", "DirtyRead");
                aParametre.set_Values("TrimChar", "True");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "AS400") == 0 & aIsUnidac)
            {
                // With UniDAC the AS400 entries shrink to host, an empty Lib line and credentials.
                aParametre.set_Values("HostName", "ServerName");
                aParametre.Add("Lib=");
                aParametre.set_Values("User_Name", "user");
                aParametre.set_Values("Password", "password");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "ODBC") == 0 && !aIsUnidac)
            {
                // ODBC without UniDAC sets isolation, RowSetSize 20 and TrimChar. The UniDAC
                // branch below sets UseUnicode instead, and both end with GetTableFieldList.
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.set_Values("IsolationLevel", "ReadCommited");
                aParametre.set_Values("RowSetSize", "20");
                aParametre.set_Values("TrimChar", "True");
                aParametre.set_Values("GetTableFieldList", "Standard");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "ODBC") == 0 & aIsUnidac)
            {
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.set_Values("UseUnicode", "False");
                aParametre.set_Values("GetTableFieldList", "Standard");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "ODBC(ADO)") == 0)
            {
                aParametre.set_Values("Database", "DSN");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.set_Values("GetTableFieldList", "Standard");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "OleDB(ADO)") == 0)
            {
                // The provider entries depend on the editor type returned by QuelEditeur. One
                // editor type gets a fixed Provider value; every other gets empty Provider, Server
                // and Location lines plus a client cursor.
                if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eLanlerex)
                {
                    aParametre.set_Values("Provider", "ACTOLEDB2");
                }
                else
                {
                    aParametre.Add("Provider=");
                    aParametre.Add("Server=");
                    aParametre.Add("Location=");
                    aParametre.set_Values("Cursor", "Client");
                }
                // These entries are added for every editor type, after the provider-dependent
                // ones.
                aParametre.Add("Database=");
                aParametre.Add("Initial Catalog=");
                aParametre.Add("User_Name=");
                aParametre.Add("Password=");
                aParametre.Add("ConnectionString=");
                aParametre.set_Values("GetTableFieldList", "Standard");
            }
            // Runs after the layer branches for any layer, matched or not, so every UniDAC list
            // ends up with FetchRows at 25 even when no branch above applied.
            if (aIsUnidac)
            {
                aParametre.set_Values("FetchRows", "25");
            }
            // Must come last: ClassDLLParDefautXE2 writes or removes GetDriverFunc, LibraryName
            // and VendorLib on top of the list built above, and none of the branches above sets
            // those names.
            ClassDLLParDefautXE2(Self, aParametre, aCoucheDBExpress, aIsUnidac, aIsDW);
        }

        /// <summary>
        /// Adds the driver entries GetDriverFunc, LibraryName and VendorLib, plus Prepared for
        /// MSSQL and MySQL, using the same name test as ClassParametreParDefaut. It writes through
        /// Values, so existing entries are overwritten rather than duplicated. Unlisted layers, and
        /// MSSQL, AS400 and ODBC when aIsUnidac is true, reach the else branch, which removes the
        /// three names instead.
        /// </summary>
        [TMethod(4u)]
        public static void ClassDLLParDefautXE2(TmrConnexion.ConnectionClass Self, TStrings aParametre, string aCoucheDBExpress, bool aIsUnidac, bool aIsDW)
        {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverORA");
                aParametre.set_Values("LibraryName", "dbexpoda40.dll");
                aParametre.set_Values("VendorLib", "OCI.DLL");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle (ODAC)") == 0)
            {
                // Both Oracle layer names produce the same three entries.
                aParametre.set_Values("GetDriverFunc", "getSQLDriverORA");
                aParametre.set_Values("LibraryName", "dbexpoda40.dll");
                aParametre.set_Values("VendorLib", "OCI.DLL");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MSSQL") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverSQLServer");
                aParametre.set_Values("LibraryName", "dbexpsda40.dll");
                aParametre.set_Values("VendorLib", "sqloledb");
                aParametre.set_Values("Prepared", "True");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Firebird") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
                aParametre.set_Values("LibraryName", "dbxfb.dll");
                aParametre.set_Values("VendorLib", "fbclient.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Interbase") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
                aParametre.set_Values("LibraryName", "dbxint.dll");
                aParametre.set_Values("VendorLib", "gds32.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINFORMIX");
                aParametre.set_Values("LibraryName", "dbxINF.dll");
                aParametre.set_Values("VendorLib", "isqlb09a.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix(Luxena)") == 0)
            {
                // This Informix layer gets its own driver function and library, and the D7 method
                // below writes identical entries for it.
                aParametre.set_Values("GetDriverFunc", "getInformixDriver");
                aParametre.set_Values("LibraryName", "lxdbexpinfpro.dll");
                aParametre.set_Values("VendorLib", "isqlt09a.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MySQL") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverMySQLDirect");
                aParametre.set_Values("LibraryName", "dbexpmda40.dll");
                // VendorLib gets a non-empty placeholder text; assigning an empty string through
                // Values would remove the entry instead.
                aParametre.set_Values("VendorLib", "not used");
                aParametre.set_Values("Prepared", "True");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "AS400") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverCA400");
                aParametre.set_Values("LibraryName", "DbExpCA400.dll");
                aParametre.set_Values("VendorLib", "cwbdb.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "ODBC") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverODBC");
                aParametre.set_Values("LibraryName", "dbxoodbc.dll");
                aParametre.set_Values("VendorLib", "odbc32.DLL");
            }
            else
            {
                // Each name is looked up before Delete because IndexOfName returns -1 when the
                // name is absent, and -1 is not a valid index for Delete. After
                // ClassParametreParDefaut none of the three is present, so these lines remove
                // something only when a list that already has them is passed in directly.
                if (aParametre.IndexOfName("GetDriverFunc") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("GetDriverFunc"));
                }
                if (aParametre.IndexOfName("LibraryName") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("LibraryName"));
                }
                if (aParametre.IndexOfName("VendorLib") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("VendorLib"));
                }
            }
        }

        /// <summary>
        /// Same role as ClassDLLParDefautXE2 but with different library names and grouping. Both
        /// Oracle names share one branch, Firebird and Interbase share one library, and Prepared is
        /// never set. The ODBC test ignores aIsUnidac, so ODBC with UniDAC gets driver entries here
        /// but has them removed by ClassDLLParDefautXE2.
        /// </summary>
        [TMethod(4u)]
        public static void ClassDLLParDefautD7(TmrConnexion.ConnectionClass Self, TStrings aParametre, string aCoucheDBExpress, bool aIsUnidac, bool aIsDW)
        {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Oracle (ODAC)") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverORA");
                aParametre.set_Values("LibraryName", "dbexpoda.dll");
                aParametre.set_Values("VendorLib", "OCI.DLL");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MSSQL") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverSQLServer");
                aParametre.set_Values("LibraryName", "dbexpsda.dll");
                aParametre.set_Values("VendorLib", "oledb");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Firebird") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Interbase") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
                aParametre.set_Values("LibraryName", "dbexpint.dll");
                aParametre.set_Values("VendorLib", "GDS32.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverINFORMIX");
                aParametre.set_Values("LibraryName", "dbexpinf.dll");
                aParametre.set_Values("VendorLib", "isqlb09a.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "Informix(Luxena)") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getInformixDriver");
                aParametre.set_Values("LibraryName", "lxdbexpinfpro.dll");
                aParametre.set_Values("VendorLib", "isqlt09a.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MySQL") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverMySQLDirect");
                aParametre.set_Values("LibraryName", "dbexpmda.dll");
                aParametre.set_Values("VendorLib", "not used");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "AS400") == 0 && !aIsUnidac)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverCA400");
                aParametre.set_Values("LibraryName", "DbExpCA400.dll");
                aParametre.set_Values("VendorLib", "cwbdb.dll");
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "ODBC") == 0)
            {
                aParametre.set_Values("GetDriverFunc", "getSQLDriverODBC");
                aParametre.set_Values("LibraryName", "dbxoodbc.dll");
                aParametre.set_Values("VendorLib", "odbc32.DLL");
            }
            else
            {
                // Same removal as in ClassDLLParDefautXE2; each name is checked with IndexOfName
                // first so an absent name is skipped.
                if (aParametre.IndexOfName("GetDriverFunc") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("GetDriverFunc"));
                }
                if (aParametre.IndexOfName("LibraryName") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("LibraryName"));
                }
                if (aParametre.IndexOfName("VendorLib") != -1)
                {
                    aParametre.Delete(aParametre.IndexOfName("VendorLib"));
                }
            }
        }

        /// <summary>
        /// Resets this connection's FParametre to the defaults for its own FCoucheDBExpress and
        /// FIsUniDAC, then refreshes the two stored password values from the result.
        /// </summary>
        public void InitialiserParametreParDefaut()
        {
            // aIsDW is true only when this object is the mrConnDW of its owner. The owner is cast
            // to mrProjet.TmrProjet, so an owner of another type raises InvalidCastException and a
            // null owner raises NullReferenceException.
            ClassParametreParDefaut(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FParametre, FCoucheDBExpress, FIsUniDAC, object.Equals(this, ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrConnDW));
            // Computed after the call above, from the entry named by cClePassword in the freshly
            // filled list. If the defaults for this layer have no such entry, get_Values returns
            // an empty string.
            FMotDePasseCrypteAnsi = mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
            // Reads the same entry as the line above, through TmrUtilisateur.ClassCrypter with the
            // factory instance and true, so both fields come from one password value.
            FMotDePasseCrypteUnicode = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.Instance, FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), true);
        }
    }
}
