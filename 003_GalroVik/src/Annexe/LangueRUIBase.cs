/*
 * Base for the interface language choices and the shared current language. Initialiser reads a
 * saved culture code from the user registry, or else falls back to the system culture. It matches
 * that code against the fixed languages, defaults to French, and applies the result to Traduction.
 * EnregistrerCulture stores a language's code so the next start picks it up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GalroVik.FW.Helper;

namespace GalroVik.Annexe
{
	public abstract class LangueRUIBase
	{
		/// <summary>
		/// Builds a new read-only list on each access. It holds only the fixed languages and is
		/// used by Initialiser for matching.
		/// </summary>
		public static ReadOnlyCollection<LangueRUIBase> LangueList
		{
			get
			{
				return new ReadOnlyCollection<LangueRUIBase>(new List<LangueRUIBase>
				{
					Francais.FRANCAIS,
					Anglais.ANGLAIS
				});
			}
		}

		/// <summary>
		/// Same as LangueList, plus the entry that follows the system culture.
		/// </summary>
		public static ReadOnlyCollection<LangueRUIBase> LangueListComplete
		{
			get
			{
				return new ReadOnlyCollection<LangueRUIBase>(new List<LangueRUIBase>
				{
					Francais.FRANCAIS,
					Anglais.ANGLAIS,
					Langue_EC.LANGUE_EC
				});
			}
		}

		public static LangueRUIBase LangueEC { get; set; }

		/// <summary>
		/// Example: with no saved value and a "de" system culture, no language matches and French
		/// is chosen. With a saved "EN", the case-insensitive compare picks English.
		/// </summary>
		public static void Initialiser()
		{
			string text = RegistreHelper.LireCle(RegistreHelper.NiveauRegistre.HKCU, GalroVik.MyEditeur.Editeur.CleRegistreParametre, "ISOCulture");
			if (string.IsNullOrEmpty(text))
			{
				text = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			}
			LangueRUIBase.LangueEC = LangueRUIBase.LangueList.FirstOrDefault(delegate(LangueRUIBase a)
			{
				bool flag = false;
				if (text.Equals(a.ISOCulture, StringComparison.OrdinalIgnoreCase))
				{
					flag = true;
				}
				return flag;
			});
			if (LangueRUIBase.LangueEC == null)
			{
				LangueRUIBase.LangueEC = Francais.FRANCAIS;
			}
			LangueRUIBase.LangueEC.Valider();
		}

		/// <summary>
		/// Changes the translation culture to this language's code. Initialiser calls it once the
		/// current language is set.
		/// </summary>
		public void Valider()
		{
			Traduction.ChangerCulture(new CultureInfo(this.ISOCulture));
		}

		public void EnregistrerCulture()
		{
			RegistreHelper.EcrireCle(RegistreHelper.NiveauRegistre.HKCU, GalroVik.MyEditeur.Editeur.CleRegistreParametre, "ISOCulture", this.ISOCulture);
		}

		protected LangueRUIBase()
		{
		}

		public abstract string ISOCulture { get; }
	}
}
