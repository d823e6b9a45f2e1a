/*
 * Class info for TOLEDBFieldDesc that holds the shared Instance, links to the generic field
 * description class info and creates field descriptions.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBFieldDesc : Devart.Dac.TCRFieldDesc
	{
		#region TOLEDBFieldDesc.TCRFieldDescClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbFieldDescClassInfo : Devart.Dac.TCRFieldDesc.FieldDescClassBase
		{
			/// <summary>
			/// Hides the base Instance field, so reads through FieldDescClassBase return the base
			/// object rather than this one.
			/// </summary>
			public static new OledbFieldDescClassInfo Instance;
			public OledbFieldDescClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBFieldDesc).TypeHandle;
				this.FClassParent = Devart.Dac.TCRFieldDesc.FieldDescClassBase.Instance;
			}
			
			// Constructors
			static OledbFieldDescClassInfo()
			{
				Devart.Sdac.TOLEDBFieldDesc.OledbFieldDescClassInfo.Instance = new Devart.Sdac.TOLEDBFieldDesc.OledbFieldDescClassInfo();
				// Instance is set before this runs, so TOLEDBFieldDesc's static setup can use it.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBFieldDesc)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TOLEDBFieldDesc();
				return Result;
			}
		}
		
		#endregion
	}
}
