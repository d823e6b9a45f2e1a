/*
 * Defines the root factory of the hash chain, linked under the TProtection factory. Its
 * DigestKeySize returns 0 as the default, which the MD4 and RipeMD160 factories override with 16
 * and 20.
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
	/// Summary description for THashAlgorithm.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CRHashAlgorithm")]
	public abstract partial class THashAlgorithm : TProtection, ICryptoTransform
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HashAlgorithmFactory : TProtection.TProtectionClass
        {
		    public HashAlgorithmFactory()
			{
				FInstanceTypeHandle = typeof(THashAlgorithm).TypeHandle;
				FClassParent = TProtection.TProtectionClass.Instance;
			}
			static HashAlgorithmFactory()
			{
				Instance = new THashAlgorithm.HashAlgorithmFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THashAlgorithm).TypeHandle);
			}
		    public override object CreateInstance()
            {
			    object _Result = Activator.CreateInstance(typeof(THashAlgorithm));
				return _Result;
			}
		    /// <summary>
		    /// This method is virtual so that subclass factories can report their digest length in
		    /// bytes. The base-level factory reports 0.
		    /// </summary>
		    public virtual int DigestKeySize()
            {
				int _Result = 0;
				return _Result;
			}
		}
	}
}
