using System;
using System.Runtime.InteropServices;

namespace Devart.Odac.Units
{
	/// <summary>
	/// The OraObjects unit: the registry of object types read from the server, and the null
	/// values appended for a null collection element (an indicator of -1 and zeroed DATE, NUMBER
	/// and string values).
	/// </summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraObjects")]
	public sealed partial class OraObjects
	{
		public static TObjectTypes ObjectTypes = new TObjectTypes();
		public static readonly IntPtr NullIndStruct = Allocate(2, -1);
		public static readonly IntPtr NullOCIDate = Allocate(8, 0);
		public static readonly IntPtr NullOCINumber = Allocate(22, 0);
		public static readonly IntPtr NullOCIString = Allocate(IntPtr.Size, 0);

		private static IntPtr Allocate(int Size, short First)
		{
			IntPtr p = Marshal.AllocHGlobal(Size);
			for (int i = 0; i < Size; i++)
				Marshal.WriteByte(p, i, 0);
			Marshal.WriteInt16(p, First);
			return p;
		}
	}
}
