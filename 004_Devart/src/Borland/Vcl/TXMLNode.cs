/*
 * Gives TXMLNode a class-reference object that records TXMLNode's type handle and builds nodes in
 * one of two ways: by wrapping a DOM node under a parent node and owning document, or by hosting
 * on an existing node. The static constructor assigns Instance first and only then forces
 * TXMLNode's own static constructor to run.
 */
namespace Borland.Vcl
{
	using System;
	using Borland.Delphi;
	using System.Runtime.InteropServices;

    [TUnitName("Borland.Vcl.XmlDoc")]
	public partial class TXMLNode : IXMLNode, IXMLNodeAccess, IDisposable
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class XmlNodeFactory : DelphiClassRef
        {
            public XmlNodeFactory()
            {
                FInstanceTypeHandle = typeof(TXMLNode).TypeHandle;
            }
            
            static XmlNodeFactory()
            {
                Instance = new TXMLNode.XmlNodeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLNode).TypeHandle);
            }

            public virtual object CreateFromDom(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
            {
                object result = new TXMLNode(ADOMNode, AParentNode, OwnerDoc);
                return result;
            }

            /// <summary>
            /// When AMode is left out it becomes default(NodeInitMode), the enum's zero value, and
            /// is passed unchanged to the hosting constructor.
            /// </summary>
            public virtual object CreateHosted(TXMLNode HostNode, NodeInitMode AMode = default(NodeInitMode))
            {
                object result = new TXMLNode(HostNode, AMode);
                return result;
            }
        }
	}
}
