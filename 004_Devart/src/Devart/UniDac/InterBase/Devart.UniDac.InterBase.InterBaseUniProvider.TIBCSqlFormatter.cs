/*
 * Formatter for InterBase SQL. The constructor fills in the function and predefined macro tables
 * from InterBaseUniProvider, and the nested class info creates formatters through that
 * constructor.
 */
namespace Devart.UniDac.InterBase
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]
	public partial class TIBCSqlFormatter : TUniSqlFormatter
	{
		/// <summary>
		/// The formatter uses the InterBase function and macro tables (INTERBASE, PROVIDER, ...).
		/// </summary>
		public TIBCSqlFormatter()
		{
			// Set in the constructor, so a formatter made by CreateInstance or by new carries both
			// tables before any use.
			FFunctions = Units.InterBaseUniProvider.IBCFunctions;
			FPredefinedMacros = Units.InterBaseUniProvider.IBCMacros;
		}

		#region TIBCSqlFormatter.TUniSqlFormatterClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class IbcSqlFormatterClassInfo : TUniSqlFormatter.UniSqlFormatterClass
		{
			public static IbcSqlFormatterClassInfo Instance;

			public IbcSqlFormatterClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TIBCSqlFormatter).TypeHandle;
				// The parent link reads UniSqlFormatterClass._instance rather than an Instance
				// field.
				this.FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
			}
			
			// Constructors
			static IbcSqlFormatterClassInfo()
			{
				Devart.UniDac.InterBase.TIBCSqlFormatter.IbcSqlFormatterClassInfo.Instance = new Devart.UniDac.InterBase.TIBCSqlFormatter.IbcSqlFormatterClassInfo();
				// Runs after Instance is assigned, so TIBCSqlFormatter's static setup sees it set.
				RuntimeHelpers.RunClassConstructor((typeof(TIBCSqlFormatter)).TypeHandle);
			}
			
			/// <summary>
			/// Goes through the parameterless constructor, so every formatter it makes already has
			/// the InterBase tables set.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TIBCSqlFormatter();
				return Result;
			}
		}
		
		#endregion
	}
}
