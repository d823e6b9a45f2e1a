/*
 * Loads publisher information once, from attributes on the assembly containing this code, into
 * static read-only properties. The static constructor reads the first match for each single-use
 * attribute, so each of them must be present or type initialisation fails on first access. Product
 * attributes fill a dictionary keyed by product. The version string is built from the assembly
 * version plus the suffix and the label.
 */
using System;
using System.Collections.Generic;

namespace GalroVik.MyEditeur
{
	public static class Editeur
	{
		static Editeur()
		{
			object[] attributes;

			var assembly = System.Reflection.Assembly.GetExecutingAssembly();

			#region EditeurLettre et cleRegistre
			attributes = assembly.GetCustomAttributes(typeof(Attribut.EditeurAttribute), false);
			// Only the first EditeurAttribute is used; AllowMultiple is false, so there is at most
			// one.
			LettreSerialisation = ((Attribut.EditeurAttribute)attributes[0]).LettreSerialisation;
			CleRegistre = ((Attribut.EditeurAttribute)attributes[0]).CleRegistre;
			#endregion


			#region Editeur
			attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
			Nom = ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
			#endregion


			#region Copyright
			attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
			Copyright = ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
			#endregion
			
			attributes = assembly.GetCustomAttributes(typeof(Attribut.NomServiceServerAttribute), false);
			NomServiceServer = ((Attribut.NomServiceServerAttribute)attributes[0]).NomServiceServer;

			NomProduits = new Dictionary<FW.MyEditeur.MyEnum.EnumProduit, string>();

			attributes = assembly.GetCustomAttributes(typeof(Attribut.ProduitAttribute), false);

			foreach (Attribut.ProduitAttribute att in attributes)
			{
				// Dictionary.Add throws on a product listed twice, which would also fail type
				// initialisation.
				NomProduits.Add(att.Produit, att.NomProduit);
			}

			#region Version
			// Get the version of the currently-executing assembly, i.e., the assembly that contains this code. 
			Version version;
			version = assembly.GetName().Version;
			VersionComplete = version.Major + "." + version.Minor + "." + version.Build;
			attributes = assembly.GetCustomAttributes(typeof(Attribut.SuffixeVersionAttribute), false);
			VersionComplete += ((Attribut.SuffixeVersionAttribute)attributes[0]).Suffixe;
			#endregion

			#region LabelVersion
			attributes = assembly.GetCustomAttributes(typeof(Attribut.LabelVersionAttribute), false);
			VersionComplete += ((Attribut.LabelVersionAttribute)attributes[0]).Label;
			#endregion

		}

		public static string LettreSerialisation { get; private set; }

		public static string Nom { get; private set; }

		public static string Copyright { get; private set; }

		public static string NomServiceServer { get; private set; }

		public static Dictionary<FW.MyEditeur.MyEnum.EnumProduit, string> NomProduits { get; private set; }

		public static string VersionComplete { get; private set; }

		public static string CleRegistre { get; private set; }

		/// <summary>
		/// Derived registry key names, for example key "Abc" gives "Abc_Param".
		/// </summary>
		public static string CleRegistreParametre { get { return CleRegistre + "_Param";  } }

		public static string CleRegistrePreferenceExpress { get { return CleRegistre + "_PrefExpress"; } }

		/// <summary>
		/// True for every serialisation letter other than "W", including null.
		/// </summary>
		public static bool IsAfficherTitreCenter()
		{
			return (LettreSerialisation != "W");
		}
	}
}
