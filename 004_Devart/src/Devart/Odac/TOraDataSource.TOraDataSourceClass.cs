/*
 * Defines a data source component derived from TCRDataSource, paired with a nested class object
 * whose override builds new TOraDataSource instances for a given owner. The static constructors
 * chain, so the class constructor of Devart.Odac.Units.Ora runs whichever type is touched first.
 */
using System.Runtime.InteropServices;
using System.Runtime;
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Security.Cryptography;
using System.EnterpriseServices;
using System.Runtime.Remoting;
namespace Devart.Odac
{
    [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
    public class TOraDataSource : Devart.Dac.TCRDataSource
    {
        static TOraDataSource()
        {
            // Runs the Ora unit's static initialization before any TOraDataSource is created.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        public TOraDataSource(System.ComponentModel.Component Owner) : base(Owner)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TOraDataSourceClass : Devart.Dac.TCRDataSource.azc
        {
            public TOraDataSourceClass() : base()
            {
                // Records TOraDataSource as the type this class object describes, with azc.fay as
                // its parent.
                this.FInstanceTypeHandle = typeof(Devart.Odac.TOraDataSource).TypeHandle;
                this.FClassParent = Devart.Dac.TCRDataSource.azc.fay;
            }

            static TOraDataSourceClass()
            {
                // Stores one shared class object in glt, then makes sure TOraDataSource's static
                // constructor has run.
                glt = new TOraDataSource.TOraDataSourceClass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraDataSource).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                // Owner goes straight to the base constructor, and the new component is returned
                // as object.
                object result = new Devart.Odac.TOraDataSource(Owner);
                return result;
            }
        }
    }
}
