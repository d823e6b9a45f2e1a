/*
 * Represents one model of a project: its settings, its source tables, joins, virtual links,
 * queries, WHERE and HAVING filters and output fields, read from an XML file on disk. The model's
 * owner is a connection, and that connection's owner is the project, so most methods reach
 * project-wide state (the DW connection, diffused folders, users, SVN) through two Owner steps.
 * Property setters store a value only when it differs and then call SetIsModified, whose argument
 * decides whether the last ETL dates are zeroed too. Charger either reads the file at once or,
 * when loading is deferred, keeps the load info until VerifierChargement runs it. Formula text is
 * resolved by InterpreterChampDansFormule for bracketed field references and by
 * ClassInterpreterArobase for @(...) expressions. CreerFiltreDeleteInsert rearranges the WHERE
 * filter tree and must be followed by LibererFiltreDeleteInsert to put it back.
 */
namespace mrModele {
  using System;

    public partial class TmrModele : TmrOwnerFormule {
      /// <summary>Writes what a kind of model adds to the model's file; a plain model adds nothing.</summary>
      protected internal virtual void InterneSauver(Borland.Vcl.IXMLNode aXMLNode)
      {
      }

      // The fields of the class (the Delphi interface section, which the conversion left out),
      // declared from their uses.
      protected internal global::mrChampBI.TmrChampBI FChampInsertUpdate;
      protected internal string FCheminDestination;
      protected internal global::Borland.Delphi.TDateTime FDateDernierETL;
      protected internal global::Borland.Delphi.TDateTime FDateDernierETLOK;
      protected internal global::Borland.Delphi.TDateTime FDateMAJ;
      protected internal string FDescription;
      protected internal global::mrConstante.TModeleDestinationType FDestinationType;
      protected internal global::mrConstante.TFrequenceMAJType FFrequenceMAJ;
      protected internal bool FIsCSVAvecLibelle;
      /// <summary>
      /// False while a load is postponed: Charger sets it false when FIsOverrideCharger is off and
      /// true once it reads the file, and VerifierChargement uses it to decide whether the
      /// postponed load still has to run.
      /// </summary>
      protected internal bool FIsCharged;
      /// <summary>
      /// Marks a model that loads data into a table; clearing it forces automatic SQL text, and it
      /// also changes the tree icons, IsDiffusable, IsMultiRequete and the delete-insert and
      /// insert-update checks.
      /// </summary>
      protected internal bool FIsChargement;
      protected internal bool FIsCompterLigne;
      protected internal bool FIsConserverIndex;
      protected internal bool FIsDisponible;
      protected internal bool FIsDistinct;
      protected internal bool FIsFermerConnexion;
      protected internal bool FIsForcerETL;
      protected internal bool FIsGererTimeOut;
      protected internal bool FIsInclureSourceETL;
      /// <summary>
      /// Set only by the constructor; when true the table, join, virtual-link and query lists are
      /// never created, and Charger skips every XML section that would fill them.
      /// </summary>
      protected internal bool FIsLight;
      /// <summary>
      /// Raised by SetIsModified and set by Charger to whether any value could not be read;
      /// SaisirInstantane and RetablirInstantane save and restore it around temporary changes.
      /// </summary>
      protected internal bool FIsModified;
      protected internal bool FIsNommageAuto;
      /// <summary>
      /// When false, Charger does not read the file but only keeps the load info;
      /// VerifierChargement sets it true before loading.
      /// </summary>
      protected internal bool FIsOverrideCharger;
      protected internal bool FIsTexteAutomatiqueDeleteInsert;
      protected internal bool FIsTexteSQLAuto;
      protected internal bool FIsUtiliseAutreProprietaire;
      protected internal global::mrConstante.TModeInsertionType FModeInsertion;
      protected internal string FNomTableSQL;
      protected internal int FNombreMultiligne;
      protected internal global::mrConstante.TBeforeSupprimer FOnBeforeSupprimer;
      protected internal global::mrConstante.TFiltreOperateurType FOperateurDeleteInsert;
      protected internal int FPositionScrollHorizontal;
      protected internal int FPositionScrollVertical;
      /// <summary>
      /// Load info kept by Charger while loading is postponed, and handed back to Charger by
      /// VerifierChargement.
      /// </summary>
      protected internal global::mrConstante.TChargementInfo FPourChargementSecondaireChargementInfo;
      protected internal string FTexteDeleteInsert;
      protected internal string FTexteSQL;
      protected internal global::Borland.Delphi.TDateTime FTimeOut;
      protected internal string FValeurDeleteInsert2;
      /// <summary>
      /// Built in the constructor as a sorted list that ignores duplicates and is case sensitive,
      /// so its values stay unique and in order: a comma text "b,a,a" is read back as "a,b".
      /// </summary>
      protected internal global::Borland.Vcl.TStringList FValeurDeleteInsert;
      protected internal int FZoom;
      /// <summary>
      /// Non-null only between CreerFiltreDeleteInsert and LibererFiltreDeleteInsert, and only when
      /// the WHERE root had to be wrapped in a new group; it holds the former root so it can be
      /// restored.
      /// </summary>
      protected internal global::mrFiltre.TmrFiltreGroupe FmrAncienRacine;
      protected internal global::mrChampBI.TmrChampBIList FmrChampBIList;
      protected internal global::mrChampBI.TmrChampBI FmrChampDeleteInsert;
      /// <summary>
      /// Temporary criterion built by CreerFiltreDeleteInsert from the delete-insert field,
      /// operator and values, and freed by LibererFiltreDeleteInsert.
      /// </summary>
      protected internal global::mrFiltre.TmrFiltre FmrFiltreDeleteInsert;
      protected internal global::mrJointure.TmrJointureList FmrJointureList;
      protected internal global::mrJointure.TmrLienVirtuelList FmrLienVirtuelList;
      protected internal global::mrRequete.TmrRequeteList FmrRequeteList;
      protected internal global::mrTable.TmrTableList FmrTableList;

