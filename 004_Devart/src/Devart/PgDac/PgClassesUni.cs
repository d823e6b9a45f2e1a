/*
 * PostgreSQL-specific parts of the data access layer: SQL token handling, data type mapping rules
 * and connection parameters. Each class has a nested factory. The factory's static constructor
 * creates its singleton Instance and then forces the owning class's static constructor. That
 * constructor in turn forces the unit class's static constructor, so unit-level setup has run
 * before CreateInstance builds objects. The connection parameters class copies itself onto another
 * instance, compares with one, formats itself as text, and sets single values by numeric property
 * code.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Forms;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgClassesUni")]
	public partial class TPgSQLInfo : TSQLInfo
	{
		/// <summary>
		/// After the base parse, a ":" that is followed by a second ":" is handled by consuming
		/// that colon and the next token, then reading one more token into Code and Str. When only
		/// a single colon is found, Back steps the parser back over the token it read ahead.
		/// </summary>
		protected internal override void ParseExtColumnName(TSQLParser Parser, ref int Code, ref string Str)
		{
			base.ParseExtColumnName(Parser, ref Code, ref Str);

			if (Str == ":")
			{
				Code = Parser.GetNext(out Str);
				if (Str == ":")
				{
					Parser.GetNext(out Str);
					Code = Parser.GetNext(out Str);
				}
				else
					Parser.Back();
			}
		}

		/// <summary>
		/// Always reports lower-case identifier case, whatever the input.
		/// </summary>
		public override TIdentCase IdentCase()
		{
			TIdentCase result;
			result = TIdentCase.icLower;
			return result;
		}

		/// <summary>
		/// Reads Value token by token, gluing tokens into Str until the parser returns code 4 or 0.
		/// Each finished piece is passed through QuoteIfNeed and appended to the comma-joined
		/// result, and its unquoted form is appended to Values. Code 0 closes the last piece and
		/// ends the loop.
		/// </summary>
		public String QuoteSchemasIfNeed([In] String Value, ref String[] Values)
		{
			string result;
			int GetNextCode;
			TPgParser Parser;
			String Str;
			String Ident;
			result = "";
			// Values is reset, so on return it holds only the pieces found in this call, in source
			// order.
			Values = new String[] {};
			Parser = new TPgParser(Value);
			try
			{
				// Blanks and comments are omitted, so the glued pieces carry no whitespace or
				// comment text.
				Parser.OmitBlank = true;
				Parser.OmitComment = true;
				Parser.OmitKeywords = true;
				Parser.QuotedString = true;
				Parser.DecSeparator = '.';
				Parser.ToBegin();
				Str = "";
				while (true)
				{
					GetNextCode = Parser.GetNext(out Ident);
					if ((GetNextCode == 4) || (GetNextCode == 0))
					{
						if (result != "")
							result = result + ",";
						Str = QuoteIfNeed(Str);

						result = result + Str;
						// Grows the array by one slot per piece and fills the new last slot.
						Array.Resize(ref Values, (Values!=null?Values.Length:0) + 1);
						Values[(Values!=null?Values.Length:0) - 1] = UnQuote(Str);
						if (GetNextCode == 0)
							break;
						Str = "";
					}
					else
						Str = Str + Ident;
				}
			}
			finally
			{
				// The parser is freed even when quoting or parsing throws.
				Parser.Free();
			}
			return result;
		}

		#region Class Construct & Destruct

		/// <summary>
		/// Forces the PgClassesUni unit initialization before this class is used.
		/// </summary>
		static TPgSQLInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.PgClassesUni).TypeHandle);
		}

		public TPgSQLInfo(TSQLParser.SqlParserClass ParserClass)
			: base(ParserClass)
		{
		}

		#region Class

		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLInfoFactory : TSQLInfo.SQLInfoFactory
		{
		    public static new PgSQLInfoFactory Instance;

			public PgSQLInfoFactory()
			{
				FInstanceTypeHandle = typeof(TPgSQLInfo).TypeHandle;
				// The parent is the base SQL info prototype.
				FClassParent = TSQLInfo.SQLInfoFactory.Prototype;
			}

			/// <summary>
			/// Creates the shared factory Instance first, then runs TPgSQLInfo's static
			/// constructor.
			/// </summary>
			static PgSQLInfoFactory()
			{
				Instance = new TPgSQLInfo.PgSQLInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLInfo).TypeHandle);
			}

			public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
			{
				object result;
				result = new TPgSQLInfo(ParserClass);
				return result;
			}
		}

		#endregion

		#endregion
	}
}
namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgDataTypeMapUni")]
	public partial class TPgMapRules : TCRMapRules
	{
		#region Class Construct & Destruct

		static TPgMapRules()
		{
			// Forces the PgDataTypeMapUni unit initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.PgDataTypeMapUni).TypeHandle);
		}

		public TPgMapRules()
		{
		}

		#region Class

		[CLSCompliant(false), ComVisible(false)]
		public partial class PgMapRulesFactory : TCRMapRules.MapRulesClass
		{
		    public static new PgMapRulesFactory Instance;

			public PgMapRulesFactory()
			{
				FInstanceTypeHandle = typeof(TPgMapRules).TypeHandle;
				FClassParent = TCRMapRules.MapRulesClass.Instance;
			}

			static PgMapRulesFactory()
			{
				Instance = new TPgMapRules.PgMapRulesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgMapRules).TypeHandle);
			}

			/// <summary>
			/// Every TPgMapRules shares the single converter manager held by the PgDataTypeMapUni
			/// unit.
			/// </summary>
			public override TConverterManager GetConverterManager()
			{
				TConverterManager result;
				result = Units.PgDataTypeMapUni.PgConverterManager;
				return result;
			}

			public override object CreateInstance()
			{
				object result;
				result = new TPgMapRules();
				return result;
			}
		}

		#endregion

		#endregion
	}
}
namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgConnectionPoolUni")]
	public partial class TPgConnectionParameters : TCRConnectionParameters
	{
		/// <summary>
		/// The base call copies the common fields. The PostgreSQL fields are copied only when Dest
		/// is a TPgConnectionParameters, so a plain base-type target receives the common fields
		/// alone.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);

			if (Dest is TPgConnectionParameters)
			{
				(Dest as TPgConnectionParameters).Database = Database;
				(Dest as TPgConnectionParameters).Port = Port;
				(Dest as TPgConnectionParameters).ProtocolVersion = ProtocolVersion;
				(Dest as TPgConnectionParameters).Charset = Charset;
				(Dest as TPgConnectionParameters).UseUnicode = UseUnicode;
				(Dest as TPgConnectionParameters).Schema = Schema;
				(Dest as TPgConnectionParameters).ConnectionTimeout = ConnectionTimeout;
				(Dest as TPgConnectionParameters).ApplicationName = ApplicationName;
				(Dest as TPgConnectionParameters).SSL_Mode = SSL_Mode;
				(Dest as TPgConnectionParameters).SSL_CACert = SSL_CACert;
				(Dest as TPgConnectionParameters).SSL_Cert = SSL_Cert;
				(Dest as TPgConnectionParameters).SSL_Key = SSL_Key;
				(Dest as TPgConnectionParameters).SSL_CipherList = SSL_CipherList;
			}
		}

		public override String ConnectParamsToString()
		{
			String result;
			// Appends Port and then Database, each ending in "\r". For example, Port 5432 and
			// Database "test" add "Port=5432\rDatabase=test\r".
			result = base.ConnectParamsToString() + CRFunctions._Format("Port=%d\rDatabase=%s\r", new Object[] {Port, Database});
			return result;
		}

		public override bool Equals(TCRConnectionParameters Obj)
		{
			bool result;
			result = base.Equals(Obj);
			if (result && Obj is TPgConnectionParameters)
			{
				TPgConnectionParameters Params;
				Params = Obj as TPgConnectionParameters;
				// Database, Charset, Schema and ApplicationName compare case-insensitively, while
				// the SSL strings use ordinal ==. The SSL files and cipher list are checked only
				// when SSL_Mode is not smDisable, so two sets with SSL disabled but different
				// certificate paths are equal.
				result = SysUtils.SameText(Database, Params.Database) && Port == Params.Port && ProtocolVersion == Params.ProtocolVersion && SysUtils.SameText(Charset, Params.Charset) && UseUnicode == Params.UseUnicode && CRFunctions._SameText(Schema, Params.Schema) && ConnectionTimeout == Params.ConnectionTimeout && CRFunctions._SameText(ApplicationName, Params.ApplicationName) && SSL_Mode == Params.SSL_Mode && ((SSL_Mode == TSSLMode.smDisable) || (SSL_CACert == Params.SSL_CACert && SSL_Cert == Params.SSL_Cert && SSL_Key == Params.SSL_Key && SSL_CipherList == Params.SSL_CipherList));
			}
			return result;
		}

		/// <summary>
		/// Returns true for codes handled here. Codes 38 and 39 are matched directly, and the rest
		/// are offset by 1001; for example, Prop 1017 gives case 16, ProtocolVersion. Unmatched
		/// codes go to the base, and its result is returned.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool result;
			result = true;
			switch (Prop)
			{
				case 38:
					Database = Convert.ToString(Value);
					break;
				case 39:
					Port = Convert.ToInt32(Value);
					break;
				default:
					switch (Prop - 1001)
					{
						case 0:
							Schema = Convert.ToString(Value);
							break;
						case 1:
							UseUnicode = Convert.ToBoolean(Value);
							break;
						case 2:
							Charset = Convert.ToString(Value);
							break;
						case 3:
							ConnectionTimeout = Convert.ToInt32(Value);
							break;
						case 16:
							// Value is unboxed straight to the enum rather than converted, so a
							// boxed value of a different type throws InvalidCastException.
							ProtocolVersion = (TProtocolVersion)Value;
							break;
						case 17:
							SSL_Mode = (TSSLMode)Value;
							break;
						case 18:
							SSL_CACert = Convert.ToString(Value);
							break;
						case 19:
							SSL_Cert = Convert.ToString(Value);
							break;
						case 20:
							SSL_Key = Convert.ToString(Value);
							break;
						case 21:
							SSL_CipherList = Convert.ToString(Value);
							break;
						case 28:
							ApplicationName = Convert.ToString(Value);
							break;
						default:
							result = base.SetProp(Prop, Value);
							break;
					}
					break;
			}
			return result;
		}

		#region Class Construct & Destruct

		static TPgConnectionParameters()
		{
			// Forces the PgConnectionPoolUni unit initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.PgConnectionPoolUni).TypeHandle);
		}

		public TPgConnectionParameters()
		{
		}

		#region Class

		[CLSCompliant(false), ComVisible(false)]
		public partial class PgConnectionParametersFactory : TCRConnectionParameters.ConnectionParametersClass
		{
		    public static new PgConnectionParametersFactory Instance;

			public PgConnectionParametersFactory()
			{
				FInstanceTypeHandle = typeof(TPgConnectionParameters).TypeHandle;
				FClassParent = TCRConnectionParameters.ConnectionParametersClass.Instance;
			}

			/// <summary>
			/// Creates the shared factory Instance, then runs TPgConnectionParameters' static
			/// constructor.
			/// </summary>
			static PgConnectionParametersFactory()
			{
				Instance = new TPgConnectionParameters.PgConnectionParametersFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgConnectionParameters).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result;
				result = new TPgConnectionParameters();
				return result;
			}
		}

		#endregion

		#endregion
	}
}
