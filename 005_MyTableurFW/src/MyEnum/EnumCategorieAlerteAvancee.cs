/*
 * Groups of advanced alerts, numbered 0 (Subrillance) to 6 (Icone).
 */
namespace MyTableur.FW.MyEnum
{
    public enum EnumCategorieAlerteAvancee : int
    {
        Subrillance, SubrillanceDouble, Valeur, Barre, Nuance2Couleurs, Nuance3Couleurs, Icone
    }
}
