/*
 * Keeps a collection of data-type mapping rules and turns rule text into rules. Text goes through
 * CreateParser and ParseRule, which fill ten out values. AddRule validates those values and
 * DoAddRule stores them as a new collection item. The AddDBTypeRule and AddFieldNameRule overloads
 * reach the same AddRule, using -1, DBType 0 or an empty name for the parts they leave out.
 * WriteTo copies the stored rules into another rule list, converting field types through the
 * subclass's GetDataType. Update and AssignTo send every change to DoRulesChanged, which
 * TDADataSetMapRules uses to close its dataset.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public abstract partial class TDAMapRules : TMapRules
	{
		/// <summary>
		/// The cast uses as, so the result is null if the stored item is not a TDAMapRule.
		/// </summary>
		internal TDAMapRule GetItem(int Index)
		{
			TDAMapRule result = base.GetItem(Index) as TDAMapRule;
			return result;
		}
		
		internal void SetItem(int Index, TDAMapRule Value)
		{
			base.SetItem(Index, ((TCollectionItem)(Value)));
		}
		
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			// The base copy runs first, and only afterwards is the destination told that its rules
			// changed, so it reacts to the complete new set.
			base.AssignTo(Dest);
			if(Dest is TDAMapRules)
			{
				(Dest as TDAMapRules).DoRulesChanged();
			}
		}
		
		protected internal override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			// Every item change is followed by DoRulesChanged, whatever the change was.
			DoRulesChanged();
		}
		
		protected internal void WriteTo(TCRMapRules Dest)
		{
			int I;
			TDAMapRule R;
			// Dest is cleared first, so afterwards it holds exactly these rules in the same order.
			// The field type is the only value converted on the way, through GetDataType.
			Dest.Clear();
			for (I = 0; I <= Count - 1; I++)
			{
				R = this[I];
				Dest.AddRule(R.FieldName, R.DBType, R.DBLengthMin, R.DBLengthMax, R.DBScaleMin, R.DBScaleMax, GetDataType(R.FieldType), R.FieldLength, R.FieldScale, R.IgnoreErrors);
			}
		}
		
		protected internal TParser CreateParser(string Rule)
		{
			// Blanks, comments and keywords all come back as lexemes. ParseRule switches OmitBlank
			// itself wherever blanks must be skipped, and the kept blanks let names with inner
			// spaces be joined.
			TParser result = new TParser(Rule);
			result.OmitBlank = false;
			result.OmitComment = false;
			result.OmitKeywords = false;
			return result;
		}
		
		/// <summary>
		/// Reads one rule from the parser's current position. It returns false only when nothing
		/// but blanks remains; a malformed rule throws instead. Parts not present in the text stay
		/// at an empty name, DBType 0, -1, ftUnknown or false. The grammar is: a field name after
		/// "[", or a database type name with optional length and scale ranges; then symbols 13 and
		/// 20; then a field type name with optional length and scale; then an optional IgnoreErrors
		/// keyword; and it ends at symbol 17 or at the end of the text.
		/// </summary>
		protected internal bool ParseRule(TParser Parser, out string FieldName, out ushort DBType, out int DBLengthMin, out int DBLengthMax, out int DBScaleMin, out int DBScaleMax, out TFieldType FieldType, out int FieldLength, out int FieldScale, out bool IgnoreErrors)
		{
			bool result;
			
			int Symbol;
			string Lexem;
			TFieldTypeInfo FieldTypeInfo;
			TDBTypeInfo DBTypeInfo;
			string S;

			FieldName = "";
			DBType = 0;
			DBLengthMin = -1;
			DBLengthMax = -1;
			DBScaleMin = -1;
			DBScaleMax = -1;
			FieldType = TFieldType.ftUnknown;
			FieldLength = -1;
			FieldScale = -1;
			IgnoreErrors = false;
			
			// Leading blanks are skipped for the first lexeme only. A zero symbol here means the
			// text is used up, which is how AddRules knows to stop.
			Parser.OmitBlank = true;
			Symbol = Parser.GetNext(out Lexem);
			if(Symbol == 0)
			{
				return false;
			}

			// From here on, blanks come back as lexemes so that they become part of the joined
			// names.
			Parser.OmitBlank = false;
			
			#region FieldName, DBType
			
			// A rule starting with "[" maps by field name. Every lexeme up to symbol 25, blanks
			// included, is appended to FieldName, the "[" itself is left out, and DBType stays 0.
			if(Lexem == "[")
			{
				while (true)
				{
					Symbol = GetNextLexem(Parser, out Lexem);
					if (Symbol == 25)
					{
						break;
					}
					FieldName = FieldName + Lexem;
				}
				
				// Blanks are skipped again before the separator that follows the name.
				Parser.OmitBlank = true;
				ExpectSymbol(Parser, 13);
			}
			else
			{
				// Otherwise the lexemes, starting with the one already read, are joined into a
				// database type name. Joining stops at symbol 8, which opens a range, or at symbol
				// 13, which begins the separator. Reaching the end of the text instead throws from
				// GetNextLexem.
				S = "";
				do 
				{
					S = S + Lexem;
					Symbol = GetNextLexem(Parser, out Lexem);
				} while (!((Symbol == 8) || (Symbol == 13)));

				// The text is looked up as it was joined, less the blanks before the mapping symbol,
				// so inner spacing is part of the name being searched for.
				DBTypeInfo = CRDataTypeMap.DBTypeInfos.FindTypeInfo(SysUtils.Trim(S), (ushort)0);

				// An unknown type name throws, and the message carries the joined text before
				// trimming.
				if(DBTypeInfo == null)
				{
					throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnsupportedDBType"), new object[] { S });
				}

				DBType = DBTypeInfo.DBType;
				Parser.OmitBlank = true;
				
				// Symbol 8 opens a database length range: a minimum, two 14 symbols, then a
				// maximum. Symbol 12 may follow with a scale range of the same shape, and symbol 9
				// must close the group. Each bound is an integer or ANY, and ANY gives -1.
				if (Symbol == 8)
				{
					DBLengthMin = GetIntOrAny(Parser);
					ExpectSymbol(Parser, 14);
					ExpectSymbol(Parser, 14);
					DBLengthMax = GetIntOrAny(Parser);
					Symbol = GetNextLexem(Parser, out Lexem);

					if (Symbol == 12)
					{
						DBScaleMin = GetIntOrAny(Parser);
						ExpectSymbol(Parser, 14);
						ExpectSymbol(Parser, 14);
						DBScaleMax = GetIntOrAny(Parser);
						Symbol = GetNextLexem(Parser, out Lexem);
					}					

					// Anything but symbol 9 after the ranges is reported as an unexpected symbol
					// where ')' was wanted.
					if(Symbol != 9)
					{
						throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new object[] { ')', Lexem });
					}

					// The range form reads its own 13 here, while the plain form already took 13
					// in the joining loop. So every path reaches symbol 20 with 13 already behind
					// it.
					ExpectSymbol(Parser, 13);
				}				
			}
			
			#endregion

			#region FieldType, FieldLength, FieldScale
			
			// From symbol 20 on, field-name rules and type-name rules follow the same grammar.
			ExpectSymbol(Parser, 20);
			
			Parser.OmitBlank = false;
			// The first field type lexeme goes through GetNextLexem, so a rule that stops right
			// after the separator throws. The loop then calls GetNext directly, because the field
			// type may be the last thing in the text.
			GetNextLexem(Parser, out Lexem);

			S = "";
			do 
			{
				S = S + Lexem;
				Symbol = Parser.GetNext(out Lexem);
			} while (!((Symbol == 0) || (Symbol == 17 ) || (Symbol == 8 ) || (Symbol == 12 )));

			// The joined name is looked up as it stands, without trimming, in the field type table
			// supplied by the subclass.
			FieldTypeInfo = GetFieldTypeInfos().FindTypeInfo(S);

			if(FieldTypeInfo == null)
			{
				throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnsupportedFieldType"), new object[] { S });
			}

			FieldType = FieldTypeInfo.FieldType;
			Parser.OmitBlank = true;
			
			// Symbol 8 opens an optional field length, which may be followed by symbol 12 and a
			// scale. Unlike the database side these are single values, not ranges, and symbol 9
			// must close them.
			if (Symbol == 8)
			{
				FieldLength = GetIntOrAny(Parser);
				Symbol = GetNextLexem(Parser, out Lexem);

				if (Symbol == 12)
				{
					FieldScale = GetIntOrAny(Parser);
					Symbol = GetNextLexem(Parser, out Lexem);
				}

				if(Symbol != 9)
				{
					throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new object[] { ')', Lexem });
				}
				
				// Plain GetNext is used here because the rule may legally end at this point.
				Symbol = Parser.GetNext(out Lexem);
			}
			
			#endregion
		
			#region Keywords

			// Symbol 12 after the field part introduces a keyword. Only IgnoreErrors is accepted,
			// in any letter case; any other lexeme throws.
			if (Symbol == 12)
			{
				Symbol = GetNextLexem(Parser, out Lexem);
				if (Symbol == -103 && SysUtils.UpperCase(Lexem) == "IGNOREERRORS")
				{
					IgnoreErrors = true;
				}
				else
				{
					throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new string[] { "IgnoreErrors", Lexem});
				}

				Symbol = Parser.GetNext(out Lexem);
			}

			#endregion
			
			// After all optional parts the rule must stop at the end of the text or at symbol 17,
			// which divides rules for AddRules.
			if (!(Symbol == 0 || Symbol == 17))
			{
				throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new string[] { "End of Rule", Lexem });
			}

			result = true;
			
			return result;
		}
		
		protected internal virtual void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
		{
			// Checks only the field type, length and scale against the subclass's field type
			// table; the overrides check the database side before calling this.
			GetFieldTypeInfos().Validate(FieldType, FieldLength, FieldScale);
		}
		
		protected internal void DoAddRule(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, bool IgnoreErrors)
		{
			TDAMapRule Rule;
			
			// The collection was built with TDAMapRule's class reference in the constructor, and
			// the new item is cast to that type.
			Rule = Add() as TDAMapRule;

			Rule.FieldName = FieldName;
			Rule.DBType = DBType;
			Rule.DBLengthMin = DBLengthMin;
			Rule.DBLengthMax = DBLengthMax;
			Rule.DBScaleMin = DBScaleMin;
			Rule.DBScaleMax = DBScaleMax;
			Rule.FieldType = FieldType;
			Rule.FieldLength = FieldLength;
			Rule.FieldScale = FieldScale;
			Rule.IgnoreErrors = IgnoreErrors;
		}
		
		public TDAMapRules() : base(TDAMapRule.TDAMapRuleClass.Instance)
		{
		}

		/// <summary>
		/// Database type rules leave FieldName empty and use -1 for every bound or size not given.
		/// The overloads below differ only in which of these values they fill.
		/// </summary>
		public void AddDBTypeRule(ushort DBType, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, -1, -1, -1, -1, FieldType, -1, -1, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, -1, -1, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, -1, -1, -1, -1, FieldType, FieldLength, FieldScale, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, DBLengthMin, DBLengthMax, -1, -1, FieldType, -1, -1, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, DBLengthMin, DBLengthMax, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, -1, -1, IgnoreErrors);
		}
		
		public void AddDBTypeRule(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule("", DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
		}
		
		/// <summary>
		/// Field name rules pass DBType 0 and -1 for all database bounds, so only the name and the
		/// field side carry information.
		/// </summary>
		public void AddFieldNameRule(string FieldName, TFieldType FieldType, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule(FieldName, (ushort)0, -1, -1, -1, -1, FieldType, -1, -1, IgnoreErrors);
		}
		
		public void AddFieldNameRule(string FieldName, TFieldType FieldType, int FieldLength, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule(FieldName, (ushort)0, -1, -1, -1, -1, FieldType, FieldLength, -1, IgnoreErrors);
		}
		
		public void AddFieldNameRule(string FieldName, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			AddRule(FieldName, (ushort)0, -1, -1, -1, -1, FieldType, FieldLength, FieldScale, IgnoreErrors);
		}
		
		/// <summary>
		/// Validate runs before the item is created, so a rule that makes it throw never enters the
		/// collection.
		/// </summary>
		public void AddRule(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale, [DefaultParameterValue(false)] bool IgnoreErrors)
		{
			Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
			DoAddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
		}
		
		/// <summary>
		/// Reads at most one rule: blank text adds nothing, and text after that rule's closing
		/// symbol 17 is not read. The parser is freed even if parsing or validation throws.
		/// </summary>
		public void AddRule(string Rule)
		{
			TParser Parser;
			
			string FieldName;
			ushort DBType;
			int DBLengthMin;
			int DBLengthMax;
			int DBScaleMin;
			int DBScaleMax;
			TFieldType FieldType;
			int FieldLength;
			int FieldScale;
			bool IgnoreErrors;
			
			Parser = CreateParser(Rule);
			try 
			{
				if(ParseRule(Parser, out FieldName, out DBType, out DBLengthMin, out DBLengthMax, out DBScaleMin, out DBScaleMax, out FieldType, out FieldLength, out FieldScale, out IgnoreErrors))
				{
					AddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
				}
			}
			finally
			{
				Parser.Free();
			}
		}
		
		/// <summary>
		/// Parses rules one after another until only blanks remain. Each rule is validated and
		/// added before the next is read, so an error part way through leaves the earlier rules in
		/// the collection.
		/// </summary>
		public void AddRules(string Rules)
		{
			TParser Parser;
			
			string FieldName;
			ushort DBType;
			int DBLengthMin;
			int DBLengthMax;
			int DBScaleMin;
			int DBScaleMax;
			TFieldType FieldType;
			int FieldLength;
			int FieldScale;
			bool IgnoreErrors;
			
			Parser = CreateParser(Rules);
			try 
			{
				while (ParseRule(Parser, out FieldName, out DBType, out DBLengthMin, out DBLengthMax, out DBScaleMin, out DBScaleMax, out FieldType, out FieldLength, out FieldScale, out IgnoreErrors))
				{
					AddRule(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale, IgnoreErrors);
				}
			}
			finally
			{
				Parser.Free();
			}
		}
		
		[IndexerName("Items")]
		[Browsable(false)]
		public TDAMapRule this[int Index]
		{
			get
			{
				TDAMapRule result = GetItem(Index);
				return result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		
		/// <summary>
		/// Forces the DBAccess unit's static constructor to run before this class is used.
		/// </summary>
		static TDAMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		/// <summary>
		/// Used wherever the rule must continue: symbol 0 or 17 at such a point means the rule
		/// stopped early, so it throws.
		/// </summary>
		private static int GetNextLexem(TParser Parser, out string Lexem)
		{
			int result;

			result = Parser.GetNext(out Lexem);
			if(result == 0 || result == 17)
			{
				throw new EInvalidMapRuleExpression(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedEndOfMapRuleExpr"));
			}
			return result;
		}
		
		/// <summary>
		/// Reads the next lexeme and throws unless it has the given code. The message names the
		/// expected symbol when the parser knows its text; otherwise the error is a generic
		/// invalid-expression error.
		/// </summary>
		private static void ExpectSymbol(TParser Parser, int SymbolCode)
		{
			int Symbol;
			string Lexem;

			Symbol = GetNextLexem(Parser, out Lexem);
			if(Symbol != SymbolCode)
			{
				string SymbolName;
				if(Parser.IsSymbolCode(SymbolCode))
				{
					SymbolName = Parser.GetSymbolByCode(SymbolCode);
				}
				else
				{
					SymbolName = "";
				}

				if(SymbolName != "")
				{
					throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new string[] { SymbolName, Lexem });
				}
				
				throw new EInvalidMapRuleExpression(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidMapRuleExpr"));
			}
		}
		
		/// <summary>
		/// Reads one bound or size. ANY in any letter case gives -1, and a lexeme of kind -105 that
		/// converts gives its value, so "12" gives 12. Anything else throws, naming the lexeme
		/// unless it is empty.
		/// </summary>
		private static int GetIntOrAny(TParser Parser)
		{
			int result;

			int Symbol;
			string S;

			Symbol = GetNextLexem(Parser, out S);
			if (SysUtils.UpperCase(S) == "ANY")
			{
				result = -1;
			}
			else if(Symbol == -105 && SysUtils.TryStrToInt(S, out result))
			{
			}
			else
			{
				if(S != "")
				{
					throw EDataTypeMappingError.CreateFmt(EInvalidMapRuleExpression.EInvalidMapRuleExpressionClass.Instance, Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnexpectedSymbolInMapRuleExpr"), new string[] { "Integer value", S });
				}
				
				throw new EInvalidMapRuleExpression(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidMapRuleExpr"));
			}
			
			return result;
		}
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TDAMapRulesClass : TMapRules.TMapRulesClass
		{
			/// <summary>
			/// Records the instance type and links to the parent class reference.
			/// </summary>
			public TDAMapRulesClass() : base()
			{
				FInstanceTypeHandle = typeof(TDAMapRules).TypeHandle;
				FClassParent = TMapRules.TMapRulesClass.Instance;
			}
			
			static TDAMapRulesClass()
			{
				// Builds the singleton Instance, then runs the rule class's static constructor.
				Instance = new TDAMapRules.TDAMapRulesClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDAMapRules).TypeHandle);
			}
			
			public override object Create()
			{
				object result = Activator.CreateInstance(typeof(TDAMapRules));
				return result;
			}
		}
	}

	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDADataSetMapRules : TDAMapRules
	{
		/// <summary>
		/// WriteTo uses this to turn each rule's field type into a data type number, taken from the
		/// dataset's field type map class.
		/// </summary>
		protected internal override ushort GetDataType(TFieldType FieldType)
		{
			ushort result = (ushort)FDataSet.GetFieldTypeMapClass().GetDataType(FieldType);
			return result;
		}
		
		protected internal override TFieldTypeInfos GetFieldTypeInfos()
		{
			// The dataset's map class is cast to TDAFieldTypeMapClass to reach its field type
			// table.
			TFieldTypeInfos result = (FDataSet.GetFieldTypeMapClass() as TDAFieldTypeMap.TDAFieldTypeMapClass).GetFieldTypeInfos();
			return result;
		}
		
		protected internal override void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
		{
			// The last argument is true only for rules without a field name; the database side is
			// checked before the field side.
			CRDataTypeMap.DBTypeInfos.Validate(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldName == "");
			base.Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
		}
		
		protected internal override void DoRulesChanged()
		{
			// Any rule change routed through Update or AssignTo closes the owning dataset.
			FDataSet.Close();
		}
		
		public TDADataSetMapRules(TCustomDADataSet DataSet)
		{
			FDataSet = DataSet;
		}
		
		[Browsable(false)]
		public TCustomDADataSet DataSet
		{
			get
			{
				TCustomDADataSet result = FDataSet;
				return result;
			}
		}
	
		static TDADataSetMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TDADataSetMapRulesClass : TDAMapRules.TDAMapRulesClass
		{
			public TDADataSetMapRulesClass() : base()
			{
				FInstanceTypeHandle = typeof(TDADataSetMapRules).TypeHandle;
				FClassParent = TDAMapRules.TDAMapRulesClass.Instance;
			}
			
			static TDADataSetMapRulesClass()
			{
				// Builds the singleton Instance, then runs the dataset rule class's static
				// constructor.
				Instance = new TDADataSetMapRules.TDADataSetMapRulesClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDADataSetMapRules).TypeHandle);
			}

			public override object Create(TCustomDADataSet DataSet)
			{
				object result = new TDADataSetMapRules(DataSet);
				return result;
			}
		}
	}
}
