// The part of TsiCustomLang that the converted files lack: its fields (the Delphi class
// declaration) and the TComponent members that the other parts and the interfaces call.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MemIni;

namespace raltaLia
{
    public partial class TsiCustomLang
    {
        internal TsiLangDispatcher FLangDispatcher;
        /// <summary>
        /// The 1-based active language: ChangeLangForExtended reads slot FActLang - 1 of an item's
        /// texts, and UpdateCurrentCharset takes the character set of this language.
        /// </summary>
        internal int FActLang;
        /// <summary>
        /// The number of language slots each entry is given. NormalizeStrings pads or cuts every
        /// entry to this count, and BuildStringByOne writes this many slots.
        /// </summary>
        internal int FNumLang;
        internal int FPropForChange;
        /// <summary>
        /// The character that separates the name and texts of an entry. Changing it needs
        /// ChangeDelimOnStrs on each list, or the old entries split wrongly.
        /// </summary>
        internal byte FLangDelim;
        internal string FLanguage;
        internal string FVersion;
        internal TStringList FLangNames;
        internal TStringList FCaptions;
        internal TStringList FHints;
        internal TStringList FDisplayLabels;
        /// <summary>
        /// The source of both string collections. UpdateStrCollections rebuilds them from it and
        /// skips lines whose identifier is empty.
        /// </summary>
        internal TStringList FStrings;
        internal TStringList FFonts;
        internal TStringList FMultiLines;
        internal TStringList FOthers;
        internal TStringList FDlgsCaptions;
        internal TStringList FSystem;
        /// <summary>
        /// Its entry is keyed by the owner's class name, and its texts are names looked up in
        /// CHARSETSTR. GetCharsetForLanguage returns 1 when the list is null or empty, there is no
        /// owner, or no name matches.
        /// </summary>
        internal TStringList FCharSets;
        internal TStringList FCollections;
        internal TStringList FDoNotList;
        /// <summary>
        /// Matched both as a bare property name and as "Component.Property", so a bare name
        /// excludes that property on every component.
        /// </summary>
        internal TStringList FExProps;
        /// <summary>
        /// Type names translated line by line besides "TStrings" itself, which IsHandledTStrings
        /// always accepts.
        /// </summary>
        internal TStringList FStringsTypes;
        /// <summary>
        /// Matched only as "Component.Property".
        /// </summary>
        internal TStringList FSmartProps;
        internal TStringList FTmpStrings;
        internal TStrings FFixedLanguages;
        /// <summary>
        /// Filled by UpdateStrCollections with SortID 0.
        /// </summary>
        internal TsiStringsCollection FStringsColl;
        /// <summary>
        /// Filled with SortID set to FResourceLanguageIndex, ordering the items by that language's
        /// texts.
        /// </summary>
        internal TsiStringsCollection FLangStringsColl;
        /// <summary>
        /// Each item's Values holds only language texts with no leading name slot, which is why
        /// Slots is called with HasName false. Its Identifier is a path resolved from the owner.
        /// </summary>
        internal TsiExtendedItems FExtendedTranslations;
        internal TsiLangOptions FOptions;
        /// <summary>
        /// With ttGetDefault, ChangeLangForExtended falls back to the language 1 text when the
        /// active language's text is empty.
        /// </summary>
        internal TTranslateType FTranslateType;
        internal TCursor FChangingCursor;
        internal Component FFontsInfoHolder;
        internal bool FSysChange;
        internal bool FDontChange;
        internal bool FDontFireChanging;
        internal bool FSIBLoading;
        /// <summary>
        /// When set, IntExtractTranslation decodes each non-empty text from UTF-8 in its language's
        /// character set. UTF8EncodeDecode converts the stored lists between the two forms.
        /// </summary>
        internal bool FStoreAsUTF8;
        internal bool FRaiseExc;
        internal bool FNeedAllDlgs;
        internal bool FOverrideActionsValues;
        internal bool FOnInher;
        internal bool FHandleResourceStrings;
        /// <summary>
        /// Widened to int when it becomes the SortID of FLangStringsColl.
        /// </summary>
        internal ushort FResourceLanguageIndex;
        internal bool FDontHandleFonts;
        internal bool FTranslateExtendedFirst;
        internal bool FUseInheritedData;
        internal bool FUseDefaultLanguage;
        internal int FDefaultLanguage;
        internal bool FAutoSkipEmpties;
        internal TDFMDataChangedEvent FOnDFMDataChangedEvent;
        internal TLanguageChangingEvent FOnLanguageChanging;
        internal TNotifyEvent FOnChangeLanguage;
        internal string[] MyLocales;
        internal byte[] CS_Array;
        /// <summary>
        /// Kept in step with FActLang only when UpdateCurrentCharset is called.
        /// </summary>
        internal TFontCharset CurrentCharset;
        internal bool UsedInCPP;
        internal bool BlockLanguageChanging;
        internal bool DoNotEmptyStream;
        internal bool IgnoreRemoval;
        protected internal bool Disposed_;

