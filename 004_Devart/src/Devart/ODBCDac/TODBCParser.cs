/*
 * Supplies the ODBC SQL parser. TODBCParser adds no behaviour to TSQLParser but has its own type.
 * Its factory builds it from a string, from a stream with an optional encoding, or with no input,
 * matching the three constructors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCParserUni")]
	public partial class TODBCParser : TSQLParser
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCParserFactory : TSQLParser.SqlParserClass
		{
			/// <summary>
			/// Typed as the base parser class, so it can be passed wherever a parser class is
			/// expected, as _SetOrderBy and GetParserClass do in the ODBC services.
			/// </summary>
			public static TSQLParser.SqlParserClass SqlParserClass;

			public ODBCParserFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCParser).TypeHandle;
				this.FClassParent = TSQLParser.SqlParserClass.Instance;
			}

			static ODBCParserFactory()
			{
				ODBCParserFactory.SqlParserClass = new ODBCParserFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCParser).TypeHandle);
			}

			public override object CreateInstance([In] string Text)
			{
				object result = new TODBCParser(Text);
				return result;
			}

			public virtual object CreateInstance([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding)
			{
				// A null AEncoding is passed to the TSQLParser constructor unchanged.
				object result = new TODBCParser(Stream, AEncoding);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TODBCParser();
				return result;
			}
		}

		public TODBCParser([In] string Text) : base(Text)
		{
		}

		public TODBCParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TODBCParser() : base()
		{
		}
	}
}
