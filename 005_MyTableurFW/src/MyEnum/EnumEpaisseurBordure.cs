/*
 * Border styles used by the IFormat border properties; values follow declaration order from 0.
 */
using System;

namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Type des bordures possibles
    /// </summary>
    public enum EnumEpaisseurBordure : int
    {
        /// <summary>
        /// Aucune is 0, the enum's default value.
        /// </summary>
        Aucune, Fine, Moyenne, Epaisse, Continuous,
        DashFine,
        DashDotFine,
        DashDotDotFine,
        DotFine,
        DashMoyenne,
        DashDotMoyenne,
        DashDotDotMoyenne,
        DotMoyenne,
        Double,
        SlantDashDot
    }
}
