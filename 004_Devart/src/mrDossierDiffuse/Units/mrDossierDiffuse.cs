/*
 * Unit class for mrDossierDiffuse exposing InitDossierDiffuse, an initialization hook that does
 * nothing.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
#region System Uses


#endregion

namespace mrDossierDiffuse.Units
{
	public sealed class mrDossierDiffuse
	{
		
		public static void InitDossierDiffuse() { }
	}
}
