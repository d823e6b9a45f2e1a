/*
 * Fits TOraDataSource into the TCRDataSource hierarchy: the class adds only a constructor, and its
 * nested metaclass records the type it creates and its parent metaclass, then builds new instances
 * from an owner component. Static constructors make sure the Ora unit is initialized first.
 */
using Borland.Delphi.System;
namespace Devart.Odac
{
    using Borland.Delphi;
    
    
    /// <summary>
    /// <para>Represents a data source class for the ODAC data access components.</para>
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
    public class TOraDataSource : Devart.Dac.TCRDataSource
    {
        
        static TOraDataSource()
        {
            // Makes the Ora unit's static initialization finish before any member of this class is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }
        
        /// <summary>
        /// <para>Use Create to create the current instance of the TOraDataSource class.</para>
        /// </summary>
        public TOraDataSource(System.ComponentModel.Component Owner) : 
                base(Owner)
        {
        }
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class OraDataSourceMetaclass : Devart.Dac.TCRDataSource.azf
        {
            
            public OraDataSourceMetaclass()
            {
                FInstanceTypeHandle = typeof(TOraDataSource).TypeHandle;
                FClassParent = Devart.Dac.TCRDataSource.azf.fca;
            }
            
            static OraDataSourceMetaclass()
            {
                // The shared metaclass instance is stored in gnr before TOraDataSource itself is
                // initialized.
                gnr = new TOraDataSource.OraDataSourceMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSource).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                // Passes Owner straight to the public constructor and returns the new instance
                // typed as object.
                object result = new TOraDataSource(Owner);
                return result;
            }
        }
    }
}
