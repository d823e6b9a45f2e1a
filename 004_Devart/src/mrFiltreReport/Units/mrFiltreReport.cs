/*
 * Brings up the units a report filter depends on, in a fixed order, then runs its own empty
 * initialization step; the nested holder declares one field of the filter list type. It forms a
 * cycle with mrChampReport, whose static constructor also triggers this one.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.DateUtils;
using Borland.Vcl.Dialogs;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrComponent.Units;
using mrConstante;
using mrFormatCellule;
using mrResourceString;

namespace mrFiltreReport.Units
{
	public sealed class mrFiltreReport
	{
		/// <summary>
		/// When this constructor is triggered from mrChampReport's, the call for mrChampReport
		/// below returns without waiting, because the runtime treats an initializer already running
		/// on the same thread as done, and this unit goes on before InitializeChampReport has run.
		/// If this unit is touched first, mrChampReport initializes fully here instead, and its own
		/// call back to this unit returns at once.
		/// </summary>
		static mrFiltreReport()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampReport.Units.mrChampReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrFiltre.Units.mrFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrFormatCellule.Units.mrFormatCellule).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrReport.Units.mrReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
			// Runs after all listed units have been asked to initialize; the body is empty.
			InitializeFiltreReport();
		}
		public static void InitializeFiltreReport()
		{
		} // InitializeFiltreReport

		private static class FiltreReportListHolder
		{
			private static TmrFiltreReportList TmrFiltreReportList;
		} // FiltreReportListHolder
	} // mrFiltreReport
} // mrFiltreReport.Units
