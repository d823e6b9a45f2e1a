using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrModele
{
    /// <summary>
    /// A filter owner whose formulas are read against a connexion: the base of models and
    /// reports. A model's connexion is its owner; a report gives its model's.
    /// </summary>
    [TUnitName("mrModele")]
    public partial class TmrOwnerFormule : mrOwnerFiltre.TmrOwnerFiltre
    {
        public TmrOwnerFormule(Component aOwner) : base(aOwner) { }
        public TmrOwnerFormule(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList) { }
        public TmrOwnerFormule(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom) { }
        public TmrOwnerFormule(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText) { }

        static TmrOwnerFormule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
        }

        /// <summary>The connexion the formulas are written for; null when there is none.</summary>
        public virtual mrConnexion.TmrConnexion GetConnexion()
        {
            mrConnexion.TmrConnexion Result = TComponentHelper.get_Owner(this) as mrConnexion.TmrConnexion;
            return Result;
        }

        /// <summary>The model the formulas are read against: a model itself, a report's model.</summary>
        public virtual TmrModele GetModele()
        {
            return null;
        }

        /// <summary>Adds to aListe the BI fields formulas may name.</summary>
        public virtual void GetChampBIList(mrChampBI.TmrChampBIList aListe)
        {
        }

        /// <summary>Marks the model's queries that the fields aChpSelectList need.</summary>
        public virtual void MarquerRequeteUtile(mrChampBI.TmrChampBIList aChpSelectList)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class OwnerFormuleCreator : mrOwnerFiltre.TmrOwnerFiltre.bus
        {
            public static OwnerFormuleCreator Instance;

            public OwnerFormuleCreator()
            {
                FInstanceTypeHandle = typeof(TmrOwnerFormule).TypeHandle;
                FClassParent = mrOwnerFiltre.TmrOwnerFiltre.bus.fwm;
            }

            static OwnerFormuleCreator()
            {
                Instance = new TmrOwnerFormule.OwnerFormuleCreator();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrOwnerFormule).TypeHandle);
            }
        }
    }
}
