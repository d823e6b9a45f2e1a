/*
 * Declares an empty marker type whose attribute names byte as a set element type.
 */
namespace Devart.MyDac {
    using Borland.Vcl;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    [Borland.Delphi.TSetElementType(typeof(byte))]
    internal class ByteSetType : Borland.Delphi.TUniqueTypeModifier {
    }
}
