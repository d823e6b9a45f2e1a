/*
 * Holds connection-level options for an owning TCustomDAConnection and pushes some of them to the
 * owner's FIConnection when one exists. The setters for DisconnectedMode, DefaultSortType,
 * EnableBCD and EnableFMTBCD store the field and then call SetProp with a fixed property number. A
 * DisconnectedMode change also disconnects the owner first. KeepDesignConnected and LocalFailover
 * are only stored. AssignTo copies five options to another instance, and the IPersistent and
 * object members forward to TPersistentHelper and TObjectHelper.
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
	// TDAConnectionOptions
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAConnectionOptions : System.MarshalByRefObject, IPersistent
	{
		#region Sub-Types
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class ConnectionOptionsClass : DelphiClassRef
		{
			#region Class Construct
			
			public ConnectionOptionsClass() 
			{
				FInstanceTypeHandle = typeof(TDAConnectionOptions).TypeHandle;
			}
			
			static ConnectionOptionsClass()
			{
				// Creates the shared class-reference instance, then forces the options type's own
				// static constructor to run.
				ConnectionOptionsClassInstance = new TDAConnectionOptions.ConnectionOptionsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDAConnectionOptions).TypeHandle);
			}
			
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Binds the new options to the given connection. Nothing checks Owner here, and every
			/// setter that reaches FOwner dereferences it.
			/// </summary>
			public virtual /* constructor */ object  CreateInstance(TCustomDAConnection Owner){
				object Result = new TDAConnectionOptions(Owner);
				return Result;
			}
			
            #endregion
		}
		
		#endregion
		
		#region Methods
		
		internal void SetDisconnectedMode(bool Value)
		{
			// Assigning the current value does nothing, so it never disconnects. A real change
			// disconnects the owner before the new mode is stored or pushed.
			if ( Value != DisconnectedMode )
			{
				FOwner.Disconnect();
				FDisconnectedMode = Value;
				// With no FIConnection yet, only the field changes and SetProp is skipped.
				if ( FOwner.FIConnection != null )
					FOwner.FIConnection.SetProp(31, VariantHelper.op_Implicit(Value));
			}
		}
		
		internal void SetDefaultSortType(TSortType Value)
		{
			// Unlike DisconnectedMode, a sort type change does not disconnect the owner.
			if ( Value != FDefaultSortType )
			{
				FDefaultSortType = Value;
				if ( FOwner.FIConnection != null )
					FOwner.FIConnection.SetProp(48, Value);
			}
		}
		
		internal void SetEnableBCD(bool Value)
		{
			// There is no equality check here, so assigning the same value again still calls
			// SetProp each time a connection is present.
			FEnableBCD = Value;
			if ( FOwner.FIConnection != null )
				FOwner.FIConnection.SetProp(41, VariantHelper.op_Implicit(Value));
		}
		
		internal void SetEnableFMTBCD(bool Value)
		{
			// Behaves like SetEnableBCD: the value is stored unconditionally and pushed whenever
			// FIConnection is non-null.
			FEnableFMTBCD = Value;
			if ( FOwner.FIConnection != null )
				FOwner.FIConnection.SetProp(42, VariantHelper.op_Implicit(Value));
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// The copy goes through the destination's properties, so DisconnectedMode runs
			// SetDisconnectedMode there and disconnects the destination's owner if the value
			// differs.
			if ( Dest is TDAConnectionOptions )
			{
				(Dest as TDAConnectionOptions).KeepDesignConnected = KeepDesignConnected;
				(Dest as TDAConnectionOptions).DisconnectedMode = DisconnectedMode;
				(Dest as TDAConnectionOptions).LocalFailover = LocalFailover;
				(Dest as TDAConnectionOptions).EnableBCD = EnableBCD;
				(Dest as TDAConnectionOptions).EnableFMTBCD = EnableFMTBCD;
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}
		
		#endregion
		
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			// The explicit interface member forwards to the virtual method, so overrides in
			// subclasses are honoured through IPersistent.
			this.AssignTo(Dest);
		}
		
		#region Properties
		
		protected internal bool EnableBCD
		{
			get
			{
				bool Result = FEnableBCD;
				return Result;
			}
			set
			{
				SetEnableBCD(value);
			}
		}
		
		protected internal bool EnableFMTBCD
		{
			get
			{
				bool Result = FEnableFMTBCD;
				return Result;
			}
			set
			{
				SetEnableFMTBCD(value);
			}
		}
		
		#endregion
		
		#region Construct
		
		public TDAConnectionOptions(TCustomDAConnection Owner)
			: base()
		{
			// Persistent initialization runs before the owner is stored. Callers passing a null
			// owner still get an object, but later setters will fail when they touch FOwner.
			TPersistentHelper.Create(this);
			FOwner = Owner;
			// KeepDesignConnected starts true. The other boolean options keep their default false,
			// and DefaultSortType keeps its field default.
			KeepDesignConnected = true;
		}
		
		static TDAConnectionOptions()
		{
			// Ensures the DBAccess type initializer has run before any options instance is used.
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}
		
		#endregion

		#region Properties
		
		[Browsable(false)]
		public bool DisconnectedMode
		{
			get
			{
				bool Result = FDisconnectedMode;
				return Result;
			}
			set
			{
				SetDisconnectedMode(value);
			}
		}
		
		[Browsable(false)]
		public bool KeepDesignConnected
		{
			get
			{
				bool Result = FKeepDesignConnected;
				return Result;
			}
			set
			{
				FKeepDesignConnected = value;
			}
		}
		
		[Browsable(false)]
		public bool LocalFailover
		{
			get
			{
				bool Result = FLocalFailover;
				return Result;
			}
			set
			{
				FLocalFailover = value;
			}
		}
		
		[Browsable(false)]
		public TSortType DefaultSortType
		{
			get
			{
				TSortType Result = FDefaultSortType;
				return Result;
			}
			set
			{
				SetDefaultSortType(value);
			}
		}
		
		#endregion
		
		#region Methods
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			// Adds no options of its own to the filer. The whole job is left to the persistent
			// helper.
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		System.MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
            TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These static members take the class reference as Self, so class-level queries work
		/// without an instance.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDAConnectionOptions.ConnectionOptionsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDAConnectionOptions.ConnectionOptionsClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TDAConnectionOptions.ConnectionOptionsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDAConnectionOptions.ConnectionOptionsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDAConnectionOptions.ConnectionOptionsClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TDAConnectionOptions.ConnectionOptionsClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDAConnectionOptions.ConnectionOptionsClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		#endregion
	}
}
