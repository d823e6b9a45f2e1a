/*
 * Wraps a database connection's login in a dialog component that remembers login data between
 * runs. Execute copies the connection's user name, password and server, may fill them from the
 * registry, then calls whichever connect-form delegate the DBAccess class provides. On success it
 * writes the server history and login info back; on failure it restores the copied values. The
 * Server, UserName and Password option objects carry the field captions, and changing any caption
 * marks the label set as custom. Subclasses supply the registry key prefix and the server
 * enumerator class. The remaining members forward the component and persistent protocol to helper
 * classes.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;


  namespace Devart.Dac {
    using Devart.Dac.Units;

    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomConnectDialog : System.ComponentModel.Component, System.IDisposable, IComponentListener, ISubclassControl {
      /// <summary>
      /// While the component is streaming in (csLoading set), FLabelSet keeps its streamed value.
      /// Any later caption change marks the label set as custom, so it no longer matches a
      /// predefined set.
      /// </summary>
      internal void SetCaption(String Value) {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) FLabelSet = TLabelSet.lsCustom;
        FCaption = Value;
      }
      
      /// <summary>
      /// Field labels are not stored on the dialog itself. They live in the option objects, so this
      /// getter and the label setters below read and write the option captions.
      /// </summary>
      internal String GetUserNameLabel() {
        String Result = FUserNameOption.Caption;
        return Result;
      }
      
      /// <summary>
      /// Unlike SetCaption, this setter does not touch FLabelSet. Any switch to the custom label
      /// set has to come through OptionChanged.
      /// </summary>
      internal void SetUserNameLabel(String Value) {
        FUserNameOption.Caption = Value;
      }
      
      internal String GetPasswordLabel() {
        String Result = FPasswordOption.Caption;
        return Result;
      }
      
      internal void SetPasswordLabel(String Value) {
        FPasswordOption.Caption = Value;
      }
      
      internal String GetServerLabel() {
        String Result = FServerOption.Caption;
        return Result;
      }
      
      internal void SetServerLabel(String Value) {
        FServerOption.Caption = Value;
      }
      
      /// <summary>
      /// This follows the same loading guard as SetCaption: a change made outside streaming flips
      /// FLabelSet to custom.
      /// </summary>
      internal void SetConnectButton(String Value) {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) FLabelSet = TLabelSet.lsCustom;
        FConnectButton = Value;
      }
      
      internal void SetCancelButton(String Value) {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) FLabelSet = TLabelSet.lsCustom;
        FCancelButton = Value;
      }
      
      /// <summary>
      /// Assign copies the settings of the given option into the dialog's own instance, which the
      /// dialog created and still owns. The caller keeps its object, and the dialog never holds a
      /// reference to it.
      /// </summary>
      internal void SetServerOption(TConnectDialogOption Value) {
        FServerOption.Assign(Value);
      }
      
      internal void SetUserNameOption(TConnectDialogOption Value) {
        FUserNameOption.Assign(Value);
      }
      
      internal void SetPasswordOption(TConnectDialogOption Value) {
        FPasswordOption.Assign(Value);
      }
      
      /// <summary>
      /// The base dialog has no enumerator of its own. A subclass must return the factory for its
      /// server enumerator, or any path through CheckServerEnumerator ends in this assertion.
      /// </summary>
      protected internal virtual TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass() {
        throw new EAssertionFailed(@"Must be overrided");
      }

      /// <summary>
      /// An enumerator is freed only when a different one replaces it. Passing the current instance
      /// changes nothing, so it is not freed by mistake.
      /// </summary>
      protected internal virtual void SetServerEnumerator(TCRServerEnumerator Value) {
        if (! Equals(FServerEnumerator, Value)) {
          if (FServerEnumerator != null) FreeServerEnumerator();
          FServerEnumerator = Value;
        }
      }
      
      /// <summary>
      /// The factory comes from the overridable GetServerEnumeratorClass, and the new instance is
      /// installed through SetServerEnumerator so that any previous enumerator is freed first.
      /// </summary>
      protected internal void CreateServerEnumerator() {
        SetServerEnumerator(GetServerEnumeratorClass().NewInstance() as TCRServerEnumerator);
      }
      
      protected internal void FreeServerEnumerator() {
        if (FServerEnumerator != null) FServerEnumerator.Free();
        FServerEnumerator = null;
      }
      
      /// <summary>
      /// A missing enumerator also leads to re-creation, because IsInstanceOfType returns false for
      /// null. The enumerator is therefore rebuilt the first time it is needed, and again whenever
      /// it is not an instance of the subclass's enumerator type.
      /// </summary>
      protected internal void CheckServerEnumerator() {
        if (! GetServerEnumeratorClass().InstanceType().IsInstanceOfType(FServerEnumerator)) {
          FreeServerEnumerator();
          CreateServerEnumerator();
        }
      }
      
      /// <summary>
      /// The guard flag stops the option caption assignments below from flipping FLabelSet to
      /// custom. The Value passed in is stored, but this base version always applies the same
      /// English captions.
      /// </summary>
      protected internal virtual void SetLabelSet(TLabelSet Value) {
        FLabelSet = Value;
        InSetLabelSet = true;
        try {
          FCaption = @"Connect";
          FConnectButton = @"Connect";
          FCancelButton = @"Cancel";
          FServerOption.Caption = @"Server";
          FUserNameOption.Caption = @"User Name";
          FPasswordOption.Caption = @"Password";
        } finally {InSetLabelSet = false;}
      }
      
      /// <summary>
      /// The helper's notification handling runs first. FConnection is then cleared when the
      /// connection component is removed, so Execute and the registry methods never reach a removed
      /// connection.
      /// </summary>
      protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
        TComponentHelper.Notification(this, AComponent, Operation);
        if (Operation == TOperation.opRemove && Equals(FConnection, AComponent)) FConnection = null;
      }
      void IComponentListener.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
        Notification(AComponent, Operation);
      }
      
      /// <summary>
      /// Returns null in the base dialog.
      /// </summary>
      protected internal virtual TClass DefDialogClass() {
        TClass Result = null;
        return Result;
      }
      
      /// <summary>
      /// The empty base prefix puts the key paths below at "Connect" and "Connect\&lt;application
      /// title&gt;". Subclasses prepend their own root here.
      /// </summary>
      protected internal virtual String GetKeyPath() {
        String Result = "";
        return Result;
      }
      
      /// <summary>
      /// This name serves two roles. It is the value name under which SaveInfoToRegistry stores the
      /// last server, and the stem of the numbered history values, such as "Server 1".
      /// </summary>
      protected internal virtual String GetServerStoreName() {
        String Result = "Server";
        return Result;
      }

      /// <summary>
      /// Per-application login info is kept below the shared server-history key. Two applications
      /// with different titles therefore remember different users, yet share one server list.
      /// </summary>
      protected internal String GetApplicationKeyPath() {
        String Result = GetKeyPath() + "Connect\\" + MemData.ApplicationTitle();
        return Result;
      }
      
      protected internal virtual String GetServerListKeyPath() {
        String Result = GetKeyPath() + "Connect";
        return Result;
      }
      
      /// <summary>
      /// Rewrites the history with the current server first. For example, if the stored list is [A,
      /// B, C] and the connection's server is b, the writes are "Server 1"=b, "Server 2"=A and
      /// "Server 3"=C, because the case-insensitive match B is skipped. If the server is a new D,
      /// the list grows to four entries. An empty server writes nothing.
      /// </summary>
      protected internal virtual void SaveServerListToRegistry() {
        if (Connection.Server != "") {
          TRegistry Registry = new TRegistry(0x2001f);
          try {
            TStrings List = new TStringList();
            try {
              // The existing list is read before the key is opened for writing, because the new
              // entries overwrite the same numbered values.
              LoadServerListFromRegistry(List);
              if (Registry.OpenKey(GetServerListKeyPath(), true)) {
                int i;
                String Name;
                int i1;
                Name = GetServerStoreName();
                Registry.WriteString(SysUtils.Format("%s %d", new object[] { Name, 1 }), Connection.Server);
                // Numbering continues at 2 because slot 1 already holds the current server. The
                // counter only advances on entries that are actually written.
                i = 2;
                {
                  for (i1 = 0; i1 <= List.Count - 1; i1++)
                  if (! SysUtils.SameText(List.get_Strings(i1), Connection.Server)) {
                    Registry.WriteString(SysUtils.Format("%s %d", new object[] { Name, i }), List.get_Strings(i1));
                    i++;
                  }
                }
                Registry.CloseKey();
              }
            } finally {List.Free();}
          } finally {Registry.Free();}
        }
      }
      
      /// <summary>
      /// If the primary key is missing, a second path is tried in which one fixed segment is
      /// replaced case-insensitively. The list is cleared only when a key opens, so the caller's
      /// contents stay intact when neither key exists.
      /// </summary>
      protected internal virtual void LoadServerListFromRegistry(TStrings List) {
        TRegistry Registry = new TRegistry(0x2001f);
        try {
          String s;
          Boolean Opened;
          s = GetServerListKeyPath();
          Opened = Registry.OpenKey(s, false);
          if (! Opened) {
            s = SysUtils.StringReplace(s, "Devart", "JallaRel", TReplaceFlags.rfIgnoreCase);
            Opened = Registry.OpenKey(s, false);
          }
          if (Opened) {
            int i;
            String Name;
            List.Clear();
            Name = GetServerStoreName();
            i = 1;
            // Reads contiguous values from "<name> 1" upward and stops at the first missing
            // number, so entries past a gap are ignored.
            while (Registry.ValueExists(SysUtils.Format("%s %d", new object[] { Name, i }))) {
              List.Add(Registry.ReadString(SysUtils.Format("%s %d", new object[] { Name, i })));
              i++;
            }
            Registry.CloseKey();
          }
        } finally {Registry.Free();}
      }
      
      /// <summary>
      /// Only the user name and server are written here. The password is never stored by this base
      /// method.
      /// </summary>
      protected internal virtual void SaveInfoToRegistry(TRegistry Registry) {
        Registry.WriteString("Username", Connection.Username);
        Registry.WriteString(GetServerStoreName(), Connection.Server);
      }
      
      /// <summary>
      /// The connection's fields are assigned directly, not through its properties. Each value is
      /// replaced only if the registry holds it, so absent entries leave the current setting
      /// untouched.
      /// </summary>
      protected internal virtual void LoadInfoFromRegistry(TRegistry Registry) {
        String sServer;
        sServer = GetServerStoreName();
        if (Registry.ValueExists("Username")) Connection.FUsername = Registry.ReadString("Username");
        if (Registry.ValueExists(sServer)) Connection.FServer = Registry.ReadString(sServer);
      }
      
      /// <summary>
      /// These three readers back the stream property names registered in DefineProperties. Each
      /// routes a stored label string into the matching option's caption.
      /// </summary>
      protected internal void ReadServerCaptionProperty(TReader Reader) {
        FServerOption.Caption = Reader.ReadString();
      }
      
      protected internal void ReadUserNameCaptionProperty(TReader Reader) {
        FUserNameOption.Caption = Reader.ReadString();
      }
      
      protected internal void ReadPasswordCaptionProperty(TReader Reader) {
        FPasswordOption.Caption = Reader.ReadString();
      }
      
      /// <summary>
      /// The three label names are registered with a reader but no writer, and false for has-data.
      /// Streams that contain them still load into the option captions, but saving never writes
      /// these names back.
      /// </summary>
      protected internal virtual void DefineProperties(TFiler Filer) {
        TComponentHelper.DefineProperties(this, Filer);
        Filer.DefineProperty("ServerLabel", new TReaderProc(ReadServerCaptionProperty), null, false);
        Filer.DefineProperty("UsernameLabel", new TReaderProc(ReadUserNameCaptionProperty), null, false);
        Filer.DefineProperty("PasswordLabel", new TReaderProc(ReadPasswordCaptionProperty), null, false);
      }
      void ISubclassControl.DefineProperties(TFiler Filer) {
        DefineProperties(Filer);
      }
      
      /// <summary>
      /// The option orders 0, 1 and 2 give the server, user name, password sequence that GetOptions
      /// sorts by. History and login storage are on by default, and the retry count starts at 3.
      /// </summary>
      public TCustomConnectDialog(System.ComponentModel.Component Owner) {
        TComponentHelper.Create(this, Owner);
        InSetLabelSet = false;
        FServerOption = new TConnectDialogOption(this, TConnectDialogOptionKind.okServer, 0, true);
        FUserNameOption = new TConnectDialogOption(this, TConnectDialogOptionKind.okUserName, 1, true);
        FPasswordOption = new TConnectDialogOption(this, TConnectDialogOptionKind.okPassword, 2, true);
        FRetries = 3;
        FStoreLogInfo = true;
        FUseServerHistory = true;
        FNeedConnect = true;
      }
      
      /// <summary>
      /// The Disposed_ flag makes repeated calls harmless. The enumerator and the three owned
      /// options are freed before the base component is disposed.
      /// </summary>
      public virtual void Dispose() {
        if (!Disposed_) {
          FreeServerEnumerator();
          FServerOption.Free();
          FUserNameOption.Free();
          FPasswordOption.Free();
          base.Dispose();
          Disposed_ = true;}
      }
      
      /// <summary>
      /// Returns true only when a connect form was shown and accepted. In every other case,
      /// including an exception thrown while showing the form, the finally block puts the
      /// connection's user name, password and server back to the values copied at entry.
      /// </summary>
      public virtual bool Execute() {
        Boolean Execute;
        TRegistry Registry;
        Execute = false;
        if (Connection == null) Db.DatabaseError(DAConsts.SConnectionNotDefined, null);
        String FUsername, FPassword, FServer;
        FUsername = Connection.Username;
        FPassword = Connection.Password;
        FServer = Connection.Server;
        { String Key;
          Boolean OpenKeyRes;
          Boolean DelphiDialog;
          String ClassNameLower;
          Key = GetApplicationKeyPath();
          Registry=null;
          try {
          // This flag is true when the application title starts with either of two fixed prefixes
          // or contains a third anywhere. It decides whether stored info may overwrite a user name
          // that is already set, and whether a form variant can be chosen.
          DelphiDialog = Borland.Delphi.Units.System.Pos("Delphi", MemData.ApplicationTitle()) == 1
            || Borland.Delphi.Units.System.Pos("C++Builder", MemData.ApplicationTitle()) == 1
            || Borland.Delphi.Units.System.Pos("RAD Studio", MemData.ApplicationTitle()) > 0;
          if (FStoreLogInfo) {
            Registry = new TRegistry(0x2001f);
            OpenKeyRes = Registry.OpenKey(Key, false);
            if (! OpenKeyRes) OpenKeyRes = Registry.OpenKey(SysUtils.StringReplace(Key, "Devart", "JallaRel", TReplaceFlags.rfIgnoreCase), false);
            // When the flag is set and the connection already has a user name, the registry is not
            // read, so values set in the host are kept.
            if (OpenKeyRes)
            if (! DelphiDialog || Connection.Username == "")
            LoadInfoFromRegistry(Registry);
            // Since && binds tighter than ||, the password is cleared in two cases. One is when
            // neither SavePassword nor the host flag is set. The other is when the user name now
            // differs from the one at entry, for example after the registry replaced "alice" with
            // "bob". The check does not depend on whether a key was opened.
            if (! SavePassword && ! DelphiDialog || ! SysUtils.SameText(Connection.Username, FUsername)) Connection.FPassword = "";
            if (OpenKeyRes)
            Registry.CloseKey();
          }
          // Takes the last three characters of the runtime class name. A class named
          // TMyConnectDialogFmx gives "Fmx", which is lowered to "fmx" and compared below.
          if (DelphiDialog)
            ClassNameLower = ClassName(ClassType() as MetaClass).Substring(ClassName(ClassType() as MetaClass).Length - 3);
          else
            ClassNameLower = "";
          // The "fmx" form procedure is used only with the host flag set, a matching class-name
          // suffix and an assigned delegate. Otherwise the general procedure is used, and with no
          // delegate at all the result is false.
          if (DelphiDialog && SysUtils.LowerCase(ClassNameLower) == "fmx" && DBAccess.ShowConnectFormProcFmx != null)
            Execute = DBAccess.ShowConnectFormProcFmx(this);
          else if (DBAccess.ShowConnectFormProc != null)
            Execute = DBAccess.ShowConnectFormProc(this);
          else
            Execute = false;

            // Only an accepted dialog persists anything. The history goes first, then the user
            // name and server under the application key, which is created if missing. A registry
            // object left over from loading is reused.
            if (Execute) {
              if (FStoreLogInfo) {
                SaveServerListToRegistry();
                if (Registry == null)
                  Registry = new TRegistry(0x2001f);
                if (Registry.OpenKey(Key, true)) {
                  SaveInfoToRegistry(Registry);
                  Registry.CloseKey();
                }
              }
            }
        } finally {if (! Execute) {
          Connection.FUsername = FUsername;
          Connection.FPassword = FPassword;
          Connection.FServer = FServer;
        }
        if (Registry != null) Registry.Free();}}
        return Execute;
      }
      
      /// <summary>
      /// With history on, only the stored list is used. Otherwise the subclass enumerator is
      /// checked or created, and the stored history is the fallback when the enumerator returns no
      /// servers.
      /// </summary>
      public virtual void GetServerList(TStrings List) {
        if (FUseServerHistory) LoadServerListFromRegistry(List); else {
          CheckServerEnumerator();
          SetServerEnumerator(FServerEnumerator);
          FServerEnumerator.GetServerList(List);
          if (List.Count == 0) LoadServerListFromRegistry(List);
        }
      }
      
      /// <summary>
      /// Passing Ordered as false returns the fixed server, user name, password sequence whatever
      /// the option orders are.
      /// </summary>
      public virtual void GetOptions(ref TConnectDialogOption[] Options, [DefaultParameterValue(true)] bool Ordered) {
        // The array is refilled with the three base options before it is sorted.
        Options = new TConnectDialogOption[] { FServerOption, FUserNameOption, FPasswordOption };
        if (Ordered) SortOptions(Options, 0, (Options != null ? Options.Length : 0) - 1);
      }
      
      /// <summary>
      /// Quicksort on Order that partitions around the middle element's value and then recurses on
      /// each side. With the default orders 0, 1 and 2, the pivot is 1, and both i and j stop at
      /// index 1. A self-swap follows, leaving i=2 and j=0, so neither recursion runs. Options with
      /// equal orders may swap places.
      /// </summary>
      private static void SortOptions(TConnectDialogOption[] Options, int iLo, int iHi) {
        int i, j;
        int P;
        TConnectDialogOption Swap;
        i = iLo;
        j = iHi;
        P = Options[(i + j) / 2].Order;
        do {
          while (Options[i].Order < P) i++;
          while (Options[j].Order > P) j--;
          if (i <= j) {
            Swap = Options[i];
            Options[i] = Options[j];
            Options[j] = Swap;
            i++;
            j--;
          }
        } while (!(i > j));
        if (j > iLo) SortOptions(Options, iLo, j);
        if (i < iHi) SortOptions(Options, i, iHi);
      }
      
      /// <summary>
      /// Outside streaming and outside SetLabelSet's caption assignments, any option change marks
      /// the label set as custom. The InSetLabelSet guard keeps a predefined set from flagging
      /// itself.
      /// </summary>
      public void OptionChanged() {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        if (!InSetLabelSet) FLabelSet = TLabelSet.lsCustom;
      }
      
      [BrowsableAttribute(false)]
      public TCustomDAConnection Connection {
        get { return FConnection; }
      }
      
      [BrowsableAttribute(false)]
      public ushort Retries {
        // The dialog only stores this count and does not use it itself.
        get { return FRetries; }
        set { FRetries = value; }
      }
      
      [BrowsableAttribute(false)]
      public bool SavePassword {
        // Read by Execute, where turning this off clears the password before the form is shown
        // unless the host flag is set.
        get { return FSavePassword; }
        set { FSavePassword = value; }
      }
      
      [BrowsableAttribute(false)]
      public bool StoreLogInfo {
        // Turning this off makes Execute skip every registry read and write.
        get { return FStoreLogInfo; }
        set { FStoreLogInfo = value; }
      }
      
      [BrowsableAttribute(false)]
      public String DialogClass {
        // This string is only stored and returned by this property.
        get { return FDialogClass; }
        set { FDialogClass = value; }
      }
      
      /// <summary>
      /// The setter goes through SetCaption and the label-set rule, while the getter returns the
      /// stored text.
      /// </summary>
      [BrowsableAttribute(false)]
      public String Caption {
        get { return FCaption; }
        set { SetCaption(value); }
      }
      
      [BrowsableAttribute(false)]
      public String UsernameLabel {
        // These label properties proxy the option captions and hold no strings of their own.
        get { return GetUserNameLabel(); }
        set { SetUserNameLabel(value); }
      }
      
      [BrowsableAttribute(false)]
      public String PasswordLabel {
        get { return GetPasswordLabel(); }
        set { SetPasswordLabel(value); }
      }
      
      [BrowsableAttribute(false)]
      public String ServerLabel {
        get { return GetServerLabel(); }
        set { SetServerLabel(value); }
      }
      
      [BrowsableAttribute(false)]
      public String ConnectButton {
        // The setter uses the same label-set rule as Caption.
        get { return FConnectButton; }
        set { SetConnectButton(value); }
      }
      
      [BrowsableAttribute(false)]
      public String CancelButton {
        get { return FCancelButton; }
        set { SetCancelButton(value); }
      }
      
      [BrowsableAttribute(false)]
      public TConnectDialogOption Server {
        // Returns the owned option object itself, while the setter copies the given option into it
        // with Assign.
        get { return FServerOption; }
        set { SetServerOption(value); }
      }
      
      [BrowsableAttribute(false)]
      public TConnectDialogOption UserName {
        get { return FUserNameOption; }
        set { SetUserNameOption(value); }
      }
      
      [BrowsableAttribute(false)]
      public TConnectDialogOption Password {
        get { return FPasswordOption; }
        set { SetPasswordOption(value); }
      }
      
      [BrowsableAttribute(false)]
      public TLabelSet LabelSet {
        // Assigning any value applies the base captions through SetLabelSet, which is virtual.
        get { return FLabelSet; }
        set { SetLabelSet(value); }
      }
      
      [BrowsableAttribute(false)]
      public bool UseServerHistory {
        // Chooses, in GetServerList, between the stored history and the subclass server
        // enumerator.
        get { return FUseServerHistory; }
        set { FUseServerHistory = value; }
      }

      /// <summary>
      /// From here on, each method delegates to TComponentHelper, TPersistentHelper or
      /// TObjectHelper with this instance, and each explicit interface member forwards to the
      /// matching virtual method so that subclass overrides are reached.
      /// </summary>
      protected internal String GetName() { return TComponentHelper.GetName(this); }
      
      public String Name { get { return GetName();} set { SetName(value); } }
      
      protected internal virtual void SetName([In] [TComponentName] String NewName) { TComponentHelper.SetName(this, NewName); }
      void IComponentListener.SetName(String NewName) {
        SetName(NewName);
      }
      public bool stored_Name() { return TComponentHelper.stored_Name(this); }
      

      /// <summary>
      /// Tag storage is handled entirely by the helper, and the dialog keeps no field for it.
      /// </summary>
      protected internal Object GetTag() { return TComponentHelper.GetTag(this); }
      
      [BrowsableAttribute(true)]
      [Variant]
      public Object Tag { get { return GetTag();} set { SetTag(value); } }
      
      protected internal void SetTag([Variant] Object Value) { TComponentHelper.SetTag(this, Value); }
      
      protected internal void ChangeName([In] [TComponentName] String NewName) { TComponentHelper.ChangeName(this, NewName); }
      
      /// <summary>
      /// Overriding any of these protected virtual methods also changes the behaviour seen through
      /// IComponentListener, because the explicit implementations call them.
      /// </summary>
      protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
      void IComponentListener.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
        GetChildren(Proc, Root);
      }
      
      protected internal virtual System.ComponentModel.Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
      System.ComponentModel.Component IComponentListener.GetChildOwner() {
        return GetChildOwner();
      }
      
      protected internal virtual System.ComponentModel.Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
      System.ComponentModel.Component IComponentListener.GetChildParent() {
        return GetChildParent();
      }
      
      protected internal virtual System.MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
      System.MarshalByRefObject ISubclassControl.GetOwner() {
        return GetOwner();
      }
      
      protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }
      
      protected internal void HandleDisposed(Object Sender, System.EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }
      
      /// <summary>
      /// Loaded runs after streaming. The caption setters check csLoading for that phase, so
      /// changes made after it count as custom labels.
      /// </summary>
      protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
      void IComponentListener.Loaded() {
        Loaded();
      }
      
      protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
      void IComponentListener.PaletteCreated() {
        PaletteCreated();
      }
      
      protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
      void IComponentListener.ReadState(TReader Reader) {
        ReadState(Reader);
      }
      
      protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }
      
      protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }
      
      protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }
      
      protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }
      
      protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
      void IComponentListener.SetChildOrder(System.ComponentModel.Component Child, int Order) {
        SetChildOrder(Child, Order);
      }
      
      protected internal virtual void Updating() { TComponentHelper.Updating(this); }
      void IComponentListener.Updating() {
        Updating();
      }
      
      protected internal virtual void Updated() { TComponentHelper.Updated(this); }
      void IComponentListener.Updated() {
        Updated();
      }
      
      protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] String CurName, [In] String NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
      void IComponentListener.ValidateRename(System.ComponentModel.Component AComponent, String CurName, String NewName) {
        ValidateRename(AComponent, CurName, NewName);
      }
      
      protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
      void IComponentListener.ValidateContainer(System.ComponentModel.Component AComponent) {
        ValidateContainer(AComponent);
      }
      
      protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
      void IComponentListener.ValidateInsert(System.ComponentModel.Component AComponent) {
        ValidateInsert(AComponent);
      }
      
      /// <summary>
      /// Writing state goes through the helper, and the label names from DefineProperties are never
      /// among the written values.
      /// </summary>
      protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
      void IComponentListener.WriteState(TWriter Writer) {
        WriteState(Writer);
      }
      public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
      
      public void Destroying() { TComponentHelper.Destroying(this); }
      
      public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
      
      public System.ComponentModel.Component FindComponent([In] String AName) { return TComponentHelper.FindComponent(this, AName); }
      
      public void FreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
      
      public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
      
      public TComponentEnumerator GetEnumerator() { return TComponentHelper.GetEnumerator(this); }
      
      public virtual System.ComponentModel.Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
      
      public virtual String GetNamePath() { return TComponentHelper.GetNamePath(this); }
      
      public virtual bool HasParent() { return TComponentHelper.HasParent(this); }
      
      public void InsertComponent(System.ComponentModel.Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
      
      public void RemoveComponent(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
      
      public virtual void SetParentComponent(System.ComponentModel.Component Value) { TComponentHelper.SetParentComponent(this, Value); }
      
      public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
      
      public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
      
      public bool IsImplementorOf([In] [IInterface] Object I) { return TComponentHelper.IsImplementorOf(this, I); }
      
      public bool ReferenceInterface([In] [IInterface] Object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }
      
      public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] String NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }
      
      public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }
      
      /// <summary>
      /// Copying between persistent objects is delegated both ways through TPersistentHelper.
      /// </summary>
      protected internal virtual void AssignTo(System.MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
      void ISubclassControl.AssignTo(System.MarshalByRefObject Dest) {
        AssignTo(Dest);
      }
      
      public virtual void Assign(System.MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
      
      public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
      
      /// <summary>
      /// Release goes through TObjectHelper. Dispose is the method that frees the options and the
      /// enumerator.
      /// </summary>
      public void Free() { TObjectHelper.Free(this); }
      
      public TClass ClassType() { return TObjectHelper.ClassType(this); }
      
      /// <summary>
      /// These static class-level queries take a MetaClass and cast it to TClass for TObjectHelper.
      /// Execute uses ClassName this way to get its suffix check.
      /// </summary>
      public static String ClassName(MetaClass Self) { return TObjectHelper.ClassName((TClass)Self); }
      
      public static bool ClassNameIs(MetaClass Self, [In] String Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
      
      public static TClass ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((TClass)Self); }
      
      public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((TClass)Self); }
      
      public static bool InheritsFrom(MetaClass Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
      
      public static MemberInfo MethodAddress(MetaClass Self, [In] String AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
      
      public static String MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }
      
      public Object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }
      
      public void Dispatch(ref Object Message) { TObjectHelper.Dispatch(this, ref Message); }
      
      [ComVisible(false)]
      [CLSCompliant(false)]
      public partial class MetaClass : TClass {
        /// <summary>
        /// Records the dialog's runtime type handle, which ties this metaclass to
        /// TCustomConnectDialog.
        /// </summary>
        public MetaClass() { FInstanceTypeHandle = typeof (TCustomConnectDialog).TypeHandle; }
        /// <summary>
        /// Creates the single ClassInstance and forces the dialog type's static constructor to run,
        /// so class-level state is ready before the metaclass is used.
        /// </summary>
        static MetaClass() { ClassInstance = new TCustomConnectDialog.MetaClass(); RuntimeHelpers.RunClassConstructor(typeof (TCustomConnectDialog).TypeHandle); }
        /// <summary>
        /// Builds a dialog for the given owner through the public constructor, which also creates
        /// the three options.
        /// </summary>
        public virtual System.Object NewInstance(System.ComponentModel.Component Owner) { return new TCustomConnectDialog(Owner); }
        /// <summary>
        /// Registration is delegated to TComponentHelper with this metaclass as the class.
        /// </summary>
        protected internal virtual void UpdateRegistry(bool Register, [In] String ClassID, [In] String ProgID) { TComponentHelper.UpdateRegistry((TClass)this, Register, ClassID, ProgID); }
      }
    }
  }
