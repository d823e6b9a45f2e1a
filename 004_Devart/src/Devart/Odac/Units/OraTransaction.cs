/*
 * Ensures the units behind Oracle transactions are initialized, in a fixed order, before this
 * unit's own initializer runs, and that initializer has an empty body. This unit depends on the
 * OraError, OraClasses, Ora, OraConsts and OraSQLMonitor units rather than their Uni counterparts.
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

    public sealed class OraTransaction
    {
        /// <summary>
        /// Private nested class holding a TGlobalCoordinator field and a field named
        /// TOraTransactionAction. The second field's declared type is TCRTransactionAction, not a
        /// type with that name.
        /// </summary>
        private sealed class OraTransactionHolder
        {
            private TGlobalCoordinator TGlobalCoordinator;
            private TCRTransactionAction TOraTransactionAction;
        }

        static OraTransaction()
        {
            // Each type's static constructor runs at most once, so the units listed here finish
            // initializing, in this order, before InitializeOraTransactionUnit is called.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraError).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.Ora).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraSQLMonitor).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemUtils).TypeHandle);
            // Called only after every dependency has been initialized.
            InitializeOraTransactionUnit();
        }

        /// <summary>
        /// Has an empty body, so the unit's setup is only the dependency initialization above.
        /// </summary>
        public static void InitializeOraTransactionUnit()
        {
        }
    }
}
