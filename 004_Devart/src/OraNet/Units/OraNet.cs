namespace OraNet.Units
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Unit OraNet (the Direct-mode network layer): its initialisation, which the units that use it
    /// start through RunClassConstructor, and FreeNet, which the session calls when the last
    /// Direct-mode session closes.
    /// </summary>
    public sealed class OraNet
    {
        /// <summary>
        /// Releases what the network layer shares between sessions. The unit's classes in this tree
        /// (error items, binary float and double conversions) keep no shared state, so nothing
        /// stays allocated once the sessions are gone.
        /// </summary>
        public static void FreeNet()
        {
        }

        static OraNet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
        }
    }
}
