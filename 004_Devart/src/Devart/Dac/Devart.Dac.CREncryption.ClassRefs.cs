/*
 * Gives the EInvalidEncData exception a factory whose three CreateInstance overloads mirror the
 * usual Exception constructors: none, message only, and message with inner exception. Like the
 * other factories built directly on DelphiClassRef, it sets no FClassParent.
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
	/// Summary description for EInvalidEncData.
	/// </summary>
	[TUnitNameAttribute("Devart.Dac.CREncryption")]
	public partial class EInvalidEncData : Exception
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class InvalidEncDataFactory : DelphiClassRef
        {
		    public InvalidEncDataFactory()
			{
				FInstanceTypeHandle = typeof(EInvalidEncData).TypeHandle;
			}
			static InvalidEncDataFactory()
			{
				// The singleton is created before EInvalidEncData's static constructor is forced
				// to run.
				Instance = new EInvalidEncData.InvalidEncDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidEncData).TypeHandle);
			}
		    public virtual object CreateInstance()
            {
			    object _Result = new EInvalidEncData();
				return _Result;
			}
		    public virtual object CreateInstance(string message)
            {
			    object _Result = new EInvalidEncData(message);
				return _Result;
			}
		    public virtual object CreateInstance(string message, Exception innerException)
            {
			    object _Result = new EInvalidEncData(message, innerException);
				return _Result;
			}
		}
	}
}
