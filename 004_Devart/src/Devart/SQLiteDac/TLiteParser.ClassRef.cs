/*
 * Declares the SQLite SQL parser's metaclass object, which creates parsers over a string, over a
 * stream with an encoding, or with no source. Its parent is the base SQL-parser metaclass, and
 * TSQLiteCommand's metaclass returns its Instance as the command's parser class.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Text;




//- TLiteParser 
namespace Devart.SQLiteDac
{
	[Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteParserUni")]
    public partial class TLiteParser : Devart.Dac.TSQLParser
	{
		#region Class TLiteParser
		[ComVisible(false), CLSCompliant(false)]
		public partial class LiteParserMeta : Devart.Dac.TSQLParser.SqlParserClass
		{
			public static new LiteParserMeta Instance;
			public LiteParserMeta()
			{
				this.FInstanceTypeHandle = typeof(TLiteParser).TypeHandle;
				this.FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			static LiteParserMeta()
			{
				Instance = new TLiteParser.LiteParserMeta();
				// Runs TLiteParser's static constructor after Instance is set.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLiteParser).TypeHandle);
			}
			public override object CreateInstance([In] string Text)
			{
				object Result =  new TLiteParser(Text);
				return Result;
			}
			public virtual object CreateInstance([In] Borland.Vcl.TStream Stream, [DefaultParameterValue(null)] Encoding AEncoding)
			{
				object Result =  new TLiteParser(Stream, AEncoding);
				return Result;
			}
			public override object CreateInstance()
			{
				object Result =  new TLiteParser();
				return Result;
			}
		}
		#endregion
	}
}
