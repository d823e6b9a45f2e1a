// Stand-in for the Delphi for .NET unit Borland.Vcl.XmlIntf: the XML node interfaces that TXMLNode
// (Borland.Vcl.XmlDoc) implements and the code reads documents through.
using System;

namespace Borland.Vcl
{
    public enum TNodeType
    {
        ntReserved, ntElement, ntAttribute, ntText, ntCData, ntEntityRef, ntEntity, ntProcessingInstr,
        ntComment, ntDocument, ntDocType, ntDocFragment, ntNotation
    }

    /// <summary>An XML node: its name, text, attributes (by name, as variants) and child nodes.</summary>
    public interface IXMLNode
    {
        string NodeName { get; }
        string LocalName { get; }
        string NamespaceURI { get; }
        TNodeType NodeType { get; }
        string Text { get; set; }
        object NodeValue { get; set; }
        string XML { get; }
        bool IsTextElement { get; }
        bool HasChildNodes { get; }
        IXMLNodeList ChildNodes { get; }
        IXMLNodeList AttributeNodes { get; }
        IXMLNode ParentNode { get; }
        IDOMNode DOMNode { get; }
        object this[string AttrName] { get; set; }
        bool HasAttribute(string Name);
        object GetAttribute(string AttrName);
        void SetAttribute(string AttrName, object Value);
        IXMLNode AddChild(string TagName);
        IXMLNode AddChild(string TagName, int Index);
        IXMLNode AddChild(string TagName, string NamespaceURI);
        IXMLNode CloneNode(bool Deep);
    }

    /// <summary>The child (or attribute) nodes of a node, by position or by name.</summary>
    public interface IXMLNodeList
    {
        int Count { get; }
        IXMLNode this[int Index] { get; }
        IXMLNode this[string Name] { get; }
        IXMLNode this[object IndexOrName] { get; }
        IXMLNode FindNode(string NodeName);
        int IndexOf(IXMLNode Node);
        int IndexOf(string Name);
        int Add(IXMLNode Node);
        void Insert(int Index, IXMLNode Node);
        int Remove(IXMLNode Node);
        int Delete(int Index);
        int Delete(string Name);
        void Clear();
        IXMLNode First();
        IXMLNode Last();
    }

    /// <summary>A node whose repeated child elements of one tag form a list.</summary>
    public interface IXMLNodeCollection : IXMLNode
    {
        int Count { get; }
        IXMLNode get_Nodes(int Index);
        void Delete(int Index);
        void Clear();
    }

    /// <summary>Access to the object behind a node interface.</summary>
    public interface IXMLNodeAccess
    {
        TXMLNode GetNodeObject();
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of XmlIntf (named as a resource owner only).</summary>
    public static class XmlIntf
    {
    }
}
