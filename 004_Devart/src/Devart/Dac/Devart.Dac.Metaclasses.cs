/*
 * Gives classes a class reference object. Each nested reference type derives from DelphiClassRef,
 * records its outer class's runtime type handle in FInstanceTypeHandle and keeps one shared
 * instance in a static field. The static constructor of each reference creates that instance first
 * and then forces the outer class's static constructor to run, so obtaining the reference also
 * initializes the class it stands for. The references of TParamDesc and TDAColumn also override
 * CreateInstance to build objects of their class; the others only identify their class.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    // Class references (metaclasses) that the class methods of these classes take as Self and
    // that no file declared: one nested type each, under the one name its callers use.

    public partial class TIntValueStringList
    {
        /// <summary>
        /// Class reference of TIntValueStringList. The same shape repeats below for each class,
        /// differing only in the type named, the nested type's name and, for two of them, a
        /// CreateInstance override.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            /// <summary>
            /// Instance is assigned before RunClassConstructor. If the outer class's static
            /// initialization reads MetaClass.Instance while this constructor is still running on
            /// the same thread, it finds the object rather than null.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIntValueStringList).TypeHandle);
            }

            /// <summary>
            /// The type handle is what ties this reference object to TIntValueStringList; any
            /// instance made through this constructor stands for the same class as Instance.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TIntValueStringList).TypeHandle;
            }
        }
    }

    public partial class TDAConditions
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAConditions).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDAConditions).TypeHandle;
            }
        }
    }

    public partial class TDACondition
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDACondition).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDACondition).TypeHandle;
            }
        }
    }

    public partial class EInvalidHash
    {
        /// <summary>
        /// Named EInvalidHashClassRef rather than MetaClass, but built the same way: the shared
        /// instance first, then the exception class's static initialization.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class EInvalidHashClassRef : DelphiClassRef
        {
            public static EInvalidHashClassRef Instance;

            static EInvalidHashClassRef()
            {
                Instance = new EInvalidHashClassRef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidHash).TypeHandle);
            }

            public EInvalidHashClassRef()
            {
                FInstanceTypeHandle = typeof(EInvalidHash).TypeHandle;
            }
        }
    }

    public partial class TCREncryptorUtils
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCREncryptorUtils).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TCREncryptorUtils).TypeHandle;
            }
        }
    }

    public partial class TStrValueStringList
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStrValueStringList).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TStrValueStringList).TypeHandle;
            }
        }
    }

    public partial class TDAConnectStringBuilder
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAConnectStringBuilder).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDAConnectStringBuilder).TypeHandle;
            }
        }
    }

    public partial class TParamDesc
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class SelfClass : DelphiClassRef
        {
            public static SelfClass Instance;

            static SelfClass()
            {
                Instance = new SelfClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParamDesc).TypeHandle);
            }

            public SelfClass()
            {
                FInstanceTypeHandle = typeof(TParamDesc).TypeHandle;
            }

            /// <summary>
            /// Builds a TParamDesc through its parameterless constructor, so creation through this
            /// class reference needs no arguments.
            /// </summary>
            public override object CreateInstance()
            {
                return new TParamDesc();
            }
        }
    }

    public partial class TDAColumn
    {
        /// <summary>
        /// Derives from a class reference nested in TCollectionItem whose CreateInstance receives a
        /// collection; the field fix plays the part that Instance plays in the other references.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bha : TCollectionItem.__n60825413b35711fca7359582
        {
            public static bha fix;

            static bha()
            {
                fix = new bha();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAColumn).TypeHandle);
            }

            public bha()
            {
                FInstanceTypeHandle = typeof(TDAColumn).TypeHandle;
            }

            /// <summary>
            /// The new TDAColumn is constructed with the given Collection, so the column is created
            /// already belonging to it.
            /// </summary>
            public override object CreateInstance(TCollection Collection)
            {
                return new TDAColumn(Collection);
            }
        }
    }

    public partial class TDBAccessUtils
    {
        public partial class DBAccessUtilsFactory
        {
            /// <summary>
            /// A static field of the factory type that this file declares without an initializer,
            /// so it holds null until some code assigns it.
            /// </summary>
            public static DBAccessUtilsFactory Ibc;
        }
    }
}
