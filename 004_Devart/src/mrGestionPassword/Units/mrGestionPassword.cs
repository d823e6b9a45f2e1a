/*
 * Initializes, in a fixed order, the units used for password management, and then calls an
 * initializer with an empty body. mrProjet is initialized before mrProjetReadOnly, so
 * mrProjetReadOnly's own static constructor finds mrProjet already run.
 */
namespace mrGestionPassword.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrCommun.Units;
    using mrConstante.Units;
    using mrProjet.Units;
    using mrProjetReadOnly.Units;
    using mrResourceString.Units;
    using mrUtilisateur.Units;
    using System.Runtime.CompilerServices;

    public sealed class mrGestionPassword
    {
        static mrGestionPassword()
        {
            // Each listed type's static constructor runs at most once. mrUtilisateur is
            // initialized fourth, before Variants and SysUtils.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjetReadOnly.Units.mrProjetReadOnly).TypeHandle);
            // Called only once every dependency above has been initialized.
            InitializePasswordUnit();
        }

        /// <summary>
        /// Has an empty body, so the unit's setup consists only of the dependency initializers.
        /// </summary>
        public static void InitializePasswordUnit()
        {
        }
    }
}
