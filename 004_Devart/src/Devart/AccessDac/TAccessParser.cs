/*
 * Declares the Access SQL parser and its factory. The three constructors pass straight to
 * TSQLParser and take text, a stream with an encoding, or nothing. The factory has one
 * CreateInstance for each constructor. The static constructor sets Instance and then runs
 * TAccessParser's class constructor.
 */
namespace Devart.AccessDac
{
	using System;
	using System.Text;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using System.Runtime.InteropServices;

    [TUnitName("Devart.AccessDac.AccessParserUni")]
	public partial class TAccessParser : TSQLParser
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ParserFactory : TSQLParser.SqlParserClass
        {
            public static new ParserFactory Instance;

            public ParserFactory()
            {
                FInstanceTypeHandle = typeof(TAccessParser).TypeHandle;
                FClassParent = TSQLParser.SqlParserClass.Instance;
            }
            
            static ParserFactory()
            {
                Instance = new TAccessParser.ParserFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessParser).TypeHandle);
            }

            public override object CreateInstance(string Text)
            {
                object result = new TAccessParser(Text);
                return result;
            }

            /// <summary>
            /// Declared virtual rather than override, so this overload starts here. AEncoding
            /// defaults to null and is passed unchanged to the base constructor.
            /// </summary>
            public virtual object CreateInstance(TStream Stream, Encoding AEncoding = null)
            {
                object result = new TAccessParser(Stream, AEncoding);
                return result;
            }

            /// <summary>
            /// The parameterless overload builds a parser with no text, leaving any later input to
            /// TSQLParser's own members.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TAccessParser();
                return result;
            }
        }

		public TAccessParser(string Text) : base(Text)
		{
		}

		public TAccessParser(TStream Stream, Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TAccessParser() : base()
		{
		}
	}
}
