using System;
using System.Text;
using Borland.Vcl;
using Devart.Dac;
using Devart.Odac.Units;
using SysUtils = Borland.Delphi.Units.System;

namespace Devart.Odac
{
	public partial class OraParser2 : TSQLParser
	{
		internal bool FInWrapped;

		public OraParser2(string Text) : base(Text)
		{
		}

		public OraParser2(TStream Stream, Encoding AEncoding = null) : base(Stream, AEncoding)
		{
		}

		public OraParser2()
		{
		}

		protected internal override void InitParser()
		{
			int[] Clauses;

			base.InitParser();
			FInWrapped = false;
			FKeywordLexems = OraParserUni.OraKeywordLexems;
			CommentBegin = "/*";
			CommentEnd = "*/";
			AlternativeQuoting = true;
			// FClauses ends up as ten slots, filled in order with the codes below.
			Clauses = new int[10];
			if ( FClauses != null )
				Array.Copy(FClauses, Clauses, Math.Min(FClauses.Length, 10));
			FClauses = Clauses;
			FClauses[0] = 144;
			FClauses[1] = 1021;
			FClauses[2] = 1002;
			FClauses[3] = 114;
			FClauses[4] = 115;
			FClauses[5] = 142;
			FClauses[6] = 118;
			FClauses[7] = 125;
			FClauses[8] = 131;
			FClauses[9] = 111;
		}

		public override int GetNext(out string Lexem)
		{
			int Result, NextCode, QPos;
			bool AEnd; 
			
            if ( !FInWrapped ) {
                Result = base.GetNext(out Lexem);
                if ( Result == 1026 )
                    FInWrapped = true;
            }
            else {
                AEnd = false;
                QPos = (int)(CurrPos + 1);
                do {
                    NextCode = base.GetNext(out Lexem);
                    if ( NextCode == 0 || AEnd && (SysUtils.__n5c13c701d68c16d38d30a747(Lexem, "/") == 0) )
                        break;

                    // A -107 or -108 lexeme for which PrevLine() is below CurrLine sets AEnd, and
                    // any other lexeme clears it, so the loop stops only at a "/" lexeme right
                    // after one, or at code 0.
                    if ( (NextCode == -107) || (NextCode == -108) ) {
                        if ( PrevLine() < CurrLine )
                            AEnd = true;
                    }
                    else 
                        AEnd = false;

                } while ( true);

                FInWrapped = false;
                Result = -106;
                // The span runs from QPos through CurrPos inclusive; with QPos 10 and CurrPos 25
                // it is 16 characters.
                Lexem = CopyText(QPos, (int)(CurrPos - QPos + 1));
            }

            return Result;
		}		
		

		public override bool IsMacroAllowed(int Code)
		{
			bool Result;
			
			if ( FInWrapped )
				Result = false;
			else
				Result = base.IsMacroAllowed(Code);

			return Result;		
		}
		
	}
}
