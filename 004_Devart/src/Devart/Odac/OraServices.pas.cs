/*
 * Class references for the Oracle field type map, field type infos, dataset service, dataset
 * updater and SQL generator. Each names its base reference's Prototype as parent and keeps its own
 * static Instance. The field type map reference also translates between dataset field types and
 * Oracle data type codes. GetDataType goes from a field type to a code, mostly through the
 * OraDataTypeMap table, and GetFieldType goes back, handling some codes itself and passing the
 * rest to the base map. The other references only build their types from the owner given to
 * CreateInstance.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  [Borland.Delphi.TUnitName("Devart.Odac.OraServices")]
  public partial class TCustomOraFieldTypeMap : TDAFieldTypeMap {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraFieldTypeMapClass : TDAFieldTypeMap.FieldTypeMapFactory {
        public static new OraFieldTypeMapClass Instance;
      public OraFieldTypeMapClass() {
        FInstanceTypeHandle = typeof(TCustomOraFieldTypeMap).TypeHandle;
        FClassParent = TDAFieldTypeMap.FieldTypeMapFactory.Prototype;
      }

      static OraFieldTypeMapClass() {
        Instance = new TCustomOraFieldTypeMap.OraFieldTypeMapClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraFieldTypeMap).TypeHandle);
      }

      public override int GetDataType(TFieldType FieldType) {
        int Result;
        // The field type is cut to its byte value. The one with byte value 52 gets code 117
        // directly instead of a table lookup, and GetFieldType maps 117 back to 52, so this pair
        // survives a round trip.
        if ((byte)FieldType == 52) {
          Result = 117;
        } else {
          // Any other field type reads OraDataTypeMap at the index of its byte value, e.g. a field
          // type with value 3 reads entry 3.
          Result = Devart.Odac.Units.OraServices.OraDataTypeMap[(int)(byte)FieldType];
        }
        return Result;
      }

      public override TFieldType GetFieldType(ushort DataType) {
        TFieldType Result;
        // Codes matched here take precedence over the base map. For example, 103 and 123 both give
        // ftOraClob, so converting back from ftOraClob cannot tell which of the two it came from.
        switch (DataType) {
          case 102:
            Result = TFieldType.ftOraBlob;
            break;

          case 103:
          case 123:
            Result = TFieldType.ftOraClob;
            break;

          case 107:
            Result = TFieldType.ftFixedChar;
            break;

          case 117:
            Result = (TFieldType)52;
            break;

          case 31:
            Result = TFieldType.ftTimeStamp;
            break;

          case 104:
          case 106:
          case 108:
          case 109:
          case 110:
          case 111:
          case 112:
          case 113:
          case 115:
          case 116:
            // These ten codes give ftUnknown rather than whatever the base map would return for
            // them.
            Result = TFieldType.ftUnknown;
            break;

          default:
            // Codes not listed above are decided by the base field type map.
            Result = base.GetFieldType(DataType);
            break;
        }
        return Result;
      }

      public override object CreateInstance() {
        object Result = new TCustomOraFieldTypeMap();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TOraFieldTypeInfos : TFieldTypeInfos {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraFieldTypeInfosClass : TFieldTypeInfos.FieldTypeInfosFactory {
        public static new OraFieldTypeInfosClass Instance;
      public OraFieldTypeInfosClass() {
        FInstanceTypeHandle = typeof(TOraFieldTypeInfos).TypeHandle;
        FClassParent = TFieldTypeInfos.FieldTypeInfosFactory.Prototype;
      }

      static OraFieldTypeInfosClass() {
        Instance = new TOraFieldTypeInfos.OraFieldTypeInfosClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraFieldTypeInfos).TypeHandle);
      }

      public override object CreateInstance() {
        object Result = new TOraFieldTypeInfos();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraServices")]
  public partial class TCustomOraDataSetService : TDADataSetService {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CustomOraDataSetServiceClass : TDADataSetService.DataSetServiceFactory {
        public static new CustomOraDataSetServiceClass Instance;
      public CustomOraDataSetServiceClass() {
        FInstanceTypeHandle = typeof(TCustomOraDataSetService).TypeHandle;
        FClassParent = TDADataSetService.DataSetServiceFactory.Prototype;
      }

      static CustomOraDataSetServiceClass() {
        Instance = new TCustomOraDataSetService.CustomOraDataSetServiceClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraDataSetService).TypeHandle);
      }

      public override object CreateInstance(TMemDataSet AOwner) {
        object Result = new TCustomOraDataSetService(AOwner);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraServices")]
  public partial class TCustomOraDataSetUpdater : TDADataSetUpdater {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CustomOraDataSetUpdaterClass : TDADataSetUpdater.DataSetUpdaterFactory {
        public static new CustomOraDataSetUpdaterClass Instance;
      public CustomOraDataSetUpdaterClass() {
        FInstanceTypeHandle = typeof(TCustomOraDataSetUpdater).TypeHandle;
        FClassParent = TDADataSetUpdater.DataSetUpdaterFactory.Prototype;
      }

      static CustomOraDataSetUpdaterClass() {
        Instance = new TCustomOraDataSetUpdater.CustomOraDataSetUpdaterClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraDataSetUpdater).TypeHandle);
      }

      /// <summary>
      /// Builds the updater for the dataset service passed in; the TOraDataSetUpdater reference
      /// takes the same owner type.
      /// </summary>
      public override object CreateInstance(TDataSetService AOwner) {
        object Result = new TCustomOraDataSetUpdater(AOwner);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraServices")]
  public partial class TCustomOraSQLGenerator : TDASQLGenerator {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CustomOraSqlGeneratorClass : TDASQLGenerator.SQLGeneratorFactory {
        public static new CustomOraSqlGeneratorClass Instance;
      public CustomOraSqlGeneratorClass() {
        FInstanceTypeHandle = typeof(TCustomOraSQLGenerator).TypeHandle;
        FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
      }

      static CustomOraSqlGeneratorClass() {
        Instance = new TCustomOraSQLGenerator.CustomOraSqlGeneratorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraSQLGenerator).TypeHandle);
      }

      /// <summary>
      /// The generator takes a dataset service as its owner, like the updater.
      /// </summary>
      public override object CreateInstance(TDADataSetService Owner) {
        object Result = new TCustomOraSQLGenerator(Owner);
        return Result;
      }
    }
  }
}
