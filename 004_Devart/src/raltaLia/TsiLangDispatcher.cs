/*
 * Keeps a set of linked TsiCustomLang components on one shared language list, active language,
 * language count and default-language settings, and pushes each change to all of them. Components
 * join through AddReference, and at run time may load their translations from FileName. They leave
 * through RemovePossibleReference, which Notification calls when a linked component is freed. A
 * change of ActiveLanguage first asks the dispatcher's OnLanguageChanging handler and then each
 * component's handler, and is applied only if none of them vetoes. The bulk load and save methods
 * loop over every linked component and then copy the first component's language list back into the
 * dispatcher. The remaining members forward the VCL component and persistence calls to
 * TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using System.IO;
using MemIni;
using System.Xml;

namespace raltaLia
{
  // Class TsiLangDispatcher
  // Methods
  //    protected internal virtual void Notification
  //    protected internal void AddReference
  //    protected internal void RemovePossibleReference
  //    protected internal virtual void Loaded
  //    public void LoadAllFromFile
  //    public void SaveAllToFile
  //    public void LoadAllFromStream
  //    public void SaveAllToBinaryFile

  [TUnitNameAttribute("raltaLia")]
  public partial class TsiLangDispatcher : Component, IDisposable, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent
  {
    /// <summary>
    /// Bit masks tested with &amp; against the value from TComponentHelper.get_ComponentState: the
    /// first flags that the component is being streamed in, the second that it is in design mode.
    /// </summary>
    private const int ComponentStateLoading = 1;
    private const int ComponentStateDesigning = 16;

    /// <summary>
    /// Runs in three phases: the veto round, then the push to the components, then storing the
    /// value and firing OnLanguageChanged. Nothing happens when Value equals the current language.
    /// </summary>
    internal void SetActiveLanguage([In] int Value)
    {
      int i;

      if (FActiveLanguage != Value)
      {
        // The dispatcher's own handler is asked first. If it clears the flag, the method returns
        // before any component is asked or changed.
        if (null != FOnLanguageChanging)
        {
          bool _FOnLanguageChanging_allow;

          _FOnLanguageChanging_allow = true;
          FOnLanguageChanging(this, Value, ref _FOnLanguageChanging_allow);
          if (!_FOnLanguageChanging_allow) return;
        }
        // Each component's own OnLanguageChanging handler gets a vote, with that component passed
        // as the sender. The first veto stops the whole change, even though the components asked
        // earlier have already agreed.
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
          bool _FOnLanguageChanging_allow;

          _FOnLanguageChanging_allow = true;
          if (null != ((TsiCustomLang)FSIComponents.get_Items(i)).FOnLanguageChanging)
          {
            ((TsiCustomLang)FSIComponents.get_Items(i)).FOnLanguageChanging(FSIComponents.get_Items(i), Value, ref _FOnLanguageChanging_allow);
          }
          if (!_FOnLanguageChanging_allow) return;

          i = i + 1;
        }
        // Once every handler has agreed, the loop below pushes the new value to each linked
        // component; it is stored only after they have taken it, so a number a component refuses
        // (ELanguageError) leaves the dispatcher on the active language.
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
            ((TsiCustomLang)FSIComponents.get_Items(i)).FDontFireChanging = true;
          // FDontFireChanging stays raised for the length of the assignment, because that
          // component's changing handler was already asked in the loop above. The finally block
          // clears the flag even when the setter throws.
          try
          {
            ((TsiCustomLang)FSIComponents.get_Items(i)).ActiveLanguage = Value;
          }
          finally
          {
            ((TsiCustomLang)FSIComponents.get_Items(i)).FDontFireChanging = false;
          }
          i = i + 1;
        }
        FActiveLanguage = Value;
        // While the component is still loading, the name is not looked up, and Loaded sorts it out
        // later. Otherwise the 1-based index picks the name: with names [English, German] and
        // Value 2, Language becomes "German". An index past the end of the list leaves Language as
        // it was.
        if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && FLangNames.Count >= FActiveLanguage)
        {
          FLanguage = FLangNames.get_Strings(FActiveLanguage - 1);
        }
        if (null != FOnLanguageChanged)
        {
          FOnLanguageChanged(this);
        }
      }
    }


    /// <summary>
    /// Stores the count first and then resizes LangNames to match. The new count is pushed to every
    /// linked component even when it has not changed.
    /// </summary>
    internal void SetNumOfLanguages([In] int Value)
    {
      int i;

      FNumOfLanguages = Value;
      if (FNumOfLanguages > FLangNames.Count)
      {
        // Pads the list with generated names. With one name and Value 3, "Language N2" and then
        // "Language N3" are added, since each name is numbered from the count at the time it is
        // added.
        while (FNumOfLanguages > FLangNames.Count)
        {
          FLangNames.Add("Language N" + Borland.Vcl.Units.SysUtils.IntToStr(FLangNames.Count + 1));
        }
      }
      if (FNumOfLanguages < FLangNames.Count)
      {
        // Trims names from the end of the list. A Value of 0 or less empties the list entirely.
        while (FNumOfLanguages < FLangNames.Count)
        {
          FLangNames.Delete(FLangNames.Count - 1);
        }
      }
      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
        ((TsiCustomLang)FSIComponents.get_Items(i)).NumOfLanguages = FNumOfLanguages;
        i = i + 1;
      }
    }


    /// <summary>
    /// Copies Value into the dispatcher's own list, so the caller keeps ownership of the TStrings
    /// it passed in. The whole update is skipped when Value is that same list object.
    /// </summary>
    internal void SetLangNames([In] TStrings Value)
    {
      int i;
      if (!object.Equals(FLangNames, Value))
      {
        FLangNames.Assign(Value);
        // Updates Language to the name at the active position, if the new list is long enough.
        // With three names and ActiveLanguage 2, Language becomes the second name.
        if (FLangNames.Count > FActiveLanguage - 1)
        {
          FLanguage = FLangNames.get_Strings(FActiveLanguage - 1);
        }
        // Each component gets a copy of the list and the current Language name. Their
        // ActiveLanguage is not set here.
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
          ((TsiCustomLang)FSIComponents.get_Items(i)).LangNames.Assign(FLangNames);
          ((TsiCustomLang)FSIComponents.get_Items(i)).Language = FLanguage;
          i = i + 1;
        }
        // Sends the count back through the NumOfLanguages setter, which also pushes it to the
        // components. An empty list counts as one language, so the setter adds "Language N1" back
        // into it.
        if (FLangNames.Count > 0) NumOfLanguages = FLangNames.Count;
        else NumOfLanguages = 1;
      }
    }

    /// <summary>
    /// Takes a language by its name instead of by its number. A null value compares as the empty
    /// string, so changing between null and "" does nothing.
    /// </summary>
    internal void SetLanguage([In] string Value)
    {
      if (!string.Equals(FLanguage ?? string.Empty, Value ?? string.Empty))
      {
        // A name missing from a non-empty list is rejected. When the list is empty, any name is
        // accepted and stored.
        if (FLangNames.IndexOf(Value) < 0 && FLangNames.Count > 0)
        {
          throw new ELanguageError("Language name shall be included in LangNames property!");
        }
        else
        {
          FLanguage = Value;
          // Outside of loading, the name is turned into its 1-based position and applied through
          // ActiveLanguage, which runs the veto round. With names [English, German], "German"
          // selects language 2. While loading, only the field is stored, and Loaded applies it
          // later.
          if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && FLangNames.Count > 0)
          {
            ActiveLanguage = FLangNames.IndexOf(FLanguage) + 1;
          }
        }
      }
    }

    /// <summary>
    /// The as cast yields null for an item that is not a TsiCustomLang. Index is passed straight to
    /// the list.
    /// </summary>
    internal TsiCustomLang GetSiLangs(int Index)
    {
      TsiCustomLang Result;
      Result = FSIComponents.get_Items(Index) as TsiCustomLang;
      return Result;
    }

    internal int GetSiLangsCount()
    {
      int Result;
      Result = FSIComponents.Count;
      return Result;
    }

    internal void SetFileName([In, Borland.Vcl.TFileName] string Value)
    {
      FFileName = Value;
    }

    internal void SetOnLinkToDispatcher([In] TLinkToDispatcherEvent Value)
    {
      FOnLinkToDispatcher = Value;
    }
    /// <summary>
    /// Accepts only values from 1 to NumOfLanguages that differ from the current one, and ignores
    /// any other value. With three languages, 4 and 0 are both dropped. An accepted value is copied
    /// to every linked component.
    /// </summary>
    internal void SetDefaultLanguage([In] int Value)
    {
      int i;
      if (1 <= Value && Value <= FNumOfLanguages && FDefaultLanguage != Value)
      {
        FDefaultLanguage = Value;
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
          ((TsiCustomLang)FSIComponents.get_Items(i)).DefaultLanguage = FDefaultLanguage;
          i = i + 1;
        }
      }
    }
    /// <summary>
    /// Copies the flag to every component, but only when it actually changes.
    /// </summary>
    internal void SetUseDefaultLanguage([In] bool Value)
    {
      int i;
      if (FUseDefaultLanguage != Value)
      {
        FUseDefaultLanguage = Value;
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
          ((TsiCustomLang)FSIComponents.get_Items(i)).UseDefaultLanguage = FUseDefaultLanguage;
          i = i + 1;
        }
      }
    }

    internal void SetOnLanguageChanged([In] TNotifyEvent Value)
    {
      FOnLanguageChanged = Value;
    }
    internal void SetOnLanguageChanging([In] TLanguageChangingEvent Value)
    {
      FOnLanguageChanging = Value;
    }

    // properties
    [Browsable(false)]
    public int SiLangsCount
    {
      get
      {
        int Result;
        Result = this.GetSiLangsCount();
        return Result;
      }
    }
    /// <summary>
    /// Read-only, zero-based access to the linked components, exposed under the name SiLangs. It
    /// reads through GetSiLangs, so it yields null for an item of another type.
    /// </summary>
    [IndexerName("SiLangs"),Browsable(false)]
    public TsiCustomLang this[int Index]
    {
      get
      {
        TsiCustomLang Result;
        Result = this.GetSiLangs(Index);
        return Result;
      }
    }

    // functions and procedures
    protected internal virtual void
    Notification(Component AComponent,
                 TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      // Drops a linked component that is being removed, so none of the loops later touches a freed
      // object. Other kinds of component only get the base handling.
      if (AComponent is TsiCustomLang && Operation == Borland.Vcl.TOperation.opRemove)
      {
        this.RemovePossibleReference((TsiCustomLang)(object)AComponent);
      }
    }

    /// <summary>
    /// The explicit interface members forward to the virtual methods, so that calls made through
    /// Borland.Vcl.IComponentEvents reach any override.
    /// </summary>
    void Borland.Vcl.IComponentEvents.Notification(Component AComponent, Borland.Vcl.TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    /// <summary>
    /// Links a component once, since a second call with the same component does nothing. The
    /// component then receives the dispatcher's language count, names and current language name.
    /// </summary>
    protected internal void AddReference(TsiCustomLang AComponent)
    {
      if (FSIComponents.IndexOf(AComponent) <= -1)
      {
        FSIComponents.Add(AComponent);
        AComponent.NumOfLanguages = FNumOfLanguages;
        // The names are copied as one Text block. FLanguage is written directly, so no language
        // change is started here.
        AComponent.LangNames.Text = this.LangNames.Text;
        AComponent.FLanguage = FLanguage;
        // At design time, no file is read and the component simply takes the active language. At
        // run time, OnLinkToDispatcher fires before the file is looked for.
        if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0)
        {
          if (null != FOnLinkToDispatcher)
          {
            FOnLinkToDispatcher(this, AComponent);
          }
          // Tries the file name as given first and then in its expanded form. If neither form
          // exists, the component just takes the active language.
          string lang_name = FFileName;
          if (!Borland.Vcl.Units.SysUtils.FileExists(lang_name))
            lang_name = Borland.Vcl.Units.SysUtils.ExpandFileName(lang_name);
          if (Borland.Vcl.Units.SysUtils.FileExists(lang_name))
          {
            // The active language is written to the component's field before the load, not through
            // its ActiveLanguage setter.
            AComponent.FActLang = FActiveLanguage;
            if (raltaLia.Units.raltaLia.siIsBinaryFile(lang_name))
            {
              // Created on first need and kept until Dispose frees it.
              if (null == FSIBManager)
              {
                FSIBManager = new TSIBFileManager();
              }
              if (Borland.Vcl.Units.SysUtils.FileExists(lang_name))
              {
                AComponent.LoadAllFromBinaryFile(lang_name);
              }
            }
            else
            {
              AComponent.LoadAllFromFile(lang_name, true);
            }
            // After a load, the file's language list, and the active language's name in it, are
            // taken into the dispatcher. Only the fields are written, so other linked components are
            // not updated here.
            FLangNames.Assign(AComponent.FLangNames);
            FNumOfLanguages = AComponent.NumOfLanguages;
            if (FLangNames.Count >= FActiveLanguage) FLanguage = FLangNames.get_Strings(FActiveLanguage - 1);
          }
          else
          {
            AComponent.ActiveLanguage = FActiveLanguage;
          }
        }
        else
        {
          AComponent.ActiveLanguage = FActiveLanguage;
        }
        // Runs for every newly linked component, whichever path was taken above.
        AComponent.UpdateCurrentCharset();
      }
    }

    /// <summary>
    /// Removes only the first match, which is enough because AddReference never adds a component
    /// twice. A component that is not in the list is ignored.
    /// </summary>
    protected internal void RemovePossibleReference(TsiCustomLang AComponent)
    {
      int i;

      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
        if (object.Equals(FSIComponents.get_Items(i), AComponent))
        {
          FSIComponents.Delete(i);
          break;
        }
        i = i + 1;
      }
    }
    /// <summary>
    /// After streaming finishes, the base Loaded runs first, and then the stored Language name is
    /// applied.
    /// </summary>
    protected internal virtual void
    Loaded()
    {
      TComponentHelper.Loaded(this);
      this.SetLangNames(FLangNames);
      // A stored name that is found takes precedence over the streamed ActiveLanguage and is
      // applied as its 1-based position. An empty or unknown name leaves the active language
      // unchanged.
      if (!string.IsNullOrEmpty(FLanguage) && FLangNames.IndexOf(FLanguage) >= 0)
      {
        ActiveLanguage = FLangNames.IndexOf(FLanguage) + 1;
      }
    }

    void Borland.Vcl.IComponentEvents.Loaded()
    {
      this.Loaded();
    }

    /// <summary>
    /// Loads every linked component from one file, choosing the binary or text path by inspecting
    /// the file. Afterwards the dispatcher takes its settings from the first component and calls
    /// Loaded on each component.
    /// </summary>
    public void LoadAllFromFile(string AFileName)
    {
      int i;

      if (raltaLia.Units.raltaLia.siIsBinaryFile(AFileName))
      {
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
          ((TsiCustomLang)FSIComponents.get_Items(i)).LoadAllFromBinaryFile(AFileName);
          i = i + 1;
        }
      }
      else
      {
        // The text path parses the file once into the shared siGlobalMemIniFile. Each component's
        // LoadAllFromStream is then called with a null stream while that shared instance is set.
        // The finally block frees the instance and nulls it, even when the parse or a component
        // load throws.
        MemIni.Units.MemIni.siGlobalMemIniFile = new TsiMemIniFile("");
        try
        {
          MemIni.Units.MemIni.siGlobalMemIniFile.LoadFromFile(AFileName);
          i = 0;
          while (i <= FSIComponents.Count - 1)
          {
            ((TsiCustomLang)FSIComponents.get_Items(i)).LoadAllFromStream(null, true, true);
            i = i + 1;
          }
        }
        finally
        {
          MemIni.Units.MemIni.siGlobalMemIniFile.Free();
          MemIni.Units.MemIni.siGlobalMemIniFile = null;
        }
        // This runs after the shared file is released: each component runs ExcludeProperties and
        // then ChangeLanguage.
        i = 0;
        while (i <= FSIComponents.Count - 1)
        {
            ((TsiCustomLang)FSIComponents.get_Items(i)).ExcludeProperties();
            ((TsiCustomLang)FSIComponents.get_Items(i)).ChangeLanguage();
          i = i + 1;
        }
      }
      // The setters are used here, not the fields, so the first component's names and count are
      // pushed back out to every linked component. With no linked components, the dispatcher keeps
      // its own settings.
      if (FSIComponents.Count > 0)
      {
          this.LangNames = ((TsiCustomLang)FSIComponents.get_Items(0)).FLangNames;
          NumOfLanguages = ((TsiCustomLang)FSIComponents.get_Items(0)).NumOfLanguages;
      }

      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
          ((TsiCustomLang)this.FSIComponents.get_Items(i)).Loaded();
        i = i + 1;
      }
    }

    /// <summary>
    /// Every component writes to the same FileName with the same Delimiter, in list order.
    /// </summary>
    public void SaveAllToFile([In] string FileName,
                              [In] string Delimiter)
    {
      int i;

      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
        ((TsiCustomLang)FSIComponents.get_Items(i)).SaveAllToFile(FileName, Delimiter);
        i = i + 1;
      }
    }

    /// <summary>
    /// Each linked component is handed the same stream object in list order.
    /// </summary>
    public void LoadAllFromStream(TStream AStream)
    {
      int i;

      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
        ((TsiCustomLang)FSIComponents.get_Items(i)).LoadAllFromBinaryStream(AStream);
        i = i + 1;
      }
      // Only the fields are refreshed, from the first component. Nothing is pushed back to the
      // components, and Language is not recomputed.
      if (FSIComponents.Count > 0)
      {
          FNumOfLanguages = ((TsiCustomLang)FSIComponents.get_Items(0)).NumOfLanguages;
          FLangNames.Assign(((TsiCustomLang)FSIComponents.get_Items(0)).FLangNames);
      }
    }

    /// <summary>
    /// Every component is given the same binary file name, in list order.
    /// </summary>
    public void SaveAllToBinaryFile([In] string FileName)
    {
      int i;

      i = 0;
      while (i <= FSIComponents.Count - 1)
      {
        ((TsiCustomLang)(FSIComponents.get_Items(i))).SaveAllToBinaryFile(FileName);
        i = i + 1;
      }
    }

    // constructor and destructor
    public TsiLangDispatcher(Component AOwner)
    {
      // A new dispatcher starts with one language named "Language N1", which is both active and
      // default, and with the default language switched off.
      TComponentHelper.Create(this, AOwner);
      this.FSIComponents = new TList();
      this.FLangNames = new TStringList();
      FLangNames.Add("Language N1");
      FActiveLanguage = 1;
      FNumOfLanguages = 1;
      this.FTestModeInfo = new TTestModeInfo();
			this.FUseDefaultLanguage = false;
      this.FDefaultLanguage = 1;
    }

    /// <summary>
    /// The Disposed_ flag makes repeated calls do nothing.
    /// </summary>
    public new virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Clears each component's LangDispatcher before the list is freed. The loop walks
        // backwards, so it stays valid if clearing a link removes that component from this list.
        for (int i = FSIComponents.Count - 1; i >= 0; i--)
        {
          ((TsiCustomLang)FSIComponents.get_Items(i)).LangDispatcher = null;
        }

        FLangNames.Free();
        FSIComponents.Free();
        if (FSIBManager != null)
        {
          FSIBManager.Free();
        }
        FTestModeInfo.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    public bool get_TestMode()
    {
	  bool Result;
      Result = FTestMode;
      return Result;
    }

    public void set_TestMode(bool Value)
    {
      FTestMode = Value;
    }

    /// <summary>
    /// Always returns false, regardless of the TestMode value.
    /// </summary>
    public bool stored_TestMode()
    {
      bool Result;
      Result = false;
      return Result;
    }

    public int get_TestPercentage()
    {
      int Result;
      Result = FTestPercentage;
      return Result;
    }

    public void set_TestPercentage(int Value)
    {
      FTestPercentage = Value;
    }

    /// <summary>
    /// Always returns false, regardless of the TestPercentage value.
    /// </summary>
    public bool stored_TestPercentage()
    {
      bool Result;
      Result = false;
      return Result;
    }
    /// <summary>
    /// A 1-based language number. Setting it goes through the veto round in SetActiveLanguage.
    /// </summary>
    [Browsable(true)]
    public int ActiveLanguage
    {
      get
      {
        int Result;
        Result = FActiveLanguage;
        return Result;
      }
      [param: In]
      set
      {
        SetActiveLanguage(value);
      }
    }

    /// <summary>
    /// Setting this resizes LangNames to the new count and pushes the count to every component.
    /// </summary>
    [Browsable(true)]
    public int NumOfLanguages
    {
      get
      {
        int Result;
        Result = FNumOfLanguages;
        return Result;
      }
      [param: In]
      set
      {
        SetNumOfLanguages(value);
      }
    }
    /// <summary>
    /// The getter returns the dispatcher's own list. Setting the property copies the new names in
    /// rather than keeping the caller's object.
    /// </summary>
    [Browsable(true)]
    public TStrings LangNames
    {
      get
      {
        TStrings Result;
        Result = FLangNames;
        return Result;
      }
      [param: In]
      set
      {
        SetLangNames(value);
      }
    }
    /// <summary>
    /// Setting this checks the name against LangNames and can throw ELanguageError.
    /// </summary>
    [Browsable(true)]
    public string Language
    {
      get
      {
        string Result;
        Result = FLanguage;
        return Result;
      }
      [param: In]
      set
      {
        SetLanguage(value);
      }
    }
    /// <summary>
    /// Read by AddReference each time a component is linked at run time. Changing it does not
    /// reload components that are already linked.
    /// </summary>
    [Browsable(true),Borland.Vcl.TFileName]
    public string FileName
    {
      [return: Borland.Vcl.TFileName]
      get
      {
        string Result;
        Result = FFileName;
        return Result;
      }
      [param: In, Borland.Vcl.TFileName]
      set
      {
        SetFileName(value);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLinkToDispatcherEvent get_OnLinkToDispatcher()
    {
      TLinkToDispatcherEvent Result;
      Result = FOnLinkToDispatcher;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLinkToDispatcher([In] TLinkToDispatcherEvent Value)
    {
      SetOnLinkToDispatcher(Value);
    }

    /// <summary>
    /// Holds only one handler: add replaces whatever handler was there. Remove clears it only if
    /// the same delegate is currently set.
    /// </summary>
    public event TLinkToDispatcherEvent OnLinkToDispatcher
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnLinkToDispatcher(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)this.get_OnLinkToDispatcher() == (object)value)
        {
          this.set_OnLinkToDispatcher(null);
        }
      }
    }

    /// <summary>
    /// The setter replaces the object reference, and Dispose later frees whichever object is held
    /// at that point.
    /// </summary>
    [Browsable(true)]
    public TTestModeInfo TestModeInfo
    {
      get
      {
        TTestModeInfo Result;
        Result = FTestModeInfo;
        return Result;
      }
      set
      {
        FTestModeInfo = value;
      }
    }

		/// <summary>
		/// Pushed to every linked component only when the value actually changes.
		/// </summary>
		[Browsable(true),DefaultValue((short)0)]
		public bool UseDefaultLanguage
    {
      get
      {
        bool Result;
        Result = FUseDefaultLanguage;
        return Result;
      }
      [param: In]
      set
      {
        SetUseDefaultLanguage(value);
      }
    }

    /// <summary>
    /// Values outside 1 to NumOfLanguages are ignored by the setter.
    /// </summary>
    [DefaultValue(1),Browsable(true)]
    public int DefaultLanguage
    {
      get
      {
        int Result;
        Result = FDefaultLanguage;
        return Result;
      }
      [param: In]
      set
      {
        SetDefaultLanguage(value);
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLanguageChangingEvent get_OnLanguageChanging()
    {
      TLanguageChangingEvent Result;
      Result = FOnLanguageChanging;
      return Result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLanguageChanging([In] TLanguageChangingEvent Value)
    {
      SetOnLanguageChanging(Value);
    }

    /// <summary>
    /// Add replaces the single stored handler, and remove clears it only when it is the same
    /// delegate. This is the handler SetActiveLanguage asks before any component.
    /// </summary>
    public event TLanguageChangingEvent OnLanguageChanging
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnLanguageChanging(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)this.get_OnLanguageChanging() == (object)value)
        {
          this.set_OnLanguageChanging(null);
        }
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnLanguageChanged()
    {
      TNotifyEvent Result;
      Result = FOnLanguageChanged;
      return Result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLanguageChanged([In] TNotifyEvent Value)
    {
      SetOnLanguageChanged(Value);
    }
    /// <summary>
    /// Single-handler event, fired after a language change that no handler vetoed. Add and remove
    /// work as for the other events.
    /// </summary>
    public event TNotifyEvent OnLanguageChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnLanguageChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)this.get_OnLanguageChanged() == (object)value)
        {
          this.set_OnLanguageChanged(null);
        }
      }
    }

    /// <summary>
    /// These name members, like the rest of the component plumbing below, hand straight to
    /// TComponentHelper with this instance.
    /// </summary>
    [return: Borland.Vcl.TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    [return: Borland.Vcl.TComponentName]
    public string get_Name()
    {
      string Result;
      Result = this.GetName();
      return Result;
    }
    protected internal virtual void
    SetName([In] [Borland.Vcl.TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void Borland.Vcl.IComponentEvents.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    public void set_Name([In] [Borland.Vcl.TComponentName] string NewName)
    {
      this.SetName(NewName); ;
    }

    /// <summary>
    /// Reports whether the Name value should be stored, as TComponentHelper decides.
    /// </summary>
    public bool stored_Name() { return TComponentHelper.stored_Name(this);  }

    [return: Borland.Vcl.Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }
    /// <summary>
    /// An untyped value stored for the caller's own use. It is read and written through
    /// TComponentHelper.
    /// </summary>
    [Browsable(true),Borland.Vcl.Variant]
    public object Tag
    {
      [return: Borland.Vcl.Variant]
      get
      {
        object Result;
        Result = this.GetTag();
        return Result;
      }
      [param: Borland.Vcl.Variant]
      set
      {
        this.SetTag(value);
    }
    }

    protected internal void SetTag([Borland.Vcl.Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In, Borland.Vcl.TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void
    DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void
    GetChildren(TGetChildProc Proc,
                Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Borland.Vcl.IComponentEvents.GetChildren(Borland.Vcl.TGetChildProc Proc, Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual Component
    GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    Component Borland.Vcl.IComponentEvents.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual Component
    GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    Component Borland.Vcl.IComponentEvents.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual MarshalByRefObject
    GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void
    HandleDisposed(object Sender, System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void
    PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void Borland.Vcl.IComponentEvents.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void
    ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void Borland.Vcl.IComponentEvents.ReadState(Borland.Vcl.TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void
    SetDesigning(bool Value,
                 [DefaultParameterValue(true)] bool SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void
    SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void
    SetChildOrder(Component Child,
                  int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Borland.Vcl.IComponentEvents.SetChildOrder(Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void
    Updating()
    {
      TComponentHelper.Updating(this);
    }

    void Borland.Vcl.IComponentEvents.Updating()
    {
      this.Updating();
    }

    protected internal virtual void
    Updated()
    {
      TComponentHelper.Updated(this);
    }

    void Borland.Vcl.IComponentEvents.Updated()
    {
      this.Updated();
    }

    protected internal virtual void
    ValidateRename(Component AComponent,
                   [In] string CurName,
                   [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void
    ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.IComponentEvents.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void
    ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.IComponentEvents.ValidateInsert(Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void
    WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void Borland.Vcl.IComponentEvents.WriteState(Borland.Vcl.TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual Component GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return TComponentHelper.HasParent(this);
    }

    public void InsertComponent(Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(Component Value)
    {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In] [Borland.Delphi.IInterface] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [Borland.Delphi.IInterface] object I,
                                   Borland.Vcl.TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// Static forwards that act on the Instance passed in, not on this dispatcher.
    /// </summary>
    public static void ChangeComponentName(Component Instance,
                                           [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance,
                                          Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
    {
        this.AssignTo(Dest);
    }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Frees through TObjectHelper. This is separate from the Dispose override above, which unlinks
    /// the components.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
    public DelphiClassRef ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [CLSCompliant(false),ComVisible(false)]
    public partial class DispatcherClass : DelphiClassRef
    {
      /// <summary>
      /// Each class-reference object records the TsiLangDispatcher type handle.
      /// </summary>
      public DispatcherClass()
      {
        FInstanceTypeHandle = typeof(TsiLangDispatcher).TypeHandle;
      }

      /// <summary>
      /// Creates the shared Prototype and forces TsiLangDispatcher's static constructor to run,
      /// which in turn runs the raltaLia unit's initialization.
      /// </summary>
      static DispatcherClass()
      {
        Prototype = new TsiLangDispatcher.DispatcherClass();
        RuntimeHelpers.RunClassConstructor(typeof(TsiLangDispatcher).TypeHandle);
      }

      /// <summary>
      /// Builds a new dispatcher owned by AOwner, so a class reference can create instances without
      /// naming the type.
      /// </summary>
      public virtual object CreateDispatcher(Component AOwner)
      {
        return new TsiLangDispatcher(AOwner);
      }

      protected internal virtual void
      UpdateRegistry(bool Register,
                     [In] string ClassID,
                     [In] string ProgID)
      {
          TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }

    /// <summary>
    /// Makes sure the raltaLia unit's static constructor has run before any dispatcher is used.
    /// </summary>
    static TsiLangDispatcher()
    {
      RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// The class-level queries below take a DispatcherClass reference rather than an instance, and
    /// cast it to DelphiClassRef for TObjectHelper.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(TsiLangDispatcher.DispatcherClass Self)
    {
      return TObjectHelper.ClassName((DelphiClassRef)Self);
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TsiLangDispatcher.DispatcherClass Self,
                                   [In] string Name)
    {
      return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
    }

    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
    public static DelphiClassRef ClassParent(TsiLangDispatcher.DispatcherClass Self)
    {
      return TObjectHelper.ClassParent((DelphiClassRef)Self);
    }

    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(TsiLangDispatcher.DispatcherClass Self)
    {
      return TObjectHelper.ClassInfo((DelphiClassRef)Self);
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TsiLangDispatcher.DispatcherClass Self,
                                    DelphiClassRef AClass)
    {
      return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
    }

    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo
    MethodAddress(TsiLangDispatcher.DispatcherClass Self,
                  [In] string AName)
    {
      return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TsiLangDispatcher.DispatcherClass Self,
                                    System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
    }

  }
}
