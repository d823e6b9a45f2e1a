/*
 * Describes TCustomOraQuery to a metaclass object, which holds its type handle and parent
 * metaclass and can create instances for an owner component. The static constructors force the Ora
 * unit and the query class to initialize.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Odac {
    ///<summary>
    ///<para>A non-visual component that allows to execute SQL statements.</para>
    ///</summary>
    [TUnitNameAttribute("Devart.Odac.Ora")]
    public  class TCustomOraQuery : TOraDataSet {
        static TCustomOraQuery() {
            // Forces the static constructor of Devart.Odac.Units.Ora to run before this class is
            // first used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        public TCustomOraQuery(System.ComponentModel.Component Owner) : base(Owner) {
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]         
        public class TCustomOraQueryMeta : TOraDataSet.bya {
            public TCustomOraQueryMeta() {
                FInstanceTypeHandle = typeof(TCustomOraQuery).TypeHandle;
                FClassParent = TOraDataSet.bya.gaw;
            }

            static TCustomOraQueryMeta() {
                // Stores one metaclass instance in gav, then forces the query class's static
                // constructor.
                gav = new TCustomOraQuery.TCustomOraQueryMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomOraQuery).TypeHandle);
            }

            /// <summary>
            /// Builds a new TCustomOraQuery with the given Owner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner) {
                var query = new TCustomOraQuery(Owner);
                return query;
            }            
        }
    }
}
