/*
 * Adapts a UniDAC TUniConnection to the TmrConnection base class. It sets the provider and options
 * from a parameter list, opens and closes the link, lists tables and reads a table's column
 * definitions. It also creates or drops tables, indexes and primary keys with SQL text built by
 * concatenation. Schema work first reads Constraints and IndexColumns metadata through TDAMetaData
 * and matches the column names against the model's fields before it issues DDL. The owner is cast
 * to TmrConnexion throughout for database-kind checks, and the DDL methods roll back only a
 * transaction that was not open when they started.
 */
using System;
using System.Linq;

namespace mrUniDACConnection
{
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using Devart.UniDac;
  using Devart.Dac;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using mrConnexion;
  using mrConnection;
  using mrModele;
  using mrChampBI;
  
  [TUnitNameAttribute("mrUniDACConnection")]
  public class TmrUniDACConnection : TmrConnection 
  {
    // The fields of the class (the Delphi interface section, which the conversion left out),
    // declared from their uses.
    protected internal int FFetchRows;
    /// <summary>
    /// Created only by the owner constructor, owned by this component and freed in Liberer; every
    /// query, table and metadata object in this class is attached to it, so an instance built with
    /// the parameterless constructor has none.
    /// </summary>
    protected internal global::Devart.UniDac.TUniConnection FUniDACConnection;

    [CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ConnectionFactory : TmrConnection.ConnectionFactoryBase
    {
      /// <summary>
      /// Shared factory, assigned once by the static constructor below.
      /// </summary>
      public static ConnectionFactory ClassInstance;
      public ConnectionFactory()
      {
        FInstanceTypeHandle = typeof(TmrUniDACConnection).TypeHandle;
        FClassParent = TmrConnection.ConnectionFactoryBase.Instance;
      }
      /// <summary>
      /// Builds the shared factory and then forces TmrUniDACConnection's own static initialization
      /// to run, so the class is ready before the factory hands out instances.
      /// </summary>
      static ConnectionFactory()
      {
        ClassInstance = new TmrUniDACConnection.ConnectionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TmrUniDACConnection).TypeHandle);
      }
      /// <summary>
      /// Goes through the owner constructor, so the returned object has its TUniConnection; the
      /// parameterless overload below does not create one.
      /// </summary>
      public override object CreateInstance(Component aOwner)
      {
        object Result = new TmrUniDACConnection(aOwner);
        return Result;
      }
      public override object CreateInstance()
      {
        object Result = new TmrUniDACConnection();
        return Result;
      }
    }
    
    /// <summary>
    /// Runs aTexteSQL once as a prepared statement on a temporary query; exceptions from Prepare or
    /// ExecSQL propagate after the cleanup in finally.
    /// </summary>
    protected internal override void InterneCreerTableBD(string aTexteSQL)
    {
      TUniQuery lQuery = new TUniQuery(this);
      lQuery.Connection = FUniDACConnection;
      // Captured before execution so the finally block can tell a transaction the caller already
      // had from one opened during this statement.
      bool lIsTransaction = FUniDACConnection.InTransaction;
      try
      {
        lQuery.SQL.Text = aTexteSQL;
        lQuery.Prepare();
        lQuery.ExecSQL();
      }
      finally
      {
        bool lTransaction1 = FUniDACConnection.InTransaction;
        // Only a transaction that appeared during this call is rolled back; one that was open on
        // entry is left to the caller.
        if (!lIsTransaction) 
        {
          if (lTransaction1) 
          {
            FUniDACConnection.Rollback();
          }
        }
        lQuery.Free();
      }
    }
    
