/*
 * Builds the factory chain for four hash classes, with each factory's FClassParent pointing at the
 * factory of the class it inherits from: SHA1 to SHA to RipeMD160 to MD4, and MD4 to the general
 * hash-algorithm factory. DigestKeySize is overridden at two links only, giving 16 for MD4 and 20
 * for RipeMD160. SHA and SHA1 inherit the 20, which matches the 160-bit SHA-1 digest. Each static
 * constructor stores the singleton and then runs the hash class's static constructor.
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
	/// Summary description for THash_SHA1.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHash")]
	public abstract partial class THash_SHA1 : THash_SHA
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashSHA1Factory : THash_SHA.HashSHAFactory
        {
		    public HashSHA1Factory()
			{
				FInstanceTypeHandle = typeof(THash_SHA1).TypeHandle;
				// The factory class inherits from HashSHAFactory just as THash_SHA1 inherits from
				// THash_SHA, which is how it reports DigestKeySize 20 without overriding it.
				FClassParent = THash_SHA.HashSHAFactory.Instance;
			}
			static HashSHA1Factory()
			{
				Instance = new THash_SHA1.HashSHA1Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THash_SHA1).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THash_SHA1));
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for THash_SHA.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHash")]
	public abstract partial class THash_SHA : THash_RipeMD160
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashSHAFactory : THash_RipeMD160.HashRipeMD160Factory
        {
		    public HashSHAFactory()
			{
				FInstanceTypeHandle = typeof(THash_SHA).TypeHandle;
				FClassParent = THash_RipeMD160.HashRipeMD160Factory.Instance;
			}
			static HashSHAFactory()
			{
				Instance = new THash_SHA.HashSHAFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THash_SHA).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THash_SHA));
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for THash_RipeMD160.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHash")]
	public abstract partial class THash_RipeMD160 : THash_MD4
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashRipeMD160Factory : THash_MD4.HashMD4Factory
        {
		    public HashRipeMD160Factory()
			{
				FInstanceTypeHandle = typeof(THash_RipeMD160).TypeHandle;
				FClassParent = THash_MD4.HashMD4Factory.Instance;
			}
			static HashRipeMD160Factory()
			{
				Instance = new THash_RipeMD160.HashRipeMD160Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THash_RipeMD160).TypeHandle);
			}
		    /// <summary>
		    /// RipeMD-160 yields 160 bits, and 160 / 8 = 20 bytes. Factories deriving from this
		    /// one, including SHA and SHA1, report 20 unless they override it again.
		    /// </summary>
		    public override int DigestKeySize()
            {
				int _Result = 0x14;
				return _Result;
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THash_RipeMD160));
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for THash_MD4.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHash")]
	public abstract partial class THash_MD4 : THashAlgorithm
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashMD4Factory : THashAlgorithm.HashAlgorithmFactory
        {
		    public HashMD4Factory()
			{
				FInstanceTypeHandle = typeof(THash_MD4).TypeHandle;
				FClassParent = THashAlgorithm.HashAlgorithmFactory.Instance;
			}
			static HashMD4Factory()
			{
				Instance = new THash_MD4.HashMD4Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THash_MD4).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THash_MD4));
				return _Result;
			}
		    public override int DigestKeySize()
            {
				// MD4 digests are 128 bits, or 16 bytes. HashMD5Factory inherits this value, which
				// also fits MD5's 128-bit digest, while HashRipeMD160Factory replaces it with 20.
				int _Result = 0x10;
				return _Result;
			}
		}
	}
}
