/*
 * Language choice that follows the system: its culture code is read from the current culture on
 * every access. Saving it stores that code as it is at that moment.
 */
using System.Globalization;

namespace GalroVik.Annexe
{
	public class Langue_EC : LangueRUIBase
	{
		private Langue_EC()
		{
		}

		public override string ToString()
		{
			return Traduction.rs_LangueUtilisateur;
		}

		public override string ISOCulture
		{
			get
			{
				return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			}
		}

		public static Langue_EC LANGUE_EC = new Langue_EC();
	}
}
