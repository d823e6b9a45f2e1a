/*
 * Loads a small XML schema through TXMLDocument and checks the schema collections built over its
 * nodes. The constructor writes the schema text to a temporary file and loads it, and Dispose
 * frees the document and deletes the file, so each test works on its own freshly loaded copy. Each
 * test builds a typed collection from a node through the member chain on the collection's class,
 * with a default second argument. It then checks counts, order, name lookup and attribute values.
 */
using System;
using System.IO;
using Borland.Vcl;
using Xunit;

namespace Devart.Tests
{
    /// <summary>The XML schema nodes of Borland/Vcl reading a schema document, through their class references.</summary>
    public class XmlSchemaTests : IDisposable
    {
        /// <summary>
        /// Declares one import, two elements, one complex type, one attribute group and a simple
        /// type with two enumerations; the counts and names asserted below come from these lines.
        /// </summary>
        private const string Schema =
            "<?xml version=\"1.0\"?>\n" +
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" targetNamespace=\"urn:commande\">\n" +
            "  <xs:import namespace=\"urn:adresse\" schemaLocation=\"adresse.xsd\"/>\n" +
            "  <xs:element name=\"Commande\" type=\"TCommande\"/>\n" +
            "  <xs:complexType name=\"TCommande\"/>\n" +
            "  <xs:element name=\"Client\"/>\n" +
            "  <xs:attributeGroup name=\"Audit\"/>\n" +
            "  <xs:simpleType name=\"TStatut\">\n" +
            "    <xs:restriction base=\"xs:string\">\n" +
            "      <xs:enumeration value=\"Ouverte\"/>\n" +
            "      <xs:enumeration value=\"Close\"/>\n" +
            "    </xs:restriction>\n" +
            "  </xs:simpleType>\n" +
            "</xs:schema>\n";

        /// <summary>
        /// A new GUID per instance gives each test its own file name in the temp directory.
        /// </summary>
        private readonly string FFile = Path.Combine(Path.GetTempPath(), "schema-" + Guid.NewGuid().ToString("N") + ".xsd");
        private readonly TXMLDocument FDocument = new TXMLDocument((System.ComponentModel.Component)null);

        public XmlSchemaTests()
        {
            File.WriteAllText(FFile, Schema);
            FDocument.LoadFromFile(FFile);
        }

        public void Dispose()
        {
            FDocument.Free();
            File.Delete(FFile);
        }

        [Fact]
        public void SchemaCollectionsListTheirDeclarations()
        {
            TXMLNode root = (TXMLNode)FDocument.DocumentElement;

            // Two elements are found, in document order. Lookup goes by element name, so
            // TCommande, which is only the complex type's name and Commande's type, is not found.
            var elements = (TXMLElementDefs)TXMLElementDefs.cdo.ggl.__nf13772e5a09d564c03722dfc(root, default(clv));
            Assert.Equal(2, elements.Count);
            Assert.Equal("Commande", ((IXMLSchemaItem)elements.get_Nodes(0)).Name);
            Assert.Equal("Client", ((IXMLSchemaItem)elements.get_Nodes(1)).Name);
            Assert.NotNull(elements.FindItem("Client"));
            Assert.Null(elements.FindItem("TCommande"));

            var types = (TXMLComplexTypeDefs)TXMLComplexTypeDefs.ceg.ghc.__nf13772e5a09d564c03722dfc(root, default(clv));
            Assert.Equal("TCommande", types.FindItem("TCommande").Name);

            var groups = (TXMLAttributeGroups)TXMLAttributeGroups.cdu.ggq.__nf13772e5a09d564c03722dfc(root, default(clv));
            Assert.IsType<TXMLAttributeGroup>(groups.get_Nodes(0));

            // Namespace and SchemaLocation come from the import's own attributes.
            var imports = (TXMLSchemaImports)TXMLSchemaImports.cei.ghe.__nf13772e5a09d564c03722dfc(root, default(clv));
            var import = Assert.IsType<TXMLSchemaImport>(imports.get_Nodes(0));
            Assert.Equal("urn:adresse", import.Namespace);
            Assert.Equal("adresse.xsd", import.SchemaLocation);
        }

        [Fact]
        public void EnumerationsOfARestrictionAreReadInOrder()
        {
            // The string indexer of ChildNodes picks children by qualified name, going from the
            // schema root to the simple type and then to its restriction.
            IXMLNode restriction = FDocument.DocumentElement.ChildNodes["xs:simpleType"].ChildNodes["xs:restriction"];

            var values = (TXMLEnumerationCollection)TXMLEnumerationCollection.cdw.ggs.__nf13772e5a09d564c03722dfc((TXMLNode)restriction, default(clv));
            Assert.Equal(2, values.Count);
            Assert.Equal("Ouverte", Assert.IsType<TXMLEnumeration>(values.get_Nodes(0)).Value);
            Assert.Equal("Close", ((IXMLEnumeration)values.get_Nodes(1)).Value);
        }
    }
}
