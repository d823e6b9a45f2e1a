/*
 * Defines the shared class-reference for TPgSQLCommand, which builds commands and also tells
 * callers which SQL-info, parser and map-rules references go with them. Each of those getters
 * returns the shared Instance of a Pg-specific reference, so every call hands back the same object
 * rather than a new one. The parser reference returned is TPgParser.ParserFactory, whose
 * CreateInstance overloads then build the actual parsers.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLCommand : Devart.Dac.TCRCommand
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CommandFactory : Devart.Dac.TCRCommand.CommandClass
        {
            public static new CommandFactory Instance;

            public CommandFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLCommand).TypeHandle;
                // Reading the base command reference's Instance runs its static constructor first
                // if needed, so the parent link is to a built object.
                FClassParent = Devart.Dac.TCRCommand.CommandClass.Instance;
            }

            /// <summary>
            /// The shared instance is set first and the command's static constructor is forced
            /// afterwards, so code in that constructor finds Instance ready.
            /// </summary>
            static CommandFactory()
            {
                Instance = new TPgSQLCommand.CommandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLCommand).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgSQLCommand();
                return result;
            }

            public override Devart.Dac.TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                Devart.Dac.TSQLInfo.SQLInfoFactory result = default(Devart.Dac.TSQLInfo.SQLInfoFactory);
                // The first read runs that factory's static constructor, which creates the
                // Instance returned here.
                result = TPgSQLInfo.PgSQLInfoFactory.Instance;
                return result;
            }

            public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
            {
                Devart.Dac.TSQLParser.SqlParserClass result = default(Devart.Dac.TSQLParser.SqlParserClass);
                // Returns the parser reference from TPgParser.ParserFactory, not a parser; callers
                // use its CreateInstance overloads to get one.
                result = TPgParser.ParserFactory.Instance;
                return result;
            }

            public override Devart.Dac.TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                Devart.Dac.TCRMapRules.MapRulesClass result = default(Devart.Dac.TCRMapRules.MapRulesClass);
                // Like the other two getters, this returns a shared reference, so callers must not
                // expect a fresh object per call.
                result = TPgMapRules.PgMapRulesFactory.Instance;
                return result;
            }
        }
    }
}
