/*
 * Class info for TOLEDBPropertiesGet. It keeps one shared Instance, has no parent link, and
 * creates objects bound to a connection and a property set GUID.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBPropertiesGet : IDisposable
	{
		#region TOLEDBPropertiesGet.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class OledbPropertiesGetClassInfo : DelphiClassRef
		{
			public static new OledbPropertiesGetClassInfo Instance;
			public OledbPropertiesGetClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBPropertiesGet).TypeHandle;
			}
			
			// Constructors
			static OledbPropertiesGetClassInfo()
			{
				Devart.Sdac.TOLEDBPropertiesGet.OledbPropertiesGetClassInfo.Instance = new Devart.Sdac.TOLEDBPropertiesGet.OledbPropertiesGetClassInfo();
				// Runs after Instance is assigned, so TOLEDBPropertiesGet's static initialization
				// sees the object instead of null.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBPropertiesGet)).TypeHandle);
			}
			
			/// <summary>
			/// Each call makes a new object from the two arguments; the class info keeps neither
			/// the connection nor the result.
			/// </summary>
			public virtual object CreateInstance(TOLEDBConnection Connection, [System.Runtime.InteropServices.In] Guid GuidPropertySet)
			{
				object Result = new TOLEDBPropertiesGet(Connection, GuidPropertySet);
				return Result;
			}
		}
		
		#endregion
	}
}
