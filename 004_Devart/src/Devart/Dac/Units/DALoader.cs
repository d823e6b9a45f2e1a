/*
 * Holds only load-time setup for the loader unit. Its static constructor forces the type
 * initializers of the runtime, dataset and data-access units in a fixed order, then calls the
 * empty Initialize. Any first use of DALoader, including a call to Initialize, runs that chain
 * once.
 */
namespace Devart.Dac.Units {
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    public sealed class DALoader {
        
        /// <summary>
        /// RunClassConstructor does nothing for a type that is already initialized, so units shared
        /// with other loaders are set up once, whatever order callers touch them in.
        /// </summary>
        static DALoader() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            Initialize();
        }
        
        /// <summary>
        /// The body is empty, so an outside call matters only because it triggers the static
        /// constructor first.
        /// </summary>
        public static void Initialize() {
        }
        
        /// <summary>
        /// Declares one private field for each loader-related type: column data type, column, the
        /// two event delegates and the loader utilities.
        /// </summary>
        private sealed class TypeReferences {
            
            private TDAColumnDataType TDAColumnDataType;
            
            private TDAColumn TDAColumn;
            
            private TGetColumnDataEvent TGetColumnDataEvent;
            
            private TLoaderProgressEvent TLoaderProgressEvent;
            
            private TDALoaderUtils TDALoaderUtils;
        }
    }
}
