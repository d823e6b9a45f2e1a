/*
 * Holds provider-specific connection options for one connection and reacts to changes in them.
 * Before any option values change, ValuesChanging disconnects the owning connection if it is
 * connected. The provider lookup function goes to the base holder, and the owner is kept in
 * FOwner. The nested class-reference type creates instances from an owner and that function.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Imports;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public partial class TUniConnectionSpecificOptions : TSpecificOptionsHolder
  {
    /// <summary>
    /// Connection whose state ValuesChanging checks; set only by the constructor.
    /// </summary>
    internal TUniConnection FOwner;
    /// <summary>
    /// Called before option values change; a connected owner is disconnected first, so the changed
    /// values can only apply from the next connection. A null owner fails the assertion before
    /// FOwner.Connected would be read.
    /// </summary>
    protected internal override void ValuesChanging(object Sender)
    {
      if (FOwner == null)
        Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\Uni.pas", 1351);
      if (FOwner.Connected)
        FOwner.Disconnect();
    }

    /// <summary>
    /// The provider function goes to the base holder; AOwner is kept only for the disconnect in
    /// ValuesChanging.
    /// </summary>
    public TUniConnectionSpecificOptions(TUniConnection AOwner, TGetUniProviderFunc GetUniProviderFunc)
      : base(GetUniProviderFunc)
    {
      FOwner = AOwner;
    }

    static TUniConnectionSpecificOptions()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }

    #region TUniConnectionSpecificOptionsFake

    [ComVisible(false)]
    [CLSCompliant(false)]
        public partial class TUniConnectionSpecificOptionsFake: Devart.UniDac.TSpecificOptionsHolder.TSpecificOptionsHolderFake 
    {
      public TUniConnectionSpecificOptionsFake()
      {
        FInstanceTypeHandle = typeof(TUniConnectionSpecificOptions).TypeHandle;
                FClassParent = Devart.UniDac.TSpecificOptionsHolder.TSpecificOptionsHolderFake.FTypeInfo;
      }
            static TUniConnectionSpecificOptionsFake()
            {
                FTypeInfo = new TUniConnectionSpecificOptions.TUniConnectionSpecificOptionsFake();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniConnectionSpecificOptions).TypeHandle);
            }
      /// <summary>
      /// Builds the concrete options holder from the same two arguments the constructor takes, for
      /// callers that hold only the class reference.
      /// </summary>
      public override object CreateInstance(Devart.UniDac.TUniConnection AOwner, Devart.UniDac.TGetUniProviderFunc GetUniProviderFunc)
      {
        object Result = new TUniConnectionSpecificOptions(AOwner, GetUniProviderFunc);
        return Result;
      }

    }

    #endregion TUniConnectionSpecificOptionsFake
  }
}
