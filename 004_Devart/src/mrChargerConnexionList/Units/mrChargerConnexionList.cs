/*
 * Runs the type initializers of the units this connection-list unit relies on, in a fixed order,
 * and then its own initialization step. Among them are the model units mrModeleConso, mrModeleDW,
 * mrModeleExcel and mrModeleTexte, the XML document units and the IdTCPClient unit. The static
 * constructor is the only member with behavior; the nested holder declares a single field of the
 * list type.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Dialogs;
using Borland.Vcl.SysUtils;
using Borland.Vcl.TypInfo;
using Borland.Vcl.Variants;
using Borland.Vcl.XmlDoc;
using Borland.Vcl.XmlDom;
using Borland.Vcl.XmlIntf;
using IdTCPClient.Units;
using mrCommun.Units;
using mrComponent.Units;
using mrConnexion;
using mrConstante;
using mrDossier;
using mrEditeur;
using mrLogin;
using mrModele;
using mrModeleAutorise;
using mrModeleConso;
using mrModeleDW;
using mrModeleExcel;
using mrModeleTexte;
using mrPermission;
using mrProjet;
using mrResourceString;
using mrUtilisateur;

namespace mrChargerConnexionList.Units
{
	public sealed class mrChargerConnexionList
	{
		/// <summary>
		/// A RunClassConstructor call on a unit that is already initialized returns at once, so
		/// only the first unit to reach a dependency triggers it, and the order here decides which
		/// initializers run first when none has run yet. mrModeleExcel and mrModeleTexte are
		/// initialized here and do not call back into this unit, so they finish before
		/// InitializeChargerConnexionList runs.
		/// </summary>
		static mrChargerConnexionList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrLogin.Units.mrLogin).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::IdTCPClient.Units.IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrDossier.Units.mrDossier).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrEditeur.Units.mrEditeur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleConso.Units.mrModeleConso).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleDW.Units.mrModeleDW).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleExcel.Units.mrModeleExcel).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleTexte.Units.mrModeleTexte).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrUtilisateur.Units.mrUtilisateur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrPermission.Units.mrPermission).TypeHandle);
			// Called after every RunClassConstructor call above has returned, so any setup placed
			// in it runs after them; its body is empty.
			InitializeChargerConnexionList();
		}
		public static void InitializeChargerConnexionList()
		{
		} // InitializeChargerConnexionList

		/// <summary>
		/// Private nested class; its field is not assigned by the outer static constructor and so
		/// stays null.
		/// </summary>
		private static class ChargerConnexionListHolder
		{
			private static TmrChargerConnexionList TmrChargerConnexionList;
		} // ChargerConnexionListHolder
	} // mrChargerConnexionList
} // mrChargerConnexionList.Units
