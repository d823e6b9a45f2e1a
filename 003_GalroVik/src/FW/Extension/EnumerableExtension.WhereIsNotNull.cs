using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GalroVik.FW.Extension
{
    /// <summary>
    /// Extension de la classe IEnumerable
    /// </summary>
    public static partial class EnumerableExtension
    {
        /// <summary>
        /// Permet de ne traiter que les elements non null dans IEnumerable<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="iEnumerable"></param>
        public static IEnumerable<T> WhereIsNotNull<T>(this IEnumerable<T> iEnumerable) where T : class
        {
            // Where checks for a null source when this is called, but the filter runs lazily. Each
            // pass re-evaluates IsNull on the current contents.
            return iEnumerable.Where(element => !element.IsNull());
        }

    }
}
