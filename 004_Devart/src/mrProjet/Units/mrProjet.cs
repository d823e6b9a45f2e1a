using System;
using Borland.Delphi;

namespace mrProjet.Units
{
    /// <summary>
    /// Unit mrProjet: the product the program runs as (QuelProduit), which the editions and
    /// rights are checked against, and the class of project the project list creates
    /// (mrProjetClass: TmrProjet, or the product's own project class once its unit sets it).
    /// </summary>
    public sealed class mrProjet
    {
        public static mrConstante.TProduitType QuelProduit;
        public static global::mrProjet.TmrProjet.TmrProjetFactory mrProjetClass;

        public static void InitializeProjet()
        {
            QuelProduit = mrConstante.TProduitType.pAucun;
            mrProjetClass = global::mrProjet.TmrProjet.TmrProjetFactory.fwf;
        }

        static mrProjet()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            InitializeProjet();
        }
    }
}
