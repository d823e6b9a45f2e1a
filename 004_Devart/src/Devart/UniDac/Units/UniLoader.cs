/*
 * Holds only load-time setup for the loader unit. The static constructor forces the type
 * initializers of the runtime units, the shared data-access units and the DALoader unit, then Uni
 * and UniProvider, and finally calls the empty Initialize. Any first use of UniLoader runs this
 * chain once.
 */
namespace Devart.UniDac.Units {
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    
    
    public sealed class UniLoader {
        
        static UniLoader() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            // DALoader's own static constructor forces several of the units listed above again,
            // and those repeat calls do nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DALoader).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            Initialize();
        }
        
        /// <summary>
        /// The body is empty, so calling it from outside serves only to trigger the static
        /// constructor.
        /// </summary>
        public static void Initialize() {
        }
        
        /// <summary>
        /// Declares a private field of the loader column type TUniLoaderColumn.
        /// </summary>
        private sealed class TypeReferences {
            
            private TUniLoaderColumn TUniLoaderColumn;
        }
    }
}
