using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Sdac
{
	/// <summary>
	/// Parser for SQL Server text: identifiers are quoted in brackets ([Order Date]) or double
	/// quotes.
	/// </summary>
	[TUnitName("Devart.Sdac.MSParserUni")]
	public partial class TMSParser : TSQLParser
	{
		protected internal override void InitParser()
		{
			base.InitParser();
			FKeywordLexems = Devart.Sdac.Units.MSParserUni.MSKeywordLexems;
		}

		protected internal override bool IsIdentQuote(char Ch)
		{
			return Ch == '[' || base.IsIdentQuote(Ch);
		}

		/// <summary>A bracket-quoted name ends at the closing bracket ("]]" stands for one).</summary>
		protected internal override void ToRightQuoteP(char RightQuote)
		{
			base.ToRightQuoteP(RightQuote == '[' ? ']' : RightQuote);
		}

		static TMSParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSParserUni).TypeHandle);
		}

		public TMSParser([In] string Text) : base(Text)
		{
		}

		public TMSParser([In] TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TMSParser() : base()
		{
		}
	}
}
