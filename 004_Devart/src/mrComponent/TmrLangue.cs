using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrComponent
{
    /// <summary>
    /// A language of the project's translations. Id is the key of the language's line in each
    /// object's translation list (FmrTraductionList holds "Id=Texte"); Nom is its display name.
    /// </summary>
    [TUnitName("mrComponent")]
    public partial class TmrLangue : TmrComponent
    {
        protected internal string FId;

        public TmrLangue(Component aOwner, TmrList aList, string aNom, string aId)
            : base(aOwner, aList, aNom)
        {
            FId = aId ?? "";
        }

        [Browsable(true)]
        public string Id
        {
            get { return FId; }
            set { FId = value ?? ""; }
        }
    }

    /// <summary>The project's languages; GetById finds one by its key.</summary>
    [TUnitName("mrComponent")]
    public partial class TmrLangueList : TmrList
    {
        public new TmrLangue this[int Index] { get { return (TmrLangue)base[Index]; } }

        /// <summary>
        /// The language whose Id is aId, other than aLangueExclue; null when there is none, for
        /// example for an empty Id.
        /// </summary>
        public TmrLangue GetById(string aId, TmrLangue aLangueExclue)
        {
            TmrLangue Result = null;
            for (int I = 0; I < Count; I++)
            {
                if (string.Equals(this[I].Id, aId ?? "", StringComparison.Ordinal) && !object.Equals(this[I], aLangueExclue))
                {
                    Result = this[I];
                    break;
                }
            }
            return Result;
        }
    }

    /// <summary>
    /// Called while loading for each object that cannot be loaded (a newer version, a folder the
    /// user may not see): the object that failed and the message for the user.
    /// </summary>
    public delegate void TGererErreurChargement(object Sender, string aMessage);
}
