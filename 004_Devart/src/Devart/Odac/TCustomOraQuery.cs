/*
 * Pairs a query dataset type with a class-info object that records the type's handle and its
 * parent's class info, and builds new instances for a given owner. Static constructors force the
 * Ora unit's and this type's initializers to run first.
 */
namespace Devart.Odac {
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
    public partial class TCustomOraQuery : TOraDataSet {
        static TCustomOraQuery() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        public TCustomOraQuery(System.ComponentModel.Component Owner) : base(Owner) {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class QueryClassInfo : TOraDataSet.OraDataSetClass {
            public static new QueryClassInfo Instance;
            public QueryClassInfo() {
                FInstanceTypeHandle = typeof(TCustomOraQuery).TypeHandle;
                FClassParent = TOraDataSet.OraDataSetClass.Instance;
            }

            static QueryClassInfo() {
                Instance = new TCustomOraQuery.QueryClassInfo();
                // Running the query type's static constructor here also triggers the Ora unit's
                // initializer when the class info is touched first.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraQuery).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component Owner) {
                return new TCustomOraQuery(Owner);
            }
        }
    }
}
