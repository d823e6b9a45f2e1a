/*
 * Represents one database connection owned by a project: the owner is always cast to
 * mrProjet.TmrProjet, and it supplies the system folder, the SVN switch and the project's mrConnDW
 * connection. Connection settings live as key=value pairs in FParametre. The getters read those
 * pairs and derive driver-specific choices from them, and the setters keep FParametre, the two
 * encrypted password copies and the live connection in step. For native Firebird or Interbase,
 * SetParametreCommaText folds HostName into Database as "host:path", and GetParametreCommaText
 * splits it back out. SetNom moves the connection's folder and files on disk, then regenerates
 * auto-named SQL table names. Supprimer deletes the folder and clears the model and dictionary
 * lists, and Liberer frees what remains.
 */
using System;

using System.Collections.Generic;


using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;

namespace mrConnexion
{
  public partial class TmrConnexion : mrVisibilite.TmrVisibilite
  {
    internal string GetNomSQL()
    {
      return mrCommun.Units.mrCommun.Syntaxer(Nom, 10);
    }
    
    internal Boolean GetIsBooleenBooleen()
    {
      Boolean result;
      // Native Firebird, Firebird ODBC and MySQL give false; every other driver gives true.
      if (IsFirebirdNatif() || IsFirebirdODBC() || IsMySQL())
      {
        result = false;
      }
      else
      {
        result = true;
      }
      return result;
    }
    
    internal Boolean GetIsConnexionFichier()
    {
      // string.Equals is ordinal and case-sensitive, so only the exact text "Fichier" marks a file
      // connection; "fichier" gives false.
      return string.Equals(FCoucheDBExpress, "Fichier");
    }
    
    internal int GetImageIndex()
    {
      int result;
      // The file test runs first, so a file connection that is also the project's mrConnDW gets 2,
      // not 1. The owner cast throws if the owner is not a TmrProjet.
      if (GetIsConnexionFichier())
      {
        result = 2;
      }
      else if (object.Equals(this, ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrConnDW))
      {
        result = 1;
      }
      else
      {
        result = 0;
      }
      return result;
    }
    
    internal String GetCheminRepertoire()
    {
      // No separator is added after CheminMySystem, so it must already end with one. With
      // "C:\Sys\" and FNom "Ventes" the result is "C:\Sys\Modele\Ventes\".
      return (((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).CheminMySystem) + ("Modele\\" + ((FNom) + ("\\")));
    }
    
    internal String GetCheminDictionnaire()
    {
      // Continuing the example, this gives "C:\Sys\Modele\Ventes\Ventes.dic".
      return (GetCheminRepertoire()) + ((FNom) + (".dic"));
    }
    
    internal String GetParametreCommaText()
    {
      String result;
      int VP;
      Borland.Vcl.TStringList VB;
      result = FParametre.CommaText;
      if (IsFirebirdNatif() || IsInterbaseNatif())
      {
        // Pos is 1-based, and 0 means the Database value has no colon, so the text is returned
        // unchanged.
        VP = Borland.Delphi.Units.System.Pos(":", FParametre.get_Values("Database"));
        if (VP != 0)
        {
          // Index VP is the character just after the colon. A backslash there marks a drive path
          // such as "C:\db.fdb" (Pos 2, index 2 is '\'), which is left alone. For "srv:C:\db.fdb"
          // Pos is 4 and index 4 is 'C', so a split happens. A trailing colon fails the length
          // test.
          if ((FParametre.get_Values("Database") != null) && (FParametre.get_Values("Database").Length > VP) && FParametre.get_Values("Database")[VP - 1 + 1] != '\\')
          {
            // The split is built on a copy, so FParametre keeps the combined form that
            // SetParametreCommaText stores.
            VB = new Borland.Vcl.TStringList();
            VB.CommaText = result;
            VB.Insert(0, "HostName=" + ((Borland.Vcl.Units.StrUtils.LeftStr(FParametre.get_Values("Database"), VP - 1))));
            // Continuing the example, RightStr keeps 13 - 4 = 9 characters, giving
            // Database=C:\db.fdb after HostName=srv.
            VB.set_Values("Database", Borland.Vcl.Units.StrUtils.RightStr(FParametre.get_Values("Database"), ((FParametre.get_Values("Database") != null) ? FParametre.get_Values("Database").Length : 0) - VP));
            result = VB.CommaText;
            VB.Free();
          }
        }
      }
      return result;
    }
    
    internal String GetDatabase()
    {
      return FParametre.get_Values("Database");
    }
    
    internal String GetUser_name()
    {
      return FParametre.get_Values("User_name");
    }
    
    internal String GetPassword()
    {
      return FParametre.get_Values("Password");
    }
    
    /// <summary>
    /// Both encrypted copies are written by SetPassword and SetParametreCommaText. An empty Unicode
    /// copy returns "" without calling the decrypter, while the ANSI branch always calls its
    /// decrypter, even on an empty value.
    /// </summary>
    internal String GetPasswordDecrypte(Boolean aIsUnicode)
    {
      String result;
      if (aIsUnicode)
      {
        if (string.IsNullOrEmpty(FMotDePasseCrypteUnicode))
        {
          result = "";
        }
        else
        {
          result = mrUtilisateur.TmrUtilisateur.ClassDecrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.fwl, FMotDePasseCrypteUnicode, true);
        }
      }
      else
      {
        result = mrCommun.Units.mrCommun.DecrypterMotDePasse_PasUnicode(FMotDePasseCrypteAnsi);
      }
      return result;
    }
    
