namespace mrTableDW.Units
{
    /// <summary>
    /// Unit mrTableDW: its initialisation, which the units that use it start through
    /// RunClassConstructor. The unit declares no routine of its own that the code calls.
    /// </summary>
    public sealed class mrTableDW
    {
        /// <summary>Left empty; it is the hook the static constructor calls.</summary>
        public static void InitializemrTableDW()
        {
        }

        static mrTableDW()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            InitializemrTableDW();
        }
    }
}
