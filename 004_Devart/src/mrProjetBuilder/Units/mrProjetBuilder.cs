namespace mrProjetBuilder.Units
{
    /// <summary>
    /// Unit mrProjetBuilder: its initialisation, which the units that use it start through
    /// RunClassConstructor. The unit declares no routine of its own that the code calls.
    /// </summary>
    public sealed class mrProjetBuilder
    {
        /// <summary>Left empty; it is the hook the static constructor calls.</summary>
        public static void InitializemrProjetBuilder()
        {
        }

        static mrProjetBuilder()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            InitializemrProjetBuilder();
        }
    }
}