      /// <summary>
      /// Delphi sets are bit masks, so each flag is shifted to its ordinal bit; these two feed
      /// StringReplace as "replace all" and "replace all, ignoring case".
      /// </summary>
      private static readonly Borland.Vcl.TReplaceFlags cRemplacerTout = (Borland.Vcl.TReplaceFlags)(1 << (int)Borland.Vcl.TReplaceFlag.rfReplaceAll);
      private static readonly Borland.Vcl.TReplaceFlags cRemplacerToutIgnorerCasse = (Borland.Vcl.TReplaceFlags)((1 << (int)Borland.Vcl.TReplaceFlag.rfReplaceAll) | (1 << (int)Borland.Vcl.TReplaceFlag.rfIgnoreCase));
      private static readonly Borland.Vcl.TMsgDlgButtons cBoutonOK = (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK);
      /// <summary>
      /// Buttons Yes, No, No to all and Yes to all, used when asking whether a field missing from
      /// its table should be removed.
      /// </summary>
      private static readonly Borland.Vcl.TMsgDlgButtons cBoutonsOuiNonTous = (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbYes) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbNo) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbNoToAll) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbYesToAll));

      /// <summary>
      /// Puts the table name through the DW connection's delimiter, without library prefix; on
      /// AS400 the delimited library name is then placed in front with a slash, read from the
      /// connection's comma-text parameters.
      /// </summary>
      internal string GetNomTableSQLAvecDelim() {
        Borland.Vcl.TStringList lSL;
        System.String lResult;
        mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        // With no DW connection the bare name is returned, since there is no syntax to delimit it
        // with.
        if (lProjet.mrConnDW != null) {
          lResult = lProjet.mrConnDW.AjouterDelimTable(this.NomTableSQL(false));
        } else {
          lResult = this.NomTableSQL(false);
        }
        if ((lProjet.mrConnDW != null) && lProjet.mrConnDW.IsAS400()) {
          lSL = new Borland.Vcl.TStringList();
          lSL.CommaText = lProjet.mrConnDW.ParametreCommaText;
          System.String lBibliotheque = mrConnexion.TmrConnexion.ClassGetBibliothequeAS400(mrConnexion.TmrConnexion.ConnectionClass.Instance, lProjet.mrConnDW.IsUniDAC, lSL);
          lResult = lProjet.mrConnDW.AjouterDelimTable(lBibliotheque) + "/" + lResult;
          // The temporary list only serves to read the library parameter and is freed at once.
          lSL.Free();
        }
        return lResult;
      }
      /// <summary>
      /// True only for a model that does not load data and has two or more queries; one query or a
      /// loading model counts as single.
      /// </summary>
      internal System.Boolean GetIsMultiRequete() {
        System.Boolean lResult = (this.FIsChargement || (this.FmrRequeteList.Count <= 1)) ? false : true;
        return lResult;
      }
      internal System.String GetValeurDeleteInsertCommaText() {
        System.String lResult;
        lResult = this.FValeurDeleteInsert.CommaText;
        return lResult;
      }
      /// <summary>
      /// The owner is seen as changed whenever the stored owner and the edited owner differ;
      /// Charger sets both to the same value.
      /// </summary>
      internal System.Boolean GetIsProprietaireModified() {
        System.Boolean lResult = (this.FProprietaire == this.FProprietaireModifie) ? false : true;
        return lResult;
      }
      /// <summary>
      /// The stored row count is used only when the DW connection supports multi-row inserts;
      /// otherwise the default count is returned whatever was stored.
      /// </summary>
      internal System.Int32 GetNombreMultiligne() {
        System.Int32 lResult;
        if (((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).mrConnDW.IsSupporteInsertionMultiLigne()) {
          lResult = this.FNombreMultiligne;
        } else {
          lResult = mrConstante.Units.mrConstante.cDefautNombreMultiligne;
        }
        return lResult;
      }
      /// <summary>
      /// Each setter below stores only on a real change, then marks the model modified; passing
      /// false keeps the last ETL dates, passing true zeroes them.
      /// </summary>
      internal void SetDescription([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FDescription != Value) {
          this.FDescription = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// The destination path passes true, so changing it clears the last ETL dates.
      /// </summary>
      internal void SetCheminDestination([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FCheminDestination != Value) {
          this.FCheminDestination = Value;
          this.SetIsModified(true);
        }
      }
      internal void SetIsGererTimeOut([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsGererTimeOut != Value) {
          this.FIsGererTimeOut = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsInclureSourceETL([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsInclureSourceETL != Value) {
          this.FIsInclureSourceETL = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsCompterLigne([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsCompterLigne != Value) {
          this.FIsCompterLigne = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsCSVAvecLibelle([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsCSVAvecLibelle != Value) {
          this.FIsCSVAvecLibelle = Value;
          this.SetIsModified(true);
        }
      }
      internal void SetIsNommageAuto([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsNommageAuto != Value) {
          this.FIsNommageAuto = Value;
          this.SetIsModified(true);
        }
      }
      internal void SetIsDistinct([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsDistinct != Value) {
          this.FIsDistinct = Value;
          this.SetIsModified(true);
        }
      }
      /// <summary>
      /// Turning loading off forces automatic SQL text, which also drops any hand-written SQL text.
      /// </summary>
      internal void SetIsChargement([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsChargement != Value) {
          this.FIsChargement = Value;
          if (!this.FIsChargement) {
            this.SetIsTexteSQLAuto(true);
          }
          this.SetIsModified(true);
        }
      }
      internal void SetZoom([System.Runtime.InteropServices.In]System.Int32 Value) {
        if (this.FZoom != Value) {
          this.FZoom = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetTimeOut([System.Runtime.InteropServices.In][Borland.Delphi.TTime]Borland.Delphi.TDateTime Value) {
        if (this.FTimeOut != Value) {
          this.FTimeOut = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// Only the day part is compared, so a new value on the same day as the stored one is ignored
      /// and the time is not updated.
      /// </summary>
      internal void SetDateMAJ([System.Runtime.InteropServices.In]Borland.Delphi.TDateTime Value) {
        if (Borland.Vcl.Units.DateUtils.DateOf(this.FDateMAJ) != Borland.Vcl.Units.DateUtils.DateOf(Value)) {
          this.FDateMAJ = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetFrequenceMAJ([System.Runtime.InteropServices.In]mrConstante.TFrequenceMAJType Value) {
        if (this.FFrequenceMAJ != Value) {
          this.FFrequenceMAJ = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetModeInsertion([System.Runtime.InteropServices.In]mrConstante.TModeInsertionType Value) {
        if (this.FModeInsertion != Value) {
          this.FModeInsertion = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// Choosing CSV output withdraws the model from every diffused folder; any other destination
      /// only stores the value.
      /// </summary>
      internal void SetDestinationType([System.Runtime.InteropServices.In]mrConstante.TModeleDestinationType Value) {
        if (this.FDestinationType != Value) {
          this.FDestinationType = Value;
          if (Value == mrConstante.TModeleDestinationType.iCSV) {
            System.Int32 i;
            System.Int32 loop;
            mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
            // Both lists are loaded from the project first, so the removal below works on current
            // data.
            lProjet.ChargerDossierDiffuseList();
            lProjet.ChargerUtilisateurList(false, false);
            // Nothing is rewritten when no diffused folder holds this model.
            if ((lProjet.mrDossierDiffuseList != null) && lProjet.mrDossierDiffuseList.HasModele(this)) {
              loop = lProjet.mrDossierDiffuseList.Count - 1;
              for (i = 0; i <= loop; i++) {
                lProjet.mrDossierDiffuseList[i].RetirerModele(this);
              }
              // The user list is saved only when the folder list was saved.
              if (lProjet.SauverDossierDiffuseList()) {
                lProjet.SauverUtilisateurList(null, true, false);
              }
            }
          }
          this.SetIsModified(true);
        }
      }
      /// <summary>
      /// The new date is stored, then copied to every DW table, in any model of the DW connection,
      /// whose source model is this one.
      /// </summary>
      internal void SetDateDernierETL([System.Runtime.InteropServices.In]Borland.Delphi.TDateTime Value) {
        if (this.FDateDernierETL != Value) {
          System.Int32 i;
          System.Int32 loop;
          System.Int32 i2;
          System.Int32 loop2;
          mrProjet.TmrProjet lProjet;
          this.FDateDernierETL = Value;
          // False is passed because true would zero the date just stored.
          this.SetIsModified(false);
          lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
          loop = lProjet.mrConnDW.mrModeleList.Count - 1;
          for (i = 0; i <= loop; i++) {
            loop2 = lProjet.mrConnDW.mrModeleList[i].mrTableList.Count - 1;
            for (i2 = 0; i2 <= loop2; i2++) {
              // The cast assumes every table of a DW connection model is a DW table.
              if (((mrTableDW.TmrTableDW)lProjet.mrConnDW.mrModeleList[i].mrTableList[i2]).mrModeleSource == this) {
                ((mrTableDW.TmrTableDW)lProjet.mrConnDW.mrModeleList[i].mrTableList[i2]).DateDernierETL = Value;
              }
            }
          }
        }
      }
      internal void SetDateDernierETLOK([System.Runtime.InteropServices.In]Borland.Delphi.TDateTime Value) {
        if (this.FDateDernierETLOK != Value) {
          System.Int32 i;
          System.Int32 loop;
          System.Int32 i2;
          System.Int32 loop2;
          mrProjet.TmrProjet lProjet;
          this.FDateDernierETLOK = Value;
          // False is passed because true would zero the ETL dates, including the one just stored.
          this.SetIsModified(false);
          lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
          loop = lProjet.mrConnDW.mrModeleList.Count - 1;
          for (i = 0; i <= loop; i++) {
            loop2 = lProjet.mrConnDW.mrModeleList[i].mrTableList.Count - 1;
            for (i2 = 0; i2 <= loop2; i2++) {
              if (((mrTableDW.TmrTableDW)lProjet.mrConnDW.mrModeleList[i].mrTableList[i2]).mrModeleSource == this) {
                ((mrTableDW.TmrTableDW)lProjet.mrConnDW.mrModeleList[i].mrTableList[i2]).DateDernierETL = Value;
              }
            }
          }
        }
      }
      /// <summary>
      /// Switching to automatic SQL drops the stored text, so SQL will always generate it;
      /// switching off keeps the text empty until SetTexteSQL fills it.
      /// </summary>
      internal void SetIsTexteSQLAuto([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsTexteSQLAuto != Value) {
          this.FIsTexteSQLAuto = Value;
          if (this.FIsTexteSQLAuto) {
            this.FTexteSQL = "";
          }
          this.SetIsModified(true);
        }
      }
      internal void SetIsFermerConnexion([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsFermerConnexion != Value) {
          this.FIsFermerConnexion = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetChampDeleteInsert([System.Runtime.InteropServices.In]mrChampBI.TmrChampBI Value) {
        if (!object.Equals(this.FmrChampDeleteInsert, Value)) {
          this.FmrChampDeleteInsert = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetOperateurDeleteInsert([System.Runtime.InteropServices.In]mrConstante.TFiltreOperateurType Value) {
        if (this.FOperateurDeleteInsert != Value) {
          this.FOperateurDeleteInsert = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// The comparison is on the comma text, so setting the same values in another order counts as
      /// a change, and the sorted list stores them in its own order.
      /// </summary>
      internal void SetValeurDeleteInsertCommaText([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FValeurDeleteInsert.CommaText != Value) {
          this.FValeurDeleteInsert.CommaText = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetValeurDeleteInsert2([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FValeurDeleteInsert2 != Value) {
          this.FValeurDeleteInsert2 = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsTexteAutomatiqueDeleteInsert([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsTexteAutomatiqueDeleteInsert != Value) {
          this.FIsTexteAutomatiqueDeleteInsert = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetTexteDeleteInsert([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FTexteDeleteInsert != Value) {
          this.FTexteDeleteInsert = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsDisponible([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsDisponible != Value) {
          this.FIsDisponible = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetIsConserverIndex([System.Runtime.InteropServices.In]System.Boolean Value) {
        if (this.FIsConserverIndex != Value) {
          this.FIsConserverIndex = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetNombreMultiligne([System.Runtime.InteropServices.In]System.Int32 Value) {
        if (this.FNombreMultiligne != Value) {
          this.FNombreMultiligne = Value;
          this.SetIsModified(false);
        }
      }
      internal void SetChampInsertUpdate([System.Runtime.InteropServices.In]mrChampBI.TmrChampBI Value) {
        if (!object.Equals(this.FChampInsertUpdate, Value)) {
          this.FChampInsertUpdate = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// A plain model reports the simple nature; kinds of model override this.
      /// </summary>
      protected internal virtual mrConstante.TModeleNature GetNature() {
        mrConstante.TModeleNature lResult = mrConstante.TModeleNature.mnSimple;
        return lResult;
      }
      /// <summary>
      /// Returns the answer used by MajmrChampList: 10 without asking during an ETL run or when the
      /// preferences do not ask for confirmation, otherwise the button chosen in a Yes/No/No to
      /// all/Yes to all dialog naming the field and table.
      /// </summary>
      protected internal virtual System.Int32 GetIsChampInexistantASuppr(System.Boolean aIsETL, System.String aNomTable, System.String aNomChamp) {
        System.Int32 lResult;
        if (aIsETL) {
          lResult = 10;
        } else if (!((mrProjetData.TmrProjetData)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).mrPreferenceData.IsConfirmerSuppression) {
          lResult = 10;
        } else {
          lResult = mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTableVVSuppr, new System.Object[] {
          aNomChamp, aNomTable}), Borland.Vcl.TMsgDlgType.mtConfirmation, cBoutonsOuiNonTous, 0);
        }
        return lResult;
      }
      /// <summary>
      /// A plain model reads nothing of its own from the XML root; Charger calls this before
      /// reading the common keys.
      /// </summary>
      protected internal virtual void InterneCharger([System.Runtime.InteropServices.In]Borland.Vcl.IXMLNode aXMLNode, mrComponent.TGererErreurChargement aGererErreurChargement) {
      }
      /// <summary>
      /// Renames the model, its file and, when naming is automatic, its SQL table; a name that is
      /// not allowed as a file name is ignored without error.
      /// </summary>
      protected internal override void SetNom([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FNom != Value) {
          if (mrCommun.Units.mrCommun.IsNomFichierAutorise(Value)) {
            // The tree name (connection name, slash, model name) must be unique in the list, so a
            // clash throws before anything changes.
            if (((TmrModeleList)this.FList).IndexOfNomArbre(this.NomArbre(Value), null) != -1) {
              throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ModExistChanger);
            } else {
              mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
              System.Boolean lIsLibererAncienneTableSQL;
              // Whether the old automatic table exists is checked before the rename, because
              // afterwards the name points at the new table; any error in the check counts as no
              // table.
              try {
                if (this.FIsNommageAuto) {
                  lIsLibererAncienneTableSQL = lProjet.mrConnDW.IsTableBDExist(this.NomTableSQL(true));
                } else {
                  lIsLibererAncienneTableSQL = false;
                }
              } catch (System.Exception) {
                lIsLibererAncienneTableSQL = false;
              }
              System.String lAncienNomFichier;
              System.String lAncienNomTableSQL;
              System.String lAncienNomLibelle;
              // The old file path, table name and label are taken before FNom changes, since
              // CheminModele and NomTableSQL are built from FNom.
              lAncienNomFichier = this.CheminModele();
              lAncienNomTableSQL = this.NomTableSQL(true);
              lAncienNomLibelle = this.FNom;
              this.FNom = Value;
              // With automatic naming a new, unique table name is generated, which also zeroes the
              // ETL dates through SetIsModified(true).
              if (this.IsNommageAuto) {
                this.RegenererNomTableSQL(true);
              }
              // Under SVN the file is copied, the old path deleted and the new one added;
              // otherwise the file is just renamed on disk.
              if (lProjet.IsSVN) {
                Borland.Vcl.Units.Windows.CopyFile(lAncienNomFichier, this.CheminModele(), false);
                lProjet.SVNDelete(lAncienNomFichier);
                lProjet.SVNAdd(this.CheminModele());
              } else {
                Borland.Vcl.Units.SysUtils.RenameFile(lAncienNomFichier, this.CheminModele());
              }
              // Child models show this model as a table, so their visual tables are renamed from
              // the old label to the new name.
              if (this.HasModeleEnfant()) {
                lProjet.mrConnDW.RenommerVisuelTableModele(this, lAncienNomLibelle, this.FNom);
              }
              // The old table is dropped only if it existed before the rename and naming is still
              // automatic.
              if (lIsLibererAncienneTableSQL && this.FIsNommageAuto) {
                lProjet.mrConnDW.SupprimerTableBD(lAncienNomTableSQL, this, true, false);
              }
            }
          }
        }
      }
      /// <summary>
      /// The permission check in SetIsModified runs before the new owner is stored.
      /// </summary>
      protected internal override void SetProprietaire([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FProprietaire != Value) {
          this.SetIsModified(false);
          this.FProprietaire = Value;
        }
      }
      protected internal override void SetProprietaireModifie([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FProprietaireModifie != Value) {
          this.FProprietaireModifie = Value;
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// Builds a fresh field list for the table by asking the owning connection to read its
      /// columns; the caller owns the returned list.
      /// </summary>
      protected internal virtual mrChamp.TmrChampList GetChampList(mrTable.TmrTable aTable) {
        mrChamp.TmrChampList lResult = new mrChamp.TmrChampList();
        ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).RemplirChampList(aTable, aTable.NomTable, lResult);
        return lResult;
      }
      /// <summary>
      /// The comma text is compared with the current one, so only a real change reaches the base
      /// setter and marks the model modified.
      /// </summary>
      protected internal override void SetmrTraductionListCommaText([System.Runtime.InteropServices.In]System.String Value) {
        if (this.GetmrTraductionListCommaText() != Value) {
          base.SetmrTraductionListCommaText(Value);
          this.SetIsModified(false);
        }
      }
      /// <summary>
      /// Creates the model with every setting at its default; the owner passed in is the
      /// connection, and its owner, the project, gives the current user as the model's owner.
      /// </summary>
      public TmrModele(System.ComponentModel.Component aOwner, TmrModeleList aList, System.String aNom, System.Boolean aIsLight) :
              base(aOwner, aList, aNom) {
        this.FIsLight = aIsLight;
        this.FmrChampBIList = new mrChampBI.TmrChampBIList();
        // Light models get only the output field list; the table, join, virtual-link and query
        // lists stay null.
        if (!this.FIsLight) {
          this.FmrTableList = new mrTable.TmrTableList();
          this.FmrJointureList = new mrJointure.TmrJointureList();
          this.FmrLienVirtuelList = new mrJointure.TmrLienVirtuelList();
          this.FmrRequeteList = new mrRequete.TmrRequeteList();
        }
        this.FDescription = "";
        this.FTimeOut = mrConstante.Units.mrConstante.cDefautTimeOut;
        this.FIsGererTimeOut = mrConstante.Units.mrConstante.cDefautIsGererTimeOut;
        this.FDateDernierETL = (Borland.Delphi.TDateTime)0;
        this.FDateDernierETLOK = (Borland.Delphi.TDateTime)0;
        this.FTexteSQL = "";
        this.FIsTexteSQLAuto = mrConstante.Units.mrConstante.cDefautIsTexteSQLAuto;
        this.FIsDistinct = mrConstante.Units.mrConstante.cDefautModeleIsDistinct;
        this.FIsChargement = mrConstante.Units.mrConstante.cDefautIsChargement;
        this.FModeInsertion = mrConstante.Units.mrConstante.cDefautModeInsertion;
        this.FIsNommageAuto = mrConstante.Units.mrConstante.cDefautIsNommageAuto;
        this.FZoom = mrConstante.Units.mrConstante.cDefautZoom;
        this.FFrequenceMAJ = mrConstante.Units.mrConstante.cDefautFrequenceMAJ;
        this.FDateMAJ = (Borland.Delphi.TDateTime)0;
        this.FPositionScrollHorizontal = mrConstante.Units.mrConstante.cDefautPositionScrollHorizontal;
        this.FPositionScrollVertical = mrConstante.Units.mrConstante.cDefautPositionScrollVertical;
        this.FIsInclureSourceETL = mrConstante.Units.mrConstante.cDefautIsInclureSourceETL;
        this.FIsModified = false;
        this.FDestinationType = mrConstante.Units.mrConstante.cDefautDestinationType;
        this.FIsCSVAvecLibelle = mrConstante.Units.mrConstante.cDefautIsCSVAvecLibelle;
        this.FIsCompterLigne = mrConstante.Units.mrConstante.cDefautIsCompterLigne;
        this.FIsFermerConnexion = mrConstante.Units.mrConstante.cDefautIsFermerConnexion;
        this.FIsConserverIndex = mrConstante.Units.mrConstante.cDefautIsConserverIndex;
        this.FmrFiltreDeleteInsert = null;
        this.FmrAncienRacine = null;
        this.FmrChampDeleteInsert = null;
        this.FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
        this.FIsTexteAutomatiqueDeleteInsert = mrConstante.Units.mrConstante.cDefautIsTexteAutomatiqueDeleteInsert;
        this.FTexteDeleteInsert = "";
        this.FChampInsertUpdate = null;
        this.FValeurDeleteInsert = new Borland.Vcl.TStringList();
        // Sorted, duplicates ignored and case sensitive: the value list keeps one copy of each
        // string in order.
        this.FValeurDeleteInsert.Sorted = true;
        this.FValeurDeleteInsert.Duplicates = Borland.Vcl.TDuplicates.dupIgnore;
        this.FValeurDeleteInsert.CaseSensitive = true;
        this.FValeurDeleteInsert2 = "";
        this.FProprietaire = ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(aOwner)).mrUtilisateur.Nom;
        // Owner and edited owner start equal, so IsProprietaireModified is false for a new model.
        this.FProprietaireModifie = this.FProprietaire;
        this.FIsDisponible = mrConstante.Units.mrConstante.cDefautModeleIsDisponible;
        this.FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
        this.FIsOverrideCharger = mrConstante.Units.mrConstante.cDefautIsOverrideCharger;
        this.FIsForcerETL = false;
        this.FNombreMultiligne = mrConstante.Units.mrConstante.cDefautNombreMultiligne;
      }
      /// <summary>
      /// Frees each child list that exists and clears its reference, then frees the value list
      /// before the base class releases the rest.
      /// </summary>
      public override void Liberer() {
        if (this.FmrJointureList != null) {
          this.FmrJointureList.Liberer();
          this.FmrJointureList = null;
        }
        if (this.FmrLienVirtuelList != null) {
          this.FmrLienVirtuelList.Liberer();
          this.FmrLienVirtuelList = null;
        }
        if (this.FmrChampBIList != null) {
          this.FmrChampBIList.Liberer();
          this.FmrChampBIList = null;
        }
        if (this.FmrTableList != null) {
          this.FmrTableList.Liberer();
          this.FmrTableList = null;
        }
        if (this.FmrRequeteList != null) {
          this.FmrRequeteList.Liberer();
        }
        this.FValeurDeleteInsert.Free();
        base.Liberer();
      }
      /// <summary>
      /// Deletes the model and everything that refers to it: its child objects, its place in
      /// diffused folders and user rights, its SVN entry and its file.
      /// </summary>
      public override void Supprimer() {
        // While the deletion runs the project is flagged as deleting a model, and saving users is
        // turned off so child deletions only request it instead of saving each time.
        if (Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)) is mrProjetData.TmrProjetData) {
          ((mrProjetData.TmrProjetData)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSuppressionModeleEC = true;
          ((mrProjetData.TmrProjetData)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSauverUtilisateurList = false;
        }
        mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        // Folder and user lists are loaded unless the project is still loading, so the clean-up
        // below has data to work on.
        if (!lProjet.IsEnChargement) {
          lProjet.ChargerDossierDiffuseList();
          lProjet.ChargerUtilisateurList(false, false);
        }
        // The handler runs before any child list is touched, so it still sees the whole model.
        if (this.FOnBeforeSupprimer != null) {
          this.FOnBeforeSupprimer(this);
        }
        this.FmrFiltreWhere.Supprimer();
        this.FmrFiltreWhere = null;
        this.FmrFiltreHaving.Supprimer();
        this.FmrFiltreHaving = null;
        this.FmrJointureList.Supprimer();
        this.FmrJointureList = null;
        this.FmrLienVirtuelList.Supprimer();
        this.FmrLienVirtuelList = null;
        // The flag set above is cleared in finally, so an exception from a child list does not
        // leave the project marked as deleting.
        try {
          this.FmrChampBIList.Supprimer();
          this.FmrChampBIList = null;
          this.FmrRequeteList.Supprimer();
          this.FmrRequeteList = null;
          this.mrTableList.Supprimer();
          this.FmrTableList = null;
        } finally {
          if (Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)) is mrProjetData.TmrProjetData) {
            ((mrProjetData.TmrProjetData)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSuppressionModeleEC = false;
          }
        }
        // If a child deletion asked for the user list to be saved, it is saved once here and the
        // request cleared.
        if ((lProjet is mrProjetData.TmrProjetData) && ((mrProjetData.TmrProjetData)lProjet).IsSauverUtilisateurList) {
          lProjet.SauverUtilisateurList(null, false, false);
          ((mrProjetData.TmrProjetData)lProjet).IsSauverUtilisateurList = false;
        }
        lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        System.Int32 i;
        System.Int32 i2;
        System.Int32 loop;
        if ((lProjet != null) && (lProjet.mrDossierDiffuseList != null)) {
          loop = lProjet.mrDossierDiffuseList.Count - 1;
          for (i = 0; i <= loop; i++) {
            // The model is removed from every diffused folder's model list.
            lProjet.mrDossierDiffuseList[i].mrModeleList.Remove(this);
          }
        }
        if ((lProjet != null) && (lProjet.mrUtilisateurList != null)) {
          loop = lProjet.mrUtilisateurList.Count - 1;
          for (i = 0; i <= loop; i++) {
            // Runs backwards because deleting a right removes it from the list being walked.
            for (i2 = lProjet.mrUtilisateurList[i].mrModeleAutoriseList.Count - 1; i2 >= 0; i2--) {
              if (lProjet.mrUtilisateurList[i].mrModeleAutoriseList[i2].mrModele == this) {
                lProjet.mrUtilisateurList[i].mrModeleAutoriseList[i2].Supprimer();
              }
            }
          }
        }
        if (lProjet.IsSVN) {
          lProjet.SVNDelete(this.CheminModele());
        }
        // The file is deleted, into the recycle bin when the project asks for it.
        mrCommun.Units.mrCommun.SupprimerFichier(this.CheminModele(), ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSupprimerDansCorbeille());
        base.Supprimer();
      }
      /// <summary>
      /// Raises the zoom by one and resizes each table's visual from the old level to the new one;
      /// there is no upper limit here.
      /// </summary>
      public void ZoomPlus() {
        System.Int32 i;
        System.Int32 loop;
        this.Zoom = this.Zoom + 1;
        loop = this.mrTableList.Count - 1;
        for (i = 0; i <= loop; i++) {
          this.mrTableList[i].mrVisuelTable.Redimensionner(this.Zoom - 1, this.Zoom);
        }
      }
      public void ZoomMoins() {
        System.Int32 i;
        System.Int32 loop;
        // The zoom is never lowered by this method once it reaches 4; above 4 each call lowers it
        // by one and resizes the visuals.
        if (this.Zoom != 4) {
          this.Zoom = this.Zoom - 1;
          loop = this.mrTableList.Count - 1;
          for (i = 0; i <= loop; i++) {
            this.mrTableList[i].mrVisuelTable.Redimensionner(this.Zoom + 1, this.Zoom);
          }
        }
      }
      /// <summary>
      /// Reads the model from its XML file, falling back to defaults and counting read errors; when
      /// loading is not yet wanted it only stores the load info.
      /// </summary>
      public void Charger(mrConstante.TChargementInfo aChargementInfo, System.Boolean aIsAvecAvertissementVersion, mrComponent.TGererErreurChargement aGererErreurChargement) {
        // With override off this branch is skipped and the else branch postpones loading;
        // VerifierChargement turns it on.
        if (this.FIsOverrideCharger) {
          this.FIsCharged = true;
          // A missing file leaves the model as it was, but IsCharged is already true.
          if (aChargementInfo.IsStream || Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
            System.Boolean lIsErreurMsg;
            Borland.Vcl.TXMLDocument lXml;
            Borland.Vcl.IXMLNodeList lNoeuds;
            Borland.Vcl.IXMLNode lXMLNode;
            Borland.Vcl.TStringList lSL;
            System.String lTempValeur;
            System.Int32 i, i2, loop, loop2;
            mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
            lXml = new Borland.Vcl.TXMLDocument(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this)));
            lXml.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXml.Active = true;
            // The file is loaded only when the info is not a stream; a read error is logged when
            // the journal is on and re-raised with the file name.
            if (!aChargementInfo.IsStream) {
              try {
                lXml.LoadFromFile(aChargementInfo.Fichier);
              } catch (System.Exception lE) {
                if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL) {
                  mrCommun.Units.mrCommun.Journal(lE.Message);
                }
                throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new System.Object[] {
                aChargementInfo.Fichier}), lE.Message);
              }
            }
            // The name comes from the load info, not from the file, and is set directly so no
            // rename or file move happens.
            this.FNom = aChargementInfo.Nom;
            // Kinds of model read their own keys first through this override.
            this.InterneCharger(lXml.DocumentElement, aGererErreurChargement);
            lIsErreurMsg = false;
            // The warning shows at most once per project: it needs a non-SDK build, a caller
            // asking for it, no earlier warning, a version attribute, and the first five
            // characters of the program version sorting ordinally before those of the file.
            if (!mrCommun.Units.mrCommun.mrCommun_IsSDK && aIsAvecAvertissementVersion && !lProjet.IsAvertissementVersionModeleDejaFait && lXml.DocumentElement.HasAttribute(mrConstante.Units.mrConstante.cCleVersion) && (string.CompareOrdinal(Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5), Borland.Vcl.Units.StrUtils.LeftStr(System.Convert.ToString(lXml.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5)) < 0)) {
              lProjet.IsAvertissementVersionModeleDejaFait = true;
              // With an error handler the message goes to it; otherwise a dialog is shown.
              if (aGererErreurChargement != null) {
                aGererErreurChargement(this, Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleCreeVersionSuperieure, new System.Object[] {
                Borland.Vcl.Units.StrUtils.LeftStr(System.Convert.ToString(lXml.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)}));
              } else {
                mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleCreeVersionSuperieure, new System.Object[] {
                Borland.Vcl.Units.StrUtils.LeftStr(System.Convert.ToString(lXml.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              }
            }
            lNoeuds = lXml.DocumentElement.ChildNodes;
            try {
              // Dates are stored as floating-point numbers; parsing is tried as is, then with both
              // '.' and ',' changed to the local decimal separator, then as a date-time text, and
              // only then set to 0 with a message.
              this.FDateDernierETL = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETL].Text);
            } catch (System.Exception) {
              try {
                // Example: on a system whose separator is a comma, "45123.5" fails the first parse
                // and becomes "45123,5" here.
                this.FDateDernierETL = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETL].Text, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout), ",", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout));
              } catch (System.Exception) {
                try {
                  this.FDateDernierETL = Borland.Vcl.Units.SysUtils.StrToDateTime(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETL].Text);
                } catch (System.Exception) {
                  mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDateDernierETL, new System.Object[] {
                  this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                  this.FDateDernierETL = (Borland.Delphi.TDateTime)0;
                  lIsErreurMsg = true;
                }
              }
            }
            // An empty OK date is taken from the last ETL date read just above, so this order of
            // reads is needed.
            if (string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETLOK].Text)) {
              this.FDateDernierETLOK = this.FDateDernierETL;
            } else {
              try {
                this.FDateDernierETLOK = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETLOK].Text);
              } catch (System.Exception) {
                try {
                  this.FDateDernierETLOK = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETLOK].Text, ".", Borland.Vcl.Units.SysUtils.DecimalSeparator, cRemplacerTout), ",", Borland.Vcl.Units.SysUtils.DecimalSeparator, cRemplacerTout));
                } catch (System.Exception) {
                  try {
                    this.FDateDernierETLOK = Borland.Vcl.Units.SysUtils.StrToDateTime(lNoeuds[mrConstante.Units.mrConstante.cCleDateDernierETLOK].Text);
                  } catch (System.Exception) {
                    mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDateDernierETL, new System.Object[] {
                    this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                    this.FDateDernierETLOK = (Borland.Delphi.TDateTime)0;
                    lIsErreurMsg = true;
                  }
                }
              }
            }
            // Booleans read with StrToBoolDef fall back to their default without a message and
            // without counting an error.
            this.FIsNommageAuto = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsNommageAuto].Text, mrConstante.Units.mrConstante.cDefautIsNommageAuto, false);
            try {
              this.FNomTableSQL = lNoeuds[mrConstante.Units.mrConstante.cCleNomTable].Text;
            } catch (System.Exception) {
              lIsErreurMsg = true;
            }
            // A missing table name is regenerated without checking uniqueness, so the model is not
            // marked modified here.
            if (string.IsNullOrEmpty(this.FNomTableSQL)) {
              this.RegenererNomTableSQL(false);
            }
            try {
              this.FDescription = lNoeuds[mrConstante.Units.mrConstante.cCleDescription].Text;
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDescriptionMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FDescription = "";
              lIsErreurMsg = true;
            }
            try {
              this.FTimeOut = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lNoeuds[mrConstante.Units.mrConstante.cCleTimeOut].Text);
            } catch (System.Exception) {
              try {
                this.FTimeOut = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(lNoeuds[mrConstante.Units.mrConstante.cCleTimeOut].Text, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout), ",", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout));
              } catch (System.Exception) {
                try {
                  this.FTimeOut = Borland.Vcl.Units.SysUtils.StrToDateTime(lNoeuds[mrConstante.Units.mrConstante.cCleTimeOut].Text);
                } catch (System.Exception) {
                  mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireTimeOut, new System.Object[] {
                  this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                  this.FTimeOut = mrConstante.Units.mrConstante.cDefautTimeOut;
                  lIsErreurMsg = true;
                }
              }
            }
            this.FIsGererTimeOut = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsGererTimeOut].Text, mrConstante.Units.mrConstante.cDefautIsGererTimeOut, false);
            try {
              this.FFrequenceMAJ = (mrConstante.TFrequenceMAJType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFrequenceMAJType), lNoeuds[mrConstante.Units.mrConstante.cCleFrequenceMAJ].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireFreqMAJMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FFrequenceMAJ = mrConstante.Units.mrConstante.cDefautFrequenceMAJ;
              lIsErreurMsg = true;
            }
            try {
              this.FDateMAJ = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lNoeuds[mrConstante.Units.mrConstante.cCleDateMAJ].Text);
            } catch (System.Exception) {
              try {
                this.FDateMAJ = (Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(lNoeuds[mrConstante.Units.mrConstante.cCleDateMAJ].Text, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout), ",", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), cRemplacerTout));
              } catch (System.Exception) {
                try {
                  this.FDateMAJ = Borland.Vcl.Units.SysUtils.StrToDateTime(lNoeuds[mrConstante.Units.mrConstante.cCleDateMAJ].Text);
                } catch (System.Exception) {
                  mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDateMAJMod, new System.Object[] {
                  this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                  this.FDateMAJ = (Borland.Delphi.TDateTime)0;
                  lIsErreurMsg = true;
                }
              }
            }
            try {
              // Line breaks and tabs are stored as the text "#13#10" and "#9" and turned back into
              // real characters.
              this.FTexteSQL = Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.StringReplace(lNoeuds[mrConstante.Units.mrConstante.cCleTexteSQL].Text, "#13#10", "\r\n", cRemplacerTout), "#9", "\t", cRemplacerTout);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireReqSQLMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FTexteSQL = "";
              lIsErreurMsg = true;
            }
            // With no stored flag, SQL is automatic exactly when no SQL text was read.
            if (string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleIsTexteSQLAuto].Text)) {
              this.FIsTexteSQLAuto = string.IsNullOrEmpty(this.FTexteSQL);
            } else {
              this.FIsTexteSQLAuto = Borland.Vcl.Units.SysUtils.StrToBool(lNoeuds[mrConstante.Units.mrConstante.cCleIsTexteSQLAuto].Text, false);
            }
            try {
              this.FIsDistinct = Borland.Vcl.Units.SysUtils.StrToBool(lNoeuds[mrConstante.Units.mrConstante.cCleIsDistinct].Text, false);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDistinctMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FIsDistinct = mrConstante.Units.mrConstante.cDefautModeleIsDistinct;
              lIsErreurMsg = true;
            }
            try {
              this.FIsChargement = Borland.Vcl.Units.SysUtils.StrToBool(lNoeuds[mrConstante.Units.mrConstante.cCleIsChargement].Text, false);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireChargementMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FIsChargement = mrConstante.Units.mrConstante.cDefautIsChargement;
              lIsErreurMsg = true;
            }
            // This value is read only for DW models.
            if (this is mrModeleDW.TmrModeleDW) {
              try {
                this.FIsInclureSourceETL = Borland.Vcl.Units.SysUtils.StrToBool(lNoeuds[mrConstante.Units.mrConstante.cCleIsInclureSourceETL].Text, false);
              } catch (System.Exception) {
                mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireIsInclureSourceETL, new System.Object[] {
                this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                this.FIsInclureSourceETL = mrConstante.Units.mrConstante.cDefautIsInclureSourceETL;
                lIsErreurMsg = true;
              }
            }
            try {
              this.FModeInsertion = (mrConstante.TModeInsertionType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TModeInsertionType), lNoeuds[mrConstante.Units.mrConstante.cCleModeInsertion].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireModeInsertMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FModeInsertion = mrConstante.Units.mrConstante.cDefautModeInsertion;
              lIsErreurMsg = true;
            }
            try {
              this.FZoom = Borland.Vcl.Units.SysUtils.StrToInt(lNoeuds[mrConstante.Units.mrConstante.cCleZoom].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireZoomMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FZoom = mrConstante.Units.mrConstante.cDefautZoom;
              lIsErreurMsg = true;
            }
            try {
              this.FDestinationType = (mrConstante.TModeleDestinationType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TModeleDestinationType), lNoeuds[mrConstante.Units.mrConstante.cCleDestinationType].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireDestMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              // A destination that cannot be read falls back to DW, not to the constant default
              // used by the constructor.
              this.FDestinationType = mrConstante.TModeleDestinationType.iDW;
              lIsErreurMsg = true;
            }
            try {
              this.FCheminDestination = lNoeuds[mrConstante.Units.mrConstante.cCleCheminDestination].Text;
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireChemDestMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FCheminDestination = "";
              lIsErreurMsg = true;
            }
            this.FIsCSVAvecLibelle = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsCSVAvecLibelle].Text, mrConstante.Units.mrConstante.cDefautIsCSVAvecLibelle, false);
            try {
              this.FPositionScrollHorizontal = Borland.Vcl.Units.SysUtils.StrToInt(lNoeuds[mrConstante.Units.mrConstante.cClePositionScrollHorizontal].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLirePosHorzMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FPositionScrollHorizontal = mrConstante.Units.mrConstante.cDefautPositionScrollHorizontal;
              lIsErreurMsg = true;
            }
            try {
              this.FPositionScrollVertical = Borland.Vcl.Units.SysUtils.StrToInt(lNoeuds[mrConstante.Units.mrConstante.cClePositionScrollVertical].Text);
            } catch (System.Exception) {
              mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLirePosVertMod, new System.Object[] {
              this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
              this.FPositionScrollVertical = mrConstante.Units.mrConstante.cDefautPositionScrollVertical;
              lIsErreurMsg = true;
            }
            // Counting rows is not read from the file; it always restarts at its default.
            this.FIsCompterLigne = mrConstante.Units.mrConstante.cDefautIsCompterLigne;
            this.FIsFermerConnexion = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsFermerConnexion].Text, mrConstante.Units.mrConstante.cDefautIsFermerConnexion, false);
            if (string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleIsConserverIndex].Text)) {
              this.FIsConserverIndex = mrConstante.Units.mrConstante.cDefautIsConserverIndex;
            } else {
              this.FIsConserverIndex = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsConserverIndex].Text, mrConstante.Units.mrConstante.cDefautIsConserverIndex, false);
            }
            // An empty row count uses the default; a non-numeric one throws, since StrToInt is not
            // guarded here.
            if (string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleNombreMultiligne].Text)) {
              this.FNombreMultiligne = mrConstante.Units.mrConstante.cDefautNombreMultiligne;
            } else {
              this.FNombreMultiligne = Borland.Vcl.Units.SysUtils.StrToInt(lNoeuds[mrConstante.Units.mrConstante.cCleNombreMultiligne].Text);
            }
            // Child lists are emptied before the loop below refills them from the XML nodes.
            if (!this.FIsLight) {
              this.FmrJointureList.Vider();
              this.FmrChampBIList.Vider(false);
              this.FmrFiltreWhere.Vider();
              this.FmrFiltreHaving.Vider();
              this.FmrTableList.Vider(false);
            }
            this.FIsDisponible = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleModeleIsDisponible].Text, mrConstante.Units.mrConstante.cDefautModeleIsDisponible, false);
            // An empty owner falls back to the default owner, and the edited owner starts equal so
            // the owner is not seen as changed.
            if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleProprietaire].Text)) {
              this.FProprietaire = lNoeuds[mrConstante.Units.mrConstante.cCleProprietaire].Text;
            } else {
              this.FProprietaire = mrConstante.Units.mrConstante.cDefautModeleProprietaire;
            }
            this.FProprietaireModifie = this.FProprietaire;
            // Each child node is dispatched by its name; sections for tables, joins, links,
            // filters and queries are skipped for light models, while output fields are always
            // read.
            loop = lNoeuds.Count - 1;
            for (i = 0; i <= loop; i++) {
              lXMLNode = lNoeuds[i];
              if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleTableList) {
                if (!this.FIsLight) {
                  this.mrTableList.Charger(this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleVisuelTableList) {
                if (!this.FIsLight) {
                  this.mrTableList.Charger(this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleJointureList) {
                if (!this.FIsLight) {
                  // Only the join section reports read errors, which are added to the error flag.
                  lIsErreurMsg = this.mrJointureList.Charger(this, lXMLNode) | lIsErreurMsg;
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleVisuelJointureList) {
                if (!this.FIsLight) {
                  this.mrJointureList.Charger(this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleLienVirtuelList) {
                if (!this.FIsLight) {
                  this.FmrLienVirtuelList.Charger(this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleChampBIList) {
                this.FmrChampBIList.Charger(this, lXMLNode);
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleTmrFiltreList) {
                if (!this.FIsLight) {
                  // The existing WHERE filter is freed and replaced by the filter tree built from
                  // the node.
                  this.mrFiltreWhere.Liberer();
                  this.mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleTmrFiltreHaving) {
                if (!this.FIsLight) {
                  this.mrFiltreHaving.Liberer();
                  this.mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.Instance, this, lXMLNode);
                }
              } else if (lXMLNode.NodeName == mrConstante.Units.mrConstante.cCleRequeteList) {
                if (!this.FIsLight) {
                  this.FmrRequeteList.Charger(this, lXMLNode);
                }
              }
            }
            // After all sections are read the WHERE filter is updated, and visual tables are
            // zoomed to the stored level in the Data product outside the SDK.
            if (!this.FIsLight) {
              this.mrFiltreWhere.MAJ(true);
              if ((mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData) && !mrCommun.Units.mrCommun.mrCommun_IsSDK) {
                loop = this.mrTableList.Count - 1;
                for (i = 0; i <= loop; i++) {
                  this.mrTableList[i].mrVisuelTable.Zoomer(this.Zoom);
                }
              }
              // Each output field is registered as a destination of its source, so source fields
              // know which outputs use them.
              if (!(this is mrModeleConso.TmrModeleConso)) {
                loop = this.FmrChampBIList.Count - 1;
                for (i = 0; i <= loop; i++) {
                  if (this.FmrChampBIList[i].mrChampSource != null) {
                    this.FmrChampBIList[i].mrChampSource.mrChampDestList.Add(this.FmrChampBIList[i]);
                  }
                }
              } else {
                // In a consolidation model each non-group consolidated field is registered as a
                // destination of every one of its sources.
                loop = this.FmrChampBIList.Count - 1;
                for (i = 0; i <= loop; i++) {
                  if (!this.FmrChampBIList[i].IsGroupe && (this.FmrChampBIList[i] is mrChampConso.TmrChampConso)) {
                    loop2 = ((mrChampConso.TmrChampConso)this.FmrChampBIList[i]).mrChampSourceList.Count - 1;
                    for (i2 = 0; i2 <= loop2; i2++) {
                      ((mrChampConso.TmrChampConso)this.FmrChampBIList[i]).mrChampSourceList[i2].mrChampDestList.Add(this.FmrChampBIList[i]);
                    }
                  }
                }
              }
            }
            // Delete-insert and insert-update settings are read only in this mode; the output
            // fields must be loaded first because they are looked up by SQL name.
            if (mrCommun.Units.mrCommun.GetIsDataAndCo()) {
              if (string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleChampDeleteInsert].Text)) {
                this.FmrChampDeleteInsert = null;
              } else {
                // An SQL name that matches no output field leaves the field null, shows a message
                // and counts as an error.
                this.FmrChampDeleteInsert = this.FmrChampBIList.GetByNomSQL(lNoeuds[mrConstante.Units.mrConstante.cCleChampDeleteInsert].Text, true, false);
                if (this.FmrChampDeleteInsert == null) {
                  mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireChpSupprLigneInsert, new System.Object[] {
                  lNoeuds[mrConstante.Units.mrConstante.cCleChampDeleteInsert].Text, this.Nom}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
                  lIsErreurMsg = true;
                }
              }
              try {
                // An empty operator uses the default; one that cannot be parsed uses it too but
                // counts as an error.
                if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleOperateurDeleteInsert].Text)) {
                  this.FOperateurDeleteInsert = (mrConstante.TFiltreOperateurType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFiltreOperateurType), lNoeuds[mrConstante.Units.mrConstante.cCleOperateurDeleteInsert].Text);
                } else {
                  this.FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
                }
              } catch (System.Exception) {
                this.FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
                lIsErreurMsg = true;
              }
              // Values are read from the newer key and converted from numbers to dates for the
              // field's type; if the field is null or conversion gives null, the older key is read
              // instead.
              if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsertBis].Text)) {
                this.FValeurDeleteInsert.CommaText = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsertBis].Text;
                // This uses FmrChampDeleteInsert, which is resolved above. When its name was not
                // found or conversion gives null, the older key is read instead.
                lSL = (this.FmrChampDeleteInsert != null) ? mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(this.FValeurDeleteInsert, this.FmrChampDeleteInsert.TypeChamp) : null;
                if (lSL != null) {
                  this.FValeurDeleteInsert.CommaText = lSL.CommaText;
                  lSL.Free();
                } else {
                  try {
                    this.FValeurDeleteInsert.CommaText = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert].Text;
                  } catch (System.Exception) {
                  }
                }
              } else {
                try {
                  this.FValeurDeleteInsert.CommaText = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert].Text;
                } catch (System.Exception) {
                }
              }
              if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert2Bis].Text)) {
                lTempValeur = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert2Bis].Text;
                // The special values and an empty text are kept as they are; anything else is read
                // as a number and written as a date or date-time text.
                if ((lTempValeur == mrConstante.Units.mrConstante.cAll) || (lTempValeur == mrConstante.Units.mrConstante.cEmpty) || string.IsNullOrEmpty(lTempValeur)) {
                  this.FValeurDeleteInsert2 = lTempValeur;
                } else {
                  try {
                    // A field of any other type leaves the value unchanged; a null field throws,
                    // and the catch reads the older key.
                    switch (this.FmrChampDeleteInsert.TypeChamp) {
                    case mrConstante.TChampType.ftmrDateTime:
                      this.FValeurDeleteInsert2 = Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lTempValeur, mrCommun.Units.mrCommun.MyFormatSettings));
                      break;
                    case mrConstante.TChampType.ftmrDate:
                      this.FValeurDeleteInsert2 = Borland.Vcl.Units.SysUtils.DateToStr((Borland.Delphi.TDateTime)Borland.Vcl.Units.SysUtils.StrToFloat(lTempValeur, mrCommun.Units.mrCommun.MyFormatSettings));
                      break;
                    }
                  } catch (System.Exception) {
                    try {
                      this.FValeurDeleteInsert2 = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert2].Text;
                    } catch (System.Exception) {
                    }
                  }
                }
              } else {
                // Without the newer key the older key is read as is, and a read failure keeps the
                // current value.
                try {
                  this.FValeurDeleteInsert2 = lNoeuds[mrConstante.Units.mrConstante.cCleValeurDeleteInsert2].Text;
                } catch (System.Exception) {
                }
              }
              this.FIsTexteAutomatiqueDeleteInsert = Borland.Vcl.Units.SysUtils.StrToBoolDef(lNoeuds[mrConstante.Units.mrConstante.cCleIsTexteAutomatiqueDeleteInsert].Text, mrConstante.Units.mrConstante.cDefautIsTexteAutomatiqueDeleteInsert, false);
              // Hand-written delete-insert text is read only when automatic text is off; otherwise
              // it is cleared.
              if (!this.FIsTexteAutomatiqueDeleteInsert) {
                this.FTexteDeleteInsert = lNoeuds[mrConstante.Units.mrConstante.cCleTexteDeleteInsert].Text;
              } else {
                this.FTexteDeleteInsert = "";
              }
              // The field is looked up by SQL name first, then by name; when both keys are empty
              // the field keeps its current value.
              if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleNomSQLChampInsertUpdate].Text)) {
                this.FChampInsertUpdate = this.mrChampBIList.GetByNomSQL(lNoeuds[mrConstante.Units.mrConstante.cCleNomSQLChampInsertUpdate].Text, true, false);
              } else if (!string.IsNullOrEmpty(lNoeuds[mrConstante.Units.mrConstante.cCleNomChampInsertUpdate].Text)) {
                this.FChampInsertUpdate = this.mrChampBIList.GetByNom(lNoeuds[mrConstante.Units.mrConstante.cCleNomChampInsertUpdate].Text, true, true);
              }
            }
            // A model with any read error counts as modified, so the next save rewrites it with
            // valid values.
            this.FIsModified = lIsErreurMsg;
            this.FmrTraductionList.Clear();
            // Translations are rebuilt from the child nodes of the translation key, each giving an
            // id and a value.
            lXMLNode = lNoeuds[mrConstante.Units.mrConstante.cCleTraduction];
            loop = lXMLNode.ChildNodes.Count - 1;
            for (i = 0; i <= loop; i++) {
              this.FmrTraductionList.set_Values(System.Convert.ToString(lXMLNode.ChildNodes[i][mrConstante.Units.mrConstante.cCleId]), System.Convert.ToString(lXMLNode.ChildNodes[i][mrConstante.Units.mrConstante.cCleValeur]));
            }
            // An entry keyed "None" is moved to the constant key and removed, and the model is
            // marked modified without touching the ETL dates.
            if (this.FmrTraductionList.IndexOfName("None") != -1) {
              if (string.IsNullOrEmpty(this.FmrTraductionList.get_Values("Aucune"))) {
                this.FmrTraductionList.set_Values(mrConstante.Units.mrConstante.cAucune, this.FmrTraductionList.get_Values("None"));
              } else {
                this.FmrTraductionList.set_Values(mrConstante.Units.mrConstante.cAucune, this.FmrTraductionList.get_Values(mrResourceString.Units.mrResourceString.rs_Aucune));
              }
              this.FmrTraductionList.Delete(this.FmrTraductionList.IndexOfName("None"));
              this.SetIsModified(false);
            }
            lXml.Free();
          }
        } else {
          // Postponed load: the info is kept for VerifierChargement and the model is reported as
          // not loaded.
          this.FIsCharged = false;
          this.FPourChargementSecondaireChargementInfo = aChargementInfo;
        }
      }
      /// <summary>
      /// Runs the postponed load, without the version warning or an error handler; override is set
      /// first, else Charger would only store the info again.
      /// </summary>
      public void VerifierChargement() {
        if (!this.FIsCharged) {
          this.FIsOverrideCharger = true;
          this.Charger(this.FPourChargementSecondaireChargementInfo, false, null);
        }
      }
      /// <summary>
      /// Loads the model again from its own file path, without the version warning.
      /// </summary>
      public void Recharger() {
        this.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(this.CheminModele()), false, null);
      }
      /// <summary>
      /// Fills a tree view with the output fields, groups holding their members; aIsAVider clears
      /// it first, and aIsExclureTransformation leaves out fields computed inside the program.
      /// </summary>
      public void RemplirtvChampDest(Borland.Vcl.TTreeView atv, Borland.Vcl.TTreeNode atn, System.Boolean aIsAfficherInvisible, System.Boolean aIsAVider, System.Boolean aIsExclureTransformation) {
        atv.Items.BeginUpdate();
        try {
          if (aIsAVider) {
            atv.ClearSelection(false);
            atv.Items.Clear();
          }
          System.Int32 i;
          System.Int32 loop;
          System.Int32 i2;
          System.Int32 loop2;
          mrChampBI.TmrChampBI lChampBI;
          Borland.Vcl.TTreeNode lNodeResult;
          System.Boolean lIsAnnuled;
          // Every MyTag is cleared first, so a group's tag only holds a node made in this call.
          loop = this.FmrChampBIList.Count - 1;
          for (i = 0; i <= loop; i++) {
            this.FmrChampBIList[i].MyTag = null;
          }
          loop = this.FmrChampBIList.Count - 1;
          for (i = 0; i <= loop; i++) {
            lChampBI = this.FmrChampBIList[i];
            // Exclusion applies to non-group fields only; groups are always kept.
            if (!lChampBI.IsGroupe & aIsExclureTransformation) {
              if (lChampBI.CalculType == mrConstante.TCalculType.cInterne) {
                continue;
              }
              // A consolidated field is kept only when it has one source per table and none of its
              // sources comes from a model that does not load data while its parent output field
              // is computed internally.
              if (lChampBI is mrChampConso.TmrChampConso) {
                if (((mrChampConso.TmrChampConso)lChampBI).mrChampSourceList.Count != this.mrTableList.Count) {
                  continue;
                }
                lIsAnnuled = false;
                loop2 = ((mrChampConso.TmrChampConso)lChampBI).mrChampSourceList.Count - 1;
                for (i2 = 0; i2 <= loop2; i2++) {
                  if (!((mrTableDW.TmrTableDW)Borland.Vcl.TComponentHelper.get_Owner(((mrChampConso.TmrChampConso)lChampBI).mrChampSourceList[i2])).mrModeleSource.IsChargement && (((mrChampBI.TmrChampBI)((mrChampConso.TmrChampConso)lChampBI).mrChampSourceList[i2]).mrChampBIPere.CalculType == mrConstante.TCalculType.cInterne)) {
                    lIsAnnuled = true;
                    break;
                  }
                }
                if (lIsAnnuled) {
                  continue;
                }
              }
            }
            if (lChampBI.IsGroupe || aIsAfficherInvisible || lChampBI.IsVisible) {
              // Fields that use the previous record are never shown; groups always are.
              if (lChampBI.IsGroupe || !lChampBI.IsUtilisePreviousRecord) {
                // A field under a group is added under the group's node, taken from its MyTag, so
                // a group must come before its members in the list.
                if (lChampBI.GroupeParent == null) {
                  lNodeResult = atv.Items.AddChildObject(atn, lChampBI.Nom, lChampBI);
                  this.FmrChampBIList[i].MyTag = lNodeResult;
                  lNodeResult.ImageIndex = lChampBI.ImageIndex();
                  lNodeResult.SelectedIndex = lChampBI.ImageIndex();
                } else {
                  lNodeResult = atv.Items.AddChildObject((Borland.Vcl.TTreeNode)this.FmrChampBIList[i].GroupeParent.MyTag, lChampBI.Nom, lChampBI);
                  this.FmrChampBIList[i].MyTag = lNodeResult;
                  lNodeResult.ImageIndex = lChampBI.ImageIndex();
                  lNodeResult.SelectedIndex = lChampBI.ImageIndex();
                }
              }
            }
          }
        } finally {
          atv.Items.EndUpdate();
        }
      }
      /// <summary>
      /// Rebuilds a tree view with one root node per table, labelled with its alias, and the
      /// visible fields of each table under it.
      /// </summary>
      public void RemplirTreeViewChampSource(Borland.Vcl.TTreeView atv) {
        System.Int32 i;
        System.Int32 loop;
        System.Int32 i2;
        System.Int32 loop2;
        Borland.Vcl.TTreeNode lNodeArbre;
        mrChamp.TmrChamp lChamp;
        Borland.Vcl.TTreeNode lNodeChamp;
        atv.Items.BeginUpdate();
        atv.ClearSelection(false);
        atv.Items.Clear();
        loop = this.mrTableList.Count - 1;
        for (i = 0; i <= loop; i++) {
          lNodeArbre = atv.Items.AddObject((Borland.Vcl.TTreeNode)null, this.mrTableList[i].Alias, this.mrTableList[i]);
          lNodeArbre.ImageIndex = this.mrTableList[i].ImageIndex();
          lNodeArbre.SelectedIndex = this.mrTableList[i].ImageIndex();
          loop2 = this.mrTableList[i].mrChampList.Count - 1;
          for (i2 = 0; i2 <= loop2; i2++) {
            this.mrTableList[i].mrChampList[i2].MyTag = null;
          }
          loop2 = this.mrTableList[i].mrChampList.Count - 1;
          for (i2 = 0; i2 <= loop2; i2++) {
            lChamp = this.mrTableList[i].mrChampList[i2];
            if (lChamp.IsVisible) {
              // Plain fields and output fields without a group go directly under the table;
              // grouped output fields go under their group's node, which must already have been
              // added.
              if (!(lChamp is mrChampBI.TmrChampBI) || (((mrChampBI.TmrChampBI)lChamp).GroupeParent == null)) {
                lNodeChamp = atv.Items.AddChildObject(lNodeArbre, lChamp.NomAvecDescriptionBDD(""), lChamp);
                lChamp.MyTag = lNodeChamp;
                lNodeChamp.ImageIndex = lChamp.ImageIndex();
                lNodeChamp.SelectedIndex = lChamp.ImageIndex();
              } else {
                lNodeChamp = atv.Items.AddChildObject((Borland.Vcl.TTreeNode)((mrChampBI.TmrChampBI)lChamp).GroupeParent.MyTag, lChamp.NomAvecDescriptionBDD(""), lChamp);
                lChamp.MyTag = lNodeChamp;
                lNodeChamp.ImageIndex = lChamp.ImageIndex();
                lNodeChamp.SelectedIndex = lChamp.ImageIndex();
              }
            }
          }
        }
        // BeginUpdate and EndUpdate are not in a try/finally here, so an exception leaves the tree
        // in update mode.
        atv.Items.EndUpdate();
      }
      /// <summary>
      /// Fills aListe with the fields the SQL needs for the given output fields; the list is
      /// cleared first and each field appears once.
      /// </summary>
      public void RemplirChampBesoinSQLList(mrChamp.TmrChampList aListe, mrChampBI.TmrChampBIList aListeBI) {
        System.Int32 i;
        System.Int32 loop;
        System.Int32 i2;
        System.Int32 loop2;
        ChampCaptureScope lScope = new ChampCaptureScope();
        lScope.aListe = aListe;
        lScope.aListe.Clear();
        loop = aListeBI.Count - 1;
        for (i = 0; i <= loop; i++) {
          // Only visible non-group fields count; aggregated fields and fields computed by the
          // database go in as themselves, fields with a source go in as that source.
          if (!aListeBI[i].IsGroupe && aListeBI[i].IsVisible) {
            if (aListeBI[i].Agregation != mrConstante.TAgregationType.aAucune) {
              AjouterChampDansListe(ref lScope, aListeBI[i]);
            } else if (aListeBI[i].CalculType == mrConstante.TCalculType.cBDD) {
              AjouterChampDansListe(ref lScope, aListeBI[i]);
            } else if (aListeBI[i].mrChampSource != null) {
              AjouterChampDansListe(ref lScope, aListeBI[i].mrChampSource);
            } else {
              mrChamp.TmrChampList lChampSourceList;
              lChampSourceList = new mrChamp.TmrChampList();
              aListeBI[i].RemplirChampSourceUtilise(lChampSourceList, true, false);
              loop2 = lChampSourceList.Count - 1;
              for (i2 = 0; i2 <= loop2; i2++) {
                AjouterChampDansListe(ref lScope, lChampSourceList[i2]);
              }
              lChampSourceList.Free();
            }
          }
        }
      }
      /// <summary>
      /// A model has children when at least one DW model uses it as the source of a table.
      /// </summary>
      public System.Boolean HasModeleEnfant() {
        System.Boolean lResult;
        TmrModeleList lModeleList;
        lModeleList = new TmrModeleList();
        this.GetChildModeleList(lModeleList);
        lResult = lModeleList.Count > 0;
        lModeleList.Free();
        return lResult;
      }
      /// <summary>
      /// Brings a table's fields in line with the columns read from its connection: new columns are
      /// added, matched ones updated, missing ones removed or reported, and the order set to the
      /// column order.
      /// </summary>
      public virtual void MajmrChampList(System.Boolean aIsETL, mrTable.TmrTable aTable, System.Boolean aIsSupprimerChampSiSDK) {
        System.Int32 i;
        System.Int32 i2;
        System.Int32 loop;
        mrChamp.TmrChampList lChampList;
        mrChamp.TmrChamp lChamp;
        System.Int32 lIndiceRetrouve;
        System.Int32 lReponse;
        mrChamp.TmrChampList lChampListParente;
        System.String lErreurMsg = "";
        lChampList = null;
        lChamp = null;
        try {
          lChampList = this.GetChampList(aTable);
          // Walks backwards through the fresh list; a match is by position when
          // IsUtiliseIndexPourRetrouverChamp says so, otherwise by name.
          for (i = lChampList.Count - 1; i >= 0; i--) {
            if (this.IsUtiliseIndexPourRetrouverChamp()) {
              if (i < aTable.mrChampList.Count) {
                lIndiceRetrouve = i;
              } else {
                lIndiceRetrouve = -1;
              }
            } else {
              lIndiceRetrouve = aTable.mrChampList.IndexOfNom(lChampList[i].Nom, false);
            }
            // Unmatched columns are adopted into the table and mark the model modified with its
            // ETL dates cleared.
            if (lIndiceRetrouve == -1) {
              aTable.mrChampList.Add(lChampList[i]);
              lChampList[i].List = aTable.mrChampList;
              this.SetIsModified(true);
            } else {
              // A matched field keeps its object, so output fields and filters that refer to it
              // stay linked, and takes the column's name, type and size.
              lChamp = aTable.mrChampList[lIndiceRetrouve];
              lChamp.Nom = lChampList[i].Nom;
              lChamp.TypeChamp = lChampList[i].TypeChamp;
              lChamp.Taille = lChampList[i].Taille;
            }
          }
          // The starting answer decides whether the first missing field asks: 0 asks, 10 removes
          // every missing field, 9 keeps them all.
          if (!mrCommun.Units.mrCommun.mrCommun_IsSDK) {
            lReponse = 0;
          } else if (aIsSupprimerChampSiSDK) {
            lReponse = 10;
          } else {
            lReponse = 9;
          }
          // Walks backwards because removing a field shifts the later indices.
          for (i = aTable.mrChampList.Count - 1; i >= 0; i--) {
            if ((this.IsUtiliseIndexPourRetrouverChamp() && (i >= lChampList.Count)) || (!this.IsUtiliseIndexPourRetrouverChamp() && (lChampList.IndexOfNom(aTable.mrChampList[i].Nom, false) == -1))) {
              // Asks only while the answer is below 9 or 11 and above, so an answer of 9 or 10 is
              // kept for every later field; for example 6 removes one field and asks again for the
              // next.
              if ((lReponse < 9) || (lReponse >= 11)) {
                lReponse = this.GetIsChampInexistantASuppr(aIsETL, aTable.Nom, aTable.mrChampList[i].Nom);
              }
              // Answers 6 and 10 remove the field, together with every output field built from it
              // and every WHERE and HAVING filter using it.
              if ((lReponse == 6) || (lReponse == 10)) {
                lChamp = aTable.mrChampList[i];
                for (i2 = this.FmrChampBIList.Count - 1; i2 >= 0; i2--) {
                  lChampListParente = new mrChamp.TmrChampList();
                  this.FmrChampBIList[i2].RemplirChampSourceUtilise(lChampListParente, true, false);
                  if (lChampListParente.IndexOf(lChamp) != -1) {
                    ((mrChamp.TmrChamp)this.FmrChampBIList[i2]).Supprimer();
                  }
                  lChampListParente.Free();
                }
                this.FmrFiltreWhere.SupprimerFiltreUtilisant(lChamp);
                this.FmrFiltreHaving.SupprimerFiltreUtilisant(lChamp);
                this.SetIsModified(true);
                lChamp.Supprimer();
              } else if (aIsETL) {
                if (lErreurMsg != "") {
                  lErreurMsg = lErreurMsg + "\r" + "\n";
                }
                if (this is mrModeleFichier.TmrModeleFichier) {
                  lErreurMsg = lErreurMsg + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansFichier, new System.Object[] {
                  aTable.mrChampList[i].Nom, ((mrModeleFichier.TmrModeleFichier)this).CheminFichier});
                } else {
                  lErreurMsg = lErreurMsg + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new System.Object[] {
                  aTable.mrChampList[i].Nom, aTable.Nom});
                }
              }
            }
          }
          // Each column's field is moved to the column's position, so the table ends in the column
          // order.
          loop = lChampList.Count - 1;
          for (i = 0; i <= loop; i++) {
            aTable.mrChampList.Move(aTable.mrChampList.IndexOfNom(lChampList[i].Nom, false), i);
          }
        } finally {
          // Fields adopted by the table are taken out of the temporary list before it is freed.
          if (lChampList != null) {
            for (i = lChampList.Count - 1; i >= 0; i--) {
              if (aTable.mrChampList.IndexOf(lChampList[i]) != -1) {
                lChampList.Delete(i);
              }
            }
            lChampList.Free();
          }
          // The error collected during an ETL run is raised here, after the temporary list is
          // freed.
          if (lErreurMsg != "") {
            throw new System.Exception(lErreurMsg);
          }
        }
      }
      /// <summary>
      /// A plain model matches fields by name; kinds of model may match them by position instead.
      /// </summary>
      public virtual System.Boolean IsUtiliseIndexPourRetrouverChamp() {
        System.Boolean lResult = false;
        return lResult;
      }
      /// <summary>
      /// Adds a tree node for the model and returns it; when the parent node holds a model, the new
      /// node becomes its sibling instead of its child.
      /// </summary>
      public Borland.Vcl.TTreeNode CreerNoeud(Borland.Vcl.TTreeView atv, Borland.Vcl.TTreeNode aNodeParent, System.Boolean aIsVisible) {
        Borland.Vcl.TTreeNode lNodeResult;
        System.Object lPere;
        if (aNodeParent == null) {
          lNodeResult = atv.Items.AddChildObject(aNodeParent, this.Nom, this);
        } else {
          lPere = aNodeParent.Data;
          if ((lPere != null) && (lPere is TmrModele)) {
            lNodeResult = atv.Items.AddObject(aNodeParent, this.Nom, this);
          } else {
            lNodeResult = atv.Items.AddChildObject(aNodeParent, this.Nom, this);
          }
        }
        // Icons depend on the tree view's name and on whether the model loads data.
        lNodeResult.ImageIndex = this.ImageIndex(atv.Name);
        lNodeResult.SelectedIndex = this.SelectedIndex(atv.Name);
        if (aIsVisible) {
          lNodeResult.MakeVisible();
          lNodeResult.Selected = true;
        }
        return lNodeResult;
      }
      /// <summary>
      /// Adds to aModeleList every model of the DW connection with a table whose source model is
      /// this one; the break adds each such model once.
      /// </summary>
      public void GetChildModeleList(TmrModeleList aModeleList) {
        System.Int32 i;
        System.Int32 loop;
        System.Int32 i2;
        System.Int32 loop2;
        mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        loop = lProjet.mrConnDW.mrModeleList.Count - 1;
        for (i = 0; i <= loop; i++) {
          loop2 = lProjet.mrConnDW.mrModeleList[i].mrTableList.Count - 1;
          for (i2 = 0; i2 <= loop2; i2++) {
            if (((mrTableDW.TmrTableDW)lProjet.mrConnDW.mrModeleList[i].mrTableList[i2]).mrModeleSource == this) {
              aModeleList.Add(lProjet.mrConnDW.mrModeleList[i]);
              break;
            }
          }
        }
      }
      /// <summary>
      /// Finds a field from a reference of the form "[(alias).(name)]" by table alias, first by
      /// database description, then by name; returns null when the alias matches no table.
      /// </summary>
      public mrChamp.TmrChamp GetChampByNomTableNomChamp(System.String aNomTableChamp) {
        mrTable.TmrTable lTable;
        mrChamp.TmrChamp lChamp = null;
        System.String lAlias;
        System.Int32 lIndice;
        System.String lNomChamp;
        // The alias is the text between the first '(' and the first ").(".
        lAlias = Borland.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Borland.Delphi.Units.System.Pos("(", aNomTableChamp));
        lAlias = Borland.Vcl.Units.StrUtils.LeftStr(lAlias, Borland.Delphi.Units.System.Pos(").(", lAlias) - 1);
        lNomChamp = Borland.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Borland.Delphi.Units.System.Pos(").(", aNomTableChamp) - 2);
        // The last ')' ends the name, found by searching the reversed text; "[(T1).(Nom)]" gives
        // alias "T1" and name "Nom".
        lIndice = (lNomChamp?.Length ?? 0) - Borland.Delphi.Units.System.Pos(")", Borland.Vcl.Units.StrUtils.ReverseString(lNomChamp));
        lNomChamp = Borland.Vcl.Units.StrUtils.LeftStr(lNomChamp, lIndice);
        lTable = this.FmrTableList.GetByAlias(lAlias);
        if (lTable != null) {
          lChamp = lTable.mrChampList.GetByNomDescriptionBDD(lNomChamp);
          if (lChamp == null) {
            lChamp = lTable.mrChampList.GetByNom(lNomChamp, true, true);
          }
        }
        return lChamp;
      }
      /// <summary>
      /// Same parsing as above, but the field is searched by label in the given language, and the
      /// name ends at the first ')' after ").(".
      /// </summary>
      public mrChamp.TmrChamp GetChampByNomTableLibelleChamp(System.String aNomTableChamp, System.Boolean aIsLangueActive, mrComponent.TmrLangue aLangue) {
        mrTable.TmrTable lTable;
        mrChamp.TmrChamp lChamp = null;
        System.String lAlias;
        System.String lLibelleChamp;
        lAlias = Borland.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Borland.Delphi.Units.System.Pos("(", aNomTableChamp));
        lAlias = Borland.Vcl.Units.StrUtils.LeftStr(lAlias, Borland.Delphi.Units.System.Pos(").(", lAlias) - 1);
        lLibelleChamp = Borland.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Borland.Delphi.Units.System.Pos(").(", aNomTableChamp) - 2);
        lLibelleChamp = Borland.Vcl.Units.StrUtils.LeftStr(lLibelleChamp, Borland.Delphi.Units.System.Pos(")", lLibelleChamp) - 1);
        lTable = this.FmrTableList.GetByAlias(lAlias);
        if (lTable != null) {
          lChamp = lTable.mrChampList.GetByLibelle(lLibelleChamp, aIsLangueActive, aLangue);
        }
        return lChamp;
      }
      /// <summary>
      /// Builds a CREATE TABLE statement from the visible non-group output fields, with each type
      /// given by the DW connection.
      /// </summary>
      public System.String GetRequeteCreerTable() {
        System.String lResult;
        System.Int32 i;
        System.Int32 loop;
        mrConstante.TChampType lTypeChamp;
        mrConnexion.TSyntaxeSQL lSyntaxeSQL;
        mrProjet.TmrProjet lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        lResult = "CREATE TABLE " + this.NomTableSQL(true) + " (";
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (!this.FmrChampBIList[i].IsGroupe && this.FmrChampBIList[i].IsVisible) {
            lResult = lResult + this.FmrChampBIList[i].NomSQL + " ";
            lResult = lResult + lProjet.mrConnDW.GetTypeChampBI(this.FmrChampBIList[i], this.FmrChampBIList[i].TypeChamp, true);
            // Primary key columns are declared NOT NULL; on SQL Server, columns whose type lies
            // between text and date in the type list are declared NULL explicitly.
            if (this.FmrChampBIList[i].IsClePrimaire) {
              lResult = lResult + " NOT NULL ,";
            } else {
              lTypeChamp = this.FmrChampBIList[i].TypeChamp;
              if ((lTypeChamp >= mrConstante.TChampType.ftmrTexte) && (lTypeChamp <= mrConstante.TChampType.ftmrDate) && lProjet.mrConnDW.IsSQLServer()) {
                lResult = lResult + " NULL ,";
              } else {
                lResult = lResult + " ,";
              }
            }
          }
        }
        // Every column ends with " ,", so the last two characters are cut before ")": "... B
        // VARCHAR ," becomes "... B VARCHAR)". With no column the cut removes " (" and the text
        // ends with the table name and ")".
        lResult = Borland.Vcl.Units.StrUtils.LeftStr(lResult, lResult.Length - 2) + ")";
        // Oracle gets a storage clause when the connection manages DW sizes, and any create-table
        // parameter of the syntax is appended last.
        if (lProjet.mrConnDW.IsOracle() && lProjet.mrConnDW.IsOracleGererTailleDW) {
          lResult = lResult + " STORAGE ( INITIAL 1M NEXT 5M MINEXTENTS 1 MAXEXTENTS UNLIMITED PCTINCREASE 0 )";
        }
        lSyntaxeSQL = lProjet.mrConnDW.SyntaxeSQL;
        if (!string.IsNullOrEmpty(lSyntaxeSQL.ParametreCreateTable)) {
          lResult = lResult + " " + lProjet.mrConnDW.SyntaxeSQL.ParametreCreateTable;
        }
        return lResult;
      }
      public void RetirerRequete(System.ComponentModel.Component aRequete) {
        this.FmrRequeteList.Remove(aRequete);
      }
      /// <summary>
      /// The file path is the connection's folder, the model name and the model file extension.
      /// </summary>
      public virtual System.String CheminModele() {
        System.String lResult;
        lResult = ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).CheminRepertoire + this.FNom + mrConstante.Units.mrConstante.cExtensionModele;
        return lResult;
      }
      /// <summary>
      /// Builds the unique tree name, connection name, slash, then model name; a non-empty argument
      /// is used in place of the current name, as SetNom does to test a new name.
      /// </summary>
      public virtual System.String NomArbre([System.Runtime.InteropServices.DefaultParameterValue("")]System.String aNouveauNom) {
        System.String lResult;
        if (string.IsNullOrEmpty(aNouveauNom)) {
          lResult = ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).Nom + "/" + this.Nom;
        } else {
          lResult = ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).Nom + "/" + aNouveauNom;
        }
        return lResult;
      }
      /// <summary>
      /// The name is generated by the project's source connection list; only a uniqueness-checked
      /// name marks the model modified and zeroes its ETL dates.
      /// </summary>
      public void RegenererNomTableSQL(System.Boolean aIsTesterUnicite) {
        this.FNomTableSQL = ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).mrConnSourceList.GenererNomTableSQL(this, aIsTesterUnicite);
        if (aIsTesterUnicite) {
          this.SetIsModified(true);
        }
      }
      /// <summary>
      /// A model with automatic naming gets its name generated on first use when none is stored.
      /// </summary>
      public System.String NomTableSQL(System.Boolean aIsPrefixeBibliotheque) {
        System.String lResult;
        Borland.Vcl.TStringList lSL;
        mrProjet.TmrProjet lProjet;
        if (this.FIsNommageAuto && string.IsNullOrEmpty(this.FNomTableSQL)) {
          this.RegenererNomTableSQL(false);
        }
        lResult = this.FNomTableSQL;
        lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        // With a prefix requested on AS400, the delimited library name and the syntax's library
        // separator are put before the delimited table name.
        if (aIsPrefixeBibliotheque && lProjet.mrConnDW != null && lProjet.mrConnDW.IsAS400()) {
          lSL = new Borland.Vcl.TStringList();
          lSL.CommaText = lProjet.mrConnDW.ParametreCommaText;
          System.String lBibliotheque = mrConnexion.TmrConnexion.ClassGetBibliothequeAS400(mrConnexion.TmrConnexion.ConnectionClass.Instance, lProjet.mrConnDW.IsUniDAC, lSL);
          lResult = lProjet.mrConnDW.AjouterDelimTable(lBibliotheque) + lProjet.mrConnDW.SyntaxeSQL.SeparateurBiblioAS400 + lProjet.mrConnDW.AjouterDelimTable(lResult);
          lSL.Free();
        }
        return lResult;
      }
      /// <summary>
      /// At most the first 27 characters of the stored name are kept before "_I", so an index name
      /// never exceeds 29 characters.
      /// </summary>
      public System.String GetNomTableSQLPourIndex() {
        return Borland.Vcl.Units.StrUtils.LeftStr(this.FNomTableSQL, 27) + "_I";
      }
      /// <summary>
      /// "A_" and the table name go through Syntaxer, and the result is cut to 30 characters.
      /// </summary>
      public System.String GetAliasSQL() {
        System.String lResult;
        lResult = mrCommun.Units.mrCommun.Syntaxer("A_" + this.FNomTableSQL, 0);
        if ((lResult?.Length ?? 0) > 30) {
          lResult = Borland.Vcl.Units.StrUtils.LeftStr(lResult, 30);
        }
        return lResult;
      }
      /// <summary>
      /// True when at least one visible output field is an index or a primary key.
      /// </summary>
      public System.Boolean HasIndexOuClePrimaire() {
        System.Boolean lResult = false;
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (this.FmrChampBIList[i].IsVisible) {
            if (this.FmrChampBIList[i].IsIndex || this.FmrChampBIList[i].IsClePrimaire) {
              lResult = true;
              break;
            }
          }
        }
        return lResult;
      }
      /// <summary>
      /// Counts primary key fields, visible or not.
      /// </summary>
      public System.Int32 CountChampClePrimaire() {
        System.Int32 result = 0;
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (this.FmrChampBIList[i].IsClePrimaire) {
            result = result + 1;
          }
        }
        return result;
      }
      /// <summary>
      /// Automatic SQL is generated on each call; otherwise the stored text is returned as is.
      /// </summary>
      public virtual System.String SQL(System.Boolean aIsAvecIndentation, System.Boolean aIsExceptionSiVide, mrTable.TmrTableList aTableDisponibleList, mrChampBI.TmrChampBIList aChampDansSelect) {
        System.String lResult;
        if (this.FIsTexteSQLAuto) {
          lResult = this.GenererTexteSQL(aIsAvecIndentation, aIsExceptionSiVide, aTableDisponibleList, aChampDansSelect);
        } else {
          lResult = this.FTexteSQL;
        }
        return lResult;
      }
      /// <summary>
      /// Changing the SQL text zeroes the ETL dates through SetIsModified(true).
      /// </summary>
      public void SetTexteSQL([System.Runtime.InteropServices.In]System.String Value) {
        if (this.FTexteSQL != Value) {
          this.FTexteSQL = Value;
          this.SetIsModified(true);
        }
      }
      /// <summary>
      /// True when a visible non-group output field has no source and is computed internally.
      /// </summary>
      public System.Boolean HasChampTransformeData() {
        System.Boolean lResult = false;
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (!this.FmrChampBIList[i].IsGroupe && this.FmrChampBIList[i].IsVisible && (this.FmrChampBIList[i].mrChampSource == null) && (this.FmrChampBIList[i].CalculType == mrConstante.TCalculType.cInterne)) {
            lResult = true;
            break;
          }
        }
        return lResult;
      }
      /// <summary>
      /// Updates every non-group formula that names the field, replacing "[old name]" with "[new
      /// name]", ignoring case.
      /// </summary>
      public void RenommerChampDansTransformation(mrChampBI.TmrChampBI aChamp, System.String aAncienNom) {
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (!this.FmrChampBIList[i].IsGroupe && !string.IsNullOrEmpty(this.FmrChampBIList[i].TexteFormule)) {
            this.FmrChampBIList[i].TexteFormule = Borland.Vcl.Units.SysUtils.StringReplace(this.FmrChampBIList[i].TexteFormule, "[" + aAncienNom + "]", "[" + aChamp.Nom + "]", cRemplacerToutIgnorerCasse);
          }
        }
      }
      /// <summary>
      /// Builds a SELECT of the visible non-group columns of the model's table, ordered by the
      /// insert-update field; that field must be set.
      /// </summary>
      public System.String SQLDWSelectInsertUpdate() {
        System.String result;
        System.Int32 i;
        System.Int32 loop;
        result = "SELECT ";
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (!this.FmrChampBIList[i].IsGroupe && this.FmrChampBIList[i].IsVisible) {
            result = result + this.FmrChampBIList[i].NomSQL + ", ";
          }
        }
        result = Borland.Vcl.Units.StrUtils.LeftStr(result, result.Length - 2);
        result = result + " FROM " + this.NomTableSQL(true);
        result = result + " ORDER BY " + this.ChampInsertUpdate.NomSQL;
        mrCommun.Units.mrCommun.mrShowMessageTest(result, false);
        return result;
      }
      /// <summary>
      /// False only for a model that loads data into a destination other than DW.
      /// </summary>
      public System.Boolean IsDiffusable() {
        return (this.FIsChargement && (this.FDestinationType != mrConstante.TModeleDestinationType.iDW)) ? false : true;
      }
      /// <summary>
      /// True when any diffused folder of the project lists this model; false when the folder list
      /// is not loaded.
      /// </summary>
      public System.Boolean IsDiffused() {
        System.Boolean lResult = false;
        mrProjet.TmrProjet lProjet;
        System.Int32 i;
        System.Int32 loop;
        lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
        if (lProjet.mrDossierDiffuseList != null) {
          loop = lProjet.mrDossierDiffuseList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (lProjet.mrDossierDiffuseList[i].mrModeleList.IndexOf(this) != -1) {
              lResult = true;
              break;
            }
          }
        }
        return lResult;
      }
      /// <summary>
      /// A plain model allows SQL formulas and aggregation; kinds of model may override these.
      /// </summary>
      public virtual System.Boolean IsFormuleSQLAutorised() {
        System.Boolean lResult = true;
        return lResult;
      }
      public virtual System.Boolean IsAgregationAutorised() {
        System.Boolean lResult = true;
        return lResult;
      }
      /// <summary>
      /// Adds output fields to aListe, groups and invisible fields only when asked.
      /// </summary>
      public void RemplirChampDestinationList(mrChampBI.TmrChampBIList aListe, System.Boolean aIsInclureGroupe, System.Boolean aIsInclureInvisible) {
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (aIsInclureGroupe || !this.FmrChampBIList[i].IsGroupe) {
            if (aIsInclureInvisible || this.FmrChampBIList[i].IsVisible) {
              aListe.Add(this.FmrChampBIList[i]);
            }
          }
        }
      }
      /// <summary>
      /// Changes nothing unless the current user is permitted on this model; true also zeroes both
      /// last ETL dates.
      /// </summary>
      public void SetIsModified([System.Runtime.InteropServices.In]System.Boolean aIsETLAnnuled) {
        if (this.IsPermis(((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur)) {
          this.FIsModified = true;
          if (aIsETLAnnuled) {
            this.FDateDernierETL = (Borland.Delphi.TDateTime)0;
            this.FDateDernierETLOK = (Borland.Delphi.TDateTime)0;
          }
        }
      }
      /// <summary>
      /// Only a manually named model takes a new table name; the old table is dropped first if it
      /// exists, and any error in the check or the drop is ignored.
      /// </summary>
      public void SetNomTableSQL([System.Runtime.InteropServices.In]System.String Value) {
        TmrModeleList lListeEnfant;
        mrProjet.TmrProjet lProjet;
        if (!this.FIsNommageAuto && (this.FNomTableSQL != Value)) {
          lProjet = (mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
          try {
            if ((lProjet.mrConnDW != null) && lProjet.mrConnDW.IsTableBDExist(this.FNomTableSQL)) {
              lProjet.mrConnDW.SupprimerTableBD(this.FNomTableSQL, this, true, false);
            }
          } catch (System.Exception) {
          }
          // Child models are marked modified with their ETL dates kept, since they read from this
          // model's table.
          lListeEnfant = new TmrModeleList();
          this.GetChildModeleList(lListeEnfant);
          System.Int32 i;
          System.Int32 loop;
          loop = lListeEnfant.Count - 1;
          for (i = 0; i <= loop; i++) {
            lListeEnfant[i].SetIsModified(false);
          }
          lListeEnfant.Free();
          this.FNomTableSQL = Value;
          this.SetIsModified(true);
        }
      }
      /// <summary>
      /// Counts the rows produced by the selected joins on the source connection and shows the
      /// count, or the error and the SQL text.
      /// </summary>
      public void TesterJointure() {
        System.Int32 i;
        System.Int32 loop;
        mrConnection.TmrConnection lConn;
        mrChamp.TmrChampList lChampList;
        mrConnection.TmrQuery lQuery;
        mrConnexion.TSyntaxeSQL lSyntaxeSQL;
        System.String lSQL;
        mrJointure.TmrJointureList lJointureList;
        mrConnexion.TmrConnexion lConnexion = (mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this);
        lConn = lConnexion.mrConnectionSource;
        lQuery = lConn.CreerQuery();
        // The connection is opened if needed, and the finally block closes it whether or not it
        // was open on entry.
        if (!lConn.IsConnected()) {
          lConn.Open();
        }
        lChampList = new mrChamp.TmrChampList();
        lJointureList = new mrJointure.TmrJointureList();
        try {
          // Each field of a selected join goes in once, and the joins are collected for the FROM
          // and WHERE clauses.
          loop = this.FmrJointureList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (this.FmrJointureList[i].IsSelected) {
              if (lChampList.IndexOf(this.FmrJointureList[i].mrChamp1) == -1) {
                lChampList.Add(this.FmrJointureList[i].mrChamp1);
              }
              if (lChampList.IndexOf(this.FmrJointureList[i].mrChamp2) == -1) {
                lChampList.Add(this.FmrJointureList[i].mrChamp2);
              }
              lJointureList.Add(this.FmrJointureList[i]);
            }
          }
          // The query is COUNT(*) with a FROM built from those fields and joins, a WHERE built
          // from the joins, and any end-of-query parameter of the syntax.
          lSQL = "SELECT COUNT(*) \r\n" + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Instance, true, lConnexion, lChampList, lJointureList) + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Instance, null, true, lJointureList, null, null, null, null);
          lSyntaxeSQL = lConnexion.SyntaxeSQL;
          if (!string.IsNullOrEmpty(lSyntaxeSQL.ParametreFinRequete)) {
            lSQL = lSQL + " " + lConnexion.SyntaxeSQL.ParametreFinRequete;
          }
          lQuery.SetSQL(lSQL);
          try {
            lQuery.DataSet().Open();
            lQuery.DataSet().First();
            mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_JointureRemonteElements, new System.Object[] {
            Borland.Vcl.Units.SysUtils.IntToStr(lQuery.DataSet().Fields[0].AsInteger)}), Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
          } catch (System.Exception lE) {
            mrCommun.Units.mrCommun.mrMessageDlg(lE.Message, Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0, lSQL, "");
          }
        } finally {
          // The dataset, query, connection and both temporary lists are released even when the
          // query fails.
          lQuery.DataSet().Close();
          lQuery.Liberer();
          if (lConn.IsConnected()) {
            lConn.Close();
          }
          lChampList.Free();
          lJointureList.Free();
        }
      }
      /// <summary>
      /// For a multi-query model, moves fields that come from unavailable tables onto fields linked
      /// to them by a virtual link in an available table.
      /// </summary>
      public void ReaffecterChampDansLienVirtuel(mrTable.TmrTableList aTableDisponibleList, mrChampBI.TmrChampBIList aChampList) {
        TableCaptureScope lScope = new TableCaptureScope();
        lScope.aTableDisponibleList = aTableDisponibleList;
        if (this.IsMultiRequete) {
          System.Int32 i;
          System.Int32 loop;
          System.Int32 i2;
          System.Int32 loop2;
          Borland.Vcl.TStringList lListeChampSource;
          mrChamp.TmrChamp lChamp;
          mrChamp.TmrChamp lChampLie;
          System.Text.RegularExpressions.Regex lRegex;
          System.Text.RegularExpressions.MatchCollection lMatchCollection;
          loop = aChampList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (aChampList[i].mrChampSource != null) {
              // A field's source is replaced only when it has virtual links, its table is not
              // available, and a linked field in an available table exists.
              if (this.mrLienVirtuelList.HasChampLied(aChampList[i].mrChampSource) && (lScope.aTableDisponibleList.IndexOf(Borland.Vcl.TComponentHelper.get_Owner(aChampList[i].mrChampSource)) == -1)) {
                lChampLie = GetChampLie(ref lScope, this, aChampList[i].mrChampSource);
                if (lChampLie != null) {
                  aChampList[i].mrChampSource = lChampLie;
                }
              }
            } else {
              lListeChampSource = new Borland.Vcl.TStringList();
              lListeChampSource.Sorted = true;
              lListeChampSource.Duplicates = Borland.Vcl.TDuplicates.dupIgnore;
              // Formula fields are scanned for "[(table).(field)]" references, collected once each
              // in a sorted list.
              lRegex = new System.Text.RegularExpressions.Regex("(\\[.+?\\)\\.\\(.+?\\])");
              lMatchCollection = lRegex.Matches(aChampList[i].TexteFormule);
              loop2 = lMatchCollection.Count - 1;
              for (i2 = 0; i2 <= loop2; i2++) {
                lListeChampSource.Add(lMatchCollection[i2].Value);
              }
              Borland.Delphi.TObjectHelper.Free(lRegex);
              loop2 = lListeChampSource.Count - 1;
              for (i2 = 0; i2 <= loop2; i2++) {
                lChamp = this.GetChampByNomTableNomChamp(lListeChampSource.get_Strings(i2));
                // Each reference resolved to a virtually linked field outside the available tables
                // is replaced in the formula by the full name of a linked field in an available
                // table.
                if ((lChamp != null) && this.mrLienVirtuelList.HasChampLied(lChamp) && (lScope.aTableDisponibleList.IndexOf(Borland.Vcl.TComponentHelper.get_Owner(lChamp)) == -1)) {
                  lChampLie = GetChampLie(ref lScope, this, lChamp);
                  if (lChampLie != null) {
                    aChampList[i].TexteFormule = Borland.Vcl.Units.SysUtils.StringReplace(aChampList[i].TexteFormule, lListeChampSource.get_Strings(i2), lChampLie.GetNomChampComplet(), cRemplacerTout);
                  }
                }
              }
              lListeChampSource.Free();
            }
          }
        }
      }
      /// <summary>
      /// For a multi-query model, sets each field's source back to the source of the model's own
      /// output field with the same full name, when that one has a source.
      /// </summary>
      public void ReaffecterChampSourceInitial(mrChampBI.TmrChampBIList aChampList) {
        System.Int32 i;
        System.Int32 loop;
        if (this.IsMultiRequete) {
          loop = aChampList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (this.mrChampBIList.GetByNomComplet(aChampList[i].NomComplet()).mrChampSource != null) {
              aChampList[i].mrChampSource = this.mrChampBIList.GetByNomComplet(aChampList[i].NomComplet()).mrChampSource;
            }
          }
        }
      }
      /// <summary>
      /// The icon index depends on the tree view's name and on whether the model loads data; an
      /// unknown name gives 5 and a message naming it.
      /// </summary>
      public virtual System.Int32 ImageIndex(System.String aNomTV) {
        System.Int32 lResult;
        if ((aNomTV == "tvDossier") || (aNomTV == "tvModele") || (aNomTV == "lvResultat") || (aNomTV == "tvModeleUtilisateur") || (aNomTV == "tvConn") || (aNomTV == "tvTable")) {
          if (this.FIsChargement) {
            lResult = 5;
          } else {
            lResult = 13;
          }
        } else if (aNomTV == "tvSource") {
          if (this.FIsChargement) {
            lResult = 50;
          } else {
            lResult = 54;
          }
        } else {
          lResult = 5;
          mrCommun.Units.mrCommun.mrMessageDlg("ImageIndex Modele Simple  " + aNomTV, Borland.Vcl.TMsgDlgType.mtInformation, cBoutonOK, 0);
        }
        return lResult;
      }
      /// <summary>
      /// Same split as ImageIndex, except the source tree always gets 50; an unknown name gives 6
      /// and a message.
      /// </summary>
      public virtual System.Int32 SelectedIndex(System.String aNomTV) {
        System.Int32 lResult;
        if ((aNomTV == "tvDossier") || (aNomTV == "tvModele") || (aNomTV == "tvModeleUtilisateur") || (aNomTV == "tvConn") || (aNomTV == "tvTable")) {
          if (this.FIsChargement) {
            lResult = 6;
          } else {
            lResult = 14;
          }
        } else if (aNomTV == "tvSource") {
          lResult = 50;
        } else {
          lResult = 6;
          Borland.Vcl.Units.Dialogs.ShowMessage("TmrModele.SelectedIndex, composant non reconnu : " + aNomTV);
        }
        return lResult;
      }
      /// <summary>
      /// Records the modified flag, the two ETL dates and, when asked, each output field with its
      /// source, so RetablirInstantane can put them back.
      /// </summary>
      public virtual mrInstantane.TmrInstantane SaisirInstantane(System.Boolean aIsInclureCoupleDestSource) {
        System.Int32 i;
        System.Int32 loop;
        mrInstantane.TmrInstantane lResult;
        lResult = new mrInstantane.TmrInstantane(this);
        lResult.IsModified = this.FIsModified;
        lResult.DateDernierETL = this.FDateDernierETL;
        lResult.DateDernierETLOK = this.FDateDernierETLOK;
        if (aIsInclureCoupleDestSource) {
          loop = this.FmrChampBIList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (this.FmrChampBIList[i].mrChampSource != null) {
              lResult.mrUppletList.Add(new mrInstantane.TmrUpplet(this.FmrChampBIList[i], this.FmrChampBIList[i].mrChampSource));
            }
          }
        }
        return lResult;
      }
      /// <summary>
      /// Restores each recorded field's source first, then the ETL dates and the modified flag.
      /// </summary>
      public virtual void RetablirInstantane(mrInstantane.TmrInstantane aInstantane) {
        System.Int32 i;
        System.Int32 loop;
        loop = aInstantane.mrUppletList.Count - 1;
        for (i = 0; i <= loop; i++) {
          ((mrChampBI.TmrChampBI)aInstantane.mrUppletList[i].Valeur1).mrChampSource = (mrChamp.TmrChamp)aInstantane.mrUppletList[i].Valeur2;
        }
        this.FDateDernierETL = aInstantane.DateDernierETL;
        this.FDateDernierETLOK = aInstantane.DateDernierETLOK;
        this.FIsModified = aInstantane.IsModified;
      }
      /// <summary>
      /// Replaces the date constants in a formula by the names "Date", "ETLDate" and "ETLDateOK",
      /// ignoring case.
      /// </summary>
      public static System.String ClassRemplacerAccolade(TmrModele.ModeleCreator Self, System.String aFormule) {
        System.String result;
        result = Borland.Vcl.Units.SysUtils.StringReplace(aFormule, mrConstante.Units.mrConstante.cDate, "Date", cRemplacerToutIgnorerCasse);
        result = Borland.Vcl.Units.SysUtils.StringReplace(result, mrConstante.Units.mrConstante.cETLDate, "ETLDate", cRemplacerToutIgnorerCasse);
        result = Borland.Vcl.Units.SysUtils.StringReplace(result, mrConstante.Units.mrConstante.cETLDateOK, "ETLDateOK", cRemplacerToutIgnorerCasse);
        return result;
      }
      /// <summary>
      /// Evaluates a formula once and returns its result as text, formatted for a database when
      /// asked.
      /// </summary>
      public static System.String ClassInterpreterFormule(TmrModele.ModeleCreator Self, TmrModele aModele, System.String aFormule, System.Boolean aIsDeleteInsertSuppression, System.Boolean aIsFormaterAvecBaseDeDonnees) {
        System.String lResult;
        mrFormule.TmrFormule lFormule;
        mrChampBI.TmrChampBI lChampBI;
        mrChamp.TmrNoLigne lNoLigne;
        lResult = TmrModele.ClassRemplacerAccolade(Self, aFormule);
        lFormule = null;
        // A temporary output field named "Test" is created in the model's field list to own the
        // formula; the snapshot restores the ETL dates and modified flag afterwards, undoing any
        // change the creation makes to them.
        mrInstantane.TmrInstantane lInstantane = aModele.SaisirInstantane(false);
        try {
          lChampBI = new mrChampBI.TmrChampBI(aModele, aModele.mrChampBIList, "Test", (mrChampBI.TmrChampBI)null);
        } finally {
          aModele.RetablirInstantane(lInstantane);
          lInstantane.Liberer();
        }
        lNoLigne = new mrChamp.TmrNoLigne();
        try {
          lFormule = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.FormuleCreator.Instance, lChampBI, lResult, false);
          // The text depends on the formula's return type: booleans become "1" or "0", numbers and
          // dates their usual text; other types leave the formula text after the constant
          // replacement.
          switch (lFormule.TypeRetour) {
          case mrConstante.TChampType.ftmrTexte:
            lResult = lFormule.ResultatTexte(lNoLigne);
            break;
          case mrConstante.TChampType.ftmrBooleen:
            lResult = (lFormule.ResultatBooleen(lNoLigne) ? "1" : "0");
            break;
          case mrConstante.TChampType.ftmrNumerique:
            lResult = Borland.Vcl.Units.SysUtils.FloatToStr(lFormule.ResultatNumerique(lNoLigne));
            break;
          case mrConstante.TChampType.ftmrDateTime:
            lResult = Borland.Vcl.Units.SysUtils.DateTimeToStr(lFormule.ResultatDateTime(lNoLigne));
            break;
          case mrConstante.TChampType.ftmrDate:
            lResult = Borland.Vcl.Units.SysUtils.DateToStr(lFormule.ResultatDateTime(lNoLigne));
            break;
          case mrConstante.TChampType.ftmrTime:
            lResult = Borland.Vcl.Units.SysUtils.TimeToStr(lFormule.ResultatDateTime(lNoLigne));
            break;
          }
          if (aIsFormaterAvecBaseDeDonnees) {
            mrConnexion.TmrConnexion lConn;
            // Delete-insert deletions are formatted for the DW connection; other uses for the
            // model's own connection.
            if (aIsDeleteInsertSuppression) {
              lConn = ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(aModele))).mrConnDW;
            } else {
              lConn = (mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(aModele);
            }
            lResult = lConn.FormaterValeur(lResult, lFormule.TypeRetour, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false, false, false, false);
          }
        } finally {
          if (lFormule != null) {
            lFormule.Liberer();
          }
          lNoLigne.Liberer();
          // The formula, row number and temporary field are released in finally.
          lChampBI.Liberer();
        }
        return lResult;
      }
      /// <summary>
      /// Replaces field references first, then evaluates each @(...) expression and formats its
      /// result for a database.
      /// </summary>
      public System.String InterpreterTexte(mrComponent.TmrComponent aOwnerFormule, System.String aFormule, System.Boolean aIsFiltreDeleteInsertSuppression) {
        System.String lResult = this.InterpreterChampDansFormule(aOwnerFormule, aFormule, aIsFiltreDeleteInsertSuppression, 1, null, 0);
        lResult = TmrModele.ClassInterpreterArobase(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrModele.ModeleCreator, this, lResult, aIsFiltreDeleteInsertSuppression, true);
        return lResult;
      }
      /// <summary>
      /// Replaces each @(...) in the text by the evaluated inside; an '@' not followed, apart from
      /// spaces, by '(' is left as it is.
      /// </summary>
      public static System.String ClassInterpreterArobase(TmrModele.ModeleCreator Self, TmrModele aModele, System.String aFormule, System.Boolean aIsFiltreDeleteInsertSuppression, System.Boolean aIsFormaterAvecBaseDeDonnees) {
        System.Int32 lPosition = 0;
        System.Int32 lPositionParenthDebut;
        System.Int32 lPositionParenthFin;
        System.Boolean lIsFonctionArobase = false;
        System.String lResult = aFormule;
        ExistArobase(lResult, 1, ref lPosition, ref lIsFonctionArobase);
        // No '@' returns the text unchanged.
        if (lPosition > 0) {
          do {
            lPositionParenthDebut = lPosition + 1;
            if (lIsFonctionArobase) {
              lPositionParenthDebut = mrCommun.Units.mrCommun.PositionCaractere(lResult, '(', 1, 0, lPosition);
              if (lPositionParenthDebut < 1) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new System.Object[] {
                '@'}));
              }
              lPositionParenthFin = mrCommun.Units.mrCommun.PositionCaractere(lResult, ')', 1, 1, lPosition);
              if (lPositionParenthFin < 1) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new System.Object[] {
                '@'}));
              }
              // The text before '@', the result for the text inside the parentheses and the text
              // after ')' are joined.
              lResult = Borland.Vcl.Units.StrUtils.LeftStr(lResult, lPosition - 1) + TmrModele.ClassInterpreterFormule(Self, aModele, Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionParenthDebut + 1, lPositionParenthFin - lPositionParenthDebut - 1), aIsFiltreDeleteInsertSuppression, aIsFormaterAvecBaseDeDonnees) + Borland.Vcl.Units.StrUtils.RightStr(lResult, (lResult?.Length ?? 0) - lPositionParenthFin);
            }
            // The next search starts just past the position of the opening parenthesis; for a
            // plain '@' that is two characters after it.
            ExistArobase(lResult, lPositionParenthDebut + 1, ref lPosition, ref lIsFonctionArobase);
          } while (lPosition > 0);
        }
        return lResult;
      }
      /// <summary>
      /// Adds a temporary criterion on the delete-insert field to the WHERE filter: the source
      /// field when inserting and one exists, the output field when deleting.
      /// </summary>
      public virtual void CreerFiltreDeleteInsert(System.Boolean aIsSuppression) {
        System.Int32 i;
        System.Int32 loop;
        Borland.Delphi.TDateTime lDateDernierETL;
        Borland.Delphi.TDateTime lDateDernierETLOK;
        // The ETL dates are saved and written back after the filter is set up, so any reset done
        // by those assignments is undone.
        lDateDernierETL = this.FDateDernierETL;
        lDateDernierETLOK = this.FDateDernierETLOK;
        this.FmrFiltreDeleteInsert = new mrFiltre.TmrFiltre(this);
        if (!aIsSuppression && (this.FmrChampDeleteInsert.mrChampSource != null)) {
          this.FmrFiltreDeleteInsert.mrChamp = this.FmrChampDeleteInsert.mrChampSource;
        } else {
          this.FmrFiltreDeleteInsert.mrChamp = this.FmrChampDeleteInsert;
        }
        this.FmrFiltreDeleteInsert.Operateur = this.FOperateurDeleteInsert;
        this.FDateDernierETL = lDateDernierETL;
        this.FDateDernierETLOK = lDateDernierETLOK;
        loop = this.FValeurDeleteInsert.Count - 1;
        for (i = 0; i <= loop; i++) {
          this.FmrFiltreDeleteInsert.Valeur1.Add(this.FValeurDeleteInsert.get_Strings(i));
        }
        this.FmrFiltreDeleteInsert.Valeur2 = this.FValeurDeleteInsert2;
        this.FDateDernierETL = lDateDernierETL;
        this.FDateDernierETLOK = lDateDernierETLOK;
        if (!this.FIsTexteAutomatiqueDeleteInsert) {
          this.FmrFiltreDeleteInsert.IsTexteAutomatique = false;
          this.FmrFiltreDeleteInsert.Texte = this.FTexteDeleteInsert;
        }
        // An OR root is wrapped in a new group, and the criterion goes into that group instead of
        // becoming one more OR branch; FmrAncienRacine keeps the old root.
        if (this.FmrFiltreWhere.OperateurLogique == mrConstante.TOperateurLogique.opOu) {
          this.FmrAncienRacine = this.FmrFiltreWhere;
          this.FmrFiltreWhere = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, this.FmrFiltreWhere.NouveauNomGroupe());
          this.FmrFiltreWhere.mrFiltreList.Add(this.FmrAncienRacine);
          this.FmrAncienRacine.mrGroupeParent = this.FmrFiltreWhere;
        } else {
          this.FmrAncienRacine = null;
        }
        // The criterion is added to the current root and given it as parent.
        this.FmrFiltreWhere.mrFiltreList.Add(this.FmrFiltreDeleteInsert);
        this.FmrFiltreDeleteInsert.mrGroupeParent = this.FmrFiltreWhere;
      }
      /// <summary>
      /// Undoes CreerFiltreDeleteInsert: frees the criterion and, if the root was wrapped, frees
      /// the wrapper and makes the old root the root again.
      /// </summary>
      public virtual void LibererFiltreDeleteInsert() {
        if (this.FmrFiltreDeleteInsert != null) {
          this.FmrFiltreDeleteInsert.Liberer();
        }
        this.FmrFiltreDeleteInsert = null;
        if (this.FmrAncienRacine != null) {
          this.FmrFiltreWhere.mrFiltreList.Remove(this.FmrAncienRacine);
          this.FmrFiltreWhere.Liberer();
          this.FmrFiltreWhere = this.FmrAncienRacine;
          this.FmrFiltreWhere.mrGroupeParent = null;
          this.FmrAncienRacine = null;
        }
      }
      /// <summary>
      /// True when, in a loading model in delete-insert mode, the field is the criterion field or,
      /// with hand-written text, "[name]" appears in that text, ignoring case.
      /// </summary>
      public System.Boolean IsCritereDeleteInsertUtiliseChamp(mrChampBI.TmrChampBI aChamp) {
        System.Boolean result = false;
        if (this.IsChargement && (this.FModeInsertion == mrConstante.TModeInsertionType.iSupprLigneInsert)) {
          if (object.Equals(this.FmrChampDeleteInsert, aChamp) || (!this.FIsTexteAutomatiqueDeleteInsert && (Borland.Delphi.Units.System.Pos("[" + Borland.Vcl.Units.SysUtils.LowerCase(aChamp.Nom) + "]", Borland.Vcl.Units.SysUtils.LowerCase(this.FTexteDeleteInsert)) != 0))) {
            result = true;
          }
        }
        return result;
      }
      /// <summary>
      /// True only for a loading model in insert-update mode whose key field is this field.
      /// </summary>
      public System.Boolean IsClePrimaireInsertUpdateUtiliseChamp(mrChampBI.TmrChampBI aChamp) {
        System.Boolean result = false;
        if (this.IsChargement && (this.FModeInsertion == mrConstante.TModeInsertionType.iInsertUpdate) && object.Equals(this.FChampInsertUpdate, aChamp)) {
          result = true;
        }
        return result;
      }
      /// <summary>
      /// True when a source field used by the insert-update key belongs to the given table, in a
      /// loading model in insert-update mode.
      /// </summary>
      public System.Boolean IsClePrimaireInsertUpdateEstDansTable(mrTable.TmrTable aTable) {
        System.Boolean lResult = false;
        if ((this.FChampInsertUpdate != null) && this.IsChargement && (this.FModeInsertion == mrConstante.TModeInsertionType.iInsertUpdate)) {
          mrChamp.TmrChampList lChampList;
          lChampList = new mrChamp.TmrChampList();
          this.FChampInsertUpdate.RemplirChampSourceUtilise(lChampList, true, true);
          if (this.IsChargement && (this.FModeInsertion == mrConstante.TModeInsertionType.iInsertUpdate)) {
            System.Int32 i;
            System.Int32 loop;
            loop = lChampList.Count - 1;
            for (i = 0; i <= loop; i++) {
              if (object.Equals(aTable, Borland.Vcl.TComponentHelper.get_Owner(lChampList[i]))) {
                lResult = true;
                break;
              }
            }
          }
          if (!lResult) {
            lChampList.Free();
          }
        }
        return lResult;
      }
      /// <summary>
      /// Replaces each bracketed reference by the referenced field's SQL expression: "[name]" for
      /// an output field, "[(alias).(name)]" for a table field.
      /// </summary>
      public System.String InterpreterChampDansFormule(mrComponent.TmrComponent aOwnerFormule, System.String aFormule, System.Boolean aIsFiltreDeleteInsertSuppression, [System.Runtime.InteropServices.DefaultParameterValue(1)]System.Int32 aFormuleRC_DecalageIndicEnAmont, [System.Runtime.InteropServices.DefaultParameterValue(null)]mrChamp.TCompterCachedEntre aCompterCachedEntre, [System.Runtime.InteropServices.DefaultParameterValue(0)]System.Int32 aIndex) {
        System.Int32 lPositionCrochetFermant, lPositionExclamation, lPositionCrochetOuvrant;
        mrChamp.TmrChamp lChampPourTraitement;
        mrTable.TmrTable lTablePourTraitement;
        System.String lResult = aFormule;
        // With no '[' the text goes straight to the bracket escapes at the end.
        lPositionCrochetOuvrant = mrCommun.Units.mrCommun.PositionCaractere(lResult, '[', 1, 0, 1);
        if (lPositionCrochetOuvrant != -1) {
          do {
            lPositionCrochetFermant = mrCommun.Units.mrCommun.PositionCaractere(lResult, ']', 1, 0, 1);
            // The ").(" is searched in the whole text, so it marks a table reference only when
            // found before the closing bracket; in "[A] + [(T).(B)]" the first reference is an
            // output field.
            lPositionExclamation = Borland.Delphi.Units.System.Pos(").(", lResult);
            if (lPositionExclamation > 0) {
              lPositionExclamation = lPositionExclamation + 1;
            }
            // An output field without a source that is computed internally cannot be used here;
            // the error names a formula field, a filter or the formula itself.
            if ((lPositionExclamation == 0) || (lPositionExclamation > lPositionCrochetFermant)) {
              lChampPourTraitement = this.FmrChampBIList.GetByNom(Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionCrochetOuvrant + 1, lPositionCrochetFermant - lPositionCrochetOuvrant - 1), true, true);
              if (lChampPourTraitement == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionCrochetOuvrant + 1, lPositionCrochetFermant - lPositionCrochetOuvrant - 1), this.NomArbre("")}));
              }
              if ((((mrChampBI.TmrChampBI)lChampPourTraitement).mrChampSource == null) && (((mrChampBI.TmrChampBI)lChampPourTraitement).CalculType == mrConstante.TCalculType.cInterne)) {
                if (aOwnerFormule is mrChampBI.TmrChampBI) {
                  throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansCalculBD, new System.Object[] {
                  lChampPourTraitement.Nom, aOwnerFormule.Nom}));
                }
                if (aOwnerFormule is mrFiltre.TmrFiltre) {
                  throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansFiltre, new System.Object[] {
                  lChampPourTraitement.Nom}));
                }
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansFormule, new System.Object[] {
                lChampPourTraitement.Nom, aFormule}));
              }
            } else {
              // For "[(T1).(Nom)]", with '[' at 1, ']' at 12 and ").(" at 5 then 6, the alias is 2
              // characters from position 3, "T1", and the name 3 characters from 8, "Nom".
              lTablePourTraitement = this.FmrTableList.GetByAlias(Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionCrochetOuvrant + 2, lPositionExclamation - lPositionCrochetOuvrant - 3));
              if (lTablePourTraitement == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvable, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionCrochetOuvrant + 2, lPositionExclamation - lPositionCrochetOuvrant - 3)}));
              }
              // The table field is looked up first by database description, then by name.
              lChampPourTraitement = lTablePourTraitement.mrChampList.GetByNomDescriptionBDD(Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionExclamation + 2, lPositionCrochetFermant - lPositionExclamation - 3));
              if (lChampPourTraitement == null) {
                lChampPourTraitement = lTablePourTraitement.mrChampList.GetByNom(Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionExclamation + 2, lPositionCrochetFermant - lPositionExclamation - 3), true, true);
              }
              if (lChampPourTraitement == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(lResult, lPositionExclamation + 2, lPositionCrochetFermant - lPositionExclamation - 3), lTablePourTraitement.Alias}));
              }
            }
            // Each reference is replaced, so the next search for '[' finds the next unresolved
            // one.
            lResult = Borland.Vcl.Units.StrUtils.LeftStr(lResult, lPositionCrochetOuvrant - 1) + lChampPourTraitement.FormuleSQL(false, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex) + Borland.Vcl.Units.StrUtils.RightStr(lResult, (lResult?.Length ?? 0) - lPositionCrochetFermant);
            lPositionCrochetOuvrant = mrCommun.Units.mrCommun.PositionCaractere(lResult, '[', 1, 0, 1);
          } while (lPositionCrochetOuvrant != -1);
        }
        // Escaped brackets are turned into real brackets only after all references are replaced,
        // so they are never read as references.
        lResult = Borland.Vcl.Units.SysUtils.StringReplace(lResult, "{Bracket1}", "[", cRemplacerTout);
        lResult = Borland.Vcl.Units.SysUtils.StringReplace(lResult, "{Bracket2}", "]", cRemplacerTout);
        return lResult;
      }
      /// <summary>
      /// Adds to aListe every field referenced in the formula, with the same parsing as
      /// InterpreterChampDansFormule; an unknown field or table throws.
      /// </summary>
      public void RetrouverChampDansFormule(mrChamp.TmrChampList aListe, System.String aFormule) {
        System.Int32 i, i2, j;
        mrChamp.TmrChamp lChamp;
        mrTable.TmrTable lTable;
        i = mrCommun.Units.mrCommun.PositionCaractere(aFormule, '[', 1, 0, 1);
        if (i != -1) {
          do {
            i2 = mrCommun.Units.mrCommun.PositionCaractere(aFormule, ']', 1, 0, 1);
            j = Borland.Delphi.Units.System.Pos(").(", aFormule);
            if (j > 0) {
              j = j + 1;
            }
            if ((j == 0) || (j > i2)) {
              lChamp = this.FmrChampBIList.GetByNom(Borland.Vcl.Units.StrUtils.MidStr(aFormule, i + 1, i2 - i - 1), true, true);
              if (lChamp == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(aFormule, i + 1, i2 - i - 1), this.NomArbre("")}));
              }
              aListe.Add(lChamp);
            } else {
              lTable = this.FmrTableList.GetByAlias(Borland.Vcl.Units.StrUtils.MidStr(aFormule, i + 2, j - i - 3));
              if (lTable == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvable, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(aFormule, i + 2, j - i - 3)}));
              }
              lChamp = lTable.mrChampList.GetByNomDescriptionBDD(Borland.Vcl.Units.StrUtils.MidStr(aFormule, j + 2, i2 - j - 3));
              if (lChamp == null) {
                lChamp = lTable.mrChampList.GetByNom(Borland.Vcl.Units.StrUtils.MidStr(aFormule, j + 2, i2 - j - 3), true, true);
              }
              if (lChamp == null) {
                throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new System.Object[] {
                Borland.Vcl.Units.StrUtils.MidStr(aFormule, j + 2, i2 - j - 3), lTable.Alias}));
              }
              aListe.Add(lChamp);
            }
            // The reference is cut out of the local copy of the text, so the next '[' is the next
            // reference.
            aFormule = Borland.Vcl.Units.StrUtils.LeftStr(aFormule, i - 1) + Borland.Vcl.Units.StrUtils.RightStr(aFormule, (aFormule?.Length ?? 0) - i2);
            i = mrCommun.Units.mrCommun.PositionCaractere(aFormule, '[', 1, 0, 1);
          } while (i != -1);
        }
      }
      /// <summary>
      /// A model is its own model, for the base class contract.
      /// </summary>
      public override TmrModele GetModele() {
        TmrModele lResult = this;
        return lResult;
      }
      /// <summary>
      /// Adds every output field to aListe, groups and invisible fields included.
      /// </summary>
      public override void GetChampBIList(mrChampBI.TmrChampBIList aListe) {
        System.Int32 i;
        System.Int32 loop;
        loop = this.FmrChampBIList.Count - 1;
        for (i = 0; i <= loop; i++) {
          aListe.Add(this.FmrChampBIList[i]);
        }
      }
      /// <summary>
      /// Admins always pass; others pass only when the owner is the shared owner or their own name,
      /// and every child model passes too, checked recursively.
      /// </summary>
      public System.Boolean IsProprioOuAdminAvecUtilisant(mrComponent.TmrComponent aUtilisateur) {
        System.Boolean lResult;
        System.Int32 i;
        System.Int32 loop;
        TmrModeleList lListeEnfant;
        if (((mrUtilisateur.TmrUtilisateur)aUtilisateur).IsAdmin) {
          lResult = true;
        } else {
          // False only when the owner is not shared, the user is not admin and the user is not the
          // owner.
          lResult = ((this.Proprietaire != mrConstante.Units.mrConstante.cTous) && !((mrUtilisateur.TmrUtilisateur)aUtilisateur).IsAdmin && (((mrUtilisateur.TmrUtilisateur)aUtilisateur).Nom != this.Proprietaire)) ? false : true;
          if (lResult) {
            lListeEnfant = new TmrModeleList();
            this.GetChildModeleList(lListeEnfant);
            loop = lListeEnfant.Count - 1;
            for (i = 0; i <= loop; i++) {
              if (!lListeEnfant[i].IsProprioOuAdminAvecUtilisant(aUtilisateur)) {
                lResult = false;
                break;
              }
            }
          }
        }
        return lResult;
      }
      /// <summary>
      /// Availability can always be changed while the model is unavailable or by an admin;
      /// otherwise only the owner, or a user named as the shared owner, can, and only when every
      /// child model has the same owner.
      /// </summary>
      public System.Boolean IsDisponibiliteModifiable(mrComponent.TmrComponent aUtilisateur) {
        System.Boolean lResult;
        System.Int32 i;
        System.Int32 loop;
        TmrModeleList lListeEnfant;
        lResult = true;
        if (this.FIsDisponible && !((mrUtilisateur.TmrUtilisateur)aUtilisateur).IsAdmin) {
          if ((((mrUtilisateur.TmrUtilisateur)aUtilisateur).Nom == this.Proprietaire) || (((mrUtilisateur.TmrUtilisateur)aUtilisateur).Nom == mrConstante.Units.mrConstante.cTous)) {
            lListeEnfant = new TmrModeleList();
            this.GetChildModeleList(lListeEnfant);
            loop = lListeEnfant.Count - 1;
            for (i = 0; i <= loop; i++) {
              if (lListeEnfant[i].Proprietaire != this.Proprietaire) {
                lResult = false;
                break;
              }
            }
          } else {
            lResult = false;
          }
        }
        return lResult;
      }
      [System.ComponentModel.Browsable(true)]
      public System.String NomTableSQLAvecDelim {
        get {
          System.String lResult;
          lResult = this.GetNomTableSQLAvecDelim();
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.String Description {
        get {
          return this.FDescription;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetDescription(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.String CheminDestination {
        get {
          return this.FCheminDestination;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetCheminDestination(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Int32 Zoom {
        get {
          return this.FZoom;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetZoom(value);
        }
      }

      /// <summary>
      /// The scroll positions are set without marking the model modified.
      /// </summary>
      [System.ComponentModel.Browsable(true)]
      public System.Int32 PositionScrollHorizontal {
        get {
          return this.FPositionScrollHorizontal;
        }
        set {
          this.FPositionScrollHorizontal = value;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Int32 PositionScrollVertical {
        get {
          return this.FPositionScrollVertical;
        }
        set {
          this.FPositionScrollVertical = value;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsTexteSQLAuto {
        get {
          return this.FIsTexteSQLAuto;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsTexteSQLAuto(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsLight {
        get {
          return this.FIsLight;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsDistinct {
        get {
          return this.FIsDistinct;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsDistinct(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsChargement {
        get {
          return this.FIsChargement;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsChargement(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsInclureSourceETL {
        get {
          return this.FIsInclureSourceETL;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsInclureSourceETL(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsModified {
        get {
          return this.FIsModified;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsProprietaireModified {
        get {
          System.Boolean lResult;
          lResult = this.GetIsProprietaireModified();
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsConserverIndex {
        get {
          return this.FIsConserverIndex;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsConserverIndex(value);
        }
      }

      /// <summary>
      /// The getter may return the default rather than the stored count; see GetNombreMultiligne.
      /// </summary>
      [System.ComponentModel.Browsable(true)]
      public System.Int32 NombreMultiligne {
        get {
          System.Int32 lResult;
          lResult = this.GetNombreMultiligne();
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetNombreMultiligne(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsCSVAvecLibelle {
        get {
          return this.FIsCSVAvecLibelle;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsCSVAvecLibelle(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsNommageAuto {
        get {
          return this.FIsNommageAuto;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsNommageAuto(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsGererTimeOut {
        get {
          return this.FIsGererTimeOut;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsGererTimeOut(value);
        }
      }

      /// <summary>
      /// Computed on each read; see GetIsMultiRequete.
      /// </summary>
      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsMultiRequete {
        get {
          System.Boolean lResult;
          lResult = this.GetIsMultiRequete();
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsCompterLigne {
        get {
          return this.FIsCompterLigne;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsCompterLigne(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsFermerConnexion {
        get {
          return this.FIsFermerConnexion;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsFermerConnexion(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsCharged {
        get {
          return this.FIsCharged;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrConstante.TModeleNature Nature {
        get {
          mrConstante.TModeleNature lResult;
          lResult = this.GetNature();
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public Borland.Delphi.TDateTime TimeOut {
        [return: Borland.Delphi.TTime]
        get {
          Borland.Delphi.TDateTime lResult;
          lResult = this.FTimeOut;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        [param: Borland.Delphi.TTime]
        set {
          this.SetTimeOut(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public Borland.Delphi.TDateTime DateMAJ {
        get {
          return this.FDateMAJ;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetDateMAJ(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public Borland.Delphi.TDateTime DateDernierETL {
        get {
          return this.FDateDernierETL;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetDateDernierETL(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public Borland.Delphi.TDateTime DateDernierETLOK {
        get {
          return this.FDateDernierETLOK;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetDateDernierETLOK(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrConstante.TFrequenceMAJType FrequenceMAJ {
        get {
          mrConstante.TFrequenceMAJType lResult;
          lResult = this.FFrequenceMAJ;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetFrequenceMAJ(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrConstante.TModeInsertionType ModeInsertion {
        get {
          mrConstante.TModeInsertionType lResult;
          lResult = this.FModeInsertion;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetModeInsertion(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrJointure.TmrJointureList mrJointureList {
        get {
          mrJointure.TmrJointureList lResult;
          lResult = this.FmrJointureList;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrJointure.TmrLienVirtuelList mrLienVirtuelList {
        get {
          mrJointure.TmrLienVirtuelList lResult;
          lResult = this.FmrLienVirtuelList;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrTable.TmrTableList mrTableList {
        get {
          mrTable.TmrTableList lResult;
          lResult = this.FmrTableList;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrChampBI.TmrChampBIList mrChampBIList {
        get {
          mrChampBI.TmrChampBIList lResult;
          lResult = this.FmrChampBIList;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrRequete.TmrRequeteList mrRequeteList {
        get {
          mrRequete.TmrRequeteList lResult;
          lResult = this.FmrRequeteList;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrConstante.TModeleDestinationType DestinationType {
        get {
          mrConstante.TModeleDestinationType lResult;
          lResult = this.FDestinationType;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetDestinationType(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrFiltre.TmrFiltre mrFiltreDeleteInsert {
        get {
          mrFiltre.TmrFiltre lResult;
          lResult = this.FmrFiltreDeleteInsert;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrChampBI.TmrChampBI mrChampDeleteInsert {
        get {
          mrChampBI.TmrChampBI lResult;
          lResult = this.FmrChampDeleteInsert;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetChampDeleteInsert(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrConstante.TFiltreOperateurType OperateurDeleteInsert {
        get {
          mrConstante.TFiltreOperateurType lResult;
          lResult = this.FOperateurDeleteInsert;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetOperateurDeleteInsert(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public Borland.Vcl.TStringList ValeurDeleteInsert {
        get {
          Borland.Vcl.TStringList lResult;
          lResult = this.FValeurDeleteInsert;
          return lResult;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.String ValeurDeleteInsertCommaText {
        get {
          System.String lResult;
          lResult = this.GetValeurDeleteInsertCommaText();
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetValeurDeleteInsertCommaText(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.String ValeurDeleteInsert2 {
        get {
          return this.FValeurDeleteInsert2;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetValeurDeleteInsert2(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsTexteAutomatiqueDeleteInsert {
        get {
          return this.FIsTexteAutomatiqueDeleteInsert;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsTexteAutomatiqueDeleteInsert(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.String TexteDeleteInsert {
        get {
          return this.FTexteDeleteInsert;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetTexteDeleteInsert(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public mrChampBI.TmrChampBI ChampInsertUpdate {
        get {
          mrChampBI.TmrChampBI lResult;
          lResult = this.FChampInsertUpdate;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetChampInsertUpdate(value);
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsUtiliseAutreProprietaire {
        get {
          System.Boolean lResult;
          lResult = this.FIsUtiliseAutreProprietaire;
          return lResult;
        }
        set {
          this.FIsUtiliseAutreProprietaire = value;
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsDisponible {
        get {
          System.Boolean lResult;
          lResult = this.FIsDisponible;
          return lResult;
        }
        [param: System.Runtime.InteropServices.In]
        set {
          this.SetIsDisponible(value);
        }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public mrConstante.TBeforeSupprimer get_OnBeforeSupprimer() {
        mrConstante.TBeforeSupprimer lResult;
        lResult = this.FOnBeforeSupprimer;
        return lResult;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public void set_OnBeforeSupprimer(mrConstante.TBeforeSupprimer Value) {
        this.FOnBeforeSupprimer = Value;
      }

      /// <summary>
      /// Holds one handler only: adding replaces the current one, and removing clears it only when
      /// it is that same handler.
      /// </summary>
      public event mrConstante.TBeforeSupprimer OnBeforeSupprimer {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
          set_OnBeforeSupprimer(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
          if (System.Object.ReferenceEquals(get_OnBeforeSupprimer(), value)) {
            set_OnBeforeSupprimer(null);
          }
        }
      }

      [System.ComponentModel.Browsable(true)]
      public System.Boolean IsForcerETL {
        get {
          System.Boolean lResult;
          lResult = this.FIsForcerETL;
          return lResult;
        }
        set {
          this.FIsForcerETL = value;
        }
      }

      /// <summary>
      /// Forces the unit class's static constructor to run before this class is used.
      /// </summary>
      static TmrModele() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
      }

      /// <summary>
      /// A field is available when its table is in the list; an output field uses its source's
      /// table, or, without one, every source field used by its formula, checked recursively.
      /// </summary>
      private static System.Boolean IsChampDansTableDisponible(ref ColumnConcatState aEtat, mrChamp.TmrChamp aChamp) {
        System.Int32 i;
        System.Int32 loop;
        mrChamp.TmrChampList lChampList;
        System.Boolean lResult = true;
        if (aChamp.IsChampSource()) {
          if (aEtat.aTableDisponibleList.IndexOf(Borland.Vcl.TComponentHelper.get_Owner(aChamp)) == -1) {
            lResult = false;
          }
        } else if (((mrChampBI.TmrChampBI)aChamp).mrChampSource != null) {
          if (aEtat.aTableDisponibleList.IndexOf(Borland.Vcl.TComponentHelper.get_Owner(((mrChampBI.TmrChampBI)aChamp).mrChampSource)) == -1) {
            lResult = false;
          }
        } else {
          lChampList = new mrChamp.TmrChampList();
          ((mrChampBI.TmrChampBI)aChamp).RemplirChampSourceUtilise(lChampList, true, true);
          loop = lChampList.Count - 1;
          for (i = 0; i <= loop; i++) {
            if (!IsChampDansTableDisponible(ref aEtat, lChampList[i])) {
              lResult = false;
              break;
            }
          }
          lChampList.Free();
        }
        return lResult;
      }

      /// <summary>
      /// Appends one sort field to the ORDER BY text, as an SQL expression or, when the connection
      /// orders by column number, as its 1-based place in the query.
      /// </summary>
      private static void AjouterChampTri(ref ColumnConcatState aEtat, TmrModele Self, mrChamp.TmrChamp aChamp, System.Int32 Index, mrConstante.TTriType aTri) {
        if (!((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(Self)).IsOrderByUtiliseIndex()) {
          aEtat.Result = aEtat.Result + Borland.Vcl.Units.StrUtils.IfThen(aEtat.aIsAvecIndentation, "\t", " ") + aChamp.FormuleSQL(true, false, 1, null, 0) + Borland.Vcl.Units.StrUtils.IfThen(aTri == mrConstante.TTriType.tDecroissant, " DESC", "");
          // The last entry has index ChampTriList.Count + ChampSourceConcatList.Count - 1 and gets
          // no comma; with 2 sort and 1 concatenated field the last index is 2.
          if (Index != aEtat.ChampTriList.Count + aEtat.ChampSourceConcatList.Count - 1) {
            aEtat.Result = aEtat.Result + ", ";
          }
          aEtat.Result = aEtat.Result + Borland.Vcl.Units.StrUtils.IfThen(aEtat.aIsAvecIndentation, "\r\n", " ");
        } else {
          // In numbered mode the indentation is written only before the first entry, and no line
          // break is added.
          if (aEtat.i == 0) {
            aEtat.Result = aEtat.Result + Borland.Vcl.Units.StrUtils.IfThen(aEtat.aIsAvecIndentation, "\t", " ");
          }
          // A field not placed in the query uses its source's place; the number is the place plus
          // one.
          if (aChamp.PlaceDansRequete != -1) {
            aEtat.Result = aEtat.Result + Borland.Vcl.Units.SysUtils.IntToStr(aChamp.PlaceDansRequete + 1) + Borland.Vcl.Units.StrUtils.IfThen(aTri == mrConstante.TTriType.tDecroissant, " DESC", "");
          } else {
            aEtat.Result = aEtat.Result + Borland.Vcl.Units.SysUtils.IntToStr(((mrChampBI.TmrChampBI)aChamp).mrChampSource.PlaceDansRequete + 1) + Borland.Vcl.Units.StrUtils.IfThen(aTri == mrConstante.TTriType.tDecroissant, " DESC", "");
          }
          if (Index != aEtat.ChampTriList.Count + aEtat.ChampSourceConcatList.Count - 1) {
            aEtat.Result = aEtat.Result + ", ";
          }
        }
      }

      /// <summary>
      /// Adds a field only if it is not already in the list.
      /// </summary>
      private static void AjouterChampDansListe(ref ChampCaptureScope aScope, mrChamp.TmrChamp aChamp) {
        if (aScope.aListe.IndexOf(aChamp) == -1) {
          aScope.aListe.Add(aChamp);
        }
      }

      /// <summary>
      /// Returns the first field virtually linked to aChamp whose table is available, or null.
      /// </summary>
      private static mrChamp.TmrChamp GetChampLie(ref TableCaptureScope aScope, TmrModele Self, mrChamp.TmrChamp aChamp) {
        System.Int32 i;
        System.Int32 loop;
        mrChamp.TmrChampList lChampList;
        mrChamp.TmrChamp lResult = null;
        lChampList = new mrChamp.TmrChampList();
        Self.mrLienVirtuelList.GetChampLiedList(lChampList, aChamp);
        loop = lChampList.Count - 1;
        for (i = 0; i <= loop; i++) {
          if (aScope.aTableDisponibleList.IndexOf(Borland.Vcl.TComponentHelper.get_Owner(lChampList[i])) != -1) {
            lResult = lChampList[i];
            break;
          }
        }
        lChampList.Free();
        return lResult;
      }

      /// <summary>
      /// Finds the next '@' from aIndex; it counts as a function call only when a '(' follows and
      /// every character between them is a space.
      /// </summary>
      private static void ExistArobase(System.String aTexte, System.Int32 aIndex, ref System.Int32 aPosition, ref System.Boolean aIsFonctionArobase) {
        aPosition = Borland.Vcl.Units.StrUtils.PosEx("@", aTexte, aIndex);
        aIsFonctionArobase = true;
        if (aPosition >= 1) {
          System.Int32 i;
          System.Int32 loop;
          System.Int32 lPositionParenthese = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, aPosition);
          if (lPositionParenthese < 1) {
            aIsFonctionArobase = false;
          } else {
            loop = lPositionParenthese - 1;
            for (i = aPosition + 1; i <= loop; i++) {
              // Positions are 1-based, so character i is read at index i - 1.
              if (aTexte[i - 1] != ' ') {
                aIsFonctionArobase = false;
                break;
              }
            }
          }
        }
      }

      [System.Runtime.InteropServices.ComVisibleAttribute(false)]
      [System.CLSCompliantAttribute(false)]
      public partial class ModeleCreator : TmrOwnerFormule.OwnerFormuleCreator {
        /// <summary>
        /// Shared instance used to create models; derived creators can override CreerModele to
        /// build other kinds of model.
        /// </summary>
        public static ModeleCreator Instance;
        public ModeleCreator() {
          FInstanceTypeHandle = typeof(TmrModele).TypeHandle;
          FClassParent = TmrOwnerFormule.OwnerFormuleCreator.Instance;
        }
        static ModeleCreator() {
          Instance = new TmrModele.ModeleCreator();
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModele).TypeHandle);
        }
        /// <summary>
        /// Builds a plain model with the given owner, list, name and light flag.
        /// </summary>
        public virtual System.Object CreerModele(System.ComponentModel.Component aOwner, TmrModeleList aList, System.String aNom, System.Boolean aIsLight) {
          object lResult = new TmrModele(aOwner, aList, aNom, aIsLight);
          return lResult;
        }
      }
    }
}
