/*
 * Extends the generic SQL lexer with Oracle keywords, block comment delimiters, alternative
 * quoting and a wrapped mode. After the base lexer returns token 1026, FInWrapped is set. The next
 * GetNext call then consumes the following text as one lexem, returns it as token -106 and clears
 * the flag. While the flag is set, IsMacroAllowed refuses every code. InitParser resets the flag
 * along with the rest of the set-up.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraParser")]
	public partial class TOraParser : Devart.Dac.TSQLParser
	{
		
		#region Fields
		
		/// <summary>
		/// True from a 1026 token until the end of the block that follows. Shared by GetNext and
		/// IsMacroAllowed.
		/// </summary>
		internal bool FInWrapped;
		
		#endregion
		
		#region Constructors
		
		public TOraParser([In] string Text) : base(Text)
		{
		}

		public TOraParser([In] Borland.Vcl.TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TOraParser()
		{
		}
		
		#endregion
		
		#region Methods
		
		protected internal override void InitParser()
		{
			base.InitParser();
			FInWrapped = false;
			FKeywordLexems = Devart.Odac.Units.OraParser.OraKeywordLexems;
			CommentBegin = "/*";
			CommentEnd = "*/";
			AlternativeQuoting = true;
			// FClauses is rebuilt with exactly ten slots, copying at most ten old values. All ten
			// are then overwritten below, so the final contents never depend on the old array.
			int[] oldClauses = FClauses;
			int[] fClauses = new int[10];
			int len;
			if (oldClauses != null)
			{
				if ((len = oldClauses.Length) > fClauses.Length)
				{
					len = fClauses.Length;
				}
				if (len > 0)
				{
					Array.Copy(oldClauses, fClauses, len);
				}
			}
			FClauses = fClauses;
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
			int __result;
			if (FInWrapped == false)
			{
				int token = base.GetNext(out Lexem);
				if (token == 1026)
				{
					FInWrapped = true;
				}
				__result = token;
				return __result;
			}
			// In wrapped mode the base lexer is driven token by token only to find where the block
			// ends. endPos marks the character after the current position.
			bool slashAllowed = false;
			int endPos = (int)(this.CurrPos + 1);
			while (true)
			{
				string tmpLexem;
				int token = base.GetNext(out tmpLexem);
				if (token == 0 || (slashAllowed && tmpLexem == "/"))
				{
					break;
				}
				else
				{
					// A "/" ends the block only after a -107 or -108 token for which PrevLine() is
					// below CurrLine. Any other token clears that permission, so a slash mid-line
					// keeps the loop going. Token 0 ends the block at end of input.
					if (token == -107 || token == -108)
					{
						if (this.PrevLine() < this.CurrLine)
						{
							slashAllowed = true;
						}
					}
					else
					{
						slashAllowed = false;
					}
				}
			}
			FInWrapped = false;
			__result = -106;
			// The whole span becomes one lexem. If CurrPos was 10 when the block began and is 50
			// now, endPos is 11 and 40 characters are copied.
			Lexem = this.CopyText(endPos, (int)(this.CurrPos - endPos + 1));
			return __result;
		}

		public override bool IsMacroAllowed(int Code)
		{
			bool __result;
			if (FInWrapped)
			{
				__result = false;
				return __result;
			}
			__result = base.IsMacroAllowed(Code);
			return __result;
		}
		
		#endregion
		
		#region Class Methods
				
		static TOraParser()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraParser).TypeHandle);
		}
		
		#endregion
	}
}
