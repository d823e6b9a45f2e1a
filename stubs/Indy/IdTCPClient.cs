// Stand-in for the Indy (Internet Direct) unit IdTCPClient, as far as 004 calls it: the unit
// class, whose initialisation mrChargerConnexionList starts. No TCP client member is called.
namespace IdTCPClient.Units
{
    /// <summary>Unit class of IdTCPClient (its initialisation starts the socket stack unit).</summary>
    public static class IdTCPClient
    {
        static IdTCPClient()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdStack.Units.IdStack).TypeHandle);
        }
    }
}
