/*
 * Class info for TOLEDBTableInfo that links to the generic table info class info and creates table
 * info objects for an owning TCRTablesInfo.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBTableInfo : Devart.Dac.TCRTableInfo
	{
		#region TOLEDBTableInfo.TCRTableInfoClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbTableInfoClassInfo : Devart.Dac.TCRTableInfo.TableInfoClassBase
		{
			public static new OledbTableInfoClassInfo Instance;
			public OledbTableInfoClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBTableInfo).TypeHandle;
				this.FClassParent = Devart.Dac.TCRTableInfo.TableInfoClassBase.Instance;
			}
			
			// Constructors
			static OledbTableInfoClassInfo()
			{
				Devart.Sdac.TOLEDBTableInfo.OledbTableInfoClassInfo.Instance = new Devart.Sdac.TOLEDBTableInfo.OledbTableInfoClassInfo();
				// Instance is assigned first, so static initialization of TOLEDBTableInfo that
				// reads it finds it set.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBTableInfo)).TypeHandle);
			}
			
			/// <summary>
			/// Owner goes to the constructor unchanged; this method itself neither checks Owner nor
			/// keeps it.
			/// </summary>
			public override object CreateInstance(TCRTablesInfo Owner)
			{
				object Result = new TOLEDBTableInfo(Owner);
				return Result;
			}
		}
		
		#endregion
	}
}
