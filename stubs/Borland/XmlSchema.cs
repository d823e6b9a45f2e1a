// Stand-in for the Delphi for .NET unit Borland.Vcl.XmlSchema: the schema node bases and interfaces
// that 004_Devart/src/Borland/Vcl/Borland.Vcl.XmlSchema.cs derives from, and the constructors,
// item tags and shared class references of its partial schema classes (which hold only their
// class references). A schema collection lists the child elements of one tag (element, group,
// attribute, attributeGroup, complexType, enumeration, annotation, include, import) of the node
// it is hosted on.
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>The mode a hosted schema node is created with; only its zero value is used.</summary>
    public enum clv { }

    public interface IXMLSchemaNode : IXMLNode { }
    public interface IXMLAnnotatedItem : IXMLSchemaNode { }

    public interface IXMLSchemaItem : IXMLSchemaNode
    {
        string Name { get; set; }
    }

    public interface IXMLSchemaRefItem : IXMLSchemaItem { }
    public interface IXMLAttributeGroup : IXMLSchemaItem { }
    public interface IXMLNotation : IXMLSchemaItem { }

    public interface IXMLSchemaItems : IXMLNodeCollection
    {
        IXMLSchemaItem FindItem(string Name);
    }

    public interface IXMLElementDefs : IXMLSchemaItems { }
    public interface IXMLElementGroups : IXMLSchemaItems { }
    public interface IXMLAttributeDefs : IXMLSchemaItems { }
    public interface IXMLAttributeGroups : IXMLSchemaItems { }
    public interface IXMLComplexTypeDefs : IXMLSchemaItems { }

    public interface IXMLEnumeration : IXMLSchemaNode
    {
        string Value { get; }
    }

    public interface IXMLEnumerationCollection : IXMLNodeCollection { }
    public interface IXMLAnnotationItems : IXMLNodeCollection { }
    public interface IXMLBaseTypeIndicator : IXMLSchemaNode { }
    public interface IXMLSimpleContent : IXMLSchemaNode { }
    public interface IXMLSimpleTypeRestriction : IXMLSimpleContent { }
    public interface IXMLSimpleTypeList : IXMLSimpleContent { }
    public interface IXMLSimpleTypeUnion : IXMLSimpleContent { }

    public interface IXMLSchemaDocRef : IXMLAnnotatedItem
    {
        string SchemaLocation { get; }
    }

    public interface IXMLSchemaImport : IXMLSchemaDocRef
    {
        string Namespace { get; }
    }

    public interface IXMLSchemaInclude : IXMLSchemaDocRef { }
    public interface IXMLSchemaDocRefs : IXMLNodeCollection { }
    public interface IXMLSchemaImports : IXMLSchemaDocRefs { }

    /// <summary>A node of a schema document.</summary>
    public class TXMLSchemaNode : TXMLNode, IXMLSchemaNode
    {
        public TXMLSchemaNode(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaNode(TXMLNode HostNode, clv ChildTag) : base(HostNode, (NodeInitMode)ChildTag) { }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ccu : XmlNodeFactory
        {
            public static ccu gfr;

            static ccu()
            {
                gfr = new ccu();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaNode).TypeHandle);
            }

            public ccu() { FInstanceTypeHandle = typeof(TXMLSchemaNode).TypeHandle; }
        }
    }

    /// <summary>A named schema declaration (element, attribute, group, type...).</summary>
    public class TXMLSchemaItem : TXMLSchemaNode, IXMLSchemaItem, IXMLAnnotatedItem
    {
        public TXMLSchemaItem(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaItem(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }

        /// <summary>The name attribute.</summary>
        public string Name
        {
            get { return HasAttribute("name") ? (string)GetAttribute("name") : ""; }
            set { SetAttribute("name", value); }
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class cdc : TXMLSchemaNode.ccu
        {
            public static cdc gfz;

            static cdc()
            {
                gfz = new cdc();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaItem).TypeHandle);
            }

            public cdc()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaItem).TypeHandle;
                FClassParent = TXMLSchemaNode.ccu.gfr;
            }
        }
    }

    /// <summary>The schema declarations of one kind below the host node.</summary>
    public class TXMLSchemaItems : TXMLNodeCollection, IXMLSchemaItems, IXMLSchemaNode
    {
        public TXMLSchemaItems(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaItems(TXMLNode HostNode, clv ChildTag) : base(HostNode, (NodeInitMode)ChildTag) { }

        /// <summary>The item named Name, or null.</summary>
        public IXMLSchemaItem FindItem(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                IXMLSchemaItem item = get_Nodes(i) as IXMLSchemaItem;
                if (item != null && item.Name == Name) return item;
            }
            return null;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ccz : TXMLNodeCollection.apy
        {
            public static ccz gfw;

            static ccz()
            {
                gfw = new ccz();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaItems).TypeHandle);
            }

            public ccz()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaItems).TypeHandle;
                FClassParent = TXMLNodeCollection.apy.esx;
            }
        }
    }

    // ------------------------------------------------------------ the halves of the partial schema classes

    public partial class TXMLElementDefs
    {
        public TXMLElementDefs(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLElementDefs(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        /// <summary>
        /// Every element item is created as a plain TXMLSchemaItem in this stub, which offers only
        /// Name; in the Delphi XmlSchema unit this collection creates TXMLElementDef items.
        /// </summary>
        protected internal override void AfterConstruction() { ItemTag = "element"; ItemClass = TXMLSchemaItem.cdc.gfz; }
        public partial class cdo { public static cdo ggl; }
    }

    public partial class TXMLElementGroups
    {
        public TXMLElementGroups(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLElementGroups(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "group"; ItemClass = TXMLSchemaItem.cdc.gfz; }
        public partial class cdp { public static cdp ggm; }
    }

    public partial class TXMLAttributeGroup
    {
        public TXMLAttributeGroup(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLAttributeGroup(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cdr { public static cdr ggo; }
    }

    public partial class TXMLAttributeDefs
    {
        public TXMLAttributeDefs(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLAttributeDefs(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        /// <summary>
        /// Attribute items are plain TXMLSchemaItem nodes in this stub; in the Delphi XmlSchema
        /// unit this collection creates TXMLAttributeDef items.
        /// </summary>
        protected internal override void AfterConstruction() { ItemTag = "attribute"; ItemClass = TXMLSchemaItem.cdc.gfz; }
        public partial class cdt { public static cdt ggp; }
    }

    public partial class TXMLAttributeGroups
    {
        public TXMLAttributeGroups(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLAttributeGroups(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "attributeGroup"; ItemClass = TXMLAttributeGroup.cdr.ggo; }
        public partial class cdu { public static cdu ggq; }
    }

    public partial class TXMLBaseTypeIndicator
    {
        public TXMLBaseTypeIndicator(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLBaseTypeIndicator(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cdv { public static cdv ggr; }
    }

    public partial class TXMLEnumerationCollection
    {
        public TXMLEnumerationCollection(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLEnumerationCollection(TXMLNode HostNode, clv ChildTag) : base(HostNode, (NodeInitMode)ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "enumeration"; ItemClass = TXMLEnumeration.cdz.ggv; }
        public partial class cdw { public static cdw ggs; }
    }

    public partial class TXMLSimpleTypeRestriction
    {
        public TXMLSimpleTypeRestriction(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSimpleTypeRestriction(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cdx { public static cdx ggt; }
    }

    public partial class TXMLSimpleTypeContent
    {
        public TXMLSimpleTypeContent(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSimpleTypeContent(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cdy { public static cdy ggu; }
    }

    public partial class TXMLEnumeration
    {
        public TXMLEnumeration(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLEnumeration(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }

        /// <summary>The value attribute.</summary>
        public string Value { get { return HasAttribute("value") ? (string)GetAttribute("value") : ""; } }
        public partial class cdz { public static cdz ggv; }
    }

    public partial class TXMLSimpleTypeList
    {
        public TXMLSimpleTypeList(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSimpleTypeList(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cea { public static cea ggw; }
    }

    public partial class TXMLSimpleTypeUnion
    {
        public TXMLSimpleTypeUnion(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSimpleTypeUnion(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class ceb { public static ceb ggx; }
    }

    public partial class TXMLSchemaImport
    {
        public TXMLSchemaImport(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaImport(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }

        /// <summary>The namespace attribute.</summary>
        public string Namespace { get { return HasAttribute("namespace") ? (string)GetAttribute("namespace") : ""; } }
        public partial class cec { public static cec ggy; }
    }

    public partial class TXMLSchemaDocRef
    {
        public TXMLSchemaDocRef(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaDocRef(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }

        /// <summary>The schemaLocation attribute.</summary>
        public string SchemaLocation { get { return HasAttribute("schemaLocation") ? (string)GetAttribute("schemaLocation") : ""; } }
        public partial class ced { public static ced ggz; }
    }

    public partial class TXMLSchemaInclude
    {
        public TXMLSchemaInclude(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaInclude(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cee { public static cee gha; }
    }

    public partial class TXMLNotationDef
    {
        public TXMLNotationDef(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLNotationDef(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        public partial class cef { public static cef ghb; }
    }

    public partial class TXMLComplexTypeDefs
    {
        public TXMLComplexTypeDefs(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLComplexTypeDefs(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        /// <summary>
        /// ComplexType items are plain TXMLSchemaItem nodes in this stub; in the Delphi XmlSchema
        /// unit this collection creates TXMLComplexTypeDef items.
        /// </summary>
        protected internal override void AfterConstruction() { ItemTag = "complexType"; ItemClass = TXMLSchemaItem.cdc.gfz; }
        public partial class ceg { public static ceg ghc; }
    }

    public partial class TXMLAnnotationCollection
    {
        public TXMLAnnotationCollection(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLAnnotationCollection(TXMLNode HostNode, clv ChildTag) : base(HostNode, (NodeInitMode)ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "annotation"; ItemClass = TXMLSchemaNode.ccu.gfr; }
        public partial class ceh { public static ceh ghd; }
    }

    public partial class TXMLSchemaImports
    {
        public TXMLSchemaImports(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaImports(TXMLNode HostNode, clv ChildTag) : base(HostNode, ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "import"; ItemClass = TXMLSchemaImport.cec.ggy; }
        public partial class cei { public static cei ghe; }
    }

    public partial class TXMLSchemaDocRefs
    {
        public TXMLSchemaDocRefs(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
        public TXMLSchemaDocRefs(TXMLNode HostNode, clv ChildTag) : base(HostNode, (NodeInitMode)ChildTag) { }
        protected internal override void AfterConstruction() { ItemTag = "include"; ItemClass = TXMLSchemaInclude.cee.gha; }
        public partial class cej { public static cej ghf; }
    }
}
