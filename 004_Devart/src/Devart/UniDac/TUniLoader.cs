/*
 * Binds the generic data loader to a unified connection: the provider is looked up from the
 * assigned TUniConnection and supplies the internal loader class and the field-type map.
 * Provider-specific options live in FSpecificOptions, which calls back into GetProvider. They are
 * applied to both the internal loader and this component when a new internal loader is installed,
 * and again in BeginConnection if they changed since. ReadColumn and WriteColumn copy size,
 * precision and scale between the design columns and the internal loader columns. The public
 * members re-expose base properties and events with the Uni types, and the nested class-type
 * object creates instances and names TUniLoaderColumn as the column class.
 */
namespace Devart.UniDac
{
	using System;
	using System.ComponentModel;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.UniLoader")]
	public partial class TUniLoader : Devart.Dac.TDALoader
	{
		/// <summary>
		/// Holds the option list plus an IsModified flag; created in the constructor and freed in
		/// Dispose.
		/// </summary>
		internal TSpecificOptionsHolder FSpecificOptions;
		internal TUniConnection GetConnection()
		{
			// The as cast yields null, not an exception, when the base connection is of another
			// type.
			TUniConnection result = base.Connection as TUniConnection;
			return result;
		}
		
		internal void SetConnection(TUniConnection Value)
		{
			base.Connection = Value;
		}
		
		internal TUniTransaction GetUniTransaction()
		{
			TUniTransaction result = base.Transaction as TUniTransaction;
			return result;
		}
		
		internal void SetUniTransaction(TUniTransaction Value)
		{
			base.Transaction = Value;
		}
		
		internal TSpecificOptionsList GetSpecificOptions()
		{
			TSpecificOptionsList result = FSpecificOptions.Values;
			return result;
		}
		
		internal void SetSpecificOptions(TSpecificOptionsList Value)
		{
			// Copies Value's items into the existing list instead of replacing the reference, so
			// the holder keeps its own list.
			FSpecificOptions.Values.Assign(Value);
		}
		
		protected internal bool CanGetProvider()
		{
			// Makes no check of its own for a missing connection and leaves the answer to
			// TUniUtils.CanGetProvider.
			bool result = TUniUtils.CanGetProvider(TUniUtils.UniUtilsClassInfo.Instance, FConnection as TUniConnection);
			return result;
		}
		
		protected internal TUniProvider GetProvider()
		{
			// Without a connection this reports the SConnectionNotDefined database error before
			// any provider lookup is attempted.
			if (FConnection == null)
			{
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
			}
			
			TUniProvider result = TUniUtils.GetProvider(TUniUtils.UniUtilsClassInfo.Instance, FConnection as TUniConnection);
			return result;
		}
		
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			// The base copies the common settings first; the specific options are copied only when
			// the destination is also a TUniLoader.
			base.AssignTo(Dest);
			
			if (Dest is TUniLoader)
			{
				(Dest as TUniLoader).SpecificOptions.Assign(SpecificOptions);
			}
		}
		
		protected internal override Devart.Dac.TCRLoader.CRLoaderClass GetInternalLoaderClass()
		{
			// The loader class depends on the provider, so this goes through GetProvider's
			// connection check.
			Devart.Dac.TCRLoader.CRLoaderClass result = GetProvider().GetLoaderClass();
			return result;
		}
		
		protected internal override void SetInternalLoader(Devart.Dac.TCRLoader Value)
		{
			base.SetInternalLoader(Value);
			
			// The options are applied only once a non-null internal loader is installed, first to
			// that loader and then to this component.
			if (FILoader != null)
			{
				GetProvider().SetObjectProps(FILoader, FSpecificOptions.Values, true);
				GetProvider().SetObjectProps(this, FSpecificOptions.Values, true);
			}
		}
		
