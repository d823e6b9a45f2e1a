/*
 * Static initialization for the alerter unit: the class constructor forces the class constructors
 * of its dependency units, from the System unit through DAConsts, and then calls
 * InitializeAlerter, whose body is empty.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Devart.Dac.Units
{
    public sealed class DAAlerter
    {
        #region Global Vars & Types

        /// <summary>
        /// Declares a private TDAAlerterUtils field that nothing in this class assigns or reads.
        /// </summary>
        sealed class AlerterTypeCache
        {
            TDAAlerterUtils TDAAlerterUtils;
        }

        #endregion Global Vars & Types

        #region Initialization

        /// <summary>
        /// RunClassConstructor skips a type initializer that has already run, so these calls cost
        /// nothing after the first.
        /// </summary>
        static DAAlerter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitializeAlerter();
        }

        public static void InitializeAlerter()
        {
        }

        #endregion Initialization
    }
}
