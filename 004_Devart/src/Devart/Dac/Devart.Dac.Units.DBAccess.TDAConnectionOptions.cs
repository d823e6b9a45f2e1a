/*
 * Holds the option flags of one owning connection object, and pushes some of them on to that
 * owner's live connection interface. Plain options only store a backing field. DisconnectedMode,
 * DefaultSortType, EnableBCD and EnableFMTBCD go through Set methods, which update the field and
 * call FOwner.FIConnection.SetProp with a numeric id when that interface exists. AssignTo copies
 * options between instances, and the persistence and object members hand their work to helper
 * classes. The nested MetaClass builds instances for a given owner.
 */
#pragma warning disable 169
namespace Devart.Dac
{
using System;
using Borland.VclRtl;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using System.ComponentModel;

// Unit InnerType: Devart.Dac.DBAccess.TDAConnectionOptions
[Borland.Delphi.TUnitName("Devart.Dac.DBAccess")]
public partial class TDAConnectionOptions : MarshalByRefObject, Borland.Vcl.__n529e580687b6b2426e710764
{
  //[Devart.Dac.TDAConnectionOptions.AllowImplicitConnect]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.DefaultValue((short)(-1))]
  public bool AllowImplicitConnect
  {
    get
    {
      // Only stores the flag and does not touch the owner's connection, unlike the options that go
      // through Set methods.
      return FAllowImplicitConnect;
    }
    set
    {
      FAllowImplicitConnect = value;
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.EnableBCD]
  protected internal bool EnableBCD
  {
    get
    {
      return FEnableBCD;
    }
    set
    {
      // Routes through SetEnableBCD, so the change also reaches the owner's connection interface
      // if one exists.
      SetEnableBCD( value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.EnableFMTBCD]
  protected internal bool EnableFMTBCD
  {
    get
    {
      return FEnableFMTBCD;
    }
    set
    {
      // Routes through SetEnableFMTBCD, which forwards the value the same way SetEnableBCD does.
      SetEnableFMTBCD( value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.SetDisconnectedMode]
  internal void SetDisconnectedMode( bool Value)
  {
    // Acts only on a real change. Setting the current value again does not disconnect the owner.
    if (Value != DisconnectedMode)
    {
      // The owner is disconnected before the flag changes, so a switch never takes effect on an
      // open connection. A null FOwner would make this call throw.
      FOwner.Disconnect();
      FDisconnectedMode = Value;
      // The connection interface may not exist yet. The field alone then keeps the value, and it
      // is not pushed later by this method.
      if (FOwner.FIConnection != null)
        FOwner.FIConnection.SetProp(31, Value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.SetDefaultSortType]
  internal void SetDefaultSortType( TSortType Value)
  {
    // Skips equal values, so repeated assignments cause no SetProp call.
    if (Value != FDefaultSortType)
    {
      FDefaultSortType = Value;
      if (FOwner.FIConnection != null)
        FOwner.FIConnection.SetProp(48, Value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.SetEnableBCD]
  internal void SetEnableBCD( bool Value)
  {
    // Unlike SetDefaultSortType, this stores and forwards even when the value has not changed.
    FEnableBCD = Value;
    if (FOwner.FIConnection != null)
      FOwner.FIConnection.SetProp(41, Value);
  }
  
  //[Devart.Dac.TDAConnectionOptions.SetEnableFMTBCD]
  internal void SetEnableFMTBCD( bool Value)
  {
    FEnableFMTBCD = Value;
    if (FOwner.FIConnection != null)
      FOwner.FIConnection.SetProp(42, Value);
  }
  
  //[Devart.Dac.TDAConnectionOptions.AssignTo]
  protected internal virtual void AssignTo( MarshalByRefObject Dest)
  {
    // For another options instance, each value goes through the destination's property setters.
    // Setting DisconnectedMode there can disconnect the destination's owner, and the BCD flags are
    // pushed to its connection interface. Any other destination type falls back to the helper's
    // default AssignTo.
    if (Dest is TDAConnectionOptions)
    {
      (Dest as TDAConnectionOptions).KeepDesignConnected = KeepDesignConnected;
      (Dest as TDAConnectionOptions).DisconnectedMode = DisconnectedMode;
      (Dest as TDAConnectionOptions).LocalFailover = LocalFailover;
      (Dest as TDAConnectionOptions).EnableBCD = EnableBCD;
      (Dest as TDAConnectionOptions).EnableFMTBCD = EnableFMTBCD;
      (Dest as TDAConnectionOptions).AllowImplicitConnect = AllowImplicitConnect;
    }
    else
      TPersistentHelper.AssignTo(this, Dest);
  }
  
  /// <summary>
  /// Explicit interface member that forwards to the virtual AssignTo, so a subclass override also
  /// runs when the call comes through the interface.
  /// </summary>
  void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo( MarshalByRefObject Dest)
  {
    this.AssignTo(Dest);
  }
  
  //[Devart.Dac.TDAConnectionOptions.Create]
  public TDAConnectionOptions( TCustomDAConnection Owner) : 
      base()
    {
      // Helper initialization runs before any field is set.
      TPersistentHelper.Create(this);
      // Every setter that forwards a value, and SetDisconnectedMode, reads FOwner, so the owner
      // passed here must not be null.
      FOwner = Owner;
      // KeepDesignConnected and AllowImplicitConnect start as true. The other options keep
      // whatever value their fields already hold.
      FKeepDesignConnected = true;
      FAllowImplicitConnect = true;
    }
  
  static TDAConnectionOptions()
  {
    // Forces the unit's class constructor to run first, so unit-level initialization is complete
    // before this type is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
  }
  
  //[Devart.Dac.TDAConnectionOptions.DisconnectedMode]
  [System.ComponentModel.Browsable(false)]
  public bool DisconnectedMode
  {
    get
    {
      return FDisconnectedMode;
    }
    set
    {
      // Setting this property can disconnect the owner; see SetDisconnectedMode.
      SetDisconnectedMode( value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.KeepDesignConnected]
  [System.ComponentModel.Browsable(false)]
  public bool KeepDesignConnected
  {
    get
    {
      return FKeepDesignConnected;
    }
    set
    {
      FKeepDesignConnected = value;
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.LocalFailover]
  [System.ComponentModel.Browsable(false)]
  public bool LocalFailover
  {
    get
    {
      return FLocalFailover;
    }
    set
    {
      FLocalFailover = value;
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.DefaultSortType]
  [System.ComponentModel.Browsable(false)]
  public TSortType DefaultSortType
  {
    get
    {
      return FDefaultSortType;
    }
    set
    {
      SetDefaultSortType( value);
    }
  }
  
  //[Devart.Dac.TDAConnectionOptions.DefineProperties]
  protected internal virtual void DefineProperties( TFiler Filer)
  {
    // Defines no extra stream properties of its own and leaves all filing to the helper.
    TPersistentHelper.DefineProperties(this, Filer);
  }
  
  /// <summary>
  /// Forwards to the virtual method, so subclasses can add stored properties.
  /// </summary>
  void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties( TFiler Filer)
  {
    this.DefineProperties(Filer);
  }
  
  //[Devart.Dac.TDAConnectionOptions.GetOwner]
  protected internal virtual MarshalByRefObject GetOwner()
  {
    return TPersistentHelper.GetOwner(this);
  }
  
  /// <summary>
  /// Forwards to the virtual GetOwner, which returns the helper's result rather than FOwner
  /// directly.
  /// </summary>
  MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
  {
    return this.GetOwner();
  }
  
  //[Devart.Dac.TDAConnectionOptions.Assign]
  public virtual void Assign( MarshalByRefObject Source)
  {
    // Assign has no type-specific copy here. The helper decides how to copy from Source, which may
    // lead back to AssignTo.
    TPersistentHelper.Assign(this, Source);
  }
  
  //[Devart.Dac.TDAConnectionOptions.GetNamePath]
  public virtual string GetNamePath()
  {
    return TPersistentHelper.GetNamePath(this);
  }
  
  //[Devart.Dac.TDAConnectionOptions.GetRootDesigner]
  public virtual IDesignerNotify GetRootDesigner()
  {
    return TPersistentHelper.GetRootDesigner(this);
  }
  
  //[Devart.Dac.TDAConnectionOptions.Free]
  public void Free()
  {
    // Release is left to the helper and does not use FOwner.
    TObjectHelper.Free(this);
  }
  
  //[Devart.Dac.TDAConnectionOptions.ClassType]
  [return:Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
  public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
  {
    return TObjectHelper.ClassType(this);
  }
  
  //[Devart.Dac.TDAConnectionOptions.ClassName]
  [Borland.Delphi.TMethod(4u)]
  public static string ClassName( MetaClass Self)
  {
    // The static class-information members below take a MetaClass as Self and hand it straight to
    // the object helper.
    return TObjectHelper.ClassName(Self);
  }
  
  //[Devart.Dac.TDAConnectionOptions.ClassNameIs]
  [Borland.Delphi.TMethod(4u)]
  public static bool ClassNameIs( MetaClass Self, [In]
    string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  
  //[Devart.Dac.TDAConnectionOptions.ClassParent]
  [Borland.Delphi.TMethod(4u)]
  [return:Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
  public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent( MetaClass Self)
  {
    return TObjectHelper.ClassParent(Self);
  }
  
  //[Devart.Dac.TDAConnectionOptions.ClassInfo]
  [Borland.Delphi.TMethod(4u)]
  public static Type ClassInfo( MetaClass Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }
  
  //[Devart.Dac.TDAConnectionOptions.InheritsFrom]
  [Borland.Delphi.TMethod(4u)]
  public static bool InheritsFrom( MetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  
  //[Devart.Dac.TDAConnectionOptions.MethodAddress]
  [Borland.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress( MetaClass Self, [In]
    string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  
  //[Devart.Dac.TDAConnectionOptions.MethodName]
  [Borland.Delphi.TMethod(4u)]
  public static string MethodName( MetaClass Self, System.Reflection.MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }
  
  //[Devart.Dac.TDAConnectionOptions.FieldAddress]
  public object FieldAddress([In]
    string AName)
  {
    // Looks up a field by name through the helper. What is returned for an unknown name depends on
    // that helper.
    return TObjectHelper.FieldAddress(this, AName);
  }
  
  //[Devart.Dac.TDAConnectionOptions.Dispatch]
  public void Dispatch( ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }

  /// <summary>
  /// Class reference type for this options class, through which code can create instances without
  /// naming the type.
  /// </summary>
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
  {
    public MetaClass()
    {
      // Records the instance type that this class reference describes.
      FInstanceTypeHandle = typeof(TDAConnectionOptions).TypeHandle;
    }
    
    static MetaClass()
    {
      // Stores one shared MetaClass in ezf and then makes sure the options class itself has been
      // initialized.
      ezf = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAConnectionOptions).TypeHandle);
    }
    
    /// <summary>
    /// Creates a new options instance. As with the constructor, the owner must be non-null for the
    /// forwarding setters to work.
    /// </summary>
    public virtual object Create( TCustomDAConnection Owner)
    {
      object return_value;
      return_value = new TDAConnectionOptions(Owner);
      return return_value;
    }
  }
}

}

#pragma warning restore 169
