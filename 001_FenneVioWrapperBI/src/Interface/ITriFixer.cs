/*
 * Exposes a list of string values that callers can read but cannot modify through this property.
 */
using System.Collections.ObjectModel;

namespace FenneVio.Wrapper.BI.Interface
{
    public interface ITriFixer
    {
        ReadOnlyCollection<string> ListeValeursString { get; }
    }
}
