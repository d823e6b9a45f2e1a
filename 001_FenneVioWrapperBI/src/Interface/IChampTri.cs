/*
 * Exposes a field's sort settings, sort position and field type, both plain and with aggregation
 * applied.
 */
using FenneVio.Wrapper.BI.MyEnum;

namespace FenneVio.Wrapper.BI.Interface
{
    public interface IChampTri
    {
        ITriBase Tri { get; }

        int IndexTri { get; }

        EnumChamp Type { get; }

        EnumChamp TypeAvecAgregation { get; }
    }
}
