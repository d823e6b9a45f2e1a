/*
 * A data source component that records at construction whether bit 16 of its component state was
 * set and clears that flag once loading ends. When assigned to another TDataSource it copies
 * DataSet, AutoEdit and Enabled. A nested class-reference type builds instances for a given owner,
 * and the static constructors make sure the TCRDataSource and DBAccess type initializers have run.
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
	// TCRDataSource
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TCRDataSource : TDataSource
	{
		#region Sub-Types
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class DataSourceClass : TDataSource.DataSourceBaseClass
		{
			#region Class Construct
			
			public DataSourceClass() 
			{
				// The class reference records which instance type it builds and links to the base
				// data source class reference as its parent.
				FInstanceTypeHandle = typeof(TCRDataSource).TypeHandle;
				FClassParent = TDataSource.DataSourceBaseClass.eip;
			}
			
			static DataSourceClass()
			{
				// Creates the shared class-reference instance, then runs TCRDataSource's static
				// constructor, which in turn runs DBAccess's.
				DataSourceClassInstance = new TCRDataSource.DataSourceClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCRDataSource).TypeHandle);
			}
			
			#endregion
			
			#region Methods
			
			public override /* constructor */ object  CreateInstance(System.ComponentModel.Component Owner){
				object Result = new TCRDataSource(Owner);
				return Result;
			}
			
            #endregion
		}
		
		#endregion

		#region Methods
		
		protected internal override void Loaded()
		{
			base.Loaded();
			// The flag is cleared only after base loading finishes, so any component that goes
			// through Loaded stops reporting FDesignCreate.
			FDesignCreate = false;
		}
		
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			// Any TDataSource destination, including another TCRDataSource, gets the three values.
			// Other destination types go to the base implementation.
			if ( Dest is TDataSource )
			{
				(Dest as TDataSource).DataSet = DataSet;
				(Dest as TDataSource).AutoEdit = AutoEdit;
				(Dest as TDataSource).Enabled = Enabled;
			}
			else
				base.AssignTo(Dest);
		}

		#endregion
		
		#region Construct
		
		public TCRDataSource(System.ComponentModel.Component Owner)
			: base(Owner)
		{
			// Worked example: a component state of 17 gives 17 & 16 = 16, so the flag is true. A
			// state of 1 gives 0, so it is false.
			FDesignCreate = ((int)TComponentHelper.get_ComponentState(this) & 16) != 0;
		}
		
		static TCRDataSource()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}

        #endregion
	}
}
