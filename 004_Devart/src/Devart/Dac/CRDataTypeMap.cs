/*
 * Holds two sets of settings for data type conversion, each kept in fields that only the
 * constructor sets, apart from the two type codes on the on-demand type, which have setters.
 * TFetchConverter pairs a source type code and its length and scale bounds with a destination
 * type, an internal type, and two size-calculating delegates. TOnDemandConverter pairs a source
 * type with a destination type, a get converter, a put converter and the same two size delegates.
 * Free, ClassType, Dispatch, FieldAddress and the static class-reference methods pass their calls
 * to TObjectHelper. Each type's static constructor forces the class constructor of
 * Units.CRDataTypeMap to run first.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Devart.Dac
{
  using Borland.Delphi;

  	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class TFetchConverter
	{
		/// <summary>
		/// Source type code that this entry describes; it has no setter, so it keeps the value
		/// passed to the constructor.
		/// </summary>
		internal ushort FDBType;
		/// <summary>
		/// The four length and scale bounds are stored as given; nothing here checks that a minimum
		/// is at most its maximum.
		/// </summary>
		internal int FDBLengthMin;
		internal int FDBLengthMax;
		internal int FDBScaleMin;
		internal int FDBScaleMax;
		/// <summary>
		/// Destination and internal type codes are kept separately, so the two can hold different
		/// values for one entry.
		/// </summary>
		internal ushort FDestDataType;
		internal ushort FInternalDataType;
		/// <summary>
		/// Size delegates may be null; they are stored and returned without being called or checked
		/// here.
		/// </summary>
		internal TCalcSizeFunc FCalcLength;
		internal TCalcSizeFunc FCalcScale;
		/// <summary>
		/// Copies every argument into its field unchanged, with no validation or defaulting.
		/// </summary>
		public TFetchConverter(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, ushort DestDataType, ushort InternalDataType, TCalcSizeFunc CalcLength, TCalcSizeFunc CalcScale)
		{
			this.FDBType = DBType;
			this.FDBLengthMin = DBLengthMin;
			this.FDBLengthMax = DBLengthMax;
			this.FDBScaleMin = DBScaleMin;
			this.FDBScaleMax = DBScaleMax;
			this.FDestDataType = DestDataType;
			this.FInternalDataType = InternalDataType;
			this.FCalcLength = CalcLength;
			this.FCalcScale = CalcScale;
		}
		[Browsable(false)]
		public ushort DBType
		{
			get
			{
				ushort result = FDBType;
				return result;
			}
		}
		[Browsable(false)]
		public int DBLengthMin
		{
			get
			{
				int result = FDBLengthMin;
				return result;
			}
		}
		[Browsable(false)]
		public int DBLengthMax
		{
			get
			{
				int result = FDBLengthMax;
				return result;
			}
		}
		[Browsable(false)]
		public int DBScaleMin
		{
			get
			{
				int result = FDBScaleMin;
				return result;
			}
		}
		[Browsable(false)]
		public int DBScaleMax
		{
			get
			{
				int result = FDBScaleMax;
				return result;
			}
		}
		[Browsable(false)]
		public ushort DestDataType
		{
			get
			{
				ushort result = FDestDataType;
				return result;
			}
		}
		[Browsable(false)]
		public ushort InternalDataType
		{
			get
			{
				ushort result = FInternalDataType;
				return result;
			}
		}
		[Browsable(false)]
		public TCalcSizeFunc CalcLength
		{
			// Synchronized on an instance getter locks on this object for the read, so it takes
			// part in any other locking that uses the same instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TCalcSizeFunc result = FCalcLength;
				return result;
			}
		}
		[Browsable(false)]
		public TCalcSizeFunc CalcScale
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TCalcSizeFunc result = FCalcScale;
				return result;
			}
		}
		/// <summary>
		/// Passes the instance to TObjectHelper.Free; whatever release happens there is not done in
		/// this class.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Static class-level methods take the class reference as Self instead of using an
		/// instance, and each forwards to the TObjectHelper method of the same name.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(FetchConverterClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static Boolean ClassNameIs(FetchConverterClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(FetchConverterClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(FetchConverterClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static Boolean InheritsFrom(FetchConverterClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(FetchConverterClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(FetchConverterClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		/// <summary>
		/// Looks up a field by name through TObjectHelper and returns it as an untyped object.
		/// </summary>
		public Object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Running the class constructor of Units.CRDataTypeMap before this type's first use means
		/// that type's static setup has run by the time any converter is created.
		/// </summary>
		static TFetchConverter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.CRDataTypeMap).TypeHandle);
		}
	}
	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class TOnDemandConverter
	{
		/// <summary>
		/// Unlike TFetchConverter, this type carries no length or scale bounds and no internal
		/// type, only a source and destination pair.
		/// </summary>
		internal ushort FSourceDataType;
		internal ushort FDestDataType;
		internal TCalcSizeFunc FCalcLength;
		internal TCalcSizeFunc FCalcScale;
		/// <summary>
		/// Get and put converters are kept as separate delegates, so each direction can use its own
		/// procedure; either may be null.
		/// </summary>
		internal TConvertProcedure FGetDataConverter;
		internal TConvertProcedure FPutDataConverter;
		/// <summary>
		/// Argument order differs from the field order: the converter delegates come before the
		/// size delegates.
		/// </summary>
		public TOnDemandConverter(ushort SourceDataType, ushort DestDataType, TConvertProcedure GetDataConverter, TConvertProcedure PutDataConverter, TCalcSizeFunc CalcLength, TCalcSizeFunc CalcScale)
		{
			this.FSourceDataType = SourceDataType;
			this.FDestDataType = DestDataType;
			this.FGetDataConverter = GetDataConverter;
			this.FPutDataConverter = PutDataConverter;
			this.FCalcLength = CalcLength;
			this.FCalcScale = CalcScale;
		}
		[Browsable(false)]
		public ushort SourceDataType
		{
			get
			{
				ushort result = FSourceDataType;
				return result;
			}
			// The type codes can be reassigned after construction, while the delegates stay fixed
			// once set.
			set
			{
				FSourceDataType = value;
			}
		}
		[Browsable(false)]
		public ushort DestDataType
		{
			get
			{
				ushort result = FDestDataType;
				return result;
			}
			set
			{
				FDestDataType = value;
			}
		}
		[Browsable(false)]
		public TConvertProcedure GetDataConverter
		{
			// Delegate getters lock on the instance, but the type-code setters do not, so a change
			// to the type codes is not ordered against these reads.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TConvertProcedure result = FGetDataConverter;
				return result;
			}
		}
		[Browsable(false)]
		public TConvertProcedure PutDataConverter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TConvertProcedure result = FPutDataConverter;
				return result;
			}
		}
		[Browsable(false)]
		public TCalcSizeFunc CalcLength
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TCalcSizeFunc result = FCalcLength;
				return result;
			}
		}
		[Browsable(false)]
		public TCalcSizeFunc CalcScale
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TCalcSizeFunc result = FCalcScale;
				return result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Same forwarding pattern as in TFetchConverter, typed to OnDemandConverterClass.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(OnDemandConverterClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static Boolean ClassNameIs(OnDemandConverterClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(OnDemandConverterClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(OnDemandConverterClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static Boolean InheritsFrom(OnDemandConverterClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(OnDemandConverterClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(OnDemandConverterClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public Object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Same forced run of the Units.CRDataTypeMap class constructor as in TFetchConverter, so
		/// whichever type is used first sets that static state up.
		/// </summary>
		static TOnDemandConverter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.CRDataTypeMap).TypeHandle);
		}
	}
}