        /// <summary>The active language, 1-based.</summary>
        public int ActiveLanguage { get { return FActLang; } set { SetActLang(value); } }
        public int NumOfLanguages { get { return FNumLang; } set { SetNumLang(value); } }
        public TStrings LangNames { get { return FLangNames; } set { SetLangNames(value); } }
        public string Language { get { return FLanguage; } set { SetLanguage(value); } }
        public byte LangDelim { get { return FLangDelim; } set { SetLangDelim(value); } }
        public TsiLangDispatcher LangDispatcher { get { return FLangDispatcher; } set { SetLangDispatcher(value); } }
        public TsiExtendedItems ExtendedTranslations { get { return FExtendedTranslations; } set { SetExtendedTranslations(value); } }
        public bool TranslateOwner { get { return GetTranslateOwner(); } }
        public bool StoreAsUTF8 { get { return FStoreAsUTF8; } set { SetStoreAsUTF8(value); } }
        public TNotifyEvent get_OnChangeLanguage() { return FOnChangeLanguage; }
        public void set_OnChangeLanguage(TNotifyEvent Value) { FOnChangeLanguage = Value; }
        /// <summary>
        /// Adding replaces any earlier handler rather than combining, so one handler at most is
        /// held. Removing clears it only when the same delegate is passed.
        /// </summary>
        public event TNotifyEvent OnChangeLanguage { add { FOnChangeLanguage = value; } remove { if (FOnChangeLanguage == value) FOnChangeLanguage = null; } }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            // A freed dispatcher or font holder is forgotten, so no reference to it is kept.
            TComponentHelper.Notification(this, AComponent, Operation);
            // Insertions are passed to the base helper and otherwise ignored.
            if (Operation == TOperation.opRemove)
            {
                if (AComponent == FLangDispatcher)
                    FLangDispatcher = null;
                if (AComponent == FFontsInfoHolder)
                    FFontsInfoHolder = null;
            }
        }

        /// <summary>
        /// The explicit interface members forward to the virtual methods, so overrides in
        /// descendants are reached when the component framework calls through IComponentEvents.
        /// Each default body delegates to TComponentHelper.
        /// </summary>
        void IComponentEvents.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
        protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
        void IComponentEvents.Loaded() { Loaded(); }
        protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentEvents.ReadState(TReader Reader) { ReadState(Reader); }
        protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentEvents.WriteState(TWriter Writer) { WriteState(Writer); }
        protected internal virtual void SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        void IComponentEvents.SetName(string NewName) { SetName(NewName); }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }
        protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentEvents.GetChildOwner() { return GetChildOwner(); }
        protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
        Component IComponentEvents.GetChildParent() { return GetChildParent(); }
        protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentEvents.PaletteCreated() { PaletteCreated(); }
        protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void IComponentEvents.SetChildOrder(Component Child, int Order) { SetChildOrder(Child, Order); }
        protected internal virtual void Updating() { TComponentHelper.Updating(this); }
        void IComponentEvents.Updating() { Updating(); }
        protected internal virtual void Updated() { TComponentHelper.Updated(this); }
        void IComponentEvents.Updated() { Updated(); }
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName) { ValidateRename(AComponent, CurName, NewName); }
        protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentEvents.ValidateContainer(Component AComponent) { ValidateContainer(AComponent); }
        protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IComponentEvents.ValidateInsert(Component AComponent) { ValidateInsert(AComponent); }
        protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        /// <summary>
        /// IPersistent calls follow the same forwarding. DefineProperties and GetOwner still use
        /// TComponentHelper.
        /// </summary>
        void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
        MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
        /// <summary>
        /// AssignTo alone uses TPersistentHelper, the persistent-level behaviour, not a
        /// component-level one.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
    }
}
