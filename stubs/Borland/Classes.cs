// Stand-in for the Delphi for .NET unit Borland.Vcl.Classes: TPersistentHelper and TComponentHelper
// (the class helpers over System.MarshalByRefObject and System.ComponentModel.Component), TStrings,
// TStringList, TList, TThreadList, TCollection, TCollectionItem, TOwnedCollection, the stream family,
// TThread, the filer classes, the interfaces the components implement, their class references and
// the unit class Borland.Vcl.Units.Classes. Only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Borland.Delphi;

namespace Borland.Vcl
{
    [Flags]
    public enum TComponentState
    {
        csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32,
        csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024
    }

    public enum TOperation { opInsert, opRemove }
    public enum TDuplicates { dupIgnore, dupAccept, dupError }
    public enum TSeekOrigin { soBeginning, soCurrent, soEnd }
    public enum TCollectionNotification { cnAdded, cnExtracting, cnDeleting }
    public enum TAlignment { taLeftJustify, taRightJustify, taCenter }

    public delegate void TNotifyEvent(object Sender);
    public delegate int TListSortCompare(object Item1, object Item2);
    public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);
    public delegate void TReaderProc(TReader Reader);
    public delegate void TWriterProc(TWriter Writer);
    public delegate void TGetChildProc(Component Child);

    /// <summary>Marks a string that holds a component name.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TComponentNameAttribute : Attribute { }

    public struct TShortCut
    {
        public ushort Value;
        public TShortCut(ushort AValue) { Value = AValue; }
        public static implicit operator ushort(TShortCut A) { return A.Value; }
        public static implicit operator TShortCut(ushort A) { return new TShortCut(A); }
    }

    public struct THelpContext
    {
        public int Value;
        public THelpContext(int AValue) { Value = AValue; }
        public static implicit operator int(THelpContext A) { return A.Value; }
        public static explicit operator THelpContext(int A) { return new THelpContext(A); }
    }

    public class EListError : Exception
    {
        public EListError(string Msg) : base(Msg) { }
    }

    /// <summary>Delphi TPersistent's virtual methods, implemented by persistent classes.</summary>
    public interface IPersistent
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public interface __n529e580687b6b2426e710764
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public interface ISubclassControl
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    /// <summary>Delphi TComponent's virtual methods, implemented by components.</summary>
    public interface IComponentEvents
    {
        void Notification(Component AComponent, TOperation Operation);
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    public interface __nee4b568280f14116b953c323
    {
        void Notification(Component AComponent, TOperation Operation);
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    public interface IComponentListener
    {
        void Notification(Component AComponent, TOperation Operation);
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    /// <summary>The designer a root component reports changes to. Nothing here runs a designer.</summary>
    public interface IDesignerNotify
    {
        void Modified();
        void Notification(MarshalByRefObject AnObject, TOperation Operation);
    }

    /// <summary>The site a component gets from its container (none outside a designer).</summary>
    public class TComponentSite : ISite
    {
        private readonly Component FComponent;
        public TComponentSite(Component AComponent) { FComponent = AComponent; }
        public IComponent Component { get { return FComponent; } }
        public IContainer Container { get { return null; } }
        public bool DesignMode { get { return (TComponentHelper.get_ComponentState(FComponent) & TComponentState.csDesigning) != 0; } }
        public string Name { get { return TComponentHelper.get_Name(FComponent); } set { TComponentHelper.SetName(FComponent, value); } }
        public object GetService(Type serviceType) { return null; }
    }

    /// <summary>Enumerates the components a component owns.</summary>
    public class TComponentEnumerator
    {
        private readonly Component FComponent;
        private int FIndex = -1;
        public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
        public Component Current { get { return TComponentHelper.get_Components(FComponent, FIndex); } }
        public bool MoveNext()
        {
            if (FIndex >= TComponentHelper.get_ComponentCount(FComponent) - 1) return false;
            FIndex++;
            return true;
        }
    }

    /// <summary>Delphi's TComponent is System.ComponentModel.Component here; this name is only written in casts.</summary>
    public abstract class TComponent : Component
    {
    }

    /// <summary>Base of actions a component can execute or update.</summary>
    public class TBasicAction : Component
    {
        public TNotifyEvent OnExecute;
        public TBasicAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }
        public virtual bool HandlesTarget(object Target) { return false; }
        public virtual void ExecuteTarget(object Target) { }
        public virtual void UpdateTarget(object Target) { }
        public virtual bool Execute()
        {
            if (OnExecute == null) return false;
            OnExecute(this);
            return true;
        }
    }

    /// <summary>Delphi TPersistent's methods for any MarshalByRefObject.</summary>
    public static class TPersistentHelper
    {
        public static void Create(MarshalByRefObject Self) { }

        /// <summary>Copies Source into Self: Source's AssignTo does the work.</summary>
        public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
        {
            if (Source != null)
            {
                IPersistent p = Source as IPersistent;
                if (p != null) { p.AssignTo(Self); return; }
                __n529e580687b6b2426e710764 q = Source as __n529e580687b6b2426e710764;
                if (q != null) { q.AssignTo(Self); return; }
            }
            AssignError(Source, Self);
        }

        /// <summary>TPersistent's own AssignTo knows no target: it fails.</summary>
        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
        {
            AssignError(Self, Dest);
        }

        private static void AssignError(object Source, object Dest)
        {
            string SourceName = Source == null ? "nil" : Source.GetType().Name;
            throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", SourceName, Dest == null ? "nil" : Dest.GetType().Name));
        }

        public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }

        public static MarshalByRefObject GetOwner(MarshalByRefObject Self) { return null; }

        /// <summary>The owner's name path, then the class name.</summary>
        public static string GetNamePath(MarshalByRefObject Self)
        {
            // Only the class name is returned here and the owner is never consulted. Delphi's
            // TPersistent.GetNamePath puts the owner's name path and a dot in front of the class
            // name whenever the owner reports a non-empty one.
            return Self == null ? "" : Self.GetType().Name;
        }

        /// <summary>The designer of the root owner: there is none outside the IDE.</summary>
        public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self)
        {
            MarshalByRefObject owner = OwnerOf(Self);
            return owner == null ? null : GetRootDesigner(owner);
        }

        internal static MarshalByRefObject OwnerOf(MarshalByRefObject Self)
        {
            IPersistent p = Self as IPersistent;
            if (p != null) return p.GetOwner();
            __n529e580687b6b2426e710764 q = Self as __n529e580687b6b2426e710764;
            return q == null ? null : q.GetOwner();
        }
    }

    /// <summary>
    /// Delphi TComponent's methods for any System.ComponentModel.Component: owner, owned components,
    /// name, tag, component state and free notifications, kept beside each component.
    /// </summary>
    public static class TComponentHelper
    {
        private sealed class Info
        {
            public Component Owner;
            public readonly List<Component> Components = new List<Component>();
            public readonly List<Component> FreeNotifies = new List<Component>();
            public string Name = "";
            public object Tag;
            public TComponentState State;
            public Component Parent;
            public bool Hooked;
        }

        private static readonly ConditionalWeakTable<Component, Info> FInfos = new ConditionalWeakTable<Component, Info>();

        private static Info InfoOf(Component C)
        {
            Info info = FInfos.GetValue(C, delegate { return new Info(); });
            if (!info.Hooked)
            {
                info.Hooked = true;
                C.Disposed += delegate (object Sender, EventArgs Args) { HandleDisposed(C, Sender, Args); };
            }
            return info;
        }

        // ---------------------------------------------------------------- dispatch to the overrides

        private static void DoNotification(Component C, Component AComponent, TOperation Operation)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).Notification(AComponent, Operation);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).Notification(AComponent, Operation);
            else if (C is IComponentListener) ((IComponentListener)C).Notification(AComponent, Operation);
            else Notification(C, AComponent, Operation);
        }

        private static void DoSetName(Component C, string NewName)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).SetName(NewName);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).SetName(NewName);
            else if (C is IComponentListener) ((IComponentListener)C).SetName(NewName);
            else SetName(C, NewName);
        }

        private static void DoValidateRename(Component C, Component AComponent, string CurName, string NewName)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).ValidateRename(AComponent, CurName, NewName);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).ValidateRename(AComponent, CurName, NewName);
            else if (C is IComponentListener) ((IComponentListener)C).ValidateRename(AComponent, CurName, NewName);
            else ValidateRename(C, AComponent, CurName, NewName);
        }

        private static void DoValidateInsert(Component C, Component AComponent)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).ValidateInsert(AComponent);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).ValidateInsert(AComponent);
            else if (C is IComponentListener) ((IComponentListener)C).ValidateInsert(AComponent);
        }

        private static void DoValidateContainer(Component C, Component AComponent)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).ValidateContainer(AComponent);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).ValidateContainer(AComponent);
            else if (C is IComponentListener) ((IComponentListener)C).ValidateContainer(AComponent);
            else ValidateContainer(C, AComponent);
        }

        internal static void DoLoaded(Component C)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).Loaded();
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).Loaded();
            else if (C is IComponentListener) ((IComponentListener)C).Loaded();
            else Loaded(C);
        }

        internal static void DoReadState(Component C, TReader Reader)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).ReadState(Reader);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).ReadState(Reader);
            else if (C is IComponentListener) ((IComponentListener)C).ReadState(Reader);
            else ReadState(C, Reader);
        }

        internal static void DoWriteState(Component C, TWriter Writer)
        {
            if (C is IComponentEvents) ((IComponentEvents)C).WriteState(Writer);
            else if (C is __nee4b568280f14116b953c323) ((__nee4b568280f14116b953c323)C).WriteState(Writer);
            else if (C is IComponentListener) ((IComponentListener)C).WriteState(Writer);
            else WriteState(C, Writer);
        }

        // ---------------------------------------------------------------- construction and ownership

        /// <summary>TComponent's constructor: the owner, when given, takes the component in.</summary>
        public static void Create(Component Self, Component AOwner)
        {
            InfoOf(Self);
            if (AOwner != null) InsertComponent(AOwner, Self);
        }

        /// <summary>Creates a component of class AClass owned by AOwner.</summary>
        public static Component CreateComponent(__na21253d601aa31a4612b438b AClass, Component AOwner)
        {
            Type t = AClass == null ? null : AClass.InstanceType();
            if (t == null) return null;
            return (Component)Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { AOwner }, null);
        }

        public static Component get_Owner(Component Self) { return Self == null ? null : InfoOf(Self).Owner; }
        public static Component GetOwner(Component Self) { return get_Owner(Self); }
        public static Component GetChildOwner(Component Self) { return null; }
        public static Component GetChildParent(Component Self) { return Self; }
        public static int get_ComponentCount(Component Self) { return InfoOf(Self).Components.Count; }

        public static Component get_Components(Component Self, int Index)
        {
            List<Component> list = InfoOf(Self).Components;
            if (Index < 0 || Index >= list.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            return list[Index];
        }

        public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Self); }

        public static void InsertComponent(Component Self, Component AComponent)
        {
            DoValidateContainer(AComponent, Self);
            Info info = InfoOf(AComponent);
            if (info.Owner != null) RemoveComponent(info.Owner, AComponent);
            if (info.Name != "") DoValidateRename(Self, AComponent, "", info.Name);
            InfoOf(Self).Components.Add(AComponent);
            info.Owner = Self;
            if ((InfoOf(Self).State & TComponentState.csDesigning) != 0) SetDesigning(AComponent, true, true);
            DoNotification(Self, AComponent, TOperation.opInsert);
        }

        public static void RemoveComponent(Component Self, Component AComponent)
        {
            DoNotification(Self, AComponent, TOperation.opRemove);
            InfoOf(Self).Components.Remove(AComponent);
            Info info = InfoOf(AComponent);
            if (info.Owner == Self) info.Owner = null;
        }

        public static Component FindComponent(Component Self, string AName)
        {
            if (Self == null || string.IsNullOrEmpty(AName)) return null;
            foreach (Component c in InfoOf(Self).Components)
                if (string.Equals(InfoOf(c).Name, AName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        /// <summary>TComponent's Notification: a removed component leaves the free-notification list and the owned components hear of it.</summary>
        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            Info info = InfoOf(Self);
            if (Operation == TOperation.opRemove && AComponent != null) RemoveFreeNotification(Self, AComponent);
            // Owned components are told from first to last, and AComponent itself is skipped.
            // Delphi's TComponent.Notification goes from the last owned component down to the
            // first and tells every one of them, AComponent included when it is owned here.
            foreach (Component c in info.Components.ToArray())
                if (c != AComponent) DoNotification(c, AComponent, Operation);
        }

        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (AComponent == null || AComponent == Self) return;
            Info a = InfoOf(AComponent), s = InfoOf(Self);
            // Here the link is skipped only when Self owns AComponent and has no owner itself, and
            // in that case csFreeNotification is not set. Delphi's FreeNotification skips only
            // when both components share the same non-nil owner. It sets csFreeNotification on
            // Self in every case, and its call back on AComponent flags that component too when
            // the link is new; here only Self gets the flag.
            if (a.Owner == Self && s.Owner == null) return;
            if (!a.FreeNotifies.Contains(Self)) a.FreeNotifies.Add(Self);
            if (!s.FreeNotifies.Contains(AComponent)) s.FreeNotifies.Add(AComponent);
            s.State |= TComponentState.csFreeNotification;
        }

        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            if (AComponent == null) return;
            InfoOf(Self).FreeNotifies.Remove(AComponent);
            InfoOf(AComponent).FreeNotifies.Remove(Self);
        }

        /// <summary>Runs when the component is disposed: TComponent's destructor.</summary>
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
        {
            Info info = InfoOf(Self);
            if ((info.State & TComponentState.csDestroying) == 0) Destroying(Self);
            foreach (Component c in info.FreeNotifies.ToArray())
            {
                InfoOf(c).FreeNotifies.Remove(Self);
                DoNotification(c, Self, TOperation.opRemove);
            }
            info.FreeNotifies.Clear();
            DestroyComponents(Self);
            if (info.Owner != null) RemoveComponent(info.Owner, Self);
        }

        public static void DestroyComponents(Component Self)
        {
            Info info = InfoOf(Self);
            while (info.Components.Count > 0)
            {
                Component c = info.Components[info.Components.Count - 1];
                // Each owned component leaves through RemoveComponent, so the owner gets opRemove
                // for every one of them. Delphi's DestroyComponents does that only for a component
                // with csFreeNotification, or when the owner is both designing and inline.
                // Otherwise it drops the component from the list without any notification.
                RemoveComponent(Self, c);
                c.Dispose();
            }
        }

        public static void Destroying(Component Self)
        {
            Info info = InfoOf(Self);
            if ((info.State & TComponentState.csDestroying) != 0) return;
            info.State |= TComponentState.csDestroying;
            foreach (Component c in info.Components.ToArray()) Destroying(c);
        }

        // ---------------------------------------------------------------- name, tag and state

        public static string get_Name(Component Self) { return Self == null ? "" : InfoOf(Self).Name; }
        public static string GetName(Component Self) { return get_Name(Self); }
        public static bool stored_Name(Component Self) { return get_Name(Self) != ""; }
        public static string GetNamePath(Component Self) { return get_Name(Self); }

        public static void SetName(Component Self, string NewName)
        {
            NewName = NewName ?? "";
            Info info = InfoOf(Self);
            if (info.Name == NewName) return;
            // An invalid name raises EConvertError here, and so does the duplicate name that
            // ValidateRename rejects. Delphi raises EComponentError in both cases.
            if (NewName != "" && !IsValidIdent(NewName))
                throw new EConvertError(string.Format("\"{0}\" is not a valid component name", NewName));
            if (info.Owner != null) DoValidateRename(info.Owner, Self, info.Name, NewName);
            else ValidateRename(Self, null, info.Name, NewName);
            ChangeName(Self, NewName);
        }

        private static bool IsValidIdent(string S)
        {
            if (!(char.IsLetter(S[0]) || S[0] == '_')) return false;
            foreach (char c in S) if (!(char.IsLetterOrDigit(c) || c == '_')) return false;
            return true;
        }

        public static void ChangeName(Component Self, string NewName) { InfoOf(Self).Name = NewName ?? ""; }
        public static void ChangeComponentName(Component Instance, string NewName) { DoSetName(Instance, NewName); }

        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
        {
            if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase)
                && NewName != "" && FindComponent(Self, NewName) != null)
                throw new EConvertError(string.Format("A component named {0} already exists", NewName));
        }

        public static void ValidateContainer(Component Self, Component AComponent) { DoValidateInsert(AComponent, Self); }
        public static void ValidateInsert(Component Self, Component AComponent) { }

        public static object GetTag(Component Self) { return InfoOf(Self).Tag; }
        public static void SetTag(Component Self, object Value) { InfoOf(Self).Tag = Value; }

        public static TComponentState get_ComponentState(Component Self) { return Self == null ? 0 : InfoOf(Self).State; }

        internal static void SetState(Component Self, TComponentState Flags, bool On)
        {
            Info info = InfoOf(Self);
            if (On) info.State |= Flags; else info.State &= ~Flags;
        }

        public static void Loaded(Component Self) { SetState(Self, TComponentState.csLoading, false); }

        public static void SetDesigning(Component Self, bool Value, bool SetChildren)
        {
            SetState(Self, TComponentState.csDesigning, Value);
            if (SetChildren)
                foreach (Component c in InfoOf(Self).Components.ToArray()) SetDesigning(c, Value, true);
        }

        public static void SetAncestor(Component Self, bool Value)
        {
            SetState(Self, TComponentState.csAncestor, Value);
            foreach (Component c in InfoOf(Self).Components.ToArray()) SetAncestor(c, Value);
        }

        public static void SetInline(Component Self, bool Value) { SetState(Self, TComponentState.csInline, Value); }
        public static void SetDesignInstance(Component Self, bool Value) { SetState(Self, TComponentState.csDesignInstance, Value); }
        public static void Updating(Component Self) { SetState(Self, TComponentState.csUpdating, true); }
        public static void Updated(Component Self) { SetState(Self, TComponentState.csUpdating, false); }
        public static void PaletteCreated(Component Self) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }

        // ---------------------------------------------------------------- children, parent and streaming

        /// <summary>TComponent streams no children of its own.</summary>
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }

        /// <summary>
        /// A parent given to SetParentComponent is stored and reported here for any component.
        /// Delphi's TComponent keeps none of its own: GetParentComponent gives nil, HasParent gives
        /// False and SetParentComponent does nothing unless a descendant such as TControl overrides
        /// them.
        /// </summary>
        public static Component GetParentComponent(Component Self) { return InfoOf(Self).Parent; }
        public static bool HasParent(Component Self) { return InfoOf(Self).Parent != null; }
        public static void SetParentComponent(Component Self, Component Value) { InfoOf(Self).Parent = Value; }
        public static void SetComponentParent(Component Instance, Component Parent) { SetParentComponent(Instance, Parent); }
        public static TComponentSite GetSiteObject(Component Self) { return new TComponentSite(Self); }

        public static void DefineProperties(Component Self, TFiler Filer) { }

        /// <summary>Reads the component's properties from the reader.</summary>
        public static void ReadState(Component Self, TReader Reader) { Reader.ReadData(Self); }

        /// <summary>Writes the component's properties to the writer.</summary>
        public static void WriteState(Component Self, TWriter Writer) { Writer.WriteData(Self); }

        // ---------------------------------------------------------------- actions and interfaces

        public static bool ExecuteAction(Component Self, TBasicAction Action)
        {
            if (Action == null || !Action.HandlesTarget(Self)) return false;
            Action.ExecuteTarget(Self);
            return true;
        }

        public static bool UpdateAction(Component Self, TBasicAction Action)
        {
            if (Action == null || !Action.HandlesTarget(Self)) return false;
            Action.UpdateTarget(Self);
            return true;
        }

        public static bool IsImplementorOf(Component Self, object I) { return I != null && ReferenceEquals(I, Self); }

        /// <summary>Asks for (opInsert) or drops (opRemove) free notification from the component behind I.</summary>
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
        {
            Component c = I as Component;
            if (c == null) return false;
            if (Operation == TOperation.opInsert) FreeNotification(c, Self); else RemoveFreeNotification(c, Self);
            return true;
        }

        /// <summary>COM class registration: components here are not registered with COM.</summary>
        public static void UpdateRegistry(__na21253d601aa31a4612b438b Self, bool Register, string ClassID, string ProgID) { }
    }

    // ==================================================================== TStrings / TStringList

    /// <summary>Delphi TStrings: a list of strings, each with an object, over abstract storage.</summary>
    public abstract class TStrings : MarshalByRefObject, IPersistent
    {
        private char FDelimiter = ',';
        private char FQuoteChar = '"';
        private char FNameValueSeparator = '=';
        private int FUpdateCount;

        protected internal abstract string Get(int Index);
        protected internal abstract int GetCount();
        public abstract void Insert(int Index, string S);
        public abstract void Delete(int Index);
        public abstract void Clear();
        protected internal virtual object GetObject(int Index) { return null; }
        protected internal virtual void PutObject(int Index, object AObject) { }

        protected internal virtual void Put(int Index, string S)
        {
            object o = GetObject(Index);
            Delete(Index);
            InsertObject(Index, S, o);
        }

        protected internal virtual void SetUpdateState(bool Updating) { }

        public int Count { get { return GetCount(); } }

        public string this[int Index] { get { return Get(Index); } set { Put(Index, value); } }
        public TStrings Strings { get { return this; } }
        public string get_Strings(int Index) { return Get(Index); }
        public void set_Strings(int Index, string Value) { Put(Index, Value); }
        public object get_Objects(int Index) { return GetObject(Index); }
        public void set_Objects(int Index, object Value) { PutObject(Index, Value); }

        public char Delimiter { get { return FDelimiter; } set { FDelimiter = value; } }
        public char QuoteChar { get { return FQuoteChar; } set { FQuoteChar = value; } }
        public char NameValueSeparator { get { return FNameValueSeparator; } set { FNameValueSeparator = value; } }

        public virtual int Add(string S)
        {
            int result = GetCount();
            Insert(result, S);
            return result;
        }

        public virtual int AddObject(string S, object AObject)
        {
            int result = Add(S);
            PutObject(result, AObject);
            return result;
        }

        public void Append(string S) { Add(S); }

        public virtual void InsertObject(int Index, string S, object AObject)
        {
            Insert(Index, S);
            PutObject(Index, AObject);
        }

        public virtual void AddStrings(TStrings Strings)
        {
            BeginUpdate();
            try
            {
                for (int i = 0; i < Strings.Count; i++) AddObject(Strings.Get(i), Strings.GetObject(i));
            }
            finally { EndUpdate(); }
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TStrings src = Source as TStrings;
            if (src == null) { TPersistentHelper.Assign(this, Source); return; }
            BeginUpdate();
            try
            {
                Clear();
                FDelimiter = src.FDelimiter;
                FQuoteChar = src.FQuoteChar;
                FNameValueSeparator = src.FNameValueSeparator;
                AddStrings(src);
            }
            finally { EndUpdate(); }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        protected internal virtual void DefineProperties(TFiler Filer) { }
        protected internal virtual MarshalByRefObject GetOwner() { return null; }
        void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
        void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }

        public void BeginUpdate()
        {
            if (FUpdateCount == 0) SetUpdateState(true);
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            FUpdateCount--;
            if (FUpdateCount == 0) SetUpdateState(false);
        }

        protected int UpdateCount { get { return FUpdateCount; } }

        protected internal virtual int CompareStrings(string S1, string S2)
        {
            return string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
        }

        public virtual int IndexOf(string S)
        {
            for (int i = 0; i < GetCount(); i++)
                if (CompareStrings(Get(i), S) == 0) return i;
            return -1;
        }

        public virtual int IndexOfName(string Name)
        {
            for (int i = 0; i < GetCount(); i++)
            {
                string s = Get(i);
                int p = s.IndexOf(FNameValueSeparator);
                if (p >= 0 && CompareStrings(s.Substring(0, p), Name) == 0) return i;
            }
            return -1;
        }

        public virtual int IndexOfObject(object AObject)
        {
            for (int i = 0; i < GetCount(); i++)
                if (Equals(GetObject(i), AObject)) return i;
            return -1;
        }

        public string get_Names(int Index)
        {
            string s = Get(Index);
            int p = s.IndexOf(FNameValueSeparator);
            return p >= 0 ? s.Substring(0, p) : "";
        }

        /// <summary>The value after the separator of the entry named Name, or "" when there is none.</summary>
        public string get_Values(string Name)
        {
            int i = IndexOfName(Name);
            return i >= 0 ? get_ValueFromIndex(i) : "";
        }

        /// <summary>Sets the entry named Name; an empty value deletes it.</summary>
        public void set_Values(string Name, string Value)
        {
            int i = IndexOfName(Name);
            if (!string.IsNullOrEmpty(Value))
            {
                if (i < 0) Add(Name + FNameValueSeparator + Value);
                else Put(i, Name + FNameValueSeparator + Value);
            }
            else if (i >= 0)
                Delete(i);
        }

        public string get_ValueFromIndex(int Index)
        {
            if (Index < 0) return "";
            string s = Get(Index);
            int p = s.IndexOf(FNameValueSeparator);
            return p >= 0 ? s.Substring(p + 1) : "";
        }

        public void set_ValueFromIndex(int Index, string Value)
        {
            if (!string.IsNullOrEmpty(Value))
            {
                if (Index < 0) Index = Add("");
                Put(Index, get_Names(Index) + FNameValueSeparator + Value);
            }
            else if (Index >= 0)
                Delete(Index);
        }

        public virtual void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            BeginUpdate();
            try
            {
                string s = Get(CurIndex);
                object o = GetObject(CurIndex);
                Delete(CurIndex);
                InsertObject(NewIndex, s, o);
            }
            finally { EndUpdate(); }
        }

        public virtual void Exchange(int Index1, int Index2)
        {
            BeginUpdate();
            try
            {
                string s = Get(Index1);
                object o = GetObject(Index1);
                Put(Index1, Get(Index2));
                PutObject(Index1, GetObject(Index2));
                Put(Index2, s);
                PutObject(Index2, o);
            }
            finally { EndUpdate(); }
        }

        /// <summary>The lines joined by CR LF, each one ended by it.</summary>
        public virtual string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < GetCount(); i++) sb.Append(Get(i)).Append("\r\n");
                return sb.ToString();
            }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    string s = value ?? "";
                    int start = 0;
                    while (start < s.Length)
                    {
                        int p = start;
                        while (p < s.Length && s[p] != '\r' && s[p] != '\n') p++;
                        Add(s.Substring(start, p - start));
                        if (p < s.Length && s[p] == '\r') p++;
                        if (p < s.Length && s[p] == '\n') p++;
                        start = p;
                    }
                }
                finally { EndUpdate(); }
            }
        }

        public string GetText() { return Text; }
        public void SetText(string Value) { Text = Value; }

        /// <summary>The items separated by Delimiter; an item holding a space, a control character, the delimiter or the quote is quoted.</summary>
        public string DelimitedText
        {
            get { return GetDelimitedText(FDelimiter, FQuoteChar); }
            set { SetDelimitedText(value, FDelimiter, FQuoteChar); }
        }

        /// <summary>DelimitedText with comma and double quote.</summary>
        public string CommaText
        {
            get { return GetDelimitedText(',', '"'); }
            set { SetDelimitedText(value, ',', '"'); }
        }

        private string GetDelimitedText(char Delim, char Quote)
        {
            int n = GetCount();
            if (n == 1 && Get(0) == "") return Quote.ToString() + Quote;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++)
            {
                string s = Get(i);
                bool quote = false;
                foreach (char c in s)
                    if (c <= ' ' || c == Delim || c == Quote) { quote = true; break; }
                if (quote) s = Quote + s.Replace(Quote.ToString(), new string(Quote, 2)) + Quote;
                if (i > 0) sb.Append(Delim);
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>Splits on Delim and on spaces outside quotes; quoted items keep their spaces and doubled quotes stand for one.</summary>
        private void SetDelimitedText(string Value, char Delim, char Quote)
        {
            BeginUpdate();
            try
            {
                Clear();
                string s = Value ?? "";
                int p = 0;
                while (p < s.Length && s[p] > '\0' && s[p] <= ' ') p++;
                while (p < s.Length)
                {
                    StringBuilder item = new StringBuilder();
                    if (s[p] == Quote)
                    {
                        p++;
                        while (p < s.Length)
                        {
                            if (s[p] == Quote)
                            {
                                if (p + 1 < s.Length && s[p + 1] == Quote) { item.Append(Quote); p += 2; continue; }
                                p++;
                                break;
                            }
                            item.Append(s[p++]);
                        }
                    }
                    else
                    {
                        while (p < s.Length && s[p] > ' ' && s[p] != Delim) item.Append(s[p++]);
                    }
                    Add(item.ToString());
                    while (p < s.Length && s[p] > '\0' && s[p] <= ' ') p++;
                    if (p < s.Length && s[p] == Delim)
                    {
                        if (p + 1 >= s.Length) Add("");
                        p++;
                        while (p < s.Length && s[p] > '\0' && s[p] <= ' ') p++;
                    }
                }
            }
            finally { EndUpdate(); }
        }

        public virtual void LoadFromStream(TStream Stream)
        {
            long n = Stream.Size - Stream.Position;
            byte[] buffer = new byte[n];
            Stream.ReadBuffer(buffer, (int)n);
            Text = DecodeText(buffer);
        }

        public virtual void SaveToStream(TStream Stream)
        {
            byte[] buffer = Encoding.Default.GetBytes(Text);
            Stream.WriteBuffer(buffer, buffer.Length);
        }

        public virtual void LoadFromFile(string FileName)
        {
            Text = DecodeText(File.ReadAllBytes(FileName));
        }

        public virtual void SaveToFile(string FileName)
        {
            File.WriteAllBytes(FileName, Encoding.Default.GetBytes(Text));
        }

        /// <summary>Text of a file: UTF-8 or UTF-16 when a byte order mark says so, else the ANSI code page.</summary>
        internal static string DecodeText(byte[] Buffer)
        {
            if (Buffer.Length >= 3 && Buffer[0] == 0xEF && Buffer[1] == 0xBB && Buffer[2] == 0xBF)
                return Encoding.UTF8.GetString(Buffer, 3, Buffer.Length - 3);
            if (Buffer.Length >= 2 && Buffer[0] == 0xFF && Buffer[1] == 0xFE)
                return Encoding.Unicode.GetString(Buffer, 2, Buffer.Length - 2);
            return Encoding.Default.GetString(Buffer);
        }

        public string[] ToStringArray()
        {
            string[] result = new string[GetCount()];
            for (int i = 0; i < result.Length; i++) result[i] = Get(i);
            return result;
        }

        public void Free() { TObjectHelper.Free(this); }
    }

    /// <summary>Delphi TStringList: TStrings in memory, optionally sorted, with duplicates control and change events.</summary>
    public class TStringList : TStrings
    {
        private readonly List<string> FStrings = new List<string>();
        private readonly List<object> FObjects = new List<object>();
        private bool FSorted;
        private bool FCaseSensitive;
        private TDuplicates FDuplicates = TDuplicates.dupIgnore;
        private bool FUpdating;

        public event TNotifyEvent OnChange;
        public event TNotifyEvent OnChanging;

        public TStringList() { }

        protected internal virtual void Changed()
        {
            if (!FUpdating && OnChange != null) OnChange(this);
        }

        protected internal virtual void Changing()
        {
            if (!FUpdating && OnChanging != null) OnChanging(this);
        }

        protected internal override void SetUpdateState(bool Updating)
        {
            if (Updating) Changing(); else { FUpdating = false; Changed(); }
            FUpdating = Updating;
        }

        protected internal override string Get(int Index)
        {
            CheckIndex(Index, FStrings.Count);
            return FStrings[Index];
        }

        protected internal override int GetCount() { return FStrings.Count; }

        protected internal override object GetObject(int Index)
        {
            CheckIndex(Index, FStrings.Count);
            return FObjects[Index];
        }

        protected internal override void Put(int Index, string S)
        {
            if (FSorted) throw new EListError("Operation not allowed on sorted list");
            CheckIndex(Index, FStrings.Count);
            Changing();
            FStrings[Index] = S;
            Changed();
        }

        protected internal override void PutObject(int Index, object AObject)
        {
            CheckIndex(Index, FStrings.Count);
            Changing();
            FObjects[Index] = AObject;
            Changed();
        }

        /// <summary>
        /// Errors of the string list raise EListError here: a bad index, a put or insert on a
        /// sorted list, and a refused duplicate. Delphi's TStringList raises EStringListError for
        /// each of these.
        /// </summary>
        private static void CheckIndex(int Index, int Count)
        {
            if (Index < 0 || Index >= Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
        }

        public override int Add(string S) { return AddObject(S, null); }

        public override int AddObject(string S, object AObject)
        {
            int result = 0;
            if (!FSorted)
                result = FStrings.Count;
            else if (Find(S, ref result))
            {
                switch (FDuplicates)
                {
                    case TDuplicates.dupIgnore: return result;
                    case TDuplicates.dupError: throw new EListError("String list does not allow duplicates");
                }
            }
            InsertItem(result, S, AObject);
            return result;
        }

        public override void Insert(int Index, string S) { InsertObject(Index, S, null); }

        public override void InsertObject(int Index, string S, object AObject)
        {
            if (FSorted) throw new EListError("Operation not allowed on sorted list");
            if (Index < 0 || Index > FStrings.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            InsertItem(Index, S, AObject);
        }

        protected internal virtual void InsertItem(int Index, string S, object AObject)
        {
            Changing();
            FStrings.Insert(Index, S ?? "");
            FObjects.Insert(Index, AObject);
            Changed();
        }

        public override void Delete(int Index)
        {
            CheckIndex(Index, FStrings.Count);
            Changing();
            FStrings.RemoveAt(Index);
            FObjects.RemoveAt(Index);
            Changed();
        }

        public override void Clear()
        {
            if (FStrings.Count == 0) return;
            Changing();
            FStrings.Clear();
            FObjects.Clear();
            Changed();
        }

        public override void Exchange(int Index1, int Index2)
        {
            CheckIndex(Index1, FStrings.Count);
            CheckIndex(Index2, FStrings.Count);
            Changing();
            string s = FStrings[Index1]; FStrings[Index1] = FStrings[Index2]; FStrings[Index2] = s;
            object o = FObjects[Index1]; FObjects[Index1] = FObjects[Index2]; FObjects[Index2] = o;
            Changed();
        }

        protected internal override int CompareStrings(string S1, string S2)
        {
            return string.Compare(S1, S2, FCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>Binary search of a sorted list: true when S is there; Index is its place or where it would go.</summary>
        public virtual bool Find(string S, ref int Index)
        {
            bool result = false;
            int l = 0, h = FStrings.Count - 1;
            while (l <= h)
            {
                int i = (l + h) >> 1;
                int c = CompareStrings(FStrings[i], S);
                if (c < 0) l = i + 1;
                else
                {
                    h = i - 1;
                    if (c == 0)
                    {
                        result = true;
                        if (FDuplicates != TDuplicates.dupAccept) l = i;
                    }
                }
            }
            Index = l;
            return result;
        }

        public override int IndexOf(string S)
        {
            if (!FSorted) return base.IndexOf(S);
            int i = 0;
            return Find(S, ref i) ? i : -1;
        }

        public bool Sorted
        {
            get { return FSorted; }
            set
            {
                if (FSorted == value) return;
                if (value) Sort();
                FSorted = value;
            }
        }

        public bool CaseSensitive
        {
            get { return FCaseSensitive; }
            set
            {
                if (FCaseSensitive == value) return;
                FCaseSensitive = value;
                if (FSorted) { FSorted = false; Sort(); FSorted = true; }
            }
        }

        public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }

        public virtual void Sort()
        {
            CustomSort(delegate (TStringList List, int Index1, int Index2)
            {
                return List.CompareStrings(List.FStrings[Index1], List.FStrings[Index2]);
            });
        }

        /// <summary>Quicksort with the given comparison of two positions.</summary>
        public virtual void CustomSort(TStringListSortCompare Compare)
        {
            if (FSorted || FStrings.Count <= 1) return;
            Changing();
            QuickSort(0, FStrings.Count - 1, Compare);
            Changed();
        }

        private void QuickSort(int L, int R, TStringListSortCompare SCompare)
        {
            int i, j, p;
            do
            {
                i = L;
                j = R;
                p = (L + R) >> 1;
                do
                {
                    while (SCompare(this, i, p) < 0) i++;
                    while (SCompare(this, j, p) > 0) j--;
                    if (i <= j)
                    {
                        if (i != j)
                        {
                            string s = FStrings[i]; FStrings[i] = FStrings[j]; FStrings[j] = s;
                            object o = FObjects[i]; FObjects[i] = FObjects[j]; FObjects[j] = o;
                        }
                        if (p == i) p = j; else if (p == j) p = i;
                        i++;
                        j--;
                    }
                } while (i <= j);
                if (L < j) QuickSort(L, j, SCompare);
                L = i;
            } while (i < R);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class StringListClassRef : DelphiClassRef
        {
            public static StringListClassRef _instance;

            static StringListClassRef()
            {
                _instance = new StringListClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TStringList).TypeHandle);
            }

            public StringListClassRef() { FInstanceTypeHandle = typeof(TStringList).TypeHandle; }
        }
    }

    /// <summary>A memory stream holding the bytes of a string (ANSI code page).</summary>
    public class TStringStream : TMemoryStream
    {
        public TStringStream(string AString)
        {
            byte[] b = Encoding.Default.GetBytes(AString ?? "");
            Write(b, 0, b.Length);
            Position = 0;
        }

        public string DataString { get { return Encoding.Default.GetString(Memory, 0, (int)Size); } }

        public void WriteString(string AString)
        {
            byte[] b = Encoding.Default.GetBytes(AString ?? "");
            Write(b, 0, b.Length);
        }

        public string ReadString(int Count)
        {
            int n = (int)Math.Min(Count, Size - Position);
            byte[] b = new byte[Math.Max(n, 0)];
            Read(b, 0, b.Length);
            return Encoding.Default.GetString(b);
        }
    }

    // ==================================================================== TList / TThreadList

    /// <summary>Delphi TList: a list of object references.</summary>
    public class TList
    {
        private readonly List<object> FList = new List<object>();

        public TList() { }

        private void CheckIndex(int Index)
        {
            if (Index < 0 || Index >= FList.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
        }

        public int Count
        {
            get { return FList.Count; }
            set
            {
                if (value < 0) throw new EListError(string.Format("List count out of bounds ({0})", value));
                while (FList.Count > value) Delete(FList.Count - 1);
                while (FList.Count < value) FList.Add(null);
            }
        }

        /// <summary>
        /// A capacity below Count is ignored here without any error. Delphi's TList raises
        /// EListError for it.
        /// </summary>
        public int Capacity
        {
            get { return FList.Capacity; }
            set { if (value >= FList.Count) FList.Capacity = value; }
        }

        public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }

        public object get_Items(int Index)
        {
            CheckIndex(Index);
            return FList[Index];
        }

        public void set_Items(int Index, object Item)
        {
            CheckIndex(Index);
            object old = FList[Index];
            if (ReferenceEquals(old, Item)) return;
            FList[Index] = Item;
            if (old != null) Notify(old, TListNotification.lnDeleted);
            if (Item != null) Notify(Item, TListNotification.lnAdded);
        }

        public int Add(object Item)
        {
            FList.Add(Item);
            if (Item != null) Notify(Item, TListNotification.lnAdded);
            return FList.Count - 1;
        }

        public void Insert(int Index, object Item)
        {
            if (Index < 0 || Index > FList.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            FList.Insert(Index, Item);
            if (Item != null) Notify(Item, TListNotification.lnAdded);
        }

        public void Delete(int Index)
        {
            CheckIndex(Index);
            object old = FList[Index];
            FList.RemoveAt(Index);
            if (old != null) Notify(old, TListNotification.lnDeleted);
        }

        public int Remove(object Item)
        {
            int result = IndexOf(Item);
            if (result >= 0) Delete(result);
            return result;
        }

        public object Extract(object Item)
        {
            int i = IndexOf(Item);
            if (i < 0) return null;
            object result = FList[i];
            FList.RemoveAt(i);
            Notify(result, TListNotification.lnExtracted);
            return result;
        }

        public int IndexOf(object Item)
        {
            for (int i = 0; i < FList.Count; i++)
                if (ReferenceEquals(FList[i], Item) || (Item is ValueType && Equals(FList[i], Item))) return i;
            return -1;
        }

        public virtual void Clear()
        {
            Count = 0;
            FList.Capacity = 0;
        }

        public void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            CheckIndex(CurIndex);
            if (NewIndex < 0 || NewIndex >= FList.Count) throw new EListError(string.Format("List index out of bounds ({0})", NewIndex));
            object item = FList[CurIndex];
            FList.RemoveAt(CurIndex);
            FList.Insert(NewIndex, item);
        }

        public void Exchange(int Index1, int Index2)
        {
            CheckIndex(Index1);
            CheckIndex(Index2);
            object o = FList[Index1]; FList[Index1] = FList[Index2]; FList[Index2] = o;
        }

        public object First() { return get_Items(0); }
        public object Last() { return get_Items(FList.Count - 1); }

        public void Pack() { FList.RemoveAll(delegate (object o) { return o == null; }); }

        /// <summary>Quicksort of the items with Compare.</summary>
        public void Sort(TListSortCompare Compare)
        {
            if (FList.Count > 1) QuickSort(0, FList.Count - 1, Compare);
        }

        private void QuickSort(int L, int R, TListSortCompare SCompare)
        {
            int i, j;
            do
            {
                i = L;
                j = R;
                object p = FList[(L + R) >> 1];
                do
                {
                    while (SCompare(FList[i], p) < 0) i++;
                    while (SCompare(FList[j], p) > 0) j--;
                    if (i <= j)
                    {
                        object t = FList[i]; FList[i] = FList[j]; FList[j] = t;
                        i++;
                        j--;
                    }
                } while (i <= j);
                if (L < j) QuickSort(L, j, SCompare);
                L = i;
            } while (i < R);
        }

        protected internal virtual void Notify(object Ptr, TListNotification Action) { }

        public void Free() { TObjectHelper.Free(this); }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ListFactoryBase : DelphiClassRef
        {
            public static ListFactoryBase Instance;
            public static ListFactoryBase Prototype;
            public static ListFactoryBase _instance;

            static ListFactoryBase()
            {
                Instance = Prototype = _instance = new ListFactoryBase();
                RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
            }

            public ListFactoryBase() { FInstanceTypeHandle = typeof(TList).TypeHandle; }
        }
    }

    public enum TListNotification { lnAdded, lnExtracted, lnDeleted }

    /// <summary>Delphi TThreadList: a TList behind a lock.</summary>
    public class TThreadList
    {
        private readonly TList FList = new TList();
        private TDuplicates FDuplicates = TDuplicates.dupIgnore;

        public TThreadList() { }

        public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }

        public TList LockList()
        {
            Monitor.Enter(FList);
            return FList;
        }

        public void UnlockList() { Monitor.Exit(FList); }

        public void Add(object Item)
        {
            LockList();
            try
            {
                if (FDuplicates == TDuplicates.dupAccept || FList.IndexOf(Item) < 0) FList.Add(Item);
                else if (FDuplicates == TDuplicates.dupError) throw new EListError("List does not allow duplicates");
            }
            finally { UnlockList(); }
        }

        public void Remove(object Item)
        {
            LockList();
            try { FList.Remove(Item); }
            finally { UnlockList(); }
        }

        public void Clear()
        {
            LockList();
            try { FList.Clear(); }
            finally { UnlockList(); }
        }

        public void Free() { TObjectHelper.Free(this); }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ThreadListBaseFactory : DelphiClassRef
        {
            public static ThreadListBaseFactory __nb235c1e93c71e7796b98d39c;
            public static ThreadListBaseFactory _instance;

            static ThreadListBaseFactory()
            {
                __nb235c1e93c71e7796b98d39c = _instance = new ThreadListBaseFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TThreadList).TypeHandle);
            }

            public ThreadListBaseFactory() { FInstanceTypeHandle = typeof(TThreadList).TypeHandle; }
        }
    }

    // ==================================================================== TCollection

    /// <summary>Delphi TCollectionItem: an item of a TCollection, created through its class reference.</summary>
    public class TCollectionItem : MarshalByRefObject, IPersistent
    {
        private TCollection FCollection;
        private int FID;

        public TCollectionItem(TCollection Collection) { SetCollection(Collection); }

        public TCollection Collection { get { return FCollection; } set { SetCollection(value); } }

        protected internal virtual void SetCollection(TCollection Value)
        {
            if (FCollection == Value) return;
            if (FCollection != null) FCollection.RemoveItem(this);
            if (Value != null) Value.InsertItem(this);
        }

        internal void SetCollectionField(TCollection Value, int ID)
        {
            FCollection = Value;
            if (Value != null) FID = ID;
        }

        public int ID { get { return FID; } }

        public int Index
        {
            get { return FCollection == null ? -1 : FCollection.IndexOfItem(this); }
            set
            {
                int cur = Index;
                if (cur >= 0 && cur != value) FCollection.MoveItem(cur, value);
            }
        }

        protected internal virtual string GetDisplayName() { return GetType().Name; }
        public string DisplayName { get { return GetDisplayName(); } }

        protected internal virtual void Changed(bool AllItems)
        {
            if (FCollection != null && FCollection.UpdateCount == 0)
                FCollection.Update(AllItems ? null : this);
        }

        public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        protected internal virtual void DefineProperties(TFiler Filer) { }
        protected internal virtual MarshalByRefObject GetOwner() { return FCollection; }
        void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
        void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }

        public string GetNamePath()
        {
            return FCollection == null ? GetType().Name : string.Format("{0}[{1}]", FCollection.GetNamePath(), Index);
        }

        public void Free()
        {
            SetCollection(null);
            TObjectHelper.Free(this);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class CollectionItemClassRef : DelphiClassRef
        {
            public static CollectionItemClassRef Instance;
            public static CollectionItemClassRef Prototype;
            public static CollectionItemClassRef _instance;

            static CollectionItemClassRef()
            {
                Instance = Prototype = _instance = new CollectionItemClassRef();
                RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
            }

            public CollectionItemClassRef() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }

            /// <summary>The virtual constructor: a new item of this class in Collection.</summary>
            public virtual object CreateInstance(TCollection Collection) { return CreateOf(Collection); }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class __n60825413b35711fca7359582 : CollectionItemClassRef
        {
            public static __n60825413b35711fca7359582 __nb235c1e93c71e7796b98d39c;

            static __n60825413b35711fca7359582()
            {
                __nb235c1e93c71e7796b98d39c = new __n60825413b35711fca7359582();
            }
        }
    }

    /// <summary>Delphi TCollection: items of one class reference, kept in order with IDs and update counting.</summary>
    public class TCollection : MarshalByRefObject, IPersistent
    {
        private readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
        private readonly TCollectionItem.CollectionItemClassRef FItemClass;
        private int FUpdateCount;
        private int FNextID;

        public TCollection(TCollectionItem.CollectionItemClassRef ItemClass) { FItemClass = ItemClass; }

        public TCollectionItem.CollectionItemClassRef ItemClass { get { return FItemClass; } }
        public int Count { get { return FItems.Count; } }
        protected internal int UpdateCount { get { return FUpdateCount; } }

        public TCollectionItem this[int Index] { get { return GetItem(Index); } set { SetItem(Index, value); } }
        public TCollectionItem get_Items(int Index) { return GetItem(Index); }
        public void set_Items(int Index, TCollectionItem Value) { SetItem(Index, Value); }

        protected internal TCollectionItem GetItem(int Index)
        {
            if (Index < 0 || Index >= FItems.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            return FItems[Index];
        }

        protected internal void SetItem(int Index, TCollectionItem Value) { GetItem(Index).Assign(Value); }

        /// <summary>A new item of ItemClass, at the end.</summary>
        public TCollectionItem Add()
        {
            TCollectionItem result = (TCollectionItem)FItemClass.CreateInstance(this);
            Added(result);
            return result;
        }

        public TCollectionItem Insert(int Index)
        {
            TCollectionItem result = Add();
            result.Index = Index;
            return result;
        }

        protected internal virtual void Added(TCollectionItem Item) { }

        internal void InsertItem(TCollectionItem Item)
        {
            // Items of any class are accepted here. Delphi's TCollection.InsertItem raises
            // EListError when the item is not of the collection's ItemClass.
            FItems.Add(Item);
            Item.SetCollectionField(this, FNextID++);
            Notify(Item, TCollectionNotification.cnAdded);
            Changed();
        }

        internal void RemoveItem(TCollectionItem Item)
        {
            Notify(Item, TCollectionNotification.cnExtracting);
            FItems.Remove(Item);
            Item.SetCollectionField(null, 0);
            Changed();
        }

        internal int IndexOfItem(TCollectionItem Item) { return FItems.IndexOf(Item); }

        internal void MoveItem(int CurIndex, int NewIndex)
        {
            TCollectionItem item = FItems[CurIndex];
            FItems.RemoveAt(CurIndex);
            // A NewIndex outside the list is clamped to the first or last place here. Delphi moves
            // collection items through TList.Move, which raises EListError for such an index.
            if (NewIndex < 0) NewIndex = 0;
            if (NewIndex > FItems.Count) NewIndex = FItems.Count;
            FItems.Insert(NewIndex, item);
            Changed();
        }

        public void Delete(int Index)
        {
            TCollectionItem item = GetItem(Index);
            Notify(item, TCollectionNotification.cnDeleting);
            item.Free();
        }

        public TCollectionItem FindItemID(int ID)
        {
            foreach (TCollectionItem item in FItems) if (item.ID == ID) return item;
            return null;
        }

        public virtual void Clear()
        {
            if (FItems.Count == 0) return;
            BeginUpdate();
            try
            {
                while (FItems.Count > 0) Delete(FItems.Count - 1);
            }
            finally { EndUpdate(); }
        }

        public virtual void BeginUpdate() { FUpdateCount++; }

        public virtual void EndUpdate()
        {
            FUpdateCount--;
            Changed();
        }

        protected internal void Changed()
        {
            if (FUpdateCount == 0) Update(null);
        }

        /// <summary>Called when an item (or, with null, the whole collection) changed.</summary>
        protected internal virtual void Update(TCollectionItem Item) { }

        protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action) { }

        /// <summary>Copies Source's items: a new item of this class for each, assigned from it.</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TCollection src = Source as TCollection;
            if (src == null) { TPersistentHelper.Assign(this, Source); return; }
            BeginUpdate();
            try
            {
                Clear();
                for (int i = 0; i < src.Count; i++) Add().Assign(src.GetItem(i));
            }
            finally { EndUpdate(); }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        protected internal virtual void DefineProperties(TFiler Filer) { }
        protected virtual MarshalByRefObject GetOwner() { return null; }
        public MarshalByRefObject Owner { get { return GetOwner(); } }
        void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
        void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
        MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }

        public string GetNamePath()
        {
            MarshalByRefObject owner = GetOwner();
            if (owner == null) return GetType().Name;
            // With an owner, this gives the owner's name alone: a component's Name, which may be
            // empty, or otherwise its class name. Delphi's TCollection.GetNamePath gives the
            // owner's name path, a dot and the name of the property that holds the collection. It
            // falls back to the class name when either part is empty.
            string path = owner is Component ? TComponentHelper.get_Name((Component)owner) : TPersistentHelper.GetNamePath(owner);
            return path;
        }

        public void Free() { Clear(); TObjectHelper.Free(this); }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class CollectionFactoryBase : DelphiClassRef
        {
            public static CollectionFactoryBase Instance;
            public static CollectionFactoryBase collectionFactory;
            public static CollectionFactoryBase __nb235c1e93c71e7796b98d39c;

            static CollectionFactoryBase()
            {
                Instance = collectionFactory = __nb235c1e93c71e7796b98d39c = new CollectionFactoryBase();
                RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
            }

            public CollectionFactoryBase() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }

            public virtual object CreateInstance(TCollectionItem.CollectionItemClassRef ItemClass) { return CreateOf(ItemClass); }
            public virtual object CreateInstance(MarshalByRefObject Owner) { return CreateOf(Owner); }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class __n9b6f30f05d18bef4c68d63d9 : CollectionFactoryBase
        {
            public static new __n9b6f30f05d18bef4c68d63d9 __nb235c1e93c71e7796b98d39c;

            static __n9b6f30f05d18bef4c68d63d9()
            {
                __nb235c1e93c71e7796b98d39c = new __n9b6f30f05d18bef4c68d63d9();
            }

            /// <summary>The virtual constructor: a collection of ItemClass.</summary>
            public virtual object __n44d8890f883820620ec58307(TCollectionItem.__n60825413b35711fca7359582 ItemClass) { return CreateOf(ItemClass); }
        }
    }

    /// <summary>Delphi TOwnedCollection: a TCollection that names its owner.</summary>
    public class TOwnedCollection : TCollection
    {
        private readonly MarshalByRefObject FCollectionOwner;

        public TOwnedCollection(MarshalByRefObject AOwner, TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass)
        {
            FCollectionOwner = AOwner;
        }

        protected override MarshalByRefObject GetOwner() { return FCollectionOwner; }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class __n8a68af197ef94bce945cea73 : TCollection.CollectionFactoryBase
        {
            public static new __n8a68af197ef94bce945cea73 __nb235c1e93c71e7796b98d39c;

            static __n8a68af197ef94bce945cea73()
            {
                __nb235c1e93c71e7796b98d39c = new __n8a68af197ef94bce945cea73();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnedCollection).TypeHandle);
            }

            public __n8a68af197ef94bce945cea73() { FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle; }

            /// <summary>The virtual constructor: a collection of ItemClass owned by AOwner.</summary>
            public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, TCollectionItem.__n60825413b35711fca7359582 ItemClass)
            {
                return CreateOf(AOwner, ItemClass);
            }
        }
    }

    // ==================================================================== streams

    /// <summary>Delphi TStream: reads and writes bytes and values at a position.</summary>
    public abstract class TStream : MarshalByRefObject, IDisposable
    {
        public abstract int Read(byte[] Buffer, int Offset, int Count);
        public abstract int Write(byte[] Buffer, int Offset, int Count);
        public abstract long Seek(long Offset, TSeekOrigin Origin);

        protected internal virtual void SetSize(long NewSize) { }

        public long Position
        {
            get { return Seek(0, TSeekOrigin.soCurrent); }
            set { Seek(value, TSeekOrigin.soBeginning); }
        }

        public long Size
        {
            get
            {
                long pos = Seek(0, TSeekOrigin.soCurrent);
                long result = Seek(0, TSeekOrigin.soEnd);
                Seek(pos, TSeekOrigin.soBeginning);
                return result;
            }
            set { SetSize(value); }
        }

        public long Seek(int Offset, ushort Origin) { return Seek(Offset, (TSeekOrigin)Origin); }

        public int Read(byte[] Buffer, int Count) { return Read(Buffer, 0, Count); }
        public int Read(ref byte[] Buffer, int Count) { return Read(Buffer, 0, Count); }
        public int Write(byte[] Buffer, int Count) { return Write(Buffer, 0, Count); }

        private int ReadValue(int Size, int Count, out byte[] B)
        {
            B = new byte[Math.Max(Size, 8)];
            return Read(B, 0, Math.Min(Count, Size));
        }

        public int Read(ref byte Value, int Count) { byte[] b; int n = ReadValue(1, Count, out b); Value = b[0]; return n; }
        public int Read(ref bool Value, int Count) { byte[] b; int n = ReadValue(1, Count, out b); Value = b[0] != 0; return n; }
        public int Read(ref short Value, int Count) { byte[] b; int n = ReadValue(2, Count, out b); Value = BitConverter.ToInt16(b, 0); return n; }
        public int Read(ref ushort Value, int Count) { byte[] b; int n = ReadValue(2, Count, out b); Value = BitConverter.ToUInt16(b, 0); return n; }
        public int Read(ref char Value, int Count) { byte[] b; int n = ReadValue(2, Count, out b); Value = BitConverter.ToChar(b, 0); return n; }
        public int Read(ref int Value, int Count) { byte[] b; int n = ReadValue(4, Count, out b); Value = BitConverter.ToInt32(b, 0); return n; }
        public int Read(ref uint Value, int Count) { byte[] b; int n = ReadValue(4, Count, out b); Value = BitConverter.ToUInt32(b, 0); return n; }
        public int Read(ref long Value, int Count) { byte[] b; int n = ReadValue(8, Count, out b); Value = BitConverter.ToInt64(b, 0); return n; }
        public int Read(ref double Value, int Count) { byte[] b; int n = ReadValue(8, Count, out b); Value = BitConverter.ToDouble(b, 0); return n; }
        public int Read(ref AnsiChar Value, int Count) { byte[] b; int n = ReadValue(1, Count, out b); Value = new AnsiChar(b[0]); return n; }

        private int WriteValue(byte[] B, int Count) { return Write(B, 0, Math.Min(Count, B.Length)); }
        public int Write(byte Value, int Count) { return WriteValue(new byte[] { Value }, Count); }
        public int Write(bool Value, int Count) { return WriteValue(new byte[] { (byte)(Value ? 1 : 0) }, Count); }
        public int Write(short Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(ushort Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(char Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(int Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(uint Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(long Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(double Value, int Count) { return WriteValue(BitConverter.GetBytes(Value), Count); }
        public int Write(AnsiChar Value, int Count) { return WriteValue(new byte[] { Value.Value }, Count); }

        /// <summary>Reads exactly Count bytes or fails.</summary>
        public void ReadBuffer(byte[] Buffer, int Count)
        {
            // A short read raises EConvertError here, and WriteBuffer likewise raises
            // EConvertError for a short write. Delphi raises EReadError and EWriteError for these.
            if (Count != 0 && Read(Buffer, 0, Count) != Count) throw new EConvertError("Stream read error");
        }

        public void ReadBuffer(ref uint Value, int Count)
        {
            if (Count != 0 && Read(ref Value, Count) != Count) throw new EConvertError("Stream read error");
        }

        public void WriteBuffer(byte[] Buffer, int Count)
        {
            if (Count != 0 && Write(Buffer, 0, Count) != Count) throw new EConvertError("Stream write error");
        }

        public void WriteBuffer(byte[] Buffer, long Count) { WriteBuffer(Buffer, (int)Count); }

        /// <summary>Copies Count bytes of Source from its position, or all of it when Count is 0.</summary>
        public long CopyFrom(TStream Source, long Count)
        {
            if (Count == 0)
            {
                Source.Position = 0;
                Count = Source.Size;
            }
            long result = Count;
            byte[] buffer = new byte[Math.Min(Count, 0xF000)];
            while (Count != 0)
            {
                int n = (int)Math.Min(Count, buffer.Length);
                Source.ReadBuffer(buffer, n);
                WriteBuffer(buffer, n);
                Count -= n;
            }
            return result;
        }

        /// <summary>Reads a component written by WriteComponent; a new one of the written class when Instance is null.</summary>
        public Component ReadComponent(Component Instance)
        {
            TReader reader = new TReader(this);
            return reader.ReadRootComponent(Instance);
        }

        public void WriteComponent(Component Instance)
        {
            TWriter writer = new TWriter(this);
            writer.WriteRootComponent(Instance);
            writer.FlushBuffer();
        }

        public virtual void Dispose() { }
        public void Free() { Dispose(); }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class __n1c0dd6dac780f440f92f6aac : DelphiClassRef
        {
            public static __n1c0dd6dac780f440f92f6aac __nb235c1e93c71e7796b98d39c;

            static __n1c0dd6dac780f440f92f6aac()
            {
                __nb235c1e93c71e7796b98d39c = new __n1c0dd6dac780f440f92f6aac();
                RuntimeHelpers.RunClassConstructor(typeof(TStream).TypeHandle);
            }

            public __n1c0dd6dac780f440f92f6aac() { FInstanceTypeHandle = typeof(TStream).TypeHandle; }
        }
    }

    /// <summary>Delphi TMemoryStream: a growable byte buffer.</summary>
    public class TMemoryStream : TStream
    {
        private byte[] FMemory = new byte[0];
        private long FSize;
        private long FPosition;

        public TMemoryStream() { }

        public byte[] Memory { get { return FMemory; } }

        public override int Read(byte[] Buffer, int Offset, int Count)
        {
            if (FPosition < 0 || Count <= 0) return 0;
            int n = (int)Math.Min(Count, FSize - FPosition);
            if (n <= 0) return 0;
            Array.Copy(FMemory, FPosition, Buffer, Offset, n);
            FPosition += n;
            return n;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            if (FPosition < 0 || Count <= 0) return 0;
            long end = FPosition + Count;
            if (end > FMemory.Length) Array.Resize(ref FMemory, (int)Math.Max(end, FMemory.Length * 2L));
            Array.Copy(Buffer, Offset, FMemory, FPosition, Count);
            FPosition = end;
            if (end > FSize) FSize = end;
            return Count;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            switch (Origin)
            {
                case TSeekOrigin.soBeginning: FPosition = Offset; break;
                case TSeekOrigin.soCurrent: FPosition += Offset; break;
                default: FPosition = FSize + Offset; break;
            }
            return FPosition;
        }

        protected internal override void SetSize(long NewSize)
        {
            if (NewSize > FMemory.Length) Array.Resize(ref FMemory, (int)NewSize);
            FSize = NewSize;
            if (FPosition > NewSize) FPosition = NewSize;
        }

        public void Clear()
        {
            FMemory = new byte[0];
            FSize = 0;
            FPosition = 0;
        }

        public void LoadFromStream(TStream Stream)
        {
            Stream.Position = 0;
            long n = Stream.Size;
            SetSize(n);
            if (n != 0) Stream.ReadBuffer(FMemory, (int)n);
            FPosition = 0;
        }

        public void SaveToStream(TStream Stream) { if (FSize != 0) Stream.WriteBuffer(FMemory, (int)FSize); }
        public void LoadFromFile(string FileName) { FMemory = File.ReadAllBytes(FileName); FSize = FMemory.Length; FPosition = 0; }

        public void SaveToFile(string FileName)
        {
            byte[] b = new byte[FSize];
            Array.Copy(FMemory, b, FSize);
            File.WriteAllBytes(FileName, b);
        }
    }

    /// <summary>Delphi THandleStream over a .NET stream.</summary>
    public class THandleStream : TStream
    {
        protected Stream FHandle;

        public THandleStream(Stream AHandle) { FHandle = AHandle; }

        public Stream Handle { get { return FHandle; } }
        public override int Read(byte[] Buffer, int Offset, int Count) { return FHandle.Read(Buffer, Offset, Count); }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            FHandle.Write(Buffer, Offset, Count);
            return Count;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            return FHandle.Seek(Offset, Origin == TSeekOrigin.soBeginning ? SeekOrigin.Begin : Origin == TSeekOrigin.soCurrent ? SeekOrigin.Current : SeekOrigin.End);
        }

        protected internal override void SetSize(long NewSize) { FHandle.SetLength(NewSize); }
        public override void Dispose() { if (FHandle != null) FHandle.Dispose(); }
    }

    /// <summary>Delphi TFileStream: a file opened with a Delphi open mode (fmCreate, fmOpenRead/Write/ReadWrite, fmShare*).</summary>
    public class TFileStream : THandleStream
    {
        private readonly string FFileName;

        public TFileStream(string FileName, int Mode) : base(Open(FileName, Mode)) { FFileName = FileName; }

        public string FileName { get { return FFileName; } }

        private static Stream Open(string FileName, int Mode)
        {
            // A file that cannot be created or opened surfaces as the .NET exception from
            // FileStream. Delphi raises EFCreateError or EFOpenError instead.
            if ((Mode & 0xFFFF) == 0xFF00 || (Mode & 0xFF00) == 0xFF00)
                return new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            FileAccess access = (Mode & 3) == 0 ? FileAccess.Read : (Mode & 3) == 1 ? FileAccess.Write : FileAccess.ReadWrite;
            FileShare share;
            switch (Mode & 0xF0)
            {
                case 0x10: share = FileShare.None; break;
                case 0x20: share = FileShare.Read; break;
                case 0x30: share = FileShare.Write; break;
                // With no share bits set (fmShareCompat, 0), the file is shared for both reading
                // and writing here. Delphi's FileOpen on Windows opens it with no sharing at all
                // for that mode.
                default: share = FileShare.ReadWrite; break;
            }
            return new FileStream(FileName, FileMode.Open, access, share);
        }
    }

    // ==================================================================== filer classes

    /// <summary>
    /// Delphi TFiler: the state that TReader and TWriter share. The format is this stand-in's own:
    /// a class name, a component name, then named properties (simple values and string lists,
    /// then those the component defines through DefineProperties), each value tagged by its kind.
    /// </summary>
    public abstract class TFiler
    {
        protected readonly TStream FStream;
        private MarshalByRefObject FAncestor;
        private Component FRoot;

        protected TFiler(TStream Stream) { FStream = Stream; }

        public MarshalByRefObject Ancestor { get { return FAncestor; } set { FAncestor = value; } }
        public Component Root { get { return FRoot; } set { FRoot = value; } }

        public abstract void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);

        public void Free() { }

        protected const byte vaNull = 0, vaInt = 1, vaString = 2, vaBool = 3, vaDouble = 4, vaList = 5, vaEndList = 6, vaLong = 7;

        /// <summary>The public read/write properties that are streamed: simple values and string lists.</summary>
        internal static IEnumerable<PropertyInfo> StreamedProperties(object Instance)
        {
            foreach (PropertyInfo p in Instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length != 0 || !p.CanRead) continue;
                if (p.DeclaringType == typeof(Component) || p.DeclaringType == typeof(MarshalByRefObject)) continue;
                if (typeof(TStrings).IsAssignableFrom(p.PropertyType)) { yield return p; continue; }
                if (!p.CanWrite || p.GetSetMethod() == null) continue;
                Type t = p.PropertyType;
                if (t == typeof(string) || t == typeof(int) || t == typeof(bool) || t == typeof(double) || t == typeof(long) || t.IsEnum)
                    yield return p;
            }
        }
    }

    public class TWriter : TFiler
    {
        private readonly MemoryStream FBuffer = new MemoryStream();
        private readonly BinaryWriter FOut;

        public TWriter(TStream Stream) : base(Stream) { FOut = new BinaryWriter(FBuffer, Encoding.UTF8); }

        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (!HasData || WriteData == null) return;
            FOut.Write(Name);
            WriteData(this);
            FOut.Write(vaEndList);
        }

        public void WriteInteger(int Value) { FOut.Write(vaInt); FOut.Write(Value); }
        public void WriteInteger(long Value) { FOut.Write(vaLong); FOut.Write(Value); }
        public void WriteString(string Value) { FOut.Write(vaString); FOut.Write(Value ?? ""); }
        public void WriteBoolean(bool Value) { FOut.Write(vaBool); FOut.Write(Value); }
        public void WriteFloat(double Value) { FOut.Write(vaDouble); FOut.Write(Value); }
        public void WriteListBegin() { FOut.Write(vaList); }
        public void WriteListEnd() { FOut.Write(vaEndList); }

        internal void WriteRootComponent(Component Instance)
        {
            Root = Instance;
            FOut.Write(Instance.GetType().AssemblyQualifiedName);
            FOut.Write(TComponentHelper.get_Name(Instance));
            // Only Instance's own properties are written. Delphi's writer also streams the
            // components that GetChildren reports. So owned components are not saved by
            // WriteComponent here, and ReadComponent does not create them again.
            TComponentHelper.DoWriteState(Instance, this);
        }

        /// <summary>Writes the streamed properties, then the defined ones, then the end mark.</summary>
        internal void WriteData(Component Instance)
        {
            // Every non-null value of the chosen properties is written. Delphi's writer leaves out
            // a property whose stored specifier is False or whose value equals its declared
            // default.
            foreach (PropertyInfo p in StreamedProperties(Instance))
            {
                object v = p.GetValue(Instance, null);
                if (v == null) continue;
                FOut.Write(p.Name);
                if (v is TStrings)
                {
                    TStrings s = (TStrings)v;
                    WriteListBegin();
                    for (int i = 0; i < s.Count; i++) WriteString(s[i]);
                    WriteListEnd();
                }
                else if (v is string) WriteString((string)v);
                else if (v is bool) WriteBoolean((bool)v);
                else if (v is double) WriteFloat((double)v);
                else if (v is long) WriteInteger((long)v);
                else WriteInteger(Convert.ToInt32(v));
                FOut.Write(vaEndList);
            }
            IPersistent persistent = Instance as IPersistent;
            if (persistent != null) persistent.DefineProperties(this);
            else if (Instance is __n529e580687b6b2426e710764) ((__n529e580687b6b2426e710764)Instance).DefineProperties(this);
            FOut.Write("");
        }

        public void FlushBuffer()
        {
            FOut.Flush();
            byte[] b = FBuffer.ToArray();
            FStream.WriteBuffer(BitConverter.GetBytes(b.Length), 4);
            FStream.WriteBuffer(b, b.Length);
            FBuffer.SetLength(0);
        }
    }

    public class TReader : TFiler
    {
        private BinaryReader FIn;
        private string FPropName;
        private bool FPropRead;

        public TReader(TStream Stream) : base(Stream) { }

        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (ReadData != null && FPropName != null && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
            {
                ReadData(this);
                FPropRead = true;
            }
        }

        private byte ReadTag() { return FIn.ReadByte(); }

        public byte NextValue()
        {
            byte tag = ReadTag();
            FIn.BaseStream.Position--;
            return tag;
        }

        public int ReadInteger()
        {
            byte tag = ReadTag();
            if (tag == vaLong) return (int)FIn.ReadInt64();
            if (tag != vaInt) throw new EConvertError("Invalid property value");
            return FIn.ReadInt32();
        }

        public string ReadString()
        {
            if (ReadTag() != vaString) throw new EConvertError("Invalid property value");
            return FIn.ReadString();
        }

        public bool ReadBoolean()
        {
            if (ReadTag() != vaBool) throw new EConvertError("Invalid property value");
            return FIn.ReadBoolean();
        }

        public double ReadFloat()
        {
            if (ReadTag() != vaDouble) throw new EConvertError("Invalid property value");
            return FIn.ReadDouble();
        }

        public void ReadListBegin() { if (ReadTag() != vaList) throw new EConvertError("Invalid property value"); }
        public void ReadListEnd() { if (ReadTag() != vaEndList) throw new EConvertError("Invalid property value"); }
        public bool EndOfList() { return NextValue() == vaEndList; }

        private object ReadValue()
        {
            switch (NextValue())
            {
                case vaInt: return ReadInteger();
                case vaLong: FIn.ReadByte(); return FIn.ReadInt64();
                case vaString: return ReadString();
                case vaBool: return ReadBoolean();
                case vaDouble: return ReadFloat();
                case vaList:
                    ReadListBegin();
                    List<string> items = new List<string>();
                    while (!EndOfList()) items.Add(ReadString());
                    ReadListEnd();
                    return items;
                default: throw new EConvertError("Invalid property value");
            }
        }

        internal Component ReadRootComponent(Component Instance)
        {
            byte[] len = new byte[4];
            FStream.ReadBuffer(len, 4);
            byte[] data = new byte[BitConverter.ToInt32(len, 0)];
            FStream.ReadBuffer(data, data.Length);
            FIn = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
            string className = FIn.ReadString();
            string name = FIn.ReadString();
            if (Instance == null)
            {
                // The class is found from the assembly-qualified .NET name that WriteRootComponent
                // wrote, and it is built with a null owner. Delphi's reader looks the class up by
                // its short name among the classes given to RegisterClass, and raises
                // EClassNotFound when that name is not registered.
                Type t = Type.GetType(className, true);
                Instance = (Component)Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null);
            }
            Root = Instance;
            TComponentHelper.SetState(Instance, TComponentState.csLoading | TComponentState.csReading, true);
            TComponentHelper.DoReadState(Instance, this);
            if (name != "") TComponentHelper.ChangeName(Instance, name);
            TComponentHelper.SetState(Instance, TComponentState.csReading, false);
            TComponentHelper.DoLoaded(Instance);
            return Instance;
        }

        /// <summary>Reads properties until the end mark: streamed ones by name, the others through DefineProperties.</summary>
        internal void ReadData(Component Instance)
        {
            Dictionary<string, PropertyInfo> props = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo p in StreamedProperties(Instance)) props[p.Name] = p;
            while (true)
            {
                string name = FIn.ReadString();
                if (name == "") break;
                PropertyInfo prop;
                if (props.TryGetValue(name, out prop) && NextValue() != vaEndList)
                {
                    object v = ReadValue();
                    if (v is List<string>)
                    {
                        TStrings s = (TStrings)prop.GetValue(Instance, null);
                        if (s != null) { s.Clear(); foreach (string item in (List<string>)v) s.Add(item); }
                    }
                    else if (prop.PropertyType.IsEnum) prop.SetValue(Instance, Enum.ToObject(prop.PropertyType, v), null);
                    else prop.SetValue(Instance, Convert.ChangeType(v, prop.PropertyType), null);
                }
                else
                {
                    FPropName = name;
                    FPropRead = false;
                    IPersistent persistent = Instance as IPersistent;
                    if (persistent != null) persistent.DefineProperties(this);
                    else if (Instance is __n529e580687b6b2426e710764) ((__n529e580687b6b2426e710764)Instance).DefineProperties(this);
                    FPropName = null;
                    if (!FPropRead) while (!EndOfList()) ReadValue();
                }
                ReadListEnd();
            }
        }
    }

    // ==================================================================== TThread

    public delegate void TThreadMethod();

    /// <summary>
    /// Delphi TThread over System.Threading.Thread: Execute runs on its own thread. As in Delphi, a
    /// thread created not suspended starts in AfterConstruction, once the most derived constructor
    /// has run: that constructor calls AfterConstruction at its end, and the class references'
    /// CreateInstance call it on what they create (a second call does nothing).
    /// </summary>
    public partial class TThread : IDisposable
    {
        private static readonly object FSyncLock = new object();
        private readonly Thread FThread;
        private volatile bool FTerminated;
        private bool FSuspended;
        private bool FCreateSuspended;
        private bool FConstructed;
        private bool FFinished;
        private bool FFreeOnTerminate;
        private int FReturnValue;
        private Exception FFatalException;

        public TNotifyEvent OnTerminate;

        public TThread(bool CreateSuspended)
        {
            FThread = new Thread(Run);
            FThread.IsBackground = true;
            FSuspended = true;
            FCreateSuspended = CreateSuspended;
        }

        /// <summary>What the constructor of a derived class that declares none reaches: it starts at once.</summary>
        public TThread() : this(false) { AfterConstruction(); }

        /// <summary>Starts a thread created not suspended; called once the object is fully constructed.</summary>
        public virtual void AfterConstruction()
        {
            if (FConstructed) return;
            FConstructed = true;
            if (!FCreateSuspended) Resume();
        }

        /// <summary>What a class reference created: AfterConstruction is called on a thread.</summary>
        internal static object Constructed(object Instance)
        {
            if (Instance is TThread) ((TThread)Instance).AfterConstruction();
            return Instance;
        }

        private void Run()
        {
            try
            {
                if (!FTerminated) Execute();
            }
            catch (Exception e)
            {
                FFatalException = e;
            }
            finally
            {
                FFinished = true;
                DoTerminate();
                if (FFreeOnTerminate) Dispose();
            }
        }

        /// <summary>The thread's work; derived classes override it.</summary>
        protected internal virtual void Execute() { }

        protected internal virtual void DoTerminate()
        {
            if (OnTerminate != null) Synchronize(delegate { OnTerminate(this); });
        }

        /// <summary>Runs Method serialised with the other synchronised calls (there is no main message loop here).</summary>
        public void Synchronize(TThreadMethod Method)
        {
            // Method runs on the calling thread, under one lock that every TThread shares.
            // Delphi's Synchronize instead hands the method to the main thread and waits until the
            // main thread has run it.
            lock (FSyncLock) Method();
        }

        public static void Synchronize(TThread AThread, TThreadMethod Method) { lock (FSyncLock) Method(); }

        public void Terminate() { FTerminated = true; }
        public bool Terminated { get { return FTerminated; } }
        public bool Finished { get { return FFinished; } }
        public bool FreeOnTerminate { get { return FFreeOnTerminate; } set { FFreeOnTerminate = value; } }
        public int ReturnValue { get { return FReturnValue; } set { FReturnValue = value; } }
        public Exception FatalException { get { return FFatalException; } }
        public Thread Handle { get { return FThread; } }
        public int ThreadID { get { return FThread.ManagedThreadId; } }

        public bool Suspended
        {
            get { return FSuspended; }
            // Setting True does nothing here, and this class has no Suspend. Delphi's Suspended
            // setter suspends the running thread when given True.
            set { if (!value) Resume(); }
        }

        /// <summary>Starts a thread created suspended.</summary>
        public void Resume()
        {
            if (!FSuspended) return;
            FSuspended = false;
            if (FThread.ThreadState.HasFlag(ThreadState.Unstarted)) FThread.Start();
        }

        public void Start() { Resume(); }

        /// <summary>Waits for Execute to end and returns ReturnValue.</summary>
        public int WaitFor()
        {
            if (FThread.ThreadState.HasFlag(ThreadState.Unstarted)) return FReturnValue;
            if (Thread.CurrentThread != FThread) FThread.Join();
            return FReturnValue;
        }

        public virtual void Dispose()
        {
            if (!FFinished && !FThread.ThreadState.HasFlag(ThreadState.Unstarted) && Thread.CurrentThread != FThread)
            {
                Terminate();
                FThread.Join();
            }
        }

        public void Free() { Dispose(); }

        public static void Sleep(int Timeout) { Thread.Sleep(Timeout); }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ThreadClassRef : DelphiClassRef
        {
            public static ThreadClassRef Instance;
            public static ThreadClassRef Prototype;
            public static ThreadClassRef _instance;

            static ThreadClassRef()
            {
                Instance = Prototype = _instance = new ThreadClassRef();
            }

            public ThreadClassRef() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }

            public virtual object CreateInstance(TStrings List, string Keywords) { return Constructed(CreateOf(List, Keywords)); }
            public override object CreateInstance(bool CreateSuspended) { return Constructed(CreateOf(CreateSuspended)); }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ThreadClass : DelphiClassRef
        {
            public static ThreadClass Instance;
            static ThreadClass() { Instance = new ThreadClass(); }
            public ThreadClass() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ThreadFactory : DelphiClassRef
        {
            public static ThreadFactory ThreadPrototype;
            static ThreadFactory() { ThreadPrototype = new ThreadFactory(); }
            public ThreadFactory() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
            public virtual object CreateInstance(TThreadMethod ExecuteMethod, TThreadMethod AbortMethod) { return Constructed(CreateOf(ExecuteMethod, AbortMethod)); }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class __n91075248e8f09c5a3bfe1d5a : DelphiClassRef
        {
            public static __n91075248e8f09c5a3bfe1d5a __nb235c1e93c71e7796b98d39c;
            static __n91075248e8f09c5a3bfe1d5a() { __nb235c1e93c71e7796b98d39c = new __n91075248e8f09c5a3bfe1d5a(); }
            public __n91075248e8f09c5a3bfe1d5a() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Classes: the class registry, hex conversions and the exception hook.</summary>
    public static class Classes
    {
        public const ushort fmCreate = 0xFF00;

        private static readonly Dictionary<string, DelphiClassRef> FClasses = new Dictionary<string, DelphiClassRef>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Set by the application to handle exceptions that components catch; null when none.</summary>
        public static Borland.Vcl.TNotifyEvent ApplicationHandleException;

        public static void RegisterClass(__na21253d601aa31a4612b438b AClass)
        {
            Type t = AClass == null ? null : AClass.InstanceType();
            if (t == null) return;
            lock (FClasses)
            {
                // A class whose name is already taken is ignored here, and the first registration
                // stays. Delphi's RegisterClass raises EFilerError when a different class with the
                // same name is already registered.
                if (!FClasses.ContainsKey(t.Name))
                    FClasses[t.Name] = AClass as DelphiClassRef ?? TObjectHelper.ClassRefOfType(t);
            }
        }

        public static void RegisterClasses(params __na21253d601aa31a4612b438b[] AClasses)
        {
            foreach (__na21253d601aa31a4612b438b c in AClasses) RegisterClass(c);
        }

        /// <summary>Registers the component classes of a palette page (the page only matters to the IDE).</summary>
        public static void RegisterComponents(string Page, DelphiClassRef[] ComponentClasses)
        {
            // The classes are simply registered as RegisterClass would do, and Page plays no part.
            // Delphi's RegisterComponents passes them to the registration hook the IDE installs,
            // and raises EComponentError when no such hook has been set.
            foreach (DelphiClassRef c in ComponentClasses) RegisterClass(c);
        }

        public static DelphiClassRef GetClass(string AClassName)
        {
            lock (FClasses)
            {
                DelphiClassRef result;
                return FClasses.TryGetValue(AClassName ?? "", out result) ? result : null;
            }
        }

        public static DelphiClassRef FindClass(string ClassName)
        {
            DelphiClassRef result = GetClass(ClassName);
            // A class that is not registered raises EConvertError here. Delphi's FindClass raises
            // EClassNotFound for it.
            if (result == null) throw new EConvertError(string.Format("Class {0} not found", ClassName));
            return result;
        }

        private const string HexDigits = "0123456789ABCDEF";

        /// <summary>Writes Count bytes of Buffer as 2*Count hex characters into Text.</summary>
        public static void BinToHex(byte[] Buffer, int BufOffset, ref byte[] Text, int TextOffset, int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                byte b = Buffer[BufOffset + i];
                Text[TextOffset + 2 * i] = (byte)HexDigits[b >> 4];
                Text[TextOffset + 2 * i + 1] = (byte)HexDigits[b & 15];
            }
        }

        private static int HexValue(byte C)
        {
            if (C >= '0' && C <= '9') return C - '0';
            if (C >= 'A' && C <= 'F') return C - 'A' + 10;
            if (C >= 'a' && C <= 'f') return C - 'a' + 10;
            return -1;
        }

        /// <summary>Reads up to Count bytes from hex Text; stops at the first non-hex character. Returns the bytes read.</summary>
        public static int HexToBin(byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int Count)
        {
            int i = 0;
            for (; i < Count; i++)
            {
                int p = TextOffset + 2 * i;
                if (p + 1 >= Text.Length) break;
                int hi = HexValue(Text[p]), lo = HexValue(Text[p + 1]);
                if (hi < 0 || lo < 0) break;
                Buffer[BufOffset + i] = (byte)((hi << 4) | lo);
            }
            return i;
        }
    }
}
