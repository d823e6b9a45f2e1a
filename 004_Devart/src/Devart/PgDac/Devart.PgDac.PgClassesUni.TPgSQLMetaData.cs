/*
 * Sets up one shared class-reference for TPgSQLMetaData and makes CreateInstance return a new
 * metadata object on each call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLMetaData : Devart.Dac.TCRMetaData
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MetaDataFactory : Devart.Dac.TCRMetaData.MetaDataFactory
        {
            public static new MetaDataFactory Instance;

            public MetaDataFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLMetaData).TypeHandle;
                // The parent comes from the base factory's Prototype field, not from an Instance
                // field as in the other references; reading it runs the base class's static
                // constructor first if needed.
                FClassParent = Devart.Dac.TCRMetaData.MetaDataFactory.Prototype;
            }

            /// <summary>
            /// Instance is assigned before TPgSQLMetaData's static constructor runs.
            /// </summary>
            static MetaDataFactory()
            {
                Instance = new TPgSQLMetaData.MetaDataFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLMetaData).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Each call builds a separate object; nothing is cached between calls.
                result = new TPgSQLMetaData();
                return result;
            }
        }
    }
}
