/*
 * Targets an alert can apply to, numbered from zero.
 */
namespace MyTableur.FW.MyEnum
{
    public enum EnumAlerteAppliqueA : int
    {
        Valeurs,
        SousTotaux,
        Totaux
    }
}
