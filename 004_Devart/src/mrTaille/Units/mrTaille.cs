namespace mrTaille.Units
{
    /// <summary>
    /// Unit mrTaille: its initialisation, which the units that use it start through
    /// RunClassConstructor. The unit declares no routine of its own that the code calls.
    /// </summary>
    public sealed class mrTaille
    {
        /// <summary>Left empty; it is the hook the static constructor calls.</summary>
        public static void InitializemrTaille()
        {
        }

        static mrTaille()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            InitializemrTaille();
        }
    }
}
