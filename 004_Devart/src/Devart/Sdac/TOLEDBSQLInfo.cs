/*
 * Describes bracket-quoted identifier syntax and converts between a list of names and a separated
 * string. Splitting a qualified name is done by the base parser and only mapped onto database,
 * owner and object parts here. A nested factory creates instances for a given parser class.
 */
namespace Devart.Sdac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.Sdac.Units;

	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public class TOLEDBSQLInfo : TSQLInfo
	{

		public override char LeftQuote()
		{
			char result;

			result = '[';
			return result;
		}

		public override char RightQuote()
		{
			char result;

			result = ']';
			return result;
		}

		public override bool IsQuoted([In] string Value)
		{
			int Len;
			bool result;

			Len = StringHelper.Length(Value);
			result = false;
			// Values shorter than two characters are never quoted. Brackets and double quotes both
			// count, but the two ends must match: "[a]" is quoted and "[a\"" is not.
			if (Len > 1)
				if (((Value[0] == LeftQuote()) && (Value[Len - 1] == RightQuote())) || ((Value[0] == '"') && (Value[Len - 1] == '"')))
					result = true;
			return result;
		}

		public virtual char ProcedureOverloadSeparator()
		{
			char result;

			result = ';';
			return result;
		}

		public void SplitObjectName([In] string Name, out string DataBase, out string Owner, out string ObjName)
		{
			TExtTableInfo Info = default(TExtTableInfo);

			// The base parser fills Catalog, Schema and Table, which are handed back as DataBase,
			// Owner and ObjName.
			base.SplitObjectName(Name, ref Info);
			DataBase = Info.Catalog;
			Owner = Info.Schema;
			ObjName = Info.Table;
		}

		public virtual string NamesFromList(TStrings List)
		{
			ref TStrings _with1 = ref List;
			string result;
			string s;
			int i;
			int stop;
			result = "";
			i = 0;
			// An empty list skips the loop and returns "". Two items a and b give "a, b" after
			// each name passes through NormalizeName.
			stop = _with1.Count - 1;
			if (i <= stop)
				do
				{
					if (i > 0)
						result = result + ", ";
					s = NormalizeName(_with1[i], false, false);
					result += s;
				} while (++i != stop + 1);
			return result;
		}

		public override void NamesToList(string Value, TStrings List)
		{
			string S;
			int i;
			int stop;
			Value = Borland.Vcl.Units.SysUtils.Trim(Value);
			// The list is cleared first, so its earlier contents are lost even when Value is
			// empty.
			List.Clear();
			S = "";
			i = 1;
			stop = StringHelper.Length(Value);
			if (i <= stop)
				do
				{
					// A comma or a semicolon ends a name. Each piece is trimmed and normalized,
					// and empty pieces are dropped, so "a, ;b" yields two items.
					if (Value[i - 1] == ',' || Value[i - 1] == ';')
					{
						S = NormalizeName(S.Trim(), false, true);
						if (S != "")
							List.Add(S);
						S = "";
					}
					else
						S = S + Value[i - 1];
				} while (++i != stop + 1);
			// The last piece has no separator after it, so it is flushed here after the loop.
			S = NormalizeName(S.Trim(), false, true);
			if (S != "")
				List.Add(S);
		}

		static TOLEDBSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
		}

		public TOLEDBSQLInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class OLEDBSQLInfoFactory : TSQLInfo.SQLInfoFactory
		{
			public static OLEDBSQLInfoFactory Instance;

			public OLEDBSQLInfoFactory()
			{
				FInstanceTypeHandle = typeof(TOLEDBSQLInfo).TypeHandle;
				FClassParent = TSQLInfo.SQLInfoFactory.Prototype;
			}

			static OLEDBSQLInfoFactory()
			{
				Instance = new OLEDBSQLInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOLEDBSQLInfo).TypeHandle);
			}

			public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
			{
				object result;

				result = new TOLEDBSQLInfo(ParserClass);
				return result;
			}

		}

	}

}
