/*
 * Works out which database engine, driver and application schema a TmrConnexion points at, and
 * which SQL syntax variants it should use. The cheap checks only compare strings: FPilote,
 * FCoucheDBExpress, FNom, or name=value entries in FParametre. Static Class* methods hold the
 * logic for some checks, and instance wrappers feed them this object's fields. The schema probes
 * each create a query from FmrConnectionSource, open the connection if it is not open, and run one
 * probe statement; they decide from the first row, or from whether the statement opened at all,
 * and any exception leaves false. Their finally blocks close the dataset, free the query and close
 * FmrConnectionSource.
 */
namespace mrConnexion
{
  using System;
  using System.Runtime.CompilerServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using mrADOConnection;
  using mrConnection;
  using mrConstante;
  using mrCommun;
  using mrProjet;

  public partial class TmrConnexion : mrVisibilite.TmrVisibilite
  {
    /// <summary>
    /// Lower-cases the driver name and tests whether it contains either of two lower-case
    /// substrings, so the match ignores case and position. Self is not read, so the method can be
    /// called with a metaclass alone and needs no instance.
    /// </summary>
    [TMethod(4)]
    public static bool ClassIsVentePartnerParDefaut(TmrConnexion.ConnectionClass Self, string aPilote)
    {
      bool result = default;
      result = Borland.Delphi.Units.System.Pos("codebaseodbcstand", Borland.Vcl.Units.SysUtils.LowerCase(aPilote)) > 0 || Borland.Delphi.Units.System.Pos("microsoft dbase driver", Borland.Vcl.Units.SysUtils.LowerCase(aPilote)) > 0 ? true : false;
      return result;
    }

    /// <summary>
    /// Instance form of the class check: passes this object's metaclass and its own FPilote driver
    /// name. Is4D and GetBibliothequeAS400 follow the same wrapper pattern.
    /// </summary>
    public bool IsVentePartnerParDefaut()
    {
      bool result = default;
      result = TmrConnexion.ClassIsVentePartnerParDefaut(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass, FPilote);
      return result;
    }

    /// <summary>
    /// Compares only the first three characters, space included, without regard to case. For
    /// example "4d Server" gives "4d " and matches, while "4DServer" gives "4DS" and does not.
    /// </summary>
    [TMethod(4)]
    public static bool ClassIs4D(TmrConnexion.ConnectionClass Self, string aPilote)
    {
      bool result = default;
      result = Borland.Vcl.Units.SysUtils.SameText(Borland.Vcl.Units.StrUtils.LeftStr(aPilote, 3), "4D ");
      return result;
    }

    public bool Is4D()
    {
      bool result = default;
      result = TmrConnexion.ClassIs4D(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass, FPilote);
      return result;
    }

    /// <summary>
    /// With UniDAC the library comes straight from the "Lib" parameter. Otherwise it is the tail of
    /// the "RoleName" parameter after the case-sensitive marker "libs=".
    /// </summary>
    [TMethod(4)]
    public static string ClassGetBibliothequeAS400(TmrConnexion.ConnectionClass Self, bool aIsUnidac, TStrings aParamValues)
    {
      string result = default;
      string vLsRoleName = default;
      if (aIsUnidac)
        result = aParamValues.get_Values("Lib");
      else
      {
        vLsRoleName = aParamValues.get_Values("RoleName");
        // Keeps the characters after the five-character marker. For "x;libs=ABC" (length 10), Pos
        // finds the marker at 1-based position 3, so 10 - 3 - 4 = 3 and RightStr returns "ABC".
        result = Borland.Vcl.Units.StrUtils.RightStr(vLsRoleName, (vLsRoleName != null ? vLsRoleName.Length : 0) - Borland.Delphi.Units.System.Pos("libs=", aParamValues.get_Values("RoleName")) - 4);
      }
      return result;
    }

