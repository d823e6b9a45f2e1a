/*
 * Makes the Borland.Delphi.Units.System class initialize before this one, then calls
 * InitCryptoTransform, whose body is empty, so loading this class does nothing more.
 */
namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    public unsafe sealed class CRCryptoTransformIntf {
        static CRCryptoTransformIntf() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitCryptoTransform();
        }

        public unsafe static void InitCryptoTransform() {
        }

        #region Private types
        class TransformTypes {
            private ICryptoTransform ICryptoTransform;
        }
        #endregion
    }
}
