/*
 * Class info for TCustomIBCFieldTypeMap. It keeps the shared Instance, links to the generic field
 * type map factory and creates maps. It also translates between numeric data types and TFieldType
 * values in both directions: a few values are decided here, and every other value falls through to
 * the base map.
 */
namespace Devart.IbDac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Vcl;
	
	
	[TUnitName("Devart.IbDac.IBCServicesUni")]
	public partial class TCustomIBCFieldTypeMap : Devart.Dac.TDAFieldTypeMap
	{
		#region TCustomIBCFieldTypeMap.TDAFieldTypeMapClass
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class CustomIbcFieldTypeMapClassInfo : Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory
		{
			public static new CustomIbcFieldTypeMapClassInfo Instance;

			public CustomIbcFieldTypeMapClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TCustomIBCFieldTypeMap).TypeHandle;
				this.FClassParent = Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory.Instance;
			}
			
			// Constructors
			static CustomIbcFieldTypeMapClassInfo()
			{
				// Instance is assigned before the outer type's class constructor runs, so any
				// static initialization of TCustomIBCFieldTypeMap that reads it finds it set.
				Devart.IbDac.TCustomIBCFieldTypeMap.CustomIbcFieldTypeMapClassInfo.Instance = new Devart.IbDac.TCustomIBCFieldTypeMap.CustomIbcFieldTypeMapClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TCustomIBCFieldTypeMap)).TypeHandle);
			}
			
			/// <summary>
			/// Only 102 and 103 are decided here. GetFieldType(102) gives ftFixedChar and
			/// GetFieldType(103) gives (TFieldType)52; any other code, such as 17, gets the base
			/// map's answer.
			/// </summary>
			public override TFieldType GetFieldType(ushort DataType)
			{
				TFieldType Result;
				switch (DataType)
				{
					
					case 102:
						Result = TFieldType.ftFixedChar;
						break;
					
					case 103:
						Result = (TFieldType)52;
						break;
					
					default:
						Result = base.GetFieldType(DataType);
						break;
				}
				return Result;
			}
			
			public override int GetDataType(TFieldType FieldType)
			{
				int Result;
				// Mirrors GetFieldType for these two values, so GetDataType(ftFixedChar) gives 102
				// and GetFieldType(102) gives ftFixedChar back.
				if (FieldType == (TFieldType)52)
				{
					Result = 103;
				}
				else if (FieldType == TFieldType.ftFixedChar)
				{
					Result = 102;
				}
				else if (FieldType == TFieldType.ftADT)
				{
					Result = 17;
				}
				else if ((FieldType >= TFieldType.ftReference && FieldType <= TFieldType.ftDataSet) || FieldType == TFieldType.ftVariant)
				{
					// The range test follows the declaration order of TFieldType. Every member
					// from ftReference to ftDataSet inclusive, plus ftVariant, maps to 0.
					Result = 0;
				}
				else
				{
					Result = base.GetDataType(FieldType);
				}
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new TCustomIBCFieldTypeMap();
				return Result;
			}
		}
		
		#endregion
	}
}
