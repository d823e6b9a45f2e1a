/*
 * Models one option of a connect dialog belonging to a TCustomConnectDialog, with a fixed kind, an
 * editable caption, a visibility flag and a sort order. Property setters go through internal Set
 * methods. Only a real caption change is reported back to the owner through OptionChanged, while
 * visibility and order are stored without notice. Persistence, ownership, naming and
 * class-reflection members hand their work to TPersistentHelper and TObjectHelper. A nested
 * MetaClass stands for the class itself and builds new instances.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac {

[TUnitNameAttribute("Devart.Dac.DBAccess")]
public partial class TConnectDialogOption : MarshalByRefObject, __n529e580687b6b2426e710764 {
  /// <summary>
  /// Kind has no setter and is written only by the constructor, so it stays fixed for the life of
  /// the option.
  /// </summary>
  [Browsable(false)]
public TConnectDialogOptionKind Kind {
    get {
      TConnectDialogOptionKind _result;
      _result = FKind; 
      return _result;
    }
  }
  [Browsable(true)]
public string Caption {
    get {
      string _result;
      _result = FCaption; 
      return _result;
    }
    set {
      SetCaption(value);
    }
  }
/// <summary>
/// The caption is replaced only when the comparison helper returns nonzero, so assigning the same
/// text does nothing and the owner is not notified. UniqueString is applied to the stored value
/// before OptionChanged runs.
/// </summary>
internal void SetCaption(string Value) {
    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FCaption, Value) != 0) {
      FCaption = Value;
      CRFunctions.UniqueString(FCaption);
      FOwner.OptionChanged();
    }
  }
  [Browsable(true)]
public bool Visible {
    get {
      bool _result;
      _result = FVisible; 
      return _result;
    }
    set {
      SetVisible(value);
    }
  }
/// <summary>
/// The new flag is stored only when it differs, and unlike a caption change the owner is not told
/// about it.
/// </summary>
internal void SetVisible(bool Value) {
    if (FVisible != Value) {
      FVisible = Value;
    }
  }
  [Browsable(true)]
public int Order {
    get {
      int _result;
      _result = FOrder; 
      return _result;
    }
    set {
      SetOrder(value);
    }
  }
/// <summary>
/// Negative values are ignored, so setting Order to -1 on an option with order 2 leaves it at 2.
/// The constructor writes FOrder directly, so this range check does not apply to the initial order.
/// </summary>
internal void SetOrder(int Value) {
    if (FOrder != Value && Value >= 0) {
      FOrder = Value;
    }
  }
/// <summary>
/// For another option, caption and visibility are copied straight into its fields. This bypasses
/// its setters, so its owner gets no OptionChanged call, and its Kind and Order are left unchanged.
/// Any other destination falls back to TPersistentHelper.
/// </summary>
protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      if (Dest is TConnectDialogOption) {
      (Dest as TConnectDialogOption).FCaption = FCaption;
      (Dest as TConnectDialogOption).FVisible = FVisible;
    }
    else {
      TPersistentHelper.AssignTo(this, Dest);
    }
  }
/// <summary>
/// The interface call forwards to the virtual method so that subclass overrides are used.
/// </summary>
void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
/// <summary>
/// Visible defaults to true. The caption starts empty, and nothing is reported to the owner during
/// construction.
/// </summary>
public TConnectDialogOption(TCustomConnectDialog Owner, TConnectDialogOptionKind OptionKind, int Order, [DefaultParameterValueAttribute(true)] bool Visible) : base() {
    TPersistentHelper.Create(this);
    FOwner = Owner;
    FKind = OptionKind;
    FOrder = Order;
    FCaption = "";
    FVisible = Visible;
}
protected internal virtual void DefineProperties(TFiler Filer) {
    TPersistentHelper.DefineProperties(this, Filer);
  }
void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
protected internal virtual MarshalByRefObject GetOwner() {
    MarshalByRefObject _result = default(MarshalByRefObject);
    _result = TPersistentHelper.GetOwner(this);
    return _result;
  }
MarshalByRefObject __n529e580687b6b2426e710764.GetOwner() {
    MarshalByRefObject _result = default(MarshalByRefObject);
    _result = this.GetOwner();
    return _result;
  }
public virtual void Assign(MarshalByRefObject Source) {
    TPersistentHelper.Assign(this, Source);
  }
public virtual string GetNamePath() {
    string _result = default(string);
    _result = TPersistentHelper.GetNamePath(this);
    return _result;
  }
public virtual IDesignerNotify GetRootDesigner() {
    IDesignerNotify _result = default(IDesignerNotify);
    _result = TPersistentHelper.GetRootDesigner(this);
    return _result;
  }
public void Free() {
    TObjectHelper.Free((object)this);
  }
  [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType() {
    __na21253d601aa31a4612b438b _result = default(__na21253d601aa31a4612b438b);
    _result = TObjectHelper.ClassType((object)this);
    return _result;
  }
/// <summary>
/// Class-level methods take the metaclass as Self and cast it to the base metaclass type before
/// delegating to TObjectHelper.
/// </summary>
[TMethodAttribute(4u)]
  [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
public static __na21253d601aa31a4612b438b ClassParent(TConnectDialogOption.MetaClass Self) {
    __na21253d601aa31a4612b438b _result = default(__na21253d601aa31a4612b438b);
    _result = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
    return _result;
  }
[TMethodAttribute(4u)]
public static Type ClassInfo(TConnectDialogOption.MetaClass Self) {
    Type _result = default(Type);
    _result = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
    return _result;
  }
[TMethodAttribute(4u)]
public static string ClassName(TConnectDialogOption.MetaClass Self) {
    string _result = default(string);
    _result = TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
    return _result;
  }
[TMethodAttribute(4u)]
public static bool ClassNameIs(TConnectDialogOption.MetaClass Self, [InAttribute()] string Name) {
    bool _result = default(bool);
    _result = TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
    return _result;
  }
[TMethodAttribute(4u)]
public static bool InheritsFrom(TConnectDialogOption.MetaClass Self, __na21253d601aa31a4612b438b AClass) {
    bool _result = default(bool);
    _result = TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
    return _result;
  }
[TMethodAttribute(4u)]
public static MemberInfo MethodAddress(TConnectDialogOption.MetaClass Self, [InAttribute()] string AName) {
    MemberInfo _result = default(MemberInfo);
    _result = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
    return _result;
  }
[TMethodAttribute(4u)]
public static string MethodName(TConnectDialogOption.MetaClass Self, MemberInfo ACode) {
    string _result = default(string);
    _result = TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
    return _result;
  }
public object FieldAddress([InAttribute()] string AName) {
    object _result;
    _result = TObjectHelper.FieldAddress((object)this, AName);
    return _result;
  }
public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch((object)this, ref Message);
  }
/// <summary>
/// Runs the static initialisation of DBAccess before this class is first used.
/// </summary>
static TConnectDialogOption() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
  }
  [System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
public partial class MetaClass : __na21253d601aa31a4612b438b {
  /// <summary>
  /// The one shared metaclass object, created by the static constructor below.
  /// </summary>
  private static TConnectDialogOption.MetaClass Instance;

  public MetaClass() : base() {
    // Records which type this metaclass describes.
    FInstanceTypeHandle = typeof(TConnectDialogOption).TypeHandle;
  }

  static MetaClass() {
    Instance = new TConnectDialogOption.MetaClass();
    // Touching the metaclass also triggers the option class's static constructor, and through it
    // the one for DBAccess.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConnectDialogOption).TypeHandle);
  }

/// <summary>
/// Constructs an option from the given arguments and returns it typed as object, so callers must
/// cast it back.
/// </summary>
public virtual object NewInstance(TCustomConnectDialog Owner, TConnectDialogOptionKind OptionKind, int Order, [DefaultParameterValueAttribute(true)] bool Visible) {
      object _result = new TConnectDialogOption(Owner, OptionKind, Order, Visible);
      return _result;
    }
}
}
}