		protected internal override Devart.Dac.TFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			Devart.Dac.TFieldTypeMap.FieldTypeMapFactory result = GetProvider().GetFieldTypeMapClass();
			return result;
		}
		
		protected internal override bool NeedRecreateColumns()
		{
			// Returns true unconditionally.
			bool result = true;
			return result;
		}
		
		protected internal override void ReadColumn(Devart.Dac.TDAColumn Column, Devart.Dac.TCRLoaderColumn CRColumn)
		{
			// After the base copies the common column data, the Uni-specific sizing is read back
			// from the internal loader column. The cast relies on the columns being
			// TUniLoaderColumn, which the nested GetColumnClass supplies.
			base.ReadColumn(Column, CRColumn);
			
			TUniLoaderColumn LoaderColumn = (Column) as TUniLoaderColumn;
			LoaderColumn.Size = CRColumn.Size;
			LoaderColumn.Precision = CRColumn.Precision;
			LoaderColumn.Scale = CRColumn.Scale;
		}
		
		protected internal override void WriteColumn(Devart.Dac.TDAColumn Column, Devart.Dac.TCRLoaderColumn CRColumn)
		{
			// Mirror of ReadColumn: the design column's size, precision and scale are pushed into
			// the internal loader column.
			base.WriteColumn(Column, CRColumn);
			
			TUniLoaderColumn LoaderColumn = (Column) as TUniLoaderColumn;
			CRColumn.Size = LoaderColumn.Size;
			CRColumn.Precision = LoaderColumn.Precision;
			CRColumn.Scale = LoaderColumn.Scale;
		}
		
		protected internal override void BeginConnection()
		{
			base.BeginConnection();
			
			// The options are reapplied only when changed. Clearing IsModified after both calls
			// makes later connections skip this step until the options change again.
			if (FSpecificOptions.IsModified)
			{
				GetProvider().SetObjectProps(FILoader, FSpecificOptions.Values, false);
				GetProvider().SetObjectProps(this, FSpecificOptions.Values, false);
				FSpecificOptions.IsModified = false;
			}
		}
		
		public TUniLoader(System.ComponentModel.Component Owner) : base(Owner)
		{
			// GetProvider is passed as a delegate so the holder resolves the provider through
			// whatever connection is assigned when it needs it, not at construction.
			FSpecificOptions = new TSpecificOptionsHolder(new TGetUniProviderFunc(GetProvider));
		}
		
		public override void Dispose()
		{
			// The Disposed_ guard turns repeated calls into no-ops; the options holder is freed
			// before the base is disposed.
			if (!Disposed_)
			{
				FSpecificOptions.Free();
				
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TUniConnection Connection
		{
			get
			{
				TUniConnection result = GetConnection();
				return result;
			}
			
			set
			{
				SetConnection(value);
			}
		}
		
		/// <summary>
		/// Hides the base property with the Uni type; a transaction of another type reads back as
		/// null through the as cast.
		/// </summary>
		public new TUniTransaction Transaction
		{
			get
			{
				TUniTransaction result = GetUniTransaction();
				return result;
			}
			
			set
			{
				SetUniTransaction(value);
			}
		}
		
		/// <summary>
		/// Decides whether Transaction is persisted by delegating to IsTransactionStored.
		/// </summary>
		public new bool stored_Transaction()
		{
			bool result = IsTransactionStored();
			return result;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSpecificOptionsList SpecificOptions
		{
			get
			{
				TSpecificOptionsList result = GetSpecificOptions();
				return result;
			}
			
			set
			{
				SetSpecificOptions(value);
			}
		}
		
		/// <summary>
		/// Re-declared only to mark the inherited property browsable; storage stays in the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new string TableName
		{
			get
			{
				string result = base.TableName;
				return result;
			}
			
			set
			{
				base.TableName = value;
			}
		}
		
		/// <summary>
		/// Re-declared to expose the inherited columns; reads and writes go straight to the base
		/// property.
		/// </summary>
		public new Devart.Dac.TDAColumns Columns
		{
			get
			{
				Devart.Dac.TDAColumns result = base.Columns;
				return result;
			}
			
			set
			{
				base.Columns = value;
			}
		}
		
		public new bool stored_Columns()
		{
			bool result = base.stored_Columns();
			return result;
		}
		
		/// <summary>
		/// Each accessor forwards to the base event; the Synchronized option locks on this instance
		/// for the duration of each call.
		/// </summary>
		public new event Devart.Dac.TDAPutDataEvent OnPutData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnPutData += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnPutData -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Devart.Dac.TDAPutDataEvent get_OnPutData()
		{
			// Forwards to the base getter under the same instance lock as the event accessors.
			Devart.Dac.TDAPutDataEvent result = base.get_OnPutData();
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnPutData(Devart.Dac.TDAPutDataEvent value)
		{
			base.set_OnPutData(value);
		}
		
		/// <summary>
		/// Same forwarding and locking pattern as OnPutData.
		/// </summary>
		public new event Devart.Dac.TGetColumnDataEvent OnGetColumnData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetColumnData += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetColumnData -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Devart.Dac.TGetColumnDataEvent get_OnGetColumnData()
		{
			Devart.Dac.TGetColumnDataEvent result = base.get_OnGetColumnData();
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnGetColumnData(Devart.Dac.TGetColumnDataEvent value)
		{
			base.set_OnGetColumnData(value);
		}
		
		/// <summary>
		/// Same forwarding and locking pattern as OnPutData.
		/// </summary>
		public new event Devart.Dac.TLoaderProgressEvent OnProgress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnProgress += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnProgress -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Devart.Dac.TLoaderProgressEvent get_OnProgress()
		{
			Devart.Dac.TLoaderProgressEvent result = base.get_OnProgress();
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnProgress(Devart.Dac.TLoaderProgressEvent value)
		{
			base.set_OnProgress(value);
		}
		
		static TUniLoader()
		{
			// Forces the UniLoader unit's class constructor to run before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniLoader).TypeHandle);
		}
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		new public partial class __ClassType : Devart.Dac.TDALoader.bgz
		{
			/// <summary>
			/// Single shared class image, created in the static constructor below.
			/// </summary>
			public static __ClassType ClassImage;
			public __ClassType()
			{
				// Records TUniLoader as the type this class object stands for.
				FInstanceTypeHandle = typeof(TUniLoader).TypeHandle;
				FClassParent = Devart.Dac.TDALoader.bgz.fiw;
			}
			
			static __ClassType()
			{
				ClassImage = new __ClassType();
				// Also runs TUniLoader's static constructor, so touching the class image
				// initialises the unit too.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniLoader).TypeHandle);
			}
			
			protected internal override Devart.Dac.TDAColumn.bha GetColumnClass()
			{
				// Columns created for this loader are TUniLoaderColumn, which ReadColumn and
				// WriteColumn cast to.
				Devart.Dac.TDAColumn.bha result = TUniLoaderColumn.__ClassType.ClassImage;
				return result;
			}
			
			public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
			{
				// Builds a new loader for the given owner through the public constructor.
				Object result = new TUniLoader(Owner);
				return result;
			}
		}
	}
}
