/*
 * Class info for TOLEDBPropertiesSet. It keeps one shared Instance, has no parent link, and
 * creates objects bound to a connection and a property set GUID.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBPropertiesSet : IDisposable
	{
		#region TOLEDBPropertiesSet.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class OledbPropertiesSetClassInfo : DelphiClassRef
		{
			public static new OledbPropertiesSetClassInfo Instance;
			public OledbPropertiesSetClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBPropertiesSet).TypeHandle;
			}
			
			// Constructors
			static OledbPropertiesSetClassInfo()
			{
				Devart.Sdac.TOLEDBPropertiesSet.OledbPropertiesSetClassInfo.Instance = new Devart.Sdac.TOLEDBPropertiesSet.OledbPropertiesSetClassInfo();
				// Instance is set before this call, so static initialization of
				// TOLEDBPropertiesSet that reads it finds the object.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBPropertiesSet)).TypeHandle);
			}
			
			/// <summary>
			/// Both arguments go straight to the constructor; this factory stores neither them nor
			/// the object it returns.
			/// </summary>
			public virtual object CreateInstance(TOLEDBConnection Connection, [System.Runtime.InteropServices.In] Guid GuidPropertySet)
			{
				object Result = new TOLEDBPropertiesSet(Connection, GuidPropertySet);
				return Result;
			}
		}
		
		#endregion
	}
}
