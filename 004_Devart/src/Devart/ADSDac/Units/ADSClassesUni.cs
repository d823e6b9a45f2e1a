namespace Devart.ADSDac.Units
{
    /// <summary>Unit ADSClassesUni: the Advantage connection, command, record set and loader.</summary>
    public sealed class ADSClassesUni
    {
    }
}
