/*
 * Holds the process-wide state for Oracle connection pooling: a shared TOraConnectionPoolManager
 * field and a TCriticalSection created alongside it. It also has a helper that copies a
 * TOraConnectionParameters set onto an OraConnection. The static constructor first runs the type
 * initializers of the units it depends on. It then passes Finalization to
 * System.__na72c6c8fc57917a5275fac75 and last calls InitializeConnectionPoolUnit, which sets the
 * manager to null and creates the lock. Finalization releases the state in the opposite order: the
 * manager first, then the lock.
 */
namespace Devart.Odac.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using System.Runtime.CompilerServices;

    public sealed class OraConnectionPoolUni
    {
        /// <summary>
        /// Property id 0x65. OraServicesUni.prKeySequence has the same value 0x65, so the number
        /// alone does not tell which class's id is meant.
        /// </summary>
        public const byte prPoolingType = 0x65;
        /// <summary>
        /// Shared by every caller in the process. InitializeConnectionPoolUnit sets it to null, and
        /// Finalization frees it and sets it to null again.
        /// </summary>
        internal static TOraConnectionPoolManager ConnectionPoolManager;
        /// <summary>
        /// Created by InitializeConnectionPoolUnit and freed by Finalization only after the manager
        /// has been freed.
        /// </summary>
        internal static TCriticalSection LockPoolManagerCreate;

        /// <summary>
        /// Private nested class with one field of each pooling-related type, so nothing outside
        /// OraConnectionPoolUni can reach it.
        /// </summary>
        private sealed class ConnectionPoolHolder
        {
            private TOraPoolingType TOraPoolingType;
            private TOraLocalConnectionPool TOraLocalConnectionPool;
            private TOraOCIConnectionPool TOraOCIConnectionPool;
            private TOraMTSConnectionPool TOraMTSConnectionPool;
            private TOraConnectionPoolManager TOraConnectionPoolManager;
        }

        static OraConnectionPoolUni()
        {
            // RunClassConstructor runs a type's static constructor only if it has not run yet. The
            // units listed here are therefore initialized in this order before this unit's own
            // setup, and units that are already initialized are left as they are.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DASQLMonitor).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraConstsUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraErrorUni).TypeHandle);
            // Passes Finalization, wrapped in a _FinalizeHandler, to
            // System.__na72c6c8fc57917a5275fac75 before the unit state exists.
            global::Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            // Runs after all the dependency initializers, so they are ready when the manager field
            // and the lock are set up.
            InitializeConnectionPoolUnit();
        }

        /// <summary>
        /// Applies a parameter set to a connection in three steps: the call style, then ten SetProp
        /// calls keyed by numeric ids, then the OnError handler.
        /// </summary>
        internal static void SetParameters(OraConnection Connection, TOraConnectionParameters Parameters)
        {
            // The call style changes only when PossibleOCICallStyles is not exactly OCI80.
            // Otherwise the connection keeps the style it already had.
            if (OraCall.PossibleOCICallStyles != TOCICallStyleSet.OCI80)
            {
                // When UseOCI7 is set, the style is forced to OCI73. Otherwise the global
                // OraCall.OCICallStyle is copied.
                if (Parameters.UseOCI7)
                {
                    Connection.SetOCICallStyle(OciCallStyle.OCI73);
                }
                else
                {
                    Connection.SetOCICallStyle(OraCall.OCICallStyle);
                }
            }
            // The ids are passed as they stand, and each one is paired with a single field of
            // Parameters.
            Connection.SetProp(0x3f0, Parameters.ConnectMode);
            Connection.SetProp(0x413, Parameters.Direct);
            Connection.SetProp(0x412, Parameters.HomeName);
            Connection.SetProp(0x3ff, Parameters.UseUnicode);
            Connection.SetProp(0x409, Parameters.StatementCache);
            Connection.SetProp(0x40a, Parameters.StatementCacheSize);
            Connection.SetProp(0x407, Parameters.ConnectionTimeout);
            Connection.SetProp(0x415, Parameters.OptimizerMode);
            Connection.SetProp(0x414, Parameters.ClientIdentifier);
            Connection.SetProp(0x417, Parameters.Schema);
            Connection.OnError = Parameters.OnError;
        }

        /// <summary>
        /// Frees the manager and sets the field to null before freeing the lock.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                ConnectionPoolManager.Free();
                ConnectionPoolManager = null;
                LockPoolManagerCreate.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Called by the static constructor. It resets the shared manager to null and creates a new
        /// TCriticalSection.
        /// </summary>
        public static void InitializeConnectionPoolUnit()
        {
            ConnectionPoolManager = null;
            LockPoolManagerCreate = new TCriticalSection();
        }
    }
}
