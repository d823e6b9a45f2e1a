/*
 * Returns TmrTableur.TmrTableurClassRef from GetOriginalType, tying this TAliasTypeBase subclass
 * to that class-reference type.
 */
using Borland.Delphi;

namespace mrFormatCellule
{
    public class TmrTableurClass : TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            System.Type result;
            result = typeof(TmrTableur.TmrTableurClassRef);
            return result;
        }
    }
}
