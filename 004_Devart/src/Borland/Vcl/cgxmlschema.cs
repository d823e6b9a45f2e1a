/*
 * Pairs each XML schema node class tagged with the unit name Borland.Vcl.XmlSchema with a nested
 * factory class that can create instances of it at run time. Each factory's static constructor
 * stores one instance in a static field and then forces the outer class's static constructor to
 * run. Each factory's instance constructor records the outer class's type handle and sets
 * FClassParent from a static field of the factory it derives from; where that base factory is
 * shown (cdv, cea), the field is that factory's own stored instance, so the factories form a chain
 * that follows the node class hierarchy. Code holding only a factory can create a node in two
 * ways: by wrapping an existing DOM node under a parent node in a document, or by attaching to a
 * host node with options. Either way the node is returned as object.
 */
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLElementDefs : TXMLSchemaItems, IXMLElementDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdl : TXMLSchemaItems.ccw
		{
			/// <summary>
			/// The implicit base() call runs ccw's parameterless constructor before this body, so
			/// the two values assigned here are the ones that remain on the instance.
			/// </summary>
			public cdl()
			{
				// The type handle names TXMLElementDefs, which is also the type both overrides
				// below instantiate, so the recorded type and the created objects always agree.
				FInstanceTypeHandle = typeof(TXMLElementDefs).TypeHandle;
				// Reading geu is a static field access on ccw, so ccw's type is initialized first
				// if it has not been yet; cdm, cdp, cdq and ced take their parent link from this
				// same field.
				FClassParent = TXMLSchemaItems.ccw.geu;
			}

			/// <summary>
			/// Runs once, before cdl is first used. gfj is assigned before the outer class is
			/// initialized, so it is already set by the time TXMLElementDefs's static
			/// initialization runs.
			/// </summary>
			static cdl()
			{
				gfj = new cdl();
				// RunClassConstructor runs TXMLElementDefs's static constructor only if it has not
				// already run, so touching cdl also leaves its outer class initialized.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLElementDefs).TypeHandle);
			}

			/// <summary>
			/// Wraps an existing DOM node as a TXMLElementDefs under AParentNode in OwnerDoc. The
			/// arguments pass straight through, so a null argument behaves as that constructor
			/// makes it. Callers receive object and must cast to the interface they need.
			/// </summary>
			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				object result = new TXMLElementDefs(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			/// <summary>
			/// This is the second creation path, building from a host node instead of a DOM node. A
			/// caller that omits options gets (ckw)0 from DefaultParameterValue.
			/// </summary>
			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLElementDefs(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLElementGroups : TXMLSchemaItems, IXMLElementGroups, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdm : TXMLSchemaItems.ccw
		{
			/// <summary>
			/// Same shape as cdl, but targeting TXMLElementGroups; both factories read the same geu
			/// field, so they share one parent link.
			/// </summary>
			public cdm()
			{
				// The handle must match the class created in the overrides below, or the factory
				// would describe one type and build another.
				FInstanceTypeHandle = typeof(TXMLElementGroups).TypeHandle;
				FClassParent = TXMLSchemaItems.ccw.geu;
			}

			static cdm()
			{
				// Only the instance created here is stored in gfk. The public constructor can
				// still make more, but none of them is kept in this field.
				gfk = new cdm();
				// Forces TXMLElementGroups's static initialization, so merely touching cdm leaves
				// the outer class ready to use.
				RuntimeHelpers.RunClassConstructor(typeof(TXMLElementGroups).TypeHandle);
			}

			/// <summary>
			/// Returns a new TXMLElementGroups wrapping ADOMNode, with AParentNode and OwnerDoc
			/// forwarded unchanged.
			/// </summary>
			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				object result = new TXMLElementGroups(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			/// <summary>
			/// Creates a TXMLElementGroups bound to HostNode; options defaults to the zero value of
			/// ckw when omitted.
			/// </summary>
			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLElementGroups(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeGroup : TXMLSchemaItem, IXMLAttributeGroup, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLSchemaRefItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdo : TXMLSchemaItem.ccz
		{
			/// <summary>
			/// Unlike the collection factories, cdo derives from ccz, and its parent link comes
			/// from ccz.gex, the same field that cea and cec read further down.
			/// </summary>
			public cdo()
			{
				FInstanceTypeHandle = typeof(TXMLAttributeGroup).TypeHandle;
				// Because this is a static read on ccz, ccz's type is initialized before the value
				// is copied.
				FClassParent = TXMLSchemaItem.ccz.gex;
			}

			static cdo()
			{
				// gfm holds cdo's stored instance, created exactly once, when cdo's static
				// constructor runs.
				gfm = new cdo();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeGroup).TypeHandle);
			}

			/// <summary>
			/// TXMLAttributeGroup is a single schema item rather than a collection, yet creation
			/// still only forwards the DOM node, the parent and the owning document.
			/// </summary>
			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				object result = new TXMLAttributeGroup(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			/// <summary>
			/// The host-node path builds a TXMLAttributeGroup attached to HostNode with the given
			/// options.
			/// </summary>
			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLAttributeGroup(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeDefs : TXMLSchemaItems, IXMLAttributeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdp : TXMLSchemaItems.ccw
		{
			/// <summary>
			/// Factory for TXMLAttributeDefs, built the same way as the other ccw-derived
			/// factories, and reading the shared geu parent link.
			/// </summary>
			public cdp()
			{
				FInstanceTypeHandle = typeof(TXMLAttributeDefs).TypeHandle;
				FClassParent = TXMLSchemaItems.ccw.geu;
			}

			static cdp()
			{
				// gfn is filled before TXMLAttributeDefs is initialized, which keeps the same
				// ordering the other factories here use.
				gfn = new cdp();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeDefs).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates the attribute-definitions collection over ADOMNode; nothing is checked
				// here, so invalid input surfaces from the constructor.
				object result = new TXMLAttributeDefs(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node variant of the same creation, returning the new collection as object.
				object result = new TXMLAttributeDefs(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLAttributeGroups : TXMLSchemaItems, IXMLAttributeGroups, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdq : TXMLSchemaItems.ccw
		{
			/// <summary>
			/// Factory for TXMLAttributeGroups; the parent link is again geu, so five factories in
			/// this document (cdl, cdm, cdp, cdq, ced) share it.
			/// </summary>
			public cdq()
			{
				FInstanceTypeHandle = typeof(TXMLAttributeGroups).TypeHandle;
				FClassParent = TXMLSchemaItems.ccw.geu;
			}

			static cdq()
			{
				// gfo is the stored cdq instance, created once per application domain.
				gfo = new cdq();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAttributeGroups).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a TXMLAttributeGroups over the given DOM node, parent and document.
				object result = new TXMLAttributeGroups(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Creates a TXMLAttributeGroups attached to HostNode; options falls back to
				// (ckw)0.
				object result = new TXMLAttributeGroups(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLBaseTypeIndicator : TXMLSchemaNode, IXMLBaseTypeIndicator, IXMLNode, IXMLSchemaNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdr : TXMLSchemaNode.ccr
		{
			/// <summary>
			/// cdr derives from ccr and reads ccr.geo for its parent link, as do cdv and cdw.
			/// </summary>
			public cdr()
			{
				FInstanceTypeHandle = typeof(TXMLBaseTypeIndicator).TypeHandle;
				FClassParent = TXMLSchemaNode.ccr.geo;
			}

			static cdr()
			{
				// gfp is set first, and then TXMLBaseTypeIndicator's static constructor is forced
				// to run.
				gfp = new cdr();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLBaseTypeIndicator).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates a TXMLBaseTypeIndicator for the existing DOM node.
				object result = new TXMLBaseTypeIndicator(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Creates a TXMLBaseTypeIndicator attached to a host node with the given options.
				object result = new TXMLBaseTypeIndicator(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLEnumerationCollection : TXMLNodeCollection, IXMLEnumerationCollection, IXMLNode, IXMLNodeCollection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdt : TXMLNodeCollection.aps
		{
			/// <summary>
			/// cdt builds on aps, the collection factory base, and reads aps.ers for its parent
			/// link; cee reads the same field.
			/// </summary>
			public cdt()
			{
				FInstanceTypeHandle = typeof(TXMLEnumerationCollection).TypeHandle;
				FClassParent = TXMLNodeCollection.aps.ers;
			}

			static cdt()
			{
				// gfq keeps the single cdt made here. Any later calls go through that instance's
				// overrides.
				gfq = new cdt();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLEnumerationCollection).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Wraps ADOMNode in a TXMLEnumerationCollection under the given parent and
				// document.
				object result = new TXMLEnumerationCollection(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Builds the enumeration collection from a host node; the default for options is
				// (ckw)0.
				object result = new TXMLEnumerationCollection(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeRestriction : TXMLSimpleTypeContent, IXMLSimpleTypeRestriction, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdu : TXMLSimpleTypeContent.cdv
		{
			/// <summary>
			/// Worked trace: constructing a cdu first runs cdv's constructor, which sets the handle
			/// to TXMLSimpleTypeContent and the parent to geo. This body then overwrites them with
			/// TXMLSimpleTypeRestriction and gfs.
			/// </summary>
			public cdu()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeRestriction).TypeHandle;
				// Reading gfs triggers cdv's static constructor if it has not run, and that
				// constructor is what assigns gfs, so the link points at the cdv instance.
				FClassParent = TXMLSimpleTypeContent.cdv.gfs;
			}

			static cdu()
			{
				// gfr holds the restriction factory. Creating it also initializes cdv, through the
				// gfs read in the instance constructor.
				gfr = new cdu();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeRestriction).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Overrides cdv's version so that the result is a TXMLSimpleTypeRestriction rather
				// than plain simple-type content.
				object result = new TXMLSimpleTypeRestriction(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node path for the restriction, with options forwarded unchanged.
				object result = new TXMLSimpleTypeRestriction(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeContent : TXMLSchemaNode, IXMLSimpleContent, IXMLNode, IXMLSchemaNode
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdv : TXMLSchemaNode.ccr
		{
			/// <summary>
			/// cdv is the base that cdu, cdx and cdy derive from, and this constructor runs first
			/// whenever any of them is created.
			/// </summary>
			public cdv()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeContent).TypeHandle;
				// cdv's own parent link is ccr.geo, the same field that cdr and cdw read.
				FClassParent = TXMLSchemaNode.ccr.geo;
			}

			static cdv()
			{
				// gfs is the value that cdu, cdx and cdy copy into FClassParent, so all three
				// share this one cdv instance as their parent.
				gfs = new cdv();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeContent).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates plain TXMLSimpleTypeContent. The restriction, list and union factories
				// override this method to return their own subclasses.
				object result = new TXMLSimpleTypeContent(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node counterpart of the method above; subclasses override it as well.
				object result = new TXMLSimpleTypeContent(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLEnumeration : TXMLSchemaNode, IXMLEnumeration, IXMLNode, IXMLSchemaNode
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdw : TXMLSchemaNode.ccr
		{
			/// <summary>
			/// cdw is the third factory to link to ccr.geo.
			/// </summary>
			public cdw()
			{
				FInstanceTypeHandle = typeof(TXMLEnumeration).TypeHandle;
				FClassParent = TXMLSchemaNode.ccr.geo;
			}

			static cdw()
			{
				// gft is assigned once, and then TXMLEnumeration's static constructor is forced to
				// run.
				gft = new cdw();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLEnumeration).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates a single TXMLEnumeration node, as opposed to the collection that cdt
				// builds.
				object result = new TXMLEnumeration(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Creates a TXMLEnumeration attached to HostNode.
				object result = new TXMLEnumeration(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeList : TXMLSimpleTypeContent, IXMLSimpleTypeList, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdx : TXMLSimpleTypeContent.cdv
		{
			/// <summary>
			/// As with cdu, cdv's constructor runs first and its values are then replaced: the
			/// handle becomes TXMLSimpleTypeList and the parent becomes gfs.
			/// </summary>
			public cdx()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeList).TypeHandle;
				FClassParent = TXMLSimpleTypeContent.cdv.gfs;
			}

			static cdx()
			{
				// gfu stores the list factory. Its construction reads cdv.gfs, so cdv ends up
				// initialized as well.
				gfu = new cdx();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeList).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a TXMLSimpleTypeList in place of the base simple-type content.
				object result = new TXMLSimpleTypeList(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node creation of the list variant.
				object result = new TXMLSimpleTypeList(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSimpleTypeUnion : TXMLSimpleTypeContent, IXMLSimpleTypeUnion, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cdy : TXMLSimpleTypeContent.cdv
		{
			/// <summary>
			/// The union factory follows the same overwrite sequence as cdu and cdx, ending with a
			/// TXMLSimpleTypeUnion handle and the gfs parent.
			/// </summary>
			public cdy()
			{
				FInstanceTypeHandle = typeof(TXMLSimpleTypeUnion).TypeHandle;
				FClassParent = TXMLSimpleTypeContent.cdv.gfs;
			}

			static cdy()
			{
				// gfv holds the union factory, created once.
				gfv = new cdy();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeUnion).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a TXMLSimpleTypeUnion over the DOM node.
				object result = new TXMLSimpleTypeUnion(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node creation of the union variant, with the same options default.
				object result = new TXMLSimpleTypeUnion(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaImport : TXMLSchemaDocRef, IXMLSchemaImport, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaDocRef
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cdz : TXMLSchemaDocRef.cea
		{
			/// <summary>
			/// Constructing a cdz first runs cea's constructor, which sets TXMLSchemaDocRef and
			/// gex; this body replaces them with TXMLSchemaImport and gfx, which is cea's stored
			/// instance.
			/// </summary>
			public cdz()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaImport).TypeHandle;
				// Reading gfx triggers cea's static constructor if needed, and that constructor is
				// what assigns gfx.
				FClassParent = TXMLSchemaDocRef.cea.gfx;
			}

			static cdz()
			{
				// gfw stores the import factory; cea is initialized along the way through the gfx
				// read.
				gfw = new cdz();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaImport).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Overrides cea's version so that an import node is produced instead of a generic
				// document reference.
				object result = new TXMLSchemaImport(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLSchemaImport(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaDocRef : TXMLSchemaItem, IXMLSchemaDocRef, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class cea : TXMLSchemaItem.ccz
		{
			/// <summary>
			/// cea is the base for cdz and ceb. Its own parent link is ccz.gex, shared with cdo and
			/// cec.
			/// </summary>
			public cea()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaDocRef).TypeHandle;
				FClassParent = TXMLSchemaItem.ccz.gex;
			}

			static cea()
			{
				// gfx is the parent link that cdz and ceb copy, so the import and include
				// factories share this instance.
				gfx = new cea();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaDocRef).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates the generic TXMLSchemaDocRef; subclasses override this to return
				// TXMLSchemaImport or TXMLSchemaInclude instead.
				object result = new TXMLSchemaDocRef(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLSchemaDocRef(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaInclude : TXMLSchemaDocRef, IXMLSchemaInclude, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaDocRef
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ceb : TXMLSchemaDocRef.cea
		{
			/// <summary>
			/// Same overwrite sequence as cdz, ending with the TXMLSchemaInclude handle and the gfx
			/// parent.
			/// </summary>
			public ceb()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaInclude).TypeHandle;
				FClassParent = TXMLSchemaDocRef.cea.gfx;
			}

			static ceb()
			{
				// gfy holds the include factory.
				gfy = new ceb();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaInclude).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Returns a TXMLSchemaInclude, sharing its base class with TXMLSchemaImport.
				object result = new TXMLSchemaInclude(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLSchemaInclude(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLNotationDef : TXMLSchemaItem, IXMLNotation, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cec : TXMLSchemaItem.ccz
		{
			/// <summary>
			/// cec links to ccz.gex like cdo and cea, because TXMLNotationDef derives directly from
			/// TXMLSchemaItem.
			/// </summary>
			public cec()
			{
				FInstanceTypeHandle = typeof(TXMLNotationDef).TypeHandle;
				FClassParent = TXMLSchemaItem.ccz.gex;
			}

			static cec()
			{
				// gfz is created once, before TXMLNotationDef is initialized.
				gfz = new cec();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLNotationDef).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates a TXMLNotationDef for the existing DOM node.
				object result = new TXMLNotationDef(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLNotationDef(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLComplexTypeDefs : TXMLSchemaItems, IXMLComplexTypeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ced : TXMLSchemaItems.ccw
		{
			/// <summary>
			/// The last of the geu-linked factories, here for TXMLComplexTypeDefs.
			/// </summary>
			public ced()
			{
				FInstanceTypeHandle = typeof(TXMLComplexTypeDefs).TypeHandle;
				FClassParent = TXMLSchemaItems.ccw.geu;
			}

			static ced()
			{
				// gga holds the ced instance.
				gga = new ced();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLComplexTypeDefs).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Wraps the DOM node as a complex-type definitions collection.
				object result = new TXMLComplexTypeDefs(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLComplexTypeDefs(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLAnnotationCollection : TXMLNodeCollection, IXMLAnnotationItems, IXMLNode, IXMLNodeCollection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cee : TXMLNodeCollection.aps
		{
			/// <summary>
			/// Like cdt, cee reads aps.ers, since TXMLAnnotationCollection derives directly from
			/// TXMLNodeCollection.
			/// </summary>
			public cee()
			{
				FInstanceTypeHandle = typeof(TXMLAnnotationCollection).TypeHandle;
				FClassParent = TXMLNodeCollection.aps.ers;
			}

			static cee()
			{
				// ggb is set before TXMLAnnotationCollection's static constructor is forced to
				// run.
				ggb = new cee();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLAnnotationCollection).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates the annotation collection over the DOM node.
				object result = new TXMLAnnotationCollection(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				object result = new TXMLAnnotationCollection(HostNode, options);
				return result;
			}
		}
	}
}
namespace Borland.Vcl
{
	using Borland.Delphi;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitNameAttribute("Borland.Vcl.XmlSchema")]
	public partial class TXMLSchemaImports : TXMLSchemaDocRefs, IXMLSchemaImports, IXMLNodeCollection, IXMLNode, IXMLSchemaDocRefs
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class cef : TXMLSchemaDocRefs.ceg
		{
			/// <summary>
			/// cef takes its parent link from ceg.ggd, matching TXMLSchemaImports's base
			/// TXMLSchemaDocRefs.
			/// </summary>
			public cef()
			{
				FInstanceTypeHandle = typeof(TXMLSchemaImports).TypeHandle;
				FClassParent = TXMLSchemaDocRefs.ceg.ggd;
			}

			static cef()
			{
				// ggc is the stored cef instance.
				ggc = new cef();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaImports).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				// Creates the imports collection, which holds TXMLSchemaImport items rather than
				// being one.
				object result = new TXMLSchemaImports(ADOMNode, AParentNode, OwnerDoc);
				return result;
			}

			public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue((ckw)0)] ckw options)
			{
				// Host-node creation of the imports collection; options defaults to (ckw)0.
				object result = new TXMLSchemaImports(HostNode, options);
				return result;
			}
		}
	}
}
