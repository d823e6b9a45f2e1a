using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCParserUni")]
	public partial class TIBCParser : TSQLParser
	{
		protected internal override void InitParser()
		{
			// The base runs first so that the assignments below replace its defaults rather than
			// being overwritten by them.
			base.InitParser();

			FKeywordLexems = Devart.IbDac.Units.IBCParserUni.IBCKeywordLexems;
			CommentBegin = "/*";
			CommentEnd = "*/";

			// Resizing to exactly 8 drops any extra entries left by the base. The eight codes are
			// kept in the order written.
			Array.Resize(ref FClauses, 8);
			FClauses[0] = 144;
			FClauses[1] = 114;
			FClauses[2] = 115;
			FClauses[3] = 142;
			FClauses[4] = 1014;
			FClauses[5] = 131;
			FClauses[6] = 1019;
			FClauses[7] = 111;
		}

		public TIBCParser([In] string Text) : base(Text)
		{
		}

		public TIBCParser([In] TStream Stream, [Optional, DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TIBCParser() : base()
		{
		}
	}
}
