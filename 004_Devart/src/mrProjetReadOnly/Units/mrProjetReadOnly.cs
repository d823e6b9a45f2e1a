/*
 * Initializes, in a fixed order, the units the read-only project list relies on, including
 * IniFiles, Registry, mrLogin, mrEditeur and mrProjet. It then calls an initializer with an empty
 * body. mrCommun is referenced by its full name because there is no using directive for it.
 */
namespace mrProjetReadOnly.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrComponent.Units;
    using mrConstante.Units;
    using mrEditeur.Units;
    using mrLogin.Units;
    using mrProjet.Units;
    using mrResourceString.Units;
    using System.Runtime.CompilerServices;

    public sealed class mrProjetReadOnly
    {
        /// <summary>
        /// Private nested class holding a single TmrProjetReadOnlyList field, not reachable outside
        /// mrProjetReadOnly.
        /// </summary>
        private sealed class ProjetReadOnlyHolder
        {
            private TmrProjetReadOnlyList TmrProjetReadOnlyList;
        }

        static mrProjetReadOnly()
        {
            // RunClassConstructor initializes each listed type once, in this order. When
            // mrGestionPassword has already initialized mrProjet, that call does nothing here.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrLogin.Units.mrLogin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrEditeur.Units.mrEditeur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            // Called only after every dependency has been initialized.
            InitializeProjetReadOnlyUnit();
        }

        /// <summary>
        /// Has an empty body, so the unit's setup is only the dependency initialization above.
        /// </summary>
        public static void InitializeProjetReadOnlyUnit()
        {
        }
    }
}
