/*
 * Saves a model to its XML file and builds its automatic SQL query. Sauver loads the existing
 * file, or starts a root named after the runtime class, and rewrites each setting through
 * EcrireNoeud. It replaces each list node in its old place through RemplacerNoeud, then writes the
 * file and clears the modified flag. GenererTexteSQL gathers the needed fields and the selected
 * joins into temporary lists and decides whether grouping is needed. It then joins the SELECT,
 * FROM, WHERE and GROUP BY parts and an optional closing parameter of the connection. Both methods
 * rely on the component owner: Sauver gives the document the owner's owner, and GenererTexteSQL
 * casts the owner to a connection.
 */
namespace mrModele {
    public partial class TmrModele {
      /// <summary>
      /// Writes the model to CheminModele() in the form Charger reads: the settings as child
      /// texts of the root (dates as numbers, enums by name, booleans as text), the tables, joins,
      /// virtual links and filters (those of a light model, which holds none, stay as the file has
      /// them) and the BI fields. The file is updated in place: the requests, which this unit has
      /// no writer for, keep the nodes the file holds.
      /// </summary>
      public void Sauver() {
        System.String lFichier = this.CheminModele();
        Borland.Vcl.TXMLDocument lXml;
        Borland.Vcl.IXMLNode lRacine;
        Borland.Vcl.IXMLNode lNoeud;
        System.Int32 i;
        // The document gets the owner of this model's owner as its component owner, and it is
        // activated before its options are set and any file is loaded.
        lXml = new Borland.Vcl.TXMLDocument(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)));
        lXml.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
        lXml.Active = true;
        lXml.Options = lXml.Options | Borland.Vcl.TXMLDocOptions.doNodeAutoIndent;
        // A missing file is not an error: the document stays empty and gets a fresh root below, so
        // a first save and a later save take the same path.
        if (Borland.Vcl.Units.SysUtils.FileExists(lFichier)) {
          lXml.LoadFromFile(lFichier);
        }
        // With no file, or a file without a root, the root is named after the runtime class, so a
        // TmrModeleDW model gets a root called TmrModeleDW.
        if (lXml.DocumentElement == null) {
          lXml.DocumentElement = lXml.CreateElement(this.GetType().Name, "");
        }
        lRacine = lXml.DocumentElement;
        // The version is stamped on every save, so the file names the version that last wrote it.
        lRacine[mrConstante.Units.mrConstante.cCleVersion] = mrConstante.Units.mrConstante.GetVersion();
        // Dates are written as their floating day count, so noon on a given day is that day's
        // number plus a half.
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleDateDernierETL, Borland.Vcl.Units.SysUtils.FloatToStr(this.FDateDernierETL));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleDateDernierETLOK, Borland.Vcl.Units.SysUtils.FloatToStr(this.FDateDernierETLOK));
        // BoolToStr with true writes the words True or False rather than -1 or 0.
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsNommageAuto, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsNommageAuto, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleNomTable, this.FNomTableSQL);
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleDescription, this.FDescription);
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleTimeOut, Borland.Vcl.Units.SysUtils.FloatToStr(this.FTimeOut));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsGererTimeOut, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsGererTimeOut, true));
        // Enums are stored by name through GetEnumName, so the text stays the same if the enum's
        // values are reordered, but it changes if a value is renamed.
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleFrequenceMAJ, Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TFrequenceMAJType), (int)this.FFrequenceMAJ));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleDateMAJ, Borland.Vcl.Units.SysUtils.FloatToStr(this.FDateMAJ));
        // Line breaks and tabs are stored as the "#13#10" and "#9" tokens Charger turns back.
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleTexteSQL, Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(this.FTexteSQL ?? "", "\r\n", "#13#10", cRemplacerTout), "\t", "#9", cRemplacerTout));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsTexteSQLAuto, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsTexteSQLAuto, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsDistinct, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsDistinct, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsChargement, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsChargement, true));
        // Only a TmrModeleDW writes this flag; for other models any node the file already holds is
        // left as it is, because EcrireNoeud touches only the node it is given.
        if (this is mrModeleDW.TmrModeleDW) {
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsInclureSourceETL, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsInclureSourceETL, true));
        }
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleModeInsertion, Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TModeInsertionType), (int)this.FModeInsertion));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleZoom, Borland.Vcl.Units.SysUtils.IntToStr(this.FZoom));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleDestinationType, Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TModeleDestinationType), (int)this.FDestinationType));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleCheminDestination, this.FCheminDestination);
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsCSVAvecLibelle, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsCSVAvecLibelle, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cClePositionScrollHorizontal, Borland.Vcl.Units.SysUtils.IntToStr(this.FPositionScrollHorizontal));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cClePositionScrollVertical, Borland.Vcl.Units.SysUtils.IntToStr(this.FPositionScrollVertical));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsFermerConnexion, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsFermerConnexion, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsConserverIndex, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsConserverIndex, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleNombreMultiligne, Borland.Vcl.Units.SysUtils.IntToStr(this.FNombreMultiligne));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleModeleIsDisponible, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsDisponible, true));
        EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleProprietaire, this.FProprietaireModifie);
        // The delete-insert settings are written only when GetIsDataAndCo holds; otherwise the
        // file keeps its old nodes. A null field is written as an empty name.
        if (mrCommun.Units.mrCommun.GetIsDataAndCo()) {
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleChampDeleteInsert, (this.FmrChampDeleteInsert != null) ? this.FmrChampDeleteInsert.NomSQL : "");
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleOperateurDeleteInsert, Borland.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TFiltreOperateurType), (int)this.FOperateurDeleteInsert));
          // CommaText joins the list's values into one comma-separated text.
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert, this.FValeurDeleteInsert.CommaText);
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert2, this.FValeurDeleteInsert2);
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleIsTexteAutomatiqueDeleteInsert, Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsTexteAutomatiqueDeleteInsert, true));
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleTexteDeleteInsert, this.FTexteDeleteInsert);
          EcrireNoeud(lRacine, mrConstante.Units.mrConstante.cCleNomSQLChampInsertUpdate, (this.FChampInsertUpdate != null) ? this.FChampInsertUpdate.NomSQL : "");
        }
        // The lists are rewritten whole: Charger reads every child of their nodes (the older
        // diagram nodes are dropped, their content being in the lists).
        if (!this.FIsLight) {
          // Each list writes its items under a new empty node placed where the old node was.
          this.FmrTableList.Sauver(RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleTableList));
          this.FmrJointureList.Sauver(RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleJointureList));
          this.FmrLienVirtuelList.Sauver(RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleLienVirtuelList));
          lRacine.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleVisuelTableList);
          lRacine.ChildNodes.Delete(mrConstante.Units.mrConstante.cCleVisuelJointureList);
        }
        // The BI fields are written for light models too; each field adds itself under the new
        // node.
        lNoeud = RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleChampBIList);
        for (i = 0; i <= this.FmrChampBIList.Count - 1; i++) {
          this.FmrChampBIList[i].Sauver(lNoeud);
        }
        // The filters after the fields, which Charger finds them among.
        if (!this.FIsLight) {
          this.FmrFiltreWhere.Sauver(RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleTmrFiltreList));
          this.FmrFiltreHaving.Sauver(RemplacerNoeud(lRacine, mrConstante.Units.mrConstante.cCleTmrFiltreHaving));
        }
        // The file is written only after every node is built, so an exception above leaves the
        // file on disk unchanged.
        mrCommun.Units.mrCommun.SauverXMLDocument(lXml, lFichier);
        // The saved owner becomes the current one once the file is written.
        this.FProprietaire = this.FProprietaireModifie;
        // The modified flag is cleared last, so a save that fails earlier leaves the model marked
        // as modified.
        this.SetIsModified(false);
      }

      /// <summary>
      /// A new empty child aCle of aRacine, in the place of the one it had (Charger reads the
      /// children in order: the filters find their fields among those read before them).
      /// </summary>
      private static Borland.Vcl.IXMLNode RemplacerNoeud(Borland.Vcl.IXMLNode aRacine, System.String aCle) {
        // IndexOf gives -1 when no child is named aCle, and AddChild with -1 appends at the end. A
        // node found at position 3 is deleted and its replacement is inserted at 3, which keeps
        // the order of its siblings.
        System.Int32 lPlace = aRacine.ChildNodes.IndexOf(aCle);
        if (lPlace != -1) {
          aRacine.ChildNodes.Delete(lPlace);
        }
        return aRacine.AddChild(aCle, lPlace);
      }

      /// <summary>
      /// Reuses the first child named aCle, or appends one, and sets its text, so a null text
      /// becomes empty. Unlike RemplacerNoeud, the node keeps its place and is not emptied first.
      /// </summary>
      private static void EcrireNoeud(Borland.Vcl.IXMLNode aRacine, System.String aCle, System.String aTexte) {
        Borland.Vcl.IXMLNode lNoeud = aRacine.ChildNodes.FindNode(aCle);
        if (lNoeud == null) {
          lNoeud = aRacine.AddChild(aCle);
        }
        lNoeud.Text = aTexte ?? "";
      }

      /// <summary>
      /// The automatic SQL of the model: SELECT (DISTINCT when set) of the source fields that the
      /// fields aChampDansSelect (all the model's BI fields when null) need, FROM their tables
      /// joined by the model's selected joins, WHERE the model's filter, GROUP BY the plain fields
      /// when an aggregated one is selected. With aIsExceptionSiVide an empty selection raises.
      /// </summary>
      public virtual System.String GenererTexteSQL(System.Boolean aIsAvecIndentation, System.Boolean aIsExceptionSiVide, mrTable.TmrTableList aTableDisponibleList, mrChampBI.TmrChampBIList aChampDansSelect) {
        System.String lResult;
        System.String lGroupBy;
        // Separates the items of each clause: with indentation each item starts a new line after a
        // tab, and without it all items stay on one line.
        System.String lRetrait = aIsAvecIndentation ? "\r\n\t" : " ";
        System.Boolean lIsAgrege;
        System.Int32 i;
        mrChamp.TmrChampList lChampList;
        mrJointure.TmrJointureList lJointureList;
        // The model's owner is expected to be a TmrConnexion, and the cast throws if it is some
        // other component.
        mrConnexion.TmrConnexion lConnexion = (mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this);
        lChampList = new mrChamp.TmrChampList();
        lJointureList = new mrJointure.TmrJointureList();
        try {
          // The needed source fields come from the fields asked for, or from all BI fields of the
          // model when aChampDansSelect is null.
          this.RemplirChampBesoinSQLList(lChampList, (aChampDansSelect != null) ? aChampDansSelect : this.FmrChampBIList);
          if (lChampList.Count == 0) {
            if (aIsExceptionSiVide) {
              throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_AucunChpSelected, this.Nom);
            }
            // An empty selection returns an empty text before any clause is built; the finally
            // block still frees both temporary lists.
            return "";
          }
          // Only the selected joins reach the FROM and WHERE generation.
          for (i = 0; i <= this.FmrJointureList.Count - 1; i++) {
            if (this.FmrJointureList[i].IsSelected) {
              lJointureList.Add(this.FmrJointureList[i]);
            }
          }
          lIsAgrege = false;
          // A single aggregated BI field is enough to turn grouping on for the whole query.
          for (i = 0; i <= lChampList.Count - 1; i++) {
            if ((lChampList[i] is mrChampBI.TmrChampBI) && (((mrChampBI.TmrChampBI)lChampList[i]).Agregation != mrConstante.TAgregationType.aAucune)) {
              lIsAgrege = true;
            }
          }
          lResult = this.FIsDistinct ? "SELECT DISTINCT" : "SELECT";
          lGroupBy = "";
          for (i = 0; i <= lChampList.Count - 1; i++) {
            // Records each field's 0-based column position in the select list, so the third field
            // gets 2.
            lChampList[i].PlaceDansRequete = i;
            lResult += ((i == 0) ? lRetrait : "," + lRetrait) + lChampList[i].FormuleSQL(true, false, 1, null, 0);
            if (lConnexion.IsAliasChamp) {
              lResult += " AS " + lChampList[i].AliasSQL;
            }
            // When grouping is on, every field that is not aggregated goes into GROUP BY. With a
            // plain region field and a summed amount, only the region is grouped. Without any
            // aggregation lGroupBy stays empty, and no GROUP BY clause is written.
            if (lIsAgrege && !((lChampList[i] is mrChampBI.TmrChampBI) && (((mrChampBI.TmrChampBI)lChampList[i]).Agregation != mrConstante.TAgregationType.aAucune))) {
              lGroupBy += ((lGroupBy == "") ? lRetrait : "," + lRetrait) + lChampList[i].FormuleSQL(false, false, 1, null, 0);
            }
          }
          // A blank line separates the select list from the FROM clause.
          lResult += "\r\n\r\n";
          lResult += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Instance, aIsAvecIndentation, lConnexion, lChampList, lJointureList);
          lResult += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Instance, aTableDisponibleList, aIsAvecIndentation, lJointureList, this.FmrFiltreWhere, null, null, null);
          if (lGroupBy != "") {
            lResult += "GROUP BY" + lGroupBy + "\r\n\r\n";
          }
          // A closing parameter of the connection's SQL syntax is added after one space, at the
          // very end of the query.
          if (!string.IsNullOrEmpty(lConnexion.SyntaxeSQL.ParametreFinRequete)) {
            lResult += " " + lConnexion.SyntaxeSQL.ParametreFinRequete;
          }
        } finally {
          // The temporary lists are freed on every exit, including the empty-selection exception
          // and the early return.
          lJointureList.Free();
          lChampList.Free();
        }
        return lResult;
      }
    }
}
