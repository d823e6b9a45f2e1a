/*
 * Unit class exposing InitModeleAutorise, an initialization entry point whose body is empty.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
#region System Uses


#endregion

namespace mrModeleAutorise.Units
{
	public sealed class mrModeleAutorise
	{
		
		public static void InitModeleAutorise() { }
	}
}
