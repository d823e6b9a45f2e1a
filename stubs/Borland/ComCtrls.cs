// Stand-in for the Delphi for .NET VCL unit ComCtrls (Borland.Vcl.ComCtrls): TTreeView,
// TTreeNodes, TTreeNode, TNodeAttachMode and the (empty) unit class. Only the members that 004
// calls. The tree is held in memory: Items[i] walks the nodes depth first, as the VCL does.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TNodeAttachMode : byte { naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert }

    public class TTreeNode : global::System.MarshalByRefObject
    {
        internal readonly TTreeNodes FOwner;
        internal TTreeNode FParent;
        internal readonly List<TTreeNode> FChildren = new List<TTreeNode>();

        internal TTreeNode(TTreeNodes AOwner) { FOwner = AOwner; }

        public string Text;
        public object Data;
        public int ImageIndex;
        public int SelectedIndex;
        public bool Selected;
        public bool Expanded;

        public TTreeNode Parent { get { return FParent; } }
        public int Count { get { return FChildren.Count; } }
        public TTreeNode get_Item(int Index) { return FChildren[Index]; }

        internal List<TTreeNode> Siblings { get { return FParent != null ? FParent.FChildren : FOwner.FRoots; } }

        /// <summary>Removes the node and its children from the tree.</summary>
        public void Delete()
        {
            Siblings.Remove(this);
            FParent = null;
        }

        /// <summary>Moves the node (with its children) next to or under Destination.</summary>
        public void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
        {
            if (Destination == this) return;
            Siblings.Remove(this);
            if (Destination == null) { FParent = null; FOwner.FRoots.Add(this); return; }
            switch (Mode)
            {
                case TNodeAttachMode.naAddChild:
                case TNodeAttachMode.naAddChildFirst:
                    FParent = Destination;
                    if (Mode == TNodeAttachMode.naAddChild) FChildren_Add(Destination.FChildren, -1);
                    else FChildren_Add(Destination.FChildren, 0);
                    break;
                default:
                    FParent = Destination.FParent;
                    var l = Destination.Siblings;
                    if (Mode == TNodeAttachMode.naAdd) FChildren_Add(l, -1);
                    else if (Mode == TNodeAttachMode.naAddFirst) FChildren_Add(l, 0);
                    else FChildren_Add(l, l.IndexOf(Destination));
                    break;
            }
        }

        private void FChildren_Add(List<TTreeNode> List, int Index)
        {
            if (Index < 0) List.Add(this); else List.Insert(Index, this);
        }

        /// <summary>Expands the parents so the node can be seen.</summary>
        public void MakeVisible()
        {
            for (var p = FParent; p != null; p = p.FParent) p.Expanded = true;
        }
    }

    public class TTreeNodes : global::System.MarshalByRefObject
    {
        internal readonly List<TTreeNode> FRoots = new List<TTreeNode>();
        private int FUpdateCount;

        private void Walk(List<TTreeNode> Nodes, List<TTreeNode> Into)
        {
            foreach (var n in Nodes) { Into.Add(n); Walk(n.FChildren, Into); }
        }

        internal List<TTreeNode> All()
        {
            var l = new List<TTreeNode>();
            Walk(FRoots, l);
            return l;
        }

        public int Count { get { return All().Count; } }

        public TTreeNode this[int Index] { get { return All()[Index]; } }

        private TTreeNode Add(TTreeNode Parent, string S, object Ptr)
        {
            var n = new TTreeNode(this) { Text = S, Data = Ptr, FParent = Parent };
            (Parent != null ? Parent.FChildren : FRoots).Add(n);
            return n;
        }

        /// <summary>Adds a node after the last sibling of Sibling (at the top level when null).</summary>
        public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr)
        {
            return Add(Sibling != null ? Sibling.FParent : null, S, Ptr);
        }

        /// <summary>Adds a node as the last child of Parent (at the top level when null).</summary>
        public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr)
        {
            return Add(Parent, S, Ptr);
        }

        public void Clear() { FRoots.Clear(); }
        public void BeginUpdate() { FUpdateCount++; }
        public void EndUpdate() { if (FUpdateCount > 0) FUpdateCount--; }
    }

    public class TTreeView : TWinControl
    {
        private readonly TTreeNodes FItems = new TTreeNodes();

        public TTreeView(Component AOwner) : base(AOwner) { }

        public TTreeNodes Items { get { return FItems; } }

        public TTreeNode Selected
        {
            get { foreach (var n in FItems.All()) if (n.Selected) return n; return null; }
        }

        public uint SelectionCount
        {
            get { uint c = 0; foreach (var n in FItems.All()) if (n.Selected) c++; return c; }
        }

        /// <summary>Unselects every node; with KeepPrimary the first selected one stays.</summary>
        public void ClearSelection(bool KeepPrimary)
        {
            bool kept = !KeepPrimary;
            foreach (var n in FItems.All())
                if (n.Selected)
                {
                    if (!kept) { kept = true; continue; }
                    n.Selected = false;
                }
        }

        public void FullCollapse()
        {
            foreach (var n in FItems.All()) n.Expanded = false;
        }

        /// <summary>Sorts the top-level nodes by text, and with ARecurse every level.</summary>
        public bool AlphaSort(bool ARecurse)
        {
            Sort(FItems.FRoots, ARecurse);
            return true;
        }

        private static void Sort(List<TTreeNode> Nodes, bool ARecurse)
        {
            Nodes.Sort((a, b) => string.Compare(a.Text, b.Text, global::System.StringComparison.CurrentCultureIgnoreCase));
            if (ARecurse) foreach (var n in Nodes) Sort(n.FChildren, true);
        }
    }
}

namespace Borland.Vcl.Units
{
    public static class ComCtrls
    {
    }
}
