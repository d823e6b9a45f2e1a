/*
 * Singleton language choice for English, shown with the translated English label and mapped to the
 * culture code "en".
 */
using System.ComponentModel;

namespace GalroVik.Annexe
{
	public class Anglais : LangueRUIBase
	{
		private Anglais()
		{
		}

		public override string ToString()
		{
			return Traduction.rs_English;
		}

		public override string ISOCulture
		{
			get
			{
				return "en";
			}
		}

		[ImmutableObject(true)]
		public static readonly Anglais ANGLAIS = new Anglais();
	}
}