    public string GetBibliothequeAS400()
    {
      string result = default;
      result = TmrConnexion.ClassGetBibliothequeAS400(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass, FIsUniDAC, FParametre);
      return result;
    }

    /// <summary>
    /// Defers to the connection source's engine-specific test; engines other than the two handled
    /// give false without touching the database.
    /// </summary>
    public bool IsWaveSoft()
    {
      bool result = default;
      if (IsSQLServer())
        result = FmrConnectionSource.IsWaveSoft_SQLServeur();
      else if (IsMySQL())
        result = FmrConnectionSource.IsWaveSoft_MySQL();
      else
        result = false;
      return result;
    }

    /// <summary>
    /// Reads every PAR_CODE row of TBPARAM and returns true at the first value equal to "myreport",
    /// ignoring case. An empty table or a failed query gives false.
    /// </summary>
    public bool IsTotem()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      Exception vLEx = default;
      result = false;
      vLQDSRequete = null;
      // The query is skipped only when the editor is eTotem1 and the connection is not Access; in
      // that case the result stays false.
      if (mrEditeur.Units.mrEditeur.QuelEditeur() != mrConstante.TEditeurType.eTotem1 || IsAccess())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete.SetSQL("SELECT PAR_CODE FROM TBPARAM");
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            while (!vLQDSRequete.Eof)
            {
              if (Borland.Vcl.Units.SysUtils.SameText(vLQDSRequete.Fields[0].AsString, "myreport"))
              {
                result = true;
                break;
              }
              vLQDSRequete.Next();
            }
          }
          catch (Exception _ex2)
          {
            // The error is reported through mrShowMessageTest with an "Interne : " prefix, and
            // LastError is then cleared, so the caller only sees false.
            Borland.Delphi.Units.System.LastError = _ex2;
            vLEx = _ex2;
            mrCommun.Units.mrCommun.mrShowMessageTest("Interne : " + vLEx.Message, false);
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          // The dataset is guarded because the failure may come before it is assigned. The
          // connection is closed here even if it was already open when the method was entered.
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// True only for a native Firebird connection whose "Database" parameter contains the path from
    /// GetCheminRepertoire. Pos is case-sensitive, so a path that differs only in letter case does
    /// not match.
    /// </summary>
    public bool IsMicroGestion()
    {
      bool result = default;
      if (!IsFirebirdNatif())
        result = false;
      else
        result = Borland.Delphi.Units.System.Pos(GetCheminRepertoire(), ((TStrings) FParametre).get_Values("Database")) > 0;
      return result;
    }

    /// <summary>
    /// Only PostgreSQL connections are probed. The result is true when db_version holds at least
    /// one row; a missing table throws, and that is caught, so the result stays false.
    /// </summary>
    public bool IsSylob1()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      if (!IsPostgreSQL())
        result = false;
      else
      {
        result = false;
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete.SetSQL("SELECT count(*) FROM db_version");
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            result = vLQDSRequete.Fields[0].AsInteger > 0;
          }
          catch (Exception _ex2)
          {
            // Non-CLS exceptions arrive wrapped, so the original thrown object is unwrapped before
            // it is stored. LastError is cleared at once, so the error is discarded and nothing is
            // reported to the user.
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only SQL Server connections are probed. The first row's CDMODULE must equal "DLC" exactly;
    /// CompareStr is case-sensitive.
    /// </summary>
    public bool IsSynaps()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      if (!IsSQLServer())
        result = false;
      else
      {
        result = false;
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete.SetSQL("select CDMODULE from DLS_MODULE where CDMODULE='DLC'");
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            result = Borland.Delphi.Units.System.CompareStr(vLQDSRequete.Fields[0].AsString, "DLC") == 0;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Unlike its neighbours this probe has no engine guard, so it queries whatever database is
    /// connected. It returns true only when the first clefEcorec value of ecorec is exactly 1.
    /// </summary>
    public bool IsKerlog()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      result = false;
      vLQRrequete = FmrConnectionSource.CreerQuery();
      vLQDSRequete = null;
      try
      {
        try
        {
          if (!FmrConnectionSource.IsConnected())
            FmrConnectionSource.Open();
          vLQRrequete.SetSQL("select clefEcorec from ecorec");
          vLQDSRequete = vLQRrequete.DataSet();
          vLQDSRequete.Open();
          vLQDSRequete.First();
          result = vLQDSRequete.Fields[0].AsInteger == 1;
        }
        catch (Exception _ex2)
        {
          vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
          Borland.Delphi.Units.System.LastError = vLEx;
          Borland.Delphi.Units.System.LastError = null;
        }
      }
      finally
      {
        if (vLQDSRequete != null)
          vLQDSRequete.Close();
        vLQRrequete.Free();
        FmrConnectionSource.Close();
      }
      return result;
    }

    /// <summary>
    /// There are two routes to true. The first is an "OleDB(ADO)" layer whose ADO provider name
    /// contains "ACTOLEDB". Failing that, on SQL Server, a successful open of a TBL_USER select.
    /// </summary>
    public bool IsContactik()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      string vLsReq = default;
      if (Borland.Delphi.Units.System.CompareStr(FCoucheDBExpress, "OleDB(ADO)") != 0)
        result = false;
      else
        result = Borland.Delphi.Units.System.Pos("ACTOLEDB", ((TmrADOConnection)(object) FmrConnectionSource).ADOConnection.Provider) > 0;
      // The database is probed only when the provider test did not already succeed.
      if (!result && IsSQLServer())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLsReq = "SELECT USERID, CONTACTID, ROLEID, USERLOGIN FROM TBL_USER";
            vLQRrequete.SetSQL(vLsReq);
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            // Row content is never read; reaching this line means that all four columns exist in
            // TBL_USER.
            result = true;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only Oracle connections are probed. The first context_code from the table function, filtered
    /// on a 'WINTRANS%' label, must equal "WINTRANS" exactly.
    /// </summary>
    public bool IsUrios()
    {
      bool result = default;
      TDataSet vLTRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      result = false;
      if (IsOracle())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLTRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete.SetSQL("SELECT context_code FROM table(gestion_context.get_urios_contexts) WHERE context_libelle LIKE 'WINTRANS%' ");
            vLTRequete = vLQRrequete.DataSet();
            vLTRequete.Open();
            vLTRequete.First();
            result = Borland.Delphi.Units.System.CompareStr(vLTRequete.Fields[0].AsString, "WINTRANS") == 0;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLTRequete != null)
            vLTRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Probed on PostgreSQL or HyperFile ODBC. The statement is built piecewise, with tab
    /// characters as separators, and selects the parameter row labelled 'PBCReport' for Logiciel 0.
    /// </summary>
    public bool IsPBCSoft()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      string vLsReq = default;
      result = false;
      if (IsPostgreSQL() || IsHyperFileODBC())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLsReq = "SELECT Parametrage_PGI.LibelleParametre AS LibelleParametre,";
            vLsReq = vLsReq + "\tParametrage_PGI.Logiciel AS Logiciel,";
            vLsReq = vLsReq + "\tParametrage_PGI.ValeurParametre AS ValeurParametre";
            vLsReq = vLsReq + " FROM";
            vLsReq = vLsReq + "\tParametrage_PGI WHERE";
            vLsReq = vLsReq + "\tParametrage_PGI.Logiciel = 0 AND Parametrage_PGI.LibelleParametre = 'PBCReport' ";
            vLQRrequete.SetSQL(vLsReq);
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            // Index 2 is the third selected column, ValeurParametre; the result is true only when
            // it reads as 1.
            result = vLQDSRequete.Fields[2].AsInteger == 1;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only SQL Server connections are probed. The method returns true as soon as a select of
    /// Version and Editeur from PRG_INFOS opens; rows are not examined.
    /// </summary>
    public bool IsLTC()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      string vLsReq = default;
      result = false;
      if (IsSQLServer())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLsReq = "SELECT Version, Editeur FROM PRG_INFOS";
            vLQRrequete.SetSQL(vLsReq);
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            result = true;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only MySQL connections are probed. The count must be exactly 1, so no matching setting row,
    /// or two rows named client_url, both give false.
    /// </summary>
    public bool IsMyPortal()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      string vLsReq = default;
      result = false;
      if (IsMySQL())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLsReq = "select count(*) from setting where name='client_url'";
            vLQRrequete.SetSQL(vLsReq);
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            result = vLQDSRequete.Fields[0].AsInteger == 1;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only SQL Server connections are probed. The query is created only after the connection is
    /// open, so the finally block checks it for null before freeing it.
    /// </summary>
    public bool IsEBP()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      Exception vLEx = default;
      string vLsReq = default;
      result = false;
      vLQDSRequete = null;
      vLQRrequete = null;
      if (IsSQLServer())
      {
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete = FmrConnectionSource.CreerQuery();
            // Column, table and text delimiters come from SyntaxeSQL, so the identifiers and the
            // four application-caption literals are quoted in this connection's dialect. The
            // result is true when any row of EbpSysSchemaInformation carries one of those
            // captions.
            vLsReq = "select count(ebp." + SyntaxeSQL.DelimChampG + "lastApplicationCaption";
            vLsReq = vLsReq + SyntaxeSQL.DelimChampD + ") as field from ";
            vLsReq = vLsReq + SyntaxeSQL.DelimTableG + "EbpSysSchemaInformation" + SyntaxeSQL.DelimTableD;
            vLsReq = vLsReq + " ebp where ebp." + SyntaxeSQL.DelimChampG + "lastApplicationCaption" + SyntaxeSQL.DelimChampD + " in ( ";
            vLsReq = vLsReq + SyntaxeSQL.DelimTexteG + "EBP Compta Ligne PME Open Line" + SyntaxeSQL.DelimTexteD + ", ";
            vLsReq = vLsReq + SyntaxeSQL.DelimTexteG + "EBP Compta Ligne Open Line" + SyntaxeSQL.DelimTexteD + ", ";
            vLsReq = vLsReq + SyntaxeSQL.DelimTexteG + "EBP Gestion Commerciale Ligne PME Open Line" + SyntaxeSQL.DelimTexteD + ", ";
            vLsReq = vLsReq + SyntaxeSQL.DelimTexteG + "EBP Gestion Commerciale Ligne Open Line" + SyntaxeSQL.DelimTexteD + " )";
            vLQRrequete.SetSQL(vLsReq);
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            vLQDSRequete.First();
            result = vLQDSRequete.Fields[0].AsInteger > 0;
          }
          catch (Exception _ex2)
          {
            Borland.Delphi.Units.System.LastError = _ex2;
            vLEx = _ex2;
            // Unlike the silent probes, this one passes the error message to mrShowMessageTest
            // before clearing LastError.
            mrCommun.Units.mrCommun.mrShowMessageTest(vLEx.Message, false);
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          if (vLQRrequete != null)
            vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Probed on SQL Server or any ODBC connection. T_PSC, F_PSC and P_DOSSIER are tried in turn,
    /// and each later table is queried only if the earlier ones failed. A count is never negative,
    /// so "&gt;= 0" is true whenever the select succeeds: the test is really for the table's
    /// existence.
    /// </summary>
    public bool IsS100()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      Exception vLEx = default;
      string vLsReq = default;
      result = false;
      if (IsSQLServer() || IsODBC())
      {
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
          }
          catch (Exception _ex2)
          {
            // If the connection cannot be opened, the method returns false at once. The outer
            // finally block still runs and calls Close.
            Borland.Delphi.Units.System.LastError = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = null;
            return result;
          }
          try
          {
            try
            {
              vLQDSRequete = null;
              vLQRrequete = null;
              vLQRrequete = FmrConnectionSource.CreerQuery();
              vLsReq = "select count(*) from T_PSC";
              // Each probe statement is passed to mrShowMessageTest before it runs, and so is each
              // error message.
              mrCommun.Units.mrCommun.mrShowMessageTest(vLsReq, false);
              vLQRrequete.SetSQL(vLsReq);
              vLQDSRequete = vLQRrequete.DataSet();
              vLQDSRequete.Open();
              vLQDSRequete.First();
              result = vLQDSRequete.Fields[0].AsInteger >= 0;
            }
            catch (Exception _ex3)
            {
              Borland.Delphi.Units.System.LastError = _ex3;
              vLEx = _ex3;
              mrCommun.Units.mrCommun.mrShowMessageTest(vLEx.Message, false);
              Borland.Delphi.Units.System.LastError = null;
            }
          }
          finally
          {
            if (vLQDSRequete != null)
              vLQDSRequete.Close();
            if (vLQRrequete != null)
              vLQRrequete.Free();
          }
          try
          {
            // The variables are reset before each further probe, so this finally block does not
            // close or free objects the previous stage already released.
            vLQDSRequete = null;
            vLQRrequete = null;
            if (!result)
            {
              try
              {
                if (!FmrConnectionSource.IsConnected())
                  FmrConnectionSource.Open();
                vLQRrequete = FmrConnectionSource.CreerQuery();
                vLsReq = "select count(*) from F_PSC";
                mrCommun.Units.mrCommun.mrShowMessageTest(vLsReq, false);
                vLQRrequete.SetSQL(vLsReq);
                vLQDSRequete = vLQRrequete.DataSet();
                vLQDSRequete.Open();
                vLQDSRequete.First();
                result = vLQDSRequete.Fields[0].AsInteger >= 0;
              }
              catch (Exception _ex4)
              {
                Borland.Delphi.Units.System.LastError = _ex4;
                vLEx = _ex4;
                mrCommun.Units.mrCommun.mrShowMessageTest(vLEx.Message, false);
                Borland.Delphi.Units.System.LastError = null;
              }
            }
          }
          finally
          {
            if (vLQDSRequete != null)
              vLQDSRequete.Close();
            if (vLQRrequete != null)
              vLQRrequete.Free();
          }
          try
          {
            vLQDSRequete = null;
            vLQRrequete = null;
            if (!result)
            {
              try
              {
                if (!FmrConnectionSource.IsConnected())
                  FmrConnectionSource.Open();
                vLQRrequete = FmrConnectionSource.CreerQuery();
                vLsReq = "select count(*) from P_DOSSIER";
                mrCommun.Units.mrCommun.mrShowMessageTest(vLsReq, false);
                vLQRrequete.SetSQL(vLsReq);
                vLQDSRequete = vLQRrequete.DataSet();
                vLQDSRequete.Open();
                vLQDSRequete.First();
                result = vLQDSRequete.Fields[0].AsInteger >= 0;
              }
              catch (Exception _ex5)
              {
                Borland.Delphi.Units.System.LastError = _ex5;
                vLEx = _ex5;
                mrCommun.Units.mrCommun.mrShowMessageTest(vLEx.Message, false);
                Borland.Delphi.Units.System.LastError = null;
              }
            }
          }
          finally
          {
            if (vLQDSRequete != null)
              vLQDSRequete.Close();
            if (vLQRrequete != null)
              vLQRrequete.Free();
          }
        }
        finally
        {
          // The connection is closed once, after all three probes, rather than between them.
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only SQL Server connections are probed. The method needs a "Database" entry in FParametre;
    /// without one it returns false and runs no query.
    /// </summary>
    public bool IsCogeser()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      string vLsDatabase = default;
      string vLsReq = default;
      result = false;
      if (IsSQLServer())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            if (((TStrings) FParametre).IndexOfName("Database") != -1)
            {
              vLsDatabase = ((TStrings) FParametre).get_Values("Database");
              // Builds a three-part name, database.dbo.ART, with each part wrapped by
              // AjouterDelimTable and the column wrapped in the field delimiters. Opening the
              // select is enough for true.
              vLsReq = "SELECT " + SyntaxeSQL.DelimChampG + "REF" + SyntaxeSQL.DelimChampD + " FROM " + AjouterDelimTable(vLsDatabase) + "." + AjouterDelimTable("dbo") + "." + AjouterDelimTable("ART");
              vLQRrequete.SetSQL(vLsReq);
              vLQDSRequete = vLQRrequete.DataSet();
              vLQDSRequete.Open();
              result = true;
            }
            else
              result = false;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Only MySQL connections are probed. The result is true when the view v_report_MYREPORT exists
    /// with a MyReportGETCASH column, since opening the select is all that is checked.
    /// </summary>
    public bool IsGetcash()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      result = false;
      if (IsMySQL())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            vLQRrequete.SetSQL("select MyReportGETCASH from v_report_MYREPORT where MyReportGETCASH='MyReportGETCASH'");
            vLQDSRequete = vLQRrequete.DataSet();
            vLQDSRequete.Open();
            result = true;
          }
          catch (Exception _ex2)
          {
            vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Probed on MySQL or Sybase, each with its own statement. For MySQL the maximum libelle must
    /// read as an integer above 0. Errors in the MySQL branch are swallowed where they occur.
    /// </summary>
    public bool IsBRZ()
    {
      bool result = default;
      TDataSet vLQDSRequete = default;
      TmrQuery vLQRrequete = default;
      object vLEx = default;
      result = false;
      if (IsMySQL() || IsSybase())
      {
        vLQRrequete = FmrConnectionSource.CreerQuery();
        vLQDSRequete = null;
        try
        {
          try
          {
            if (!FmrConnectionSource.IsConnected())
              FmrConnectionSource.Open();
            if (IsMySQL())
            {
              try
              {
                vLQRrequete.SetSQL("SELECT max (libelle) FROM vp_brz7.vp_entreprises WHERE NumEntreprise is not null");
                vLQDSRequete = vLQRrequete.DataSet();
                vLQDSRequete.Open();
                vLQDSRequete.First();
                result = vLQDSRequete.Fields[0].AsInteger > 0;
              }
              catch (Exception _ex2)
              {
                vLEx = _ex2 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex2).WrappedException : _ex2;
                Borland.Delphi.Units.System.LastError = vLEx;
                Borland.Delphi.Units.System.LastError = null;
              }
            }
            else if (IsSybase())
            {
              try
              {
                vLQRrequete.SetSQL("SELECT count (1) FROM \"svpadm\".\"USERS\" WHERE accountname like 'svpadm' AND svuid = 1");
                vLQDSRequete = vLQRrequete.DataSet();
                vLQDSRequete.Open();
                vLQDSRequete.First();
                result = vLQDSRequete.Fields[0].AsInteger == 1;
              }
              catch (Exception _ex3)
              {
                // When the Sybase USERS check throws, a second statement on BRZGRUPPE.SPRACHE is
                // tried from inside the handler. Its first SprachKurzBez must equal "FRA" exactly.
                vLEx = _ex3 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex3).WrappedException : _ex3;
                Borland.Delphi.Units.System.LastError = vLEx;
                vLQRrequete.SetSQL("SELECT SprachKurzBez FROM \"BRZGRUPPE\".\"SPRACHE\" WHERE SprachKurzBez = 'FRA'");
                vLQDSRequete = vLQRrequete.DataSet();
                vLQDSRequete.Open();
                vLQDSRequete.First();
                result = Borland.Delphi.Units.System.CompareStr(vLQDSRequete.Fields[0].AsString, "FRA") == 0;
                Borland.Delphi.Units.System.LastError = null;
              }
            }
          }
          catch (Exception _ex4)
          {
            // Catches a failure of the fallback Sybase query, or of opening the connection, so the
            // method still returns its current result instead of throwing.
            vLEx = _ex4 is RuntimeWrappedException ? ((RuntimeWrappedException) _ex4).WrappedException : _ex4;
            Borland.Delphi.Units.System.LastError = vLEx;
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          if (vLQDSRequete != null)
            vLQDSRequete.Close();
          vLQRrequete.Free();
          FmrConnectionSource.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// True when aNom ends with EpayeSettings.Suffixe, compared case-sensitively. For example, with
    /// a suffix "_EP", the name "Paie_EP" yields the last three characters "_EP" and matches.
    /// </summary>
    [TMethod(4)]
    public static bool IsNomEPaye(TmrConnexion.ConnectionClass Self, string aNom)
    {
      bool result = default;
      if (Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.StrUtils.RightStr(aNom, EpayeSettings.Suffixe != null ? EpayeSettings.Suffixe.Length : 0), EpayeSettings.Suffixe) == 0)
        result = true;
      else
        result = false;
      return result;
    }

    /// <summary>
    /// Compares this connection's HostName, Database, User_Name and Password parameters with those
    /// of the owning project's mrConnDW connection. Each comparison is case-sensitive, and the
    /// first mismatch stops the chain.
    /// </summary>
    public bool IsParametreEPaye()
    {
      bool result = default;
      TmrProjet ipe = default;
      // The owner must be a TmrProjet; otherwise the cast throws.
      ipe = (TmrProjet)(object) Borland.Vcl.TComponentHelper.get_Owner(this);
      result = Borland.Delphi.Units.System.CompareStr(((TStrings) ipe.mrConnDW.FParametre).get_Values("HostName"), ((TStrings) FParametre).get_Values("HostName")) == 0;
      if (result)
        result = Borland.Delphi.Units.System.CompareStr(((TStrings) ipe.mrConnDW.FParametre).get_Values("Database"), ((TStrings) FParametre).get_Values("Database")) == 0;
      if (result)
        result = Borland.Delphi.Units.System.CompareStr(((TStrings) ipe.mrConnDW.FParametre).get_Values("User_Name"), ((TStrings) FParametre).get_Values("User_Name")) == 0;
      if (result)
        result = Borland.Delphi.Units.System.CompareStr(((TStrings) ipe.mrConnDW.FParametre).get_Values("Password"), ((TStrings) FParametre).get_Values("Password")) == 0;
      return result;
    }

    public bool IsDatawarehouse()
    {
      bool result = default;
      // Identifies the data-warehouse connection by an exact, case-sensitive match of its name
      // against cDatawarehouse.
      result = Borland.Delphi.Units.System.CompareStr(FNom, mrConstante.Units.mrConstante.cDatawarehouse) == 0;
      return result;
    }

    public bool IsADO()
    {
      bool result = default;
      // Only the two exact layer names count as ADO; a difference in case or spacing gives false.
      result = Borland.Delphi.Units.System.CompareStr(FCoucheDBExpress, "ODBC(ADO)") == 0 || Borland.Delphi.Units.System.CompareStr(FCoucheDBExpress, "OleDB(ADO)") == 0;
      return result;
    }

    public bool IsFirstPermis()
    {
      bool result = default;
      // The && binds before ||, so HyperFile OLE DB is excluded only with a server-side cursor.
      // ADO and Sage500Modulaire connections are always excluded.
      result = !(IsADO() || IsSage500Modulaire() || IsHyperFileOleDB() && IsOleDBCurseurServer());
      return result;
    }

    public bool IsMyVP()
    {
      bool result = default;
      // Requires the IsVentePartner flag and the MyVP_Exe file in the directory of the running
      // executable.
      result = IsVentePartner && Borland.Vcl.Units.SysUtils.FileExists(mrCommun.Units.mrCommun.mrExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName) + mrConnexion.Units.mrConnexion.MyVP_Exe) ? true : false;
      return result;
    }

    public bool IsDoitFermerConnexion()
    {
      bool result = default;
      // File-based connections never qualify. Otherwise it is true for Firebird or Interbase,
      // native or ODBC, and for any UniDAC connection.
      result = !IsConnexionFichier && (IsFirebirdNatif() || IsFirebirdODBC() || IsInterbaseNatif() || IsInterbaseODBC() || IsUniDAC);
      return result;
    }

    public bool IsGroupByUtiliseIndex()
    {
      bool result = default;
      // Engine-to-syntax flags: GROUP BY index use is limited to Informix, and ORDER BY index use
      // below covers MySQL and Informix.
      result = IsInformix();
      return result;
    }

    public bool IsOrderByUtiliseIndex()
    {
      bool result = default;
      result = IsMySQL() || IsInformix();
      return result;
    }

    public bool IsJointureUtilisePlus()
    {
      bool result = default;
      // True only for Oracle set up with the "(+)" outer-join marker. An Oracle connection using
      // another JointureG value gives false.
      result = IsOracle() && Borland.Delphi.Units.System.CompareStr(FSyntaxeSQL.JointureG, "(+)") == 0;
      return result;
    }

    public bool IsJointureUtiliseInformixOuter()
    {
      bool result = default;
      // The Informix counterpart, checking for the "OUTER" join keyword.
      result = IsInformix() && Borland.Delphi.Units.System.CompareStr(FSyntaxeSQL.JointureG, "OUTER") == 0;
      return result;
    }

    public bool IsJointureTotaleAutorisee()
    {
      bool result = default;
      // Full joins are refused for MySQL and for Oracle in "(+)" join mode; every other engine is
      // allowed them.
      result = !IsMySQL() && !IsJointureUtilisePlus();
      return result;
    }

    public bool IsUtiliseMetaDataTable()
    {
      bool result = default;
      // MySQL and PostgreSQL are flagged for metadata-table use; MySQL alone below is flagged for
      // SHOW TABLE.
      result = IsMySQL() || IsPostgreSQL();
      return result;
    }

    public bool IsUtiliseShowTable()
    {
      bool result = default;
      result = IsMySQL();
      return result;
    }

    public bool IsSupporteInsertionMultiLigne()
    {
      bool result = default;
      // Multi-row insertion is flagged for Oracle, MySQL and PostgreSQL only.
      result = IsOracle() || IsMySQL() || IsPostgreSQL();
      return result;
    }

    public bool IsOleDBCurseurClient()
    {
      bool result = default;
      // The "Cursor" parameter is compared without regard to case. A missing or other value makes
      // both this method and the server-side one false, so they can both be false at once.
      result = IsOleDB() && Borland.Vcl.Units.SysUtils.SameText(((TStrings) FParametre).get_Values("Cursor"), "Client");
      return result;
    }

    public bool IsOleDBCurseurServer()
    {
      bool result = default;
      result = IsOleDB() && Borland.Vcl.Units.SysUtils.SameText(((TStrings) FParametre).get_Values("Cursor"), "Server");
      return result;
    }

    public bool IsUtiliseInsertIntoSelectUnion()
    {
      bool result = default;
      // Covers the same engines that GetInsertIntoFrom gives a FROM clause for.
      result = IsOracle() || IsFirebirdNatif() || IsFirebirdODBC();
      return result;
    }

    /// <summary>
    /// Returns the single-row source table needed after a SELECT of constants: RDB$DATABASE for
    /// Firebird, DUAL for Oracle, and an empty string otherwise. The surrounding spaces let it be
    /// concatenated directly into a statement.
    /// </summary>
    public string GetInsertIntoFrom()
    {
      string result = default;
      result = "";
      if (IsFirebirdNatif() || IsFirebirdODBC())
        result = " FROM RDB$DATABASE ";
      else if (IsOracle())
        result = " FROM DUAL ";
      return result;
    }
  }
}
