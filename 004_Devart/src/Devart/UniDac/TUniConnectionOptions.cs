/*
 * Exposes connection options for the designer as browsable, defaulted properties while keeping
 * their values elsewhere. ConvertEOL is not stored in this class: its getter and setter read and
 * write the flag on the owning object held in FOwner. Each other property re-declares an inherited
 * property with `new` only to attach Browsable and DefaultValue attributes, and passes reads and
 * writes straight to the base. The nested class-reference type holds one shared FTypeInfo
 * instance, links to the base options class reference, and builds instances for a given owner
 * through CreateInstance.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Imports;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public partial class TUniConnectionOptions : Devart.Dac.TDAConnectionOptions
  {
    /// <summary>
    /// Reads the flag from the owner rather than from a field here, so the value stays with the
    /// owning connection and every options object sharing that owner sees the same value.
    /// </summary>
    internal bool GetConvertEOL()
    {
      bool Result = FOwner.ConvertEOL;
      return Result;
    }

    /// <summary>
    /// Writes straight through to the owner, so a change takes effect on the owner at once and is
    /// not held back in this object.
    /// </summary>
    internal void SetConvertEOL(bool Value)
    {
      FOwner.ConvertEOL = Value;
    }


        /// <summary>
        /// DefaultValue(false) lets the designer treat false as the default and skip saving it;
        /// only true is written out.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
    public bool ConvertEOL
    {
      get
      {
                bool Result = GetConvertEOL();
                return Result;
            }
      set
      {
        SetConvertEOL(value);
      }

    }
        /// <summary>
        /// Hiding the inherited property with `new` changes only the attached metadata; getter and
        /// setter call the base member, so behaviour is the same as the inherited property.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
    public new bool DisconnectedMode
    {
      get
      {
                bool Result = base.DisconnectedMode;
                return Result;
            }
      set
      {
        base.DisconnectedMode = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(-1)]
    public new bool KeepDesignConnected
    {
      get
      {
                bool Result = base.KeepDesignConnected;
                return Result;
            }
      set
      {
        base.KeepDesignConnected = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(false)]
    public new bool LocalFailover
    {
      get
      {
                bool Result = base.LocalFailover;
                return Result;
            }
      set
      {
        base.LocalFailover = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(Devart.Dac.TSortType.stCaseSensitive)]
    public new Devart.Dac.TSortType DefaultSortType
    {
      get
      {
                Devart.Dac.TSortType Result = base.DefaultSortType;
                return Result;
            }
      set
      {
        base.DefaultSortType = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(false)]
    public new bool EnableBCD
    {
      get
      {
                bool Result = base.EnableBCD;
                return Result;
            }
      set
      {
        base.EnableBCD = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(false)]
    public new bool EnableFMTBCD
    {
      get
      {
                bool Result = base.EnableFMTBCD;
                return Result;
            }
      set
      {
        base.EnableFMTBCD = value;
      }

    }

        /// <summary>
        /// Runs the Uni unit's class constructor first, so its unit-level setup is done before this
        /// type is first used.
        /// </summary>
        static TUniConnectionOptions()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
     	}

        /// <summary>
        /// The owner is handed to the base constructor; ConvertEOL later reads and writes through
        /// FOwner, so these options depend on that owner.
        /// </summary>
        public TUniConnectionOptions(Devart.Dac.TCustomDAConnection Owner): base(Owner)
        {
        }

    #region TUniConnectionOptionsFake

    [CLSCompliant(false)]
    [ComVisible(false)]
        public partial class TUniConnectionOptionsFake: Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass 
    {
      /// <summary>
      /// Single shared class-reference instance, assigned once by the static constructor below.
      /// </summary>
      public static TUniConnectionOptionsFake FTypeInfo;
      /// <summary>
      /// Records which concrete type this reference builds and chains it to the base options class
      /// reference, so lookups can walk from this class up to its parent.
      /// </summary>
      public TUniConnectionOptionsFake()
      {
        FInstanceTypeHandle = typeof(TUniConnectionOptions).TypeHandle;
                FClassParent = Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass.ConnectionOptionsClassInstance;
      }
            static TUniConnectionOptionsFake()
            {
                FTypeInfo = new TUniConnectionOptions.TUniConnectionOptionsFake();
                // Runs after FTypeInfo is set, so the outer class's static setup runs once the
                // reference exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniConnectionOptions).TypeHandle);
            }
      /// <summary>
      /// Lets code that holds only the class reference create options of this concrete type for a
      /// given owner.
      /// </summary>
      public override object CreateInstance(Devart.Dac.TCustomDAConnection Owner)
      {
        object Result = new TUniConnectionOptions(Owner);
        return Result;
      }

    }

    #endregion TUniConnectionOptionsFake

  }
}
