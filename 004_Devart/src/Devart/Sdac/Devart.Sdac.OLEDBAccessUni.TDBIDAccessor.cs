/*
 * Class info for TDBIDAccessor. It keeps one shared Instance, has no parent link, and creates
 * accessors over a pointer passed in by the caller.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using System.Runtime.InteropServices;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TDBIDAccessor
	{
		#region TDBIDAccessor.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DbIdAccessorClassInfo : DelphiClassRef
		{
			public static new DbIdAccessorClassInfo Instance;
			public DbIdAccessorClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TDBIDAccessor).TypeHandle;
			}
			
			// Constructors
			static DbIdAccessorClassInfo()
			{
				Devart.Sdac.TDBIDAccessor.DbIdAccessorClassInfo.Instance = new Devart.Sdac.TDBIDAccessor.DbIdAccessorClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TDBIDAccessor)).TypeHandle);
			}
			
			/// <summary>
			/// The pointer goes to the constructor as given, with no check in this method, and the
			/// factory keeps no copy of it.
			/// </summary>
			public virtual object CreateInstance(IntPtr APDBID)
			{
				object Result = new TDBIDAccessor(APDBID);
				return Result;
			}
		}
		
		#endregion
	}
}
