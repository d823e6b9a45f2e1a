using System;
using System.Collections.Generic;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.UniDac
{
	/// <summary>What the connect dialog offers for a provider; providers turn fields off.</summary>
	public partial class TConnectDialogService
	{
		public partial class ConnectDialogServiceClass
		{
			public static ConnectDialogServiceClass _instance;
		}

		public virtual bool ServerEnabled() { return true; }
		public virtual bool UsernameEnabled() { return true; }
		public virtual bool PasswordEnabled() { return true; }
		public virtual bool PortEnabled() { return true; }
		public virtual bool UseDatabaseHistory() { return false; }
		public virtual string GetDefaultDatabase() { return ""; }
		/// <summary>Takes a connection option the dialog depends on; false when the option is not one of them.</summary>
		public virtual bool SetProp(int Prop, object Value) { return false; }
	}

	/// <summary>
	/// Turns provider-neutral SQL into the provider's dialect: {fn NAME(args)} through the
	/// provider's function table, {date '...'}, {time '...'}, {timestamp '...'} literals,
	/// {NAME} macros (the connection's macros, then the provider's predefined ones) and
	/// {if NAME} ... {else} ... {endif} blocks. Text in quotes and comments is left as it is.
	/// </summary>
	public partial class TUniSqlFormatter
	{
		public partial class UniSqlFormatterClass
		{
			public static UniSqlFormatterClass _instance;
		}

		protected internal TStringList FFunctions;
		protected internal TStringList FPredefinedMacros;
		protected internal TStrings FUserMacroNames;
		protected internal TStrings FUserMacroValues;
		protected internal TSQLParser.SqlParserClass FParserClass;

		public TUniSqlFormatter()
		{
		}

		public void SetUserMacros(TStrings Names, TStrings Values)
		{
			FUserMacroNames = Names;
			FUserMacroValues = Values;
		}

		public void SetParserClass(TSQLParser.SqlParserClass Value)
		{
			FParserClass = Value;
		}

		protected internal virtual char LeftQuote() { return '"'; }
		protected internal virtual char RightQuote() { return '"'; }

		protected internal virtual bool IsServerKeywordLexem(TSQLParser Parser, string Lexem)
		{
			return false;
		}

		/// <summary>True when MacroName is one of the provider's predefined macros (e.g. "SQLITE").</summary>
		public bool CheckIfCondition([System.Runtime.InteropServices.In] string MacroName)
		{
			return IndexOfName(FPredefinedMacros, MacroName) >= 0;
		}

		public void Expand(ref string SQL)
		{
			int Pos = 0;
			string Stop;
			SQL = ExpandBlock(SQL ?? "", ref Pos, out Stop);
		}

		private static int IndexOfName(TStrings List, string Name)
		{
			if (List == null)
				return -1;
			for (int i = 0; i < List.Count; i++)
				if (string.Equals(List[i], Name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		/// <summary>Expands from Pos to the end or to an {else}/{endif} (returned in Stop).</summary>
		private string ExpandBlock(string S, ref int Pos, out string Stop)
		{
			StringBuilder Result = new StringBuilder();
			Stop = "";
			while (Pos < S.Length)
			{
				char C = S[Pos];
				int End = SkipText(S, Pos);
				if (End > Pos)
				{
					Result.Append(S, Pos, End - Pos);
					Pos = End;
					continue;
				}
				if (C != '{')
				{
					Result.Append(C);
					Pos++;
					continue;
				}
				End = FindClose(S, Pos);
				if (End < 0)
				{
					Result.Append(S, Pos, S.Length - Pos);
					Pos = S.Length;
					break;
				}
				string Body = S.Substring(Pos + 1, End - Pos - 1).Trim();
				Pos = End + 1;
				int WordEnd = 0;
				while (WordEnd < Body.Length && !char.IsWhiteSpace(Body[WordEnd]) && Body[WordEnd] != '(' && Body[WordEnd] != '\'')
					WordEnd++;
				string Word = Body.Substring(0, WordEnd).ToUpperInvariant();
				string Rest = Body.Substring(WordEnd).Trim();
				if (Word == "ELSE" || Word == "ENDIF")
				{
					Stop = Word;
					return Result.ToString();
				}
				if (Word == "IF")
				{
					string Cond = Rest.ToUpperInvariant();
					bool Active = CheckIfCondition(Cond) || IndexOfName(FUserMacroNames, Cond) >= 0;
					string Then = ExpandBlock(S, ref Pos, out Stop), Else = "";
					if (Stop == "ELSE")
						Else = ExpandBlock(S, ref Pos, out Stop);
					Stop = "";
					Result.Append(Active ? Then : Else);
					continue;
				}
				Result.Append(ExpandEscape(Word, Rest, Body));
			}
			return Result.ToString();
		}

		private string ExpandEscape(string Word, string Rest, string Body)
		{
			Expand(ref Rest);
			switch (Word)
			{
				case "FN":
				{
					int Open = Rest.IndexOf('('), Close = Rest.LastIndexOf(')');
					string Name = (Open < 0 ? Rest : Rest.Substring(0, Open)).Trim().ToUpperInvariant();
					List<string> Args = Open < 0 || Close < Open ? new List<string>() : SplitArgs(Rest.Substring(Open + 1, Close - Open - 1));
					int i = IndexOfName(FFunctions, Name);
					return i >= 0 ? FormatFunction(Convert.ToString(FFunctions.get_Objects(i)), Args) : Rest;
				}
				case "DATE":
				case "TIME":
				case "TIMESTAMP":
				{
					string Key = Word == "DATE" ? "__DATE_LITERAL" : Word == "TIME" ? "__TIME_LITERAL" : "__DATE_TIME_LITERAL";
					int i = IndexOfName(FFunctions, Key);
					return i >= 0 ? FormatFunction(Convert.ToString(FFunctions.get_Objects(i)), new List<string> { Rest }) : Rest;
				}
			}
			string Macro = Body.ToUpperInvariant();
			int m = IndexOfName(FUserMacroNames, Macro);
			if (m >= 0 && FUserMacroValues != null && m < FUserMacroValues.Count)
				return FUserMacroValues[m];
			m = IndexOfName(FPredefinedMacros, Macro);
			if (m >= 0)
				return Convert.ToString(FPredefinedMacros.get_Objects(m));
			return "{" + Body + "}";
		}

		/// <summary>End of the quoted string or comment that starts at Pos, or Pos when none does.</summary>
		private int SkipText(string S, int Pos)
		{
			char C = S[Pos];
			char Next = Pos + 1 < S.Length ? S[Pos + 1] : '\0';
			if (C == '\'' || C == '"' || C == LeftQuote())
			{
				char Close = C == LeftQuote() ? RightQuote() : C;
				int i = S.IndexOf(Close, Pos + 1);
				return i < 0 ? S.Length : i + 1;
			}
			if (C == '-' && Next == '-')
			{
				int i = S.IndexOf('\n', Pos);
				return i < 0 ? S.Length : i;
			}
			if (C == '/' && Next == '*')
			{
				int i = S.IndexOf("*/", Pos + 2, StringComparison.Ordinal);
				return i < 0 ? S.Length : i + 2;
			}
			return Pos;
		}

		/// <summary>Position of the '}' that closes the '{' at Pos (nested braces counted), or -1.</summary>
		private int FindClose(string S, int Pos)
		{
			int Depth = 0;
			int i = Pos;
			while (i < S.Length)
			{
				int End = SkipText(S, i);
				if (End > i)
				{
					i = End;
					continue;
				}
				if (S[i] == '{')
					Depth++;
				else if (S[i] == '}' && --Depth == 0)
					return i;
				i++;
			}
			return -1;
		}

		/// <summary>The arguments of a function call, split at the commas outside brackets and quotes.</summary>
		private List<string> SplitArgs(string S)
		{
			List<string> Args = new List<string>();
			int Depth = 0, Start = 0, i = 0;
			while (i < S.Length)
			{
				int End = SkipText(S, i);
				if (End > i)
				{
					i = End;
					continue;
				}
				if (S[i] == '(')
					Depth++;
				else if (S[i] == ')')
					Depth--;
				else if (S[i] == ',' && Depth == 0)
				{
					Args.Add(S.Substring(Start, i - Start).Trim());
					Start = i + 1;
				}
				i++;
			}
			if (S.Trim() != "" || Args.Count > 0)
				Args.Add(S.Substring(Start).Trim());
			return Args;
		}

		/// <summary>Fills %s and %N:s (N the argument index, as in Format) from Args; %% is a percent sign.</summary>
		private static string FormatFunction(string Fmt, List<string> Args)
		{
			StringBuilder Result = new StringBuilder();
			int Next = 0;
			for (int i = 0; i < Fmt.Length; i++)
			{
				if (Fmt[i] != '%' || i + 1 >= Fmt.Length)
				{
					Result.Append(Fmt[i]);
					continue;
				}
				if (Fmt[i + 1] == '%')
				{
					Result.Append('%');
					i++;
					continue;
				}
				int j = i + 1;
				while (j < Fmt.Length && char.IsDigit(Fmt[j]))
					j++;
				if (j < Fmt.Length && Fmt[j] == ':' && j > i + 1)
				{
					Next = int.Parse(Fmt.Substring(i + 1, j - i - 1));
					j++;
				}
				if (j < Fmt.Length && (Fmt[j] == 's' || Fmt[j] == 'S'))
				{
					Result.Append(Next < Args.Count ? Args[Next] : "");
					Next++;
					i = j;
					continue;
				}
				Result.Append(Fmt[i]);
			}
			return Result.ToString();
		}

		public virtual void Dispose()
		{
		}

		public void Free()
		{
			Dispose();
		}
	}
}
