/*
 * A server intercept component with no behaviour of its own beyond TIdBaseComponent. It can be
 * built with or without an owner. Its static constructor runs the IdIntercept unit's
 * initialization, and a nested factory keeps one instance and offers matching creation overloads.
 */
using IdIntercept.Units;
using System;

namespace IdIntercept
{
    [global::Borland.Delphi.TUnitNameAttribute("IdIntercept")]
    public class TIdServerIntercept : global::IdBaseComponent.TIdBaseComponent
    {
        static TIdServerIntercept()
        {
            // Makes sure the IdIntercept unit's class constructor has run before this type is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdIntercept.Units.IdIntercept).TypeHandle);
        }
        /*constructor TIdServerIntercept.Create;*/
        public TIdServerIntercept()
        {
        }
        /*constructor TIdServerIntercept.Create(AOwner: TComponent);*/
        public TIdServerIntercept(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public new class ServerInterceptFactory : IdBaseComponent.TIdBaseComponent.ajd
        {
            public ServerInterceptFactory()
            {
                FInstanceTypeHandle = typeof(TIdServerIntercept).TypeHandle;
                FClassParent = global::IdBaseComponent.TIdBaseComponent.ajd.ekz;
            }
            static ServerInterceptFactory()
            {
                // Creates the single factory instance kept in gij, then runs TIdServerIntercept's
                // static constructor.
                gij = new TIdServerIntercept.ServerInterceptFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdServerIntercept).TypeHandle);
            }
            /// <summary>
            /// Covers the parameterless construction path.
            /// </summary>
            public override System.Object CreateInstance()
            {
                System.Object result = new TIdServerIntercept();
                return result;
            }
            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                // Covers the owner-based construction path.
                System.Object result = new TIdServerIntercept(AOwner);
                return result;
            }
        }
    }
}
