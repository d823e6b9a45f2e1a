namespace Devart.Dac
{
	using Devart.Dac.Units;

	using Borland.Delphi;
	using Borland.Vcl;
	using System.Runtime.InteropServices;

	/// <summary>
	/// SQL parser class
	/// </summary>
	[TUnitName("Devart.Dac.CRParser")]
	public partial class TSQLParser : TParser
	{
	protected internal int[] FClauses;

	protected internal override void InitParser()
	{
		base.InitParser();
		// SQL keyword and symbol tables replace the base parser's tables before the clause list is
		// built.
		FKeywordLexems = CRParser.SQLKeywordLexems;
		FSymbolLexems = CRParser.SQLSymbolLexems;

		// The order of these codes sets the clause order used by PosClauseLexem and
		// CompareClauseLexems, so reordering them changes every comparison.
		System.Array.Resize(ref FClauses, 7);
		FClauses[0] = 144;
		FClauses[1] = 114;
		FClauses[2] = 115;
		FClauses[3] = 142;
		FClauses[4] = 118;
		FClauses[5] = 125;
		FClauses[6] = 131;
		// Numeric literals always use a period as the decimal separator.
		DecSeparator = '.';
	}

	protected internal override bool IsAlpha(char Ch)
	{
		bool Result;
		// '#' and '$' count as identifier characters in addition to those the base parser accepts.
		if ((Ch == '#') || (Ch == '$'))
			Result = true;
		else
			Result = base.IsAlpha(Ch);
		return Result;
	}

	protected internal override bool IsStringQuote(char Ch)
	{
		bool Result;
		Result = false;
		// Only single quotes start string literals.
		if (Ch == '\'')
			Result = true;
		return Result;
	}

	protected internal override bool IsIdentQuote(char Ch)
	{
		bool Result;
		Result = false;
		// Only double quotes delimit quoted identifiers.
		if (Ch == '"')
			Result = true;
		return Result;
	}

	protected internal override bool IsInlineComment(char Ch, int Pos)
	{
		// The length check keeps the lookahead at Pos + 1 inside the text; a single '-' at the end
		// is not treated as a comment.
		bool Result = (TextLength >= Pos + 2) && (Ch == '-') && (this[Pos + 1] == '-');
		return Result;
	}

		/// <summary>
		/// This function checks wheather the specified lexem corresponds to a SQL clause
		/// </summary>
		public bool IsClauseLexem(int Code)
		{
			bool Result = PosClauseLexem(Code) != -1;
			return Result;
		}
		/// <summary>
		/// This function returns the index of the specified clause lexem in the SQL clause list.
		/// It returns -1 if the lexem is not a SQL clause lexem
		/// </summary>
		public int PosClauseLexem(int Code)
		{
			int i, Count, Result;
			// The clause list must be filled, which InitParser does.
			if (((this.FClauses!=null)?(this.FClauses.Length):(0)) <= 0)
				Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRParser.pas", 1337);

			Result = -1;
			for (i = 0, Count = ((this.FClauses!=null)?(this.FClauses.Length):(0)) - 1; i <= Count; i++)
				if (Code == FClauses[i])
				{
					// The first match wins, so a code listed twice would report its first
					// position.
					Result = i;
					break;
				}
			return Result;
		}
		/// <summary>
		/// This function compares positions of two lexemes in SQL clause list.
		/// If the first lexeme is earlier in list than the second then -1 is returned.
		/// If the first lexeme is later in list than the second then 1 is returned.
		/// If the lexemes are equal then 0 is returned.
		/// If either lexeme is not a SQL clause lexeme then -2 is returned
		/// </summary>
		public int CompareClauseLexems([In] int Code1, [In] int Code2)
		{
			int n1 = PosClauseLexem(Code1);
			int n2 = PosClauseLexem(Code2);
			int Result;
			// The -2 result for codes outside the list comes before any ordering check, so callers
			// must check for it before treating the result as an order.
			if ((n1 == -1) || (n2 == -1))
				Result = -2;
			else
				if (n1 > n2)
				Result = 1;
			else
				if (n1 < n2)
				Result = -1;
			else
				Result = 0;
			return Result;
		}



	/// <summary>
	/// This function checks wheather the macro can be modified at the given position
	/// </summary>
	public virtual bool IsMacroAllowed(int Code)
	{
		// Code -106 is the one position where a macro is not allowed; every other code allows it.
		bool Result = Code != -106;
		return Result;
	}

		/// <summary>
		/// Creates a SQL parser for the given SQL command
		/// </summary>
		public TSQLParser([In] string Text)
			: base(Text)
		{
		}
		/// <summary>
		/// Creates a SQL parser for the given SQL command in the specified stream
		/// </summary>
		public TSQLParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding)
			: base(Stream, AEncoding)
		{
		}
		/// <summary>
		/// Creates a SQL parser
		/// </summary>
		public TSQLParser()
		{
		}
	}
}
