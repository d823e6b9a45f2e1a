/*
 * Kinds of advanced alert, read through IAlerte.TypeAlerteAvancee; members take implicit values
 * from 0 upward in declaration order, so inserting one renumbers every later member.
 */
namespace MyTableur.FW.MyEnum
{
    public enum EnumAlerteAvanced : int
    {
        SurbrillanceSup,
        SurbrillanceInf,
        SurbrillanceEntre,
        SurbrillanceEgal,
        SurbrillanceTexte,
        SurbrillanceDate,
        SurbrillanceDouble,
        ValeurPlus,
        PourcentPlus,
        ValeurMoins,
        PourcentMoins,
        ValeurMoySup,
        ValeurMoyInf,
        /// <summary>
        /// Bar variants, for which IAlerte documents FormatAvanced as not used.
        /// </summary>
        BarreBleuFonce,
        BarreVert,
        BarreRouge,
        BarreJaune,
        BarreBleuClair,
        BarreRose,
        NuanceVertRouge,
        NuanceRougeVert,
        NuanceBleuRouge,
        NuanceRougeBleu,
        NuanceJauneRouge,
        NuanceRougeJaune,
        NuanceVertJaune,
        NuanceJauneVert,
        /// <summary>
        /// Icon variants carry numbers only, with no descriptive names.
        /// </summary>
        Icone1,
        Icone2,
        Icone3,
        Icone4,
        Icone5,
        Icone6,
        Icone7,
        Icone8,
        Icone9,
        Icone10,
        Icone11,
        Icone12,
        Icone13,
        Icone14,
        Icone15,
        Icone16,
        Icone17
    }
}
