/*
 * Adds two links to the hash factory chain: HashMD5Factory sits under the MD4 factory, and
 * MD5ProviderFactory sits under it. Each records its class's type handle and parent factory.
 * Neither overrides DigestKeySize, so both report the MD4 factory's 16 bytes. The provider factory
 * builds its object with a direct constructor call, while the MD5 factory passes the type to
 * Activator.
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
	/// Summary description for TMD5CryptoServiceProvider.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRMD5")]
	public partial class TMD5CryptoServiceProvider : THash_MD5
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MD5ProviderFactory : THash_MD5.HashMD5Factory
        {
		    public MD5ProviderFactory()
			{
				FInstanceTypeHandle = typeof(TMD5CryptoServiceProvider).TypeHandle;
				// The parent is the MD5 factory, so the provider inherits DigestKeySize 16 through
				// HashMD5Factory and HashMD4Factory.
				FClassParent = THash_MD5.HashMD5Factory.Instance;
			}
			static MD5ProviderFactory()
			{
				Instance = new TMD5CryptoServiceProvider.MD5ProviderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMD5CryptoServiceProvider).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = new TMD5CryptoServiceProvider();
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for THash_MD5.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHash")]
	public abstract partial class THash_MD5 : THash_MD4
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashMD5Factory : THash_MD4.HashMD4Factory
        {
		    public HashMD5Factory()
			{
				FInstanceTypeHandle = typeof(THash_MD5).TypeHandle;
				FClassParent = THash_MD4.HashMD4Factory.Instance;
			}
			static HashMD5Factory()
			{
				// The MD5 singleton is stored before THash_MD5's static constructor is forced to
				// run.
				Instance = new THash_MD5.HashMD5Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THash_MD5).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THash_MD5));
				return _Result;
			}
		}
	}
}
