/*
 * Each cipher class gets a nested factory that records the cipher's type handle, links to the
 * parent class's factory through FClassParent, builds instances for a given protection object, and
 * reports buffer and key-size figures through GetContext. The cipher classes that override
 * CreateEngine return a BouncyCastle engine: DES-EDE for 3DES, AES for Rijndael and CAST5 for
 * Cast128. RC4 wraps its stream engine in a 32-byte block adapter. For each engine created here,
 * BufSize equals the engine's block size in bytes. A factory's static constructor stores the
 * singleton in Instance and then forces the cipher class's own static constructor to run.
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
	/// Summary description for TCipher_3DES.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRCipher")]
	public partial class TCipher_3DES : TCipher_1DES
	{
		/// <summary>
		/// Swaps in the DES-EDE engine, which keeps the 8-byte DES block, so the factory's BufSize
		/// stays 8.
		/// </summary>
		protected internal override Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return new Org.BouncyCastle.Crypto.Engines.DesEdeEngine(); }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class Cipher3DESFactory : TCipher_1DES.Cipher1DESFactory
        {
		    public Cipher3DESFactory()
			{
				// Ties the factory to TCipher_3DES and chains it under the single-DES factory, so
				// the factory chain follows the cipher inheritance.
				FInstanceTypeHandle = typeof(TCipher_3DES).TypeHandle;
				FClassParent = TCipher_1DES.Cipher1DESFactory.Instance;
			}
			static Cipher3DESFactory()
			{
				Instance = new TCipher_3DES.Cipher3DESFactory();
				// RunClassConstructor makes TCipher_3DES's static initialization happen now, after
				// the factory singleton already exists, rather than on first use of the cipher
				// class.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_3DES).TypeHandle);
			}
		    protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
			    BufSize = 0x8;
				// Decimal 128 to 192 in steps of 64 are the two-key and three-key DES-EDE lengths
				// in bits.
				KeySizes.MinSize = 0x80;
				KeySizes.MaxSize = 0xc0;
				KeySizes.SkipSize = 0x40;
				UserSize = 0x300;
			}
		    public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
			    // AProtection defaults to null and is passed to the cipher constructor unchanged.
			    object _Result = new TCipher_3DES(AProtection);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCipher_1DES.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRCipher")]
	public partial class TCipher_1DES : TSymmetricAlgorithm
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class Cipher1DESFactory : TSymmetricAlgorithm.ContextProvider
        {
		    public Cipher1DESFactory()
			{
				FInstanceTypeHandle = typeof(TCipher_1DES).TypeHandle;
				FClassParent = TSymmetricAlgorithm.ContextProvider.Instance;
			}
			static Cipher1DESFactory()
			{
				Instance = new TCipher_1DES.Cipher1DESFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_1DES).TypeHandle);
			}
		    protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
			    BufSize = 0x8;
				// Min and max are both 64 with no step, so one key size is accepted: the 64-bit
				// DES key including its parity bits.
				KeySizes.MinSize = 0x40;
				KeySizes.MaxSize = 0x40;
				KeySizes.SkipSize = 0x0;
				UserSize = 0x100;
			}
		    public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
			    object _Result = new TCipher_1DES(AProtection);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCipher_Rijndael.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRCipher")]
	public partial class TCipher_Rijndael : TSymmetricAlgorithm
	{
		/// <summary>
		/// The AES engine works on 16-byte blocks, which matches BufSize 0x10 in the factory.
		/// </summary>
		protected internal override Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return new Org.BouncyCastle.Crypto.Engines.AesEngine(); }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CipherRijndaelFactory : TSymmetricAlgorithm.ContextProvider
        {
		    public CipherRijndaelFactory()
			{
				FInstanceTypeHandle = typeof(TCipher_Rijndael).TypeHandle;
				FClassParent = TSymmetricAlgorithm.ContextProvider.Instance;
			}
			static CipherRijndaelFactory()
			{
				Instance = new TCipher_Rijndael.CipherRijndaelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_Rijndael).TypeHandle);
			}
		    protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
			    BufSize = 0x10;
				// 128 to 256 in steps of 64 gives the three AES key lengths of 128, 192 and 256
				// bits.
				KeySizes.MinSize = 0x80;
				KeySizes.MaxSize = 0x100;
				KeySizes.SkipSize = 0x40;
				UserSize = 0x1e0;
			}
		    public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
			    object _Result = new TCipher_Rijndael(AProtection);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCipher_Cast128.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRCipher")]
	public partial class TCipher_Cast128 : TSymmetricAlgorithm
	{
		/// <summary>
		/// The CAST5 engine works on 8-byte blocks, which matches BufSize 8 in the factory.
		/// </summary>
		protected internal override Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return new Org.BouncyCastle.Crypto.Engines.Cast5Engine(); }

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CipherCast128Factory : TSymmetricAlgorithm.ContextProvider
        {
		    public CipherCast128Factory()
			{
				FInstanceTypeHandle = typeof(TCipher_Cast128).TypeHandle;
				FClassParent = TSymmetricAlgorithm.ContextProvider.Instance;
			}
			static CipherCast128Factory()
			{
				Instance = new TCipher_Cast128.CipherCast128Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_Cast128).TypeHandle);
			}
		    protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
			    BufSize = 0x8;
				// 40 to 128 in steps of 8 is the CAST-128 key range in bits.
				KeySizes.MinSize = 0x28;
				KeySizes.MaxSize = 0x80;
				KeySizes.SkipSize = 0x8;
				UserSize = 0x80;
			}
		    public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
			    object _Result = new TCipher_Cast128(AProtection);
				return _Result;
			}
		}
	}

	/// <summary>
	/// Summary description for TCipher_RC4.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRCipher")]
	public partial class TCipher_RC4 : TSymmetricAlgorithm
	{
		/// <summary>
		/// RC4 is a stream engine, so the KeyStream adapter below presents it through the
		/// IBlockCipher type that CreateEngine must return.
		/// </summary>
		protected internal override Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return new KeyStream(); }
		// decoding XORs the next bytes of the same key stream again, so it runs through the encoder's stream
		protected internal override void Decode([In] uint[] Data, int Offset, [DefaultParameterValue(0)] int DataSize) { Encode(Data, Offset, DataSize); }

		// RC4 is a stream cipher: a block (BufSize, 32 bytes) is XORed with the next bytes of its key stream.
		private sealed class KeyStream : Org.BouncyCastle.Crypto.IBlockCipher
		{
			/// <summary>
			/// There is one RC4Engine per adapter, and its key-stream position advances with every
			/// block, so blocks must be processed in the same order on both sides.
			/// </summary>
			private readonly Org.BouncyCastle.Crypto.Engines.RC4Engine Engine = new Org.BouncyCastle.Crypto.Engines.RC4Engine();
			public string AlgorithmName { get { return Engine.AlgorithmName; } }
			/// <summary>
			/// RC4 produces the same key stream whichever direction is chosen, so ForEncryption
			/// only passes through.
			/// </summary>
			public void Init(bool ForEncryption, Org.BouncyCastle.Crypto.ICipherParameters Parameters) { Engine.Init(ForEncryption, Parameters); }
			/// <summary>
			/// This value must equal BufSize 0x20 in GetContext, because ProcessBlock always
			/// consumes exactly this many bytes.
			/// </summary>
			public int GetBlockSize() { return 0x20; }
			/// <summary>
			/// Always XORs 32 bytes from Input at InOff into Output at OutOff, so both buffers need
			/// at least 32 bytes past their offsets.
			/// </summary>
			public int ProcessBlock(byte[] Input, int InOff, byte[] Output, int OutOff) { Engine.ProcessBytes(Input, InOff, 0x20, Output, OutOff); return 0x20; }
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CipherRC4Factory : TSymmetricAlgorithm.ContextProvider
        {
		    public CipherRC4Factory()
			{
				FInstanceTypeHandle = typeof(TCipher_RC4).TypeHandle;
				FClassParent = TSymmetricAlgorithm.ContextProvider.Instance;
			}
			static CipherRC4Factory()
			{
				Instance = new TCipher_RC4.CipherRC4Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_RC4).TypeHandle);
			}
		    protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
			    BufSize = 0x20;
				// 40 to 2048 in steps of 8 covers keys of 5 to 256 whole bytes (40 / 8 and 2048 /
				// 8), the RC4 key range in bits.
				KeySizes.MinSize = 0x28;
				KeySizes.MaxSize = 0x800;
				KeySizes.SkipSize = 0x8;
				UserSize = 0x200;
			}
		    public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
			    object _Result = new TCipher_RC4(AProtection);
				return _Result;
			}
		}
	}
}
