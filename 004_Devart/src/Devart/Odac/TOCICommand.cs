/*
 * Defines the factory for TOCICommand, linked to the TCRCommand factory, which both builds
 * commands and names the companion factories the command works with: the SQL info factory, the
 * parser factory and the map-rules factory. Each Get method returns a shared factory object rather
 * than creating anything.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using System.Runtime.InteropServices;
using Devart.Odac;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraClasses")]
    public partial class TOCICommand : OraCommand
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class OciCommandFactory : Devart.Dac.TCRCommand.CommandClass
        {
            /// <summary>
            /// Hides the inherited Instance with a field of the derived type; it is written only in
            /// the static constructor.
            /// </summary>
            public static new OciCommandFactory Instance;
            public OciCommandFactory()
            {
                FInstanceTypeHandle = typeof(TOCICommand).TypeHandle;
                FClassParent = Devart.Dac.TCRCommand.CommandClass.Instance;
            }

            static OciCommandFactory()
            {
                Instance = new Devart.Odac.TOCICommand.OciCommandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOCICommand)
                                                                                       .TypeHandle);
            }

            public override object CreateInstance()
            {
                object Result = new TOCICommand();
                return Result;
            }

            public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                TSQLInfo.SQLInfoFactory Result = Devart.Odac.TOCISQLInfo.SqlInfoClassFactory.Prototype;
                return Result;
            }

            public override TSQLParser.SqlParserClass GetParserClass()
            {
                // Reading OraParserFactory.Instance first runs that class's static constructor if
                // it has not yet run, so the returned singleton is already assigned.
                TSQLParser.SqlParserClass Result = Devart.Odac.TOraParser.OraParserFactory.Instance;
                return Result;
            }

            public override TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                TCRMapRules.MapRulesClass Result = Devart.Odac.TOraMapRules.MapRulesClassFactory.Instance;
                return Result;
            }
        }
    }
}
