/*
 * Supplies the TSQLInfo factory, which builds a TSQLInfo for a given parser factory; the factory
 * for TOCICommand returns a factory of this kind from GetSQLInfoClass.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TSQLInfo
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class SQLInfoFactory : Borland.Delphi.DelphiClassRef
        {
            public SQLInfoFactory()
            {
                FInstanceTypeHandle = typeof(TSQLInfo).TypeHandle;
            }

            static SQLInfoFactory()
            {
                Prototype = new Devart.Dac.TSQLInfo.SQLInfoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TSQLInfo)
                                                                                       .TypeHandle);
            }

            /// <summary>
            /// The parser factory is passed through unchanged; which parser type it stands for is
            /// up to the caller.
            /// </summary>
            public virtual object CreateInstance(TSQLParser.SqlParserClass ParserClass)
            {
                object Result = new TSQLInfo(ParserClass);
                return Result;
            }
        }
    }
}
