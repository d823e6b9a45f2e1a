using System;
using Borland.Delphi;

namespace mrVerrouProduit.Units
{
    /// <summary>
    /// Unit mrVerrouProduit: the product lock in force (VerrouEC), which the edition checks read,
    /// set by whoever initialises the lock (TmrVerrouProduit.ProductLockFactory.ClassInitialiser),
    /// and the SDK serialisation switch.
    /// </summary>
    public sealed class mrVerrouProduit
    {
        public static global::mrVerrouProduit.TmrVerrouProduit VerrouEC;
        public static bool mrVerrouProduit_IsSDK_AvecSerialisation;

        static mrVerrouProduit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
        }
    }
}
