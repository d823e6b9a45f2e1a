/*
 * Declares the SQLite command's metaclass object, which names the companion classes for the
 * command. These are the SQL info class, the table-info class, the SQL parser class and the
 * map-rules class, each given as that class's metaclass Instance. Its constructor links to the
 * base command metaclass, and CreateInstance makes commands with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteCommand : Devart.Dac.TCRCommand
    {

        #region Class TSQLiteCommand

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqliteCommandMeta : Devart.Dac.TCRCommand.CommandClass
        {
            public static new SqliteCommandMeta Instance;
            public SqliteCommandMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteCommand).TypeHandle;
                FClassParent = Devart.Dac.TCRCommand.CommandClass.Instance;
            }
            static SqliteCommandMeta()
            {
                Instance = new SqliteCommandMeta();
                // Runs TSQLiteCommand's static constructor after Instance is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCommand).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TSQLiteCommand();
                return result;
            }
            public override Devart.Dac.TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                Devart.Dac.TSQLInfo.SQLInfoFactory result = Devart.SQLiteDac.TSQLiteInfo.LiteInfoClass.Instance;
                return result;
            }
            public override Devart.Dac.TCRTableInfo.TableInfoClassBase GetTableInfoClass()
            {
                // TSQLiteTableInfo's metaclass, whose CreateInstance builds table info for a given
                // TCRTablesInfo owner.
                Devart.Dac.TCRTableInfo.TableInfoClassBase result = Devart.SQLiteDac.TSQLiteTableInfo.SqliteTableInfoMeta.Instance;
                return result;
            }
            public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
            {
                // The parser metaclass can create parsers from a string, from a stream with an
                // encoding, or with no source.
                Devart.Dac.TSQLParser.SqlParserClass result = Devart.SQLiteDac.TLiteParser.LiteParserMeta.Instance;
                return result;
            }
            public override Devart.Dac.TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                Devart.Dac.TCRMapRules.MapRulesClass result = Devart.SQLiteDac.TLiteMapRules.LiteMapRulesClass.Instance;
                return result;
            }
            
        }

        #endregion

    }
}
