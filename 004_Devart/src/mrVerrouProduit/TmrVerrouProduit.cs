/*
 * Keeps the licence state of one product: licence, activation key, deactivation key, evaluation
 * start date and expiry flag, read from and written to the registry. Initialiser sets the product
 * and, for local logins or registry-only products, calls LireRegistre, which loads each value and
 * creates the missing date and expiry entries. Activer checks a received key with
 * IsCleActivationValide_New, then applies the range and saves everything through ValiderRegistre.
 * Registry value names come from GetCleGenerique, and stored strings pass through the
 * ClassCrypterVerrou/ClassDecrypterVerrou pair, so reads and writes must use matching keys.
 * ProductLockFactory creates instances and sets the parent class chain.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using mrConstante;
using mrVerrouLicence;

namespace mrVerrouProduit
{
  #region Class TmrVerrouProduit
  
  [Borland.Delphi.TUnitNameAttribute("mrVerrouProduit")]
  public partial class TmrVerrouProduit : mrVerrouLicence.TmrVerrouLicence
  {
    // The fields of the class (the Delphi interface section, which the conversion left out),
    // declared from their uses.
    protected internal string FCleActivationDecryptee;
    /// <summary>
    /// Holds the plain deactivation key; only GetCleDesactivationRegistre encrypts it, and
    /// ValiderRegistre clears it.
    /// </summary>
    protected internal string FCleDesactivation;
    /// <summary>
    /// Start of the 30-day evaluation, stored as a day number so that adding 30 gives the end date.
    /// </summary>
    protected internal double FDateDebutEval;
    protected internal global::Borland.Delphi.TDateTime FDateLocatifInitialized;
    protected internal bool FIsExpired;
    protected internal bool FIsFlottante;
    protected internal bool FIsOffline;
    /// <summary>
    /// Days since the last offline stamp; LireJourOffline defaults it to 10, which already counts
    /// as exceeded in IsLocatifOfflineDepassed.
    /// </summary>
    protected internal int FNbreJourOfflineLocatif;
    protected internal int FNbreJourRestantLocatif;
    protected internal global::mrVerrouProduit.TAfterChangerGamme FOnAfterChangerGamme;

    /// <summary>
    /// Days left in the evaluation, counted from today to FDateDebutEval + 30. Example: evaluation
    /// started 12 days ago gives 18. Outside the period (expired, or 30 days passed) it returns 0.
    /// </summary>
    internal double GetJourRestant()
    {
      double result = default(double);
      if (IsDansPeriode()) {
        result = Borland.Vcl.Units.DateUtils.DaySpan(Borland.Vcl.Units.SysUtils.Date(), (Borland.Delphi.TDateTime)(FDateDebutEval + 30));
      }
      else
        result = 0;
      return result;
    }
    
    internal string GetGammeTexte()
    {
      // Passes the range from GetGamme, so an unregistered product is labelled with the advanced
      // range text.
      string result = ClassGetGammeTexte(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, GetGamme());
      return result;
    }
    
    /// <summary>
    /// Stamps the rental record under the rental key: today's whole day number, a bar, then serial
    /// number joined with the Windows session name, all encrypted. LireJourOffline reads this same
    /// layout back.
    /// </summary>
    internal void EcrireRAZOffline()
    {
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, true);
      string SS = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.Instance, Borland.Vcl.Units.SysUtils.IntToStr(Borland.Delphi.TDateTime.op_Trunc(Borland.Vcl.Units.SysUtils.Date())) + "|" + FNoSerie + mrCommun.Units.mrCommun.GetNomSessionWindows(), true);
      vRegistry.WriteString(GetCleLocatif(), SS);
      vRegistry.CloseKey();
      vRegistry.Free();
    }
    
    /// <summary>
    /// Sets FNbreJourOfflineLocatif to the whole days since the stamp written by EcrireRAZOffline.
    /// Example: stamp day 45000 and today 45003 give 3. A missing value, a failed decryption, a
    /// wrong field count, or another serial/session keeps the default 10.
    /// </summary>
    internal void LireJourOffline()
    {
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, true);
      try
      {
        // Default before reading, so every early return leaves the "too long offline" value in
        // place.
        FNbreJourOfflineLocatif = 10;
        if (vRegistry.ValueExists(GetCleLocatif()))
        {
          string vS = default(string);
          try
          {
            vS = mrUtilisateur.TmrUtilisateur.ClassDecrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.Instance, vRegistry.ReadString(GetCleLocatif()), true);
          }
          catch (Exception E)
          {
            // The exception is recorded in LastError and cleared at once, so a bad value is
            // swallowed and the default stays.
            Borland.Delphi.Units.System.LastError = E;
            Borland.Delphi.Units.System.LastError = null;
            return;
          }
          try
          {
            string[] aS = vS.Split(new char[] { '|' });
            // Accepts the stamp only when it has exactly two fields and the second matches this
            // machine's serial plus session, so a record copied from another user or computer is
            // ignored.
            if ((((aS != null) ? aS.Length : 0) == 2) && (aS[1] == FNoSerie + mrCommun.Units.mrCommun.GetNomSessionWindows()))
            {
              FNbreJourOfflineLocatif = (int)(Borland.Delphi.TDateTime.op_Trunc(Borland.Vcl.Units.SysUtils.Date()) - Borland.Vcl.Units.SysUtils.StrToInt(aS[0]));
            }
          }
          catch (Exception E1)
          {
            Borland.Delphi.Units.System.LastError = E1;
            Borland.Delphi.Units.System.LastError = null;
            return;
          }
        }
      }
      finally
      {
        vRegistry.CloseKey();
        vRegistry.Free();
      }
    }
    
    /// <summary>
    /// Builds a registry value name from prefix, product letter and editor letter, adding the
    /// floating letter "f" only when this lock is floating and the caller asks for it. The same
    /// prefix therefore maps to separate values for fixed and floating locks.
    /// </summary>
    internal string GetCleGenerique(string aPrefixeCle, bool aIsFlottantDifferent)
    {
      string result = aPrefixeCle + GetLettreProduit() + mrEditeur.Units.mrEditeur.GetLettreEditeur(mrEditeur.Units.mrEditeur.QuelEditeur(), FProduit);
      if (FIsFlottante & aIsFlottantDifferent) {
        result = result + ClassGetLettreFlottante(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory);
      }
      return result;
    }
    
    [Borland.Delphi.TMethodAttribute(4u)]
    protected internal static string ClassGetCleActivationRegistre(ProductLockFactory Self, string aCleActivation)
    {
      // Registry form of an activation key is its ClassCrypterVerrou encryption;
      // SetCleActivationRegistre undoes this.
      string result = mrVerrou.TmrVerrou.ClassCrypterVerrou(Self, aCleActivation);
      return result;
    }
    
    [Borland.Delphi.TMethodAttribute(4u)]
    protected internal static string ClassGetLettreFlottante(ProductLockFactory Self)
    {
      string result = "f";
      return result;
    }
    
    protected internal string GetLicenceRegistre()
    {
      string result = mrVerrou.TmrVerrou.ClassCrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FLicence);
      return result;
    }
    
    /// <summary>
    /// Computes the serial number once and caches it in FNoSerie. On first use it deletes any
    /// serial value stored in the registry, defaults the disk name to the first three characters of
    /// the executable path (such as a drive root), and derives the temporary code by encrypting the
    /// serial.
    /// </summary>
    protected internal override string GetNoSerie()
    {
      string result = default(string);
      if (string.IsNullOrEmpty(FNoSerie)) {
        TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, false);
        if (vRegistry.ValueExists(mrConstante.Units.mrConstante.cCleNoSerie)) {
          vRegistry.DeleteValue(mrConstante.Units.mrConstante.cCleNoSerie);
        }
        vRegistry.Free();
        if (string.IsNullOrEmpty(mrCommun.Units.mrCommun.mrCommun_NomDisqueDur)) {
          mrCommun.Units.mrCommun.mrCommun_NomDisqueDur = Borland.Vcl.Units.StrUtils.LeftStr(Borland.Vcl.Units.Forms.Application.ExeName, 3);
        }
        FNoSerie = mrCommun.Units.mrCommun.GetNoSerie(mrCommun.Units.mrCommun.mrCommun_NomDisqueDur);
        FCodeTemporaire = mrVerrou.TmrVerrou.ClassCrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FNoSerie);
      }
      result = FNoSerie;
      return result;
    }
    
    /// <summary>
    /// Encrypted activation key, with "ll" appended for rental keys; SetCleActivationRegistre
    /// strips those two characters back off.
    /// </summary>
    protected internal string GetCleActivationRegistre()
    {
      string result = ClassGetCleActivationRegistre(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FCleActivation);
      if (IsLocatif()) {
        result = result + "ll";
      }
      return result;
    }
    
    protected internal string GetCleDesactivationRegistre()
    {
      string result = mrVerrou.TmrVerrou.ClassCrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FCleDesactivation);
      return result;
    }
    
    /// <summary>
    /// A floating lock takes its temporary code from its owner, which the cast expects to be a
    /// server lock; a fixed lock uses the inherited code.
    /// </summary>
    protected internal override string GetCodeTemporaire()
    {
      string result = default(string);
      if (!FIsFlottante) {
        result = base.GetCodeTemporaire();
      }
      else
        result = ((TmrVerrouProduit)(mrVerrouServer.TmrVerrouServer)Borland.Vcl.TComponentHelper.get_Owner(this)).GetCodeTemporaire();
      return result;
    }
    
    /// <summary>
    /// True for the four product types that always read their licence from the registry, even on a
    /// TCP/IP login (see Initialiser).
    /// </summary>
    protected internal bool GetIsUniquementFixe()
    {
      bool result = default(bool);
      result = (FProduit == TProduitType.pAgentDB) || (FProduit == TProduitType.pMonitoring) || (FProduit == TProduitType.pAgentTech) || (FProduit == TProduitType.pMonitoringTech);
      return result;
    }
    
    /// <summary>
    /// Reports the stored range only when the licence and key validate (with the serial check
    /// skipped); otherwise it reports gAdvanced.
    /// </summary>
    protected internal override TGamme GetGamme()
    {
      TGamme result = default(TGamme);
      if (IsRegistered_New(true)) {
        result = FGamme;
      }
      else
        result = TGamme.gAdvanced;
      return result;
    }
    
    protected internal string GetCleDateInstall()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleDateInstall, true);
      return result;
    }
    
    protected internal string GetCleIsExpired()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleIsExpired, true);
      return result;
    }
    
    protected internal string GetCleLicence()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleLicence, true);
      return result;
    }
    
    protected internal string GetCleCleActivation()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleCleActivation, true);
      return result;
    }
    
    protected internal string GetCleCleDesactivation()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleCleDesactivation, true);
      return result;
    }
    
    protected internal string GetCleLocatif()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleLocatif, true);
      return result;
    }

    /// <summary>
    /// Decrypts the stored licence before assigning it, so it expects the form GetLicenceRegistre
    /// writes.
    /// </summary>
    protected internal void SetLicenceRegistre([In]string Value)
    {
      SetLicence(mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, Value));
    }
    
    /// <summary>
    /// Keeps FCleActivationDecryptee in step with the key; every position check in
    /// IsCleActivationValide_New and IsLocatif reads this decrypted copy.
    /// </summary>
    protected internal override void SetCleActivation([In]string Value)
    {
      base.SetCleActivation(Value);
      FCleActivationDecryptee = mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FCleActivation);
    }
    
    protected internal void SetCleDesactivation([In]string Value)
    {
      FCleDesactivation = Value;
    }
    
    /// <summary>
    /// A 23-character stored value is cut to 21 characters, which drops the "ll" rental suffix that
    /// GetCleActivationRegistre adds, before decrypting. Other lengths are decrypted as they are.
    /// </summary>
    protected internal void SetCleActivationRegistre([In]string Value)
    {
      string vS = Value;
      if ((vS?.Length ?? 0) == 23)
        vS = Borland.Vcl.Units.StrUtils.LeftStr(vS, 21);
      SetCleActivation(mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, vS));
    }
    
    protected internal void SetCleDesactivationRegistre([In]string Value)
    {
      SetCleDesactivation(mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, Value));
    }
    
    /// <summary>
    /// Raises the single OnAfterChangerGamme handler after the inherited setter, so the handler
    /// sees the new range.
    /// </summary>
    protected internal override void SetGamme([In]TGamme Value)
    {
      base.SetGamme(Value);
      if (FOnAfterChangerGamme != null) {
        FOnAfterChangerGamme(this);
      }
    }

    /// <summary>
    /// Starts as a fixed, offline lock with no deactivation key and zero rental counters; the
    /// licence values are loaded later through Initialiser.
    /// </summary>
    public TmrVerrouProduit(System.ComponentModel.Component aOwner) : base(aOwner)
    {
      FIsFlottante = false;
      FCleDesactivation = "";
      FDateLocatifInitialized = (Borland.Delphi.TDateTime)0;
      FNbreJourOfflineLocatif = 0;
      FNbreJourRestantLocatif = 0;
      FIsOffline = true;
    }

    /// <summary>
    /// FProduit must be set first because registry names and the fixed-only check both depend on
    /// it.
    /// </summary>
    public virtual void Initialiser(TProduitType aProduit, mrLogin.TmrLogin aLogin)
    {
      FProduit = aProduit;
      if (GetIsUniquementFixe() || !aLogin.IsTCPIP())
        LireRegistre();
      else
        InitialiserTCP(aLogin);
    }

    /// <summary>
    /// Loads each value in its own try block, so one unreadable entry falls back to its default and
    /// the rest still load. The install date and expiry flag are created when missing, which starts
    /// the evaluation clock on the first run. Does nothing when ClassCreerRegOn returns null.
    /// </summary>
    public void LireRegistre()
    {
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, false);
      if (vRegistry != null)
      {
        try
        {
          try
          {
            if (vRegistry.ValueExists(GetCleLicence()))
              SetLicenceRegistre(vRegistry.ReadString(GetCleLicence()));
            else
              SetLicenceRegistre("");
          }
          catch (Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            SetLicenceRegistre("");
            Borland.Delphi.Units.System.LastError = null;
          }
          try
          {
            if (vRegistry.ValueExists(GetCleCleActivation()))
              SetCleActivationRegistre(vRegistry.ReadString(GetCleCleActivation()));
            else
              SetCleActivation("");
          }
          catch (Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            SetCleActivation("");
            Borland.Delphi.Units.System.LastError = null;
          }
          try
          {
            if (vRegistry.ValueExists(GetCleDateInstall()))
              FDateDebutEval = (double)vRegistry.ReadDate(GetCleDateInstall());
            else
            {
              vRegistry.WriteDate(GetCleDateInstall(), Borland.Vcl.Units.SysUtils.Date());
              FDateDebutEval = (double)Borland.Vcl.Units.SysUtils.Date();
            }
          }
          catch (Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            vRegistry.WriteDate(GetCleDateInstall(), Borland.Vcl.Units.SysUtils.Date());
            FDateDebutEval = (double)Borland.Vcl.Units.SysUtils.Date();
            Borland.Delphi.Units.System.LastError = null;
          }
          // Once 30 days have passed, expiry is written to the registry. Because later runs read
          // the stored flag, moving the clock back does not clear it.
          if ((double)Borland.Vcl.Units.SysUtils.Date() >= FDateDebutEval + 30)
          {
            vRegistry.WriteBool(GetCleIsExpired(), true);
            FIsExpired = true;
          }
          else
          {
            try
            {
              if (vRegistry.ValueExists(GetCleIsExpired()))
                FIsExpired = vRegistry.ReadBool(GetCleIsExpired());
              else
              {
                vRegistry.WriteBool(GetCleIsExpired(), false);
                FIsExpired = false;
              }
            }
            catch (Exception E)
            {
              Borland.Delphi.Units.System.LastError = E;
              vRegistry.WriteBool(GetCleIsExpired(), false);
              FIsExpired = false;
              Borland.Delphi.Units.System.LastError = null;
            }
          }
          try
          {
            if (vRegistry.ValueExists(GetCleCleDesactivation()))
              SetCleDesactivationRegistre(vRegistry.ReadString(GetCleCleDesactivation()));
            else
              SetCleDesactivation("");
          }
          catch (Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            SetCleDesactivation("");
            Borland.Delphi.Units.System.LastError = null;
          }
        }
        finally
        {
          vRegistry.Free();
        }
      }
    }

    public void InitialiserTCP(mrLogin.TmrLogin aLogin)
    {
    }

    public void InitialiserLocatifLocal()
    {
    }

    public void InitialiserLocatifTCPIP(mrLogin.TmrLogin aLogin)
    {
    }

    /// <summary>
    /// Checks the decrypted activation key against the licence and this machine by position.
    /// Characters 0 to 4 must equal licence characters 0, 2, 4, 6 and 8. The two characters read by
    /// MidStr (1-based 6, so indices 5 and 6) must be the editor code. Unless on TCP/IP, indices 7
    /// to 11 must equal serial characters 0, 2, 4, 6 and 8. Index 12 must be the product letter.
    /// Index 14 is the range letter a, l or s, and indices 15 and 16 are hexadecimal digits, with
    /// 'm' also allowed at 15.
    /// </summary>
    public bool IsCleActivationValide_New(bool aIsTCPIP)
    {
      bool result = false;
      if (((FLicence?.Length ?? 0) == mrConstante.Units.mrConstante.cTailleLicence)
        && ((FCleActivation?.Length ?? 0) == mrConstante.Units.mrConstante.cTailleCleActivation_New)
        && (FLicence[0] == FCleActivationDecryptee[0])
        && (FLicence[2] == FCleActivationDecryptee[1])
        && (FLicence[4] == FCleActivationDecryptee[2])
        && (FLicence[6] == FCleActivationDecryptee[3])
        && (FLicence[8] == FCleActivationDecryptee[4])
        && (Borland.Vcl.Units.StrUtils.MidStr(FCleActivationDecryptee, 6, 2) == mrEditeur.Units.mrEditeur.GetCodeEditeurCleActivation(mrEditeur.Units.mrEditeur.QuelEditeur(), FProduit)))
      {
        // GetNoSerie is called before FNoSerie is indexed, which fills the cached serial; the
        // order of these comparisons matters.
        if ((aIsTCPIP
          || ((GetNoSerie()[0] == FCleActivationDecryptee[7])
            && (FNoSerie[2] == FCleActivationDecryptee[8])
            && (FNoSerie[4] == FCleActivationDecryptee[9])
            && (FNoSerie[6] == FCleActivationDecryptee[10])
            && (FNoSerie[8] == FCleActivationDecryptee[11])))
          && GetIsCleActivationEtProduitCorrespondent(FCleActivationDecryptee, false))
        {
          char vLettreGamme = FCleActivationDecryptee[14];
          if ((vLettreGamme == 'a') || (vLettreGamme == 'l') || (vLettreGamme == 's'))
          {
            char vNombre1 = FCleActivationDecryptee[15];
            if (((vNombre1 >= '0') && (vNombre1 <= '9')) || ((vNombre1 >= 'a') && (vNombre1 <= 'f')) || (vNombre1 == 'm'))
            {
              char vNombre2 = FCleActivationDecryptee[16];
              if (((vNombre2 >= '0') && (vNombre2 <= '9')) || ((vNombre2 >= 'a') && (vNombre2 <= 'f')))
                result = true;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Applies the received activation key before the licence, then validates both; the range and
    /// registry are updated only on success, so a rejected key changes nothing stored.
    /// </summary>
    public virtual bool Activer(bool aIsTCPIP, TStringList aslReception)
    {
      SetCleActivation(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
      SetLicence(aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence));
      bool result = IsCleActivationValide_New(aIsTCPIP);
      if (result)
      {
        ActiverGamme();
        ValiderRegistre();
      }
      return result;
    }

    public void ActiverGamme()
    {
      // Index 14 of the decrypted key is the range letter also checked in
      // IsCleActivationValide_New.
      if ((FCleActivationDecryptee?.Length ?? 0) >= 15)
        SetLettreGamme(FCleActivationDecryptee[14].ToString());
    }

    /// <summary>
    /// Saves a successful activation: licence and encrypted key are written, the deactivation key
    /// is deleted in the registry and in memory, and the evaluation restarts today and is marked
    /// not expired.
    /// </summary>
    public void ValiderRegistre()
    {
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, false);
      vRegistry.WriteString(GetCleLicence(), GetLicenceRegistre());
      vRegistry.WriteString(GetCleCleActivation(), GetCleActivationRegistre());
      vRegistry.DeleteValue(GetCleCleDesactivation());
      FCleDesactivation = "";
      vRegistry.WriteDate(GetCleDateInstall(), Borland.Vcl.Units.SysUtils.Date());
      FDateDebutEval = (double)Borland.Vcl.Units.SysUtils.Date();
      vRegistry.WriteBool(GetCleIsExpired(), false);
      FIsExpired = false;
      vRegistry.CloseKey();
      vRegistry.Free();
    }

    public bool IsLicenceValide()
    {
      bool result = (FLicence?.Length ?? 0) == mrConstante.Units.mrConstante.cTailleLicence;
      return result;
    }

    /// <summary>
    /// Used with true by GetGamme and GenererCleDesactivation, so those skip the serial-number
    /// match.
    /// </summary>
    public virtual bool IsRegistered_New(bool aIsTCPIP)
    {
      bool result = IsLicenceValide() && IsCleActivationValide_New(aIsTCPIP);
      return result;
    }

    /// <summary>
    /// True only while not flagged expired and today is before start + 30 days.
    /// </summary>
    public bool IsDansPeriode()
    {
      bool result = !FIsExpired && ((double)Borland.Vcl.Units.SysUtils.Date() < FDateDebutEval + 30);
      return result;
    }

    /// <summary>
    /// Reads indices 15 and 16 of the decrypted key as a hexadecimal count, using the "$" prefix
    /// that StrToInt understands. Example: "0a" gives 10, "1f" gives 31. The pair "m1" gives -1,
    /// which IsLicenceFlottanteIllimitee_New reads as unlimited.
    /// </summary>
    public int CountLicenceFlottante_New()
    {
      int result = default(int);
      if ((FCleActivationDecryptee[15] == 'm') && (FCleActivationDecryptee[16] == '1'))
        result = -1;
      else
        result = Borland.Vcl.Units.SysUtils.StrToInt("$" + FCleActivationDecryptee[15].ToString() + FCleActivationDecryptee[16].ToString());
      return result;
    }

    public bool IsLicenceFlottanteIllimitee_New()
    {
      bool result = CountLicenceFlottante_New() == -1;
      return result;
    }

    public void EcrireLicenceDansRegistre()
    {
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, false);
      vRegistry.WriteString(GetCleLicence(), GetLicenceRegistre());
      vRegistry.CloseKey();
      vRegistry.Free();
    }

    /// <summary>
    /// Creates the deactivation key only once per activation: it stays unchanged while set, and
    /// ValiderRegistre clears it.
    /// </summary>
    public void GenererCleDesactivation()
    {
      if (IsRegistered_New(true) && string.IsNullOrEmpty(FCleDesactivation))
        FCleDesactivation = mrVerrou.TmrVerrou.ClassCrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, FCleActivation);
    }

    /// <summary>
    /// Extends the evaluation with a code that decrypts to the temporary code, optionally followed
    /// by a day count. Without an argument it prompts until the decrypted code starts with
    /// GetCodeTemporaire, and returns false if the dialog is cancelled. A bare code gives 30 days;
    /// extra digits give that many days.
    /// </summary>
    public virtual bool ReactiverEvaluation([DefaultParameterValue(""), Optional]string aCodeReactivation)
    {
      bool result = false;
      string vCode = default(string);
      if (!string.IsNullOrEmpty(aCodeReactivation))
        vCode = aCodeReactivation;
      else
      {
        do
        {
          if (!mrCommun.Units.mrCommun.mrInputQueryCopier(mrResourceString.Units.mrResourceString.rs_ProlongerEvaluation, mrResourceString.Units.mrResourceString.rs_CodeTemporaire + " :", GetCodeTemporaire(), ref vCode))
            return result;
          vCode = Borland.Vcl.Units.SysUtils.Trim(vCode);
        }
        while ((Borland.Vcl.Units.StrUtils.LeftStr(mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, Borland.Vcl.Units.SysUtils.LowerCase(vCode)), mrConstante.Units.mrConstante.cTailleCodeTemporaire) ?? "") != (GetCodeTemporaire() ?? ""));
      }
      string vCodeDecrypte = mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, Borland.Vcl.Units.SysUtils.LowerCase(vCode));
      int vLongueur = (vCodeDecrypte == null) ? 0 : vCodeDecrypte.Length;
      int vNbreJour;
      if (vLongueur == mrConstante.Units.mrConstante.cTailleCodeTemporaire)
        vNbreJour = 30;
      else
        vNbreJour = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.RightStr(vCodeDecrypte, vLongueur - mrConstante.Units.mrConstante.cTailleCodeTemporaire));
      result = true;
      TRegistry vRegistry = ClassCreerRegOn(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, false);
      try
      {
        // Start is set to today − 30 + N so that start + 30 falls N days from now. Example: N = 15
        // gives a start 15 days ago, and JourRestant reports 15.
        FDateDebutEval = (double)Borland.Vcl.Units.SysUtils.Date() - 30 + vNbreJour;
        FIsExpired = false;
        vRegistry.WriteDate(GetCleDateInstall(), (Borland.Delphi.TDateTime)FDateDebutEval);
        vRegistry.WriteBool(GetCleIsExpired(), false);
      }
      finally
      {
        vRegistry.Free();
      }
      return result;
    }

    /// <summary>
    /// Index 12 of the plain key must be the product letter; keys shorter than 13 characters fail.
    /// Pass aIsCrypted true to decrypt first.
    /// </summary>
    public bool GetIsCleActivationEtProduitCorrespondent(string aCleActivation, bool aIsCrypted)
    {
      string vCle = default(string);
      if (aIsCrypted)
        vCle = mrVerrou.TmrVerrou.ClassDecrypterVerrou(Borland.Delphi.Units.System.GetMetaFromObject(this) as ProductLockFactory, aCleActivation);
      else
        vCle = aCleActivation;
      bool result = ((vCle?.Length ?? 0) >= 13) && (vCle[12].ToString() == GetLettreProduit());
      return result;
    }

    public string GetCleDateEnregistrementProduit()
    {
      // These names pass false to GetCleGenerique, so fixed and floating locks share the same
      // values.
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleDateEnregistrementProduit, false);
      return result;
    }

    public string GetCleVersion1()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleVersion1, false);
      return result;
    }

    public string GetCleVersion2()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleVersion2, false);
      return result;
    }

    public string GetCleVersion3()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleVersion3, false);
      return result;
    }

    public string GetCleUserId()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleUserId, false);
      return result;
    }

    public string GetCleSdParkId()
    {
      string result = GetCleGenerique(mrConstante.Units.mrConstante.cCleSdParkId, false);
      return result;
    }

    /// <summary>
    /// Unregistered products always show the evaluation. Rental keys first refresh their counters,
    /// then show it when under 30 rental days remain, and set the expired flag once the rental
    /// ended or the lock has been offline for 10 or more days.
    /// </summary>
    public bool IsAfficherEvaluation(mrLogin.TmrLogin aLogin)
    {
      bool result = false;
      if (!IsRegistered_New(aLogin.IsTCPIP()))
        result = true;
      else if (IsLocatif())
      {
        if (aLogin.IsTCPIP())
          InitialiserLocatifTCPIP(aLogin);
        else
          InitialiserLocatifLocal();
        if (FNbreJourRestantLocatif < 30)
          result = true;
        if (IsLocatifTermined() || IsLocatifOfflineDepassed())
          FIsExpired = true;
      }
      return result;
    }

    public bool IsLocatif()
    {
      // Index 13 of the decrypted key marks a rental key when it equals cLettreLocatif.
      bool result = ((FCleActivationDecryptee?.Length ?? 0) > 0) && (FCleActivationDecryptee[13].ToString() == mrConstante.Units.mrConstante.cLettreLocatif);
      return result;
    }

    public bool IsLocatifOfflineDepassed()
    {
      bool result = FNbreJourOfflineLocatif >= 10;
      return result;
    }

    public bool IsLocatifTermined()
    {
      bool result = FNbreJourRestantLocatif <= 0;
      return result;
    }
    
    /// <summary>
    /// Opens the product registry key, creating it if needed, under one root key for the console
    /// product and another for all others. If the console cannot open it, the user is told, the
    /// registry object is freed, the application is asked to end and null is returned.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(4u)]
    public static TRegistry ClassCreerRegOn(ProductLockFactory Self, [DefaultParameterValue(false), Optional]bool aIsLocatif)
    {
      TRegistry result = new TRegistry();
      if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pConsole) {
        result.RootKey = ((uint)0x80000003);
      }
      else
        result.RootKey = ((uint)0x80000001);
      if ((!result.OpenKey(mrCommun.Units.mrCommun.GetKeyRegOn(aIsLocatif), true)) && (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pConsole)) {
        mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VistaAdministrateur, new object[] { mrEditeur.Units.mrEditeur.GetNomConsole() }), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
        result.Free();
        result = null;
        Borland.Vcl.Units.Forms.Application.Terminate();
      }
      return result;
    }
    
    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassGetGammeTexte(ProductLockFactory Self, TGamme aGamme)
    {
      string result = default(string);
      switch (aGamme) {
        case TGamme.gLight:
          // The range label depends on the editor's ordinal: editors from eJobScheduler up to but
          // excluding eMySoft get the constant names, the rest get the resource strings. A range
          // outside the three cases yields null.
          if ((byte)mrEditeur.Units.mrEditeur.QuelEditeur() >= (byte)TEditeurType.eJobScheduler && (byte)mrEditeur.Units.mrEditeur.QuelEditeur() < (byte)TEditeurType.eMySoft) {
            result = mrConstante.Units.mrConstante.cRallaniaLight;
          }
          else
            result = mrResourceString.Units.mrResourceString.rs_GammeLight;
          break;
        case TGamme.gStandard:
          if ((byte)mrEditeur.Units.mrEditeur.QuelEditeur() >= (byte)TEditeurType.eJobScheduler && (byte)mrEditeur.Units.mrEditeur.QuelEditeur() < (byte)TEditeurType.eMySoft) {
            result = mrConstante.Units.mrConstante.cRallaniaStandard;
          }
          else
            result = mrResourceString.Units.mrResourceString.rs_GammeStandard;
          break;
        case TGamme.gAdvanced:
          if ((byte)mrEditeur.Units.mrEditeur.QuelEditeur() >= (byte)TEditeurType.eJobScheduler && (byte)mrEditeur.Units.mrEditeur.QuelEditeur() < (byte)TEditeurType.eMySoft) {
            result = mrConstante.Units.mrConstante.cRallaniaAdvanced;
          }
          else
            result = mrResourceString.Units.mrResourceString.rs_GammeAdvanced;
          break;
      }
      return result;
    }
    
    [Borland.Delphi.TMethodAttribute(4u)]
    public static void ClassInitialiserSDK_AvecSerialisation(ProductLockFactory Self)
    {
      // Turns on the shared SDK flag while keeping serialisation off; both are unit-level values
      // shared by every instance.
      mrVerrouProduit.Units.mrVerrouProduit.mrVerrouProduit_IsSDK_AvecSerialisation = false;
      mrCommun.Units.mrCommun.mrCommun_IsSDK = true;
    }
    
    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool Class_IsSDK_AvecSerialisation(ProductLockFactory Self)
    {
      bool result = default(bool);
      result = mrVerrouProduit.Units.mrVerrouProduit.mrVerrouProduit_IsSDK_AvecSerialisation;
      return result;
    }

    public string RecupererCleActivationAutomatique(mrProfil.TmrProfil aProfil, string aLicence)
    {
      string result = default(string);
      return result;
    }

    [Browsable(true)]
    public bool IsFlottante
    {
      get { return FIsFlottante; }
      set { FIsFlottante = value; }
    }

    [Browsable(true)]
    public string CleActivationDecrytee
    {
      get { return FCleActivationDecryptee; }
      set { FCleActivationDecryptee = value; }
    }

    [Browsable(true)]
    public string LicenceRegistre
    {
      get { return GetLicenceRegistre(); }
      [param: In]
      set { SetLicenceRegistre(value); }
    }

    [Browsable(true)]
    public string CleActivationRegistre
    {
      get { return GetCleActivationRegistre(); }
      [param: In]
      set { SetCleActivationRegistre(value); }
    }

    [Borland.Delphi.TDate]
    [Browsable(true)]
    public Borland.Delphi.TDateTime DateDebutEval
    {
      [return: Borland.Delphi.TDate]
      get { return (Borland.Delphi.TDateTime)FDateDebutEval; }
      [param: Borland.Delphi.TDate]
      set { FDateDebutEval = (double)value; }
    }

    [Browsable(true)]
    public double JourRestant
    {
      get { return GetJourRestant(); }
    }

    [Browsable(true)]
    public string GammeTexte
    {
      get { return GetGammeTexte(); }
    }

    [Browsable(true)]
    public string CleDateInstall
    {
      get { return GetCleDateInstall(); }
    }

    [Browsable(true)]
    public string CleIsExpired
    {
      get { return GetCleIsExpired(); }
    }

    [Browsable(true)]
    public string CleLicence
    {
      get { return GetCleLicence(); }
    }

    /// <summary>
    /// Accessors are synchronized on this instance, so reading and setting the handler are
    /// serialized with each other.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAfterChangerGamme get_OnAfterChangerGamme()
    {
      return FOnAfterChangerGamme;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAfterChangerGamme(TAfterChangerGamme Value)
    {
      FOnAfterChangerGamme = Value;
    }

    /// <summary>
    /// Holds a single handler: add replaces any earlier one, and remove clears it only when the
    /// same delegate is given.
    /// </summary>
    public event TAfterChangerGamme OnAfterChangerGamme
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAfterChangerGamme(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnAfterChangerGamme() == (object)value)
          set_OnAfterChangerGamme(null);
      }
    }

    [Browsable(true)]
    public string CleDesactivation
    {
      get { return FCleDesactivation; }
    }

    [Browsable(true)]
    public int NbreJourRestantLocatif
    {
      get { return FNbreJourRestantLocatif; }
    }

    [Browsable(true)]
    public int NbreJourOfflineLocatif
    {
      get { return FNbreJourOfflineLocatif; }
    }

    [Browsable(true)]
    public bool IsOffline
    {
      get { return FIsOffline; }
    }

    /// <summary>
    /// Runs the unit's class constructor first, so unit-level values such as the SDK flag are
    /// initialised before any instance uses them.
    /// </summary>
    static TmrVerrouProduit()
    {
      RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
    }

    public TmrVerrouProduit()
    {
    }
    
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ProductLockFactory : mrVerrouLicence.TmrVerrouLicence.LicenceLockFactory
    {
      /// <summary>
      /// Shared factory instance that the instance code reaches through GetMetaFromObject and
      /// passes as Self to the class methods.
      /// </summary>
      public static ProductLockFactory Instance;
      public ProductLockFactory()
      {
        // Links this factory to TmrVerrouProduit and to the licence-level factory as its parent.
        FInstanceTypeHandle = typeof(TmrVerrouProduit).TypeHandle;
        FClassParent = mrVerrouLicence.TmrVerrouLicence.LicenceLockFactory.Instance;
      }

      static ProductLockFactory()
      {
        Instance = new ProductLockFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TmrVerrouProduit).TypeHandle);
      }

      public override object CreateInstance(System.ComponentModel.Component aOwner)
      {
        object result = new TmrVerrouProduit(aOwner);
        return result;
      }

      /// <summary>
      /// Creates and initialises a lock only when the given reference is null, and leaves an
      /// existing lock alone. If Initialiser throws, the half-built lock is released, the reference
      /// is reset to null, and the exception is rethrown.
      /// </summary>
      public virtual void ClassInitialiser(ref TmrVerrouProduit aVerrou, TProduitType aProduit, mrLogin.TmrLogin aLogin)
      {
        if (aVerrou == null)
        {
          aVerrou = CreateInstance((System.ComponentModel.Component)null) as TmrVerrouProduit;
          try
          {
            aVerrou.Initialiser(aProduit, aLogin);
          }
          catch (Exception E)
          {
            Borland.Delphi.Units.System.LastError = E;
            aVerrou.Liberer();
            aVerrou = null;
            throw ;
          }
        }
      }

      public override object CreateInstance()
      {
        object result = new TmrVerrouProduit();
        return result;
      }
    }
  }
  #endregion
}
