/*
 * Adds to the connexion the work its other units call on. It substitutes the connexion's variables
 * into text, rereads the database's table names and a table's fields through the source driver,
 * compares connexions, and adds the connexion's node to a tree. It also links each warehouse table
 * to the source model it is loaded from and retitles those tables on renames. It reads the file
 * descriptionvp.xml beside the executable to map file names to table names and to fill field
 * descriptions. It saves modified models and drops tables, indexes or rows on the source or
 * destination connection. The methods share FVariableList, FNomTableList, FmrModeleList and the
 * two connections, and the warehouse methods skip any table whose source model is not yet set, so
 * LinkerTableDWModeleDW must run before them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;

using mrModele;

namespace mrConnexion
{
  public partial class TmrConnexion : mrVisibilite.TmrVisibilite
  {
    // The connexion's members the other units call that the conversion left out: the list of
    // the database's tables, the fields of a table, the variables of table names, and the links
    // of the warehouse to the sources.
    /// <summary>aTexte with each variable of the connexion (a "Nom=Valeur" line of VariableList) replaced by its value.</summary>
    public string PasserDansVariableList(string aTexte)
    {
        // A null text gives "". Each replacement is ordinal and case-sensitive and runs in list
        // order over the result so far, so order matters. For example, with "A=x" before "AB=y",
        // the text "AB" becomes "xB" and the name AB is then no longer found.
        string Result = aTexte ?? "";
        for (int I = 0; I < FVariableList.Count; I++)
        {
            string Nom = FVariableList.get_Names(I);
            // A line with an empty name is skipped, because string.Replace throws on an empty old
            // value.
            if (Nom != "")
                Result = Result.Replace(Nom, FVariableList.get_ValueFromIndex(I));
        }
        return Result;
    }

    /// <summary>Reads again the names of the database's tables (NomTableList), through the connexion's driver.</summary>
    public void RafraichirNomTableList()
    {
        // Emptied first so the list holds only the names read by this call.
        FNomTableList.Clear();
        // The source connection is opened for the driver to read the names and is left open
        // afterwards.
        FmrConnectionSource.Open();
        FmrConnectionSource.RafraichirNomTableListClassique(FNomTableList);
    }

    /// <summary>Whether the database has the table aNomTable now (its table list read again; names compared without case).</summary>
    public bool IsTableBDExist(string aNomTable)
    {
        // Every call goes back to the database. Quote marks are stripped from both sides, so a
        // listed "Clients" in quotes matches Clients.
        RafraichirNomTableList();
        for (int I = 0; I < FNomTableList.Count; I++)
            if (Borland.Vcl.Units.SysUtils.SameText(StripQuoteMarks(FNomTableList.get_Strings(I)), StripQuoteMarks(aNomTable)))
                return true;
        return false;
    }

    /// <summary>
    /// Fills aChampList with the fields of the table aNomTable, owned by aTable: from the
    /// database's metadata for MySQL and PostgreSQL, otherwise from the driver (or, when the driver
    /// cannot, from the columns of a SELECT on the table).
    /// </summary>
    public void RemplirChampList(mrTable.TmrTable aTable, string aNomTable, mrChamp.TmrChampList aChampList)
    {
        // The owner, table name and target list travel together in Info, which is passed by
        // reference to the fill routine chosen below.
        TableChampInfo Info = default(TableChampInfo);
        Info.aOwner = aTable;
        Info.aNomTable = aNomTable;
        Info.aChampList = aChampList;
        if (IsMySQL() || IsPostgreSQL())
            FillFieldsFromMetadata(ref Info, this);
        else
            FillFieldsClassic(ref Info, this);
    }

    /// <summary>Whether aConn reaches the same kind of database the same way (type of connexion, layer and driver).</summary>
    public bool IsMemeType(TmrConnexion aConn)
    {
        // A null aConn gives false. The layer and the driver must match exactly, case included.
        return aConn != null && GetConnectionTypeSource() == aConn.GetConnectionTypeSource()
            && string.Equals(FCoucheDBExpress, aConn.FCoucheDBExpress, StringComparison.Ordinal)
            && string.Equals(FPilote, aConn.FPilote, StringComparison.Ordinal);
    }

    /// <summary>The node of the connexion in the tree of models atv (at its root).</summary>
    public Borland.Vcl.TTreeNode CreerNoeud(Borland.Vcl.TTreeView atv, bool aIsVisible)
    {
        // The node is added at the root (null parent) with the connexion as its data object, so
        // tree handlers can get the connexion back from the node.
        Borland.Vcl.TTreeNode Result = atv.Items.AddChildObject(null, Nom, this);
        if (aIsVisible)
        {
            // MakeVisible expands the parents and scrolls to the node before it is selected.
            Result.MakeVisible();
            Result.Selected = true;
        }
        return Result;
    }

    /// <summary>Whether a warehouse table (of this warehouse connexion) is loaded from a model of aConn.</summary>
    public bool IsConnexionUtilisee(TmrConnexion aConn)
    {
        // Scans every table of every model and stops at the first warehouse table whose source
        // model is owned by aConn. Tables not yet linked never count.
        for (int I = 0; I < FmrModeleList.Count; I++)
            for (int J = 0; J < FmrModeleList[I].mrTableList.Count; J++)
            {
                mrTableDW.TmrTableDW Table = FmrModeleList[I].mrTableList[J] as mrTableDW.TmrTableDW;
                if (Table != null && Table.mrModeleSource != null && object.Equals(Borland.Vcl.TComponentHelper.get_Owner(Table.mrModeleSource), aConn))
                    return true;
            }
        return false;
    }

    /// <summary>Gives the warehouse tables loaded from aConn's models the connexion's new name aNouveauNom in their titles.</summary>
    public void RenommerVisuelTableConn(string aAncienNom, string aNouveauNom, mrModele.TmrModele aModele)
    {
        for (int I = 0; I < FmrModeleList.Count; I++)
            for (int J = 0; J < FmrModeleList[I].mrTableList.Count; J++)
            {
                mrTableDW.TmrTableDW Table = FmrModeleList[I].mrTableList[J] as mrTableDW.TmrTableDW;
                if (Table == null || Table.mrModeleSource == null) continue;
                // A null aModele retitles the tables of every source model; otherwise only the
                // tables loaded from aModele are retitled.
                if (aModele != null && !object.Equals(Table.mrModeleSource, aModele)) continue;
                // The match is on the owner's current name equal to aNouveauNom, so the connexion
                // must already carry its new name. For example, connexion Ventes and model Clients
                // give the title "Ventes.Clients".
                mrComponent.TmrComponent Conn = Borland.Vcl.TComponentHelper.get_Owner(Table.mrModeleSource) as mrComponent.TmrComponent;
                if (Conn != null && Conn.Nom == aNouveauNom && Table.mrVisuelTable != null)
                    Table.mrVisuelTable.DefinirTitre(aNouveauNom + "." + Table.mrModeleSource.Nom);
            }
    }

    /// <summary>Gives the warehouse tables loaded from aModele the model's new name in their titles.</summary>
    public void RenommerVisuelTableModele(mrModele.TmrModele aModele, string aAncienNom, string aNouveauNom)
    {
        for (int I = 0; I < FmrModeleList.Count; I++)
            for (int J = 0; J < FmrModeleList[I].mrTableList.Count; J++)
            {
                mrTableDW.TmrTableDW Table = FmrModeleList[I].mrTableList[J] as mrTableDW.TmrTableDW;
                // Here the title is the new name alone, with no connexion prefix.
                if (Table != null && object.Equals(Table.mrModeleSource, aModele) && Table.mrVisuelTable != null)
                    Table.mrVisuelTable.DefinirTitre(aNouveauNom);
            }
    }

    /// <summary>
    /// Links each table of the warehouse's models to the source model it is loaded from: the model
    /// of the project's source connexions whose SQL table name is the table's name.
    /// </summary>
    public void LinkerTableDWModeleDW()
    {
        // Without a TmrProjet owner there are no source connexions to search, so nothing is
        // linked.
        mrProjet.TmrProjet Projet = Borland.Vcl.TComponentHelper.get_Owner(this) as mrProjet.TmrProjet;
        if (Projet == null) return;
        for (int I = 0; I < FmrModeleList.Count; I++)
            for (int J = 0; J < FmrModeleList[I].mrTableList.Count; J++)
            {
                mrTableDW.TmrTableDW Table = FmrModeleList[I].mrTableList[J] as mrTableDW.TmrTableDW;
                // Tables already linked are kept as they are. A table still without a model after
                // the lookup is tried again on a later call.
                if (Table == null || Table.mrModeleSource != null) continue;
                Table.mrModeleSource = Projet.mrConnSourceList.GetModeleByNomTableSQL(Table.NomTable, null);
            }
    }

    /// <summary>
    /// Fills field descriptions and, optionally, table names from descriptionvp.xml. The fields in
    /// scope are those of aTableEC, or else all tables of aModeleEC, or else every model of the
    /// connexion. Each root entry gives a file name (fichier) and a name (nom). A listed table
    /// whose unquoted name equals fichier is renamed to nom. Each in-scope field of a table with
    /// that name and whose own name matches an item's Nom gets that item's Libellé as
    /// DescriptionBDD.
    /// </summary>
    public void MAJDescriptionVentePartner(mrModele.TmrModele aModeleEC, mrTable.TmrTable aTableEC, bool aIsRafraichirFichier, bool aIsRafraichirListeTable)
    {
      int i;
      mrChamp.TmrChampList vmrChampList;
      int j;
      int k;
      int l;
      String vFichier;
      String vNom;
      String nvNom;
      String nvLibelle;
      String fNomVPXML;
      Borland.Vcl.TXMLDocument mrDocument;
      Borland.Vcl.IXMLNode vNode;
      // Holds the fields to scan. It is freed in the finally block.
      vmrChampList = new mrChamp.TmrChampList();
      if (aTableEC != null)
      {
        for (i = 0; i <= aTableEC.mrChampList.Count - 1; i++)
          vmrChampList.Add(aTableEC.mrChampList[i]);
      }
      else if (aModeleEC != null)
      {
        for (j = 0; j <= aModeleEC.mrTableList.Count - 1; j++)
          for (i = 0; i <= aModeleEC.mrTableList[j].mrChampList.Count - 1; i++)
            vmrChampList.Add(aModeleEC.mrTableList[j].mrChampList[i]);
      }
      else
      {
        for (k = 0; k <= FmrModeleList.Count - 1; k++)
          for (j = 0; j <= FmrModeleList[k].mrTableList.Count - 1; j++)
            for (i = 0; i <= FmrModeleList[k].mrTableList[j].mrChampList.Count - 1; i++)
              vmrChampList.Add(FmrModeleList[k].mrTableList[j].mrChampList[i]);
      }
      // The list is unsorted so set_Strings can replace names in place, which a sorted TStringList
      // refuses. The finally block turns sorting back on, which re-sorts the list.
      if (aIsRafraichirListeTable)
        FNomTableList.Sorted = false;

      fNomVPXML = mrCommun.Units.mrCommun.mrExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + "descriptionvp.xml";
      try
      {
        try
        {
          // To regenerate the file, the old copy is deleted and the program beside the executable
          // is started. The loop then polls once a second while that process runs, pumping
          // messages so the window stays responsive, and waits one more second after it ends.
          if (aIsRafraichirFichier)
          {
            Borland.Vcl.Units.SysUtils.DeleteFile(fNomVPXML);
            Borland.Vcl.Units.ShellAPI.ShellExecute(Borland.Vcl.Units.Forms.Application.Handle, "Open", mrCommun.Units.mrCommun.mrExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + mrConnexion.Units.mrConnexion.MyVP_Exe, "", "", 1);
            while (mrCommun.Units.mrCommun.IsProcessusActif(mrConnexion.Units.mrConnexion.MyVP_Exe, false))
            {
              Borland.Vcl.Units.Forms.Application.ProcessMessages();
              Borland.Vcl.Units.Windows.Sleep(1000);
            }
            Borland.Vcl.Units.Windows.Sleep(1000);
          }
          int vNbImpossible;
          vNbImpossible = 0;
          // Waits at most 10 seconds (10 tries of 1000 ms) for the file, then goes on anyway. If
          // the file is still absent, the load below fails.
          while (!Borland.Vcl.Units.SysUtils.FileExists(fNomVPXML))
          {
            Borland.Vcl.Units.Windows.Sleep(1000);
            vNbImpossible++;
            if ((vNbImpossible == 10))
              break;
          }
          // The document is created with the connexion as its owner.
          mrDocument = new Borland.Vcl.TXMLDocument(this);
          mrDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
          mrDocument.Active = true;
          try
          {
            mrDocument.LoadFromFile(fNomVPXML);
          }
          catch (System.Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
              mrCommun.Units.mrCommun.Journal(E.Message, "", "", false);
            // A load failure is logged when journaling is on and rethrown with the file name. The
            // outer catch then shows it as a message, so the caller never sees the exception.
            throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[]{ fNomVPXML}), E.Message);
          }
          for (k = 0; k <= mrDocument.DocumentElement.ChildNodes.Count - 1; k++)
          {
            vNode = mrDocument.DocumentElement.ChildNodes[k];
            vFichier = Convert.ToString(vNode["fichier"]);
            vNom = Convert.ToString(vNode["nom"]);
            // The comparison is ordinal and case-sensitive against the list entry with its quote
            // marks stripped.
            if (aIsRafraichirListeTable)
              for (l = 0; l <= FNomTableList.Count - 1; l++)
                if (CompareStrings(StripQuoteMarks(FNomTableList.get_Strings(l)), vFichier) == 0)
                  FNomTableList.set_Strings(l, vNom);
            // The first child of an entry holds the field items, each with Nom and Libellé
            // children.
            for (l = 0; l <= vNode.ChildNodes[0].ChildNodes.Count - 1; l++)
            {
              nvNom = vNode.ChildNodes[0].ChildNodes[l].ChildNodes["Nom"].Text;
              nvLibelle = vNode.ChildNodes[0].ChildNodes[l].ChildNodes["Libellé"].Text;
              for (i = 0; i <= vmrChampList.Count - 1; i++)
              {
                // Each field's owner is cast to TmrTable. A field matches when its table name
                // without quotes equals fichier and its name equals Nom, ordinally.
                if (CompareStrings(StripQuoteMarks(((mrTable.TmrTable)Borland.Vcl.TComponentHelper.get_Owner(vmrChampList[i])).Nom), vFichier) == 0 && CompareStrings(vmrChampList[i].Nom, nvNom) == 0 && CompareStrings(Borland.Vcl.Units.SysUtils.Trim(vmrChampList[i].Nom), nvNom) == 0)
                  vmrChampList[i].DescriptionBDD = nvLibelle;
              }
            }
          }
          // Only when a model was given are its tables' visuals rebuilt to show the new
          // descriptions.
          if (aModeleEC != null)
          {
            for (k = 0; k <= aModeleEC.mrTableList.Count - 1; k++)
              aModeleEC.mrTableList[k].InitialiserVisuel();
          }
          // The confirmation appears only for a plain file refresh, not when the table list is
          // being refreshed as well.
          if (aIsRafraichirFichier && !aIsRafraichirListeTable)
            mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DescriptionMiseAJour, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
        }
        catch (System.Exception E)
        {
          // Any failure, including an unreadable file, ends as an information dialog and is
          // swallowed.
          Borland.Delphi.Units.System.LastError = E;
          mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpRecupDescriptionChamps + "\r" + "\n" + E.Message, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
          Borland.Delphi.Units.System.LastError = null;
        }
      } // Finally
      finally
      {
        vmrChampList.Free();
        FNomTableList.Sorted = true;
      } // Finally Libération des ressources
    }

    /// <summary>
    /// Maps a name (nom) to its file name (fichier) from descriptionvp.xml, and the first matching
    /// entry wins. When nothing matches, or the file cannot be read (an error shown in a dialog),
    /// aAlias is returned unchanged.
    /// </summary>
    public string RetrouverNomTableVentePartner(string aAlias)
    {
      string RetrouverNomTableVentePartnerRet = default;
      Borland.Vcl.TXMLDocument vDocument = null;
      int vi;
      try
      {
        String vNomVPXML;
        Borland.Vcl.IXMLNode vNode;
        String vNom;
        String vFichier;
        RetrouverNomTableVentePartnerRet = aAlias;
        vNomVPXML = mrCommun.Units.mrCommun.mrExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + "descriptionvp.xml";
        vDocument = new Borland.Vcl.TXMLDocument(this);
        vDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
        vDocument.Active = true;
        try
        {
          vDocument.LoadFromFile(vNomVPXML);
        }
        catch (System.Exception E)
        {
          Borland.Delphi.Units.System.LastError = E;
          if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
            mrCommun.Units.mrCommun.Journal(E.Message, "", "", false);
          throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[]{ vNomVPXML}), E.Message);
        }
        int _step;
        int _end;
        _end = vDocument.DocumentElement.ChildNodes.Count - 1;
        for (_step = 0; _step <= _end; _step+=1)
        {
          vi = _step;
          vNode = vDocument.DocumentElement.ChildNodes[vi];
          vFichier = Convert.ToString(vNode["fichier"]);
          vNom = Convert.ToString(vNode["nom"]);
          if (CompareStrings(vNom, aAlias) == 0)
          {
            RetrouverNomTableVentePartnerRet = vFichier;
            break;
          }
        }
      }
      catch (System.Exception E)
      {
        Borland.Delphi.Units.System.LastError = E;
        mrCommun.Units.mrCommun.mrMessageDlg(E.Message, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
        Borland.Delphi.Units.System.LastError = null;
      }
      finally
      {
        vDocument.Free();
      }
      return RetrouverNomTableVentePartnerRet;
    }

    /// <summary>
    /// The reverse of RetrouverNomTableVentePartner: maps a file name to its name, returning aNom
    /// unchanged when nothing matches or the file cannot be read.
    /// </summary>
    public string RetrouverNomAliasVentePartner(string aNom)
    {
      string RetrouverNomAliasVentePartnerRet = default;
      Borland.Vcl.TXMLDocument vDocument;
      int vi;
      try
      {
        String vNomVPXML;
        Borland.Vcl.IXMLNode vNode;
        String vNom;
        String vFichier;
        RetrouverNomAliasVentePartnerRet = aNom;
        vNomVPXML = mrCommun.Units.mrCommun.mrExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + "descriptionvp.xml";
        vDocument = new Borland.Vcl.TXMLDocument(this);
        vDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
        vDocument.Active = true;
        try
        {
          vDocument.LoadFromFile(vNomVPXML);
        }
        catch (System.Exception E)
        {
          Borland.Delphi.Units.System.LastError = E;
          if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
            mrCommun.Units.mrCommun.Journal(E.Message, "", "", false);
          throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[]{ vNomVPXML}), E.Message);
        }
        int _step;
        int _end;
        _end = vDocument.DocumentElement.ChildNodes.Count - 1;
        for (_step = 0; _step <= _end; _step+=1)
        {
          vi = _step;
          vNode = vDocument.DocumentElement.ChildNodes[vi];
          vFichier = Convert.ToString(vNode["fichier"]);
          vNom = Convert.ToString(vNode["nom"]);
          // The match is ordinal and case-sensitive, and the first matching entry wins.
          if (CompareStrings(vFichier, aNom) == 0)
          {
            RetrouverNomAliasVentePartnerRet = vNom;
            break;
          }
        }
      }
      catch (System.Exception E)
      {
        Borland.Delphi.Units.System.LastError = E;
        mrCommun.Units.mrCommun.mrMessageDlg(E.Message, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
        Borland.Delphi.Units.System.LastError = null;
      }
      finally
      {
      }
      return RetrouverNomAliasVentePartnerRet;
    }


    /// <summary>
    /// True as soon as one model is modified; an empty list gives false.
    /// </summary>
    public bool IsExisteModified()
    {
      bool IsExisteModifiedRet = default;
      int vi;
      IsExisteModifiedRet = false;
      for (vi = 0; vi <= mrModeleList.Count - 1; vi++)
        if (mrModeleList[vi].IsModified)
        {
          IsExisteModifiedRet = true;
          break;
        }
      return IsExisteModifiedRet;
    }

    /// <summary>
    /// Saves only the modified models that the project's current user is permitted to change. The
    /// owner is cast to TmrProjet for each modified model, so any other owner throws there.
    /// </summary>
    public void SauverModeleList()
    {
      int vi;
      for (vi = 0; vi <= mrModeleList.Count - 1; vi++)
        if (mrModeleList[vi].IsModified && mrModeleList[vi].IsPermis(((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this)).mrUtilisateur))
          mrModeleList[vi].Sauver();
    }

    public void FermerConnexion()
    {
      // Either connection may be null; only the existing ones are closed.
      if (FmrConnectionSource != null) FmrConnectionSource.Close();
      if (FmrConnectionDestination != null) FmrConnectionDestination.Close();
    }

    /// <summary>
    /// With confirmation requested, the owner's preferences decide, given the model's tree name;
    /// declining returns false. aIsUtiliserSource picks the source connection, otherwise the
    /// destination. A connection found closed is opened for the drop and closed again, while one
    /// already open stays open. When IsSupprimerIndexAvantTable holds, the indexes are dropped
    /// before the table.
    /// </summary>
    public bool SupprimerTableBD(string aNomTableBD, mrModele.TmrModele aModele, bool aIsDemanderConfirmation, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool aIsUtiliserSource)
    {
      bool SupprimerTableBDRet = default;
      bool vIsSupprimer;
      if (aIsDemanderConfirmation)
        vIsSupprimer = ((mrProjetData.TmrProjetData)Borland.Vcl.TComponentHelper.get_Owner(this)).mrPreferenceData.IsSupprimerTableModele(aModele.NomArbre(""));
      else
        vIsSupprimer = true;
      if (vIsSupprimer)
      {
        if (aIsUtiliserSource)
        {
          bool vIsConnected;
          vIsConnected = FmrConnectionSource.IsConnected();
          if (!vIsConnected)
            FmrConnectionSource.Open();
          if (IsSupprimerIndexAvantTable())
            FmrConnectionSource.SupprimerIndexBD(aNomTableBD, aModele, true);
          SupprimerTableBDRet = FmrConnectionSource.SupprimerTableBD(aNomTableBD);
          if (!vIsConnected)
            FmrConnectionSource.Close();
        }
        else
        {
          bool vIsConnected;
          vIsConnected = FmrConnectionDestination.IsConnected();
          if (!vIsConnected)
            FmrConnectionDestination.Open();
          if (IsSupprimerIndexAvantTable())
            FmrConnectionDestination.SupprimerIndexBD(aNomTableBD, aModele, true);
          SupprimerTableBDRet = FmrConnectionDestination.SupprimerTableBD(aNomTableBD);
          if (!vIsConnected)
            FmrConnectionDestination.Close();
        }
      }
      else
        SupprimerTableBDRet = false;
      return SupprimerTableBDRet;
    }

    /// <summary>
    /// Uses the same open-then-restore rule on the destination connection. The finally block closes
    /// it again even if the drop throws.
    /// </summary>
    public bool SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, bool aIsToutSupprimer)
    {
      bool vIsConnected;
      vIsConnected = FmrConnectionDestination.IsConnected();
      if (!vIsConnected)
        FmrConnectionDestination.Open();
      try
      {
        return FmrConnectionDestination.SupprimerIndexBD(aNomTableBD, aModele, aIsToutSupprimer);
      } // Finally Libération des ressources
      finally
      {
        if (!vIsConnected)
          FmrConnectionDestination.Close();
      }
    }

    /// <summary>
    /// Builds "DELETE FROM table WHERE filter", adding "AS alias" after the table on AS400, with
    /// the filter taken from the model's delete-insert filter. Any failure is swallowed and returns
    /// false, and the query is always released.
    /// </summary>
    public bool SupprimerEnregistrementBD(mrModele.TmrModele aModele)
    {
      bool SupprimerEnregistrementBDRet = default;
      mrConnection.TmrQuery vmrQuery;
      String vSQL;
      vmrQuery = FmrConnectionDestination.CreerQuery();
      SupprimerEnregistrementBDRet = true;
      try
      {
        try
        {
          vSQL = "DELETE FROM " + aModele.NomTableSQLAvecDelim;
          if (IsAS400())
            vSQL += " AS " + aModele.GetAliasSQL();
          vSQL += " WHERE " + aModele.mrFiltreDeleteInsert.SQL(null, false, 0, true, this, false);
          mrCommun.Units.mrCommun.mrShowMessageTest(vSQL, false);
          vmrQuery.SetSQL(vSQL);
          vmrQuery.Executer();
        }
        catch (System.Exception E)
        {
          Borland.Delphi.Units.System.LastError = E;
          mrCommun.Units.mrCommun.mrShowMessageTest(E.Message, false);
          SupprimerEnregistrementBDRet = false;
          Borland.Delphi.Units.System.LastError = null;
        }
      } // Finally
      finally
      {
        vmrQuery.Liberer();
      }
      return SupprimerEnregistrementBDRet;
    }

    // Colle les 2 caracteres pour les noms de tables dans les requetes SQL
    public string AjouterDelimTable(string aNomTable)
    {
      // Adds the left delimiter when the first character is not already it, and the right
      // delimiter when the last is not. For example, with quote delimiters, Clients becomes
      // "Clients" and an already quoted name is unchanged.
      string AjouterDelimTableRet = default;
      int vPos;
      AjouterDelimTableRet = aNomTable;
      if (CompareStrings(Borland.Vcl.Units.StrUtils.LeftStr(AjouterDelimTableRet, 1), FSyntaxeSQL.DelimTableG) != 0)
        AjouterDelimTableRet = FSyntaxeSQL.DelimTableG + AjouterDelimTableRet;
      if (CompareStrings(Borland.Vcl.Units.StrUtils.RightStr(AjouterDelimTableRet, 1), FSyntaxeSQL.DelimTableD) != 0)
        AjouterDelimTableRet += FSyntaxeSQL.DelimTableD;
      if (IsAS400())
      {
        // On AS400 a "/" separates the library from the file, and each side gets its own
        // delimiters. Pos is 1-based, so index vPos-2 is the character before the slash and vPos
        // the one after. For example, "LIB/FILE" in quotes becomes "LIB"/FILE" after the first
        // step and "LIB"/"FILE" after the second.
        vPos = Borland.Delphi.Units.System.Pos("/", AjouterDelimTableRet);
        if (vPos != 0)
        {
          if (CompareStrings(AjouterDelimTableRet[vPos - 1 - 1].ToString(), FSyntaxeSQL.DelimTableD) != 0)
            AjouterDelimTableRet = Borland.Vcl.Units.StrUtils.LeftStr(AjouterDelimTableRet, vPos - 1) + FSyntaxeSQL.DelimTableD + Borland.Vcl.Units.StrUtils.RightStr(AjouterDelimTableRet, (AjouterDelimTableRet?.Length ?? 0) - vPos + 1);
          // Searched again because inserting a delimiter before the slash moved it one place to
          // the right.
          vPos = Borland.Delphi.Units.System.Pos("/", AjouterDelimTableRet);
          if (CompareStrings(AjouterDelimTableRet[vPos + 1 - 1].ToString(), FSyntaxeSQL.DelimTableG) != 0)
            AjouterDelimTableRet = Borland.Vcl.Units.StrUtils.LeftStr(AjouterDelimTableRet, vPos) + FSyntaxeSQL.DelimTableG + Borland.Vcl.Units.StrUtils.RightStr(AjouterDelimTableRet, (AjouterDelimTableRet?.Length ?? 0) - vPos);
        }
      }
      return AjouterDelimTableRet;
    }

    private static int CompareStrings(string aGauche, string aDroite)
    {
      // Ordinal and case-sensitive, with null treated as "". The result is 0 only for equal
      // strings.
      return string.CompareOrdinal(aGauche ?? "", aDroite ?? "");
    }
  }
}
