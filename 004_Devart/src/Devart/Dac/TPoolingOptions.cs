/*
 * Keeps four connection pooling settings: maximum pool size, minimum pool size, connection
 * lifetime and a validate flag. Each setting is a plain field behind a property, and the setters
 * do no checking. AssignTo copies all four fields straight into another TPoolingOptions and hands
 * any other destination to TPersistentHelper. The remaining persistence and object methods forward
 * to TPersistentHelper or TObjectHelper. A nested class reference keeps a singleton Instance and
 * creates options for a given owner connection.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Devart.Dac;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TPoolingOptions : MarshalByRefObject, IPersistent
	{
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			// The fields are written directly rather than through the properties, so the
			// destination ends up with the same four values.
			if(Dest is TPoolingOptions)
			{
				(Dest as TPoolingOptions).FMaxPoolSize = FMaxPoolSize;
				(Dest as TPoolingOptions).FMinPoolSize = FMinPoolSize;
				(Dest as TPoolingOptions).FConnectionLifetime = FConnectionLifetime;
				(Dest as TPoolingOptions).FValidate = FValidate;
			}
			else
			{
				// Any other destination type is left to the helper's default handling.
				TPersistentHelper.AssignTo(this, Dest);
			}
		}
		
		/// <summary>
		/// Each explicit interface member forwards to the protected virtual version, so a subclass
		/// override is also what IPersistent callers reach.
		/// </summary>
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public TPoolingOptions(TCustomDAConnection Owner) : base()
		{
			TPersistentHelper.Create(this);
			FOwner = Owner;
			// MaxPoolSize starts at 100, the same number its DefaultValue attribute gives. The
			// other three fields stay at zero or false.
			FMaxPoolSize = 100;
		}
		
		[DefaultValueAttribute(100), BrowsableAttribute(true)]
		public int MaxPoolSize
		{
			get
			{
				int result = FMaxPoolSize;
				return result;
			}
			set
			{
				// Stores any value as given, without comparing it to MinPoolSize.
				FMaxPoolSize = value;
			}
		}
		
		[DefaultValueAttribute(0), BrowsableAttribute(true)]
		public int MinPoolSize
		{
			get
			{
				int result = FMinPoolSize;
				return result;
			}
			set
			{
				FMinPoolSize = value;
			}
		}
		
		[DefaultValueAttribute(0), BrowsableAttribute(true)]
		public int ConnectionLifetime
		{
			get
			{
				int result = FConnectionLifetime;
				return result;
			}
			set
			{
				FConnectionLifetime = value;
			}
		}
		
		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public bool Validate
		{
			get
			{
				bool result = FValidate;
				return result;
			}
			set
			{
				FValidate = value;
			}
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void Assign(MarshalByRefObject Source)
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
		
		public Slot ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level methods take the class reference as Self and pass it on to TObjectHelper.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TPoolingOptionsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TPoolingOptionsClass Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		public static Slot ClassParent(TPoolingOptionsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TPoolingOptionsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TPoolingOptionsClass Self, Slot AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(TPoolingOptionsClass Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TPoolingOptionsClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TPoolingOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TPoolingOptionsClass : Slot
		{
			public TPoolingOptionsClass() : base()
			{
				FInstanceTypeHandle = typeof(TPoolingOptions).TypeHandle;
			}
			
			/// <summary>
			/// Builds the singleton Instance, then runs TPoolingOptions's static constructor.
			/// </summary>
			static TPoolingOptionsClass()
			{
				Instance = new TPoolingOptions.TPoolingOptionsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TPoolingOptions).TypeHandle);
			}

			/// <summary>
			/// Creates options whose owner is the given connection.
			/// </summary>
			public virtual object Create(TCustomDAConnection Owner)
			{
				object result = new TPoolingOptions(Owner);
				return result;
			}
		}
	}
}
