/*
 * Class info for EOLEDBError that holds the shared Instance, links to the generic error factory
 * and creates errors from a code and a message.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class EOLEDBError : EDAError, IDisposable
	{
		#region EOLEDBError.EDAErrorClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class OledbErrorClassInfo : EDAError.DAErrorFactory
		{
			public static new OledbErrorClassInfo Instance;
			public OledbErrorClassInfo()
			{
				this.FInstanceTypeHandle = typeof(EOLEDBError).TypeHandle;
				this.FClassParent = EDAError.DAErrorFactory.Instance;
			}
			
			// Constructors
			static OledbErrorClassInfo()
			{
				Devart.Sdac.EOLEDBError.OledbErrorClassInfo.Instance = new Devart.Sdac.EOLEDBError.OledbErrorClassInfo();
				// Instance is already set when EOLEDBError's class constructor runs here, so
				// static initialization there can read it.
				RuntimeHelpers.RunClassConstructor((typeof(EOLEDBError)).TypeHandle);
			}
			
			/// <summary>
			/// Code and message go to the constructor unchanged; this method checks neither.
			/// </summary>
			public override object CreateInstance(int ErrorCode, string Msg)
			{
				object Result = new EOLEDBError(ErrorCode, Msg);
				return Result;
			}
		}
		
		#endregion
	}
}
