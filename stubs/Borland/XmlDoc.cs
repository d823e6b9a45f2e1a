// Stand-in for the Delphi for .NET unit Borland.Vcl.XmlDoc over System.Xml: TXMLDocument, the body of
// TXMLNode (whose class reference XmlNodeFactory is in 004_Devart/src/Borland/Vcl/TXMLNode.cs),
// TXMLNodeList, TXMLNodeCollection and the document options.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>
    /// Wraps a System.Xml XmlDocument in node objects that follow the VCL XML document interface.
    /// TXMLDocument owns the DOM and keeps a dictionary from each DOM node to its one TXMLNode, so
    /// a DOM node always gives back the same object. The dictionary is cleared on every load and on
    /// activation. A new node object is built by the factory its parent registered for the child's
    /// tag, or by the default factory. TXMLNodeList reads children or attributes from the DOM on
    /// every call, and TXMLNodeCollection picks out the child elements that match its ItemTag. A
    /// document must be active or loaded before its nodes are used; otherwise EXMLDocError is
    /// thrown.
    /// </summary>
    [Flags]
    public enum TXMLDocOptions
    {
        doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, doNamespaceDecl = 16, doAutoSave = 32
    }

    /// <summary>How a hosted node starts: it shares its host's DOM node.</summary>
    public enum NodeInitMode { nimShareHost }

    public class EXMLDocError : Exception
    {
        public EXMLDocError(string Msg) : base(Msg) { }
    }

    /// <summary>
    /// An XML document component: it loads and saves a System.Xml document and hands out one
    /// TXMLNode per DOM node.
    /// </summary>
    public class TXMLDocument : Component
    {
        private XmlDocument FDOMDocument;
        private TDOMVendor FDOMVendor;
        private TXMLDocOptions FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull | TXMLDocOptions.doAutoPrefix | TXMLDocOptions.doNamespaceDecl;
        private string FFileName = "";
        private readonly Dictionary<XmlNode, TXMLNode> FNodes = new Dictionary<XmlNode, TXMLNode>();

        public TXMLDocument(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TXMLDocument(string AFileName) : this((Component)null)
        {
            FFileName = AFileName ?? "";
        }

        public TDOMVendor DOMVendor
        {
            get { return FDOMVendor ?? (FDOMVendor = Units.XmlDom.GetDOMVendor("")); }
            set { FDOMVendor = value; }
        }

        public TXMLDocOptions Options { get { return FOptions; } set { FOptions = value; } }
        public string FileName { get { return FFileName; } set { FFileName = value ?? ""; } }
        public XmlDocument DOMDocument { get { return FDOMDocument; } }

        /// <summary>Opens the document (from FileName when one is set, else empty) or closes it.</summary>
        public bool Active
        {
            get { return FDOMDocument != null; }
            set
            {
                if (value == Active) return;
                FNodes.Clear();
                if (!value) { FDOMDocument = null; return; }
                FDOMDocument = DOMVendor.DOMImplementation();
                if (FFileName != "") FDOMDocument.Load(FFileName);
            }
        }

        private void CheckActive()
        {
            if (FDOMDocument == null) throw new EXMLDocError("XMLDocument Inactive");
        }

        public void LoadFromFile(string AFileName)
        {
            FNodes.Clear();
            XmlDocument doc = DOMVendor.DOMImplementation();
            doc.Load(AFileName);
            FDOMDocument = doc;
            FFileName = AFileName ?? "";
        }

        public void LoadFromXML(string XML)
        {
            FNodes.Clear();
            XmlDocument doc = DOMVendor.DOMImplementation();
            doc.LoadXml(XML);
            FDOMDocument = doc;
        }

        /// <summary>Saves the document, indented when doNodeAutoIndent is set.</summary>
        public void SaveToFile(string AFileName)
        {
            CheckActive();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = (FOptions & TXMLDocOptions.doNodeAutoIndent) != 0;
            settings.Encoding = DeclaredEncoding();
            using (XmlWriter w = XmlWriter.Create(AFileName, settings)) FDOMDocument.Save(w);
        }

        private Encoding DeclaredEncoding()
        {
            XmlDeclaration decl = FDOMDocument.FirstChild as XmlDeclaration;
            if (decl != null && !string.IsNullOrEmpty(decl.Encoding))
            {
                try { return Encoding.GetEncoding(decl.Encoding); } catch (ArgumentException) { }
            }
            return new UTF8Encoding(false);
        }

        public string XML
        {
            get
            {
                CheckActive();
                return FDOMDocument.OuterXml;
            }
        }

        /// <summary>The root element; setting it puts the given element (made by CreateElement) in place of the old one.</summary>
        public IXMLNode DocumentElement
        {
            get
            {
                CheckActive();
                return FDOMDocument.DocumentElement == null ? null : NodeFor(FDOMDocument.DocumentElement, null);
            }
            set
            {
                CheckActive();
                XmlNode node = value == null ? null : value.DOMNode.XmlNode;
                XmlElement old = FDOMDocument.DocumentElement;
                if (node == null) { if (old != null) FDOMDocument.RemoveChild(old); return; }
                if (node.OwnerDocument != FDOMDocument) node = FDOMDocument.ImportNode(node, true);
                if (old != null) FDOMDocument.ReplaceChild(node, old); else FDOMDocument.AppendChild(node);
            }
        }

        /// <summary>A new element of this document, not yet placed in it.</summary>
        public IXMLNode CreateElement(string TagName, string NamespaceURI)
        {
            CheckActive();
            return NodeFor(FDOMDocument.CreateElement(TagName, NamespaceURI ?? ""), null);
        }

        /// <summary>Adds the root element when the document has none.</summary>
        public IXMLNode AddChild(string TagName)
        {
            CheckActive();
            if (FDOMDocument.DocumentElement != null) throw new EXMLDocError("Only one top level element is allowed in an XML document");
            DocumentElement = CreateElement(TagName, "");
            return DocumentElement;
        }

        /// <summary>The node object of a DOM node: the same object each time, created by the parent's child class for its tag.</summary>
        internal TXMLNode NodeFor(XmlNode ANode, TXMLNode AParent)
        {
            if (ANode == null) return null;
            TXMLNode result;
            if (FNodes.TryGetValue(ANode, out result)) return result;
            TXMLNode.XmlNodeFactory factory = AParent == null ? null : AParent.ChildNodeClass(ANode);
            result = NewNode(factory ?? TXMLNode.XmlNodeFactory.Instance, ANode, AParent);
            return result;
        }

        internal TXMLNode NewNode(TXMLNode.XmlNodeFactory Factory, XmlNode ANode, TXMLNode AParent)
        {
            TXMLNode result = (TXMLNode)Factory.__n44d8890f883820620ec58307(new TXmlDomNode(ANode), AParent, this);
            FNodes[ANode] = result;
            return result;
        }

        internal void Forget(XmlNode ANode)
        {
            FNodes.Remove(ANode);
        }

        public void Free() { Dispose(); }
    }

    /// <summary>The body of TXMLNode: an IXMLNode over a DOM node of a TXMLDocument.</summary>
    public partial class TXMLNode
    {
        private IDOMNode FDOMNode;
        private TXMLNode FParentNode;
        private TXMLDocument FOwnerDocument;
        private TXMLNode FHostNode;
        private Dictionary<string, XmlNodeFactory> FChildNodeClasses;

        /// <summary>A node over ADOMNode, child of AParentNode, in OwnerDoc.</summary>
        public TXMLNode(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
        {
            FDOMNode = ADOMNode;
            FParentNode = AParentNode;
            FOwnerDocument = OwnerDoc;
            AfterConstruction();
        }

        /// <summary>A node that shares the DOM node of HostNode (a second view of it, such as a collection of its children).</summary>
        public TXMLNode(TXMLNode HostNode, NodeInitMode AMode)
        {
            FHostNode = HostNode;
            FDOMNode = HostNode.FDOMNode;
            FParentNode = HostNode.FParentNode;
            FOwnerDocument = HostNode.FOwnerDocument;
            AfterConstruction();
        }

        /// <summary>Where derived node classes register their child node classes.</summary>
        protected internal virtual void AfterConstruction() { }

        /// <summary>Children with tag TagName are created through ChildNodeClass.</summary>
        protected internal void RegisterChildNode(string TagName, XmlNodeFactory ChildNodeClass)
        {
            if (FChildNodeClasses == null) FChildNodeClasses = new Dictionary<string, XmlNodeFactory>();
            FChildNodeClasses[TagName] = ChildNodeClass;
            if (FHostNode != null) FHostNode.RegisterChildNode(TagName, ChildNodeClass);
        }

        internal XmlNodeFactory ChildNodeClass(XmlNode ANode)
        {
            XmlNodeFactory result = null;
            if (FChildNodeClasses != null && ANode.NodeType == XmlNodeType.Element
                && !FChildNodeClasses.TryGetValue(ANode.Name, out result))
                FChildNodeClasses.TryGetValue(ANode.LocalName, out result);
            return result;
        }

        public XmlNode XmlNode { get { return FDOMNode == null ? null : FDOMNode.XmlNode; } }
        public IDOMNode DOMNode { get { return FDOMNode; } }
        public TXMLDocument OwnerDocument { get { return FOwnerDocument; } }
        public TXMLNode HostNode { get { return FHostNode; } }
        TXMLNode IXMLNodeAccess.GetNodeObject() { return this; }

        internal TXMLNode NodeFor(XmlNode ANode) { return FOwnerDocument.NodeFor(ANode, this); }

        public IXMLNode ParentNode
        {
            get
            {
                if (FParentNode != null) return FParentNode;
                XmlNode p = XmlNode.ParentNode;
                return p == null || p is XmlDocument ? null : FOwnerDocument.NodeFor(p, null);
            }
        }

        public string NodeName { get { return XmlNode.Name; } }
        public string LocalName { get { return XmlNode.LocalName; } }
        public string NamespaceURI { get { return XmlNode.NamespaceURI; } }
        public string Prefix { get { return XmlNode.Prefix; } }
        public string XML { get { return XmlNode.OuterXml; } }

        public TNodeType NodeType
        {
            get
            {
                switch (XmlNode.NodeType)
                {
                    case XmlNodeType.Element: return TNodeType.ntElement;
                    case XmlNodeType.Attribute: return TNodeType.ntAttribute;
                    case XmlNodeType.Text: return TNodeType.ntText;
                    case XmlNodeType.CDATA: return TNodeType.ntCData;
                    case XmlNodeType.EntityReference: return TNodeType.ntEntityRef;
                    case XmlNodeType.Entity: return TNodeType.ntEntity;
                    case XmlNodeType.ProcessingInstruction: return TNodeType.ntProcessingInstr;
                    case XmlNodeType.Comment: return TNodeType.ntComment;
                    case XmlNodeType.Document: return TNodeType.ntDocument;
                    case XmlNodeType.DocumentType: return TNodeType.ntDocType;
                    case XmlNodeType.DocumentFragment: return TNodeType.ntDocFragment;
                    case XmlNodeType.Notation: return TNodeType.ntNotation;
                    default: return TNodeType.ntReserved;
                }
            }
        }

        /// <summary>An element holding nothing but text (or nothing at all).</summary>
        public bool IsTextElement
        {
            get
            {
                if (XmlNode.NodeType != XmlNodeType.Element) return false;
                foreach (XmlNode c in XmlNode.ChildNodes)
                    if (!(c is XmlCharacterData) || c is XmlComment) return false;
                return true;
            }
        }

        /// <summary>The text of a text element or the value of another node; an element with child elements has none.</summary>
        public string Text
        {
            get
            {
                XmlNode n = XmlNode;
                if (n.NodeType != XmlNodeType.Element) return n.Value ?? "";
                if (!IsTextElement) throw new EXMLDocError(string.Format("Element \"{0}\" does not contain a single text node", n.Name));
                return n.InnerText;
            }
            set
            {
                XmlNode n = XmlNode;
                if (n.NodeType != XmlNodeType.Element) { n.Value = value ?? ""; return; }
                foreach (XmlNode c in n.ChildNodes) FOwnerDocument.Forget(c);
                n.InnerText = value ?? "";
            }
        }

        /// <summary>The text as a variant: null for an element without text.</summary>
        public object NodeValue
        {
            get
            {
                if (XmlNode.NodeType == XmlNodeType.Element && !XmlNode.HasChildNodes) return null;
                return Text;
            }
            set { Text = VariantText(value); }
        }

        private static string VariantText(object Value)
        {
            return Value == null || Value is DBNull ? "" : Convert.ToString(Value, CultureInfo.CurrentCulture);
        }

        public bool HasChildNodes { get { return XmlNode.HasChildNodes; } }

        private TXMLNodeList FChildNodes, FAttributeNodes;

        public IXMLNodeList ChildNodes { get { return FChildNodes ?? (FChildNodes = new TXMLNodeList(this, false)); } }
        public IXMLNodeList AttributeNodes { get { return FAttributeNodes ?? (FAttributeNodes = new TXMLNodeList(this, true)); } }

        public bool HasAttribute(string Name)
        {
            XmlElement e = XmlNode as XmlElement;
            return e != null && e.HasAttribute(Name);
        }

        /// <summary>An attribute's value, or null (doAttrNull) / "" when it is not there.</summary>
        public object GetAttribute(string AttrName)
        {
            XmlElement e = XmlNode as XmlElement;
            if (e != null && e.HasAttribute(AttrName)) return e.GetAttribute(AttrName);
            return FOwnerDocument != null && (FOwnerDocument.Options & TXMLDocOptions.doAttrNull) == 0 ? "" : null;
        }

        /// <summary>Sets an attribute from a variant; null removes it.</summary>
        public void SetAttribute(string AttrName, object Value)
        {
            XmlElement e = XmlNode as XmlElement;
            if (e == null) throw new EXMLDocError("Attributes are only allowed on elements");
            if (Value == null || Value is DBNull) e.RemoveAttribute(AttrName);
            else e.SetAttribute(AttrName, VariantText(Value));
        }

        public object this[string AttrName] { get { return GetAttribute(AttrName); } set { SetAttribute(AttrName, value); } }

        public IXMLNode AddChild(string TagName) { return AddChild(TagName, -1); }

        /// <summary>A new child element at Index (-1: last), in the namespace its prefix names here.</summary>
        public IXMLNode AddChild(string TagName, int Index)
        {
            int p = TagName.IndexOf(':');
            string ns = XmlNode.GetNamespaceOfPrefix(p < 0 ? "" : TagName.Substring(0, p)) ?? "";
            return InsertChild(XmlNode.OwnerDocument.CreateElement(TagName, ns), Index);
        }

        public IXMLNode AddChild(string TagName, string NamespaceURI)
        {
            return InsertChild(XmlNode.OwnerDocument.CreateElement(TagName, NamespaceURI ?? ""), -1);
        }

        internal IXMLNode InsertChild(XmlNode Child, int Index)
        {
            XmlNode n = XmlNode;
            if (Index < 0 || Index >= n.ChildNodes.Count) n.AppendChild(Child);
            else n.InsertBefore(Child, n.ChildNodes[Index]);
            return NodeFor(Child);
        }

        public IXMLNode CloneNode(bool Deep)
        {
            return FOwnerDocument.NodeFor(XmlNode.CloneNode(Deep), null);
        }

        public virtual void Dispose()
        {
            FChildNodes = null;
            FAttributeNodes = null;
        }

        public override string ToString() { return XmlNode == null ? base.ToString() : XmlNode.OuterXml; }

        public partial class XmlNodeFactory
        {
            public static XmlNodeFactory Instance;

            /// <summary>The virtual constructor over a DOM node: an instance of this reference's class.</summary>
            public virtual object __n44d8890f883820620ec58307(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
            {
                if (InstanceType() == typeof(TXMLNode)) return CreateFromDom(ADOMNode, AParentNode, OwnerDoc);
                return CreateOf(ADOMNode, AParentNode, OwnerDoc);
            }

            /// <summary>The virtual constructor of a node hosted by HostNode.</summary>
            public virtual object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, clv ChildTag = default(clv))
            {
                if (InstanceType() == typeof(TXMLNode)) return CreateHosted(HostNode, (NodeInitMode)ChildTag);
                return CreateOf(HostNode, ChildTag);
            }
        }
    }

    /// <summary>The child nodes (or the attributes) of a node, read from the DOM each time.</summary>
    public class TXMLNodeList : IXMLNodeList
    {
        private readonly TXMLNode FOwner;
        private readonly bool FAttributes;

        public TXMLNodeList(TXMLNode AOwner, bool AAttributes)
        {
            FOwner = AOwner;
            FAttributes = AAttributes;
        }

        private XmlNode NodeAt(int Index)
        {
            if (FAttributes)
            {
                XmlAttributeCollection a = FOwner.XmlNode.Attributes;
                return a == null || Index < 0 || Index >= a.Count ? null : a[Index];
            }
            XmlNodeList c = FOwner.XmlNode.ChildNodes;
            return Index < 0 || Index >= c.Count ? null : c[Index];
        }

        public int Count
        {
            get
            {
                if (!FAttributes) return FOwner.XmlNode.ChildNodes.Count;
                XmlAttributeCollection a = FOwner.XmlNode.Attributes;
                return a == null ? 0 : a.Count;
            }
        }

        public IXMLNode this[int Index]
        {
            get
            {
                XmlNode n = NodeAt(Index);
                if (n == null) throw new EListError(string.Format("List index out of bounds ({0})", Index));
                return FOwner.NodeFor(n);
            }
        }

        /// <summary>The node named Name; a missing child element is added when the document has doNodeAutoCreate.</summary>
        public IXMLNode this[string Name]
        {
            get
            {
                IXMLNode result = FindNode(Name);
                if (result != null) return result;
                TXMLDocument doc = FOwner.OwnerDocument;
                if (!FAttributes && doc != null && (doc.Options & TXMLDocOptions.doNodeAutoCreate) != 0)
                    return FOwner.AddChild(Name);
                throw new EXMLDocError(string.Format("Node \"{0}\" not found", Name));
            }
        }

        /// <summary>A variant key: by position when it holds a number, else by name.</summary>
        public IXMLNode this[object IndexOrName]
        {
            get
            {
                object key = Borland.Vcl.Units.Variants.Unwrap(IndexOrName);
                if (key is int || key is short || key is long || key is byte || key is sbyte || key is ushort || key is uint)
                    return this[Convert.ToInt32(key)];
                return this[Convert.ToString(key)];
            }
        }

        public IXMLNode FindNode(string NodeName)
        {
            int i = IndexOf(NodeName);
            return i < 0 ? null : this[i];
        }

        public int IndexOf(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                XmlNode n = NodeAt(i);
                if (n.Name == Name || n.LocalName == Name) return i;
            }
            return -1;
        }

        public int IndexOf(IXMLNode Node)
        {
            if (Node == null) return -1;
            XmlNode target = Node.DOMNode.XmlNode;
            for (int i = 0; i < Count; i++)
                if (NodeAt(i) == target) return i;
            return -1;
        }

        public int Add(IXMLNode Node)
        {
            Insert(-1, Node);
            return IndexOf(Node);
        }

        public void Insert(int Index, IXMLNode Node)
        {
            XmlNode n = Node.DOMNode.XmlNode;
            if (FAttributes)
            {
                FOwner.XmlNode.Attributes.Append((XmlAttribute)n);
                return;
            }
            if (n.ParentNode != null) n.ParentNode.RemoveChild(n);
            FOwner.InsertChild(n, Index);
        }

        /// <summary>Takes Node out of the list; returns where it was, or -1.</summary>
        public int Remove(IXMLNode Node)
        {
            int result = IndexOf(Node);
            if (result >= 0) Delete(result);
            return result;
        }

        public int Delete(int Index)
        {
            XmlNode n = NodeAt(Index);
            if (n == null) return -1;
            if (FAttributes) FOwner.XmlNode.Attributes.Remove((XmlAttribute)n);
            else FOwner.XmlNode.RemoveChild(n);
            return Index;
        }

        public int Delete(string Name) { return Delete(IndexOf(Name)); }

        public void Clear()
        {
            while (Count > 0) Delete(Count - 1);
        }

        public IXMLNode First() { return Count == 0 ? null : this[0]; }
        public IXMLNode Last() { return Count == 0 ? null : this[Count - 1]; }
    }

    /// <summary>
    /// A node whose child elements of one tag (ItemTag) form a list of ItemClass nodes. Hosted on
    /// another node, it lists that node's children.
    /// </summary>
    public class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
    {
        private string FItemTag = "";
        private XmlNodeFactory FItemClass;

        public TXMLNodeCollection(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLNodeCollection(TXMLNode HostNode, NodeInitMode AMode) : base(HostNode, AMode) { }

        public string ItemTag { get { return FItemTag; } set { FItemTag = value ?? ""; } }

        public XmlNodeFactory ItemClass
        {
            get { return FItemClass; }
            set
            {
                FItemClass = value;
                if (value != null && FItemTag != "") RegisterChildNode(FItemTag, value);
            }
        }

        private List<XmlNode> Items()
        {
            List<XmlNode> result = new List<XmlNode>();
            foreach (XmlNode n in XmlNode.ChildNodes)
                if (n.NodeType == XmlNodeType.Element && (n.LocalName == FItemTag || n.Name == FItemTag)) result.Add(n);
            return result;
        }

        public int Count { get { return Items().Count; } }

        /// <summary>The Index-th item, as an ItemClass node.</summary>
        public IXMLNode get_Nodes(int Index)
        {
            List<XmlNode> items = Items();
            if (Index < 0 || Index >= items.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            TXMLNode node = NodeFor(items[Index]);
            if (FItemClass != null && !FItemClass.InstanceType().IsInstanceOfType(node))
                node = OwnerDocument.NewNode(FItemClass, items[Index], this);
            return node;
        }

        /// <summary>A new item element, after the last item (or at the end when there is none).</summary>
        public IXMLNode AddItem(int Index)
        {
            List<XmlNode> items = Items();
            int at = -1;
            if (Index >= 0 && Index < items.Count) at = IndexIn(items[Index]);
            else if (items.Count > 0) at = IndexIn(items[items.Count - 1]) + 1;
            string prefix = items.Count > 0 ? items[0].Prefix : XmlNode.Prefix;
            return AddChild(prefix == "" ? FItemTag : prefix + ":" + FItemTag, at);
        }

        private int IndexIn(XmlNode Child)
        {
            int i = 0;
            foreach (XmlNode n in XmlNode.ChildNodes) { if (n == Child) return i; i++; }
            return -1;
        }

        public void Delete(int Index)
        {
            List<XmlNode> items = Items();
            if (Index < 0 || Index >= items.Count) throw new EListError(string.Format("List index out of bounds ({0})", Index));
            XmlNode.RemoveChild(items[Index]);
        }

        public void Clear()
        {
            foreach (XmlNode n in Items()) XmlNode.RemoveChild(n);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class apy : XmlNodeFactory
        {
            public static apy esx;

            static apy()
            {
                esx = new apy();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLNodeCollection).TypeHandle);
            }

            public apy() { FInstanceTypeHandle = typeof(TXMLNodeCollection).TypeHandle; }
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of XmlDoc (named as a resource owner only).</summary>
    public static class XmlDoc
    {
    }
}
