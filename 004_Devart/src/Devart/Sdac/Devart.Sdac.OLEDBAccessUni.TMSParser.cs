/*
 * Class info for TMSParser. It offers three ways to create a parser: from SQL text, from a stream
 * with an encoding, or with no arguments.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.MSParserUni")]
	public partial class TMSParser : Devart.Dac.TSQLParser
	{
		#region TMSParser.TSQLParserClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsParserClassInfo : Devart.Dac.TSQLParser.SqlParserClass
		{
			/// <summary>
			/// Hides the base parser class's Instance, so code reading it through SqlParserClass
			/// gets the base object, not this one.
			/// </summary>
			public static new MsParserClassInfo Instance;
			public MsParserClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TMSParser).TypeHandle;
				this.FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			
			// Constructors
			static MsParserClassInfo()
			{
				Devart.Sdac.TMSParser.MsParserClassInfo.Instance = new Devart.Sdac.TMSParser.MsParserClassInfo();
				// Runs after Instance is set, so TMSParser's static initialization sees a non-null
				// Instance.
				RuntimeHelpers.RunClassConstructor((typeof(TMSParser)).TypeHandle);
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.In] string Text)
			{
				object Result = new TMSParser(Text);
				return Result;
			}
			
			/// <summary>
			/// AEncoding is passed on unchanged, null included; this method picks no encoding of
			/// its own.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In] TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(null)] System.Text.Encoding AEncoding)
			{
				object Result = new TMSParser(Stream, AEncoding);
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new TMSParser();
				return Result;
			}
		}
		
		#endregion
	}
}
