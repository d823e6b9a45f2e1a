/*
 * Keeps a set of models shared into a folder and keeps the users' authorized-model entries in step
 * with that set. Charger rebuilds the set from XML: it matches each saved model name against the
 * tree names of the models in every source connection of the owning TmrProjet, then loads the
 * translations. AjouterModele and RetirerModele add or drop one model, and create or delete the
 * matching TmrModeleAutorise for each project user. The owner must be a TmrProjet, because several
 * methods cast it without a check. DossierDiffuseFactory builds instances through the constructor
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using System.ComponentModel;

using mrComponent;
using mrCommun.Units;
using mrModele;
using mrConstante.Units;
using mrProjet;
using mrConnexion;
using mrModeleAutorise;
using mrUtilisateur;
using static mrConstante.Units.mrConstante;

namespace mrDossierDiffuse
{
  // -----------------------------------------------------------------------------
  public partial class TmrDossierDiffuse : TmrComponent
  {
    // The fields of the class (the Delphi interface section, which the conversion left out),
    // declared from their uses.
    protected internal global::mrModele.TmrModeleList FmrModeleList;

    // Ne pas enregistrer sadescendants, sinon il devient impossible
    // d'avoir des classes descendantes de TmrDossierDiffuse
    [System.CLSCompliant(false), ComVisible(false)]
    public new class DossierDiffuseFactory : TmrComponent.bun
    {
      /// <summary>
      /// Single factory instance, created once by the static constructor below.
      /// </summary>
      public static DossierDiffuseFactory gan;
      public DossierDiffuseFactory()
      {
        // Binds this factory to TmrDossierDiffuse, so the instances it creates are of that type.
        FInstanceTypeHandle	= typeof(TmrDossierDiffuse).TypeHandle;
        FClassParent		= TmrComponent.bun.fwh;
      }

      static DossierDiffuseFactory()
      {
        gan		= new mrDossierDiffuse.TmrDossierDiffuse.DossierDiffuseFactory();
      }
      
      /// <summary>
      /// Each CreateInstance overload passes its arguments to the constructor that takes the same
      /// parameters.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component aOwner)
      { return new mrDossierDiffuse.TmrDossierDiffuse(aOwner); }
      
      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList)
      { return new mrDossierDiffuse.TmrDossierDiffuse(aOwner, aList); }

      /// <summary>
      /// This owner-and-name overload is declared virtual rather than override, so it is new at
      /// this level; it reaches the constructor that also creates the model list.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component aOwner, string aNom)
      { return new mrDossierDiffuse.TmrDossierDiffuse(aOwner, aNom); }

      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
      { return new mrDossierDiffuse.TmrDossierDiffuse(aOwner, aList, aNom); }

      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
      { return new mrDossierDiffuse.TmrDossierDiffuse(aOwner, aList, aNom, aTraductionListCommaText); }

      public override object CreateInstance()
      { return new mrDossierDiffuse.TmrDossierDiffuse(); }
    }
    

    //// ---------------------------------------------------------------------
    //// Accesseurs
    //// ---------------------------------------------------------------------
    [Browsable(true)]
    public new TmrModeleList mrModeleList { 
      get { return FmrModeleList; }
      // The setter only swaps the reference; Liberer frees whichever list is held at that time.
      set { FmrModeleList = value; } 
    }

    internal int GetImageIndex()
    {
      // Always 4, whatever the folder holds.
      return 4;
    }

    [Browsable(true)]
    public int ImageIndex { get { return GetImageIndex(); } }

    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse(System.ComponentModel.Component aOwner) : base(aOwner)
    {
      // The model list is created only here, in the owner-and-list constructor and, through
      // this(aOwner), in the owner-and-name constructor.
      FmrModeleList = new TmrModeleList();
    }
    
    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse(System.ComponentModel.Component aOwner, TmrList aList) : base(aOwner, aList)
    {
      FmrModeleList = new TmrModeleList();
    }
    
    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse(System.ComponentModel.Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
    {}

    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
    {}
    
    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse() : base()
    {}
    
    //// ---------------------------------------------------------------------
    public TmrDossierDiffuse(System.ComponentModel.Component aOwner, string aNom) : this(aOwner)
    {
      // The chained this(aOwner) call has already created the model list, so only the name is left
      // to set.
      FNom = aNom;
    }

    //// ---------------------------------------------------------------------
    public override void Liberer()
    {
      // Frees the held list before the base cleanup runs.
      FmrModeleList.Free();
      base.Liberer();
    }
    
    //// ---------------------------------------------------------------------
    public void Charger([In] IXMLNode aXMLNode)
    {
      int i, j, k;
      string nom;
      TmrConnexionList mrConnSourceList;

      // The folder's name comes from the cCleNom attribute of its own node.
      FNom = Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode[cCleNom]);
      // The owner is cast to TmrProjet; any other kind of owner raises InvalidCastException here.
      mrConnSourceList = ((TmrProjet)TComponentHelper.get_Owner(this)).mrConnSourceList;
      for (i = 0; i < (aXMLNode.ChildNodes.Count - 1) + 1; i++)
      {
        // Only children named exactly TmrModele, with the same case, describe models; other
        // children, such as the translation node, are skipped.
        if (System.String.Compare(aXMLNode.ChildNodes[i].NodeName, "TmrModele", false) == 0)
        {
          nom = Borland.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[i][cCleNom]);
          // Every connection is searched, and the break below leaves only the inner loop, so a
          // name found in two connections adds a model from each; a name found nowhere adds
          // nothing and raises no error.
          for (j = 0; j < (mrConnSourceList.Count - 1) + 1; j++)
          {
            for (k = 0; k < (mrConnSourceList[j].mrModeleList.Count - 1) + 1; k++)
            {
              if (System.String.Compare(mrConnSourceList[j].mrModeleList[k].NomArbre(""), nom) == 0)
              {
                // Adds the connection's own model object, with no check for one already held.
                FmrModeleList.Add(mrConnSourceList[j].mrModeleList[k]);
                break;
              }
            }
          }
        }
      }
      // Translations are read last, from the same node.
      ChargerTraduction(aXMLNode);
    }

    //// ---------------------------------------------------------------------
    public void ChargerTraduction([In] IXMLNode aXMLNode)
    {
      int i;
      IXMLNode traduction, noeudTraduction;
      
      // Clearing first makes a reload replace the earlier translations instead of merging with
      // them.
      FmrTraductionList.Clear();
      noeudTraduction = aXMLNode.ChildNodes[cCleTraduction];
      for (i = 0; i < (noeudTraduction.ChildNodes.Count-1) + 1; i++)
      {
        // Each child gives an id and a value; a repeated id overwrites the earlier value, and as
        // with any TStringList Values setter, an empty value removes the entry.
        FmrTraductionList.set_Values((string)(noeudTraduction.ChildNodes[i][cCleId]), Borland.Vcl.OleVariantHelper.op_Implicit(noeudTraduction.ChildNodes[i][cCleValeur]));
      }
      // Compatibilité avec la version 7.37
      if (FmrTraductionList.IndexOfName("None") != -1)
      {
        // A None entry is moved under cAucune: its own value is kept when the Aucune entry is
        // empty or absent, and otherwise the value stored under the rs_Aucune key is used.
        if (System.String.Compare(FmrTraductionList.get_Values("Aucune"), "") == 0)
          FmrTraductionList.set_Values(cAucune, FmrTraductionList.get_Values("None"));
        else
          FmrTraductionList.set_Values(cAucune, FmrTraductionList.get_Values(mrResourceString.Units.mrResourceString.rs_Aucune));
        // The index is looked up again because the set_Values call above may have added or removed
        // lines.
        FmrTraductionList.Delete(FmrTraductionList.IndexOfName("None"));
      }
    }
    
    //// ---------------------------------------------------------------------
    public void AjouterModele(TmrModele aModele, bool aIsAutoriserToutUtilisateur)
    {
      int i;

      // A model already held is ignored entirely, so no user gets a second authorization for it.
      if (FmrModeleList.IndexOf(aModele) == -1)
      {
        FmrModeleList.Add(aModele);
        for (i = 0; i < (((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList.Count - 1) + 1; i++)
        {
          // Administrators always receive the new model; other users receive it only when
          // aIsAutoriserToutUtilisateur is true.
          if ((((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList[i].IsAdmin | aIsAutoriserToutUtilisateur))
            // On ajoute le nouveau modèle pour ce dossier
            ((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList[i].mrModeleAutoriseList.Add(new mrModeleAutorise.TmrModeleAutorise(((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList[i], ((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList[i].mrModeleAutoriseList, this, aModele));
        }
      }
    }
    
    //// ---------------------------------------------------------------------
    public void RetirerModele(TmrModele aModele)
    {
      int i;
      mrModeleAutorise.TmrModeleAutorise modeleAutorise;

      // The removal from the folder list and the per-user clean-up both run even if the model was
      // not held.
      FmrModeleList.Remove(aModele);
      for (i = 0; i < (((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList.Count - 1) + 1; i++)
      {
        // Looks up the authorization that ties this folder to the model for this user; users
        // without one are left untouched.
        modeleAutorise = ((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateurList[i].mrModeleAutoriseList.ModeleAutorise(this, aModele);
        if (modeleAutorise != null)
          modeleAutorise.Supprimer();
      }
    }

    //// ---------------------------------------------------------------------
    public TmrModele GetModeleByNomArbre(string aNomArbre)
    {
      int i;
      TmrModele result = null;
      
      // Linear search: the first model whose tree name equals aNomArbre wins, and null is returned
      // when none matches.
      for (i = 0; i < (FmrModeleList.Count - 1) + 1; i++)
      {
        // Compare la propriété NomArbre qui peut être une traduction
        try
        {
          // A model whose NomArbre call throws is skipped rather than ending the search.
          if (System.String.Compare(FmrModeleList[i].NomArbre(""), aNomArbre) == 0)
          {
            result = FmrModeleList[i];
            break;
          }
        }
        catch (System.Exception E)
        {
        }
      }
      return result;
    }
  }

}
