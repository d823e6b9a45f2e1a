/*
 * Forces the type initializers of the units the report field code depends on to run in a fixed
 * order, then runs its own initialization step, and exposes one query for the default threshold
 * calculation mode. GetCalculSeuilParDefaut picks that mode from the spreadsheet type reported by
 * mrFormatCellule.QuelTableur, whose unit is among those initialized by the static constructor.
 * The nested holder only declares a field of the report list type.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.DateUtils;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using mrAssistantTransfo;
using mrChamp;
using mrChampBI;
using mrComponent.Units;
using mrConnexion;
using mrConstante;
using mrEditeur;
using mrFiltre;
using mrFormatCellule;
using mrJointure;
using mrMasque;
using mrModele;
using mrProjet;
using mrProjetBuilder;
using mrReport;
using mrResourceString;
using mrTable;

namespace mrChampReport.Units
{
	public sealed class mrChampReport
	{
		/// <summary>
		/// Each RunClassConstructor call runs that unit's static constructor if it has not yet run
		/// and does nothing otherwise, so the dependencies are ready before InitializeChampReport.
		/// mrFiltreReport's initializer calls back into this one, and on the same thread the
		/// runtime treats an initializer that is already running as done, so mrFiltreReport carries
		/// on before InitializeChampReport has run.
		/// </summary>
		static mrChampReport()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrAssistantTransfo.Units.mrAssistantTransfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrFormatCellule.Units.mrFormatCellule).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrMasque.Units.mrMasque).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrRangeWeb.Units.mrRangeWeb).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrEditeur.Units.mrEditeur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrFiltre.Units.mrFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjetBuilder.Units.mrProjetBuilder).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrReport.Units.mrReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrFiltreReport.Units.mrFiltreReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrJointure.Units.mrJointure).TypeHandle);
			// Runs last, after every listed unit; its body is empty, so the constructor's effect
			// is the dependency initialization above.
			InitializeChampReport();
		}
		/// <summary>
		/// Returns cInterne when the spreadsheet type is tWeb and cTableur for any other type; with
		/// QuelTableur as shown, which returns tWeb, the result is cInterne.
		/// </summary>
		public static mrConstante.TCalculType GetCalculSeuilParDefaut()
		{
			mrConstante.TCalculType a;
			if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
			{
				a = mrConstante.TCalculType.cInterne;
			}
			else
			{
				a = mrConstante.TCalculType.cTableur;
			} // if
			return a;
		} // GetCalculSeuilParDefaut

		public static void InitializeChampReport()
		{
		} // InitializeChampReport

		/// <summary>
		/// Private nested holder, so its field is reachable only from the holder's own code; the
		/// outer static constructor does not assign it, so it stays null.
		/// </summary>
		private static class ChampReportListHolder
		{
			private static TmrChampReportList TmrChampReportList;
		} // ChampReportListHolder
	} // mrChampReport
} // mrChampReport.Units
