/*
 * Holds only InitFiltreUtilisateur, an initialization entry point with an empty body.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace mrFiltreUtilisateur.Units
{
	public sealed class mrFiltreUtilisateur
	{
		public static void InitFiltreUtilisateur() { }
	}
}
