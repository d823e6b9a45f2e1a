/*
 * Holds only InitDossier, an initialization hook with an empty body.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace mrDossier.Units
{
	public sealed class mrDossier
	{
		public static void InitDossier() { }
	}
}
