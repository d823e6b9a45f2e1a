using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    // Class references of the DBAccess components that the UniDAC layer and the providers derive
    // their own class references from, and the class methods that hand them out.

    public partial class TCustomDAConnection
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TClass : DelphiClassRef
        {
            public static TClass ClassInstance;

            static TClass()
            {
                ClassInstance = new TClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDAConnection).TypeHandle);
            }

            public TClass()
            {
                FInstanceTypeHandle = typeof(TCustomDAConnection).TypeHandle;
            }

            public virtual object Create(Component AOwner)
            {
                return CreateOf(AOwner);
            }
        }
    }

    public partial class TDAMetaData
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaDataFactoryBase : DelphiClassRef
        {
            public static MetaDataFactoryBase Instance;

            static MetaDataFactoryBase()
            {
                Instance = new MetaDataFactoryBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAMetaData).TypeHandle);
            }

            public MetaDataFactoryBase()
            {
                FInstanceTypeHandle = typeof(TDAMetaData).TypeHandle;
            }

            public virtual object CreateInstance(Component Owner)
            {
                return CreateOf(Owner);
            }
        }
    }

    public partial class TCustomDAUpdateSQL
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class UpdateSqlFactoryBase : DelphiClassRef
        {
            public static UpdateSqlFactoryBase Instance;

            static UpdateSqlFactoryBase()
            {
                Instance = new UpdateSqlFactoryBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDAUpdateSQL).TypeHandle);
            }

            public UpdateSqlFactoryBase()
            {
                FInstanceTypeHandle = typeof(TCustomDAUpdateSQL).TypeHandle;
            }

            public virtual object CreateInstance(Component Owner)
            {
                return CreateOf(Owner);
            }
        }

        /// <summary>
        /// The dataset class the update objects of this component are created from; the
        /// providers' update components give their own.
        /// </summary>
        protected internal virtual TCustomDADataSet.CustomDataSetClassFactory DataSetClass()
        {
            return TCustomDADataSet.CustomDataSetClassFactory.Instance;
        }

        /// <summary>
        /// The SQL component class the update statements of this component run through.
        /// </summary>
        protected internal virtual TCustomDASQL.SqlClassId SQLClass()
        {
            return TCustomDASQL.SqlClassId.Instance;
        }
    }

    public partial class TDADumpProcessor
    {
        /// <summary>
        /// The query the dump reads tables through: a dataset of the dump's connection.
        /// </summary>
        public virtual TCustomDADataSet CreateQuery()
        {
            return FOwner.Connection.CreateDataSet();
        }
    }
}
