/*
 * Wraps provider-specific objects behind common types: an options holder that checks with its
 * owning dataset before values change, a parameter collection that hands back typed items and
 * clears its owner's parameter references on update, and cursor and blob wrappers that each own
 * one native counterpart. The wrappers pass Disconnect and fetch checks to the native object when
 * one is set, and free it when it is replaced or disposed. Each static constructor first forces
 * the class initializer of the shared unit type to run.
 */
using System;
using MemUtils = Devart.Dac.Units.MemUtils;
using DBAccess = Devart.Dac.Units.DBAccess;
using VariantHelper = Borland.Vcl.VariantHelper;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace Devart.UniDac {
  [Borland.Delphi.TUnitName("Devart.UniDac.Uni")]
  public class TUniDataSetSpecificOptions : TSpecificOptionsHolder {
    internal TCustomUniDataSet FOwner;
    /// <summary>
    /// Runs before option values change and asserts that an owner was given, then lets the owning
    /// dataset's CheckInactive decide, from the dataset's state, whether the change may go ahead.
    /// </summary>
    protected internal override void ValuesChanging(object Sender) {
      if (FOwner == null) {
        Borland.Delphi.Units.System._Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\UniDac\Source\Uni.pas", 2534);
      }
      FOwner.CheckInactive();
    }
    public TUniDataSetSpecificOptions(TCustomUniDataSet AOwner, TGetUniProviderFunc GetUniProviderFunc) : 
        base(GetUniProviderFunc) {
      FOwner = AOwner;
    }
    static TUniDataSetSpecificOptions() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
  [Borland.Delphi.TUnitName("Devart.UniDac.Uni")]
  public class TUniParams : Devart.Dac.TDAParams {
    internal TUniParam GetItem(int Index) {
      // The as cast yields null, rather than throwing, for an item that is not a TUniParam.
      return base[Index] as TUniParam;
    }
    internal void SetItem(int Index, TUniParam Value) {
      base[Index] = Value;
    }
    internal MarshalByRefObject GetOwner() {
      return FOwner;
    }
    internal void SetOwner(MarshalByRefObject Owner) {
      FOwner = Owner;
    }
    protected internal override void Update(Borland.Vcl.TCollectionItem Item) {
      // The owner's parameter references are reset before the base update, so none stay pointing
      // at the collection's state before this change.
      if (FOwner != null) {
        (FOwner as TUniSQL).ResetParamRefs();
      }
      base.Update(Item);
    }
    protected internal Devart.Dac.TParamsChangeType ParamsChangeType {
      get {
        return FParamsChangeType;
      }
      set {
        FParamsChangeType = value;
      }
    }
    /// <summary>
    /// Items created by the base collection are built through the TUniParam class reference, which
    /// is what lets the typed accessors cast them.
    /// </summary>
    public TUniParams(MarshalByRefObject Owner) : base((Borland.Vcl.TCollectionItem.CollectionItemClassRef) TUniParam.UniParamClass.Instance) {
      FOwner = Owner;
      FNeedsUpdateItem = true;
    }
    public TUniParam FindParam(string Value) {
      return base.FindParam(Value) as TUniParam;
    }
    public TUniParam ParamByName(string Value) {
      return base.ParamByName(Value) as TUniParam;
    }
    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public TUniParam this[int Index] {
      get {
        return GetItem(Index);
      }
      set {
        SetItem(Index, value);
      }
    }
    static TUniParams() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
  [Borland.Delphi.TUnitName("Devart.UniDac.Uni")]
  public class TUniCursor : Devart.Dac.TCRCursor {
    internal Devart.Dac.TCRCursor FNativeCursor;
    protected internal Devart.Dac.TCRCursor GetNativeCursor() {
      return FNativeCursor;
    }
    protected internal void SetNativeCursor(Devart.Dac.TCRCursor Value) {
      // Assigning the cursor already held does nothing, so the held cursor is not freed and then
      // kept as a dangling reference.
      if (!object.Equals(Value, FNativeCursor)) {
        if (FNativeCursor != null) FNativeCursor.Free();
        FNativeCursor = Value;
      }
    }
    public override void Dispose() {
      // Disposed_ makes a second Dispose call a no-op, so the native cursor is freed at most once.
      if (!Disposed_) {
        if (FNativeCursor != null) FNativeCursor.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override void Disconnect() {
      if (FNativeCursor != null) {
        FNativeCursor.Disconnect();
      }
    }
    public override bool CanFetch() {
      // Reports false when no native cursor is attached.
      return FNativeCursor != null? FNativeCursor.CanFetch() : false;
    }
    static TUniCursor() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
  [Borland.Delphi.TUnitName("Devart.UniDac.Uni")]
  public class TUniBlob : Devart.Dac.TCompressedBlob {
    internal Devart.Dac.TBlob FNativeBlob;
    internal Devart.Dac.TBlob GetNativeBlob() {
      return FNativeBlob;
    }
    internal void SetNativeBlob(Devart.Dac.TBlob Value) {
      // As with the cursor, reassigning the same blob is a no-op; a new non-null blob is given
      // this wrapper's current FData, while null just detaches.
      if (!object.Equals(Value, FNativeBlob)) {
        if (FNativeBlob != null) FNativeBlob.Free();
        FNativeBlob = Value;
        if (FNativeBlob != null) {
          FNativeBlob.SetData(FData);
        }
      }
    }
    public override void Dispose() {
      // Frees the owned native blob once, before base disposal.
      if (!Disposed_) {
        if (FNativeBlob != null) FNativeBlob.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override void Disconnect() {
      if (FNativeBlob != null) {
        FNativeBlob.Disconnect();
      }
    }
    static TUniBlob() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
    /// <summary>
    /// IsUnicode defaults to false and is passed straight to the compressed-blob base.
    /// </summary>
    public TUniBlob([System.Runtime.InteropServices.DefaultParameterValue(false)] bool IsUnicode) : base(IsUnicode) {
    }
  }
}
