/*
 * Owns the single shared TmrMasqueList and its lifetime. The static constructor clears the loaded
 * flag, forces its dependencies' initializers to run, registers Finalization as an exit procedure,
 * and then creates the list.
 */
using System;

using Borland.Delphi;

using mrRangeWeb.Units;
using mrCommun.Units;
using mrConstante.Units;
using mrProjet.Units;
using mrResourceString.Units;

namespace mrMasque.Units {
    public sealed class mrMasque {
        public static TmrMasqueList mrMasqueList;
        public static String mrMasque_DecimalSeparator;
        public static Boolean mrMasque_IsMasqueAffichageCharged;


        static mrMasque() {
            // Set before any dependency initializer runs, so code they trigger sees the flag as
            // false.
            mrMasque_IsMasqueAffichageCharged = false;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            // Registered before the list exists; at exit, Finalization frees whichever list
            // mrMasqueList holds at that moment.
            Borland.Delphi.Units.System.AddExitProcAlternate(new _FinalizeHandler(Finalization));
            CreateMasqueList();
        }
        public static void Finalization() {
            try {
                mrMasqueList.Liberer();
            } finally {
            }
        }

        /// <summary>
        /// Each call replaces the shared list with a new one; only the list held at exit is
        /// released by Finalization.
        /// </summary>
        public static void CreateMasqueList() {
            mrMasqueList = new TmrMasqueList();
        }
    }
}
