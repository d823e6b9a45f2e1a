/*
 * Registers factories for the in-memory data classes: the variant holder, compressed blob, memory
 * data store, cache item, sort column list, single sort column and block manager. Factories whose
 * class has a base with its own factory chain to it through FClassParent. The factories built
 * directly on DelphiClassRef set no parent. Every static constructor stores the singleton before
 * running the described class's static constructor, and each CreateInstance calls the class's
 * constructor directly.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
	/// <summary>
	/// Summary description for TVariantObject.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TVariantObject : TSharedObject
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class VariantObjectFactory : TSharedObject.TSharedObjectClass
        {
		    public VariantObjectFactory()
			{
				// TVariantObject derives from TSharedObject, which is why the factory chains to
				// TSharedObjectClass.Instance.
				FInstanceTypeHandle = typeof(TVariantObject).TypeHandle;
				FClassParent = TSharedObject.TSharedObjectClass.Instance;
			}
			static VariantObjectFactory()
			{
				Instance = new TVariantObject.VariantObjectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVariantObject).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = new TVariantObject();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCompressedBlob.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TCompressedBlob : TBlob
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CompressedBlobFactory : TBlob.TBlobClass
        {
            /// <summary>
            /// The new field hides the inherited Instance, so this singleton is typed as
            /// CompressedBlobFactory. TBlob.TBlobClass.Instance in the constructor still reads the
            /// parent factory, not this one.
            /// </summary>
            public static new CompressedBlobFactory Instance;
		    public CompressedBlobFactory()
			{
				FInstanceTypeHandle = typeof(TCompressedBlob).TypeHandle;
				FClassParent = TBlob.TBlobClass.Instance;
			}
			static CompressedBlobFactory()
			{
				Instance = new TCompressedBlob.CompressedBlobFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCompressedBlob).TypeHandle);
			}
		    public override object CreateInstance([DefaultParameterValue(false)] bool IsUnicode)
            {
			    // IsUnicode defaults to false when omitted and is passed to the TCompressedBlob
			    // constructor unchanged.
			    object _Result = new TCompressedBlob(IsUnicode);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TMemData.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TMemData : TData
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MemDataFactory : TData.MetaClass
        {
		    public MemDataFactory()
			{
				FInstanceTypeHandle = typeof(TMemData).TypeHandle;
				// TMemData's factory sits under TData's MetaClass factory, following TMemData's
				// base class.
				FClassParent = TData.MetaClass.Instance;
			}
			static MemDataFactory()
			{
				Instance = new TMemData.MemDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMemData).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = new TMemData();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCacheItem.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TCacheItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CacheItemFactory : DelphiClassRef
        {
		    public CacheItemFactory()
			{
				// TCacheItem's factory derives directly from DelphiClassRef, so only the type
				// handle is recorded and no parent is linked.
				FInstanceTypeHandle = typeof(TCacheItem).TypeHandle;
			}
			static CacheItemFactory()
			{
				Instance = new TCacheItem.CacheItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCacheItem).TypeHandle);
			}
		    public virtual object CreateInstance()
            {
			    object _Result = new TCacheItem();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TSortColumns.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TSortColumns : TDAList
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class SortColumnsFactory : TDAList.TDAListClass
        {
		    public SortColumnsFactory()
			{
				// The sort column list chains under the TDAList factory, matching TSortColumns
				// deriving from TDAList.
				FInstanceTypeHandle = typeof(TSortColumns).TypeHandle;
				FClassParent = TDAList.TDAListClass.Instance;
			}
			static SortColumnsFactory()
			{
				Instance = new TSortColumns.SortColumnsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortColumns).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = new TSortColumns();
				return _Result;
			}
		}
	}
    
	/// <summary>
	/// Summary description for TSortColumn.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TSortColumn
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class SortColumnFactory : DelphiClassRef
        {
		    public SortColumnFactory()
			{
				// As with the cache item, only the type handle is set, and CreateInstance takes no
				// arguments.
				FInstanceTypeHandle = typeof(TSortColumn).TypeHandle;
			}
			static SortColumnFactory()
			{
				Instance = new TSortColumn.SortColumnFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortColumn).TypeHandle);
			}
		    public virtual object CreateInstance()
            {
			    object _Result = new TSortColumn();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TBlockManager.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TBlockManager : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class BlockManagerFactory : DelphiClassRef
        {
		    public BlockManagerFactory()
			{
				// The factory keeps no reference to the TBlockManager it returns, so disposing the
				// IDisposable instance falls to the caller.
				FInstanceTypeHandle = typeof(TBlockManager).TypeHandle;
			}
			static BlockManagerFactory()
			{
				Instance = new TBlockManager.BlockManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBlockManager).TypeHandle);
			}
		    public virtual object CreateInstance()
            {
			    object _Result = new TBlockManager();
				return _Result;
			}
		}
	}
}
