/*
 * Class info for TOLEDBRecordSet, reached as BlobTypeChecker.Instance. It creates record sets and
 * widens the base rule for which data types count as blobs.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBRecordSet : Devart.Dac.TCRRecordSet
	{
		#region TOLEDBRecordSet.TCRRecordSetClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class BlobTypeChecker : Devart.Dac.TCRRecordSet.RecordSetClass
		{
			public static new BlobTypeChecker Instance;
			public BlobTypeChecker()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBRecordSet).TypeHandle;
				this.FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
			}
			
			// Constructors
			static BlobTypeChecker()
			{
				Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance = new Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker();
				// Runs after Instance is set, so TOLEDBRecordSet's static initialization sees the
				// object.
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBRecordSet)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TOLEDBRecordSet();
				return Result;
			}
			
			/// <summary>
			/// Adds one code to the base set: IsBlobFieldType(100) is true whatever the base
			/// answer, and every other code gets the base result.
			/// </summary>
			public override bool IsBlobFieldType(ushort DataType)
			{
				bool Result = base.IsBlobFieldType(DataType) || DataType == 100;
				return Result;
			}
		}
		
		#endregion
	}
}
