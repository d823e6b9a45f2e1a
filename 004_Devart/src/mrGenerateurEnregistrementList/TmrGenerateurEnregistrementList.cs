/*
 * Builds the list of text records that a report shows, starting from the report's selected fields.
 * The constructor takes a snapshot of the report: the selected fields, the break and non-break
 * counts, the line and dimension counts, and the fixed-without-add fields.
 * GenererEnregistrementList is the entry point. It picks one of four sources: an empty list, the
 * sub-report merge in GererMultiReport, several queries merged in GererMultiRequete, or one SQL
 * text run by AlimenterEnregistrementList, which converts each column through FormaterValeurWeb
 * and GetValeurString. After fetching, rows may be sorted, have their formula fields evaluated and
 * filtered, and have numeric and date columns converted to the browser culture. A cancel flag read
 * through ClassGetIsAnnuled is checked after each fetch and cuts the remaining steps short.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrGenerateurEnregistrementList {
[Borland.Delphi.TUnitName("mrGenerateurEnregistrementList")]
    public partial class TmrGenerateurEnregistrementList {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::mrReport.TmrReport FmrReport;

        /// <summary>
        /// Fields selected by the report, filled in the constructor. Record column i holds field i,
        /// and each field's PlaceDansRequete gives the dataset column it is read from in
        /// multi-query mode.
        /// </summary>
        internal mrChampReport.TmrChampReportList FmrChpSelectList;
        /// <summary>
        /// Fields whose Tri is tFixeSansAjout, minus line fields when IsFixerLigne is set and
        /// column fields when IsFixerColonne is set. A row is kept only if its value for each of
        /// these fields is found in that field's ValeurFixerTriee.
        /// </summary>
        internal mrChampReport.TmrChampReportList FmrChpFixeSansAjoutList;
        /// <summary>
        /// Value of CountChampHorsRupture. Added to FNbreChpRupture, it gives the width of every
        /// record built from a query, and the loops over record columns run from 0 to that sum
        /// minus 1.
        /// </summary>
        internal int FNbreChpHorsRupture;
        /// <summary>
        /// Number of entries in the report's mrChampRuptureTrieeList, read after
        /// RemplirChampRuptureTrieeList has filled it.
        /// </summary>
        internal int FNbreChpRupture;
        /// <summary>
        /// Number of checked line fields. It is passed as the count to mrFixerLigne and as the
        /// first bound to mrFixerColonne.
        /// </summary>
        internal int FNbreChpLigne;
        /// <summary>
        /// Checked line fields plus checked column fields, passed with FNbreChpLigne as the bounds
        /// for the mrFixerColonne check.
        /// </summary>
        internal int FNbreChpDimension;
        /// <summary>
        /// True when no selected field has a CalculType other than cInterne, which includes an
        /// empty selection. In that case no SQL is built, no connection is opened and no query is
        /// run.
        /// </summary>
        internal bool FIsChampCalculeOnly;
        /// <summary>
        /// Parsing settings for string date columns on connections where IsMySQL is true. The
        /// constructor sets them to '-' and ':' separators with the patterns yyyy-MM-dd and
        /// hh:mm:ss.
        /// </summary>
        internal Borland.Vcl.TFormatSettings FFormatSettingsMYSQL;
        /// <summary>
        /// Returns the field's AsString. When the connection reports IsOracleODAC, the method scans
        /// the original text and, for each wide character, calls the odd-named helper on the result
        /// copy, passing the position and the character's upper byte. The source text vTexte is
        /// never modified, so each check reads the unaltered characters.
        /// </summary>
        internal string GetValeurString(Borland.Vcl.TField aField){
            string result;
            int i;
            string vTexte;
            vTexte = aField.AsString;
            result = vTexte;
            if (FmrReport.GetConnexion().IsOracleODAC()) {
                // The loop counter is 1-based and the character index is i - 1. For "abc", vFin is
                // 4 and i runs 1, 2, 3. For null or empty text, vFin is 1 and the loop does not
                // run.
                int vFin = (string.IsNullOrEmpty(vTexte) ? 0 : vTexte.Length) + 1;
                for (i = 1; i < vFin; i++) {
                    // The test is strict, so code 256 itself is left alone. For a character with
                    // code 0x0141, the value passed is 0x0141 >> 8 = 0x01.
                    if (vTexte[i - 1] > 256) {
                        Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref result, i - 1, (char) (vTexte[i - 1] >> 8));
                    }
                }
            }
            // On other connections the result is AsString unchanged.
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal void FormaterValeurWeb(mrMoteurDimension.TmrEnregistrement aEnregistrement,
          Borland.Vcl.TDataSet aDataSet,
          int i,
          int iplace){
            // Writes record column i from dataset field iplace. In single-query mode the two
            // indices are equal; in multi-query mode iplace is the field's PlaceDansRequete.
            // Fields computed internally (CalculType cInterne, or a symbol whose CalculSymboleType
            // is cInterne) take the raw text through the record indexer. Every other field goes
            // through AffecterValeur, with text formatted according to TypeChampRetour.
            TDateTime vDateTimeMoteurMYSQL;
            string S;
            if (FmrChpSelectList[i].CalculType == mrConstante.TCalculType.cInterne
             || (FmrChpSelectList[i].IsSymbole
                && FmrChpSelectList[i].CalculSymboleType() == mrConstante.TCalculType.cInterne)) {
                aEnregistrement[i] = GetValeurString(aDataSet.Fields[iplace]);
            } else {
                // TypeChampRetour selects the formatting. Types not listed fall to the default
                // branch, which stores the text from GetValeurString.
                switch (FmrChpSelectList[i].TypeChampRetour) {
                    case mrConstante.TChampType.ftmrNumerique: {
                        // A numeric return value stored in a string-typed column keeps the text
                        // from GetValeurString. Any other field type is read with AsFloat and
                        // rendered by FloatToStr under the default format settings, which is the
                        // form later passed to ConvertirToCultureNavigateur.
                        if (aDataSet.Fields[iplace].DataType == TFieldType.ftString) {
                            S = GetValeurString(aDataSet.Fields[iplace]);
                            if ((FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime
                              || FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate)
                             && FmrReport.GetConnexion().IsMySQL()) {
                                vDateTimeMoteurMYSQL = SysUtils.StrToDateTime(S, FFormatSettingsMYSQL);
                                if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateToStr(vDateTimeMoteurMYSQL));
                                } else if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateTimeToStr(vDateTimeMoteurMYSQL));
                                }
                            } else {
                                aEnregistrement.AffecterValeur(i, S);
                            }
                        } else {
                            aEnregistrement.AffecterValeur(i, SysUtils.FloatToStr(aDataSet.Fields[iplace].AsFloat));
                        }
                        break;
                    }
                    case mrConstante.TChampType.ftmrDateTime: {
                        // String-typed date-time columns on IsMySQL connections are parsed with
                        // FFormatSettingsMYSQL and rendered again under default settings. Text
                        // that does not match the yyyy-MM-dd and hh:mm:ss patterns makes
                        // StrToDateTime raise, and that exception leaves this method. On other
                        // connections the text is stored as read.
                        if (aDataSet.Fields[iplace].DataType == TFieldType.ftString) {
                            S = GetValeurString(aDataSet.Fields[iplace]);
                            if (FmrReport.GetConnexion().IsMySQL()
                             && (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime
                              || FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate)) {
                                vDateTimeMoteurMYSQL = SysUtils.StrToDateTime(S, FFormatSettingsMYSQL);
                                if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateToStr(vDateTimeMoteurMYSQL));
                                } else if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateTimeToStr(vDateTimeMoteurMYSQL));
                                }
                            } else {
                                aEnregistrement.AffecterValeur(i, S);
                            }
                        } else {
                            // A native date-time column is read with AsDateTime and rendered by
                            // DateTimeToStr, keeping the time part.
                            aEnregistrement.AffecterValeur(i, SysUtils.DateTimeToStr(aDataSet.Fields[iplace].AsDateTime));
                        }
                        break;
                    }
                    case mrConstante.TChampType.ftmrDate: {
                        // Same path as the date-time case, but the value is finally rendered by
                        // DateToStr, so any time part read from the column is dropped.
                        if (aDataSet.Fields[iplace].DataType == TFieldType.ftString) {
                            S = GetValeurString(aDataSet.Fields[iplace]);
                            if (FmrReport.GetConnexion().IsMySQL()
                             && (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime
                              || FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate)) {
                                vDateTimeMoteurMYSQL = SysUtils.StrToDateTime(S, FFormatSettingsMYSQL);
                                if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateToStr(vDateTimeMoteurMYSQL));
                                } else if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime) {
                                    aEnregistrement.AffecterValeur(i, SysUtils.DateTimeToStr(vDateTimeMoteurMYSQL));
                                }
                            } else {
                                aEnregistrement.AffecterValeur(i, S);
                            }
                        } else {
                            // A native date column renders only the date portion of AsDateTime.
                            aEnregistrement.AffecterValeur(i, SysUtils.DateToStr(aDataSet.Fields[iplace].AsDateTime));
                        }
                        break;
                    }
                    default: {
                        // Text, boolean, time and any other return types are stored as
                        // GetValeurString returns them.
                        aEnregistrement.AffecterValeur(i, GetValeurString(aDataSet.Fields[iplace]));
                        break;
                    }
                }
            }
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal mrMoteurDimension.TmrEnregistrementList AlimenterEnregistrementList(string aTexteSQL, bool aIsMultiRequetage){
            // Runs aTexteSQL and turns each dataset row into a record of a new list bound to
            // FmrChpSelectList. An empty selection returns the empty list at once. Depending on
            // the report it may also add an "all" row first, insert an empty row, or, when
            // FIsChampCalculeOnly is set, skip the query entirely. aIsMultiRequetage chooses how
            // record columns map to dataset columns.
            int i;
            // Only receives the index found by ValeurFixerTriee.Find; its value is never read.
            int j = 0;
            mrMoteurDimension.TmrEnregistrement vEnregistrement;
            Borland.Vcl.TDataSet vQuery;
            // Created before any branch, so every exit, including a cancelled open, returns a list
            // rather than null.
            mrMoteurDimension.TmrEnregistrementList result = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
            if (FmrChpSelectList.Count != 0) {
                // An "all" row, with every break and non-break column set to cAll, becomes index 0
                // when IsAllAAfficher is set and the report is a table or a graph, or a listing
                // for which QuelTableur is not tWeb. The empty-row insertion further down relies
                // on this row being at index 0.
                if (FmrReport.IsAllAAfficher
                 && (FmrReport.EtatType == mrConstante.TReportType.etTableau
                  || FmrReport.EtatType == mrConstante.TReportType.etGraphe
                  || (FmrReport.EtatType == mrConstante.TReportType.etListing
                   && mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb))) {
                    vEnregistrement = new mrMoteurDimension.TmrEnregistrement(FNbreChpHorsRupture + FNbreChpRupture,
                      result,
                      (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                      true);
                    result.Add(vEnregistrement);
                    for (i = 0; i <= FNbreChpRupture + FNbreChpHorsRupture - 1; i++) {
                        vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cAll);
                    }
                }
                if (!FIsChampCalculeOnly) {
                    // The query object comes from the connection source. Its DataSet is what gets
                    // opened, iterated and closed in the finally block.
                    mrConnection.TmrQuery vmrQuery = FmrReport.GetConnexion().mrConnectionSource.CreerQuery();
                    vmrQuery.SetSQL(aTexteSQL);
                    vQuery = vmrQuery.DataSet();
                    try {
                        try {
                            // When ClassPatienceOpenQuery returns true, the OnExecuter handler, if
                            // assigned, is told that processing has started. When it returns
                            // false, the class-level cancel flag is set and the method returns
                            // whatever the list holds, at most the "all" row, with the finally
                            // block still closing the dataset.
                            if (mrConnection.TmrQuery.ClassPatienceOpenQuery(mrConnection.TmrQuery.MetaClass.fye,
                              vQuery,
                              false,
                              false,
                              (TDateTime) 0.000000f)) {
                                if (mrReport.Units.mrReport.mrReport_OnExecuter != null) {
                                    mrReport.Units.mrReport.mrReport_OnExecuter(FmrReport, mrResourceString.Units.mrResourceString.rs_TraitementRequete);
                                }
                            } else {
                                mrReport.TmrReport.ClassSetIsAnnuled(mrReport.TmrReport.ReportContext.gjb, true);
                                return result;
                            }
                        } catch (System.Exception osException) {
                            mrCommun.Units.mrCommun.mrShowMessageTest(
                              "Zoom, la requête ne veut pas s'ouvrir\r\n\r\n" + aTexteSQL,
                              false);
                            FmrReport.ErreurLogCenter.Add(mrResourceString.Units.mrResourceString.rs_ErrOuvertureRequete);
                            FmrReport.ErreurLogCenter.Add(aTexteSQL);
                            FmrReport.ErreurLogCenter.Add(osException.Message);
                            throw;
                        }
                        // Set once a kept row starts with cEmpty. It stops the extra empty row
                        // added after the loop from duplicating one the query already returned.
                        bool vIsEmpty = false;
                        vQuery.First();
                        while (!vQuery.Eof) {
                            // Each dataset row gets a fresh record with the same width as the
                            // "all" row: FNbreChpHorsRupture + FNbreChpRupture columns.
                            vEnregistrement = new mrMoteurDimension.TmrEnregistrement(
                              FNbreChpHorsRupture + FNbreChpRupture,
                              result,
                              (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                              true);
                            // Starts true and is cleared by whichever of the fixed-line,
                            // fixed-column or fixed-without-add checks rejects the row.
                            bool vIsEnregistrementValide = true;
                            // Single-query mode maps dataset column i to record column i.
                            // Non-empty text is formatted by FormaterValeurWeb. Empty text becomes
                            // cEmpty for tables and graphs; for sub-reports it becomes "0" when
                            // IsAfficherZero is set and cEmpty otherwise; for anything else it
                            // becomes "".
                            if (!aIsMultiRequetage) {
                                for (i = 0; i <= FNbreChpRupture + FNbreChpHorsRupture - 1; i++) {
                                    if (!string.IsNullOrEmpty(vQuery.Fields[i].AsString)) {
                                        FormaterValeurWeb(vEnregistrement, vQuery, i, i);
                                    } else if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                                      || FmrReport.EtatType == mrConstante.TReportType.etGraphe) {
                                        vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                                    } else if (FmrReport.IsSousReport) {
                                        if (FmrChpSelectList[i].IsAfficherZero) {
                                            vEnregistrement.AffecterValeur(i, "0");
                                        } else {
                                            vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                                        }
                                    } else {
                                        vEnregistrement.AffecterValeur(i, "");
                                    }
                                }
                            } else {
                                // Multi-query mode visits every selected field. Fields with
                                // PlaceDansRequete -1 belong to another query and their columns
                                // are left unassigned here. Here the test is IsNull rather than
                                // empty text, so an empty non-null string still goes through
                                // FormaterValeurWeb.
                                for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                                    if (FmrChpSelectList[i].PlaceDansRequete != -1) {
                                        if (vQuery.Fields[FmrChpSelectList[i].PlaceDansRequete].IsNull) {
                                            if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                                             || FmrReport.EtatType == mrConstante.TReportType.etGraphe) {
                                                vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                                            } else if (FmrReport.IsSousReport) {
                                                if (FmrChpSelectList[i].IsAfficherZero) {
                                                    vEnregistrement.AffecterValeur(i, "0");
                                                } else {
                                                    vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                                                }
                                            } else {
                                                vEnregistrement.AffecterValeur(i, "");
                                            }
                                        } else {
                                            FormaterValeurWeb(vEnregistrement,
                                              vQuery,
                                              i,
                                              FmrChpSelectList[i].PlaceDansRequete);
                                        }
                                    }
                                }
                            }
                            if (vIsEnregistrementValide) {
                                // The checks run as a chain. For tables with IsFixerLigne,
                                // mrFixerLigne tests the row with bounds 0 and FNbreChpLigne.
                                // Next, for tables with IsFixerColonne, mrFixerColonne tests it
                                // with bounds FNbreChpLigne and FNbreChpDimension. The
                                // fixed-without-add list is consulted only when neither earlier
                                // check rejected the row.
                                if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                                 && FmrReport.IsFixerLigne
                                 && !FmrReport.mrFixerLigne.IsEnregistrementValide(vEnregistrement,
                                  0,
                                  FNbreChpLigne)) {
                                    vIsEnregistrementValide = false;
                                } else if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                                 && FmrReport.IsFixerColonne
                                 && !FmrReport.mrFixerColonne.IsEnregistrementValide(vEnregistrement,
                                  FNbreChpLigne,
                                  FNbreChpDimension)) {
                                    vIsEnregistrementValide = false;
                                } else {
                                    // For each fixed-without-add field in this query, the row's
                                    // value at that field's index in FmrChpSelectList must be
                                    // found in ValeurFixerTriee. A field outside the query passes
                                    // only if "" is in its list. The first miss rejects the row
                                    // and stops the loop.
                                    for (i = 0; i <= FmrChpFixeSansAjoutList.Count - 1; i++) {
                                        if (FmrChpFixeSansAjoutList[i].PlaceDansRequete != -1) {
                                            if (!FmrChpFixeSansAjoutList[i].ValeurFixerTriee.Find(vEnregistrement[FmrChpSelectList.IndexOf(
                                              FmrChpFixeSansAjoutList[i])],
                                              ref j)) {
                                                vIsEnregistrementValide = false;
                                                break;
                                            }
                                        } else if (!FmrChpFixeSansAjoutList[i].ValeurFixerTriee.Find("", ref j)) {
                                            vIsEnregistrementValide = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Rejected records are released with Liberer instead of being added to
                            // the list.
                            if (vIsEnregistrementValide) {
                                result.Add(vEnregistrement);
                            } else {
                                vEnregistrement.Liberer();
                            }
                            if (!vIsEmpty
                             && vEnregistrement.Taille() > 0
                             && vEnregistrement[0] == mrConstante.Units.mrConstante.cEmpty) {
                                vIsEmpty = true;
                            }
                            vQuery.Next();
                        }
                        // For tables and graphs with IsEmptyAAfficher, when no kept row already
                        // starts with cEmpty, a row filled with cEmpty is inserted after the
                        // optional "all" row. Example: with IsAllAAfficher, [all, r1, r2] becomes
                        // [all, empty, r1, r2]; without it, [r1, r2] becomes [empty, r1, r2].
                        if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                         || FmrReport.EtatType == mrConstante.TReportType.etGraphe) {
                            if (FmrReport.IsEmptyAAfficher && !vIsEmpty) {
                                vEnregistrement = new mrMoteurDimension.TmrEnregistrement(
                                  FNbreChpHorsRupture + FNbreChpRupture,
                                  result,
                                  (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                                  true);
                                i = 0;
                                if (FmrReport.IsAllAAfficher) {
                                    i++;
                                }
                                result.Insert(i, vEnregistrement);
                                for (i = 0; i <= FNbreChpRupture + FNbreChpHorsRupture - 1; i++) {
                                    vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                                }
                            }
                        }
                    } finally {
                        // The dataset is closed on every path out of the try, including exceptions
                        // and a cancelled open. The query object itself is released only when the
                        // cancel flag is not set.
                        vQuery.Close();
                        if (!mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                            vmrQuery.Liberer();
                        }
                    }
                } else {
                    // No query is run here. Tables and graphs with IsEmptyAAfficher first get a
                    // row of cEmpty values. Then one record with no values assigned is always
                    // appended, giving CalculerChampCalculed a row to evaluate formula fields on.
                    if (FmrReport.EtatType == mrConstante.TReportType.etTableau
                     || FmrReport.EtatType == mrConstante.TReportType.etGraphe) {
                        if (FmrReport.IsEmptyAAfficher) {
                            vEnregistrement = new mrMoteurDimension.TmrEnregistrement(
                              FNbreChpHorsRupture + FNbreChpRupture,
                              result,
                              (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                              true);
                            result.Add(vEnregistrement);
                            for (i = 0; i <= FNbreChpRupture + FNbreChpHorsRupture - 1; i++) {
                                vEnregistrement.AffecterValeur(i, mrConstante.Units.mrConstante.cEmpty);
                            }
                        }
                    }
                    vEnregistrement = new mrMoteurDimension.TmrEnregistrement(
                      FNbreChpHorsRupture + FNbreChpRupture,
                      result,
                      (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                      true);
                    result.Add(vEnregistrement);
                }
            }
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal mrMoteurDimension.TmrEnregistrementList SupprimerChampInutile(mrMoteurDimension.TmrEnregistrementList aEnregistrementList){
            // Calls ReduireTaille on the input records with FmrChpSelectList, moves them in order
            // into a new list bound to FmrChpSelectList, and frees the old list with Free. The
            // argument must not be used after the call; the returned list replaces it.
            mrMoteurDimension.TmrEnregistrementList vGenerateurEnregistrementList;
            int i;
            vGenerateurEnregistrementList = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
            // The records are reduced while still in the old list, before any of them is moved.
            aEnregistrementList.ReduireTaille(FmrChpSelectList);
            for (i = 0; i <= aEnregistrementList.Count - 1; i++) {
                vGenerateurEnregistrementList.Add(aEnregistrementList[i]);
                // Each moved record's mrEnregistrementList is repointed, so the record refers to
                // the list that now holds it rather than the one freed below.
                aEnregistrementList[i].mrEnregistrementList = vGenerateurEnregistrementList;
            }
            aEnregistrementList.Free();
            return vGenerateurEnregistrementList;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal mrMoteurDimension.TmrEnregistrementList RegrouperValeur(mrMoteurDimension.TmrEnregistrementList aEnregistrementList){
            // Sorts the input with CompareEnregistrementReagregation and groups neighbours that
            // compare equal. It then emits one record per group: a clone for a one-record group,
            // or a new record whose columns are aggregated per field for a larger group. The group
            // list and the input list are both released in the finally block, so the caller gives
            // up aEnregistrementList.
            int i;
            int j;
            mrMoteurDimension.TmrEnregistrementList result;
            mrMoteurDimension.TmrEnregistrement vEnregistrementNew;
            mrMoteurDimension.TmrGroupe vGroupe;
            mrMoteurDimension.TmrEnregistrement vEnregistrementOriginal;
            mrMoteurDimension.TmrEnregistrement InternalEnregistrement;
            result = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
            // Sorting makes equal records adjacent, so one pass comparing each record with the
            // previous one forms the groups. Example: sorted keys A, A, B give groups {A, A} and
            // {B}.
            aEnregistrementList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementReagregation);
            mrMoteurDimension.TmrGroupeList vGroupeTempList = new mrMoteurDimension.TmrGroupeList();
            try {
                if (aEnregistrementList.Count > 0) {
                    // The first group is opened for record 0 before the loop. An empty input
                    // creates no group and yields an empty result.
                    vGroupe = new mrMoteurDimension.TmrGroupe(FmrReport, null, 0, "", null, FmrChpSelectList);
                    vGroupeTempList.Add(vGroupe);
                    vGroupeTempList[vGroupeTempList.Count - 1].mrEnregistrementList.Add(aEnregistrementList[0]);
                    for (i = 1; i <= aEnregistrementList.Count - 1; i++) {
                        if (mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementReagregation(aEnregistrementList[i - 1],
                          aEnregistrementList[i]) != 0) {
                            vGroupe = new mrMoteurDimension.TmrGroupe(FmrReport, null, 0, "", null, FmrChpSelectList);
                            vGroupeTempList.Add(vGroupe);
                        }
                        vGroupeTempList[vGroupeTempList.Count - 1].mrEnregistrementList.Add(aEnregistrementList[i]);
                    }
                }
                // Any field with aNombreDeSansDoublon raises ExceptionDetail once grouping is done
                // but before any output record is made. The finally block still releases the
                // groups and the input.
                for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                    if (FmrChpSelectList[i].Agregation == mrConstante.TAgregationType.aNombreDeSansDoublon) {
                        throw new mrCommun.ExceptionDetail(
                          mrResourceString.Units.mrResourceString.rs_AgregationNombreDeSansDoublonInterditeMultiReport,
                          "");
                    }
                }
                for (
                    j = 0;
                    j <= vGroupeTempList.Count - 1;
                    j++) {
                    // A one-record group is cloned into the result with its values unchanged. Only
                    // aNombreDe columns are recomputed over the group through
                    // ClassCalculerNombreDe.
                    if (vGroupeTempList[j].mrEnregistrementList.Count == 1) {
                        vEnregistrementOriginal = vGroupeTempList[j].mrEnregistrementList[0];
                        InternalEnregistrement = vEnregistrementOriginal.Clone(result);
                        for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                            if (FmrChpSelectList[i].Agregation == mrConstante.TAgregationType.aNombreDe) {
                                mrMoteurDimension.TmrGroupe.ClassCalculerNombreDe(mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt,
                                  InternalEnregistrement,
                                  vGroupeTempList[j].mrEnregistrementList,
                                  i,
                                  FmrChpSelectList[i].TypeChamp,
                                  true);
                            }
                        }
                        result.Add(InternalEnregistrement);
                    } else {
                        // A larger group gets a new record as wide as FmrChpSelectList, added to
                        // the result before its columns are filled. aAucune copies column i from
                        // the group's first record. Sum, average, count, maximum and minimum are
                        // delegated to TmrGroupe class methods with the group's records, the
                        // column index and the field's TypeChamp.
                        vEnregistrementNew = new mrMoteurDimension.TmrEnregistrement(
                          FmrChpSelectList.Count,
                          result,
                          (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                          true);
                        result.Add(vEnregistrementNew);
                        for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                            switch (FmrChpSelectList[i].Agregation) {
                                case mrConstante.TAgregationType.aAucune: {
                                    vEnregistrementNew.AffecterValeur(
                                      i, vGroupeTempList[j].mrEnregistrementList[0], -1);
                                    break;
                                }
                                case mrConstante.TAgregationType.aSomme: {
                                    mrMoteurDimension.TmrGroupe.ClassCalculerSomme(mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt,
                                      vEnregistrementNew,
                                      vGroupeTempList[j].mrEnregistrementList,
                                      i,
                                      FmrChpSelectList[i].TypeChamp,
                                      true);
                                    break;
                                }
                                case mrConstante.TAgregationType.aMoyenne: {
                                    mrMoteurDimension.TmrGroupe.ClassCalculerMoyenne(mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt,
                                      vEnregistrementNew,
                                      vGroupeTempList[j].mrEnregistrementList,
                                      i,
                                      FmrChpSelectList[i].TypeChamp,
                                      true);
                                    break;
                                }
                                case mrConstante.TAgregationType.aNombreDe: {
                                    mrMoteurDimension.TmrGroupe.ClassCalculerNombreDe(mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt,
                                      vEnregistrementNew,
                                      vGroupeTempList[j].mrEnregistrementList,
                                      i,
                                      FmrChpSelectList[i].TypeChamp,
                                      true);
                                    break;
                                }
                                case mrConstante.TAgregationType.aNombreDeSansDoublon: {
                                    throw new System.Exception(
                                      mrResourceString.Units.mrResourceString.rs_AgregationNombreDeSansDoublonInterditeMultiReport);
                                }
                                case mrConstante.TAgregationType.aMaximum: {
                                    mrMoteurDimension.TmrGroupe.ClassCalculerMaximum(
                                      mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt, vEnregistrementNew,
                                      vGroupeTempList[j].mrEnregistrementList, i, FmrChpSelectList[i].TypeChamp);
                                    break;
                                }
                                case mrConstante.TAgregationType.aMinimum: {
                                    mrMoteurDimension.TmrGroupe.ClassCalculerMinimum(
                                      mrMoteurDimension.TmrGroupe.TmrGroupeClass.gjt, vEnregistrementNew,
                                      vGroupeTempList[j].mrEnregistrementList, i, FmrChpSelectList[i].TypeChamp);
                                    break;
                                }
                                // aDefaut is rejected with an internal error, which aborts the
                                // whole regrouping.
                                case mrConstante.TAgregationType.aDefaut: {
                                    throw new System.Exception(
                                      "Interne : Agrégation Defaut interdite pour un champ");
                                }
                            }
                        }
                    }
                }
                // Runs after all groups are built. Every non-null per-column original reference is
                // replaced by that record's mrEnregistrementClone, before the finally block
                // releases the input records those references pointed to.
                for (i = 0; i <= result.Count - 1; i++) {
                    for (j = 0; j <= result[i].Taille() - 1; j++) {
                        if (result[i].get_mrEnregistrementOriginal(j) != null) {
                            result[i].set_mrEnregistrementOriginal(
                              j, result[i].get_mrEnregistrementOriginal(j).mrEnregistrementClone);
                        }
                    }
                }
            } finally {
                // Runs on success and on any exception raised above.
                vGroupeTempList.Liberer();
                aEnregistrementList.Liberer();
            }
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal mrMoteurDimension.TmrEnregistrementList GererMultiReport(bool aIsSupprimerChampReagregerMultiReport){
            // Sorts the sub-reports with Trier over the virtual links and builds each one's
            // records through a nested ClassGenererEnregistrementList call, each with its own
            // generator. Starting from the first, it merges each later list into the running
            // result with ClassFusionner. It then applies the where and having filters row by row,
            // maps the main fields onto the merged columns, and drops rows outside the
            // fixed-without-add values. Finally it can trim the columns and re-aggregate.
            mrMoteurDimension.TmrEnregistrementList vGenerateurEnregistrementList;
            mrReport.TmrReportList vReportList;
            int i;
            int j = 0;
            mrMoteurDimension.TmrEnregistrementList vGenerateurEnregistrementListBefore;
            mrMoteurDimension.TmrEnregistrementList vGenerateurEnregistrementListSousReport;
            mrChampReport.TmrChampReportList vChampSelectListSousReport;
            int i_t;
            int vLigne;
            mrChampReport.TmrChampReportList vChampSelectList;
            vReportList = FmrReport.mrSousReportList.Trier(FmrReport.mrLienVirtuelList);
            vGenerateurEnregistrementList = null;
            vChampSelectList = null;
            // InitialiserFiltreAttribut runs once, before any sub-report is generated.
            FmrReport.InitialiserFiltreAttribut();
            if (vReportList.Count > 0) {
                vChampSelectList = new mrChampReport.TmrChampReportList();
                vReportList[0].RemplirChampSelectList(vChampSelectList);
                // The first sub-report seeds the running list, and vChampSelectList receives its
                // fields to describe the merged columns. If the nested run sets the cancel flag,
                // the partial list is returned immediately.
                vGenerateurEnregistrementList = ClassGenererEnregistrementList(this.ClassType() as ClassHandle,
                  vReportList[0],
                  aIsSupprimerChampReagregerMultiReport);
                if (mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                    return vGenerateurEnregistrementList;
                }
            }
            // Starts at 1 because sub-report 0 already seeded the running list.
            for (i = 1; i < vReportList.Count; i++) {
                vChampSelectListSousReport = new mrChampReport.TmrChampReportList();
                vReportList[i].RemplirChampSelectList(vChampSelectListSousReport);
                // A sub-report with no selected fields is not generated or merged, but its
                // temporary field list is still freed.
                if (vChampSelectListSousReport.Count > 0) {
                    vGenerateurEnregistrementListBefore = vGenerateurEnregistrementList;
                    vGenerateurEnregistrementListSousReport = ClassGenererEnregistrementList(this.ClassType() as ClassHandle,
                      vReportList[i],
                      aIsSupprimerChampReagregerMultiReport);
                    if (mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                        return vGenerateurEnregistrementList;
                    }
                    // ClassFusionner combines the running list and the new list using both field
                    // lists. Both inputs are released after the merge, and the sub-report's fields
                    // are appended so that vChampSelectList keeps describing the merged columns.
                    // Example: 3 fields plus 2 give 5, and the next merge sees all 5.
                    vGenerateurEnregistrementList = mrFusionMultiReport.TmrFusionMultiReport.ClassFusionner(mrFusionMultiReport.TmrFusionMultiReport.FusionMultiReportRef.gkl,
                      vGenerateurEnregistrementListBefore,
                      vGenerateurEnregistrementListSousReport,
                      vChampSelectList,
                      vChampSelectListSousReport,
                      FmrReport);
                    vGenerateurEnregistrementListBefore.Liberer();
                    vGenerateurEnregistrementListSousReport.Liberer();
                    for (i_t = 0; i_t <= vChampSelectListSousReport.Count - 1; i_t++) {
                        vChampSelectList.Add(vChampSelectListSousReport[i_t]);
                    }
                }
                vChampSelectListSousReport.Free();
            }
            vReportList.Free();
            // Every merged field is first tagged -1. Fields that a main-report field draws from
            // are tagged 1 further down.
            vGenerateurEnregistrementList.mrChampSelectList.Tagguer(-1);
            // When a where or having filter is active, each row's column texts are loaded into the
            // merged fields, and main fields with an mrChampSource copy their source's text before
            // both filters are evaluated. A failing row is released, deleted and cancelled with
            // Annuler. vLigne advances only for kept rows: in [a, b, c] with b failing, c shifts
            // to index 1 and is tested next.
            if (FmrReport.mrFiltreWhere.IsActif || FmrReport.mrFiltreHaving.IsActif) {
                vLigne = 0;
                while (vLigne < vGenerateurEnregistrementList.Count) {
                    for (i = 0; i <= vGenerateurEnregistrementList.mrChampSelectList.Count - 1; i++) {
                        vGenerateurEnregistrementList.mrChampSelectList[i].SetValeurTexte(
                          vGenerateurEnregistrementList[vLigne][i]);
                    }
                    for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                        if (FmrChpSelectList[i].mrChampSource != null) {
                            FmrChpSelectList[i].SetValeurTexte(FmrChpSelectList[i].mrChampSource.GetValeurTexte(null));
                        }
                    }
                    if (!FmrReport.mrFiltreWhere.ResultatFiltre(null) || !FmrReport.mrFiltreHaving.ResultatFiltre(null)) {
                        vGenerateurEnregistrementList[vLigne].Liberer();
                        vGenerateurEnregistrementList.Delete(vLigne);
                        vGenerateurEnregistrementList.mrChampSelectList.Annuler(null);
                    } else {
                        vLigne++;
                    }
                }
            }
            // Points each sourced main field's PlaceDansRequete at its source's index among the
            // merged fields (-1 if the source is absent), so later lookups read the matching
            // merged column.
            for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                if (FmrChpSelectList[i].mrChampSource != null) {
                    FmrChpSelectList[i].PlaceDansRequete = vGenerateurEnregistrementList.mrChampSelectList.IndexOf(
                      FmrChpSelectList[i].mrChampSource);
                    if (FmrChpSelectList[i].PlaceDansRequete != -1) {
                        vGenerateurEnregistrementList.mrChampSelectList[FmrChpSelectList[i].PlaceDansRequete].Tag = (sbyte) 1;
                    }
                }
            }
            // Walks backwards so that Delete never shifts a row still to be visited. Each
            // fixed-without-add field's PlaceDansRequete gives the column to look up, and the
            // first value missing from ValeurFixerTriee drops the row.
            if (FmrChpFixeSansAjoutList.Count != 0) {
                int vI;
                for (vI = vGenerateurEnregistrementList.Count - 1; vI >= 0; vI--) {
                    for (i = 0; i <= FmrChpFixeSansAjoutList.Count - 1; i++) {
                        if (!FmrChpFixeSansAjoutList[i].ValeurFixerTriee.Find(
                          vGenerateurEnregistrementList[vI][FmrChpFixeSansAjoutList[i].PlaceDansRequete],
                          ref j)) {
                            vGenerateurEnregistrementList[vI].Liberer();
                            vGenerateurEnregistrementList.Delete(vI);
                            break;
                        }
                    }
                }
            }
            // After trimming, record columns follow FmrChpSelectList, so PlaceDansRequete becomes
            // the field's own index. Re-aggregation then runs unless the report is a listing with
            // no IsDistinct and no summing, averaging, counting, maximum or minimum aggregation;
            // such a listing keeps its rows as merged.
            if (aIsSupprimerChampReagregerMultiReport) {
                vGenerateurEnregistrementList = SupprimerChampInutile(vGenerateurEnregistrementList);
                for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                    FmrChpSelectList[i].PlaceDansRequete = i;
                }
                vChampSelectList.Free();
                if (FmrReport.EtatType != mrConstante.TReportType.etListing
                 || FmrReport.IsDistinct
                 || FmrChpSelectList.HasAgregation(mrConstante.SetOfAgregationType.aSomme
                  | mrConstante.SetOfAgregationType.aMoyenne
                  | mrConstante.SetOfAgregationType.aNombreDe
                  | mrConstante.SetOfAgregationType.aNombreDeSansDoublon
                  | mrConstante.SetOfAgregationType.aMaximum
                  | mrConstante.SetOfAgregationType.aMinimum)) {
                    vGenerateurEnregistrementList = RegrouperValeur(vGenerateurEnregistrementList);
                }
            }
            return vGenerateurEnregistrementList;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal mrMoteurDimension.TmrEnregistrementList GererMultiRequete(){
            // MarquerRequeteUtile flags which model queries the selected fields need, and each
            // flagged query is fetched in multi-query mode. The first list becomes the result, and
            // each later list is merged into it with Fusionner_MultiRequete and then freed. With
            // no flagged query the result stays null.
            int i;
            mrMoteurDimension.TmrEnregistrementList result;
            string vSQL;
            result = null;
            FmrReport.MarquerRequeteUtile(FmrChpSelectList);
            mrMoteurDimension.TmrEnregistrementList vEnregistrementList_t;
            for (
                i = 0;
                i <= FmrReport.mrModele.mrRequeteList.Count - 1;
                i++) {
                if (FmrReport.mrModele.mrRequeteList[i].IsUtile) {
                    // When FIsChampCalculeOnly is set the SQL is left empty, because
                    // AlimenterEnregistrementList then runs no query.
                    if (FIsChampCalculeOnly) {
                        vSQL = "";
                    } else {
                        vSQL = FmrReport.SQLSansChargement(FmrReport.mrModele.mrRequeteList[i].mrTableList,
                          FmrChpSelectList,
                          false,
                          false,
                          false,
                          false);
                    }
                    if (result == null) {
                        // When IsUtiliseAttributVideOuListeMultipleSansValeur is true, an empty
                        // list stands in for the fetch and nothing is queried.
                        if (FmrReport.IsUtiliseAttributVideOuListeMultipleSansValeur()) {
                            result = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
                        } else {
                            result = AlimenterEnregistrementList(vSQL, true);
                        }
                        // A cancel during the first fetch stops the loop and returns that list as
                        // it is.
                        if (mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                            break;
                        }
                    } else {
                        if (FmrReport.IsUtiliseAttributVideOuListeMultipleSansValeur()) {
                            vEnregistrementList_t = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
                        } else {
                            vEnregistrementList_t = AlimenterEnregistrementList(vSQL, true);
                        }
                        if (mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                            break;
                        }
                        // Each later list is merged into the first with the same field list and
                        // then freed. Its records are not kept separately.
                        result.Fusionner_MultiRequete(vEnregistrementList_t, FmrChpSelectList);
                        vEnregistrementList_t.Free();
                    }
                }
            }
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal void CalculerChampCalculed(mrMoteurDimension.TmrEnregistrementList aListe){
            // Evaluates formula fields row by row and writes the results back into the records,
            // then removes rows that fail the where or having filter. The formulas are created
            // first and are destroyed, together with the line counter, in the finally block even
            // if evaluation raises.
            int vLigne;
            int vChamp;
            mrChamp.TmrNoLigne vNoLigne;
            int i_t;
            // Fields are renumbered to their own positions, because each record's columns are
            // addressed by the field index vChamp.
            FmrChpSelectList.AffecterNoLigne(0);
            for (i_t = 0; i_t <= FmrChpSelectList.Count - 1; i_t++) {
                FmrChpSelectList[i_t].PlaceDansRequete = i_t;
            }
            vNoLigne = new mrChamp.TmrNoLigne();
            // The counter is incremented once before the first row and once after each kept row. A
            // deleted row therefore does not consume a line number, and surviving rows get
            // consecutive numbers.
            vNoLigne.Incrementer();
            FmrChpSelectList.CreerFormule();
            try {
                vLigne = 0;
                while (vLigne < aListe.Count) {
                    // Plain fields are loaded first, so that every formula in the second pass
                    // reads this row's values whatever the column order.
                    for (vChamp = 0; vChamp < FmrChpSelectList.Count; vChamp++) {
                        if (!FmrChpSelectList[vChamp].IsFormulePossible()) {
                            FmrChpSelectList[vChamp].SetValeurTexte(aListe[vLigne][vChamp]);
                        }
                    }
                    for (vChamp = 0; vChamp < FmrChpSelectList.Count; vChamp++) {
                        if (FmrChpSelectList[vChamp].IsFormulePossible()) {
                            // A null formula result is stored as "" whatever the return type.
                            if (FmrChpSelectList[vChamp].GetIsNull(vNoLigne)) {
                                aListe[vLigne].AffecterValeur(vChamp, "");
                            } else {
                                switch (FmrChpSelectList[vChamp].TypeChampRetour) {
                                    case mrConstante.TChampType.ftmrTexte: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp, FmrChpSelectList[vChamp].GetValeurTexte(vNoLigne));
                                        break;
                                    }
                                    // BoolToStr with UseBoolStrs false gives numeric text: "-1"
                                    // for true and "0" for false.
                                    case mrConstante.TChampType.ftmrBooleen: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp,
                                          SysUtils.BoolToStr(FmrChpSelectList[vChamp].GetValeurBooleen(vNoLigne),
                                            false));
                                        break;
                                    }
                                    case mrConstante.TChampType.ftmrNumerique: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp, SysUtils.FloatToStr(FmrChpSelectList[vChamp].GetValeurNumerique(vNoLigne)));
                                        break;
                                    }
                                    // Date-time, date and time results go through DateTimeToStr,
                                    // DateToStr and TimeToStr, so each return type keeps only its
                                    // own part. A return type not listed here leaves the column as
                                    // it was.
                                    case mrConstante.TChampType.ftmrDateTime: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp,
                                          SysUtils.DateTimeToStr(FmrChpSelectList[vChamp].GetValeurDateTime(vNoLigne)));
                                        break;
                                    }
                                    case mrConstante.TChampType.ftmrDate: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp,
                                          SysUtils.DateToStr(FmrChpSelectList[vChamp].GetValeurDateTime(vNoLigne)));
                                        break;
                                    }
                                    case mrConstante.TChampType.ftmrTime: {
                                        aListe[vLigne].AffecterValeur(
                                          vChamp,
                                          SysUtils.TimeToStr(FmrChpSelectList[vChamp].GetValeurDateTime(vNoLigne)));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A failing row is released, deleted and cancelled with Annuler for the
                    // current line number. The row that shifts into vLigne is tested next with the
                    // same number.
                    if (!FmrReport.mrFiltreWhere.ResultatFiltre(vNoLigne)
                     || !FmrReport.mrFiltreHaving.ResultatFiltre(vNoLigne)) {
                        aListe[vLigne].Liberer();
                        aListe.Delete(vLigne);
                        aListe.mrChampSelectList.Annuler(vNoLigne);
                    } else {
                        vLigne++;
                        vNoLigne.Incrementer();
                    }
                }
            } finally {
                FmrChpSelectList.DetruireFormule();
                vNoLigne.Liberer();
            }
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal void TrierListing(mrMoteurDimension.TmrEnregistrementList aListe){
            // The sorted-field list is held on FmrReport only while the sort runs, and is freed
            // and reset to null even if GetChampTriList or the sort raises. With no sorted listing
            // field, the order is left unchanged.
            FmrReport.mrChampTrieeListingList = new mrChampReport.TmrChampReportList();
            try {
                FmrReport.mrChampListingList.GetChampTriList(FmrReport.mrChampTrieeListingList);
                if (FmrReport.mrChampTrieeListingList.Count > 0) {
                    aListe.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementListing);
                }
            } finally {
                FmrReport.mrChampTrieeListingList.Free();
                FmrReport.mrChampTrieeListingList = null;
            }
        }
        //----------------------------------------------------------------------------------------------------------------------
        internal bool ConnecterBDD(){
            // Returns whether the connection was already open; if it was not, the method opens it.
            // A true result tells the caller not to close the connection afterwards.
            System.Exception e;
            bool result;
            try {
                result = FmrReport.GetConnexion().mrConnectionSource.IsConnected();
                if (!result) {
                    FmrReport.GetConnexion().mrConnectionSource.Open();
                }
            } catch (System.Exception osException) {
                e = osException;
                mrCommun.Units.mrCommun.Journal("Erreur à l'ouverture de la connexion " + FmrReport.GetConnexion()
                    .Nom + ": " + e.Message);
                throw new mrCommun.ExceptionDetail(
                  SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeConnexionBaseDonnees,
                    new object[] {FmrReport.GetConnexion().Nom}),
                  e.Message);
            }
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        public mrMoteurDimension.TmrEnregistrementList GenererEnregistrementList(bool aIsSupprimerChampReagregerMultiReport){
            // Entry point. It announces execution, then fills the result from one of four sources:
            // an empty list for IsVider, sub-report merging, several queries, or one query.
            // Afterwards it renumbers fields, sorts listings, evaluates formulas and supplies a
            // placeholder row for an empty table, graph or gauge. The finally block converts
            // numeric and date columns to the browser culture even when an exception or a cancel
            // leaves early.
            int i;
            int j;
            mrMoteurDimension.TmrEnregistrementList result = null;
            mrMoteurDimension.TmrEnregistrement vEnregistrement;
            bool vIsConnexionDejaFAIT;
            string vSQL;
            mrProjetWeb.TmrProjetWeb vLocalisationWeb;
            try {
                if (mrReport.Units.mrReport.mrReport_OnExecuter != null) {
                    mrReport.Units.mrReport.mrReport_OnExecuter(FmrReport,
                      mrResourceString.Units.mrResourceString.rs_ExecutionRequete);
                }
                if (FmrReport.IsVider) {
                    result = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
                } else {
                    if (FmrReport.IsMultiReport) {
                        result = GererMultiReport(aIsSupprimerChampReagregerMultiReport);
                    } else {
                        if (!FIsChampCalculeOnly) {
                            // With no query to run, the connection is treated as already open,
                            // which keeps the finally block below from closing it.
                            vIsConnexionDejaFAIT = ConnecterBDD();
                        } else {
                            vIsConnexionDejaFAIT = true;
                        }
                        try {
                            if (FmrReport.mrModele.IsMultiRequete) {
                                result = GererMultiRequete();
                            } else {
                                // The SQL comes from SQLAvecChargement when the model has
                                // IsChargement, otherwise from SQLSansChargement over the model's
                                // tables and the selected fields.
                                if (FIsChampCalculeOnly) {
                                    vSQL = "";
                                } else if (FmrReport.mrModele.IsChargement) {
                                    vSQL = FmrReport.SQLAvecChargement();
                                } else {
                                    vSQL = FmrReport.SQLSansChargement(FmrReport.mrModele.mrTableList,
                                      FmrChpSelectList,
                                      false,
                                      false,
                                      false,
                                      false);
                                }
                                if (FmrReport.IsUtiliseAttributVideOuListeMultipleSansValeur()) {
                                    result = new mrMoteurDimension.TmrEnregistrementList(FmrChpSelectList);
                                } else {
                                    result = AlimenterEnregistrementList(vSQL, false);
                                }
                            }
                        } finally {
                            // The connection is closed only when this call opened it, the
                            // connection's IsDoitFermerConnexion is true and the run was not
                            // cancelled.
                            if (!FIsChampCalculeOnly
                             && !vIsConnexionDejaFAIT
                             && FmrReport.GetConnexion().IsDoitFermerConnexion()
                             && !mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                                FmrReport.GetConnexion().mrConnectionSource.Close();
                            }
                        }
                    }
                    // A cancelled run skips sorting and formulas. The outer finally still converts
                    // whatever rows were fetched.
                    if (mrReport.TmrReport.ClassGetIsAnnuled(mrReport.TmrReport.ReportContext.gjb)) {
                        return result;
                    }
                    // Every field's PlaceDansRequete is reset to its own index before sorting and
                    // formula evaluation.
                    for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                        FmrChpSelectList[i].PlaceDansRequete = i;
                    }
                    // Only a top-level listing is sorted here; a sub-report's rows keep their
                    // fetched order.
                    if (FmrReport.EtatType == mrConstante.TReportType.etListing && !FmrReport.IsSousReport) {
                        TrierListing(result);
                    }
                    if (FmrChpSelectList.HasCalculByMyReport()) {
                        CalculerChampCalculed(result);
                    }
                }
                // An empty table, graph or gauge that is not a sub-report gets one row of
                // cAucuneValeur, written through the indexer rather than AffecterValeur. This also
                // applies to the empty list produced for IsVider.
                if (result.Count == 0) {
                    switch (FmrReport.EtatType) {
                        case mrConstante.TReportType.etTableau:
                        case mrConstante.TReportType.etGraphe:
                        case mrConstante.TReportType.etJauge: {
                            if (!FmrReport.IsSousReport) {
                                vEnregistrement = new mrMoteurDimension.TmrEnregistrement(
                                  FNbreChpHorsRupture + FNbreChpRupture,
                                  result,
                                  (mrOwnerFiltre.TmrOwnerFiltre) FmrReport,
                                  true);
                                result.Add(vEnregistrement);
                                for (i = 0; i <= FNbreChpRupture + FNbreChpHorsRupture - 1; i++) {
                                    vEnregistrement[i] = mrConstante.Units.mrConstante.cAucuneValeur;
                                }
                            }
                            break;
                        }
                    }
                }
            } finally {
                // The report's Owner is cast to TmrProjetWeb, and every row's numeric, date-time
                // and date columns are passed through ConvertirToCultureNavigateur with the
                // field's return type. Example: 3 rows and 2 such columns give 6 conversions. The
                // input is the text produced earlier under default format settings.
                if (result != null
                 && (FmrReport.EtatType == mrConstante.TReportType.etTableau
                  || FmrReport.EtatType == mrConstante.TReportType.etGraphe
                  || FmrReport.EtatType == mrConstante.TReportType.etListing)) {
                    vLocalisationWeb = (mrProjetWeb.TmrProjetWeb) (object) Borland.Vcl.TComponentHelper.get_Owner(FmrReport);
                    for (i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                        if (FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrNumerique
                         || FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDateTime
                         || FmrChpSelectList[i].TypeChampRetour == mrConstante.TChampType.ftmrDate) {
                            for (j = 0; j <= result.Count - 1; j++) {
                                result[j][i] = vLocalisationWeb.ConvertirToCultureNavigateur(result[j][i],
                                  FmrChpSelectList[i].TypeChampRetour);
                            }
                        }
                    }
                }
            }
            return result;
        }
        //----------------------------------------------------------------------------------------------------------------------
        public TmrGenerateurEnregistrementList(mrReport.TmrReport aReport) {
            // The MySQL parse settings are set before anything reads them, and they never change
            // after construction.
            FFormatSettingsMYSQL.__Initialize__();
            FmrReport = aReport;
            FFormatSettingsMYSQL.DateSeparator = "-";
            FFormatSettingsMYSQL.TimeSeparator = ":";
            FFormatSettingsMYSQL.ShortDateFormat = "yyyy-MM-dd";
            FFormatSettingsMYSQL.ShortTimeFormat = "hh:mm:ss";
            FmrChpSelectList = new mrChampReport.TmrChampReportList();
            FmrReport.RemplirChampSelectList(FmrChpSelectList);
            // Starts true and becomes false at the first selected field whose CalculType is not
            // cInterne. An empty selection leaves it true.
            FIsChampCalculeOnly = true;
            for (int i = 0; i <= FmrChpSelectList.Count - 1; i++) {
                if (FmrChpSelectList[i].CalculType != mrConstante.TCalculType.cInterne) {
                    FIsChampCalculeOnly = false;
                    break;
                }
            }
            // RemplirChampRuptureTrieeList must run before the count below reads
            // mrChampRuptureTrieeList.
            FmrReport.RemplirChampRuptureTrieeList();
            FNbreChpHorsRupture = FmrReport.CountChampHorsRupture;
            FNbreChpRupture = FmrReport.mrChampRuptureTrieeList.Count;
            FNbreChpLigne = FmrReport.mrChampLigneList.CountChecked();
            // Example: 2 checked line fields and 3 checked column fields give FNbreChpLigne 2 and
            // FNbreChpDimension 5.
            FNbreChpDimension = FNbreChpLigne + FmrReport.mrChampColonneList.CountChecked();
            FmrChpFixeSansAjoutList = new mrChampReport.TmrChampReportList();
            FmrReport.RemplirChampSelectList(FmrChpFixeSansAjoutList);
            // Walks backwards so that Delete never shifts an unvisited index. A field is kept only
            // if it is tFixeSansAjout and is not a line or column field already handled by
            // mrFixerLigne or mrFixerColonne.
            for (int i = FmrChpFixeSansAjoutList.Count - 1; i >= 0; i--) {
                if (FmrChpFixeSansAjoutList[i].Tri != mrConstante.TTriType.tFixeSansAjout
                 || (FmrChpFixeSansAjoutList[i].Fonction == mrConstante.TFonctionType.fLigne && FmrReport.IsFixerLigne)
                 || (FmrChpFixeSansAjoutList[i].Fonction == mrConstante.TFonctionType.fColonne
                  && FmrReport.IsFixerColonne)) {
                    FmrChpFixeSansAjoutList.Delete(i);
                }
            }
        }
        //----------------------------------------------------------------------------------------------------------------------
        public void Liberer() {
            // Frees both field lists, then the generator itself, which must not be used
            // afterwards.
            FmrChpSelectList.Free();
            FmrChpFixeSansAjoutList.Free();
            Free();
        }
        //----------------------------------------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static mrMoteurDimension.TmrEnregistrementList ClassGenererEnregistrementList(ClassHandle Self,
          mrReport.TmrReport aReport,
          bool aIsSupprimerChampReagregerMultiReport){
            // Creates a generator for the given report, runs it once and frees it in the finally
            // block, even when generation raises or is cancelled. GererMultiReport calls it once
            // per sub-report, and the Self argument is not read.
            TmrGenerateurEnregistrementList osGenerateur = new TmrGenerateurEnregistrementList(aReport);
            try {
                return osGenerateur.GenererEnregistrementList(aIsSupprimerChampReagregerMultiReport);
            } finally {
                osGenerateur.Liberer();
            }
        }
        //----------------------------------------------------------------------------------------------------------------------
        public void Free() {
            // Liberer calls this last, after both field lists have been freed.
            TObjectHelper.Free(this);
        }
        //----------------------------------------------------------------------------------------------------------------------
        public DelphiClassRef ClassType() {
            // GererMultiReport passes this class reference, cast to ClassHandle, as Self in its
            // nested generator calls.
            return TObjectHelper.ClassType(this);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static string ClassName(ClassHandle Self) {
            // This class-level helper and those below take the class handle as Self and pass it to
            // TObjectHelper unchanged.
            return TObjectHelper.ClassName(Self);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static bool ClassNameIs(ClassHandle Self, string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static DelphiClassRef ClassParent(ClassHandle Self) {
            return TObjectHelper.ClassParent(Self);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static System.Type ClassInfo(ClassHandle Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static bool InheritsFrom(ClassHandle Self, DelphiClassRef AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ClassHandle Self, string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        //----------------------------------------------------------------------------------------------------------------------
        [TMethod(4u)]
        public static string MethodName(ClassHandle Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        //----------------------------------------------------------------------------------------------------------------------
        public object FieldAddress(string AName) {
            // The instance-level helpers pass this object itself to TObjectHelper.
            return TObjectHelper.FieldAddress(this, AName);
        }
        //----------------------------------------------------------------------------------------------------------------------
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        //----------------------------------------------------------------------------------------------------------------------
    }
}
