/*
 * Narrows the dataset encryption settings so that the Encryptor property takes and returns a
 * TUniEncryptor. The nested bfa class builds instances from a given dataset owner.
 */
namespace Devart.UniDac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.UniDac.Units;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	
	[TUnitName("Devart.UniDac.Uni")]
	public partial class TUniEncryption : TDAEncryption
	{
		internal TUniEncryptor GetEncryptor()
		{
			// Yields null when the base encryptor is not a TUniEncryptor.
			return base.Encryptor as TUniEncryptor;
		}
		
		internal void SetEncryptor(TUniEncryptor Value)
		{
			base.Encryptor = Value;
		}
		
		[Browsable(true)]
		public TUniEncryptor Encryptor
		{
			get { return GetEncryptor(); }
			set { SetEncryptor(value); }
		}
		
		static TUniEncryption()
		{
			// Makes sure the Uni unit's class constructor has run before this type is used.
			RuntimeHelpers.RunClassConstructor((typeof(Devart.UniDac.Units.Uni)).TypeHandle);
		}
		
		public TUniEncryption(TCustomDADataSet Owner) : base(Owner)
		{}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class bfa : TDAEncryption.MetaTDAEncryption
		{
			public static bfa fgx;
			public bfa() : base()
			{
				FInstanceTypeHandle = (typeof(TUniEncryption)).TypeHandle;
				FClassParent = TDAEncryption.MetaTDAEncryption.fbd;
			}
			
			static bfa()
			{
				// Stores one instance in fgx, then runs TUniEncryption's class constructor.
				fgx = new TUniEncryption.bfa();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TUniEncryption)).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(TCustomDADataSet Owner)
			{
				// Creates a TUniEncryption owned by the given dataset.
				object Result = new TUniEncryption(Owner);
				return Result;
			}
		}
	}
}
