/*
 * Declares a TmrMasque subclass that adds no behavior of its own.
 */
namespace mrRangeWeb {
    using Borland.Delphi;
    using mrMasque;
    
    
    [TUnitName("mrRangeWeb")]
    public partial class TmrMasqueWeb : TmrMasque {
        
        /// <summary>
        /// Running that unit type's class constructor first ensures its static setup completes
        /// before any TmrMasqueWeb is used.
        /// </summary>
        static TmrMasqueWeb() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
        }
        
        /// <summary>
        /// Both strings pass unchanged to the TmrMasque constructor.
        /// </summary>
        public TmrMasqueWeb(string aMasqueNatif, string aMasqueLocal) : 
                base(aMasqueNatif, aMasqueLocal) {
        }
    }
}
