/*
 * Specializes the SQL parser for SQLite, which ParseSQL uses to tokenize statements. Double quotes
 * and backticks are treated as identifier quote characters. The constructors pass text or stream
 * input, with an optional encoding, straight to the base parser.
 */
namespace Devart.SQLiteDac
{
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	
	[TUnitName("Devart.SQLiteDac.LiteParserUni")]
	public partial class TLiteParser : Devart.Dac.TSQLParser
	{
		protected internal override bool IsIdentQuote(char Ch)
		{
			bool result = false;
			if (Ch == '\"' || Ch == '`')
				result = true;
			return result;
		}

		static TLiteParser()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteParserUni).TypeHandle);
		}

		public TLiteParser([In] string Text) : base(Text)
		{
		}

		public TLiteParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TLiteParser() : base()
		{
		}

	}

}
