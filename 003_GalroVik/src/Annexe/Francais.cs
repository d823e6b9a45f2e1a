/*
 * Singleton language choice for French, shown with the translated French label and mapped to the
 * culture code "fr".
 */
using System.ComponentModel;

namespace GalroVik.Annexe
{
	public class Francais : LangueRUIBase
	{
		private Francais()
		{
		}

		public override string ToString()
		{
			return Traduction.rs_Francais;
		}

		public override string ISOCulture
		{
			get
			{
				return "fr";
			}
		}

		[ImmutableObject(true)]
		public static readonly Francais FRANCAIS = new Francais();
	}
}
