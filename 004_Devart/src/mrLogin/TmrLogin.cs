/*
 * Holds one login's connection settings and moves them to and from the Windows registry.
 * LireRegistre fills the fields from the connection key, falling back to defaults and migrating an
 * older IP value. ValiderRegistre and ValiderMotPasseRegistre write the fields back, while
 * DeconnecterDuServeur removes the saved password. Which values are read or written depends on the
 * current product and on the login type, as tested by IsTCPIP. The password is stored only in a
 * twice-crypted form and is decrypted twice on request.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrConstante;
using mrProjet;
using mrUtilisateur;

namespace mrLogin {

public partial class TmrLogin
{
  internal String FNomUtilisateur = default(String);
  /// <summary>
  /// Holds the password after two ClassCrypter passes.
  /// </summary>
  internal String FMotDePasseCrypted = default(String);
  internal String FNomProjet = default(String);
  internal mrConstante.TLoginType FTypeLogin = default(mrConstante.TLoginType);
  internal void SetTypeLogin([In] TLoginType Value)
  {
    FTypeLogin = Value;
  }
  internal String FHostIP = default(String);
  internal void SetHostIP([In] String Value)
  {
    FHostIP = Value;
  }
  /// <summary>
  /// Created in the constructor and freed in Liberer. The HostIPList property hands out this same
  /// instance, so callers edit it in place.
  /// </summary>
  internal TStringList FHostIPList = default(TStringList);
  internal Int32 FPort = default(Int32);
  internal void SetPort([In] Int32 Value)
  {
    FPort = Value;
  }
  internal Boolean FIsIPv6 = default(Boolean);
  internal void SetIsIPv6([In] Boolean Value)
  {
    FIsIPv6 = Value;
  }

public TmrLogin()
{
	FTypeLogin = TLoginType.cReseau;
	FHostIPList = new TStringList();
}

public void Liberer()
{
 // This is the same product test used in LireRegistre and ValiderRegistre: pData, anything from
 // pBuilder up to but not including pConsole, or pPage, by enum order.
 if ((mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData) || 
  ((mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pBuilder) && 
  ((mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConsole) || 
  (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage))))
 {
  if (IsTCPIP())
  {
   DeconnecterDuServeur(false);
  }
 }
 // The host list is freed in every case, so the object is unusable afterwards.
 FHostIPList.Free();
}

public bool SeConnecter(bool aIsZapperTropConnexion, [DefaultParameterValue(null)] mrComponent.TmrList aProjetList)
{
	bool Result = default(bool);
	return Result;
}

public void SeDeconnecter()
{
}

/// <summary>
/// Deletes the password value and the TCP/IP flag that ValiderMotPasseRegistre writes, for the same
/// product range. Nothing happens if the connection key cannot be opened.
/// </summary>
public void DeconnecterDuServeur(bool aIsProduitSeul)
{
 TRegistry TempRegistry = default(TRegistry);
 if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pBuilder)
 {
  if (mrProjet.Units.mrProjet.QuelProduit < TProduitType.pMessenger)
  {
   TempRegistry = TmrProjet.ClassOuvrirRegistreConnexion(TmrProjet.TmrProjetFactory.Instance, true, true, 0);
   if (TempRegistry != null)
   {
    try
    {
     TempRegistry.DeleteValue(mrConstante.Units.mrConstante.cCleMotPasseLogin);
     if (IsTCPIP())
     {
      TempRegistry.DeleteValue(mrConstante.Units.mrConstante.cCleTCPIP);
     }
    }
    finally
    {
     // The finally block closes and frees the key even if a DeleteValue call throws.
     TempRegistry.CloseKey();
     TempRegistry.Free();
    }
   }
  }
 }
}

/// <summary>
/// Returns whether the connection key exists. If it does not, no field is changed.
/// </summary>
public bool LireRegistre(bool aIsProjetSeul, bool aIsCurrentUser)
{
 bool Result = default(bool);
 TRegistry Registry = null;
 Registry = new TRegistry();
 if (aIsCurrentUser)
 {
  // 0x80000001 and 0x80000002 are the Win32 HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE root handles.
  Registry.RootKey = 0x80000001U;
 }
 else
 {
  Registry.RootKey = 0x80000002U;
 }
 Result = Registry.KeyExists(mrCommun.Units.mrCommun.GetKeyConnexion());
 if (Registry.KeyExists(mrCommun.Units.mrCommun.GetKeyConnexion()))
 {
  Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(), true);
  // The user name becomes cAdmin when login is disabled or when the stored name is missing or
  // unreadable.
  if (!mrEditeur.Units.mrEditeur.GetIsAvecLogin(aIsProjetSeul))
   FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
  else
  {
   try
   {
    if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleLogin))
    {
     FNomUtilisateur = Registry.ReadString(mrConstante.Units.mrConstante.cCleLogin);
    }
    else
    {
     FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
    }
   }
   catch (System.Exception)
   {
    FNomUtilisateur = mrConstante.Units.mrConstante.cAdmin;
   }
  }
  // The stored value is expected to be twice-crypted. If decrypting it twice throws, it is read as
  // the older non-Unicode format and crypted twice again, so the field always ends in the current
  // form.
  if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleMotPasseLogin))
  {
   try
   {
    FMotDePasseCrypted = Registry.ReadString(mrConstante.Units.mrConstante.cCleMotPasseLogin);
    String StrMotPasseClair = TmrUtilisateur.ClassDecrypter(TmrUtilisateur.UtilisateurFactory.Instance, TmrUtilisateur.ClassDecrypter(TmrUtilisateur.UtilisateurFactory.Instance, FMotDePasseCrypted, true), true);
   }
   catch (System.Exception)
   {
    String StrMotPasseClair = mrCommun.Units.mrCommun.DecrypterMotDePasse_PasUnicode(Registry.ReadString(mrConstante.Units.mrConstante.cCleMotPasseLogin));
    FMotDePasseCrypted = TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, StrMotPasseClair, true), true);
   }
  }
  else
  {
   // With no stored password, the field becomes a twice-crypted empty string rather than null.
   FMotDePasseCrypted = TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, "", true), true);
  }
  if ((mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData) || 
   ((mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pBuilder) && 
   ((mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConsole) || 
   (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage))))
  {
   try
   {
    // The login type is resolved in this order: forced cReseau for messenger builds without
    // evaluation, then the per-product key, then the older key, then the editor default, then a
    // per-product default. Any exception ends at cReseau.
    if (mrCommun.Units.mrCommun.GetIsMessengerAndCo() && !mrEditeur.Units.mrEditeur.GetIsAvecEvaluation(this))
    {
     SetTypeLogin(TLoginType.cReseau);
    }
    else
    {
     if (Registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit)))
     {
      SetTypeLogin((TLoginType)TypInfo.GetEnumValue(typeof(TLoginType), Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit))));
     }
     else
     {
      if (Registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleTypeLoginOld()))
      {
       SetTypeLogin((TLoginType)TypInfo.GetEnumValue(typeof(TLoginType), Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleTypeLoginOld())));
      }
      else
      {
       if (mrEditeur.Units.mrEditeur.QuelEditeur() == TEditeurType.eBrarivo)
       {
        SetTypeLogin(TLoginType.cTCPIP);
       }
       else
       {
        switch (mrProjet.Units.mrProjet.QuelProduit)
        {
          // For pAucun, and for products not listed, the type stays as it was (cReseau after
          // construction).
          case TProduitType.pAucun:
          break;
          case TProduitType.pData:
          SetTypeLogin(TLoginType.cReseau);
          break;
          case TProduitType.pBuilder:
          SetTypeLogin(TLoginType.cReseau);
          break;
          case TProduitType.pViewer:
          SetTypeLogin(TLoginType.cReseau);
          break;
          case TProduitType.pPage:
          SetTypeLogin(TLoginType.cReseau);
          break;
          case TProduitType.pMessenger:
          SetTypeLogin(TLoginType.cReseauTCPIP);
          break;
        }
       }
      }
     }
    }
   }
   catch (System.Exception)
   {
    SetTypeLogin(TLoginType.cReseau);
   }
  }
  try
  {
   // A missing or unreadable host list is ignored and the list stays as it was.
   FHostIPList.CommaText = Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleHostIPList());
  }
  catch (System.Exception)
  {
  }
  try
  {
   // For the eBrarivo editor, an empty or unreadable host value falls back to a fixed host name.
   // Other editors get an empty host on failure.
   if (mrEditeur.Units.mrEditeur.QuelEditeur() == TEditeurType.eBrarivo && 
    string.IsNullOrEmpty(Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleHostIP())))
   {
    SetHostIP("stats.partner.example");
   }
   else
   {
    SetHostIP(Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleHostIP()));
   }
  }
  catch (System.Exception)
  {
   if (mrEditeur.Units.mrEditeur.QuelEditeur() == TEditeurType.eBrarivo)
   {
    SetHostIP("stats.partner.example");
   }
   else
   {
    SetHostIP("");
   }
  }
  // Migrates the older single-IP value. It is added to the list if absent and used as host when
  // none is set, then deleted so the migration happens only once.
  if (Registry.ValueExists(mrEditeur.Units.mrEditeur.GetCleIP()))
  {
   if (FHostIPList.IndexOf(Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP())) == -1)
    FHostIPList.Add(Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP()));
   if (string.IsNullOrEmpty(FHostIP))
    FHostIP = Registry.ReadString(mrEditeur.Units.mrEditeur.GetCleIP());
   Registry.DeleteValue(mrEditeur.Units.mrEditeur.GetCleIP());
  }
  // As a last resort, the first entry of the host list becomes the host.
  if (string.IsNullOrEmpty(FHostIP) && (FHostIPList.Count > 0))
  {
   FHostIP = FHostIPList[0];
  }
  try
  {
   // ReadInteger throws when the value is missing, which leads to the product's default port.
   SetPort(Registry.ReadInteger(mrEditeur.Units.mrEditeur.GetClePort(mrProjet.Units.mrProjet.QuelProduit)));
  }
  catch (System.Exception)
  {
   SetPort(GetPortDefaut());
  }
  if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsIPv6))
  {
   SetIsIPv6(Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsIPv6));
  }
  else
  {
   SetIsIPv6(false);
  }
  // The project name is cleared first and read back only for the plain cTCPIP type, which matches
  // what ValiderRegistre writes.
  FNomProjet = "";
  if (FTypeLogin == TLoginType.cTCPIP)
  {
   if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleProjet))
   {
    FNomProjet = Registry.ReadString(mrConstante.Units.mrConstante.cCleProjet);
   }
  }
 }
 Registry.CloseKey();
 Registry.Free();
 return Result;
}

/// <summary>
/// Writes the fields under the connection key, creating it if needed. The login type is written
/// only for the products LireRegistre reads it for, and host, port and IPv6 only for TCP/IP types.
/// Exceptions are swallowed, and the registry object is always freed.
/// </summary>
public void ValiderRegistre(bool aIsCurrentUser)
{
 TRegistry Registry = null;
 Registry = new TRegistry();
 if (aIsCurrentUser)
 {
  Registry.RootKey = 0x80000001U;
 }
 else
 {
  Registry.RootKey = 0x80000002U;
 }
 try
 {
  if (Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(), true))
  {
   Registry.WriteString(mrConstante.Units.mrConstante.cCleLogin, FNomUtilisateur);
   if ((mrProjet.Units.mrProjet.QuelProduit == TProduitType.pData) || 
    ((mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pBuilder) && 
    ((mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConsole) || 
    (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage))))
   {
    Registry.WriteString(mrEditeur.Units.mrEditeur.GetCleTypeLogin(mrProjet.Units.mrProjet.QuelProduit), 
    TypInfo.GetEnumName(typeof(TLoginType), (int)(FTypeLogin)));
   }
   if (FTypeLogin == TLoginType.cTCPIP)
   {
    Registry.WriteString(mrConstante.Units.mrConstante.cCleProjet, FNomProjet);
   }
   if (IsTCPIP())
   {
    Registry.WriteString(mrEditeur.Units.mrEditeur.GetCleHostIPList(), FHostIPList.CommaText);
    Registry.WriteString(mrEditeur.Units.mrEditeur.GetCleHostIP(), FHostIP);
    Registry.WriteInteger(mrEditeur.Units.mrEditeur.GetClePort(mrProjet.Units.mrProjet.QuelProduit), FPort);
    Registry.WriteBool(mrConstante.Units.mrConstante.cCleIsIPv6, FIsIPv6);
   }
   Registry.CloseKey();
  }
 }
 catch (System.Exception)
 {
 }
 finally
 {
  Registry.Free();
 }
}

/// <summary>
/// Writes to the current-user hive only, for products from pBuilder up to pMessenger whose editor
/// allows it. TCP/IP logins also get cCleTCPIP set to the text True.
/// </summary>
public void ValiderMotPasseRegistre()
{
 TRegistry Registry = null;
 if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pBuilder)
 {
  if (mrProjet.Units.mrProjet.QuelProduit < TProduitType.pMessenger && 
   mrEditeur.Units.mrEditeur.GetIsEcrireMotDePasseDansRegistre())
  {
   Registry = new TRegistry();
   Registry.RootKey = 0x80000001U;
   Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyConnexion(), true);
   Registry.WriteString(mrConstante.Units.mrConstante.cCleMotPasseLogin, FMotDePasseCrypted);
   if (IsTCPIP())
   {
    Registry.WriteString(mrConstante.Units.mrConstante.cCleTCPIP, 
    SysUtils.BoolToStr(true, true));
   }
   Registry.CloseKey();
   Registry.Free();
  }
 }
}

/// <summary>
/// Products outside the listed cases, such as pAucun, get port 0. The three messenger variants
/// share one port.
/// </summary>
public Int32 GetPortDefaut()
{
	Int32 Result = default(Int32);
	switch (mrProjet.Units.mrProjet.QuelProduit)
	{
		case TProduitType.pData:
		Result = mrConstante.Units.mrConstante.cDefautPortData;
		break;
		case TProduitType.pBuilder:
		Result = mrConstante.Units.mrConstante.cDefautPortBuilder;
		break;
		case TProduitType.pViewer:
		Result = mrConstante.Units.mrConstante.cDefautPortViewer;
		break;
		case TProduitType.pMessenger:
		case TProduitType.pMessengerRun:
		case TProduitType.pMessengerRunWin:
		Result = mrConstante.Units.mrConstante.cDefautPortMessenger;
		break;
		case TProduitType.pConsole:
		Result = mrConstante.Units.mrConstante.cDefautPortConsole;
		break;
		case TProduitType.pPage:
		Result = mrConstante.Units.mrConstante.cDefautPortPage;
		break;
		default:
		Result = 0;
		break;
	}
	return Result;
}

/// <summary>
/// The clear text is crypted once here and once more in SetMotDePasseViaCrypted, which gives the
/// form that GetMotDePasseClair undoes.
/// </summary>
public void SetMotDePasseViaClair(string aMotDePasseClair)
{
 SetMotDePasseViaCrypted(TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, aMotDePasseClair, true));
}

/// <summary>
/// Expects a value that is already crypted once and adds the second layer.
/// </summary>
public void SetMotDePasseViaCrypted(string aMotDePasseCrypted)
{
 FMotDePasseCrypted = TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.Instance, aMotDePasseCrypted, true);
}

public string GetMotDePasseClair()
{
	string Result = default(string);
	Result = 
	TmrUtilisateur.ClassDecrypter(TmrUtilisateur.UtilisateurFactory.Instance, TmrUtilisateur.ClassDecrypter(TmrUtilisateur.UtilisateurFactory.Instance, 
	FMotDePasseCrypted, true), true);
	return Result;
}

public bool IsReseau()
{
	bool Result = default(bool);
	switch (FTypeLogin)
	{
		case TLoginType.cReseau:
		case TLoginType.cReseauTCPIP:
		Result = true;
		break;
		default:
		Result = false;
		break;
	}
	return Result;
}

/// <summary>
/// A range test on enum order, from cTCPIP inclusive to cReseauTCPIPReseau exclusive, so every type
/// declared between them also counts.
/// </summary>
public bool IsTCPIP()
{
	bool Result = default(bool);
	if (((int)(FTypeLogin) >= (int)(TLoginType.cTCPIP)) && ((int)(FTypeLogin) < (int)(TLoginType.cReseauTCPIPReseau)))
	{
		Result = true;
	}
	else
	{
		Result = false;
	}
	return Result;
}

public static bool ClassIsIP(TmrLogin.LoginClassRef Self, string aIP)
{
	bool Result = default(bool);
	int nbPoint1 = (aIP == null) ? 0 : aIP.Length;
	string SansPoint = SysUtils.StringReplace(aIP, ".", "", TReplaceFlags.rfReplaceAll);
	int nbPoint2 = (SansPoint == null) ? 0 : SansPoint.Length;
	Result = nbPoint1 - nbPoint2 == 3;
	return Result;
}

[BrowsableAttribute(true)]
public string NomUtilisateur
{
  get { string tempRetVal = FNomUtilisateur; return tempRetVal; }
  set { FNomUtilisateur = value; }
}

[BrowsableAttribute(true)]
public string NomProjet
{
  get { string tempRetVal = FNomProjet; return tempRetVal; }
  set { FNomProjet = value; }
}

[BrowsableAttribute(true)]
public TLoginType TypeLogin
{
  get { TLoginType tempRetVal = FTypeLogin; return tempRetVal; }
  set { SetTypeLogin(value); }
}

[BrowsableAttribute(true)]
public string HostIP
{
  get { string tempRetVal = FHostIP; return tempRetVal; }
  set { SetHostIP(value); }
}

[BrowsableAttribute(true)]
public TStringList HostIPList
{
  get { TStringList tempRetVal = FHostIPList; return tempRetVal; }
}

[BrowsableAttribute(true)]
public int Port
{
  get { int tempRetVal = FPort; return tempRetVal; }
  set { SetPort(value); }
}

[BrowsableAttribute(true)]
public bool IsIPv6
{
  get { bool tempRetVal = FIsIPv6; return tempRetVal; }
  set { SetIsIPv6(value); }
}

}

}