    /// <summary>
    /// Collects the model's primary-key and indexed fields, drops from the index set every field
    /// whose column already appears in an index, issues CREATE INDEX for the rest, then adds a
    /// primary key only when the table had none.
    /// </summary>
    protected internal override void InterneCreerIndexBDClePrimaire(TmrModele aModele, TStringList aIndexList, 
      TMajLabelIndex aMajLabelIndex)
    {
      int lIndex;
      TmrChampBIList lChampBIList;
      TDAMetaData lMetaDataIndex = new TDAMetaData(this);
      lMetaDataIndex.Connection = FUniDACConnection;
      lMetaDataIndex.MetaDataKind = "Constraints";
      lMetaDataIndex.Restrictions.set_Values("TABLE_NAME", aModele.NomTableSQL(true));
      lMetaDataIndex.Restrictions.set_Values("CONSTRAINT_TYPE", "PRIMARY KEY");
      TmrUniDACQuery lQuery;
      TStrings lClePrimaireStringList;
      string lClePrimaire;
      bool lIsClePrimaireExiste = false;
      lMetaDataIndex.Open();
      // The loop body breaks at once, so it only tests whether the Constraints lookup returned at
      // least one row.
      while (!lMetaDataIndex.Eof)
      {
        lIsClePrimaireExiste = true;
        break;
      }
      lMetaDataIndex.Close();
      // The same metadata object is reused for the column-level lookup, with the table restriction
      // set again.
      lMetaDataIndex.MetaDataKind = "IndexColumns";
      lMetaDataIndex.Restrictions.set_Values("TABLE_NAME", aModele.NomTableSQL(true));
      // The cast holds because CreerQuery in this class returns a TmrUniDACQuery.
      lQuery = (TmrUniDACQuery)this.CreerQuery();
      lClePrimaireStringList = new TStringList();
      lChampBIList = new TmrChampBIList();
      try
      {
        lMetaDataIndex.Open();
        
        // Group and hidden fields are skipped; a field flagged both as key and as index goes only
        // into the key list, because the key test comes first.
        for (lIndex = 0; lIndex < aModele.mrChampBIList.Count; ++lIndex)
        {
          if (!aModele.mrChampBIList[lIndex].IsGroupe && aModele.mrChampBIList[lIndex].IsVisible) 
          {
            if (aModele.mrChampBIList[lIndex].IsClePrimaire) 
            {
              lClePrimaireStringList.Add(aModele.mrChampBIList[lIndex].NomSQL);
            }
            else if (aModele.mrChampBIList[lIndex].IsIndex) 
            {
              lChampBIList.Add(aModele.mrChampBIList[lIndex]);
            }
          }
        }
        lMetaDataIndex.First();
        while (!lMetaDataIndex.Eof)
        {
          
          // Runs backwards because a match is deleted inside the loop; the break lets each
          // metadata row consume at most one field. Example: indexed fields NOM and VILLE with a
          // metadata row for VILLE leave only NOM to be created.
          for (lIndex = lChampBIList.Count - 1; lIndex >= 0; --lIndex)
          {
            // Both the metadata column name and NomSQL are uppercased before the case-sensitive
            // comparison, so a field matches whatever the case of its NomSQL.
            if (System.String.Compare(SysUtils.UpperCase(lChampBIList[lIndex].NomSQL), SysUtils.UpperCase(
              lMetaDataIndex.FieldByName("COLUMN_NAME").AsString)) == 0) 
            {
              // An existing index name on the model field is kept; only an empty one adopts the
              // name found in the database.
              if (string.IsNullOrEmpty(lChampBIList[lIndex].NomIndex)) 
              {
                lChampBIList[lIndex].NomIndex = lMetaDataIndex.FieldByName("INDEX_NAME").AsString;
              }
              lChampBIList.Delete(lIndex);
              break;
            }
          }
          lMetaDataIndex.Next();
        }
        // The statements below run through lQuery, so the connection is opened here if it is
        // closed.
        if (!this.IsConnected()) 
        {
          this.Open();
        }
        
        for (lIndex = 0; lIndex < lChampBIList.Count; ++lIndex)
        {
          // The generated name depends on the table name and on aIndexList, and is appended to
          // aIndexList so that later names in this loop see it.
          if (string.IsNullOrEmpty(lChampBIList[lIndex].NomIndex)) 
          {
            lChampBIList[lIndex].NomIndex = TmrChampBI.ClassNouveauNomIndex(TmrChampBI.ClassFactory.Instance, 
              aModele.GetNomTableSQLPourIndex(), aIndexList, ((TmrConnexion)TComponentHelper.get_Owner(this)).IsAS400());
            aIndexList.Add(lChampBIList[lIndex].NomIndex);
          }
          if (aMajLabelIndex != null) 
          {
            aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, 
              new object[] { lChampBIList[lIndex].NomSQL }));
          }
          mrCommun.Units.mrCommun.mrShowMessageTest("CREATE INDEX " + lChampBIList[lIndex].NomIndex + 
            " ON " + aModele.NomTableSQL(true) + " (" + lChampBIList[lIndex].NomSQL + ")", false);
          // For NomIndex "IDX1", a table named CLIENT and a field NOM this runs "CREATE INDEX IDX1
          // ON CLIENT (NOM)".
          lQuery.SetSQL("CREATE INDEX " + lChampBIList[lIndex].NomIndex + " ON " + aModele.NomTableSQL(true) + 
            " (" + lChampBIList[lIndex].NomSQL + ")");
          lQuery.UniDACQuery.ExecSQL();
        }
        // The key is added only when the Constraints lookup found none and the model has at least
        // one visible, non-group key field.
        if ((!lIsClePrimaireExiste && aModele != null) && lClePrimaireStringList.Count > 0) 
        {
          lClePrimaire = "";
          
          // Joins the key names with ", ": ID and CODE give "ID, CODE", so the statement becomes
          // "ALTER TABLE <table> ADD PRIMARY KEY(ID, CODE)".
          for (lIndex = 0; lIndex < lClePrimaireStringList.Count; ++lIndex)
          {
            if (lIndex != 0) 
            {
              lClePrimaire += ", ";
            }
            lClePrimaire += lClePrimaireStringList.get_Strings(lIndex);
          }
          if (!string.IsNullOrEmpty(lClePrimaire)) 
          {
            try
            {
              if (aMajLabelIndex != null) 
              {
                aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, 
                  new object[] { lClePrimaire }));
              }
              lQuery.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY(" + lClePrimaire + 
                ")");
              lQuery.UniDACQuery.ExecSQL();

            }
            catch (Exception e) 
            {
              mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + 
                e.Message, false);
              // The failure is reported and then rethrown as ExceptionDetail carrying the resource
              // message and the driver's text; the finally block still runs.
              throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, e.Message);
            }
          }
        }
      }
      finally
      {
        // Runs on success and on failure: the metadata object is closed and freed, the query
        // released through Liberer, and the working field list freed.
        lMetaDataIndex.Close();
        lMetaDataIndex.Free();
        lQuery.Liberer();
        lChampBIList.Free();
      }
    }
    
    /// <summary>
    /// Creates the UniDAC connection owned by this component and hooks its AfterConnect event to
    /// AfterConnection, whose body is empty.
    /// </summary>
    public TmrUniDACConnection(Component aOwner) : base(aOwner)
    {
      FUniDACConnection = new TUniConnection(this);
      FUniDACConnection.set_AfterConnect(new TNotifyEvent(this.AfterConnection));
    }
    
    public TmrUniDACConnection()
    {
    }
    
    /// <summary>
    /// The UniDAC connection is freed before the base class cleanup runs.
    /// </summary>
    public override void Liberer()
    {
      FUniDACConnection.Free();
      base.Liberer();
    }
    
    /// <summary>
    /// Installed as the BeforeOpen handler in RemplirChampList for SQL Server; it ignores aDataSet
    /// and sets FetchAll to False on the whole connection, so the option stays in effect for later
    /// datasets too.
    /// </summary>
    public override void SQLTableBeforeOpen(TDataSet aDataSet)
    {
      FUniDACConnection.SpecificOptions["FetchAll"] = "False";
    }
    
    public override bool IsConnected()
    {
      bool Result = FUniDACConnection.Connected;
      return Result;
    }
    
    /// <summary>
    /// Opens the connection if needed and returns false if that fails. The first query succeeds
    /// when its first field is above zero; otherwise a second query must return 101. Query errors
    /// are swallowed and leave the result false.
    /// </summary>
    public override bool IsRallaNia_SQLServeur()
    {
      TUniQuery lQuery;
      bool lResult = false;
      lQuery = new TUniQuery(this);
      lQuery.Connection = FUniDACConnection;
      try
      {
        if (!FUniDACConnection.Connected) 
        {
          try
          {
            FUniDACConnection.Open();
          }
          catch (Exception)
          {
            return lResult;
          }
        }
        try
        {
          lQuery.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND " + 
            " ( LISTEINFO.LIFCOLONNE = 'tirid' )";
          lQuery.Open();
          lQuery.First();
          // A query exception skips this assignment and leaves lResult false, which lets the
          // second probe run.
          lResult = lQuery.Fields[0].AsFloat > 0.0;
        }
        catch (Exception)
        {
        }
        if (!lResult) 
        {
          try
          {
            lQuery.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
            lQuery.Open();
            lQuery.First();
            lResult = lQuery.Fields[0].AsInteger == 101;
          }
          catch (Exception)
          {
          }
        }
      }
      finally
      {
        lQuery.Close();
        lQuery.Free();
        // Runs on every path, including the early return, so the connection ends closed even when
        // it was open on entry.
        FUniDACConnection.Close();
      }
      return lResult;
    }
    
    /// <summary>
    /// Same pattern as the probe above, with a single query: the result is true only when the first
    /// field equals the literal exactly, using a case-sensitive String.Compare.
    /// </summary>
    public override bool IsRallaNia_MySQL()
    {
      TUniQuery lQuery;
      bool lResult = false;
      lQuery = new TUniQuery(this);
      lQuery.Connection = FUniDACConnection;
      try
      {
        if (!FUniDACConnection.Connected) 
        {
          try
          {
            FUniDACConnection.Open();
          }
          catch (Exception)
          {
            return lResult;
          }
        }
        try
        {
          lQuery.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
          lQuery.Open();
          lQuery.First();
          lResult = System.String.Compare(lQuery.Fields[0].AsString, "SOF_TET") == 0;
        }
        catch (Exception)
        {
        }
      }
      finally
      {
        lQuery.Close();
        lQuery.Free();
        // Closes the connection on every path, including the early return after a failed open.
        FUniDACConnection.Close();
      }
      return lResult;
    }
    
    /// <summary>
    /// Fills aListe with the table names from the connection, strips square brackets and leaves the
    /// list sorted. For Oracle with IsOracleToutRecuperer set, it then appends OWNER.TABLE_NAME for
    /// every row of ALL_TABLES.
    /// </summary>
    public override void RafraichirNomTableListClassique(TStringList aListe)
    {
      int lIndex;
      FUniDACConnection.GetTableNames(aListe, false, false);
      
      for (lIndex = 0; lIndex < aListe.Count; ++lIndex) 
      {
        // Every bracket is removed: "[dbo].[Client]" becomes "dbo.Client".
        string lTempValue = SysUtils.StringReplace(SysUtils.StringReplace(aListe.get_Strings(lIndex), 
          "[", "", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll)), "]", "", 
          (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll));
        
        if (System.String.Compare(lTempValue, aListe.get_Strings(lIndex)) != 0) 
        {
          // A sorted TStringList refuses direct assignment to an item, so sorting is switched off
          // before the first change and turned back on after the loop.
          if (aListe.Sorted)
            aListe.Sorted = false;
          aListe.set_Strings(lIndex, lTempValue);
        }
      }
      if (!aListe.Sorted) 
      {
        aListe.Sorted = true;
      }
      if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle() && ((TmrConnexion)TComponentHelper.get_Owner(this)).IsOracleToutRecuperer) 
      {
        TmrQuery lQuery = CreerQuery();
        lQuery.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
        TDataSet lDataSet = lQuery.DataSet();
        try
        {
          // Rows go into the re-sorted list, so they land in sort order; a failure in the query is
          // swallowed, keeping the names gathered so far.
          lDataSet.Open();
          lDataSet.First();
          
          while (!lDataSet.Eof)
          {
            aListe.Add(lDataSet.Fields[0].AsString + "." + lDataSet.Fields[1].AsString);
            lDataSet.Next();
          }
        }
        catch (Exception)
        {
        }
        lDataSet.Close();
        lQuery.Free();
      }
    }
    
    /// <summary>
    /// Both Open and Close check the current state first, so calling either twice does nothing
    /// extra.
    /// </summary>
    public override void Open()
    {
      if (!this.IsConnected())
      {
        FUniDACConnection.Open();
      }
    }
    
    public override void Close()
    {
      if (this.IsConnected())
      {
        FUniDACConnection.Close();
      }
    }
    
    public void AfterConnection(object Sender)
    {
    }
    
    /// <summary>
    /// Maps the layer names "MSSQL", "AS400" and "Firebird" to UniDAC provider names and passes any
    /// other name through unchanged. These comparisons are case-sensitive.
    /// </summary>
    public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
    {
      FUniDACConnection.LoginPrompt = false;
      
      if (string.Compare(aCoucheDBExpress, "MSSQL") == 0) 
      {
        FUniDACConnection.ProviderName = "SQL Server";
      }
      else if (string.Compare(aCoucheDBExpress, "AS400") == 0) 
      {
        FUniDACConnection.ProviderName = "DB2";
      }
      else if (string.Compare(aCoucheDBExpress, "Firebird") == 0) 
      {
        FUniDACConnection.ProviderName = "Interbase";
      }
      else 
      {
        FUniDACConnection.ProviderName = aCoucheDBExpress;
      }
      string tmp1 = aParametre.get_Values("ServerCharSet");
      if (!string.IsNullOrEmpty(tmp1)) 
      {
        FUniDACConnection.SpecificOptions["Charset"] = tmp1;
      }
      // The test is case-sensitive: "UTF8" turns UseUnicode on, but "utf8" does not.
      if (string.Compare(StrUtils.LeftStr(tmp1, 3), "UTF") == 0 || 
        string.Compare(tmp1, "UNICODE_FSS") == 0)
      {
        FUniDACConnection.SpecificOptions["UseUnicode"] = "True";
      }
      if (string.Compare(aCoucheDBExpress, "ODBC") == 0 && string.Compare(aParametre.get_Values("UseUnicode"), "True") == 0)
      {
        FUniDACConnection.SpecificOptions["UseUnicode"] = "True";
      }
      // This prefix test ignores case, so "odbc" or "ODBC_x" also send the Database value to
      // Server instead of Database.
      if (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) 
      {
        FUniDACConnection.Server = aParametre.get_Values("Database");
      }
      else 
      {
        FUniDACConnection.Database = aParametre.get_Values("Database");
      }
      // Only these three layers take HostName as the server; none of them starts with "ODBC", so
      // this does not overwrite the Server set just above.
      if (string.Compare(aCoucheDBExpress, "MSSQL") == 0 || string.Compare(aCoucheDBExpress, "MySQL") == 0 || 
        string.Compare(aCoucheDBExpress, "PostgreSQL") == 0) 
      {
        FUniDACConnection.Server = aParametre.get_Values("HostName");
      }
      if (string.Compare(aCoucheDBExpress, "PostgreSQL") == 0 && !string.IsNullOrEmpty(aParametre.get_Values("Port"))) 
      {
        // StrToInt throws on a non-numeric Port. A missing FetchRows (a connection the code built
        // without TmrConnexion.Charger) takes the 25 that Charger gives.
        FUniDACConnection.Port = SysUtils.StrToInt(aParametre.get_Values("Port"));
      }
      if (string.Compare(aCoucheDBExpress, "PostgreSQL") == 0 && 
        !string.IsNullOrEmpty(aParametre.get_Values("Initial schema"))) 
      {
        FUniDACConnection.SpecificOptions["Schema"] = aParametre.get_Values("Initial schema");
      }
      if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsOmnisODBC()) 
      {
        FUniDACConnection.SpecificOptions.Add("ColumnWiseBinding=True");
      }
      FUniDACConnection.Password = aParametre.get_Values("Password");
      FUniDACConnection.Username = aParametre.get_Values("User_name");
      FFetchRows = SysUtils.StrToIntDef(aParametre.get_Values("FetchRows"), 25);
    }
    
    /// <summary>
    /// Drops aNomTableBD, appending the owner's ParametreDropTable after a space. It returns false,
    /// and shows the driver message, when the statement fails instead of throwing.
    /// </summary>
    public override bool SupprimerTableBD(string aNomTableBD)
    {
      TUniQuery lQuery = new TUniQuery(this);
      lQuery.Connection = FUniDACConnection;
      bool lResult;
      bool lIsTransaction = FUniDACConnection.InTransaction;
      try
      {
        try
        {
          lResult = true;
          lQuery.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((TmrConnexion)TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
          lQuery.Prepared = true;
          lQuery.ExecSQL();
        }
        catch (Exception E)
        {
          mrCommun.Units.mrCommun.mrShowMessageTest(E.Message, false);
          lResult = false;
        }
      }
      finally
      {
        // Same rule as in InterneCreerTableBD: only a transaction that began during this call is
        // rolled back.
        bool lTransaction1 = FUniDACConnection.InTransaction;
        if (!lIsTransaction) 
        {
          if (lTransaction1) 
          {
            FUniDACConnection.Rollback();
          }
        }
        lQuery.Free();
      }
      return lResult;
    }
    
    /// <summary>
    /// With aIsToutSupprimer, every index reported for the table is dropped, then the primary key
    /// constraint if one was found. Otherwise it first checks the table's key against the model and
    /// drops only indexes that disagree with the model's fields. It returns false if that check
    /// fails.
    /// </summary>
    public override bool SupprimerIndexBD(string aNomTableBD, TmrModele aModele, bool aIsToutSupprimer)
    {
      int lIndex;
      TDAMetaData lMetaDataIndex;
      string lNomClePrimaire = "";
      int lClePrimaireCount = 0;
      int lClePrimaireTotalCount = 0;
      TUniQuery lQuery;
      TStrings lIndexList;
      bool lResult = true;
      lIndexList = new TStringList();
      lMetaDataIndex = new TDAMetaData(this);
      lMetaDataIndex.Connection = FUniDACConnection;
      lMetaDataIndex.MetaDataKind = "Constraints";
      // The lookup is restricted to aNomTableBD, so lNomClePrimaire is the first primary-key
      // constraint returned for that table.
      lMetaDataIndex.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
      lMetaDataIndex.Restrictions.set_Values("CONSTRAINT_TYPE", "PRIMARY KEY");
      bool lTransaction = FUniDACConnection.InTransaction;
      lMetaDataIndex.Open();
      if (!lMetaDataIndex.Eof) 
      {
        lNomClePrimaire = lMetaDataIndex.FieldByName("CONSTRAINT_NAME").AsString;
      }
      lMetaDataIndex.Close();
      bool lTransaction1 = FUniDACConnection.InTransaction;
      // A transaction opened only by reading the metadata is rolled back before the second lookup
      // starts.
      if (!lTransaction) 
      {
        if (lTransaction1) 
        {
          FUniDACConnection.Rollback();
        }
      }
      lMetaDataIndex.MetaDataKind = "IndexColumns";
      lMetaDataIndex.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
      lTransaction = FUniDACConnection.InTransaction;
      lMetaDataIndex.Open();
      lClePrimaireCount = 0;
      while (!lMetaDataIndex.Eof)
      {
        if (!aIsToutSupprimer) 
        {
          // The counter is set to zero once before the loop, so at the comparison below it holds
          // the number of metadata rows that belong to the primary key.
          lClePrimaireTotalCount = aModele.CountChampClePrimaire();
          if (SysUtils.SameText(lNomClePrimaire, lMetaDataIndex.FieldByName("INDEX_NAME").AsString)) 
          {
            ++lClePrimaireCount;
            
            for (lIndex = 0; lIndex < aModele.mrChampBIList.Count; ++lIndex)
            {
              if (aModele.mrChampBIList[lIndex].IsClePrimaire && 
                SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[lIndex].NomSQL), 
                SysUtils.LowerCase(lMetaDataIndex.FieldByName("COLUMN_NAME").AsString))) 
              {
                break;
              }
            }
            // The loop ran to the end without a break, so the key column is not a key field in the
            // model; the method returns false before dropping anything.
            if (lIndex == aModele.mrChampBIList.Count)
            {
              lResult = false;
              lMetaDataIndex.Close();
              lMetaDataIndex.Free();
              return lResult;
            }
          }
          else
          {
            
            // Columns absent from the model are left alone. For a field NOM with IsIndex and
            // NomIndex "IX_NOM", a row (IX_OLD, NOM) marks IX_OLD for dropping, while (IX_NOM,
            // NOM) is kept.
            for (lIndex = 0; lIndex < aModele.mrChampBIList.Count; ++lIndex)
            {
              if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[lIndex].NomSQL), 
                SysUtils.LowerCase(lMetaDataIndex.FieldByName("COLUMN_NAME").AsString))) 
              {
                if (!aModele.mrChampBIList[lIndex].IsIndex || 
                  !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[lIndex].NomIndex), 
                  SysUtils.LowerCase(lMetaDataIndex.FieldByName("INDEX_NAME").AsString))) 
                {
                  lIndexList.Add(lMetaDataIndex.FieldByName("INDEX_NAME").AsString);
                  break;
                }
              }
            }
          }
        }
        else
        {
          lIndexList.Add(lMetaDataIndex.FieldByName("INDEX_NAME").AsString);
        }
        lMetaDataIndex.Next();
      }
      lMetaDataIndex.Close();
      bool lTransaction2 = FUniDACConnection.InTransaction;
      if (!lTransaction) 
      {
        if (lTransaction2) 
        {
          FUniDACConnection.Rollback();
        }
      }
      lMetaDataIndex.Free();
      // Nothing is dropped when the key row count differs from the model's key count. A model key
      // of ID and CODE (total 2) against a table key on ID only (count 1) returns false. With no
      // metadata rows at all, both stay 0 and the drops go ahead.
      if (!aIsToutSupprimer && lClePrimaireCount != lClePrimaireTotalCount) 
      {
        lResult = false;
      }
      else 
      {
        lQuery = new TUniQuery(this);
        lTransaction = FUniDACConnection.InTransaction;
        try
        {
          lQuery.Connection = FUniDACConnection;
          
          // Statement form by database: MySQL uses "ALTER TABLE T DROP INDEX I", Oracle, AS400,
          // Firebird, Interbase and PostgreSQL use "DROP INDEX I", and the others use "DROP INDEX
          // T.I". A failed drop is shown and the loop goes on, with lResult unchanged.
          for (lIndex = 0; lIndex < lIndexList.Count; ++lIndex)
          {
            try
            {
              if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsMySQL()) 
              {
                lQuery.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP INDEX " + lIndexList.get_Strings(lIndex);
              }
              else if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle() || ((TmrConnexion)TComponentHelper.get_Owner(this)).IsAS400() || 
                ((TmrConnexion)TComponentHelper.get_Owner(this)).IsFirebirdNatif() || ((TmrConnexion)TComponentHelper.get_Owner(this)).IsInterbaseNatif() || 
                ((TmrConnexion)TComponentHelper.get_Owner(this)).IsPostgreSQL()) 
              {
                lQuery.SQL.Text = "DROP INDEX " + lIndexList.get_Strings(lIndex);
              }
              else 
              {
                lQuery.SQL.Text = "DROP INDEX " + aNomTableBD + "." + lIndexList.get_Strings(lIndex);
              }
              lQuery.Prepared = true;
              lQuery.ExecSQL();
            }
            catch (Exception E)
            {
              mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + E.Message, false);
              mrCommun.Units.mrCommun.mrShowMessageTest(lQuery.SQL.Text, false);
            }
          }
          // The key is dropped only in full-removal mode and only when the Constraints lookup
          // returned a name. MySQL and AS400 use the unnamed "DROP CONSTRAINT PRIMARY KEY" form.
          if (aModele != null & aIsToutSupprimer && !string.IsNullOrEmpty(lNomClePrimaire)) 
          {
            try
            {
              if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsMySQL() || ((TmrConnexion)TComponentHelper.get_Owner(this)).IsAS400()) 
              {
                lQuery.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT PRIMARY KEY";
              }
              else 
              {
                lQuery.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT " + lNomClePrimaire;
              }
              lQuery.Prepared = true;
              lQuery.ExecSQL();
            }
            catch (Exception E)
            {
              mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire\r\n" + E.Message, false);
              mrCommun.Units.mrCommun.mrShowMessageTest(lQuery.SQL.Text, false);
            }
          }
        }
        finally
        {
          lTransaction1 = FUniDACConnection.InTransaction;
          if (!lTransaction) 
          {
            if (lTransaction1) 
            {
              FUniDACConnection.Rollback();
            }
          }
          lQuery.Free();
          lIndexList.Free();
        }
      }
      return lResult;
    }
    
    /// <summary>
    /// Opens aNomTable as a TUniTable and adds one TmrChamp per field definition to aChampList,
    /// with its name, the type mapped by AffecterTypeChamp, and its size.
    /// </summary>
    public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, 
      mrChamp.TmrChampList aChampList)
    {
      int lIndex;
      TUniTable lTable = new TUniTable(this);
      lTable.Connection = FUniDACConnection;
      lTable.TableName = aNomTable;
      // Only for SQL Server is the BeforeOpen handler installed, which sets FetchAll to False
      // before the table opens.
      if (((TmrConnexion)TComponentHelper.get_Owner(this)).IsSQLServer()) 
      {
        lTable.set_BeforeOpen(new TDataSetNotifyEvent(this.SQLTableBeforeOpen));
      }
      try
      {
        FUniDACConnection.Open();
        lTable.Open();
        
        for (lIndex = 0; lIndex < lTable.FieldCount; ++lIndex)
        {
          aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, lTable.FieldDefs[lIndex].Name, 
            mrCommun.Units.mrCommun.AffecterTypeChamp(lTable.FieldDefs[lIndex].DataType), lTable.FieldDefs[lIndex].Size));
        }
      }
      finally
      {
        // Only the table is closed here; the connection opened above stays open.
        if (lTable.Active) 
        {
          lTable.Close();
        }
        lTable.Free();
      }
    }
    
    public override void AffecterAutoCommit(bool aIsAutoCommit)
    {
    }
    
    /// <summary>
    /// Builds a TmrUniDACQuery with this instance for both arguments; the cast in
    /// InterneCreerIndexBDClePrimaire relies on this type.
    /// </summary>
    public override TmrQuery CreerQuery()
    {
      TmrQuery Result = new TmrUniDACQuery(this, this);
      return Result;
    }
    
    /// <summary>
    /// Exposes the underlying connection; this object still owns it and frees it in Liberer.
    /// </summary>
    [BrowsableAttribute(true)]
    public TUniConnection UniDACConnection
    {
      get
      {
        TUniConnection Result = FUniDACConnection;
        return Result;
      }
    }
  }
}
