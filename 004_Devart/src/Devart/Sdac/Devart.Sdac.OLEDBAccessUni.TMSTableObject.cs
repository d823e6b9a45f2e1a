/*
 * Class info for TMSTableObject. It holds the single Instance, links to the shared object class
 * info and creates table objects.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TMSTableObject : Devart.Dac.TSharedObject
	{
		#region TMSTableObject.TSharedObjectClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsTableObjectClassInfo : Devart.Dac.TSharedObject.TSharedObjectClass
		{
			public static new MsTableObjectClassInfo Instance;
			public MsTableObjectClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TMSTableObject).TypeHandle;
				this.FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
			}
			
			// Constructors
			static MsTableObjectClassInfo()
			{
				Devart.Sdac.TMSTableObject.MsTableObjectClassInfo.Instance = new Devart.Sdac.TMSTableObject.MsTableObjectClassInfo();
				// Runs after Instance is assigned, so static initialization of TMSTableObject that
				// reads it already sees the object.
				RuntimeHelpers.RunClassConstructor((typeof(TMSTableObject)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a separate new object; nothing here shares or reuses one.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TMSTableObject();
				return Result;
			}
		}
		
		#endregion
	}
}
