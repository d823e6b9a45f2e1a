/*
 * Keeps an ordered collection of mapping rules, each tying a database type, optional length and
 * scale ranges and an optional field name to a field data type, length and scale. AddRule
 * validates the type and ranges before building a rule. DetectFieldNameMapRule and
 * DetectDBTypeMapRule scan the rules in collection order and return the first one that matches.
 * The nested MapRulesClass types are class-reference factories that create each collection and
 * link to their parent factories.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
namespace Devart.Dac {
	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class TCRMapRules : TMapRules {
		/// <summary>
		/// Narrows the base item to TCRMapRule; an item of another type comes back as null because
		/// of the as cast.
		/// </summary>
		internal new TCRMapRule GetItem(int Index) {
			return base.GetItem(Index) as TCRMapRule;
		}
		internal new void SetItem(int Index, TCRMapRule Value) {
			base.SetItem(Index, Value);
		}
		/// <summary>
		/// Matches when the types are equal and neither the length nor the scale falls outside the
		/// rule's bounds; -1 on either side means no bound or an unknown value. For example, a rule
		/// with DBLengthMin 1 and DBLengthMax 10 rejects length 20 but accepts length -1.
		/// </summary>
		protected internal bool CheckSQLType(TMapRule Rule, int DBType, int DBLength, int DBScale) {
			return ((Rule.DBType == DBType) && !((DBLength != -1) && (((Rule.DBLengthMin != -1) && (DBLength < Rule.DBLengthMin)) || ((Rule.DBLengthMax != -1) && (DBLength > Rule.DBLengthMax)))) && !((DBScale != -1) && (((Rule.DBScaleMin != -1) && (DBScale < Rule.DBScaleMin)) || ((Rule.DBScaleMax != -1) && (DBScale > Rule.DBScaleMax)))));
		}
		/// <summary>
		/// Uses TCRMapRule as the item class and starts with Enabled set to true.
		/// </summary>
		public TCRMapRules() : base(TCRMapRule.MapRuleClass.Instance) {
			FEnabled = true;
		}
		public void AddRule(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, ushort DataType, int FieldLength, int FieldScale, bool IgnoreErrors) {
			// The last argument tells Validate whether the rule has no field name.
			Units.CRDataTypeMap.DBTypeInfos.Validate(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, String.Compare(FieldName, "") == 0);
			// The rule receives this collection as its owner; AddRule neither inserts nor returns
			// it in any other way.
			TCRMapRule rule = new TCRMapRule(this);
			rule.FieldName = FieldName;
			rule.DBType = DBType;
			rule.DBLengthMin = DBLengthMin;
			rule.DBLengthMax = DBLengthMax;
			rule.DBScaleMin = DBScaleMin;
			rule.DBScaleMax = DBScaleMax;
			rule.DataType = DataType;
			rule.FieldLength = FieldLength;
			rule.FieldScale = FieldScale;
			rule.IgnoreErrors = IgnoreErrors;
		}
		/// <summary>
		/// Returns the first rule whose non-empty field name equals FieldName, ignoring case. A
		/// rule with DBType 0 matches any type; otherwise CheckSQLType must pass. Returns null when
		/// no rule fits.
		/// </summary>
		public TCRMapRule DetectFieldNameMapRule(string FieldName, int DBType, int DBLength, int DBScale) {
			TCRMapRule Result;
			for (int I = 0; I <= Count - 1; I++) {
				Result = this[I];
				if (((String.Compare(Result.FieldName, "") != 0) && (String.Compare(Borland.Vcl.Units.SysUtils.UpperCase(Result.FieldName), Borland.Vcl.Units.SysUtils.UpperCase(FieldName)) == 0) && ((Result.DBType == 0) || (CheckSQLType(Result, DBType, DBLength, DBScale))))) {
					return Result;
				}
			}
			return null;
		}
		/// <summary>
		/// Skips rules with DBType 0 but ignores field names, so a named rule can also be returned
		/// here.
		/// </summary>
		public TCRMapRule DetectDBTypeMapRule(int DBType, int DBLength, int DBScale) {
			TCRMapRule Result;
			for (int I = 0; I <= Count - 1; I++) {
				Result = this[I];
				if (((Result.DBType != 0) && (CheckSQLType(Result, DBType, DBLength, DBScale)))) {
					return Result;
				}
			}
			return null;
		}
		[Browsable(false)]
		public bool Enabled {
			get {
				return FEnabled;
			}
			set {
				FEnabled = value;
			}
		}
		[Browsable(false), IndexerName("Items")]
		public TCRMapRule this[int Index] {
			get {
				return GetItem(Index);
			}
			set {
				SetItem(Index, value);
			}
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class MapRulesClass : TMapRules.MapRulesClass {
			public MapRulesClass() {
				FInstanceTypeHandle = typeof(TCRMapRules).TypeHandle;
				FClassParent = TMapRules.MapRulesClass.Instance;
			}
			/// <summary>
			/// Creates the shared factory instance, then forces the static constructor of
			/// TCRMapRules to run.
			/// </summary>
			static MapRulesClass() {
				Instance = new TCRMapRules.MapRulesClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCRMapRules).TypeHandle);
			}
			public override object CreateInstance() {
				return new TCRMapRules();
			}
			public virtual TConverterManager GetConverterManager() {
				Borland.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRDataTypeMap.pas", 1249);
				return null;
			}
		}
	}
	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public class TMapRules : TCollection {
		internal new TMapRule GetItem(int Index) {
			return base.GetItem(Index) as TMapRule;
		}
		internal new void SetItem(int Index, TMapRule Value) {
			base.SetItem(Index, (TCollectionItem)Value);
		}
		[Browsable(false), IndexerName("Items")]
		public TMapRule this[int Index] {
			get {
				return GetItem(Index);
			}
			set {
				SetItem(Index, value);
			}
		}
		public TMapRules([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))]TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass) {
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class MapRulesClass : TCollection.CollectionFactoryBase {
			public MapRulesClass() {
				FInstanceTypeHandle = typeof(TMapRules).TypeHandle;
				FClassParent = TCollection.CollectionFactoryBase.Instance;
			}
			static MapRulesClass() {
				Instance = new TMapRules.MapRulesClass();
				RuntimeHelpers.RunClassConstructor(typeof(TMapRules).TypeHandle);
			}
			/// <summary>
			/// Builds a base collection for the given item class reference.
			/// </summary>
			public override object CreateInstance([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))]TCollectionItem.CollectionItemClassRef ItemClass) {
				return new TMapRules(ItemClass);
			}
		}
	}
}
