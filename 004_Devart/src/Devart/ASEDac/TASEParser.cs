/*
 * Defines the class reference for the ASE SQL parser, chained to the base TSQLParser class
 * reference. It offers three ways to create a TASEParser: from SQL text, from a stream with an
 * optional encoding, or with no input.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEParserUni")]
	public partial class TASEParser: TSQLParser
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEParserMeta:TSQLParser.SqlParserClass
		{
			public static new ASEParserMeta Instance;
			public ASEParserMeta()
			{
				FInstanceTypeHandle = typeof(TASEParser).TypeHandle; 
				FClassParent = TSQLParser.SqlParserClass.Instance; 
			}

			static ASEParserMeta()
			{
				Instance = new TASEParser.ASEParserMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEParser).TypeHandle);
			}

			public override object CreateInstance([In]string Text)
			{
				object la;
				la = new TASEParser(Text);
				return la;
			}
			/// <summary>
			/// Declared virtual rather than override, so this stream overload is introduced at this
			/// level; AEncoding is null when the caller omits it.
			/// </summary>
			public virtual object CreateInstance([In]TStream Stream, [DefaultParameterValue(null)]Encoding AEncoding)
			{
				object la;
				la = new TASEParser(Stream, AEncoding);
				return la;
			}
			public override object CreateInstance()
			{
				object la;
				la = new TASEParser();
				return la;
			}
		}
	}
}
