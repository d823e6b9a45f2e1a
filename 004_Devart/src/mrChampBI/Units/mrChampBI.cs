/*
 * Holds the shared comparison for ordering TmrChampBI items and the start-up for this group of
 * types. The static constructor forces the type initializers of every listed dependency to run, in
 * the order written, before it calls InitializeChampBI, so statics those types set up exist before
 * anything here is used. TriChamp is a comparison callback that takes two untyped items and ranks
 * them by NoOrdreTri; it keeps no state of its own.
 */
using Borland.Delphi;

using mrChamp.Units;
using mrChampConso.Units;
using mrComponent.Units;
using mrConstante.Units;
using mrFormule.Units;
using mrMasque.Units;
using mrRangeWeb.Units;

namespace mrChampBI.Units {
    public sealed class mrChampBI {
        /// <summary>
        /// Runs once, the first time this class is touched. Each RunClassConstructor call makes
        /// sure the named type's static initializer has finished before the next line runs, so
        /// dependency order is fixed by the order of these lines; moving one can change which
        /// statics are ready when another initializer runs.
        /// </summary>
        static mrChampBI() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DateUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMasque.Units.mrMasque).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampConso.Units.mrChampConso).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            // mrFiltre, mrTable and this class each request one another. When a type's initializer
            // is already running on the same thread, the runtime returns without running it again,
            // so in such a cycle one side can see the other's statics still at their defaults.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrGenerateurSQL.Units.mrGenerateurSQL).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleFichier.Units.mrModeleFichier).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrOptionRegionale.Units.mrOptionRegionale).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetData.Units.mrProjetData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTableDW.Units.mrTableDW).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrPreferenceData.Units.mrPreferenceData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRequete.Units.mrRequete).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            // Runs last, after every dependency above; its body is empty, so it adds no state.
            InitializeChampBI();
        }

        /// <summary>
        /// Comparison callback that returns a negative, zero or positive value, so items with a
        /// lower NoOrdreTri sort first.
        /// </summary>
        internal static int TriChamp(object Item1, object Item2) {
            int Result;
            TmrChampBI vChampBI1;
            TmrChampBI vChampBI2;

            // Both items must be TmrChampBI; a null item or one of any other type makes the call
            // throw instead of returning a result.
            vChampBI1 = (TmrChampBI)Item1;
            vChampBI2 = (TmrChampBI)Item2;

            // Example: NoOrdreTri values of 3 and 7 give -4, so Item1 goes first; equal values
            // give 0, and their relative order is left to the caller's sort.
            Result = vChampBI1.NoOrdreTri - vChampBI2.NoOrdreTri;

            return Result;
        }

        public static void InitializeChampBI() {
        }
    }
}
