/*
 * Places the SHA-1 provider factory under HashSHA1Factory, so it inherits DigestKeySize 20 from
 * the RipeMD160 factory through the SHA and SHA1 links. Its static constructor stores the
 * singleton before running the provider class's static constructor, and CreateInstance calls the
 * parameterless constructor directly.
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
	/// Summary description for TSHA1CryptoServiceProvider.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRSHA1")]
	public partial class TSHA1CryptoServiceProvider : THash_SHA1
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class SHA1ProviderFactory : THash_SHA1.HashSHA1Factory
        {
		    public SHA1ProviderFactory()
			{
				FInstanceTypeHandle = typeof(TSHA1CryptoServiceProvider).TypeHandle;
				FClassParent = THash_SHA1.HashSHA1Factory.Instance;
			}
			static SHA1ProviderFactory()
			{
				Instance = new TSHA1CryptoServiceProvider.SHA1ProviderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSHA1CryptoServiceProvider).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = new TSHA1CryptoServiceProvider();
				return _Result;
			}
		}
	}
}
