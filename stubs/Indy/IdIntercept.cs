// Stand-in for the unit class of the Indy (Internet Direct) unit IdIntercept, whose converted file
// holds only TIdServerIntercept; the class constructor it runs has nothing to set up.
namespace IdIntercept.Units
{
    public static class IdIntercept
    {
    }
}
