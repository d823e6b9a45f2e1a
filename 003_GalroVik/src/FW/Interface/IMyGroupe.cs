#region using

using System.Collections;
using System.Collections.Generic;

#endregion

namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Interface commune aux elements groupes
    /// </summary>
    /// <typeparam name="C">Element composant</typeparam>
    /// <typeparam name="G">Element Groupe</typeparam>
    /// <typeparam name="L">Collection des C</typeparam>
    public interface IMyGroupe<C, G, L> : IMyComposite<C, G, L>, IMyComposite, IMyGroupe
                                          where C : class, IMyComposite<C, G, L>
                                          where G : class, IMyGroupe<C, G, L>
                                          where L : class, IEnumerable<C>, IList
    {
        #region Groupe[Contract]

        /// <summary>
        /// Retourne la liste des eléments du groupe
        /// </summary>
        L Liste { get; }


        /// <summary>
        /// Enumère les items du groupe
        /// </summary>
        /// <returns>C</returns>
        IEnumerable<C> Enumerer();
        #endregion
    }

    /// <summary>
    /// Element Groupe de base
    /// </summary>
    public interface IMyGroupe : IMyComposite
    {
        /// <summary>
        /// Untyped view of the children, for code that only holds the non-generic IMyGroupe. In the
        /// generic interface it is expected to expose the same children as Liste, since L must
        /// implement IList.
        /// </summary>
        System.Collections.IList Liste_ { get; }
    }
}
