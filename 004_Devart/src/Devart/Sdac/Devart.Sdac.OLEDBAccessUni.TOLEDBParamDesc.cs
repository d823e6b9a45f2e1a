/*
 * Class info for TOLEDBParamDesc that holds the shared Instance, links to the TParamDesc class
 * info and creates parameter descriptions.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBParamDesc : TParamDesc
	{
		#region TOLEDBParamDesc.TParamDescClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbParamDescClassInfo : TParamDesc.SelfClass
		{
			/// <summary>
			/// Hides the base Instance field, so reads through TParamDesc.SelfClass return the base
			/// object rather than this one.
			/// </summary>
			public static new OledbParamDescClassInfo Instance;
			public OledbParamDescClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBParamDesc).TypeHandle;
				this.FClassParent = TParamDesc.SelfClass.Instance;
			}
			
			// Constructors
			static OledbParamDescClassInfo()
			{
				Devart.Sdac.TOLEDBParamDesc.OledbParamDescClassInfo.Instance = new Devart.Sdac.TOLEDBParamDesc.OledbParamDescClassInfo();
				// Instance is assigned before this call, so TOLEDBParamDesc's static
				// initialization can read it.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBParamDesc)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TOLEDBParamDesc();
				return Result;
			}
		}
		
		#endregion
	}
}
