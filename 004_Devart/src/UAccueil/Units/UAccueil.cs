/*
 * Declares the shared form field fAccueil. Its static constructor runs the initializers of the VCL
 * and mr units it needs, ending with mrResourceString, and then calls an initializer with an empty
 * body.
 */
namespace UAccueil.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrConstante.Units;
    using mrProjet.Units;
    using mrResourceString.Units;
    using System.Runtime.CompilerServices;

    public sealed class UAccueil
    {
        /// <summary>
        /// Public static form reference. The static constructor leaves it at its default null.
        /// </summary>
        public static TfAccueil fAccueil;

        /// <summary>
        /// Private nested class with a single TfAccueil field, not reachable outside UAccueil.
        /// </summary>
        private sealed class AccueilHolder
        {
            private TfAccueil TfAccueil;
        }

        static UAccueil()
        {
            // RunClassConstructor initializes each listed type once, in this order. Types that are
            // already initialized are skipped.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            InitializeAccueilUnit();
        }

        /// <summary>
        /// Has an empty body, so fAccueil stays null after the unit is initialized.
        /// </summary>
        public static void InitializeAccueilUnit()
        {
        }
    }
}
