/*
 * Extends the shared parameter info with the builder a generated parameter went into and its
 * position there, and supplies a factory that creates this subtype.
 */
namespace Devart.MyDac {
    using Borland.Vcl;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    internal class MySqlParamInfo : Devart.Dac.TDAParamInfo {
        /// <summary>
        /// Set by TCustomMySQLGenerator.AddParam, and compared by reference in GetParamOffset to
        /// pick the SQL segment that holds the parameter.
        /// </summary>
        public System.Text.StringBuilder SB;
        /// <summary>
        /// Zero-based index of the builder's last character just after the parameter was appended.
        /// </summary>
        public int Offset;
        public MySqlParamInfo(TCollection Collection) : 
                base(Collection) {
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ParamInfoClasses : Devart.Dac.TDAParamInfo.ParamInfoFactory {
            public static ParamInfoClasses fnp = new ParamInfoClasses();
            public ParamInfoClasses() {
                FInstanceTypeHandle = typeof(MySqlParamInfo).TypeHandle;
                FClassParent = Devart.Dac.TDAParamInfo.ParamInfoFactory.Prototype;
            }
            public override object CreateInstance(TCollection Collection) {
                return new MySqlParamInfo(Collection);
            }
        }
    }
}
