/*
 * Class info for TOLEDBTableTypeRecordSet. It derives from the record set's BlobTypeChecker, so it
 * keeps that parent's blob rule, including code 100, and only changes which type it creates.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBTableTypeRecordSet : TOLEDBRecordSet
	{
		#region TOLEDBTableTypeRecordSet.TOLEDBRecordSetClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbTableTypeRecordSetClassInfo : TOLEDBRecordSet.BlobTypeChecker
		{
			public static new OledbTableTypeRecordSetClassInfo Instance;
			public OledbTableTypeRecordSetClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBTableTypeRecordSet).TypeHandle;
				// Reading BlobTypeChecker.Instance triggers that class's static constructor if
				// needed, which also runs TOLEDBRecordSet's class constructor.
				this.FClassParent = TOLEDBRecordSet.BlobTypeChecker.Instance;
			}
			
			// Constructors
			static OledbTableTypeRecordSetClassInfo()
			{
				Devart.Sdac.TOLEDBTableTypeRecordSet.OledbTableTypeRecordSetClassInfo.Instance = new Devart.Sdac.TOLEDBTableTypeRecordSet.OledbTableTypeRecordSetClassInfo();
				// Runs after Instance is assigned, so TOLEDBTableTypeRecordSet's static setup sees
				// it.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBTableTypeRecordSet)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TOLEDBTableTypeRecordSet();
				return Result;
			}
		}
		
		#endregion
	}
}
