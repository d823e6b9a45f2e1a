/*
 * Class references for the Oracle dataset updater, dataset service and SQL generator, each derived
 * from the matching custom Oracle reference. Each names its parent's shared Instance as its parent
 * and keeps its own shared Instance, set by its static constructor. Each overrides CreateInstance
 * to build its type from the owner it is given: the updater from a dataset service, the service
 * from a dataset, and the generator from a dataset service.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TOraDataSetUpdater : TCustomOraDataSetUpdater {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraDataSetUpdaterClass : TCustomOraDataSetUpdater.CustomOraDataSetUpdaterClass {
        /// <summary>
        /// Declared new, so the parent's Instance stays a separate field and keeps holding the
        /// parent reference.
        /// </summary>
        public static new OraDataSetUpdaterClass Instance;
      public OraDataSetUpdaterClass() {
        FInstanceTypeHandle = typeof(TOraDataSetUpdater).TypeHandle;
        // The parent link is whatever the parent's Instance field holds at the moment this
        // reference is built.
        FClassParent = TCustomOraDataSetUpdater.CustomOraDataSetUpdaterClass.Instance;
      }

      static OraDataSetUpdaterClass() {
        Instance = new TOraDataSetUpdater.OraDataSetUpdaterClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetUpdater).TypeHandle);
      }

      /// <summary>
      /// Takes the same kind of owner as the parent reference but builds the Oracle updater.
      /// </summary>
      public override object CreateInstance(TDataSetService AOwner) {
        object Result = new TOraDataSetUpdater(AOwner);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TOraDataSetService : TCustomOraDataSetService {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraDataSetServiceClass : TCustomOraDataSetService.CustomOraDataSetServiceClass {
        public static new OraDataSetServiceClass Instance;
      public OraDataSetServiceClass() {
        FInstanceTypeHandle = typeof(TOraDataSetService).TypeHandle;
        FClassParent = TCustomOraDataSetService.CustomOraDataSetServiceClass.Instance;
      }

      static OraDataSetServiceClass() {
        Instance = new TOraDataSetService.OraDataSetServiceClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetService).TypeHandle);
      }

      /// <summary>
      /// The service is built for a dataset, while the updater and generator take services as their
      /// owners.
      /// </summary>
      public override object CreateInstance(TMemDataSet AOwner) {
        object Result = new TOraDataSetService(AOwner);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TOraSQLGenerator : TCustomOraSQLGenerator {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraSqlGeneratorClass : TCustomOraSQLGenerator.CustomOraSqlGeneratorClass {
        public static new OraSqlGeneratorClass Instance;
      public OraSqlGeneratorClass() {
        FInstanceTypeHandle = typeof(TOraSQLGenerator).TypeHandle;
        FClassParent = TCustomOraSQLGenerator.CustomOraSqlGeneratorClass.Instance;
      }

      static OraSqlGeneratorClass() {
        Instance = new TOraSQLGenerator.OraSqlGeneratorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraSQLGenerator).TypeHandle);
      }

      /// <summary>
      /// The generator's owner is a dataset service, the same owner type the custom Oracle
      /// generator reference takes.
      /// </summary>
      public override object CreateInstance(TDADataSetService Owner) {
        object Result = new TOraSQLGenerator(Owner);
        return Result;
      }
    }
  }
}
