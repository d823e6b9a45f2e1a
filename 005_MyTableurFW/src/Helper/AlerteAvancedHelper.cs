/*
 * Static lookups over EnumAlerteAvanced and EnumFormatAlerte. GetCategorie groups each advanced
 * alert kind into a category, GetNbElement gives a count for icon kinds, and GetLibelle returns
 * the translated label of a format. The three methods are independent and keep no state. They
 * treat unlisted values differently: GetCategorie and GetLibelle throw, while GetNbElement returns
 * 0.
 */
using GalroVik;
using MyTableur.FW.MyEnum;
using System;

namespace MyTableur.FW.Helper
{
    public static class AlerteAvancedHelper
    {
        public static EnumCategorieAlerteAvancee GetCategorie(EnumAlerteAvanced alerte)
        {
            switch (alerte)
            {
                // SurbrillanceDouble is kept out of this group and gets its own SubrillanceDouble
                // category.
                case EnumAlerteAvanced.SurbrillanceSup:
                case EnumAlerteAvanced.SurbrillanceInf:
                case EnumAlerteAvanced.SurbrillanceEntre:
                case EnumAlerteAvanced.SurbrillanceEgal:
                case EnumAlerteAvanced.SurbrillanceTexte:
                case EnumAlerteAvanced.SurbrillanceDate:
                    return EnumCategorieAlerteAvancee.Subrillance;
                case EnumAlerteAvanced.SurbrillanceDouble:
                    return EnumCategorieAlerteAvancee.SubrillanceDouble;
                case EnumAlerteAvanced.ValeurPlus:
                case EnumAlerteAvanced.PourcentPlus:
                case EnumAlerteAvanced.ValeurMoins:
                case EnumAlerteAvanced.PourcentMoins:
                case EnumAlerteAvanced.ValeurMoySup:
                case EnumAlerteAvanced.ValeurMoyInf:
                    return EnumCategorieAlerteAvancee.Valeur;
                case EnumAlerteAvanced.BarreBleuFonce:
                case EnumAlerteAvanced.BarreVert:
                case EnumAlerteAvanced.BarreRouge:
                case EnumAlerteAvanced.BarreJaune:
                case EnumAlerteAvanced.BarreBleuClair:
                case EnumAlerteAvanced.BarreRose:
                    return EnumCategorieAlerteAvancee.Barre;
                // NuanceJauneRouge, NuanceRougeJaune, NuanceVertJaune and NuanceJauneVert go to
                // Nuance2Couleurs; the other four Nuance kinds listed below go to Nuance3Couleurs.
                case EnumAlerteAvanced.NuanceJauneRouge:
                case EnumAlerteAvanced.NuanceRougeJaune:
                case EnumAlerteAvanced.NuanceVertJaune:
                case EnumAlerteAvanced.NuanceJauneVert:
                    return EnumCategorieAlerteAvancee.Nuance2Couleurs;
                case EnumAlerteAvanced.NuanceVertRouge:
                case EnumAlerteAvanced.NuanceRougeVert:
                case EnumAlerteAvanced.NuanceBleuRouge:
                case EnumAlerteAvanced.NuanceRougeBleu:
                    return EnumCategorieAlerteAvancee.Nuance3Couleurs;

                case EnumAlerteAvanced.Icone1:
                case EnumAlerteAvanced.Icone2:
                case EnumAlerteAvanced.Icone3:
                case EnumAlerteAvanced.Icone4:
                case EnumAlerteAvanced.Icone5:
                case EnumAlerteAvanced.Icone6:
                case EnumAlerteAvanced.Icone7:
                case EnumAlerteAvanced.Icone8:
                case EnumAlerteAvanced.Icone9:
                case EnumAlerteAvanced.Icone10:
                case EnumAlerteAvanced.Icone11:
                case EnumAlerteAvanced.Icone12:
                case EnumAlerteAvanced.Icone13:
                case EnumAlerteAvanced.Icone14:
                case EnumAlerteAvanced.Icone15:
                case EnumAlerteAvanced.Icone16:
                case EnumAlerteAvanced.Icone17:
                    return EnumCategorieAlerteAvancee.Icone;
                // Any value not listed throws a plain Exception with a localized message rather
                // than falling into a category.
                default:
                    throw new Exception(EMessage.REDEnum.GetLibelle());
            }
        }

        /// <summary>
        /// Only icon kinds give a nonzero result. Icone1-4 and Icone10-13 give 3; Icone5-7, Icone14
        /// and Icone15 give 4; Icone8, Icone9, Icone16 and Icone17 give 5.
        /// </summary>
        public static int GetNbElement(EnumAlerteAvanced alerte)
        {
            switch (alerte)
            {
                case EnumAlerteAvanced.Icone1:
                case EnumAlerteAvanced.Icone2:
                case EnumAlerteAvanced.Icone3:
                case EnumAlerteAvanced.Icone4:
                case EnumAlerteAvanced.Icone10:
                case EnumAlerteAvanced.Icone11:
                case EnumAlerteAvanced.Icone12:
                case EnumAlerteAvanced.Icone13:
                    return 3;
                case EnumAlerteAvanced.Icone5:
                case EnumAlerteAvanced.Icone6:
                case EnumAlerteAvanced.Icone7:
                case EnumAlerteAvanced.Icone14:
                case EnumAlerteAvanced.Icone15:
                    return 4;
                case EnumAlerteAvanced.Icone8:
                case EnumAlerteAvanced.Icone9:
                case EnumAlerteAvanced.Icone16:
                case EnumAlerteAvanced.Icone17:
                    return 5;
                // Non-icon alerts and unknown values both return 0 instead of throwing, so callers
                // cannot tell them apart from the result.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each of the six listed formats maps to the GalroVik.Traduction resource named rs_
        /// followed by the same format name.
        /// </summary>
        public static string GetLibelle(EnumFormatAlerte format)
        {
            switch (format)
            {
                case EnumFormatAlerte.RemplissageRougeClairTexteRougeFonce:
                    return GalroVik.Traduction.rs_RemplissageRougeClairTexteRougeFonce;
                case EnumFormatAlerte.RemplissageJauneTexteJauneFonce:
                    return GalroVik.Traduction.rs_RemplissageJauneTexteJauneFonce;
                case EnumFormatAlerte.RemplissageVertTexteVertFonce:
                    return GalroVik.Traduction.rs_RemplissageVertTexteVertFonce;
                case EnumFormatAlerte.RemplissageRougeClair:
                    return GalroVik.Traduction.rs_RemplissageRougeClair;
                case EnumFormatAlerte.TexteRouge:
                    return GalroVik.Traduction.rs_TexteRouge;
                case EnumFormatAlerte.BordureRouge:
                    return GalroVik.Traduction.rs_BordureRouge;
                // An unlisted format throws ArgumentOutOfRangeException with no parameter name,
                // unlike the plain Exception thrown by GetCategorie.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
