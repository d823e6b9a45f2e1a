/*
 * Class info for EMSError. It builds the error either from server error details plus an OLE DB
 * code and message, or from a code and message alone.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using static Devart.Sdac.Units.OLEDBAccessUni;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class EMSError : EOLEDBError
	{
		#region EMSError.EOLEDBErrorClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsErrorClassInfo : EOLEDBError.OledbErrorClassInfo
		{
			public static new MsErrorClassInfo Instance;
			public MsErrorClassInfo()
			{
				this.FInstanceTypeHandle = typeof(EMSError).TypeHandle;
				// Reading OledbErrorClassInfo.Instance triggers that class's static constructor if
				// needed, which builds the object linked here.
				this.FClassParent = EOLEDBError.OledbErrorClassInfo.Instance;
			}
			
			// Constructors
			static MsErrorClassInfo()
			{
				Devart.Sdac.EMSError.MsErrorClassInfo.Instance = new Devart.Sdac.EMSError.MsErrorClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(EMSError)).TypeHandle);
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.In] SSERRORINFO pServerErrorInfo, int OLEDBErrorCode, string Msg)
			{
				object Result = new EMSError(pServerErrorInfo, OLEDBErrorCode, Msg);
				return Result;
			}
			
			/// <summary>
			/// Overrides the parent's two-argument factory, so a call made through an
			/// OledbErrorClassInfo reference holding this object yields an EMSError.
			/// </summary>
			public override object CreateInstance(int ErrorCode, string Msg)
			{
				object Result = new EMSError(ErrorCode, Msg);
				return Result;
			}
		}
		
		#endregion
	}
}
