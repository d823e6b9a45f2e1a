/*
 * Sets up, for twenty XML schema node and collection types, a nested helper whose instance records
 * the outer type's runtime type handle and links through FClassParent to the helper of the base
 * type. Each helper's static constructor creates one instance, stores it in a static field, then
 * forces the outer type's static constructor. The links follow the class hierarchy:
 * TXMLSimpleTypeList.cea points at TXMLSimpleTypeContent.cdy.ggu, which cdy's static constructor
 * fills, and cdy points at TXMLSchemaNode.ccu.gfr. Two overrides on each helper build a new outer
 * instance, either from a DOM node, parent node and owning document, or from a host node and a clv
 * tag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLElementDefs : TXMLSchemaItems, IXMLElementDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdo : TXMLSchemaItems.ccz
		{
			/// <summary>
			/// The base constructor of TXMLSchemaItems.ccz runs before this body, so the two
			/// assignments below replace whatever values it gave these fields.
			/// </summary>
			public cdo()
			{
				FInstanceTypeHandle = typeof(TXMLElementDefs).TypeHandle;
				// Stores the reference gfw holds at this moment; a later change to gfw does not
				// reach this helper.
				FClassParent = TXMLSchemaItems.ccz.gfw;
			}

			/// <summary>
			/// Runs at most once; the instance is put in ggl before RunClassConstructor is called,
			/// so the static constructor of TXMLElementDefs already finds ggl assigned.
			/// </summary>
			static cdo()
			{
				TXMLElementDefs.cdo o = new TXMLElementDefs.cdo();
				cdo.ggl = o;
				// RunClassConstructor does nothing if that static constructor has already run, so
				// this call fixes the order without running it twice.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLElementDefs).TypeHandle);
			}

			/// <summary>
			/// The result is typed as object, so callers cast it to TXMLElementDefs or one of its
			/// interfaces.
			/// </summary>
			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLElementDefs(ADOMNode, AParentNode, OwnerDoc);
			}

			/// <summary>
			/// Unlike the overload above, no DOM node or owning document is passed; the collection
			/// is built from HostNode and ChildTag alone.
			/// </summary>
			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLElementDefs(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLElementGroups : TXMLSchemaItems, IXMLElementGroups, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdp : TXMLSchemaItems.ccz
		{
			/// <summary>
			/// Same parent as TXMLElementDefs.cdo: both collection helpers take
			/// TXMLSchemaItems.ccz.gfw.
			/// </summary>
			public cdp()
			{
				FInstanceTypeHandle = typeof(TXMLElementGroups).TypeHandle;
				FClassParent = TXMLSchemaItems.ccz.gfw;
			}

			static cdp()
			{
				// The constructor above finishes before ggm is assigned, so ggm does not receive a
				// helper whose handle and parent are still unset.
				TXMLElementGroups.cdp o = new TXMLElementGroups.cdp();
				cdp.ggm = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLElementGroups).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Hands all three arguments unchanged to the three-argument TXMLElementGroups
				// constructor.
				return new TXMLElementGroups(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLElementGroups(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeGroup : TXMLSchemaItem, IXMLAttributeGroup, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLSchemaRefItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdr : TXMLSchemaItem.cdc
		{
			/// <summary>
			/// TXMLAttributeGroup derives from TXMLSchemaItem, not TXMLSchemaItems, so this helper
			/// builds on TXMLSchemaItem.cdc and takes gfz as its parent.
			/// </summary>
			public cdr()
			{
				FInstanceTypeHandle = typeof(TXMLAttributeGroup).TypeHandle;
				FClassParent = TXMLSchemaItem.cdc.gfz;
			}

			static cdr()
			{
				TXMLAttributeGroup.cdr o = new TXMLAttributeGroup.cdr();
				// ggo keeps this instance; another helper created elsewhere with new cdr() is not
				// stored here.
				cdr.ggo = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeGroup).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLAttributeGroup(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a TXMLAttributeGroup from a host node and tag rather than from an
				// existing DOM node.
				return new TXMLAttributeGroup(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeDefs : TXMLSchemaItems, IXMLAttributeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdt : TXMLSchemaItems.ccz
		{
			public cdt()
			{
				// The handle names TXMLAttributeDefs, the same type both factory overrides below
				// construct.
				FInstanceTypeHandle = typeof(TXMLAttributeDefs).TypeHandle;
				FClassParent = TXMLSchemaItems.ccz.gfw;
			}

			static cdt()
			{
				TXMLAttributeDefs.cdt o = new TXMLAttributeDefs.cdt();
				cdt.ggp = o;
				// Because the outer static constructor is forced here, touching cdt is enough to
				// have TXMLAttributeDefs initialized too.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeDefs).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Passes the DOM node, its parent and the owning document straight to the
				// TXMLAttributeDefs constructor.
				return new TXMLAttributeDefs(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLAttributeDefs(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeGroups : TXMLSchemaItems, IXMLAttributeGroups, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdu : TXMLSchemaItems.ccz
		{
			public cdu()
			{
				// Overwrites the handle the TXMLSchemaItems.ccz constructor may have set, so this
				// helper describes TXMLAttributeGroups.
				FInstanceTypeHandle = typeof(TXMLAttributeGroups).TypeHandle;
				FClassParent = TXMLSchemaItems.ccz.gfw;
			}

			/// <summary>
			/// Only this static constructor fills ggq; instances made elsewhere with the public
			/// constructor stay out of that field.
			/// </summary>
			static cdu()
			{
				TXMLAttributeGroups.cdu o = new TXMLAttributeGroups.cdu();
				cdu.ggq = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeGroups).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLAttributeGroups(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// ChildTag is forwarded as given to the two-argument TXMLAttributeGroups
				// constructor.
				return new TXMLAttributeGroups(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLBaseTypeIndicator : TXMLSchemaNode, IXMLBaseTypeIndicator, IXMLNode, IXMLSchemaNode
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdv : TXMLSchemaNode.ccu
		{
			/// <summary>
			/// TXMLBaseTypeIndicator derives straight from TXMLSchemaNode, so its parent is
			/// TXMLSchemaNode.ccu.gfr, the same link cdy and cdz use.
			/// </summary>
			public cdv()
			{
				FInstanceTypeHandle = typeof(TXMLBaseTypeIndicator).TypeHandle;
				FClassParent = TXMLSchemaNode.ccu.gfr;
			}

			static cdv()
			{
				TXMLBaseTypeIndicator.cdv o = new TXMLBaseTypeIndicator.cdv();
				cdv.ggr = o;
				// Ensures TXMLBaseTypeIndicator is statically initialized right after ggr is
				// assigned.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLBaseTypeIndicator).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a new TXMLBaseTypeIndicator built from the given DOM node, parent node
				// and document.
				return new TXMLBaseTypeIndicator(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLBaseTypeIndicator(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLEnumerationCollection : TXMLNodeCollection, IXMLEnumerationCollection, IXMLNode, IXMLNodeCollection
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdw : TXMLNodeCollection.apy
		{
			/// <summary>
			/// Derives from TXMLNodeCollection.apy rather than TXMLSchemaItems.ccz, matching the
			/// outer type's base TXMLNodeCollection, so the parent is TXMLNodeCollection.apy.esx.
			/// </summary>
			public cdw()
			{
				FInstanceTypeHandle = typeof(TXMLEnumerationCollection).TypeHandle;
				FClassParent = TXMLNodeCollection.apy.esx;
			}

			static cdw()
			{
				TXMLEnumerationCollection.cdw o = new TXMLEnumerationCollection.cdw();
				// ggs gets the instance before TXMLEnumerationCollection's static constructor is
				// forced on the next line.
				cdw.ggs = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLEnumerationCollection).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLEnumerationCollection(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a TXMLEnumerationCollection from HostNode and ChildTag.
				return new TXMLEnumerationCollection(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeRestriction : TXMLSimpleTypeContent, IXMLSimpleTypeRestriction, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdx : TXMLSimpleTypeContent.cdy
		{
			/// <summary>
			/// The cdy constructor runs first and sets the handle to TXMLSimpleTypeContent and the
			/// parent to TXMLSchemaNode.ccu.gfr; this body then replaces both, leaving handle
			/// TXMLSimpleTypeRestriction and parent cdy.ggu.
			/// </summary>
			public cdx()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeRestriction).TypeHandle;
				// The value read is whatever cdy.ggu holds when this constructor runs; cdy's
				// static constructor is what fills that field.
				FClassParent = TXMLSimpleTypeContent.cdy.ggu;
			}

			static cdx()
			{
				TXMLSimpleTypeRestriction.cdx o = new TXMLSimpleTypeRestriction.cdx();
				cdx.ggt = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeRestriction).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Overrides cdy's version, so this helper yields a TXMLSimpleTypeRestriction
				// instead of a plain TXMLSimpleTypeContent.
				return new TXMLSimpleTypeRestriction(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSimpleTypeRestriction(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeContent : TXMLSchemaNode, IXMLSimpleContent, IXMLNode, IXMLSchemaNode
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdy : TXMLSchemaNode.ccu
		{
			/// <summary>
			/// Three helpers, cdx, cea and ceb, derive from this class and take the instance stored
			/// in ggu as their parent.
			/// </summary>
			public cdy()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeContent).TypeHandle;
				FClassParent = TXMLSchemaNode.ccu.gfr;
			}

			static cdy()
			{
				TXMLSimpleTypeContent.cdy o = new TXMLSimpleTypeContent.cdy();
				cdy.ggu = o;
				// Forces TXMLSimpleTypeContent's static constructor after ggu is set, so it
				// already sees that instance.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeContent).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Builds a plain TXMLSimpleTypeContent; the three derived helpers override this to
				// build their own subtypes.
				return new TXMLSimpleTypeContent(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSimpleTypeContent(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLEnumeration : TXMLSchemaNode, IXMLEnumeration, IXMLNode, IXMLSchemaNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdz : TXMLSchemaNode.ccu
		{
			/// <summary>
			/// TXMLEnumeration, like TXMLBaseTypeIndicator, sits directly under TXMLSchemaNode, so
			/// both share gfr as parent.
			/// </summary>
			public cdz()
			{
				FInstanceTypeHandle = typeof(TXMLEnumeration).TypeHandle;
				FClassParent = TXMLSchemaNode.ccu.gfr;
			}

			static cdz()
			{
				TXMLEnumeration.cdz o = new TXMLEnumeration.cdz();
				cdz.ggv = o;
				// RunClassConstructor makes TXMLEnumeration's static initialization follow the
				// assignment of ggv.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLEnumeration).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLEnumeration(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a single TXMLEnumeration node from HostNode and ChildTag.
				return new TXMLEnumeration(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeList : TXMLSimpleTypeContent, IXMLSimpleTypeList, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cea : TXMLSimpleTypeContent.cdy
		{
			/// <summary>
			/// As with cdx, the cdy constructor runs first and this body then replaces its handle
			/// and parent.
			/// </summary>
			public cea()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeList).TypeHandle;
				FClassParent = TXMLSimpleTypeContent.cdy.ggu;
			}

			static cea()
			{
				// The instance goes into ggw; its parent is the cdy instance held in ggu.
				TXMLSimpleTypeList.cea o = new TXMLSimpleTypeList.cea();
				cea.ggw = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeList).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a TXMLSimpleTypeList, not the TXMLSimpleTypeContent the inherited cdy
				// version would build.
				return new TXMLSimpleTypeList(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSimpleTypeList(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeUnion : TXMLSimpleTypeContent, IXMLSimpleTypeUnion, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ceb : TXMLSimpleTypeContent.cdy
		{
			/// <summary>
			/// Third helper under cdy; after this body the handle is TXMLSimpleTypeUnion and the
			/// parent is cdy.ggu.
			/// </summary>
			public ceb()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeUnion).TypeHandle;
				FClassParent = TXMLSimpleTypeContent.cdy.ggu;
			}

			static ceb()
			{
				TXMLSimpleTypeUnion.ceb o = new TXMLSimpleTypeUnion.ceb();
				ceb.ggx = o;
				// Forces TXMLSimpleTypeUnion's static constructor only after ggx holds the
				// instance.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeUnion).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLSimpleTypeUnion(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a TXMLSimpleTypeUnion from HostNode and ChildTag.
				return new TXMLSimpleTypeUnion(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaImport : TXMLSchemaDocRef, IXMLSchemaImport, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaDocRef
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cec : TXMLSchemaDocRef.ced
		{
			/// <summary>
			/// Parent is TXMLSchemaDocRef.ced.ggz, the instance ced's static constructor stores;
			/// TXMLSchemaInclude.cee takes the same parent.
			/// </summary>
			public cec()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaImport).TypeHandle;
				FClassParent = TXMLSchemaDocRef.ced.ggz;
			}

			static cec()
			{
				// ggy holds this instance for TXMLSchemaImport.
				TXMLSchemaImport.cec o = new TXMLSchemaImport.cec();
				cec.ggy = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaImport).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Passes the DOM node, parent node and owning document to the TXMLSchemaImport
				// constructor.
				return new TXMLSchemaImport(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSchemaImport(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaDocRef : TXMLSchemaItem, IXMLSchemaDocRef, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ced : TXMLSchemaItem.cdc
		{
			/// <summary>
			/// For an import the chain runs cec to ggz, this helper, then to
			/// TXMLSchemaItem.cdc.gfz, the same parent cdr and cef use.
			/// </summary>
			public ced()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaDocRef).TypeHandle;
				FClassParent = TXMLSchemaItem.cdc.gfz;
			}

			static ced()
			{
				TXMLSchemaDocRef.ced o = new TXMLSchemaDocRef.ced();
				// cec and cee both read ggz as their parent, so the instance stored here is what
				// they link to.
				ced.ggz = o;
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaDocRef).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Builds a plain TXMLSchemaDocRef; cec and cee override this to build
				// TXMLSchemaImport and TXMLSchemaInclude instead.
				return new TXMLSchemaDocRef(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSchemaDocRef(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaInclude : TXMLSchemaDocRef, IXMLSchemaInclude, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaDocRef
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cee : TXMLSchemaDocRef.ced
		{
			/// <summary>
			/// The ced constructor runs first; this body then points the helper at
			/// TXMLSchemaInclude and at ced.ggz.
			/// </summary>
			public cee()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaInclude).TypeHandle;
				FClassParent = TXMLSchemaDocRef.ced.ggz;
			}

			static cee()
			{
				TXMLSchemaInclude.cee o = new TXMLSchemaInclude.cee();
				cee.gha = o;
				// gha receives the instance before TXMLSchemaInclude's static constructor is
				// forced.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaInclude).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLSchemaInclude(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a TXMLSchemaInclude from HostNode and ChildTag.
				return new TXMLSchemaInclude(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLNotationDef : TXMLSchemaItem, IXMLNotation, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cef : TXMLSchemaItem.cdc
		{
			/// <summary>
			/// TXMLNotationDef derives from TXMLSchemaItem, so its parent is
			/// TXMLSchemaItem.cdc.gfz, as for cdr and ced.
			/// </summary>
			public cef()
			{
				FInstanceTypeHandle = typeof(TXMLNotationDef).TypeHandle;
				FClassParent = TXMLSchemaItem.cdc.gfz;
			}

			static cef()
			{
				TXMLNotationDef.cef o = new TXMLNotationDef.cef();
				cef.ghb = o;
				// Forces TXMLNotationDef's static constructor after ghb is set.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLNotationDef).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a new TXMLNotationDef from the given DOM node, parent node and document.
				return new TXMLNotationDef(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLNotationDef(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLComplexTypeDefs : TXMLSchemaItems, IXMLComplexTypeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ceg : TXMLSchemaItems.ccz
		{
			/// <summary>
			/// Fourth helper parented on TXMLSchemaItems.ccz.gfw, next to cdo, cdp, cdt and cdu.
			/// </summary>
			public ceg()
			{
				FInstanceTypeHandle = typeof(TXMLComplexTypeDefs).TypeHandle;
				FClassParent = TXMLSchemaItems.ccz.gfw;
			}

			static ceg()
			{
				TXMLComplexTypeDefs.ceg o = new TXMLComplexTypeDefs.ceg();
				ceg.ghc = o;
				// Forces TXMLComplexTypeDefs' static constructor once ghc holds the instance.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLComplexTypeDefs).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Builds a TXMLComplexTypeDefs from the given DOM node, parent node and owning
				// document.
				return new TXMLComplexTypeDefs(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLComplexTypeDefs(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLAnnotationCollection : TXMLNodeCollection, IXMLAnnotationItems, IXMLNode, IXMLNodeCollection
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ceh : TXMLNodeCollection.apy
		{
			/// <summary>
			/// Like cdw and cej, this helper hangs directly off TXMLNodeCollection.apy.esx.
			/// </summary>
			public ceh()
			{
				FInstanceTypeHandle = typeof(TXMLAnnotationCollection).TypeHandle;
				FClassParent = TXMLNodeCollection.apy.esx;
			}

			static ceh()
			{
				TXMLAnnotationCollection.ceh o = new TXMLAnnotationCollection.ceh();
				ceh.ghd = o;
				// ghd receives the instance before the outer type's static constructor is forced.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAnnotationCollection).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLAnnotationCollection(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a TXMLAnnotationCollection from HostNode and ChildTag.
				return new TXMLAnnotationCollection(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaImports : TXMLSchemaDocRefs, IXMLSchemaImports, IXMLNodeCollection, IXMLNode, IXMLSchemaDocRefs
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cei : TXMLSchemaDocRefs.cej
		{
			/// <summary>
			/// TXMLSchemaImports derives from TXMLSchemaDocRefs, so its parent is cej.ghf, which
			/// itself links to TXMLNodeCollection.apy.esx.
			/// </summary>
			public cei()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaImports).TypeHandle;
				FClassParent = TXMLSchemaDocRefs.cej.ghf;
			}

			static cei()
			{
				TXMLSchemaImports.cei o = new TXMLSchemaImports.cei();
				cei.ghe = o;
				// Forces TXMLSchemaImports' static constructor once ghe holds the instance.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaImports).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Overrides cej's version so this helper yields TXMLSchemaImports rather than a
				// plain TXMLSchemaDocRefs.
				return new TXMLSchemaImports(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				return new TXMLSchemaImports(HostNode, ChildTag);
			}
		}
	}

	[TUnitName("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaDocRefs : TXMLNodeCollection, IXMLSchemaDocRefs, IXMLNode, IXMLNodeCollection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cej : TXMLNodeCollection.apy
		{
			/// <summary>
			/// After this body the handle is TXMLSchemaDocRefs and the parent is
			/// TXMLNodeCollection.apy.esx.
			/// </summary>
			public cej()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaDocRefs).TypeHandle;
				FClassParent = TXMLNodeCollection.apy.esx;
			}

			static cej()
			{
				TXMLSchemaDocRefs.cej o = new TXMLSchemaDocRefs.cej();
				cej.ghf = o;
				// cei reads ghf as its parent, so the instance stored here is what
				// TXMLSchemaImports links to.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaDocRefs).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				return new TXMLSchemaDocRefs(ADOMNode, AParentNode, OwnerDoc);
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In][DefaultParameterValue(default(clv))] clv ChildTag)
			{
				// Builds a plain TXMLSchemaDocRefs from HostNode and ChildTag.
				return new TXMLSchemaDocRefs(HostNode, ChildTag);
			}
		}
	}
}
