namespace mrADOConnection
{
    using System;
    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    [TUnitName("mrADOConnection")]
    public partial class TmrADOConnection : mrConnection.TmrConnection
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::Borland.Vcl.TADOConnection FADOConnection;

        /// <summary>
        /// Ordinal and case-sensitive, with null treated as "". Comparing with "" is therefore the
        /// emptiness test used throughout this class.
        /// </summary>
        private static int CompareStrings(string aStr1, string aStr2)
        {
            return string.CompareOrdinal(aStr1 ?? "", aStr2 ?? "");
        } // CompareStrings

        protected internal override void InterneCreerTableBD(string aTexteSQL)
        {
            TADOQuery query;
            query = new TADOQuery(this);
            query.Connection = FADOConnection;
            if (IsOleDBACT())
            {
                // With BCD off, numeric columns come back as floating-point fields instead of BCD
                // fields.
                query.EnableBCD = false;
            }
            try
            {
                query.SQL.Text = aTexteSQL;
                query.Prepared = true;
                query.ExecSQL();
            }
            finally
            {
                // The query is freed even when execution fails, and the exception still reaches
                // the caller.
                query.Free();
            }
        } // InterneCreerTableBD

        protected internal override void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele,
            TStringList aIndexList, mrConnection.TMajLabelIndex aMajLabelIndex)
        {
            int i, j;
            mrChampBI.TmrChampBIList lmrChampBIListNew;
            TADOTable adoTable = new TADOTable(this);
            adoTable.Connection = FADOConnection;
            adoTable.TableName = aModele.NomTableSQL(true);
            if (IsOleDBACT())
            {
                adoTable.EnableBCD = false;
            }

            TmrADOQuery dataSetIndex;
            TStrings lIndexPrimitive = new TStringList();
            dataSetIndex = (TmrADOQuery) CreerQuery();

            lmrChampBIListNew = new mrChampBI.TmrChampBIList();

            string champIndex;
            bool isIndexPrimaire = false;

            try
            {
                int tmp1, tmp3;

                ////////////////////////////// liste des champs à créer les indexes et clés primaires  ///////////////////////
                tmp3 = aModele.mrChampBIList.Count - 1;
                i = 0;
                if (tmp3 >= i)
                {
                    // tmp3 becomes the count, so the loop visits indexes 0 to Count-1 and is
                    // skipped entirely for an empty list.
                    tmp3++;
                    do
                    {
                        if ((!aModele.mrChampBIList[i].IsGroupe) && (aModele.mrChampBIList[i].IsVisible))
                        {
                            if (aModele.mrChampBIList[i].IsClePrimaire)
                            {
                                lIndexPrimitive.Add(aModele.mrChampBIList[i].NomSQL);
                            }
                            else if (aModele.mrChampBIList[i].IsIndex)
                            {
                                lmrChampBIListNew.Add(aModele.mrChampBIList[i]);
                            }
                        }

                        i++;
                    } while (i != tmp3);
                }

                ////////////////////////////// liste pour les champs qui ont déjà des index //////////////////////////
                int tmp2;
                Exception E;
                try
                {
                    // If reading the existing indexes fails, the error is only shown. Every
                    // flagged field then gets a new index, and the primary key is still attempted.
                    adoTable.IndexDefs.Update();

                    tmp1 = 0;
                    tmp2 = adoTable.IndexDefs.Count - 1;
                    i = tmp1;
                    if (tmp2 >= i)
                    {
                        tmp2++;
                        do
                        {
                            if (!isIndexPrimaire)
                            {
                                // Once any existing index is primary this stays true, and no
                                // primary key is added further down.
                                isIndexPrimaire = ((adoTable.IndexDefs[i].Options & TIndexOptions.ixPrimary) != 0);
                            }

                            ///////////////////////// suppression des index existants de la liste //////////////////////////
                            for (j = lmrChampBIListNew.Count - 1; j >= 0; j--)
                            {
                                // The index's field list is upper-cased but NomSQL is not, so only
                                // an upper-case NomSQL can match. A multi-column index such as
                                // "A;B" matches no single field.
                                if (CompareStrings(lmrChampBIListNew[j].NomSQL, SysUtils.UpperCase(adoTable.IndexDefs[i].Fields)) == 0)
                                {
                                    // A field without an index name takes the name of its existing
                                    // index. It is then removed from the list so that index is not
                                    // created again.
                                    if (CompareStrings(lmrChampBIListNew[j].NomIndex, "") == 0)
                                    {
                                        lmrChampBIListNew[j].NomIndex = adoTable.IndexDefs[i].Name;
                                    }

                                    lmrChampBIListNew.Delete(j);
                                    // Each existing index removes at most one matching field.
                                    break;
                                }
                            }

                            i++;
                        } while (i != tmp2);
                    }
                }
                catch (Exception tempException)
                {
                    Borland.Delphi.Units.System.LastError = tempException;
                    E = tempException;
                    mrCommun.Units.mrCommun.mrShowMessageTest("Erreur lors de la récupération des indexes" + "\r\n" + E.Message, false);
                    Borland.Delphi.Units.System.LastError = null;
                }

                if (!IsConnected())
                {
                    // The connection must be open before the DDL statements below run.
                    Open();
                }

                ////////////////////// index avec les champs de la liste /////////////////////////
                int tmp4;
                tmp4 = lmrChampBIListNew.Count - 1;
                i = 0;
                if (tmp4 >= i)
                {
                    tmp4++;
                    do
                    {
                        if (CompareStrings(lmrChampBIListNew[i].NomIndex, "") == 0)
                        {
                            // The new name joins aIndexList, which is passed to
                            // ClassNouveauNomIndex for every later name.
                            lmrChampBIListNew[i].NomIndex =
                                mrChampBI.TmrChampBI.ClassNouveauNomIndex(mrChampBI.TmrChampBI.ClassFactory.fwu, aModele.GetNomTableSQLPourIndex(),
                                                                        	  aIndexList,
                                                                        	  ((mrConnexion.TmrConnexion) (Owner)).IsAS400());
                            aIndexList.Add(lmrChampBIListNew[i].NomIndex);
                        }

                        champIndex = lmrChampBIListNew[i].NomSQL;

                        if (aMajLabelIndex != null)
                        {
                            aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[] { champIndex }));
                        }

                        mrCommun.Units.mrCommun.mrShowMessageTest("CREATE INDEX " + lmrChampBIListNew[i].NomIndex + " " +
                                                                  "ON" + " " + aModele.NomTableSQL(true) + " " + "(" + champIndex + ")",
                                                                  false);

                        // For example, "CREATE INDEX IX ON T (COL)". A failure here is not caught,
                        // so it skips the primary key step but still reaches the finally.
                        dataSetIndex.SetSQL("CREATE INDEX " + lmrChampBIListNew[i].NomIndex + " " +
                                            "ON" + " " + aModele.NomTableSQL(true) + " " + "(" + champIndex + ")");
                        dataSetIndex.ADOQuery.ExecSQL();

                        i++;
                    } while (i != tmp4);
                }

                ////////////////////// clé primaire suivant la liste///////////////////////////////
                if (!(isIndexPrimaire) && (aModele != null))
                {
                    Exception E2;
                    string tempStr;

                    if (lIndexPrimitive.Count > 0)
                    {
                        champIndex = "";
                        tmp1 = 0;
                        tmp2 = lIndexPrimitive.Count - 1;
                        i = tmp1;
                        if (tmp2 >= i)
                        {
                            tmp2++;
                            do
                            {
                                // Names are joined with ", ", so ["A", "B"] gives "A, B".
                                if (i != 0)
                                {
                                    champIndex += ", ";
                                }
                                champIndex += lIndexPrimitive.get_Strings(i);
                                i++;
                            } while (i != tmp2);
                        }

                        if (CompareStrings(champIndex, "") != 0)
                        {
                            try
                            {
                                if (aMajLabelIndex != null)
                                {
                                    tempStr = champIndex;
                                    aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[] { tempStr }));
                                }

                                // For example, "ALTER TABLE T ADD  PRIMARY KEY(A, B)".
                                dataSetIndex.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " " +
                                                    "ADD " + " PRIMARY KEY(" + champIndex + ")");
                                dataSetIndex.ADOQuery.ExecSQL();
                            }
                            catch (Exception tempException2)
                            {
                                Borland.Delphi.Units.System.LastError = tempException2;
                                E2 = tempException2;
                                mrCommun.Units.mrCommun.mrShowMessageTest("Une clé primaire existe déjà ou a la valeur 'null'" + "\r\n" + E2.Message,
                                                                           false);
                                // The error is shown, then raised again as ExceptionDetail. The
                                // finally still frees every local object.
                                throw new mrCommun.ExceptionDetail(
                                    mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire,
                                    E2.Message);
                            }
                        }
                    }
                }
            }
            finally
            {
                adoTable.Free();
                // dataSetIndex is released through Liberer, while the other three objects are
                // freed.
                dataSetIndex.Liberer();
                lIndexPrimitive.Free();
                lmrChampBIListNew.Free();
            }
        } // InterneCreerIndexBDClePrimaire

        protected internal bool IsOleDBACT()
        {
            return (Borland.Delphi.Units.System.Pos(FADOConnection.Provider, "ACTOLEDB") != 0);
        } // IsOleDBACT

        protected internal bool IsOleDB()
        {
            return (Borland.Delphi.Units.System.Pos(FADOConnection.Provider, "MSDASQL.1") == 0);
        } // IsOleDB


        public TmrADOConnection(Component aOwner)
            : base(aOwner)
        {
            try
            {
                // If this fails, the message is shown and swallowed, and the object is built with
                // FADOConnection null.
                FADOConnection = new TADOConnection(this);
            }
            catch (Exception tempException)
            {
                Borland.Delphi.Units.System.LastError = tempException;
                Exception E = tempException;
                mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_InstallerMDAC,
                                                     TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0,
                                                     E.Message, "");
                Borland.Delphi.Units.System.LastError = null;
            }
        } // Create

        public override void Liberer()
        {
            // The ADO connection is freed before the base class's own teardown.
            FADOConnection.Free();
            base.Liberer();
        } // Destroy

        /// <summary>
        /// Hooked as BeforeOpen on tables of SQL Server connections, where it does nothing.
        /// </summary>
        public override void SQLTableBeforeOpen(TDataSet aDataSet)
        {
        } // SQLTableBeforeOpen

        public override bool IsConnected()
        {
            return FADOConnection.Connected;
        }

        public override bool IsWaveSoft_SQLServeur()
        {
            TADOQuery aADOQuery;
            bool result = false;
            aADOQuery = new TADOQuery(this);
            aADOQuery.Connection = FADOConnection;

            try
            {
                // The probe opens the connection when needed, and the finally always closes it,
                // even when it was open on entry.
                if (!FADOConnection.Connected)
                {
                    FADOConnection.Open();
                }

                try
                {
                    aADOQuery.SQL.Text = "SELECT LISTEINFO.LIFID " + 
                                         "FROM LISTEINFO " + 
                                         "WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) " + 
                                         "AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
                    aADOQuery.Open();
                    aADOQuery.First();
                    // Any positive id counts as a match. A failed query or a missing table leaves
                    // the result false.
                    result = (aADOQuery.Fields[0].AsFloat > 0);
                }
                catch (Exception E)
                {
                    // Thrown objects that are not Exceptions arrive wrapped in
                    // RuntimeWrappedException and are unwrapped first. LastError is set and then
                    // cleared, and the error itself is dropped.
                    object E1 = E is System.Runtime.CompilerServices.RuntimeWrappedException ?
                                                             ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException :
                                                             E;
                    Borland.Delphi.Units.System.LastError = E1;
                    Borland.Delphi.Units.System.LastError = null;
                }

                // The second probe runs only when the first found nothing or failed.
                if (!result)
                {
                    try
                    {
                        aADOQuery.SQL.Text = "SELECT Id_Enum " +
                                             "FROM IM_Enums " + 
                                             "WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
                        aADOQuery.Open();
                        aADOQuery.First();
                        // The first column must hold exactly 101.
                        result = (aADOQuery.Fields[0].AsInteger == 101);
                    }
                    catch (Exception E2)
                    {
                        object E3 = E2 is System.Runtime.CompilerServices.RuntimeWrappedException ?
                                                                 ((System.Runtime.CompilerServices.RuntimeWrappedException) E2).WrappedException :
                                                                 E2;
                        Borland.Delphi.Units.System.LastError = E3;
                        Borland.Delphi.Units.System.LastError = null;
                    }
                }
            }
            finally
            {
                aADOQuery.Close();
                aADOQuery.Free();
                // The connection is closed after every probe, whatever its state was before.
                FADOConnection.Close();
            }
            return result;
        } // IsWaveSoft_SQLServeur

        public override bool IsWaveSoft_MySQL()
        {
            TADOQuery aADOQuery;
            bool result = false;
            aADOQuery = new TADOQuery(this);
            aADOQuery.Connection = FADOConnection;

            try
            {
                if (!FADOConnection.Connected)
                {
                    FADOConnection.Open();
                }

                try
                {
                    aADOQuery.SQL.Text = "SELECT SCM_CODE " + 
                                         "FROM TBLsyscodmov " + 
                                         "WHERE SCM_ID=29";
                    aADOQuery.Open();
                    aADOQuery.First();

                    // This is an exact, case-sensitive comparison. Any failure leaves the result
                    // false.
                    result = (CompareStrings(aADOQuery.Fields[0].AsString, "SOF_TET") == 0);
                }
                catch (Exception E)
                {
                    object E1 = E is System.Runtime.CompilerServices.RuntimeWrappedException ?
                                                             ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException :
                                                             E;
                    Borland.Delphi.Units.System.LastError = E1;
                    Borland.Delphi.Units.System.LastError = null;
                }
            }
            finally
            {
                aADOQuery.Close();
                aADOQuery.Free();
                FADOConnection.Close();
            }
            return result;
        } // IsWaveSoft_MySQL

        public override void RafraichirNomTableListClassique(TStringList aListe)
        {
            TDataSet data;
            mrConnection.TmrQuery query;
            TStringList lTableOracle = new TStringList();

            try
            {
                // False leaves system tables out.
                FADOConnection.GetTableNames(aListe, false);

                // Other tables are appended as "OWNER.TABLE", such as "S.T", and may repeat names
                // already in the list.
                if (((mrConnexion.TmrConnexion) (Owner)).IsOracle() && ((mrConnexion.TmrConnexion) (Owner)).IsOracleToutRecuperer)
                {
                    query = CreerQuery();

                    /////////////remplissage des autres tables d'Oracle/////////////
                    query.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
                    data = query.DataSet();

                    try
                    {
                        data.Open();
                        data.First();

                        while (!(data.Eof))
                        {
                            aListe.Add(data.Fields[0].AsString + '.' + data.Fields[1].AsString);
                            data.Next();
                        }
                    }
                    catch (Exception E)
                    {
                        // A query failure is swallowed. The tables read before it stay in the
                        // list.
                        object E1 = E is System.Runtime.CompilerServices.RuntimeWrappedException ?
                                                                 ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException :
                                                                 E;
                        Borland.Delphi.Units.System.LastError = E1;
                        Borland.Delphi.Units.System.LastError = null;
                    }
                    // Runs after a swallowed error too, so the query is always freed once it was
                    // created.
                    data.Close();
                    query.Free();
                }
            }
            finally
            {
                lTableOracle.Free();
            }
        } // RafraichirNomTableListClassique

        public override void Open()
        {
            // Open and Close are no-ops when the connection is already in the requested state.
            if (!(IsConnected()))
            {
                FADOConnection.Open();
            }
        } // Open

        public override void Close()
        {
            if (IsConnected())
            {
                FADOConnection.Close();
            }
        } // Close

        public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
        {
            TStringList lStringList;
            lStringList = new TStringList();
            lStringList.Delimiter = ';';

            // The connection must be closed before its connection string or mode can change.
            // LoginPrompt off keeps a login dialog from appearing.
            FADOConnection.Close();
            FADOConnection.LoginPrompt = false;

            //renseigner la chaine de connexion
            if (CompareStrings(aCoucheDBExpress, "ODBC(ADO)") == 0)
            {
                // "ODBC(ADO)" forces this provider and ignores any Provider parameter.
                lStringList.Add("Provider=MSDASQL.1");
            }
            else if (!(CompareStrings(aParametre.get_Values("Provider"), "") == 0))
            {
                lStringList.Add("Provider=" + aParametre.get_Values("Provider"));
            }
            if (!(CompareStrings(SysUtils.Trim(aParametre.get_Values("ConnectionString")), "") == 0))
            {
                // An explicit ConnectionString replaces everything built in lStringList, including
                // Provider. Mode is then left as it was.
                FADOConnection.ConnectionString = aParametre.get_Values("ConnectionString");
            }
            else

            {
                if (!(CompareStrings(aParametre.get_Values("Server"), "") == 0))
                {
                    lStringList.Add("Server=" + aParametre.get_Values("Server"));
                }
                if (!(CompareStrings(aParametre.get_Values("Location"), "") == 0))
                {
                    lStringList.Add("Location=" + aParametre.get_Values("Location"));
                }
                if (!(CompareStrings(aParametre.get_Values("Initial Catalog"), "") == 0))
                {
                    lStringList.Add("Initial Catalog=" + aParametre.get_Values("Initial Catalog"));
                }
                // IsOleDBACT reads the provider of the connection string still in place from
                // before this call.
                if (IsOleDBACT() ||
                    (CompareStrings(aCoucheDBExpress, "ODBC(ADO)") == 0))
                {
                    lStringList.Add("Persist Security Info=True");
                }
                if (!(CompareStrings(aParametre.get_Values("Database"), "") == 0))
                {
                    lStringList.Add("Data Source=" + aParametre.get_Values("Database"));
                }
                // User ID and Password are always written, even when they are empty.
                lStringList.Add("User ID=" + aParametre.get_Values("User_Name"));
                lStringList.Add("Password=" + aParametre.get_Values("Password"));
                // DelimitedText quotes items that contain spaces, such as "Initial Catalog=X", and
                // those quotes are stripped here. Example result: Provider=P;Server=S;User
                // ID=u;Password=p.
                FADOConnection.ConnectionString = SysUtils.StringReplace(lStringList.DelimitedText, "\"", "", TReplaceFlags.rfReplaceAll);

                // Only the datawarehouse's destination connection may write. Every other
                // connection opens read-only.
                if (((mrConnexion.TmrConnexion)(Owner)).IsDatawarehouse() && object.Equals(this, ((mrConnexion.TmrConnexion)(Owner)).mrConnectionDestination))
                    FADOConnection.Mode = TConnectMode.cmReadWrite;
                else
                    FADOConnection.Mode = TConnectMode.cmRead;
            }


            lStringList.Free();
        } // AffecterConnection

        public override bool SupprimerTableBD(string aNomTableBD)
        {
            TADOQuery dataSet;

            dataSet = new TADOQuery(this);
            dataSet.Connection = FADOConnection;

            if (IsOleDBACT())
            {
                dataSet.EnableBCD = false;
            }
            bool result;
            Exception E;

            try
            {
                result = true;
                // For example, "DROP TABLE T " followed by the engine's ParametreDropTable text.
                dataSet.SQL.Text = "DROP" + " " + "TABLE" + " " +
                                   aNomTableBD + " " + ((mrConnexion.TmrConnexion)(Owner)).SyntaxeSQL.ParametreDropTable;
                dataSet.Prepared = true;
                dataSet.ExecSQL();
            }
            catch (Exception tempException)
            {
                Borland.Delphi.Units.System.LastError = tempException;
                E = tempException;
                mrCommun.Units.mrCommun.mrShowMessageTest(E.Message, false);
                // A failed drop is shown and reported as false, not raised.
                result = false;
                Borland.Delphi.Units.System.LastError = null;
            }
            return result;
        } // SupprimerTableBD

        public override bool SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele,
            [System.Runtime.InteropServices.In] bool aIsToutSupprimer)
        {
            // Filled from the primary index found below, or from a failed drop that mentions
            // "primary key".
            string ClePrincipale = default(string);
            int i, j;
            TADOTable dataSetTable;
            TADOQuery dataSetIndex;

            bool isCohesion = true;
            TStrings lIndexList = new TStringList();
            dataSetTable = new TADOTable(this);
            dataSetTable.Connection = FADOConnection;
            dataSetTable.TableName = aNomTableBD;
            if (IsOleDBACT())
            {
                dataSetTable.EnableBCD = false;
            }
            if (((mrConnexion.TmrConnexion)(Owner)).IsSQLServer())
            {
                dataSetTable.BeforeOpen = SQLTableBeforeOpen;
            }
            try
            {
                dataSetIndex = new TADOQuery(this);
                dataSetIndex.Connection = FADOConnection;
                // Lists every index name, including the primary one. Names removed from it below
                // are kept, and the rest are dropped.
                dataSetTable.GetIndexNames(lIndexList);

                int countIndexPrimitif, tmp2, tmp3, tmp4, tmp5;

                /////////////// on vérifie que la liste des index contient tous les index à parametrer ////////////
                if (!aIsToutSupprimer)
                {
                    tmp2 = aModele.CountChampClePrimaire();
                    countIndexPrimitif = 0;

                    {
                        tmp3 = 0;
                        tmp4 = dataSetTable.IndexDefs.Count - 1;
                        i = tmp3;
                        if (tmp4 >= i)
                        {
                            tmp4 = tmp4 + 1;
                            do
                            {
                                if ((dataSetTable.IndexDefs[i].Options & TIndexOptions.ixPrimary) != 0)
                                {
                                    ClePrincipale = dataSetTable.IndexDefs[i].Name;
                                    countIndexPrimitif = countIndexPrimitif + 1;

                                    /////////////// PK)
                                    {
                                        tmp5 = 0;
                                        tmp3 = aModele.mrChampBIList.Count - 1;
                                        j = tmp5;
                                        if (tmp3 >= j)
                                        {
                                            tmp3 = tmp3 + 1;
                                            do
                                            {
                                                if ((aModele.mrChampBIList[j].IsClePrimaire) &&
                                                    (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[j].NomSQL),
                                                                         SysUtils.LowerCase(dataSetTable.IndexDefs[i].Fields))))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    // Reaching the last model field without a match
                                                    // means the primary index covers a field the model
                                                    // does not mark as primary key.
                                                    if (j == aModele.mrChampBIList.Count - 1)
                                                    {
                                                        isCohesion = false;
                                                        Borland.Delphi.Units.System.LastError = null;
                                                        return isCohesion;
                                                    }
                                                }

                                                j++;
                                            } while (j != tmp3);
                                        }
                                    }
                                }
                                else
                                {
                                    /////////////// IX)
                                    int tmp6;
                                    {
                                        tmp6 = 0;
                                        tmp3 = aModele.mrChampBIList.Count - 1;
                                        j = tmp6;
                                        if (tmp3 >= j)
                                        {
                                            tmp3 = tmp3 + 1;
                                            do
                                            {
                                                if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[j].NomSQL),
                                                                       SysUtils.LowerCase(dataSetTable.IndexDefs[i].Fields)) &&
                                                    (aModele.mrChampBIList[j].IsIndex))
                                                {
                                                    // An existing index is kept only when the model
                                                    // field carries exactly that index name, ignoring
                                                    // case. Otherwise it stays in the list and is
                                                    // dropped.
                                                    if ((CompareStrings(aModele.mrChampBIList[j].NomIndex, "") == 0) ||
                                                        (!(SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[j].NomIndex),
                                                                                SysUtils.LowerCase(dataSetTable.IndexDefs[i].Name)))))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        lIndexList.Delete(lIndexList.IndexOf(dataSetTable.IndexDefs[i].Name));
                                                    }
                                                    break;
                                                }
                                                j++;
                                            } while (j != tmp3);
                                        }
                                    }
                                }

                                i++;
                            } while (i != tmp4);
                        }
                    }

                    // The number of primary indexes must equal the model's number of primary key
                    // fields. For example, 1 against 2 returns false.
                    if (countIndexPrimitif != tmp2)
                    {
                        isCohesion = false;
                        Borland.Delphi.Units.System.LastError = null;
                        return isCohesion;
                    }
                } /////////////////// fin de vérification

                if (dataSetTable.Connection.InTransaction)
                {
                    // A pending transaction is rolled back before any DDL runs.
                    dataSetTable.Connection.RollbackTrans();
                }
                /////////////////////// Destruction des index à parametrer ////////////////////////
                {
                    tmp2 = 0;
                    tmp3 = lIndexList.Count - 1;
                    i = tmp2;
                    if (tmp3 >= i)
                    {
                        tmp3 = tmp3 + 1;
                        do
                        {
                            try
                            {
                                
                                // The drop syntax varies by engine: MySQL uses "ALTER TABLE T DROP
                                // INDEX I", Oracle and AS400 use "DROP INDEX I", and others use
                                // "DROP INDEX T.I".
                                if (((mrConnexion.TmrConnexion)(Owner)).IsMySQL())
                                {
                                    dataSetIndex.SQL.Text = "ALTER" + " " + "TABLE" + " " +
                                                            aNomTableBD + " " + "DROP" + " " + "INDEX" + " " +
                                                            lIndexList.get_Strings(i);
                                }
                                else if (((mrConnexion.TmrConnexion)(Owner)).IsOracle() || ((mrConnexion.TmrConnexion)(Owner)).IsAS400())
                                {
                                    dataSetIndex.SQL.Text = "DROP" + " " + "INDEX" + " " +
                                                            lIndexList.get_Strings(i);
                                }
                                else
                                {
                                    dataSetIndex.SQL.Text = "DROP" + " " + "INDEX" + " " +
                                                            aNomTableBD + "." +
                                                            lIndexList.get_Strings(i);
                                }
                                
                                dataSetIndex.Prepared = true;
                                dataSetIndex.ExecSQL();
                            }
                            catch (Exception E)
                            {
                                Borland.Delphi.Units.System.LastError = E;
                                Exception E2 = E;
                                mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index" + "\r\n" + E2.Message, false);
                                // The primary index is in the list too. When its drop fails with a
                                // "primary key" message, its name is kept for the constraint drop
                                // below.
                                if ((CompareStrings(ClePrincipale, "") == 0) &&
                                        (Borland.Delphi.Units.System.Pos("primary key", SysUtils.LowerCase(E2.Message)) != 0))
                                {
                                    ClePrincipale = lIndexList.get_Strings(i);
                                }
                                Borland.Delphi.Units.System.LastError = null;
                            }
                            i++;
                        } while (i != tmp3);
                    }
                }

                // The primary key constraint is dropped only when everything is to be removed.
                // Failures are shown and ignored.
                if ((aModele != null) && aIsToutSupprimer)
                {
                    try
                    {
                        if (((mrConnexion.TmrConnexion)(Owner)).IsMySQL() || ((mrConnexion.TmrConnexion)(Owner)).IsAS400())
                        {
                            dataSetIndex.SQL.Text = "ALTER" + " " + "TABLE" + " " +
                                                    aNomTableBD + " " + "DROP" + " " + "CONSTRAINT" + " " + "PRIMARY KEY";
                        }
                        else if (!(CompareStrings(ClePrincipale, "") == 0))
                        {
                            dataSetIndex.SQL.Text = "ALTER" + " " + "TABLE" + " " +
                                                    aNomTableBD + " " + "DROP" + " " + "CONSTRAINT" + " " +
                                                    ClePrincipale;
                        }
                        dataSetIndex.Prepared = true;
                        dataSetIndex.ExecSQL();
                    }
                    catch (Exception E)
                    {
                        Borland.Delphi.Units.System.LastError = E;
                        Exception E3 = E;
                        mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire" + "\r\n" + E3.Message, false);
                        Borland.Delphi.Units.System.LastError = null;
                    }
                }
                dataSetIndex.Free();
            }
            finally
            {
                dataSetTable.Free();
                lIndexList.Free();
            }

            return isCohesion;
        } // SupprimerIndexBD

        public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable,
            mrChamp.TmrChampList aChampList)
        {
            TADOTable lADOTable = new TADOTable(this);
            try
            {
                lADOTable.Connection = FADOConnection;
                lADOTable.TableName = aNomTable;
                if (IsOleDBACT())
                {
                    lADOTable.EnableBCD = false;
                }
                if (((mrConnexion.TmrConnexion)(Owner)).IsSQLServer())
                {
                    lADOTable.BeforeOpen = SQLTableBeforeOpen;
                }
                FADOConnection.Open();
                lADOTable.Open();

                int i;

                int tmp1 = lADOTable.FieldCount - 1;
                i = 0;
                if (tmp1 >= i)
                {
                    tmp1 = tmp1 + 1;
                    do
                    {
                        aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, lADOTable.FieldDefs[i].Name,
                                                              mrCommun.Units.mrCommun.
                                                                  AffecterTypeChamp(lADOTable.FieldDefs[i].DataType),
                                                              lADOTable.FieldDefs[i].Size));
                        i++;
                    } while (i != tmp1);
                }
            }
            finally
            {
                // The table is closed only when it was opened, so a failed open does not raise a
                // second error here.
                if (lADOTable.Active)
                {
                    lADOTable.Close();
                }
                lADOTable.Free();
            }
        } // RemplirChampList

        /// <summary>
        /// Has no effect for this connection type.
        /// </summary>
        public override void AffecterAutoCommit(bool aIsAutoCommit)
        {
        }

        public override mrConnection.TmrQuery CreerQuery()
        {
            mrConnection.TmrQuery result = new TmrADOQuery(this, this);
            return result;
        }

        [BrowsableAttribute(true)]
        public TADOConnection ADOConnection
        {
            get { return FADOConnection; }
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ConnectionFactory : mrConnection.TmrConnection.ConnectionFactoryBase
        {
            public static ConnectionFactory fyv;
            public ConnectionFactory()
            {
                FInstanceTypeHandle = typeof (TmrADOConnection).TypeHandle;
                // Links this class reference to the base connection class reference.
                FClassParent = mrConnection.TmrConnection.ConnectionFactoryBase.fxv;
            }

            static ConnectionFactory()
            {
                fyv = new TmrADOConnection.ConnectionFactory();
                // Creating the shared reference also runs TmrADOConnection's class constructor,
                // and with it the unit's initialisation.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TmrADOConnection).TypeHandle);
            }

            public override object CreateInstance(Component aOwner)
            {
                object result = new TmrADOConnection(aOwner);
                return result;
            }

            public override object CreateInstance()
            {
                // This instance has no FADOConnection. Only the owner constructor creates it.
                object result = new TmrADOConnection();
                return result;
            }
        }

        static TmrADOConnection()
        {
            // Initialises the mrADOConnection unit before the class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (mrADOConnection.Units.mrADOConnection).TypeHandle);
        }

        public TmrADOConnection()
        {
        }
    }
}
