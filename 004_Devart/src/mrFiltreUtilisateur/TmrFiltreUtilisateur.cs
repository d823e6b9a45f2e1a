using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace mrFiltreUtilisateur
{
    /// <summary>
    /// A filter of a user (the rows the user may see), kept in the user's filter groups; it is
    /// written against a model's BI field, named with the model's tree name (cCleModele), which
    /// must be found again once the models are loaded.
    /// </summary>
    [TUnitName("mrFiltreUtilisateur")]
    public partial class TmrFiltreUtilisateur : mrFiltre.TmrFiltre
    {
        protected internal bool FIsCharged;
        protected internal string FNomModele = "";
        protected internal string FNomChamp = "";

        public TmrFiltreUtilisateur(Component aOwner) : base(aOwner) { }

        public TmrFiltreUtilisateur(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText) { }

        /// <summary>Whether the filter's model was loaded and its field looked up there.</summary>
        public bool IsCharged { get { return FIsCharged; } set { FIsCharged = value; } }

        /// <summary>Also reads the names of the model and of the field, which VerifierChargement looks up.</summary>
        public override void Charger(IXMLNode aXMLNode)
        {
            base.Charger(aXMLNode);
            FNomModele = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleModele].Text;
            FNomChamp = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleChamp].Text;
        }

        public override mrFiltre.TmrFiltreGeneral Clone(Component aOwner)
        {
            TmrFiltreUtilisateur Result = (TmrFiltreUtilisateur)base.Clone(aOwner);
            Result.FNomModele = FNomModele;
            Result.FNomChamp = FNomChamp;
            return Result;
        }

        /// <summary>
        /// Loads the filter's model (found by its tree name among the project's models) and finds
        /// the filter's field among its BI fields; a field still missing then drops the filter
        /// (TmrUtilisateur.VerifierChargementGroupe).
        /// </summary>
        public void VerifierChargement()
        {
            mrModele.TmrModele Modele = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner(this))).mrConnSourceList.GetModeleByNomArbre(FNomModele);
            if (FmrChamp == null && Modele != null)
            {
                Modele.VerifierChargement();
                FmrChamp = Modele.mrChampBIList.GetByNomSQL(FNomChamp);
            }
            FIsCharged = true;
        }
    }
}
