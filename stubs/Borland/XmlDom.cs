// Stand-in for the Delphi for .NET unit Borland.Vcl.XmlDom: the DOM node interface and the DOM vendor
// registry, over System.Xml (the one DOM implementation here, whatever vendor name is asked for).
using System;
using System.Collections.Generic;
using System.Xml;

namespace Borland.Vcl
{
    /// <summary>A node of the underlying DOM.</summary>
    public interface IDOMNode
    {
        XmlNode XmlNode { get; }
    }

    /// <summary>IDOMNode over a System.Xml node.</summary>
    public sealed class TXmlDomNode : IDOMNode
    {
        private readonly XmlNode FNode;
        public TXmlDomNode(XmlNode ANode) { FNode = ANode; }
        public XmlNode XmlNode { get { return FNode; } }
        public override bool Equals(object obj) { TXmlDomNode o = obj as TXmlDomNode; return o != null && o.FNode == FNode; }
        public override int GetHashCode() { return FNode == null ? 0 : FNode.GetHashCode(); }
    }

    /// <summary>A DOM implementation a TXMLDocument parses with. Every vendor here builds System.Xml documents.</summary>
    public class TDOMVendor
    {
        private readonly string FDescription;
        public TDOMVendor(string ADescription) { FDescription = ADescription; }
        public string Description { get { return FDescription; } }

        /// <summary>A new empty DOM document (whitespace-only text is dropped, as the code's parsers did).</summary>
        public virtual XmlDocument DOMImplementation()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            return doc;
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of XmlDom: the DOM vendors by name.</summary>
    public static class XmlDom
    {
        private static readonly Dictionary<string, Borland.Vcl.TDOMVendor> FVendors = new Dictionary<string, Borland.Vcl.TDOMVendor>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The vendor registered as VendorDesc; System.Xml serves every name.</summary>
        public static Borland.Vcl.TDOMVendor GetDOMVendor(string VendorDesc)
        {
            lock (FVendors)
            {
                Borland.Vcl.TDOMVendor result;
                if (!FVendors.TryGetValue(VendorDesc ?? "", out result))
                {
                    result = new Borland.Vcl.TDOMVendor(VendorDesc ?? "");
                    FVendors[VendorDesc ?? ""] = result;
                }
                return result;
            }
        }
    }
}