    internal String GetServerCharSet()
    {
      return FParametre.get_Values("ServerCharSet");
    }
    
    internal Int32 GetTransIsolation()
    {
      // The result is always 0, whatever the settings.
      Int32 result = 0;
      return result;
    }
    
    internal mrConstante.TConnectionType GetConnectionTypeSource()
    {
      mrConstante.TConnectionType result;
      // Order decides the result: FIsUniDAC wins over everything, then Oracle ODAC. Native
      // Firebird or Interbase maps to cInterbase only when FIsIB is set; otherwise it falls
      // through to the ADO test and then to cSQL.
      if (FIsUniDAC)
      {
        result = mrConstante.TConnectionType.cUniDAC;
      }
      else if (IsOracleODAC())
      {
        result = mrConstante.TConnectionType.cODAC;
      }
      else if (FIsIB && (IsFirebirdNatif() || IsInterbaseNatif()))
      {
        result = mrConstante.TConnectionType.cInterbase;
      }
      else if (IsADO())
      {
        result = mrConstante.TConnectionType.cADO;
      }
      else
      {
        result = mrConstante.TConnectionType.cSQL;
      }
      return result;
    }
    
    internal mrConstante.TConnectionType GetConnectionTypeDestination()
    {
      mrConstante.TConnectionType result;
      // Unlike the source type, this has no ODAC branch and ignores FIsIB. Native Firebird or
      // Interbase always gives cInterbase, and an ODAC Oracle connection ends as cADO or cSQL.
      if (FIsUniDAC)
      {
        result = mrConstante.TConnectionType.cUniDAC;
      }
      else
      {
        if (IsFirebirdNatif() || IsInterbaseNatif())
        {
          result = mrConstante.TConnectionType.cInterbase;
        }
        else if (IsADO())
        {
          result = mrConstante.TConnectionType.cADO;
        }
        else
        {
          result = mrConstante.TConnectionType.cSQL;
        }
      }
      return result;
    }
    
    internal void SetCoucheDBExpress([In] String Value)
    {
      // Only the field changes; unlike SetParametreCommaText, no ReInitialiserConnection call
      // follows.
      if (!string.Equals(FCoucheDBExpress, Value))
      {
        FCoucheDBExpress = Value;
      }
    }
    
    internal void SetPilote([In] String Value)
    {
      if (!string.Equals(FPilote, Value))
      {
        FPilote = Value;
      }
    }
    
