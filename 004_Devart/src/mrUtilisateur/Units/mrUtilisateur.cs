/*
 * Holds a shared eight-byte Key, which the static constructor fills through SetDefaultKey.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace mrUtilisateur.Units
{
	public sealed class mrUtilisateur
	{

		internal static byte[] Key = null;
		
		static mrUtilisateur()
		{
			SetDefaultKey();
		}
		
		public static void SetDefaultKey()
		{
			// Resize allocates the array when Key is null, and each call rewrites all eight slots.
			System.Array.Resize(ref Key, 8);
			Key[0] = 0x00;
			Key[1] = 0x00;
			Key[2] = 0x00;
			Key[3] = 0x00;
			Key[4] = 0x00;
			Key[5] = 0x00;
			Key[6] = 0x00;
			Key[7] = 0x00;
		}
	}
}
