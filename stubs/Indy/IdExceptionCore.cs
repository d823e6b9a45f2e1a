// Stand-in for the unit class of the Indy (Internet Direct) unit IdExceptionCore, whose converted
// files hold only its exception classes; the class constructor they run has nothing to set up.
namespace IdExceptionCore.Units
{
    public static class IdExceptionCore
    {
    }
}
