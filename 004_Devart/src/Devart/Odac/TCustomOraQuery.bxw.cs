/*
 * Declares a query dataset derived from TOraDataSet, plus a nested class-reference object that
 * records TCustomOraQuery's type handle and parent and creates new instances for a given owner.
 * Static constructors make the Ora unit and the outer class initialize before either is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
namespace Devart.Odac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
    public class TCustomOraQuery : TOraDataSet
    {
        static TCustomOraQuery()
        {
            // Runs the Ora unit's static initialization first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }
        public TCustomOraQuery(Component Owner) : base(Owner)
        {
        }
        [ComVisible(false), CLSCompliant(false)]
        public new class bxw : Devart.Odac.TOraDataSet.bxx
        {
            public bxw() : base()
            {
                this.FInstanceTypeHandle = typeof(TCustomOraQuery).TypeHandle;
                // Takes the TOraDataSet descriptor's fzp value as this descriptor's parent.
                this.FClassParent = Devart.Odac.TOraDataSet.bxx.fzp;
            }
            private static Devart.Odac.TCustomOraQuery.bxw metaInstance;
            static bxw()
            {
                // The shared instance is built before the outer class's static constructor is
                // forced to run.
                TCustomOraQuery.bxw.metaInstance = new Devart.Odac.TCustomOraQuery.bxw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraQuery).TypeHandle);
            }
            /// <summary>
            /// Returns a new TCustomOraQuery owned by Owner, typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component Owner)
            {
                TCustomOraQuery query = new TCustomOraQuery(Owner);
                return query;
            }
        }
    }
}
