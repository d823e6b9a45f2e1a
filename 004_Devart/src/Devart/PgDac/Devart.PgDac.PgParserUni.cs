/*
 * Provides the shared class-reference for TPgParser, parented to the base SQL parser reference. It
 * offers three ways to build a parser: from a text string, from a stream plus an encoding, or with
 * no input. TPgSQLCommand's reference returns this Instance from GetParserClass, so callers reach
 * these overloads through it. Each overload returns a new parser and passes its arguments
 * unchanged.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgParserUni")]
    public partial class TPgParser : Devart.Dac.TSQLParser
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass
        {
            public static new ParserFactory Instance;

            public ParserFactory()
            {
                FInstanceTypeHandle = typeof(TPgParser).TypeHandle;
                // Reading the base parser reference's Instance runs its static constructor first
                // if needed, so the parent is built before it is stored.
                FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgParser's static constructor runs, so that
            /// constructor can use it.
            /// </summary>
            static ParserFactory()
            {
                Instance = new TPgParser.ParserFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgParser).TypeHandle);
            }

            public override object CreateInstance([System.Runtime.InteropServices.In] string Text)
            {
                object result = default(object);
                result = new TPgParser(Text);
                return result;
            }

            /// <summary>
            /// The stream and encoding go straight to the parser constructor; how a null encoding
            /// is handled is up to that constructor.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.In] Borland.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(null)] Encoding AEncoding)
            {
                object result = default(object);
                result = new TPgParser(Stream, AEncoding);
                return result;
            }

            /// <summary>
            /// Builds a parser with no text; each call returns a new object.
            /// </summary>
            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgParser();
                return result;
            }
        }
    }
}
