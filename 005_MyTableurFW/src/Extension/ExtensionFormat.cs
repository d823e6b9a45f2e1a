using MyTableur.FW.Classe;
using MyTableur.FW.Interface;
using System;
using System.Linq;

namespace MyTableur.FW.Extension
{
    /// <summary>
    /// Extension concernant les formats d'un tableur
    /// </summary>
    public static class ExtensionFormat
    {
        /// <summary>
        /// True when no value matches func, and also when no values are given.
        /// </summary>
        public static bool AreAucunElement<T>(Func<T, bool> func, params T[] values)
        {
            return !values.Any(func);
        }
    }
}
