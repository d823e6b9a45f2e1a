/*
 * Initializes the units this text model unit depends on, then its own empty initialization step,
 * and has no other members. The set of units matches mrModeleExcel's, in a different order: here
 * XmlIntf, SysUtils and Forms come before mrComponent, and mrChamp follows mrTable.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using Borland.Vcl.XmlDoc;
using Borland.Vcl.XmlDom;
using Borland.Vcl.XmlIntf;
using mrChamp;
using mrChampBI;
using mrComponent.Units;
using mrConstante;
using mrModele;
using mrModeleFichier;
using mrResourceString;
using mrTable;

namespace mrModeleTexte.Units
{
	public sealed class mrModeleTexte
	{
		/// <summary>
		/// Order matters only for units not yet initialized; when mrChargerConnexionList triggers
		/// this unit it has just asked mrModeleExcel, which lists the same units, to initialize, so
		/// these calls normally return at once.
		/// </summary>
		static mrModeleTexte()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleFichier.Units.mrModeleFichier).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
			// Runs after all listed units; its body is empty.
			InitializeModeleTexte();
		}
		public static void InitializeModeleTexte()
		{
		} // InitializeModeleTexte
	} // mrModeleTexte
} // mrModeleTexte.Units
