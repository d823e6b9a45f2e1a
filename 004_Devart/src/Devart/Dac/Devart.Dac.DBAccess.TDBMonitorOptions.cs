/*
 * Stores a SQL monitor's connection settings, sets their defaults in the constructor, and takes
 * part in VCL persistence through IPersistent. The explicit IPersistent members forward to the
 * virtual AssignTo or to TPersistentHelper, so copying one options object onto another goes
 * through AssignTo field by field.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Where a SQL monitor sends its events for the DBMonitor application: host, port and the
    /// timeouts of the connection to it (DBAccess unit).
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDBMonitorOptions : MarshalByRefObject, IPersistent
    {
        protected internal string FHost;
        protected internal int FPort;
        protected internal int FReconnectTimeout;
        protected internal int FSendTimeout;

        public TDBMonitorOptions() : base()
        {
            TPersistentHelper.Create(this);
            // These defaults match the DefaultValue attributes on the properties below. The
            // component model skips serializing a property that equals its DefaultValue, so
            // changing one without the other makes stored forms disagree with new objects.
            FHost = "localhost";
            FPort = 1000;
            FReconnectTimeout = 5000;
            FSendTimeout = 1000;
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Another TDBMonitorOptions receives all four fields directly; any other destination
            // is handed to TPersistentHelper.AssignTo.
            if (Dest is TDBMonitorOptions)
            {
                (Dest as TDBMonitorOptions).FHost = FHost;
                (Dest as TDBMonitorOptions).FPort = FPort;
                (Dest as TDBMonitorOptions).FReconnectTimeout = FReconnectTimeout;
                (Dest as TDBMonitorOptions).FSendTimeout = FSendTimeout;
            }
            else
            {
                TPersistentHelper.AssignTo(this, Dest);
            }
        }

        /// <summary>
        /// Routes through the virtual AssignTo so that an override in a subclass is used.
        /// </summary>
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        [DefaultValue("localhost")]
        public string Host { get { return FHost; } set { FHost = value; } }

        [DefaultValue(1000)]
        public int Port { get { return FPort; } set { FPort = value; } }

        [DefaultValue(5000)]
        public int ReconnectTimeout { get { return FReconnectTimeout; } set { FReconnectTimeout = value; } }

        [DefaultValue(1000)]
        public int SendTimeout { get { return FSendTimeout; } set { FSendTimeout = value; } }
    }
}
