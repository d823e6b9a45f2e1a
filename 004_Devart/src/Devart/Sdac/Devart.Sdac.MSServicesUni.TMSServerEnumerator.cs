/*
 * Class info for TMSServerEnumerator that holds the shared Instance, links to the generic server
 * enumerator factory and creates enumerators.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TMSServerEnumerator : Devart.Dac.TCRServerEnumerator
	{
		#region TMSServerEnumerator.TCRServerEnumeratorClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsServerEnumeratorClassInfo : Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Hides the base factory's field of the same name. Code that reads Instance through
			/// the base type gets the base object, not this one.
			/// </summary>
			public static new MsServerEnumeratorClassInfo Instance;
			public MsServerEnumeratorClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TMSServerEnumerator).TypeHandle;
				// The parent link is the base factory's Prototype field, not an Instance field.
				this.FClassParent = Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
			}
			
			// Constructors
			static MsServerEnumeratorClassInfo()
			{
				Devart.Sdac.TMSServerEnumerator.MsServerEnumeratorClassInfo.Instance = new Devart.Sdac.TMSServerEnumerator.MsServerEnumeratorClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TMSServerEnumerator)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TMSServerEnumerator();
				return Result;
			}
		}
		
		#endregion
	}
}
