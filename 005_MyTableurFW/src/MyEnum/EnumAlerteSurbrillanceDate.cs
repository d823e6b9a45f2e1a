/*
 * Date periods for date-based highlight alerts, valued 0 (yesterday) through 9 (next month).
 */
namespace MyTableur.FW.MyEnum
{
    public enum EnumAlerteSurbrillanceDate : int
    {
        Hier, 
        AujourdHui,
        Demain,
        DansLes7DerniersJours,
        SemaineDerniere,
        CetteSemaine,
        SemaineProchaine,
        MoisDernier,
        CeMois,
        MoisProchain
    }
}
