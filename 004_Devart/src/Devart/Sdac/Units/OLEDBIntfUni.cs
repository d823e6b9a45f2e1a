using System;
using System.Runtime.InteropServices;

namespace Devart.Sdac.Units
{
	/// <summary>
	/// Unit OLEDBIntfUni: sizes of the OLE DB records the engine lays out itself, and the error
	/// object a provider leaves for the calling thread.
	/// </summary>
	public sealed class OLEDBIntfUni
	{
		/// <summary>A VARIANT: 16 bytes on 32-bit systems, 24 on 64-bit ones.</summary>
		public static readonly int SizeOf_Variant = IntPtr.Size == 8 ? 24 : 16;

		/// <summary>A DBPROP: id, options, status, the column id (a DBID, pointer-aligned) and a VARIANT.</summary>
		public static readonly int SizeOf_DBProp = (IntPtr.Size == 8 ? 16 : 12) + Marshal.SizeOf(typeof(OLEDBCUni.DBID)) + SizeOf_Variant;

		/// <summary>
		/// The error object the provider's last failed call left for this thread: 0 with the
		/// object, 1 (S_FALSE) when there is none. Only a loaded provider (a COM server) leaves
		/// one; none loads here (ActiveX.CoCreateInstance), so the answer is S_FALSE.
		/// </summary>
		public static int GetErrorInfo(int dwReserved, out OLEDBCUni.IErrorInfo pperrinfo)
		{
			pperrinfo = null;
			return 1;
		}
	}
}
