/*
 * Supplies the comparison callback used to sort connection lists, plus the executable name
 * MyVP_Exe and an empty InitConnexion hook. The comparer casts both items to TmrConnexion and
 * looks up each item's owning TmrProjet.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using mrProjet;
#region System Uses


#endregion

namespace mrConnexion.Units
{
	public sealed class mrConnexion
	{
		
		internal static readonly string MyVP_Exe = "myvp.exe";
		
		// ********************************************************
		// CompareConnexion is used to sort TmrConnexionList.
		// The project's data-warehouse connection comes first,
		// the others are ordered by name.
		// ********************************************************

		public static int CompareConnexion(object Item1, object Item2)
		{
			TmrConnexion tc1 = null;
			TmrConnexion tc2 = null;
			
			tc1 = ((TmrConnexion)Item1);
			tc2 = ((TmrConnexion)Item2);
			// Same instance returns 0 before any owner lookup.
			if (object.Equals(tc1, tc2))
			{
				return 0;
			}
			else if (object.Equals(tc1, ((TmrProjet)(TComponentHelper.get_Owner(tc1))).mrConnDW))
			{
				return -1;
			}
			else if (object.Equals(tc2, ((TmrProjet)(TComponentHelper.get_Owner(tc2))).mrConnDW))
			{
				return 1;
			}
			else
			{
				// CompareStr is case-sensitive, so "Zeta" sorts before "alpha".
				return SysUtils.CompareStr(tc1.Nom, tc2.Nom);
			}
		}
		
		
		public static void InitConnexion() { }
	}
}
