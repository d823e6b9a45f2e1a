/*
 * Provides the SQL monitor component for this data-access layer and keeps one process-wide monitor
 * in UniSQLMonitor.UniMonitor. SetMonitor registers this instance only while that slot is empty,
 * and Dispose clears the slot only if it still points to this instance. Its properties and OnSQL
 * event re-expose inherited members with designer attributes and pass every access to the base.
 * The nested class-reference type returns the registered monitor through GetMonitor, builds new
 * monitors, and supplies the caption text. The static constructors run the unit's class
 * constructor before the type is used.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Imports;
using Borland.Vcl;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TMonitorOptions = Devart.Dac.TMonitorOptions;
using TDBMonitorOptions = Devart.Dac.TDBMonitorOptions;
using TDATraceFlags = Devart.Dac.TDATraceFlags;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.UniSQLMonitor")]
  public partial class TUniSQLMonitor : Devart.Dac.TCustomDASQLMonitor
  {
    /// <summary>
    /// The first monitor to call this wins; later monitors leave the registered one in place
    /// instead of replacing it.
    /// </summary>
    protected internal override void SetMonitor()
    {
      if (Devart.UniDac.Units.UniSQLMonitor.UniMonitor == null)
        Devart.UniDac.Units.UniSQLMonitor.UniMonitor = this;
    }


    public TUniSQLMonitor(Component AOwner): base(AOwner)
    {
    }

    /// <summary>
    /// The Disposed_ flag makes repeated calls do nothing after the first.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        // Clears the shared slot only when it holds this instance, so disposing a monitor that was
        // never registered leaves the active one untouched.
        if (object.Equals(Devart.UniDac.Units.UniSQLMonitor.UniMonitor, this))
          Devart.UniDac.Units.UniSQLMonitor.UniMonitor = null;
        base.Dispose();
        Disposed_ = true;
      }
    }
        /// <summary>
        /// The base property is hidden only to attach designer attributes; reads and writes go
        /// straight to the base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(-1)]
    public new bool Active
    {
      get
      {
                bool Result = base.Active;
                return Result;
            }
      set
      {
        base.Active = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(15)]
    public new TMonitorOptions Options
    {
      get
      {
                TMonitorOptions Result = base.Options;
                return Result;
            }
      set
      {
        base.Options = value;
      }

    }
        [Browsable(true)]
    public new TDBMonitorOptions DBMonitorOptions
    {
      get
      {
                TDBMonitorOptions Result = base.DBMonitorOptions;
                return Result;
            }
      set
      {
        base.DBMonitorOptions = value;
      }

    }
        [Browsable(true)]
        [DefaultValue(1643)]
    public new TDATraceFlags TraceFlags
    {
      get
      {
                TDATraceFlags Result = base.TraceFlags;
                return Result;
            }
      set
      {
        base.TraceFlags = value;
      }

    }

        /// <summary>
        /// Synchronized on an instance method locks on this object, so reads and writes of the
        /// OnSQL handler through these accessors are serialised per monitor.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Devart.Dac.TOnSQLEvent get_OnSQL()
        {
            Devart.Dac.TOnSQLEvent Result = base.OnSQL;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSQL(Devart.Dac.TOnSQLEvent Value)
        {
            base.OnSQL = Value;
        }

        /// <summary>
        /// Subscriptions go to the base event under the same per-instance lock as the accessors
        /// above.
        /// </summary>
        public event Devart.Dac.TOnSQLEvent OnSQL
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {base.OnSQL += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {base.OnSQL -= value;}
        }

        static TUniSQLMonitor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniSQLMonitor).TypeHandle);
     	}

    #region TUniSQLMonitorClassType

    [CLSCompliant(false)]
    [ComVisibleAttribute(false)]
        public partial class TUniSQLMonitorClassType:Devart.Dac.TCustomDASQLMonitor.MonitorClass 
    {
      /// <summary>
      /// Single class-reference instance, created once by the static constructor below.
      /// </summary>
      public static TUniSQLMonitorClassType FTypeInfo;
      /// <summary>
      /// Chains this reference to the base monitor class reference and records TUniSQLMonitor as
      /// the type it builds.
      /// </summary>
      public TUniSQLMonitorClassType()
      {
                FInstanceTypeHandle = typeof(TUniSQLMonitor).TypeHandle;
                FClassParent = Devart.Dac.TCustomDASQLMonitor.MonitorClass.Instance;
      }
            static TUniSQLMonitorClassType()
      {
                FTypeInfo = new TUniSQLMonitor.TUniSQLMonitorClassType();
                RuntimeHelpers.RunClassConstructor(typeof(TUniSQLMonitor).TypeHandle);
      }

    /// <summary>
    /// Returns whatever monitor is registered in the shared slot, which is null until some
    /// monitor's SetMonitor has run.
    /// </summary>
    protected internal virtual Devart.Dac.TCustomDASQLMonitor GetMonitor()
    {
      Devart.Dac.TCustomDASQLMonitor Result = Devart.UniDac.Units.UniSQLMonitor.UniMonitor;
      return Result;
    }

      /// <summary>
      /// Creates a new monitor; registration in the shared slot happens only when that monitor
      /// calls SetMonitor.
      /// </summary>
      public virtual object CreateInstance(Component AOwner)
      {
        object Result = new TUniSQLMonitor(AOwner);
        return Result;
      }

      public virtual string GetCaption()
      {
        string Result = "UniDAC";
        return Result;
      }

    }

    #endregion TUniSQLMonitorClassType
  }

}
