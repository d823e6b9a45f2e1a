/*
 * Makes the runtime units, CRTypes, CRDECUtil, CRCryptoTransformIntf and the Windows unit
 * initialize in the listed order, then runs the empty InitHashAlgorithm. First use of this class
 * therefore only sets up those dependencies.
 */
namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    public unsafe sealed class CRHashAlgorithm {
        /// <summary>
        /// RunClassConstructor runs a static constructor at most once, so a class already
        /// initialized elsewhere is skipped here.
        /// </summary>
        static CRHashAlgorithm() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDECUtil).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRCryptoTransformIntf).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            InitHashAlgorithm();
        }

        public unsafe static void InitHashAlgorithm() {
        }

        #region Private types
        class HashTypes {
            private THashAlgorithm THashAlgorithm;
        }
        #endregion
    }
}
