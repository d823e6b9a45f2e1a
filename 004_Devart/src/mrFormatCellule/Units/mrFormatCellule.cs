/*
 * Holds process-wide counters and a spreadsheet type field, and answers which spreadsheet
 * implementation is in use. QuelTableur reports tWeb, and the two factory accessors hand out the
 * range factory and spreadsheet class reference held by mrRangeWeb, typed as the base TmrRange and
 * TmrTableur kinds. The static constructor zeroes the counters, then initializes the dependency
 * units, mrRangeWeb among them, before its own empty initialization step.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using mrChampBI;
using mrComponent.Units;
using mrConstante;
using mrMasque;
using mrOwnerFiltre;
using mrProjet;
using mrRangeWeb;

namespace mrFormatCellule.Units
{
	public sealed class mrFormatCellule
	{
		/// <summary>
		/// Not assigned in this class, so it keeps the enum's default value; QuelTableur does not
		/// read it.
		/// </summary>
		public static mrConstante.TTableurType mrFormatCellule_QuelTableur;
		/// <summary>
		/// Six public counters paired by name as Create and Liberer counts for Tableur, Range and
		/// Feuille; any code can change them, since nothing here wraps them.
		/// </summary>
		public static int mrFormatCellule_CountCreateTableur;
		public static int mrFormatCellule_CountLibererTableur;
		public static int mrFormatCellule_CountCreateRange;
		public static int mrFormatCellule_CountLibererRange;
		public static int mrFormatCellule_CountCreateFeuille;
		public static int mrFormatCellule_CountLibererFeuille;
		static mrFormatCellule()
		{
			// The counters are zeroed before any dependency initializer runs, so a dependency that
			// increments them during startup keeps its count instead of having it overwritten by
			// these assignments.
			mrFormatCellule_CountCreateTableur = 0;
			mrFormatCellule_CountLibererTableur = 0;
			mrFormatCellule_CountCreateRange = 0;
			mrFormatCellule_CountLibererRange = 0;
			mrFormatCellule_CountCreateFeuille = 0;
			mrFormatCellule_CountLibererFeuille = 0;
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrMasque.Units.mrMasque).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrRangeWeb.Units.mrRangeWeb).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrProjetBuilder.Units.mrProjetBuilder).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrReport.Units.mrReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::mrPreferenceBuilder.Units.mrPreferenceBuilder).TypeHandle);
			InitializeFormatCellule();
		}
		/// <summary>
		/// Returns the TmrRangeWebFactory member gji as a TmrRange.TmrRangeFactory, so callers get
		/// the base factory type rather than the web one.
		/// </summary>
		public static TmrRange.TmrRangeFactory mrClassRangeEC()
		{
			TmrRange.TmrRangeFactory a = global::mrRangeWeb.TmrRangeWeb.TmrRangeWebFactory.gji;
			return a;
		} // mrClassRangeEC

		/// <summary>
		/// Returns the member gkg of TmrTableurWeb.cim, typed as the base TmrTableur class
		/// reference.
		/// </summary>
		public static TmrTableur.TmrTableurClassRef mrClassTableurEC()
		{
			TmrTableur.TmrTableurClassRef a = global::mrRangeWeb.TmrTableurWeb.cim.gkg;
			return a;
		} // mrClassTableurEC

		/// <summary>
		/// Returns tWeb whatever the mrFormatCellule_QuelTableur field holds;
		/// mrChampReport.GetCalculSeuilParDefaut turns this result into cInterne.
		/// </summary>
		public static mrConstante.TTableurType QuelTableur()
		{
			mrConstante.TTableurType a = mrConstante.TTableurType.tWeb;
			return a;
		} // QuelTableur

		public static void InitializeFormatCellule()
		{
		} // InitializeFormatCellule

		/// <summary>
		/// Private holder with one field for each of the formatting types listed; none is assigned
		/// here, so each stays null.
		/// </summary>
		private static class FormatCelluleHolder
		{
			private static TProgressDuplicat TProgressDuplicat;
			private static TSetProprieteReport TSetProprieteReport;
			private static TDispositionCelluleType TDispositionCelluleType;
			private static TmrFeuille TmrFeuille;
			private static TmrRange TmrRange;
			private static TmrRangeList TmrRangeList;
			private static TmrFormatCellule TmrFormatCellule;
		} // FormatCelluleHolder
	} // mrFormatCellule
} // mrFormatCellule.Units
