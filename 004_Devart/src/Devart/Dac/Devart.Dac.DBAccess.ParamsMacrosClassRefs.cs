/*
 * Supplies factories for the parameter collection, the macro collection and the macro item. Each
 * factory is tied to its class's type handle and chained under the matching collection or
 * collection-item factory. The parameter factory overrides three creation paths: by owner, with no
 * arguments, or by item class. The macro collection is built from an owner, and the macro item
 * from the collection that holds it.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Design;
using Borland.Vcl;
using Borland.Vcl.Design.VCLEditors;
using Borland.Vcl.Design.DesignIntf;
using Devart.Dac.Units;

namespace Devart.Dac
{
	/// <summary>
	/// Summary description for TDAParams.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDAParams : TParams
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DAParamsFactory : TParams.ParamsFactory
        {
		    public DAParamsFactory()
			{
				FInstanceTypeHandle = typeof(TDAParams).TypeHandle;
				// Chaining under the base parameter factory follows TDAParams inheriting from
				// TParams.
				FClassParent = TParams.ParamsFactory.Instance;
			}
			static DAParamsFactory()
			{
				Instance = new TDAParams.DAParamsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAParams).TypeHandle);
			}
		    /// <summary>
		    /// Owner is handed to the TDAParams constructor unchanged. C# overload resolution picks
		    /// this method or the item-class one from the argument type.
		    /// </summary>
		    public override object CreateInstance(MarshalByRefObject Owner)
            {
			    object _Result = new TDAParams(Owner);
				return _Result;
			}
		    public override object CreateInstance()
            {
			    object _Result = new TDAParams();
				return _Result;
			}
		    /// <summary>
		    /// The item class reference goes straight to the TDAParams constructor.
		    /// </summary>
		    public override object CreateInstance([TAliasType(typeof(Borland.Vcl.TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass)
            {
			    object _Result = new TDAParams(ItemClass);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TMacros.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TMacros : TCollection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MacrosFactory : TCollection.CollectionFactoryBase
        {
		    public MacrosFactory()
			{
				FInstanceTypeHandle = typeof(TMacros).TypeHandle;
				FClassParent = TCollection.CollectionFactoryBase.Instance;
			}
			static MacrosFactory()
			{
				Instance = new TMacros.MacrosFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMacros).TypeHandle);
			}
		    public override object CreateInstance(MarshalByRefObject Owner)
            {
			    // TMacros is created with the owner object passed through unchanged.
			    object _Result = new TMacros(Owner);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TMacro.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TMacro : TCollectionItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MacroFactory : TCollectionItem.CollectionItemClassRef
        {
		    public MacroFactory()
			{
				FInstanceTypeHandle = typeof(TMacro).TypeHandle;
				FClassParent = TCollectionItem.CollectionItemClassRef.Instance;
			}
			static MacroFactory()
			{
				Instance = new TMacro.MacroFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMacro).TypeHandle);
			}
		    public override object CreateInstance(TCollection Collection)
            {
			    // The item is constructed against Collection, the collection it belongs to.
			    object _Result = new TMacro(Collection);
				return _Result;
			}
		}
	}
}