    internal void SetParametreCommaText([In] String Value)
    {
      String VA;
      if (!string.Equals(FParametre.CommaText, Value))
      {
        // The old password is captured before the text is replaced, so the comparison below can
        // tell whether it changed.
        VA = FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword);
        FParametre.CommaText = Value;
        if (IsFirebirdNatif() || IsInterbaseNatif())
        {
          // The pair HostName=srv, Database=C:\db.fdb is stored as Database=srv:C:\db.fdb with
          // HostName blanked. GetParametreCommaText reverses this.
          if (!string.IsNullOrEmpty(FParametre.get_Values("HostName")))
          {
            FParametre.set_Values("Database", FParametre.get_Values("HostName") + ":" + FParametre.get_Values("Database"));
            FParametre.set_Values("HostName", "");
          }
        }
        // Both encrypted copies are rebuilt only when the password value differs from the one
        // captured before the change.
        if (!string.Equals(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), VA))
        {
          FMotDePasseCrypteAnsi = mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
          FMotDePasseCrypteUnicode = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.fwl, FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), true);
        }
        // The connection is reinitialised after any change to the text, whether or not the
        // password changed.
        ReInitialiserConnection(false, true);
      }
    }
    
    internal void SetUser_name([In] String Value)
    {
      // The value is written with no comparison, no encryption and no reinitialisation.
      FParametre.set_Values("User_name", Value);
    }
    
    internal void SetPassword([In] String Value)
    {
      // Both encrypted copies are refreshed together so GetPasswordDecrypte gives the same
      // password in either mode. Unlike SetParametreCommaText, the connection is not
      // reinitialised.
      if (!string.Equals(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), Value))
      {
        FParametre.set_Values(mrConstante.Units.mrConstante.cClePassword, Value);
        FMotDePasseCrypteAnsi = mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
        FMotDePasseCrypteUnicode = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.fwl, FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), true);
      }
    }
    
    protected internal override void SetNom([In] String Value)
    {
      int VP;
      mrProjet.TmrProjet VB;
      int VC;
      int VD;
      String VE;
      String VF;
      Boolean VG;
      if (!string.Equals(FNom, Value))
      {
        VB = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this)));
        // A name that IsNomFichierAutorise rejects is ignored without any message.
        if (mrCommun.Units.mrCommun.IsNomFichierAutorise(Value))
        {
          // When GetByNom returns a connection for Value, a message is shown and nothing else
          // changes.
          if ((((FList.GetByNom(Value, this, true)))) != null)
          {
            mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ConnexionExisteChanger, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
          }
          else
          {
            // VG records whether any model's current SQL table name is in mrConnDW's refreshed
            // table list. File connections skip the check.
            if (IsConnexionFichier)
            {
              VG = false;
            }
            else
            {
              try
              {
                VB.mrConnDW.RafraichirNomTableList();
                VG = false;
                VC = 0;
                VD = (FmrModeleList.Count - 1);
                VP = VC;
                // This loop runs from 0 to Count-1: VD is raised to an exclusive bound, and an
                // empty list skips the loop entirely.
                if (VD >= VP)
                {
                  VD++;
                  do 
                  {
                    if (VB.mrConnDW.NomTableList.IndexOf(FmrModeleList[VP].NomTableSQL(true)) != -1)
                    {
                      VG = true;
                      break;
                    }
                    VP++;
                  }
                  while (VP != VD);
                }
              }
              catch (Exception)
              {
                VG = false;
              }
            }
            // The SVN path copies the folder instead of renaming it, strips the copied .svn
            // folder, marks the old folder for SVN deletion, and renames the files inside the new
            // folder. Each failure shows a message and returns before FNom changes.
            if (VB.IsSVN)
            {
              if (!mrCommun.Units.mrCommun.CopierRepertoire(CheminRepertoire, VB.CheminMySystem + "Modele\\" + Value))
              {
                mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[] { FNom }), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
                return;
              }
              // The copy carries the old folder's .svn metadata, which is removed before SVNAdd
              // registers the new folder.
              mrCommun.Units.mrCommun.SupprimerRepertoire(VB.CheminMySystem + "Modele\\" + Value + "\\.svn\\", false, true);
              VB.SVNDelete(CheminRepertoire);
              if (!Borland.Vcl.Units.SysUtils.RenameFile(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".inf", VB.CheminMySystem + "Modele\\" + Value + "\\" + Value + ".inf"))
              {
                mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[] { FNom }), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
                return;
              }
              if ((Borland.Vcl.Units.SysUtils.FileExists(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".dic")))
              {
                if (!Borland.Vcl.Units.SysUtils.RenameFile(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".dic", VB.CheminMySystem + "Modele\\" + Value + "\\" + Value + ".dic"))
                {
                  mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[] { FNom }), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
                  return;
                }
              }
              VB.SVNAdd(VB.CheminMySystem + "Modele\\" + Value);
            }
            else
            {
              // With FNom "A" and Value "B", folder Modele\A becomes Modele\B, then B\A.inf
              // becomes B\B.inf, and B\A.dic becomes B\B.dic if present. Only the folder rename is
              // checked for failure.
              if (!Borland.Vcl.Units.SysUtils.RenameFile(CheminRepertoire, VB.CheminMySystem + "Modele\\" + Value))
              {
                mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[] { FNom }), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
                return;
              }
              Borland.Vcl.Units.SysUtils.RenameFile(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".inf", VB.CheminMySystem + "Modele\\" + Value + "\\" + Value + ".inf");
              if ((Borland.Vcl.Units.SysUtils.FileExists(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".dic")))
              {
                Borland.Vcl.Units.SysUtils.RenameFile(VB.CheminMySystem + "Modele\\" + Value + "\\" + FNom + ".dic", VB.CheminMySystem + "Modele\\" + Value + "\\" + Value + ".dic");
              }
            }
            // VF keeps the old name so the visual table names can be moved from old to new.
            VF = FNom;
            FNom = Value;
            if ((((VB.mrConnDW)) != null) && VB.mrConnDW.IsConnexionUtilisee(this))
            {
              VB.mrConnDW.RenommerVisuelTableConn(VF, FNom, null);
            }
            VC = 0;
            VD = (FmrModeleList.Count - 1);
            VP = VC;
            if (VD >= VP)
            {
              VD++;
              do 
              {
                // Only models that have IsChargement and IsNommageAuto set get a regenerated name.
                if (FmrModeleList[VP].IsChargement && FmrModeleList[VP].IsNommageAuto)
                {
                  // The old name is saved in VE before regeneration, because SupprimerTableBD
                  // needs it after NomTableSQL already returns the new one.
                  if (VG && VB.mrConnDW.NomTableList.IndexOf(FmrModeleList[VP].NomTableSQL(true)) != -1)
                  {
                    VE = FmrModeleList[VP].NomTableSQL(true);
                    FmrModeleList[VP].RegenererNomTableSQL(true);
                    VB.mrConnDW.SupprimerTableBD(VE, FmrModeleList[VP], true, false);
                  }
                  else
                  {
                    FmrModeleList[VP].RegenererNomTableSQL(true);
                  }
                }
                VP++;
              }
              while (VP != VD);
            }
          }
        }
      }
    }
    
    public TmrConnexion(System.ComponentModel.Component aOwner) : base(aOwner)
    {
      FParametre = new Borland.Vcl.TStringList();
      FMotDePasseCrypteAnsi = "";
      FMotDePasseCrypteUnicode = "";
      FmrModeleList = new mrModele.TmrModeleList();
      FNomTableList = new Borland.Vcl.TStringList();
      // A sorted TStringList finds entries by binary search and keeps them in order.
      FNomTableList.Sorted = true;
      FmrDossierList = new mrDossier.TmrDossierList();
      FChampDicoList = new mrChampDico.TmrChampDicoList();
      FVariableList = new Borland.Vcl.TStringList();
      FIsGererErreurSource = mrConstante.Units.mrConstante.cDefautIsGererErreurSource;
      FIsOpenDansThread = mrConstante.Units.mrConstante.cDefautIsOpenDansThread;
      FIsAliasChamp = mrConstante.Units.mrConstante.cDefautIsAliasChamp;
      FIsOracleToutRecuperer = mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer;
      FIsOracleGererTailleDW = mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW;
      FIsIB = mrConstante.Units.mrConstante.cDefautIsComposantIB;
      FIsAutoCommit = mrConstante.Units.mrConstante.cDefautIsAutoCommit;
      FIsVentePartner = mrConstante.Units.mrConstante.cDefautIsVentePartner;
      FIsListeTableRefreshAuto = mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto;
      FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
      FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
      FCasseType = mrConstante.Units.mrConstante.cDefautCasseType;
    }
    
    /// <summary>
    /// The chained constructor receives aList as a TmrList. The field setup here is then repeated
    /// before the name, description, data layer and driver are set.
    /// </summary>
    public TmrConnexion(System.ComponentModel.Component aOwner, TmrConnexionList aList, String aNom, String aCoucheDBExpress, String aPilote) : this(aOwner, ((mrComponent.TmrList)(aList)))
    {
      FParametre = new Borland.Vcl.TStringList();
      FMotDePasseCrypteAnsi = "";
      FMotDePasseCrypteUnicode = "";
      FmrModeleList = new mrModele.TmrModeleList();
      FNomTableList = new Borland.Vcl.TStringList();
      FNomTableList.Sorted = true;
      FmrDossierList = new mrDossier.TmrDossierList();
      FChampDicoList = new mrChampDico.TmrChampDicoList();
      FVariableList = new Borland.Vcl.TStringList();
      FIsGererErreurSource = mrConstante.Units.mrConstante.cDefautIsGererErreurSource;
      FIsOpenDansThread = mrConstante.Units.mrConstante.cDefautIsOpenDansThread;
      FIsAliasChamp = mrConstante.Units.mrConstante.cDefautIsAliasChamp;
      FIsOracleToutRecuperer = mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer;
      FIsOracleGererTailleDW = mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW;
      FIsIB = mrConstante.Units.mrConstante.cDefautIsComposantIB;
      FIsAutoCommit = mrConstante.Units.mrConstante.cDefautIsAutoCommit;
      FIsVentePartner = mrConstante.Units.mrConstante.cDefautIsVentePartner;
      FIsListeTableRefreshAuto = mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto;
      FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
      FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
      FNom = aNom;
      FDescription = "";
      FCoucheDBExpress = aCoucheDBExpress;
      FPilote = aPilote;
    }
    
    public override void Liberer()
    {
      FParametre.Free();
      // Each connection is closed before it is released.
      if ((FmrConnectionSource) != null)
      {
        FmrConnectionSource.Close();
        FmrConnectionSource.Liberer();
      }
      if ((FmrConnectionDestination) != null)
      {
        FmrConnectionDestination.Close();
        FmrConnectionDestination.Liberer();
      }
      // The model and dictionary lists are checked for null because Supprimer releases and clears
      // them, so Liberer may run after it.
      if ((FmrModeleList) != null)
      {
        FmrModeleList.Liberer();
      }
      FNomTableList.Free();
      if ((FmrDossierList) != null)
      {
        FmrDossierList.Liberer();
      }
      if ((FChampDicoList) != null)
      {
        FChampDicoList.Liberer();
      }
      FVariableList.Free();
      // The base release comes last, after everything this class owns is freed.
      base.Liberer();
    }
    
    public override void Supprimer()
    {
      // The connection leaves its list before its files are touched.
      FList.Remove(this);
      // With an empty name the path would be CheminMySystem + "Modele\\", the folder holding every
      // connection, so deletion is skipped.
      if (!string.IsNullOrEmpty(GetNom()))
      {
        // SVN is told about the deletion before the folder is removed from disk.
        if (((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSVN)
        {
          ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).SVNDelete((((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).CheminMySystem) + ("Modele\\" + ((GetNom()) + ("\\"))));
        }
        mrCommun.Units.mrCommun.SupprimerRepertoire((((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).CheminMySystem) + ("Modele\\" + ((GetNom()) + ("\\"))), ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsSupprimerDansCorbeille(), true);
      }
      // Each list is set to null after Supprimer, so Liberer's null checks skip it.
      FmrModeleList.Supprimer();
      FmrModeleList = null;
      FChampDicoList.Supprimer();
      FChampDicoList = null;
      base.Supprimer();
    }
  }
  
}
