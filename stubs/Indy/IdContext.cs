// Stand-in for the rest of the Indy (Internet Direct) unit IdContext, whose converted file holds
// only the alias class TIdContextClass: TIdContext, reduced to the nested type the alias names.
namespace IdContext
{
    public class TIdContext
    {
        /// <summary>The type that TIdContextClass stands for.</summary>
        public class ContextTarget
        {
        }
    }
}
