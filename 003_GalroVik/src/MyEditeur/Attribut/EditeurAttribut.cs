/*
 * Declares assembly-level attributes that carry publisher settings: serialisation letter and
 * registry key, version label and suffix, server service name, and product names. Each one takes
 * its values in the constructor and exposes them read-only. Only the product attribute may appear
 * more than once on an assembly.
 */
using System;

namespace GalroVik.MyEditeur.Attribut
{
	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	public sealed class EditeurAttribute : Attribute
	{
		public EditeurAttribute(string lettre, string cleRegistre)
		{
			LettreSerialisation = lettre;
			CleRegistre = cleRegistre;
		}

		public string LettreSerialisation { get; private set; }
		public string CleRegistre { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	public sealed class LabelVersionAttribute : Attribute
	{
		public LabelVersionAttribute(string label)
		{
			if (!string.IsNullOrEmpty(label))
			{
				// Label starts null, so "beta" yields "_beta", and a null or empty label yields an
				// empty string that can be appended after a version.
				Label += "_";
			}
			Label += label;
		}

		public string Label { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	public sealed class NomServiceServerAttribute : Attribute
	{
		public NomServiceServerAttribute(string serviceserver)
		{
			NomServiceServer = serviceserver;
		}

		public string NomServiceServer { get; private set; }
	}

	/// <summary>
	/// AllowMultiple is true so that one instance can be declared for each product.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
	public sealed class ProduitAttribute : Attribute
	{
		public ProduitAttribute(FW.MyEditeur.MyEnum.EnumProduit produit, string nom)
		{
			Produit = produit;
			NomProduit = nom;
		}

		public FW.MyEditeur.MyEnum.EnumProduit Produit { get; private set; }

		public string NomProduit { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	public sealed class SuffixeVersionAttribute : Attribute
	{

		public SuffixeVersionAttribute(string suffixe)
		{
			if (!string.IsNullOrEmpty(suffixe))
			{
				// Same rule as Label: "rc" gives "_rc", and null or empty gives an empty string.
				Suffixe += "_";
			}
			Suffixe += suffixe;
		}

		public string Suffixe { get; private set; }
	}

}
