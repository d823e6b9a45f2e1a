/*
 * Holds a name-to-value table stored in a .cor file under the owning project, plus one default
 * value. Charger reads tab-separated lines into FValeur, moves the ValeurParDefaut row into
 * FValeurParDefaut and marks the table loaded. Sauver writes the entries back, followed by that
 * row, but only once Charger has loaded the file. FIsModified is set by SetValeurParDefaut and
 * cleared by both Charger and Sauver, and Supprimer removes the file before the base deletion.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using System.ComponentModel;

using mrTableCorres.Units;
using mrComponent;
using mrCommun.Units;
using mrProjet;
using mrConstante.Units;
using Borland.Vcl.Units;
using mrResourceString.Units;
using static mrConstante.Units.mrConstante;
using static mrCommun.Units.mrCommun;

namespace mrTableCorres
{
  // -----------------------------------------------------------------------------
  public partial class TmrTableCorres : TmrComponent
  {
    /// <summary>The name of the row that holds the default value in a ".cor" file.</summary>
    protected internal const string cValeurParDefaut = "ValeurParDefaut";
    // The fields of the class (the Delphi interface section, which the conversion left out),
    // declared from their uses.
    protected internal bool FIsCharged;
    /// <summary>
    /// Set when the default value changes and cleared by Charger and Sauver; edits made through
    /// Valeur do not set it.
    /// </summary>
    protected internal bool FIsModified;
    /// <summary>
    /// Entries held as name=value lines, without the default-value row.
    /// </summary>
    protected internal global::Borland.Vcl.TStringList FValeur;
    protected internal string FValeurParDefaut;

    // Ne pas enregistrer sadescendants, sinon il devient impossible
    // d'avoir des classes descendantes de TmrTableCorres
    [System.CLSCompliant(false), ComVisible(false)]
    public new class TableCorresFactory : TmrComponent.bun
    {
      /// <summary>
      /// Single factory instance, created once by the static constructor.
      /// </summary>
      public static TableCorresFactory gaq;
      public TableCorresFactory()
      {
        // Binds this factory to TmrTableCorres.
        FInstanceTypeHandle	= typeof(TmrTableCorres).TypeHandle;
        FClassParent		= TmrComponent.bun.fwh;
      }

      static TableCorresFactory()
      {
        gaq		= new mrTableCorres.TmrTableCorres.TableCorresFactory();
      }
      
      public override object CreateInstance(System.ComponentModel.Component aOwner)
      { return new mrTableCorres.TmrTableCorres(aOwner); }
      
      /// <summary>
      /// Virtual, not override: this overload takes the typed TmrTableCorresList and is new at this
      /// level.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component aOwner, mrTableCorres.TmrTableCorresList aList, string aNom)
      { return new mrTableCorres.TmrTableCorres(aOwner, aList, aNom); }

      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList)
      { return new mrTableCorres.TmrTableCorres(aOwner, aList); }
      
      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom)
      { return new mrTableCorres.TmrTableCorres(aOwner, aList, aNom); }

      public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
      { return new mrTableCorres.TmrTableCorres(aOwner, aList, aNom, aTraductionListCommaText); }

      public override object CreateInstance()
      { return new mrTableCorres.TmrTableCorres(); }
    }
    

    //// ---------------------------------------------------------------------
    //// Accesseurs
    //// ---------------------------------------------------------------------
    [Browsable(true)]
    public TStringList Valeur { 
      // Returns the live list, so changes made through it are exactly what Sauver writes.
      get { return FValeur; }
    }

    [Browsable(true)]
    public string ValeurParDefaut
    { 
      get { return FValeurParDefaut; }
      // Goes through SetValeurParDefaut, so a changed value marks the table modified.
      set { SetValeurParDefaut(value); }
    }

    [Browsable(true)]
    public bool IsModified
    { 
      get { return FIsModified; }
      set { FIsModified = value; }
    }
    
    [Browsable(true)]
    public bool IsCharged
    { 
      // Read-only; it becomes true only through a Charger call that found the file.
      get { return FIsCharged; }
    }

    internal string GetCheminFichier()
    {
      string result;
      // The path joins the project's correspondence path, the name and .cor, with no separator
      // added here: a table named Pays gives CheminCorrespondance() followed by Pays.cor.
      result = ((TmrProjet)TComponentHelper.get_Owner(this)).CheminCorrespondance() + FNom + ".cor";
      return result;
    }

    //// ---------------------------------------------------------------------
    public TmrTableCorres(System.ComponentModel.Component aOwner) : base(aOwner)
    {
      // The value list and the initial state are set up only in this constructor.
      FValeur = new TStringList();
      FValeurParDefaut = "";
      FIsCharged = false;
    }
    
    //// ---------------------------------------------------------------------
    public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList) : base(aOwner, aList)
    {}
    
    //// ---------------------------------------------------------------------
    public TmrTableCorres(System.ComponentModel.Component aOwner, mrTableCorres.TmrTableCorresList aList, string aNom) : base(aOwner, aList, aNom)
    {}

    //// ---------------------------------------------------------------------
    public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
    {}

    //// ---------------------------------------------------------------------
    public TmrTableCorres(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
    {}
    
    //// ---------------------------------------------------------------------
    public TmrTableCorres() : base()
    {}
    
    //// ---------------------------------------------------------------------
    public override void Liberer()
    {
      FValeur.Free();
      base.Liberer();
    }
    
    //// ---------------------------------------------------------------------
    public override void Supprimer()
    {
      // For a project under SVN, the file is first deleted through SVNDelete. SupprimerFichier
      // then runs in both cases, following the project's recycle-bin setting, before the base
      // deletion.
      if (((TmrProjet)TComponentHelper.get_Owner(this)).IsSVN)
        ((TmrProjet)TComponentHelper.get_Owner(this)).SVNDelete(GetCheminFichier());
      SupprimerFichier(GetCheminFichier(), ((TmrProjet)TComponentHelper.get_Owner(this)).IsSupprimerDansCorbeille());
      base.Supprimer();
    }
    
    //// ---------------------------------------------------------------------
    public void Charger()
    {
      int p;
      System.IO.StreamReader r;
      Exception E;
      string cheminFichier, l, v;
      
      cheminFichier = GetCheminFichier();
      // The list is cleared up front, so when the file is missing it ends empty while FIsCharged
      // and FValeurParDefaut keep their earlier values.
      FValeur.Clear();
      
      if (System.IO.File.Exists(cheminFichier))
      {
        try
        {
          r = GetReader(cheminFichier);
        }
        catch (Exception X)
        {
          E = X;
          // A failure to open the file is rethrown as ExceptionDetail, carrying the formatted path
          // message and the original message.
          throw (new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpOuvrirFichier, new object[] { cheminFichier }), E.Message));
        }
        try
        {
          while (GetReaderIsEOF(r) == false)
          {
            l = r.ReadLine();
            // Pos is 1-based and returns 0 when the line has no tab.
            p = Borland.Delphi.Units.System.Pos("\t", l);
            // Substring(p) with that 1-based position starts just after the tab. For FR, a tab,
            // then France, p is 3 and v is France; with no tab, p is 0, the name is empty and v is
            // the whole line.
            v = (l ?? "").Substring(p);
            // An empty value is added directly as name=, because the Values setter removes an
            // entry when it is given an empty value.
            if (System.String.Compare(v, "") == 0)
              FValeur.Add((p > 1 ? l.Substring(0, p - 1) : "") + "=");
            else
              FValeur.set_Values((p > 1 ? l.Substring(0, p - 1) : ""), v);
          }
          // The ValeurParDefaut row is moved into its own field; setting that row to empty then
          // removes it from the list.
          FValeurParDefaut = FValeur.get_Values(cValeurParDefaut);
          FValeur.set_Values(cValeurParDefaut, "");
          FIsCharged = true;
        }
        finally
        {
          // The reader is freed even when reading a line fails.
          TObjectHelper.Free(r);
        }
      }
      // Runs whether or not the file existed.
      FIsModified = false;
    }

    //// ---------------------------------------------------------------------
    public void Sauver()
    {
      int i;
      System.IO.StreamWriter w;

      // Without a successful Charger nothing is written, and IsModified is left as it was.
      if (FIsCharged)
      {
        // The file encoding follows the project's IsUnicode flag.
        w = GetWriter(GetCheminFichier(), false, ((TmrProjet)TComponentHelper.get_Owner(this)).IsUnicode);
        for (i = 0; i < (FValeur.Count - 1) + 1; i++)
        {
          // Each entry is written as name, tab, value, the layout that Charger splits on.
          w.WriteLine(FValeur.get_Names(i) + "	" + FValeur.get_ValueFromIndex(i));
        }
        // The default row comes last; Charger takes it out of the list again on reload.
        w.WriteLine(cValeurParDefaut + "	" + FValeurParDefaut);
        TObjectHelper.Free(w);
        FIsModified = false;
      }
    }

    //// ---------------------------------------------------------------------
    internal void SetValeurParDefaut([In] string Value)
    {
      // Only a different value marks the table modified.
      if (System.String.Compare(FValeurParDefaut, Value) != 0)
      {
        FValeurParDefaut = Value;
        FIsModified = true;
      }
    }
  }

}
