/*
 * Defines the data-set options object used by the Uni data sets. TUniDataSetOptions derives from
 * TDADataSetOptions and republishes the inherited option properties as browsable properties with
 * declared defaults, and each getter and setter simply forwards to the base member. The nested
 * metaclass keeps a singleton reference, records the instance type handle and offers a factory
 * method that builds an options object for a given owning data set. Static constructors chain so
 * that touching the metaclass runs TUniDataSetOptions's class constructor, which in turn runs the
 * one for Units.Uni. The only behavior added over the base is that new instances start with
 * SetFieldsReadOnly turned on.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.UniDac
{
    /// <summary>
    /// The attribute records the Delphi unit name this class belongs to, so it is grouped with the
    /// other members of Devart.UniDac.Uni.
    /// </summary>
    [TUnitName("Devart.UniDac.Uni")]
    public class TUniDataSetOptions : TDADataSetOptions
    {
        /// <summary>
        /// Class reference for TUniDataSetOptions: it lets code choose the options type through a
        /// metaclass object and create instances through it instead of calling the constructor
        /// directly.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTUniDataSetOptions : DelphiClassRef
        {
            /// <summary>
            /// Single shared metaclass instance, created once by the static constructor below.
            /// </summary>
            public static MetaTUniDataSetOptions fgz;

            /// <summary>
            /// Runs before the first use of the metaclass, so fgz is set before any caller can read
            /// it.
            /// </summary>
            static MetaTUniDataSetOptions()
            {
                fgz = new MetaTUniDataSetOptions();
                // Forces TUniDataSetOptions's class constructor to run, which also forces
                // Units.Uni's, so using the metaclass alone is enough to initialize both types.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(TUniDataSetOptions).TypeHandle);
            }

            public MetaTUniDataSetOptions()
            {
                // Stores the handle of the instance type, which lets the base class reference
                // identify which concrete class it creates.
                FInstanceTypeHandle = typeof(TUniDataSetOptions).TypeHandle;
            }

            /// <summary>
            /// Factory method: builds a new TUniDataSetOptions for the given owner and returns it
            /// typed as object, so callers must cast the result. Because it is virtual, a derived
            /// metaclass can return a different options type.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCustomDADataSet Owner)
            {
                object Result = new TUniDataSetOptions(Owner);
                return Result;

            }
        }

        /// <summary>
        /// Makes sure Units.Uni is initialized before any member of this class is used.
        /// </summary>
        static TUniDataSetOptions()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(Units.Uni).TypeHandle);
        }

        /// <summary>
        /// The owner is handed to the base constructor, which attaches these options to that data
        /// set.
        /// </summary>
        public TUniDataSetOptions(TCustomDADataSet Owner)
            : base(Owner)
        {
            // This runs after the base constructor, so it overrides whatever the base set for this
            // option; every new instance therefore starts with fields marked read-only.
            SetFieldsReadOnly = true;
        }

        /// <summary>
        /// Every property below forwards straight to the same-named base member through a local.
        /// They are not declared with override, so code holding a TDADataSetOptions reference
        /// reaches the base member directly, but both paths read and write the same base property.
        /// Each bool default is stored as a short (0 or -1), not a bool, so
        /// DefaultValueAttribute.Value holds an Int16.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool FullRefresh
        {
            get
            {
                Boolean Result__zz = base.FullRefresh;
                return Result__zz;
            }

            set
            {
                base.FullRefresh = value;
            }
        }

        /// <summary>
        /// Declared default is (short)-1, the same marking used for SetFieldsReadOnly, which the
        /// constructor sets to true.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool TrimFixedChar
        {
            get
            {
                Boolean Result__zz = base.TrimFixedChar;
                return Result__zz;
            }

            set
            {
                base.TrimFixedChar = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool TrimVarChar
        {
            get
            {
                Boolean Result__zz = base.TrimVarChar;
                return Result__zz;
            }

            set
            {
                base.TrimVarChar = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool SetEmptyStrToNull
        {
            get
            {
                Boolean Result__zz = base.SetEmptyStrToNull;
                return Result__zz;
            }

            set
            {
                base.SetEmptyStrToNull = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool PrepareUpdateSQL
        {
            get
            {
                Boolean Result__zz = base.PrepareUpdateSQL;
                return Result__zz;
            }

            set
            {
                base.PrepareUpdateSQL = value;
            }
        }

        /// <summary>
        /// The constructor assigns true to this property, so a freshly created object already
        /// matches the declared default of -1.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool SetFieldsReadOnly
        {
            get
            {
                Boolean Result__zz = base.SetFieldsReadOnly;
                return Result__zz;
            }

            set
            {
                base.SetFieldsReadOnly = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool RequiredFields
        {
            get
            {
                Boolean Result__zz = base.RequiredFields;
                return Result__zz;
            }

            set
            {
                base.RequiredFields = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool StrictUpdate
        {
            get
            {
                Boolean Result__zz = base.StrictUpdate;
                return Result__zz;
            }

            set
            {
                base.StrictUpdate = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool NumberRange
        {
            get
            {
                Boolean Result__zz = base.NumberRange;
                return Result__zz;
            }

            set
            {
                base.NumberRange = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool QueryRecCount
        {
            get
            {
                Boolean Result__zz = base.QueryRecCount;
                return Result__zz;
            }

            set
            {
                base.QueryRecCount = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool AutoPrepare
        {
            get
            {
                Boolean Result__zz = base.AutoPrepare;
                return Result__zz;
            }

            set
            {
                base.AutoPrepare = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool ReturnParams
        {
            get
            {
                Boolean Result__zz = base.ReturnParams;
                return Result__zz;
            }

            set
            {
                base.ReturnParams = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool LongStrings
        {
            get
            {
                Boolean Result__zz = base.LongStrings;
                return Result__zz;
            }

            set
            {
                base.LongStrings = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool FlatBuffers
        {
            get
            {
                Boolean Result__zz = base.FlatBuffers;
                return Result__zz;
            }

            // FlatBuffers is the only setter whose value parameter carries InAttribute, which
            // marks it as an input-only parameter for marshaling. The forwarding itself works the
            // same way as in the other setters.
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.FlatBuffers = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool RemoveOnRefresh
        {
            get
            {
                Boolean Result__zz = base.RemoveOnRefresh;
                return Result__zz;
            }

            set
            {
                base.RemoveOnRefresh = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool QuoteNames
        {
            get
            {
                Boolean Result__zz = base.QuoteNames;
                return Result__zz;
            }

            set
            {
                base.QuoteNames = value;
            }
        }

        /// <summary>
        /// Unlike the bool options, the default here is an int (0), so DefaultValueAttribute.Value
        /// holds an Int32.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute(0)]
        public int DetailDelay
        {
            get
            {
                Int32 Result__zz = base.DetailDelay;
                return Result__zz;
            }

            set
            {
                base.DetailDelay = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool LocalMasterDetail
        {
            get
            {
                Boolean Result__zz = base.LocalMasterDetail;
                return Result__zz;
            }

            set
            {
                base.LocalMasterDetail = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool CacheCalcFields
        {
            get
            {
                Boolean Result__zz = base.CacheCalcFields;
                return Result__zz;
            }

            set
            {
                base.CacheCalcFields = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool FieldsOrigin
        {
            get
            {
                Boolean Result__zz = base.FieldsOrigin;
                return Result__zz;
            }

            set
            {
                base.FieldsOrigin = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool DefaultValues
        {
            get
            {
                Boolean Result__zz = base.DefaultValues;
                return Result__zz;
            }

            set
            {
                base.DefaultValues = value;
            }
        }

        /// <summary>
        /// The default is the int 1, the only option here that declares a nonzero int default. Any
        /// value passed in goes to the base unchanged, with no range check in this class.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute(1)]
        public int UpdateBatchSize
        {
            get
            {
                Int32 Result__zz = base.UpdateBatchSize;
                return Result__zz;
            }

            set
            {
                base.UpdateBatchSize = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool UpdateAllFields
        {
            get
            {
                Boolean Result__zz = base.UpdateAllFields;
                return Result__zz;
            }

            set
            {
                base.UpdateAllFields = value;
            }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool EnableBCD
        {
            get
            {
                Boolean Result__zz = base.EnableBCD;
                return Result__zz;
            }

            set
            {
                base.EnableBCD = value;
            }
        }

        /// <summary>
        /// The last pass-through property; it forwards to base.EnableFMTBCD in the same way as
        /// EnableBCD above.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool EnableFMTBCD
        {
            get
            {
                Boolean Result__zz = base.EnableFMTBCD;
                return Result__zz;
            }

            set
            {
                base.EnableFMTBCD = value;
            }
        }
    }
}
