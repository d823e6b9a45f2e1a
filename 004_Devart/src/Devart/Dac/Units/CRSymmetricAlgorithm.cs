/*
 * Makes the runtime units, CRDECUtil, CRCryptoTransformIntf, CRTypes, the Windows unit, DAConsts
 * and CRFunctions initialize in order, then runs the empty InitSymmetricAlgorithm. First use of
 * this class therefore only sets up those dependencies.
 */
namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    public unsafe sealed class CRSymmetricAlgorithm {
        /// <summary>
        /// This order differs from CRHashAlgorithm's, with CRTypes after the crypto helpers and
        /// DAConsts and CRFunctions at the end. Each constructor still runs only once, whichever
        /// class triggers it first.
        /// </summary>
        static CRSymmetricAlgorithm() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDECUtil).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRCryptoTransformIntf).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            InitSymmetricAlgorithm();
        }

        /// <summary>
        /// The body is empty, so all work on first access comes from the dependency constructors
        /// above.
        /// </summary>
        public unsafe static void InitSymmetricAlgorithm() {
        }

        #region Private types
        class SymmetricTypes {
            private TKeySizes TKeySizes;
            private TCipherMode TCipherMode;
            private TPaddingMode TPaddingMode;
            private TSymmetricAlgorithm TSymmetricAlgorithm;
        }
        #endregion
    }
}
