/*
 * A collection whose items are read back as TDAParamInfo. GetItem casts the base item with as, so
 * an item of any other type is returned as null. SetItem and the indexer pass straight through to
 * the base collection. A nested class reference builds collections for a given item class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Borland.Delphi;
using Borland.Vcl;

using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAParamsInfo : TCollection
	{
		#region Sub-Types
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class ParamsInfoClass : TCollection.CollectionFactoryBase
		{
			#region Class Construct
			
			public ParamsInfoClass() 
			{
				FInstanceTypeHandle = typeof(TDAParamsInfo).TypeHandle;
				// Links this class reference to the base collection factory as its parent class.
				FClassParent = TCollection.CollectionFactoryBase.__nb235c1e93c71e7796b98d39c;
			}
			
			static ParamsInfoClass()
			{
				// Creates the shared class-reference instance, then runs TDAParamsInfo's static
				// constructor, which in turn runs DBAccess's.
				ParamsInfoClassInstance = new TDAParamsInfo.ParamsInfoClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDAParamsInfo).TypeHandle);
			}
			
			#endregion
			
			#region Methods
			
			public override /* constructor */ object  CreateInstance([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass){
				object Result = new TDAParamsInfo(ItemClass);
				return Result;
			}
			
            #endregion
		}
		
		#endregion

		#region Methods
		
		protected internal TDAParamInfo GetItem(int Index)
		{
			// The as cast yields null rather than throwing when the stored item is not a
			// TDAParamInfo. Index checks are left to the base collection.
			TDAParamInfo Result = base.GetItem(Index) as TDAParamInfo;
			return Result;
		}
		
		protected internal void SetItem(int Index, TDAParamInfo Value)
		{
			base.SetItem(Index, Value);
		}
		
		#endregion

		#region Properties
		
		/// <summary>
		/// IndexerName makes the indexer appear to other languages as Items.
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		public TDAParamInfo this[int Index]
		{
			get
			{
				TDAParamInfo Result = GetItem(Index);
				return Result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		
		#endregion
		
		#region Construct
		
		static TDAParamsInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}
		
		/// <summary>
		/// The item class goes straight to the base collection and is not checked here.
		/// </summary>
		public TDAParamsInfo([TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass)
			: base(ItemClass)
		{
		}
		
		#endregion
	}
}
