namespace OraNetUni.Units
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Unit OraNetUni (the Direct-mode network layer of the Oracle provider): its initialisation,
    /// which the unit's classes start through RunClassConstructor before their first use.
    /// </summary>
    public sealed class OraNetUni
    {
        static OraNetUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
        }
    }
}
