/*
 * Describes one column of a record set, adding database-side details to the base field descriptor:
 * native type code, length and scale, a mapping rule with mapped length and scale, an on-demand
 * converter, the owning table, a default expression, and encryption and decryption delegates.
 * ActualNameQuoted builds the column name as it should appear in SQL text and caches it per
 * quoting mode. Assign copies the type and mapping settings from another descriptor. Two small
 * alias classes at the end each report a related type through GetOriginalType.
 */
namespace Devart.Dac
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	
	using Borland.Delphi;
	
	[Borland.Delphi.TUnitName("Devart.Dac.CRAccess")]
	public partial class TCRFieldDesc : Devart.Dac.TFieldDesc
	{
		internal int FDBLength;
		
		internal int FDBScale;
		
		internal System.UInt16 FDBType;
		
		internal Devart.Dac.TCRMapRule FMapRule;
		
		internal int FMapLength;
		
		internal int FMapScale;
		
		internal Devart.Dac.TOnDemandConverter FOnDemandConverter;
		
		internal Devart.Dac.TEncryptionMethod FEncryptor;
		
		internal Devart.Dac.TDecryptionMethod FDecryptor;
		
		
		
		protected internal Devart.Dac.TCRTableInfo FTableInfo;
		
		protected internal System.String FDefaultExpr;
		
		/// <summary>
		/// Two-slot cache for ActualNameQuoted: index 0 holds the result for QuoteNames false,
		/// index 1 for true. An empty or null slot counts as not yet computed.
		/// </summary>
		protected internal System.String[] FActualNameQuoted = new System.String[2];
		
		
		
		/// <summary>
		/// With QuoteNames true the name is always quoted; with false it is quoted only when
		/// SQLInfo.QuotesNeeded says so. For example, QuoteNames false and a name needing no quotes
		/// returns ActualName unchanged and stores it in slot 0. Later calls return the cached slot
		/// without consulting SQLInfo again.
		/// </summary>
		public virtual string ActualNameQuoted(Devart.Dac.TSQLInfo SQLInfo, bool QuoteNames)
		{
			string Result;
			if (!System.String.IsNullOrEmpty(this.FActualNameQuoted[QuoteNames ? 1 : 0]))
				Result = this.FActualNameQuoted[QuoteNames ? 1 : 0];
			else
			{
				if (QuoteNames || SQLInfo.QuotesNeeded(this.ActualName))
					Result = SQLInfo.Quote(this.ActualName);
				else
					Result = this.ActualName;
				this.FActualNameQuoted[QuoteNames ? 1 : 0] = Result;
			}
			return Result;
		}
		
		/// <summary>
		/// Always false at this level; being virtual, derived descriptors can return another
		/// answer.
		/// </summary>
		public virtual bool IsNational()
		{
			bool Result = false;
			return Result;
		}

		[Browsable(false)]
		public Devart.Dac.TCRTableInfo TableInfo
		{
			get
			{
				Devart.Dac.TCRTableInfo Result = this.FTableInfo;
				return Result;
			}
			set
			{
				this.FTableInfo = value;
			}
		}
		
		[Browsable(false)]
		public System.String DefaultExpr
		{
			get
			{
				System.String Result = this.FDefaultExpr;
				return Result;
			}
			set
			{
				this.FDefaultExpr = value;
			}
		}
		
		/// <summary>
		/// Mapped length and scale start at -1 rather than 0, and no map rule or converter is set.
		/// </summary>
		public TCRFieldDesc()
			
		{
			this.FDBType = 0;
			this.FDBLength = 0;
			this.FDBScale = 0;
			this.FMapRule = null;
			this.FMapLength = - 1;
			this.FMapScale = - 1;
			this.FOnDemandConverter = null;
		}
		
		internal int FEncryptState;
		
		/// <summary>
		/// Same defaults as the parameterless constructor, plus EncryptState set to -1, after the
		/// base has received the record set class.
		/// </summary>
		public TCRFieldDesc(Devart.Dac.TData.MetaClass RecordSetClass) : base(RecordSetClass)
		{
			this.FDBType = 0;
			this.FDBLength = 0;
			this.FDBScale = 0;
			this.FMapRule = null;
			this.FMapLength = - 1;
			this.FMapScale = - 1;
			this.FOnDemandConverter = null;
			this.FEncryptState = - 1;
		}
		
		[Browsable(false)]
		public int EncryptState
		{
			get { return FEncryptState; }
			set { FEncryptState = value; }
		}
		
		
		/// <summary>
		/// The base copies the common settings first; the source must be a TCRFieldDesc, or the
		/// assertion fires before the casts. Only native type, length, scale, map rule, mapped
		/// length and scale, and the converter are copied. TableInfo, DefaultExpr, EncryptState,
		/// the delegates and the quoted-name cache keep their current values.
		/// </summary>
		public override void Assign(Devart.Dac.TFieldDesc FieldDesc)
		{
			base.Assign(FieldDesc);
			if (!(FieldDesc is Devart.Dac.TCRFieldDesc))
				Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2611);
			this.DBType = ((Devart.Dac.TCRFieldDesc) FieldDesc).DBType;
			this.DBLength = ((Devart.Dac.TCRFieldDesc) FieldDesc).DBLength;
			this.DBScale = ((Devart.Dac.TCRFieldDesc) FieldDesc).DBScale;
			this.MapRule = ((Devart.Dac.TCRFieldDesc) FieldDesc).MapRule;
			this.MapLength = ((Devart.Dac.TCRFieldDesc) FieldDesc).MapLength;
			this.MapScale = ((Devart.Dac.TCRFieldDesc) FieldDesc).MapScale;
			this.OnDemandConverter = ((Devart.Dac.TCRFieldDesc) FieldDesc).OnDemandConverter;
		}
		
		[Browsable(false)]
		public System.Int32 DBLength
		{
			get
			{
				int Result = this.FDBLength;
				return Result;
			}
			set
			{
				this.FDBLength = value;
			}
		}
		
		[Browsable(false)]
		public System.Int32 DBScale
		{
			get
			{
				int Result = this.FDBScale;
				return Result;
			}
			set
			{
				this.FDBScale = value;
			}
		}
		
		[Browsable(false)]
		public System.UInt16 DBType
		{
			get
			{
				System.UInt16 Result = this.FDBType;
				return Result;
			}
			set
			{
				this.FDBType = value;
			}
		}

		[Browsable(false)]
		public Devart.Dac.TCRMapRule MapRule
		{
			get
			{
				Devart.Dac.TCRMapRule Result = this.FMapRule;
				return Result;
			}
			set
			{
				this.FMapRule = value;
			}
		}
		
		[Browsable(false)]
		public System.Int32 MapLength
		{
			get
			{
				int Result = this.FMapLength;
				return Result;
			}
			set
			{
				this.FMapLength = value;
			}
		}
		
		[Browsable(false)]
		public System.Int32 MapScale
		{
			get
			{
				int Result = this.FMapScale;
				return Result;
			}
			set
			{
				this.FMapScale = value;
			}
		}
		
		[Browsable(false)]
		public Devart.Dac.TOnDemandConverter OnDemandConverter
		{
			get
			{
				Devart.Dac.TOnDemandConverter Result = this.FOnDemandConverter;
				return Result;
			}
			set
			{
				this.FOnDemandConverter = value;
			}
		}
		
		/// <summary>
		/// Synchronized accessors lock on the instance, so they serialize with the event add and
		/// remove handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.Dac.TEncryptionMethod get_Encryptor()
		{
			Devart.Dac.TEncryptionMethod Result = this.FEncryptor;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_Encryptor(Devart.Dac.TEncryptionMethod Value)
		{
			this.FEncryptor = Value;
		}
		
		/// <summary>
		/// Holds a single handler rather than a list: add replaces any previous one, and remove
		/// clears it only when the given delegate equals the stored one by reference.
		/// </summary>
		[Browsable(false)]
		public event Devart.Dac.TEncryptionMethod Encryptor
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_Encryptor(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object) this.get_Encryptor() == (object) value)
					this.set_Encryptor(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.Dac.TDecryptionMethod get_Decryptor()
		{
			Devart.Dac.TDecryptionMethod Result = this.FDecryptor;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_Decryptor(Devart.Dac.TDecryptionMethod Value)
		{
			this.FDecryptor = Value;
		}
		
		/// <summary>
		/// Works like Encryptor: one stored decryption handler, replaced on add, cleared on remove
		/// only when the given delegate is the stored instance.
		/// </summary>
		[Browsable(false)]
		public event Devart.Dac.TDecryptionMethod Decryptor
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_Decryptor(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object) this.get_Decryptor() == (object) value)
					this.set_Decryptor(null);
			}
		}
		/// <summary>
		/// Forces the class constructor of Units.CRAccess to run before this type is first used.
		/// </summary>
		static TCRFieldDesc()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}
	}
	
	/// <summary>
	/// Alias type whose GetOriginalType reports the data set class factory type.
	/// </summary>
	public class TCustomDADataSetClass : Borland.Delphi.TAliasTypeBase
	{
		public TCustomDADataSetClass() : base()
		{
		}
		
		public System.Type GetOriginalType()
		{
			System.Type Result = typeof(Devart.Dac.TCustomDADataSet.CustomDataSetClassFactory);
			return Result;
		}
	}
	
	/// <summary>
	/// Alias type whose GetOriginalType reports the SqlClassId type.
	/// </summary>
	public class TCustomDASQLClass : Borland.Delphi.TAliasTypeBase
	{
		public TCustomDASQLClass() : base()
		{
		}
		
		public System.Type GetOriginalType()
		{
			System.Type Result = typeof(Devart.Dac.TCustomDASQL.SqlClassId);
			return Result;
		}
	}
}
