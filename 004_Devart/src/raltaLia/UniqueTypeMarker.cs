/*
 * Empty subclass of TUniqueTypeModifier that adds no members of its own.
 */
using Borland.Delphi;

namespace raltaLia
{
    public class UniqueTypeMarker : TUniqueTypeModifier
    {
    }
}
