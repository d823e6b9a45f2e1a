/*
 * Static initialization for the dump unit: the class constructor forces the class constructors of
 * its dependency units, DAScript and CRFunctions among them, before calling InitializeDump, which
 * has an empty body.
 */
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Devart.Dac.Units
{
    public sealed class DADump
    {
        #region Global Vars & Types

        /// <summary>
        /// Declares private fields of the backup and restore progress event types, TDADumpProcessor
        /// and TDADumpUtils; nothing in this class assigns or reads them.
        /// </summary>
        sealed class DumpTypeCache
        {
            TDABackupProgressEvent TDABackupProgressEvent;

            TDARestoreProgressEvent TDARestoreProgressEvent;

            TDADumpProcessor TDADumpProcessor;

            TDADumpUtils TDADumpUtils;
        }

        #endregion Global Vars & Types

        #region Initialization

        /// <summary>
        /// Each RunClassConstructor call runs that type's static constructor at most once per
        /// application domain, so the listed order only fixes which uninitialized unit starts
        /// first.
        /// </summary>
        static DADump()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeDump();
        }

        public static void InitializeDump()
        {
        }

        #endregion Initialization
    }
}
