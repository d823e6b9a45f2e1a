using System.Reflection;
using System.Resources;
using GalroVik.FW.MyEditeur.MyEnum;
using GalroVik.MyEditeur.Attribut;

// Texts of the translation: French is the neutral language, in this assembly (Ressources/Traduction.resx);
// English is its satellite (Ressources/Traduction.en.resx).
[assembly: NeutralResourcesLanguage("fr", UltimateResourceFallbackLocation.MainAssembly)]

// Editor and product information read by Editeur.
[assembly: AssemblyCopyright("Copyright © GalroVik")]
[assembly: Editeur("G", @"Software\GalroVik")]
[assembly: NomServiceServer("GalroVikServer")]
[assembly: Produit(EnumProduit.Server, "Server")]
[assembly: Produit(EnumProduit.Center, "Center")]
[assembly: SuffixeVersion("")]
[assembly: LabelVersion("")]
