/*
 * Exposes which kind of sort, taken from EnumTri, a sort definition applies.
 */
using FenneVio.Wrapper.BI.MyEnum;

namespace FenneVio.Wrapper.BI.Interface
{
    public interface ITriBase
    {
        EnumTri TypeTri { get; }
    }
}
