/*
 * Class info for TOLEDBErrors. It keeps one shared Instance and creates TOLEDBErrors objects, and
 * it has no parent link, only the type handle.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBErrors : IDisposable
	{
		#region TOLEDBErrors.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class OledbErrorsClassInfo : DelphiClassRef
		{
			public static new OledbErrorsClassInfo Instance;
			public OledbErrorsClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBErrors).TypeHandle;
			}
			
			// Constructors
			static OledbErrorsClassInfo()
			{
				Devart.Sdac.TOLEDBErrors.OledbErrorsClassInfo.Instance = new Devart.Sdac.TOLEDBErrors.OledbErrorsClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBErrors)).TypeHandle);
			}
			
			/// <summary>
			/// Virtual rather than override, so a derived class info can replace how the object is
			/// made.
			/// </summary>
			public virtual object CreateInstance()
			{
				object Result = new TOLEDBErrors();
				return Result;
			}
		}
		
		#endregion
	}
}
