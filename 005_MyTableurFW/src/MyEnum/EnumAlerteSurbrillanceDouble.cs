/*
 * Highlight choice between duplicated values (0) and unique values (1).
 */
namespace MyTableur.FW.MyEnum
{
    public enum EnumAlerteSurbrillanceDouble : int
    {
        EnDouble, Unique
    }
}
