using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrVerrouServer
{
    /// <summary>
    /// The lock of the licence server: the product lock that the server's locks are owned by. It
    /// adds nothing to the product lock; no licence server is reached from here.
    /// </summary>
    [TUnitName("mrVerrouServer")]
    public partial class TmrVerrouServer : mrVerrouProduit.TmrVerrouProduit
    {
        public TmrVerrouServer(Component aOwner) : base(aOwner) { }
    }
}
