#region using

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Objet Composite C'est à dire :
    /// -Possède un pere G
    /// </summary>
    /// <typeparam name="C"></typeparam>
    /// <typeparam name="G"></typeparam>
    /// <typeparam name="L"></typeparam>
    public interface IMyComposite<C, G, L> : IMyComposite
                                             where C : class, IMyComposite<C, G, L>
                                             where G : class, IMyGroupe<C, G, L>
                                             where L : class, IEnumerable<C>, IList
    {
        #region Composite[Contract]

        /// <summary>
        /// Pere
        /// </summary>
        G Parent { get; set; }

        #endregion
    }

    /// <summary>
    /// Object composite de base
    /// </summary>
    public interface IMyComposite
    {
        #region Composite[Contract]

        /// <summary>
        /// Pere
        /// </summary>
        IMyGroupe Parent_ { get; set; }

        #endregion
    }
}
