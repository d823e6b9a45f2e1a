/*
 * Class references for the provider list, provider descriptions, option lists and options. The
 * provider list and option list references name the thread list and string list references as
 * parents, while the description and option references set none. Each static constructor stores
 * the shared reference and then runs the described type's static constructor. CreateInstance
 * builds the type from the arguments it is given, passing them on unchanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.UniDac {

  [Borland.Delphi.TUnitName("Devart.UniDac.UniProvider")]
  public partial class TUniProviders : TThreadList, System.IDisposable {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class UniProvidersClass : TThreadList.ThreadListBaseFactory {
      public UniProvidersClass() {
        FInstanceTypeHandle = typeof(TUniProviders).TypeHandle;
        // The provider list is a thread list, so its reference chains to the thread list
        // reference.
        FClassParent = TThreadList.ThreadListBaseFactory._instance;
      }

      static UniProvidersClass() {
        _instance = new TUniProviders.UniProvidersClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniProviders).TypeHandle);
      }

      /// <summary>
      /// Overrides the thread list reference's CreateInstance, so building through this reference
      /// yields the provider list.
      /// </summary>
      public override object CreateInstance() {
        object Result = new TUniProviders();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.UniDac.UniProvider")]
  public partial class TUniProviderDesc {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class UniProviderDescClass : Borland.Delphi.DelphiClassRef {
      public UniProviderDescClass() {
        FInstanceTypeHandle = typeof(TUniProviderDesc).TypeHandle;
      }

      static UniProviderDescClass() {
        _instance = new TUniProviderDesc.UniProviderDescClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniProviderDesc).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TUniProviderDesc();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.UniDac.UniProvider")]
  public partial class TOptionsList : TStringList, System.IDisposable {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class OptionsListClass : TStringList.StringListClassRef {
      public OptionsListClass() {
        FInstanceTypeHandle = typeof(TOptionsList).TypeHandle;
        // The parent is the shared string list reference.
        FClassParent = TStringList.StringListClassRef._instance;
      }

      static OptionsListClass() {
        _instance = new TOptionsList.OptionsListClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOptionsList).TypeHandle);
      }

      /// <summary>
      /// Takes a prefix, which goes unchanged to the TOptionsList constructor.
      /// </summary>
      public virtual object CreateInstance([In] string Prefix) {
        object Result = new TOptionsList(Prefix);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.UniDac.UniProvider")]
  public partial class TOption {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OptionClass : Borland.Delphi.DelphiClassRef {
      public OptionClass() {
        FInstanceTypeHandle = typeof(TOption).TypeHandle;
      }

      static OptionClass() {
        _instance = new TOption.OptionClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOption).TypeHandle);
      }

      /// <summary>
      /// Name, index, internal classes and default value go unchanged to the TOption constructor.
      /// </summary>
      public virtual object CreateInstance([In] string OptionName, int InternalIndex, Borland.Delphi.DelphiClassRef[] InternalClasses, [Borland.Vcl.Variant] object DefaultValue) {
        object Result = new TOption(OptionName, InternalIndex, InternalClasses, DefaultValue);
        return Result;
      }

      /// <summary>
      /// A second way to build an option, with no arguments; the overload a caller picks decides
      /// which TOption constructor runs.
      /// </summary>
      public virtual object CreateInstance() {
        object Result = new TOption();
        return Result;
      }
    }
  }
}
