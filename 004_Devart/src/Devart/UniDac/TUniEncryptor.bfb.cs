/*
 * Provides the encryptor component that TUniEncryption expects, adding nothing to TCREncryptor
 * except the type and its bfb factory class.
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
	public partial class TUniEncryptor : TCREncryptor
	{
		static TUniEncryptor()
		{
			// Makes sure the Uni unit's static state is initialised first.
			RuntimeHelpers.RunClassConstructor((typeof(Devart.UniDac.Units.Uni)).TypeHandle);
		}
		
		public TUniEncryptor(Component AOwner) : base(AOwner)
		{}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class bfb : TCREncryptor.axl
		{
			public bfb() : base()
			{
				FInstanceTypeHandle = (typeof(TUniEncryptor)).TypeHandle;
				FClassParent = TCREncryptor.axl.ezh;
			}
			
			static bfb()
			{
				// Stores one instance in fgy, then forces TUniEncryptor's class constructor to
				// run.
				fgy = new TUniEncryptor.bfb();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(TUniEncryptor)).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				// Builds a new TUniEncryptor for the given owner.
				object Result = new TUniEncryptor(AOwner);
				return Result;
			}
		}
	}
}
