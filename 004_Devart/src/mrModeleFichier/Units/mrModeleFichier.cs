/*
 * Holds only InitModeleFichier, an initialization hook that does nothing.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace mrModeleFichier.Units
{
	public sealed class mrModeleFichier
	{
		
		public static void InitModeleFichier() { }
	}
}
