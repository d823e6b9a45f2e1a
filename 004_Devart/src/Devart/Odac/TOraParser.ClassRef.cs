/*
 * Provides OraParserFactory, the parser factory for TOraParser, linked to the TSQLParser factory.
 * Besides three CreateInstance overloads (from text, from a stream with an encoding, or empty), it
 * adds name and code tests. Numeric macro names are allowed, one extra select-modifier code is
 * accepted, three extra names count as functions or constants, and ROWID counts as a quasi-column.
 */
using System;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using System.Runtime.InteropServices;
using System.Text;


namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraParser")]
    public partial class TOraParser : TSQLParser
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class OraParserFactory : Devart.Dac.TSQLParser.SqlParserClass
        {
            public static new OraParserFactory Instance;
            public OraParserFactory()
            {
                FInstanceTypeHandle = typeof(TOraParser).TypeHandle;
                FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
            }

            static OraParserFactory()
            {
                Instance = new Devart.Odac.TOraParser.OraParserFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraParser)
                                                                                       .TypeHandle);
            }

            public virtual bool IsNumericMacroNameAllowed()
            {
                // Always true here, with no check of the name.
                bool Result = true;
                return Result;
            }

            public virtual bool IsSelectModifier(int Code)
            {
                int Result;
                // Result is 0 only when the base rejects Code and Code is not 1025; for example,
                // 1025 yields true even if the base returns false.
                if ((!base.IsSelectModifier(Code)) && (Code != 1025))
                {
                    Result = 0;
                }
                else
                {
                    Result = 1;
                }

                return (Result != 0);
            }

            public virtual bool IsFunctionOrConst([In] string UpperedName)
            {
                bool Result;
                // Ordinal comparison is case-sensitive, so a lower-case sysdate matches only if
                // the base accepts it; the base is asked first, and the literals are checked only
                // when it says no.
                if (((base.IsFunctionOrConst(UpperedName) || (string.CompareOrdinal(UpperedName, "SYSDATE") == 0)) ||
                     (string.CompareOrdinal(UpperedName, "USER") == 0)) || (string.CompareOrdinal(UpperedName, "UID") == 0))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }

                return Result;
            }

            public virtual bool IsQuasiColumn([In] string UpperedName)
            {
                bool Result;
                // An exact ordinal match on ROWID alone; any other name, including rowid in lower
                // case, gives false.
                if (string.CompareOrdinal(UpperedName, "ROWID") == 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }

                return Result;
            }

            public override object CreateInstance([In] string Text)
            {
                object Result = new TOraParser(Text);
                return Result;
            }

            public override object CreateInstance([In] TStream Stream,
                                                  [DefaultParameterValue(null)] Encoding AEncoding)
            {
                // Stream and AEncoding are passed unchanged to the TOraParser constructor.
                object Result = new TOraParser(Stream, AEncoding);
                return Result;
            }

            public override object CreateInstance()
            {
                object Result = new TOraParser();
                return Result;
            }
        }
    }
}
