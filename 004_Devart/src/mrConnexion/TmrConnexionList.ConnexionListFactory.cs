/*
 * Class reference for TmrConnexionList: the static constructor builds the single Instance, whose
 * constructor records the list's type and links to the parent TmrList.ListFactory.Instance;
 * CreateInstance returns a new, empty list.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrConnexion
{
    public partial class TmrConnexionList
    {
        /// <summary>The class reference of TmrConnexionList; its class methods take it as Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnexionListFactory : mrComponent.TmrList.ListFactory
        {
            /// <summary>
            /// Hides the base Instance, so code reading it through TmrList.ListFactory gets the
            /// parent reference, not this one.
            /// </summary>
            public static new ConnexionListFactory Instance;

            public ConnexionListFactory()
            {
                FInstanceTypeHandle = typeof(TmrConnexionList).TypeHandle;
                FClassParent = mrComponent.TmrList.ListFactory.Instance;
            }

            static ConnexionListFactory()
            {
                Instance = new TmrConnexionList.ConnexionListFactory();
            }

            public override object CreateInstance()
            {
                return new TmrConnexionList();
            }
        }
    }
}
