/*
 * Declares the pieces of data type mapping: TMapRule items that live in a TCollection, an error
 * class for failed value mapping, and TConverterManager, which keeps fetch and on-demand
 * converters. Each type is paired with a nested class-reference object. That object records the
 * instance type handle and, where one is set, the parent class reference, so the references form a
 * chain that follows inheritance. The converter manager holds state in two lists. The Add methods
 * append to them, and the Detect methods scan them in insertion order and return the first match,
 * so registration order decides which converter wins.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// One data type mapping rule: which columns it applies to (by name, or by database type
    /// within length and scale bounds, -1 meaning no bound) and the length and scale of the
    /// field it maps them to.
    /// </summary>
    [TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class TMapRule : TCollectionItem
    {
        /// <summary>
        /// Class reference for TMapRule. Its one shared object is Prototype, and the collection
        /// calls CreateInstance on it to make new items.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MapRuleClassBase : TCollectionItem.CollectionItemClassRef
        {
            /// <summary>
            /// Hides the inherited static so that code reaching TMapRule's class reference gets
            /// this typed object.
            /// </summary>
            public static new MapRuleClassBase Prototype;

            static MapRuleClassBase()
            {
                Prototype = new MapRuleClassBase();
                // Forces TMapRule's static initialization to run as soon as its class reference is
                // first touched, before anything is created through it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMapRule).TypeHandle);
            }

            public MapRuleClassBase()
            {
                FInstanceTypeHandle = typeof(TMapRule).TypeHandle;
                // Links to the TCollectionItem class reference, so a walk up FClassParent goes
                // from TMapRule to its base.
                FClassParent = TCollectionItem.CollectionItemClassRef.Instance;
            }

            public override object CreateInstance(TCollection Collection)
            {
                // Creation is delegated to CreateOf with the owning collection, which the TMapRule
                // constructor needs as its Owner.
                return CreateOf(Collection);
            }
        }

        /// <summary>
        /// A bound of -1 means the rule leaves that side open. Length and scale default to -1 and
        /// the field name to empty.
        /// </summary>
        protected internal string FFieldName = "";
        protected internal ushort FDBType;
        protected internal int FDBLengthMin = -1;
        protected internal int FDBLengthMax = -1;
        protected internal int FDBScaleMin = -1;
        protected internal int FDBScaleMax = -1;
        protected internal int FFieldLength = -1;
        protected internal int FFieldScale = -1;
        protected internal bool FIgnoreErrors;

        public TMapRule(TCollection Owner) : base(Owner)
        {
        }

        /// <summary>
        /// Copies all nine rule settings onto another TMapRule. Any other destination goes to the
        /// inherited AssignTo, which decides what that target supports.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            TMapRule Rule = Dest as TMapRule;
            if (Rule == null)
            {
                base.AssignTo(Dest);
                return;
            }
            Rule.FFieldName = FFieldName;
            Rule.FDBType = FDBType;
            Rule.FDBLengthMin = FDBLengthMin;
            Rule.FDBLengthMax = FDBLengthMax;
            Rule.FDBScaleMin = FDBScaleMin;
            Rule.FDBScaleMax = FDBScaleMax;
            Rule.FFieldLength = FFieldLength;
            Rule.FFieldScale = FFieldScale;
            Rule.FIgnoreErrors = FIgnoreErrors;
        }

        public string FieldName { get { return FFieldName; } set { FFieldName = value; } }
        public ushort DBType { get { return FDBType; } set { FDBType = value; } }
        public int DBLengthMin { get { return FDBLengthMin; } set { FDBLengthMin = value; } }
        public int DBLengthMax { get { return FDBLengthMax; } set { FDBLengthMax = value; } }
        public int DBScaleMin { get { return FDBScaleMin; } set { FDBScaleMin = value; } }
        public int DBScaleMax { get { return FDBScaleMax; } set { FDBScaleMax = value; } }
        public int FieldLength { get { return FFieldLength; } set { FFieldLength = value; } }
        public int FieldScale { get { return FFieldScale; } set { FFieldScale = value; } }
        public bool IgnoreErrors { get { return FIgnoreErrors; } set { FIgnoreErrors = value; } }
    }

    public partial class TCRMapRule
    {
        /// <summary>
        /// Class reference for TCRMapRule. It has no CreateInstance of its own, so it uses
        /// MapRuleClassBase's.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MapRuleClass : TMapRule.MapRuleClassBase
        {
            public static new MapRuleClass Instance;

            static MapRuleClass()
            {
                Instance = new MapRuleClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRMapRule).TypeHandle);
            }

            public MapRuleClass()
            {
                FInstanceTypeHandle = typeof(TCRMapRule).TypeHandle;
                // Chains up to TMapRule's Prototype, so TCRMapRule's reference sits below
                // TMapRule's in the class-reference chain.
                FClassParent = TMapRule.MapRuleClassBase.Prototype;
            }
        }
    }

    public partial class TDAMapRule
    {
        public partial class MapRuleFactory
        {
            public static new MapRuleFactory Prototype;

            /// <summary>
            /// Returns the same object as Prototype under the class-reference name.
            /// </summary>
            public static MapRuleFactory MapRuleClassRef
            {
                get { return Prototype; }
            }
        }
    }

    /// <summary>
    /// Error of a value conversion between data types (too long, out of range, bad scale).
    /// </summary>
    [TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class EDataMappingError : EDataTypeMappingError
    {
        /// <summary>
        /// Class reference for EDataMappingError. InvalidValue, OutOfRange, EDataMapping and
        /// TargetValueCannotBeConverted each return the one object eub, so they are the same
        /// reference under four names.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MappingErrorKind : EDataTypeMappingError.EDataTypeMappingErrorClass
        {
            public static MappingErrorKind eub;

            public static MappingErrorKind InvalidValue { get { return eub; } }
            public static MappingErrorKind OutOfRange { get { return eub; } }
            public static MappingErrorKind EDataMapping { get { return eub; } }
            public static MappingErrorKind TargetValueCannotBeConverted { get { return eub; } }

            static MappingErrorKind()
            {
                eub = new MappingErrorKind();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EDataMappingError).TypeHandle);
            }

            public MappingErrorKind()
            {
                FInstanceTypeHandle = typeof(EDataMappingError).TypeHandle;
                FClassParent = EDataTypeMappingError.EDataTypeMappingErrorClass.Instance;
            }

            public override object CreateInstance()
            {
                // Builds the exception with the parameterless constructor, so an error made this
                // way carries no message.
                return new EDataMappingError();
            }
        }

        public EDataMappingError() : base()
        {
        }

        public EDataMappingError(string Msg) : base(Msg)
        {
        }
    }

    /// <summary>
    /// The fetch and on-demand converters of a provider: which internal type a database type is
    /// fetched into for a wanted field type, and how values go between two field types.
    /// </summary>
    [TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class TConverterManager : IDisposable
    {
        /// <summary>
        /// Class reference for TConverterManager. Provider-specific managers can refine it through
        /// the virtual GetDBProvider.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConverterManagerClass : DelphiClassRef
        {
            public static ConverterManagerClass Instance;

            static ConverterManagerClass()
            {
                Instance = new ConverterManagerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConverterManager).TypeHandle);
            }

            public ConverterManagerClass()
            {
                FInstanceTypeHandle = typeof(TConverterManager).TypeHandle;
            }

            public override object CreateInstance()
            {
                return CreateOf();
            }

            public virtual ushort GetDBProvider()
            {
                // Returns 0 at this level. Because the method is virtual, a derived class
                // reference can report another provider.
                return 0;
            }
        }

        /// <summary>
        /// Kept in registration order. DetectFetchConverter and DetectOnDemandConverter return the
        /// first entry that matches, so an earlier, broader rule shadows a later, narrower one.
        /// </summary>
        protected internal List<TFetchConverter> FFetchConverters = new List<TFetchConverter>();
        protected internal List<TOnDemandConverter> FOnDemandConverters = new List<TOnDemandConverter>();
        protected internal bool Disposed_;

        public TConverterManager()
        {
        }

        /// <summary>
        /// Empties both lists, so after Dispose every Detect call returns null until converters are
        /// added again.
        /// </summary>
        public virtual void Dispose()
        {
            FFetchConverters.Clear();
            FOnDemandConverters.Clear();
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        public void AddFetchConverter(ushort DBType, ushort DestDataType)
        {
            // Registers an unbounded converter: all four bounds are -1, so it matches any length
            // and scale, and the internal type equals DestDataType. No size functions are given.
            AddFetchConverter(DBType, -1, -1, -1, -1, DestDataType, DestDataType, null, null);
        }

        public void AddFetchConverter(ushort DBType, ushort DestDataType, ushort InternalDataType, TCalcSizeFunc CalcLength = null, TCalcSizeFunc CalcScale = null)
        {
            // Also unbounded in length and scale, but the internal storage type can differ from
            // DestDataType. The optional functions can compute the field's length and scale.
            AddFetchConverter(DBType, -1, -1, -1, -1, DestDataType, InternalDataType, CalcLength, CalcScale);
        }

        public void AddFetchConverter(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, ushort DestDataType)
        {
            // Bounded variant in which the value is stored as DestDataType itself, with no size
            // functions.
            AddFetchConverter(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, DestDataType, DestDataType, null, null);
        }

        public void AddFetchConverter(ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, ushort DestDataType, ushort InternalDataType, TCalcSizeFunc CalcLength = null, TCalcSizeFunc CalcScale = null)
        {
            FFetchConverters.Add(new TFetchConverter(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, DestDataType, InternalDataType, CalcLength, CalcScale));
        }

        public void AddOnDemandConverter(ushort SourceDataType, ushort DestDataType, TConvertProcedure GetDataConverter, TConvertProcedure PutDataConverter, TCalcSizeFunc CalcLength = null, TCalcSizeFunc CalcScale = null)
        {
            FOnDemandConverters.Add(new TOnDemandConverter(SourceDataType, DestDataType, GetDataConverter, PutDataConverter, CalcLength, CalcScale));
        }

        /// <summary>
        /// Checks each bound on its own, and -1 turns that bound off. For example, with Min = -1
        /// and Max = 10, a Value of 0 passes and a Value of 12 fails.
        /// </summary>
        private static bool InBounds(int Value, int Min, int Max)
        {
            return (Min == -1 || Value >= Min) && (Max == -1 || Value <= Max);
        }

        /// <summary>
        /// The converter that fetches a column of DBType with the given length and scale into
        /// DestDataType; null when none is registered.
        /// </summary>
        public TFetchConverter DetectFetchConverter(ushort DBType, int DBLength, int DBScale, ushort DestDataType)
        {
            // Linear scan in which the first converter to match wins. Suppose (DBType 5, any
            // length) was added before (DBType 5, length 1..10). A lookup of length 4 then returns
            // the unbounded one, because it comes first.
            foreach (TFetchConverter Converter in FFetchConverters)
                if (Converter.DBType == DBType && Converter.DestDataType == DestDataType
                    && InBounds(DBLength, Converter.DBLengthMin, Converter.DBLengthMax)
                    && InBounds(DBScale, Converter.DBScaleMin, Converter.DBScaleMax))
                    return Converter;
            // A null result means no converter was registered for this combination, and callers
            // must handle that case.
            return null;
        }

        public TOnDemandConverter DetectOnDemandConverter(ushort SourceDataType, ushort DestDataType)
        {
            // Matches on the exact pair of source and destination types. Direction counts, so A→B
            // does not find a converter registered as B→A.
            foreach (TOnDemandConverter Converter in FOnDemandConverters)
                if (Converter.SourceDataType == SourceDataType && Converter.DestDataType == DestDataType)
                    return Converter;
            return null;
        }
    }

    public partial class TFetchConverter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FetchConverterClass : DelphiClassRef
        {
            /// <summary>
            /// Class reference for TFetchConverter. It records only the instance type handle and
            /// has no parent link.
            /// </summary>
            public static FetchConverterClass Instance;

            static FetchConverterClass()
            {
                Instance = new FetchConverterClass();
            }

            public FetchConverterClass()
            {
                FInstanceTypeHandle = typeof(TFetchConverter).TypeHandle;
            }
        }
    }

    public partial class TOnDemandConverter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class OnDemandConverterClass : DelphiClassRef
        {
            /// <summary>
            /// Class reference for TOnDemandConverter, built the same way as the fetch converter's.
            /// </summary>
            public static OnDemandConverterClass Instance;

            static OnDemandConverterClass()
            {
                Instance = new OnDemandConverterClass();
            }

            public OnDemandConverterClass()
            {
                FInstanceTypeHandle = typeof(TOnDemandConverter).TypeHandle;
            }
        }
    }

    public partial class TDataConverters
    {
        /// <summary>
        /// Class reference the converter class methods take as Self. The parts of the class
        /// name its one instance Instance, Default, Read or dmrErrDataConvert.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConverterContext : DelphiClassRef
        {
            public static ConverterContext Instance;

            static ConverterContext()
            {
                Instance = new ConverterContext();
                // Makes TDataConverters' static initialization run before its class methods are
                // reached through this reference.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataConverters).TypeHandle);
            }

            public ConverterContext()
            {
                FInstanceTypeHandle = typeof(TDataConverters).TypeHandle;
            }

            public static ConverterContext Default { get { return Instance; } }
            public static ConverterContext Read { get { return Instance; } }
            public static ConverterContext dmrErrDataConvert { get { return Instance; } }
            public static ConverterContext Prototype { get { return Instance; } }
        }
    }

    public partial class CRBitConverter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FloatBitsBase : DelphiClassRef
        {
            /// <summary>
            /// Class reference for CRBitConverter. It records the type handle only.
            /// </summary>
            public static FloatBitsBase Instance;

            static FloatBitsBase()
            {
                Instance = new FloatBitsBase();
            }

            public FloatBitsBase()
            {
                FInstanceTypeHandle = typeof(CRBitConverter).TypeHandle;
            }
        }
    }

    public partial class TSizeConverters
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class SizeBase : DelphiClassRef
        {
            /// <summary>
            /// Class reference for TSizeConverters. It records the type handle only.
            /// </summary>
            public static SizeBase Instance;

            static SizeBase()
            {
                Instance = new SizeBase();
            }

            public SizeBase()
            {
                FInstanceTypeHandle = typeof(TSizeConverters).TypeHandle;
            }
        }
    }
}
