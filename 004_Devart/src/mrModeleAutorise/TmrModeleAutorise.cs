using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrModeleAutorise
{
    /// <summary>
    /// A model a user may use, given through a shared folder (mrDossierDiffuse): the model, or its
    /// name until the models are loaded.
    /// </summary>
    [TUnitName("mrModeleAutorise")]
    public partial class TmrModeleAutorise : mrComponent.TmrComponent
    {
        protected internal mrDossierDiffuse.TmrDossierDiffuse FmrDossierDiffuse;
        protected internal mrModele.TmrModele FmrModele;
        protected internal string FNomModele;
        protected internal mrChamp.TmrChampList FmrChampInterditList;

        public TmrModeleAutorise(Component aOwner, mrComponent.TmrList aList, mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
            : base(aOwner, aList)
        {
            FmrDossierDiffuse = aDossierDiffuse;
            FmrModele = aModele;
            FNomModele = aModele == null ? "" : aModele.Nom;
            FmrChampInterditList = new mrChamp.TmrChampList();
        }

        /// <summary>The fields of the model the user may not see.</summary>
        [Browsable(false)] public mrChamp.TmrChampList mrChampInterditList { get { return FmrChampInterditList; } }

        [Browsable(false)] public mrDossierDiffuse.TmrDossierDiffuse mrDossierDiffuse { get { return FmrDossierDiffuse; } set { FmrDossierDiffuse = value; } }
        [Browsable(false)] public mrModele.TmrModele mrModele { get { return FmrModele; } set { FmrModele = value; } }
        [Browsable(true)] public string NomModele { get { return FmrModele == null ? FNomModele : FmrModele.Nom; } set { FNomModele = value ?? ""; } }
    }

    /// <summary>The models a user may use.</summary>
    [TUnitName("mrModeleAutorise")]
    public partial class TmrModeleAutoriseList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrModeleAutorise this[int Index] { get { return (TmrModeleAutorise)base[Index]; } }

        /// <summary>The authorisation of the model aModele through the shared folder aDossierDiffuse; null when none.</summary>
        public TmrModeleAutorise ModeleAutorise(mrDossierDiffuse.TmrDossierDiffuse aDossierDiffuse, mrModele.TmrModele aModele)
        {
            for (int I = 0; I < Count; I++)
                if (object.Equals(this[I].mrDossierDiffuse, aDossierDiffuse) && object.Equals(this[I].mrModele, aModele))
                    return this[I];
            return null;
        }

        /// <summary>
        /// The authorised models of the user aUtilisateur saved under aXMLNode: one child each, its
        /// text the model's name and its Dossier attribute the shared folder of the project that
        /// gives it; the model is taken from that folder when the models are loaded, else found
        /// again by name while they load.
        /// </summary>
        public void Charger(mrUtilisateur.TmrUtilisateur aUtilisateur, Borland.Vcl.IXMLNode aXMLNode, bool aIsJusteLesNoms)
        {
            Vider(false);
            mrProjet.TmrProjet Projet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(aUtilisateur);
            for (int I = 0; I < aXMLNode.ChildNodes.Count; I++)
            {
                mrDossierDiffuse.TmrDossierDiffuse Dossier = Projet.mrDossierDiffuseList.GetByNom(Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[I][mrConstante.Units.mrConstante.cCleDossier]), null);
                TmrModeleAutorise ModeleAutorise = new TmrModeleAutorise(aUtilisateur, this, Dossier, Dossier == null ? null : Dossier.GetModeleByNomArbre(aXMLNode.ChildNodes[I].Text));
                ModeleAutorise.NomModele = aXMLNode.ChildNodes[I].Text;
                Add(ModeleAutorise);
            }
        }
    }
}
