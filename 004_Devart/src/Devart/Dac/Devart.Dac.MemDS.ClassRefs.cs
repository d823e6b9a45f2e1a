/*
 * Provides factories for the dataset service, its updater, the field-type map and the blob stream.
 * Creation follows an ownership line: a service is built for a TMemDataSet, and an updater is
 * built for a service. The field-type map factory also holds the two conversions between numeric
 * data-type codes and TFieldType values. GetFieldType walks a chain of equality tests, while
 * GetDataType mostly reads MemDS.DataTypeMap by the field type's ordinal. Because several codes
 * share one field type, a code converted to a field type and back may come out as a different
 * code.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
	/// <summary>
	/// Summary description for TDataSetService.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TDataSetService : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DataSetServiceFactory : DelphiClassRef
        {
		    public DataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(TDataSetService).TypeHandle;
			}
			static DataSetServiceFactory()
			{
				Instance = new TDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataSetService).TypeHandle);
			}
		    public virtual object CreateInstance(TMemDataSet AOwner)
            {
			    // The service is bound to the dataset given as AOwner. The updater factory below
			    // takes a service in turn, so a service must exist before its updater.
			    object _Result = new TDataSetService(AOwner);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TDataSetUpdater.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TDataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DataSetUpdaterFactory : DelphiClassRef
        {
		    public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(TDataSetUpdater).TypeHandle;
			}
			static DataSetUpdaterFactory()
			{
				Instance = new TDataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataSetUpdater).TypeHandle);
			}
		    public virtual object CreateInstance(TDataSetService AOwner)
            {
			    object _Result = new TDataSetUpdater(AOwner);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TFieldTypeMap.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TFieldTypeMap
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class FieldTypeMapFactory : DelphiClassRef
        {
		    public FieldTypeMapFactory()
			{
				FInstanceTypeHandle = typeof(TFieldTypeMap).TypeHandle;
			}
			static FieldTypeMapFactory()
			{
				Instance = new TFieldTypeMap.FieldTypeMapFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldTypeMap).TypeHandle);
			}
		    /// <summary>
		    /// Each known code maps to one field type, but several codes share a type: 2, 3 and 34
		    /// give ftSmallint; 11 and 24 give ftLargeint; 14 and 30 give ftMemo; 1 and 20 give
		    /// ftString; 25 and 26 give ftWideString; 22 and 23 give ftVarBytes. The tests compare
		    /// distinct constants, so their order changes nothing, and a new code can go in as
		    /// another branch before the final else.
		    /// </summary>
		    public virtual TFieldType GetFieldType(ushort DataType)
            {
				TFieldType _Result;
				// Code 0 is a recognized value and returns ftUnknown directly, unlike an
				// unrecognized code, which goes through the call at the end.
				if (0 == DataType)
				{
					_Result = TFieldType.ftUnknown;
				}
				else if (1 == DataType)
				{
					_Result = TFieldType.ftString;
				}
				else if (25 == DataType)
				{
					_Result = TFieldType.ftWideString;
				}
				else if (2 == DataType)
				{
					_Result = TFieldType.ftSmallint;
				}
				else if (34 == DataType)
				{
					_Result = TFieldType.ftSmallint;
				}
				else if (3 == DataType)
				{
					_Result = TFieldType.ftSmallint;
				}
				else if (9 == DataType)
				{
					_Result = TFieldType.ftWord;
				}
				else if (4 == DataType)
				{
					_Result = TFieldType.ftInteger;
				}
				else if (24 == DataType)
				{
					_Result = TFieldType.ftLargeint;
				}
				else if (11 == DataType)
				{
					_Result = TFieldType.ftLargeint;
				}
				else if (5 == DataType)
				{
					_Result = TFieldType.ftFloat;
				}
				else if (6 == DataType)
				{
					_Result = TFieldType.ftDate;
				}
				else if (7 == DataType)
				{
					_Result = TFieldType.ftTime;
				}
				else if (8 == DataType)
				{
					_Result = TFieldType.ftDateTime;
				}
				else if (14 == DataType)
				{
					_Result = TFieldType.ftMemo;
				}
				else if (30 == DataType)
				{
					_Result = TFieldType.ftMemo;
				}
				else if (13 == DataType)
				{
					_Result = TFieldType.ftBlob;
				}
				else if (15 == DataType)
				{
					_Result = TFieldType.ftADT;
				}
				else if (16 == DataType)
				{
					_Result = TFieldType.ftReference;
				}
				else if (17 == DataType)
				{
					_Result = TFieldType.ftArray;
				}
				else if (18 == DataType)
				{
					_Result = TFieldType.ftDataSet;
				}
				else if (32 == DataType)
				{
					_Result = TFieldType.ftCursor;
				}
				else if (10 == DataType)
				{
					_Result = TFieldType.ftBoolean;
				}
				else if (19 == DataType)
				{
					_Result = TFieldType.ftVariant;
				}
				else if (20 == DataType)
				{
					_Result = TFieldType.ftString;
				}
				else if (26 == DataType)
				{
					_Result = TFieldType.ftWideString;
				}
				else if (21 == DataType)
				{
					_Result = TFieldType.ftBytes;
				}
				else if (22 == DataType)
				{
					_Result = TFieldType.ftVarBytes;
				}
				else if (23 == DataType)
				{
					_Result = TFieldType.ftVarBytes;
				}
				else if (27 == DataType)
				{
					_Result = TFieldType.ftBCD;
				}
				else if (28 == DataType)
				{
					_Result = TFieldType.ftFMTBcd;
				}
				else if (31 == DataType)
				{
					_Result = TFieldType.ftTimeStamp;
				}
				else if (29 == DataType)
				{
					_Result = TFieldType.ftGuid;
				}
				else if (12 == DataType)
				{
					_Result = TFieldType.ftCurrency;
				}
				else
				{
					// Any other code, for example 33, reaches this call with the SUnknownDataType
					// resource string from DAConsts plus location arguments. ftUnknown is assigned
					// only if the call returns.
					Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemDS.pas", 857);
					_Result = TFieldType.ftUnknown;
				}
				return _Result;
			}

		    public virtual int GetDataType(TFieldType FieldType)
            {
				int _Result;
				// Ordinal 52 is special-cased to code 25, which GetFieldType turns into
				// ftWideString. Every other field type is looked up in MemDS.DataTypeMap by its
				// ordinal, so that table needs an entry for each ordinal passed in.
				if (52 == (int)FieldType)
				{
					_Result = 25;
				}
				else
				{
					_Result = MemDS.DataTypeMap[(int)FieldType];
				}
				return _Result;
			}

		    public virtual object CreateInstance()
            {
			    object _Result = new TFieldTypeMap();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TBlobStream.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TBlobStream : TStream, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class BlobStreamFactory : TStream.__n1c0dd6dac780f440f92f6aac
        {
		    public BlobStreamFactory()
			{
				FInstanceTypeHandle = typeof(TBlobStream).TypeHandle;
				FClassParent = TStream.__n1c0dd6dac780f440f92f6aac.__nb235c1e93c71e7796b98d39c;
			}
			static BlobStreamFactory()
			{
				Instance = new TBlobStream.BlobStreamFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBlobStream).TypeHandle);
			}
		    /// <summary>
		    /// The stream is created for one blob field in the given mode, and both arguments go
		    /// straight to the TBlobStream constructor.
		    /// </summary>
		    public virtual object CreateInstance(TBlobField Field, TBlobStreamMode Mode)
            {
			    object _Result = new TBlobStream(Field, Mode);
				return _Result;
			}
		}
	}
}
