/*
 * Holds encryption settings for an owning TCustomDADataSet: an encryptor object and a field list
 * string. Changing the encryptor disconnects the owner, moves free-notification registration from
 * the old encryptor to the new one, and hands it to the owner's FIRecordSet. Changing the field
 * list requires the owner to be inactive and pushes the string through SetProp. AssignTo copies
 * both settings to another instance, and the remaining members forward to TPersistentHelper and
 * TObjectHelper.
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
	// TDAEncryptionOptions
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAEncryptionOptions : System.MarshalByRefObject, IPersistent
	{
		#region Sub-Types
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class EncryptionOptionsClass : DelphiClassRef
		{
			#region Class Construct
			
			public EncryptionOptionsClass() 
			{
				FInstanceTypeHandle = typeof(TDAEncryptionOptions).TypeHandle;
			}
			
			static EncryptionOptionsClass()
			{
				// Creates the shared class-reference instance, then runs the options type's static
				// constructor.
				EncryptionOptionsClassInstance = new TDAEncryptionOptions.EncryptionOptionsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDAEncryptionOptions).TypeHandle);
			}
			
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Binds the new options to the given data set. No check is made on Owner.
			/// </summary>
			public virtual /* constructor */ object  CreateInstance(TCustomDADataSet Owner){
				object Result = new TDAEncryptionOptions(Owner);
				return Result;
			}
			
            #endregion
		}
		
		#endregion

		#region Methods
		
		internal void SetEncryptor(TCREncryptor Value)
		{
			// The same reference, or null on both sides, makes this a no-op: no disconnect and no
			// notification changes.
			if ( !object.Equals(FEncryptor, Value) )
			{
				// The owner is unregistered from the old encryptor before the reference is
				// replaced, so only the current encryptor keeps the owner registered.
				if ( FEncryptor != null )
					FEncryptor.RemoveFreeNotification(FOwner);
				// The owner disconnects on every real change, including a change to null.
				FOwner.Disconnect(true);
				FEncryptor = Value;
				// Registration happens only for a non-null encryptor. Setting null leaves the
				// owner registered with no encryptor.
				if ( Value != null )
					FEncryptor.FreeNotification(FOwner);
				// Without a record set the encryptor is only stored.
				if ( FOwner.FIRecordSet != null )
					FOwner.FIRecordSet.Encryptor = FEncryptor;
			}
		}
		
		internal void SetFields([In] string Value)
		{
			// The update goes ahead only when the helper call on the stored and new values returns
			// nonzero.
			if ( Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFields, Value) != 0 )
			{
				// CheckInactive runs before the assignment, so if it throws, FFields keeps its old
				// value.
				FOwner.CheckInactive();
				FFields = Value;
				if ( FOwner.FIRecordSet != null )
					FOwner.FIRecordSet.SetProp(56, VariantHelper.op_Implicit(FFields));
			}
		}
		
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// Both values pass through the destination's setters. Encryptor disconnects the
			// destination's owner on change, and Fields requires that owner to be inactive.
			if ( Dest is TDAEncryptionOptions )
			{
				(Dest as TDAEncryptionOptions).Encryptor = Encryptor;
				(Dest as TDAEncryptionOptions).Fields = Fields;
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}

		#endregion
		
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		#region Construct
		
		public TDAEncryptionOptions(TCustomDADataSet Owner)
			: base()
		{
			TPersistentHelper.Create(this);
			// The encryptor starts null and the field list keeps its field default until assigned.
			FOwner = Owner;
		}
		
		static TDAEncryptionOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}
		
		#endregion

		#region Properties
		
		[Browsable(false)]
		public TCREncryptor Encryptor
		{
			get
			{
				TCREncryptor Result = FEncryptor;
				return Result;
			}
			set
			{
				SetEncryptor(value);
			}
		}
		
		/// <summary>
		/// Fields is browsable while Encryptor is not.
		/// </summary>
		[Browsable(true)]
		public string Fields
		{
			get
			{
				string Result = FFields;
				return Result;
			}
			[param: In]
			set
			{
				SetFields(value);
			}
		}
		
		#endregion
		
		#region Methods
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			// Adds no filer properties of its own. Everything is left to the persistent helper.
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
		public static string ClassName(TDAEncryptionOptions.EncryptionOptionsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDAEncryptionOptions.EncryptionOptionsClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TDAEncryptionOptions.EncryptionOptionsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDAEncryptionOptions.EncryptionOptionsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDAEncryptionOptions.EncryptionOptionsClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TDAEncryptionOptions.EncryptionOptionsClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDAEncryptionOptions.EncryptionOptionsClass Self, System.Reflection.MemberInfo ACode)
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
