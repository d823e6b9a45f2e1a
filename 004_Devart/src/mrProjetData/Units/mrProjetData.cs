/*
 * Brings the project-data layer into a ready state by forcing the class constructors of its
 * dependencies, and then calls InitializeProjectData. Those dependencies range from the VCL forms
 * and dialogs units to the application's login, user, project, preference and model units. The
 * runtime runs this static constructor once, before the first access to any static member of
 * mrProjetData.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrProjetData.Units
{
	public sealed class mrProjetData
	{
		// Constructors
		static mrProjetData() 
		{
			// RunClassConstructor runs each type's class constructor at most once, so a unit
			// already initialized elsewhere is skipped and the listed order only governs units
			// still pending.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrPreferenceData.Units.mrPreferenceData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UAccueil.Units.UAccueil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjetReadOnly.Units.mrProjetReadOnly).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
			// Called last so it runs after every listed unit has its static state in place.
			InitializeProjectData();
		}
		public static void InitializeProjectData() 
		{
		}
	}
}
