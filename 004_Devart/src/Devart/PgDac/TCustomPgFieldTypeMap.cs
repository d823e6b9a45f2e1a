/*
 * Maps PostgreSQL data type codes to field types and back, changing the base map only for data
 * type 108, which both directions tie to ftOraBlob. Any other code or field type is handed to the
 * base map unchanged. The map class adds nothing to its base class; the nested metaclass object
 * carries the overrides and creates instances.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgFieldTypeMap : Devart.Dac.TDAFieldTypeMap
    {

        #region Class TCustomPgFieldTypeMap

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class FieldTypeMapMeta : Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory
        {
            public static new FieldTypeMapMeta Instance;

            public FieldTypeMapMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgFieldTypeMap).TypeHandle;
                FClassParent = Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory.Instance;
            }
            static FieldTypeMapMeta()
            {
                Instance = new FieldTypeMapMeta();
                // Runs TCustomPgFieldTypeMap's static constructor once Instance is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgFieldTypeMap).TypeHandle);
            }
            public override TFieldType GetFieldType(ushort DataType)
            {
                TFieldType result;
                // GetFieldType(108) gives ftOraBlob and GetDataType(ftOraBlob) gives 108, so a
                // round trip returns the same code; changing only one side would break that
                // pairing.
                if (DataType == 108)
                {
                    result = TFieldType.ftOraBlob;
                }
                else
                {
                    result = base.GetFieldType(DataType);
                }
                return result;
            }
            public override int GetDataType(TFieldType FieldType)
            {
                int result;
                if (FieldType == TFieldType.ftOraBlob)
                {
                    result = 108;
                }
                else
                {
                    result = base.GetDataType(FieldType);
                }
                return result;
            }
            public override System.Object CreateInstance()
            {
                System.Object result = new TCustomPgFieldTypeMap();
                return result;
            }
            
        }

        #endregion

    }
}
