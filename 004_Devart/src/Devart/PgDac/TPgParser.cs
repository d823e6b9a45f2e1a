/*
 * Sets up a SQL parser for PostgreSQL syntax. InitParser installs the keyword table, comment
 * delimiters, dollar quoting and ten clause codes, and ToRightQuoteP handles backslash escapes in
 * E'...' strings.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Devart.Dac;

namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgParserUni")]
	public partial class TPgParser : TSQLParser
	{
		protected internal override void InitParser()
		{
			base.InitParser();
			this.FKeywordLexems = Devart.PgDac.Units.PgParserUni.PgKeywordLexems;
			this.CommentBegin = "/*";
			this.CommentEnd = "*/";
			this.DollarQuoting = true;
			// Builds a new array of exactly ten slots, copying any existing clauses, so all ten
			// indices below are valid.
			int[] clauses = new int[10];
			if (this.FClauses != null)
			{
				Array.Copy(this.FClauses, clauses, Math.Min(this.FClauses.Length, 10));
			}
			this.FClauses = clauses;
			this.FClauses[0] = 144;
			this.FClauses[1] = 114;
			this.FClauses[2] = 115;
			this.FClauses[3] = 142;
			this.FClauses[4] = 118;
			this.FClauses[5] = 1000;
			this.FClauses[6] = 131;
			this.FClauses[7] = 123;
			this.FClauses[8] = 127;
			this.FClauses[9] = 111;
		}
		
		protected internal override void ToRightQuoteP(char RightQuote)
		{
			// If an E comes just before the quote, the base scan runs repeatedly. When the
			// character at Pos - 1 is a backslash, Pos steps past it and scanning resumes, until a
			// quote without a backslash is found or the text ends.
			if (this.Pos >= 3 && this[this.Pos - 2] == 'E')
			{
				while (this.Pos <= this.TextLength)
				{
					base.ToRightQuoteP(RightQuote);
					if (this[this.Pos - 1] != '\\')
					{
						break;
					}
					this.Pos++;
				}
			}
			else
			{
				base.ToRightQuoteP(RightQuote);
			}
		}
		
		/// <summary>
		/// Runs the PgParserUni initializer, which supplies PgKeywordLexems for InitParser.
		/// </summary>
		static TPgParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Devart.PgDac.Units.PgParserUni).TypeHandle);
		}
		
		public TPgParser([In] string Text) : base(Text)
		{
		}
		
		public TPgParser([In] TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding) : base(Stream, AEncoding)
		{
		}
		
		public TPgParser() : base()
		{
		}
	}
}
