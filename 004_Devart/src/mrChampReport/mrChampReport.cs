/*
 * Helper routines for a report field that resolve the names in a formula and rewrite its text.
 * Several of them reach through the owning report (its Owner cast to TmrReport) to the report's
 * connection, model, field lists and indicator list. They turn a literal into a SQL-ready value,
 * find a field by name or label, and substitute or rename {Name:…} zone placeholders and [name]
 * references. BuildChampReference also checks which calculation types may refer to which.
 * AggregateInfo is the factory that creates TmrChampReport instances, and the two records hold
 * podium and indicator-operation settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Vcl;

using mrReport;
using mrConstante;
using mrChamp;
using mrChampBI;
using mrTable;
using mrChampReport;

namespace mrChampReport
{
	public partial class TmrChampReport : mrChampBI.TmrChampBI
	{
		/// <summary>
		/// Picks one of three ways to format a literal. If the symbol type is cBDD, the owner
		/// report has a connection and aTexte is not a formula name, the connection formats it as
		/// an equality-filter value. A formula name is returned as it is. Anything else is wrapped
		/// in the left and right delimiters for the return type, so "abc" on a text field becomes
		/// DelimTexteG + "abc" + DelimTexteD. A return type outside the cases below leaves the
		/// result null.
		/// </summary>
		private static string FormatValueForSql([System.Runtime.InteropServices.InAttribute] ref DelimiterSet delimiters, [System.Runtime.InteropServices.InAttribute] TmrChampReport Self, string aTexte)
		{
			string result = default(string);
			// The formula-name test sits last in the condition, so it is only evaluated once the
			// calculation type and connection checks have passed; the else-if below repeats it for
			// the other cases.
			if (Self.CalculSymboleType() == mrConstante.TCalculType.cBDD && ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).GetConnexion() != null && !ClassIsFormulePossedeName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Self) as TmrChampReport.AggregateInfo, aTexte))
			{
				result = ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).GetConnexion().FormaterValeur(aTexte, Self.TypeChamp, mrConstante.TFiltreOperateurType.opEgal, Self.Agregation, false, false, false, false);
			}
			else if (ClassIsFormulePossedeName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Self) as TmrChampReport.AggregateInfo, aTexte))
			{
				result = aTexte;
			}
			else
			{
				mrConstante.TChampType typeRetour = Self.GetTypeChampRetour();
				// Date, date-time and time all share the date delimiters.
				switch (typeRetour)
				{
					case mrConstante.TChampType.ftmrTexte:
						{
							result = delimiters.DelimTexteG + aTexte + delimiters.DelimTexteD;
							break;
						}
					
					case mrConstante.TChampType.ftmrBooleen:
						{
							result = delimiters.DelimBoolG + aTexte + delimiters.DelimBoolD;
							break;
						}
					
					case mrConstante.TChampType.ftmrNumerique:
						{
							result = delimiters.DelimNumG + aTexte + delimiters.DelimNumD;
							break;
						}
					
					case mrConstante.TChampType.ftmrDate:
					case mrConstante.TChampType.ftmrDateTime:
					case mrConstante.TChampType.ftmrTime:
						{
							result = delimiters.DelimDateG + aTexte + delimiters.DelimDateD;
							break;
						}
					
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Resolves a field name in a fixed order and returns the first hit. A "(table).(field)"
		/// name goes to the model. A plain name tries the report's BI field list, then this field's
		/// own list, and, only for a colour-threshold field, the report's indicator list. The
		/// result is null when every lookup misses.
		/// </summary>
		private static mrChamp.TmrChamp FindChampByName([System.Runtime.InteropServices.InAttribute] TmrChampReport Self, string aNomChamp)
		{
			mrChamp.TmrChamp champ;
			
			// A ").(" inside the name marks the qualified "(table).(field)" form, which only the
			// model can resolve.
			if (Borland.Delphi.Units.System.Pos(").(", aNomChamp) != 0)
			{
				champ = ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).mrModele.GetChampByNomTableNomChamp(aNomChamp);
			}
			else
			{
				
				champ = ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).mrChampBIList.GetByNom(aNomChamp, true, true);
				if (champ == null)
				{
					// The hit from the field's own list is cast to TmrChampReport, so an entry of
					// another type there raises an invalid cast rather than falling through to the
					// next lookup.
					champ = (TmrChampReport)(Self.FList.GetByNom(aNomChamp, Self, true));
					if ((champ == null) && Self.FFonction == mrConstante.TFonctionType.fSeuilCouleur)
					{
						champ = ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).mrChampIndicateurList.GetByNom(aNomChamp);
					}
				}
				
			}
			return champ;
		}
		
		/// <summary>
		/// Appends the field only when IndexOf does not find it, so repeated calls keep one entry
		/// per field, in order of first addition.
		/// </summary>
		private static void AddChampToList([System.Runtime.InteropServices.InAttribute] ref ChampListHolder holder, mrChamp.TmrChamp aChamp)
		{
			if (holder.aChampList.IndexOf(aChamp) == -1)
			{
				holder.aChampList.Add(aChamp);
			}
		}
		
		/// <summary>
		/// Replaces every case-insensitive occurrence of each placeholder form for zone aOldZone
		/// with aNewValeur wrapped in the matching delimiters. Date, DateTime and Time all use the
		/// date delimiters. The five prefixes differ as literal text, so one pass cannot produce a
		/// match for a later one.
		/// </summary>
		private static string ReplaceZoneValuePlaceholders([System.Runtime.InteropServices.InAttribute] ref ZoneSyntaxReplace replace, string Texte)
		{
			// The plain {Name:zone} form takes the numeric delimiters as written here, DelimNumG
			// on both sides.
			string result = Borland.Vcl.Units.SysUtils.StringReplace(Texte, "{Name:" + replace.aOldZone + "}", replace.SyntaxeSQL.DelimNumG + replace.aNewValeur + replace.SyntaxeSQL.DelimNumG, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Text):" + replace.aOldZone + "}", replace.SyntaxeSQL.DelimTexteG + replace.aNewValeur + replace.SyntaxeSQL.DelimTexteD, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Date):" + replace.aOldZone + "}", replace.SyntaxeSQL.DelimDateG + replace.aNewValeur + replace.SyntaxeSQL.DelimDateD, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(DateTime):" + replace.aOldZone + "}", replace.SyntaxeSQL.DelimDateG + replace.aNewValeur + replace.SyntaxeSQL.DelimDateD, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Time):" + replace.aOldZone + "}", replace.SyntaxeSQL.DelimDateG + replace.aNewValeur + replace.SyntaxeSQL.DelimDateD, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			return result;
		}
		
		/// <summary>
		/// Renames a zone inside all five placeholder forms and keeps each form's type tag, so
		/// {Name(Date):old} becomes {Name(Date):new}. Matching ignores case and replaces every
		/// occurrence.
		/// </summary>
		private static string RenameZonePlaceholders([System.Runtime.InteropServices.InAttribute] ref ZoneRenamePair pair, string Texte)
		{
			string result = Borland.Vcl.Units.SysUtils.StringReplace(Texte, "{Name:" + pair.aOldZone + "}", "{Name:" + pair.aNewZone + "}", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Text):" + pair.aOldZone + "}", "{Name(Text):" + pair.aNewZone + "}", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Date):" + pair.aOldZone + "}", "{Name(Date):" + pair.aNewZone + "}", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(DateTime):" + pair.aOldZone + "}", "{Name(DateTime):" + pair.aNewZone + "}", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			result = Borland.Vcl.Units.SysUtils.StringReplace(result, "{Name(Time):" + pair.aOldZone + "}", "{Name(Time):" + pair.aNewZone + "}", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			return result;
		}
		
		/// <summary>
		/// Replaces "[FNom]" with "[Value]" only when the report has a model and that model's BI
		/// list has no field of this name. Otherwise the text is returned unchanged.
		/// </summary>
		private static string ReplaceChampBracketValue([System.Runtime.InteropServices.InAttribute] ref ValueHolder holder, [System.Runtime.InteropServices.InAttribute] TmrChampReport Self, string aTexte)
		{
			string result;
			
			if (((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).mrModele != null && ((mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(Self)).mrModele.mrChampBIList.GetByNom(Self.FNom, true, true) == null)
			{
				// Unlike the zone placeholders, this replacement is case-sensitive: only
				// rfReplaceAll is passed.
				result = Borland.Vcl.Units.SysUtils.StringReplace(aTexte, "[" + Self.FNom + "]", "[" + holder.Value + "]", TReplaceFlags.rfReplaceAll);
			}
			else
			{
				result = aTexte;
			}
			return result;
		}
		
		/// <summary>
		/// For this field itself, the answer comes from its own flags: it hides element 1 and its
		/// variation is taken against a column. For any other field, the answer is delegated to
		/// that field's IsUtiliseCacherElement1Colonne.
		/// </summary>
		private static bool IsUsingHiddenColumnElement([System.Runtime.InteropServices.InAttribute] TmrChampReport Self, TmrChampReport aChamp)
		{
			bool result;
			
			if (object.Equals(aChamp, Self))
			{
				// The ternary simply yields the value of the && expression.
				result = aChamp.IsCacherElement1 && aChamp.DifferenceVariation.IsReferenceColonne ? true : false;
			}
			else
			{
				result = aChamp.IsUtiliseCacherElement1Colonne();
			}
			return result;
		}
		
		/// <summary>
		/// The state's own field always counts as used, so the check never asks a field whether it
		/// uses itself. Any other field is asked through IsUtilise, with the state's
		/// replace-by-source flag passed on.
		/// </summary>
		private static bool IsChampUsedByReport([System.Runtime.InteropServices.InAttribute] ref ReplaceChampState state, TmrChampReport aChamp)
		{
			bool result;
			
			if (object.Equals(aChamp, state.aChampReport))
			{
				result = true;
			}
			else
			{
				
				result = aChamp.IsUtilise(state.aChampReport, state.aIsRemplacerParChampSource);
			}
			return result;
		}
		
		/// <summary>
		/// The row counterpart of IsUsingHiddenColumnElement: it reads IsReferenceLigne and
		/// delegates to IsUtiliseCacherElement1Ligne.
		/// </summary>
		private static bool IsUsingHiddenRowElement([System.Runtime.InteropServices.InAttribute] TmrChampReport Self, TmrChampReport aChamp)
		{
			bool result;
			
			if (object.Equals(aChamp, Self))
			{
				result = aChamp.IsCacherElement1 && aChamp.DifferenceVariation.IsReferenceLigne ? true : false;
			}
			else
			{
				result = aChamp.IsUtiliseCacherElement1Ligne();
			}
			return result;
		}
		
		/// <summary>
		/// Resolves aNomChamp and rebuilds it as a bracketed reference. When aIsDestLibelle is set
		/// the input is looked up as a name and the output uses the label; otherwise the input is
		/// looked up as a label and the output uses the name. An unresolved name is reported
		/// through ClassMessageErreur and returned bracketed as given. A forbidden mix of
		/// calculation types raises an exception.
		/// </summary>
		private static string BuildChampReference([System.Runtime.InteropServices.InAttribute] ref LabelBracketState state, string aNomChamp)
		{
			mrChamp.TmrChamp champ = null;
			int index = 0;
			string result = default(string);
			mrConstante.TCalculType calculType = state.aChamp.CalculType;
			switch (calculType)
			{
				// Internal and spreadsheet calculations skip the model and BI lookups entirely;
				// they only search the field's own list below.
				case mrConstante.TCalculType.cInterne:
				case mrConstante.TCalculType.cTableur:
				{
					break;
				}
				
				default:
				{
					if (Borland.Delphi.Units.System.Pos(").(", aNomChamp) != 0)
					{
						if (state.aIsDestLibelle)
						{
							champ = state.Report.mrModele.GetChampByNomTableNomChamp(aNomChamp);
						}
						else
						{
							
							// Label lookups pass the project's active-language flag and the report
							// language, since a label can differ by language.
							champ = state.Report.mrModele.GetChampByNomTableLibelleChamp(aNomChamp, ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(state.Report)).IsLangueActif, state.Report.mrLangue);
						}
					}
					else if (state.aIsDestLibelle)
					{
						champ = state.Report.mrChampBIList.GetByNom(aNomChamp, true, true);
					}
					else
					{
						
						champ = state.Report.mrChampBIList.GetByLibelle(aNomChamp, ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(state.Report)).IsLangueActif, state.Report.mrLangue);
					}
					break;
				}
				
			}
			// The fallback chain runs in this order: the field's own list, then (only for a
			// colour-threshold field) the report indicators, then, in a multi-report, each
			// sub-report's listing fields until the first match.
			if (champ == null)
			{
				if (state.aIsDestLibelle)
				{
					champ = ((TmrChampReportList)state.aChamp.List).GetByNom(aNomChamp);
				}
				else
				{
					
					champ = ((TmrChampReportList)state.aChamp.List).GetByLibelle(aNomChamp);
				}
				if ((champ == null) && state.aChamp.Fonction == mrConstante.TFonctionType.fSeuilCouleur)
				{
					champ = state.Report.mrChampIndicateurList.GetByLibelle(aNomChamp);
					if ((champ == null) && state.Report.IsMultiReport)
					{
						for (index = 0; index <= state.Report.mrSousReportList.Count - 1; index++)
						{
							champ = state.Report.mrSousReportList[index].mrChampListingList.GetByLibelle(aNomChamp);
							if (champ != null)
							{
								break;
							}
						}
						
					}
				}
				// The message names the report for internal and spreadsheet fields, and names the
				// model, by its Nom, for the others.
				if (champ == null)
				{
					mrConstante.TCalculType calculTypeErreur = state.aChamp.CalculType;
					switch (calculTypeErreur)
					{
						case mrConstante.TCalculType.cInterne:
						case mrConstante.TCalculType.cTableur:
						{
							mrReport.TmrReport.ClassMessageErreur(mrReport.TmrReport.ReportContext.gjb, Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport, new object[]{aNomChamp}), "", true);
							break;
						}
						
						default:
						{
							mrReport.TmrReport.ClassMessageErreur(mrReport.TmrReport.ReportContext.gjb, Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[]{aNomChamp, state.Report.mrModele.Nom}), "", true);
							break;
						}
						
					}
					result = FormuleBracketTokens.cCrochetOuvrant + aNomChamp + FormuleBracketTokens.cCrochetFermant;
					return result;
				}
			}
			// Rules between the formula's field (state.aChamp) and the field it refers to: an
			// internal field may not use a spreadsheet field, and a database field may not use an
			// internal or spreadsheet field. Every other pairing passes.
			if (champ is TmrChampReport)
			{
				mrConstante.TCalculType calculTypeDest = state.aChamp.CalculType;
				switch (calculTypeDest)
				{
					case mrConstante.TCalculType.cInterne:
					{
						if (((TmrChampReport)champ).CalculType == mrConstante.TCalculType.cTableur)
						{
							throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur, new object[]{state.aChamp.Nom, mrEditeur.Units.mrEditeur.GetNomMyReport(), champ.Nom}));
						}
						
						break;
					}
					
					case mrConstante.TCalculType.cBDD:
					{
						mrConstante.TCalculType calculTypeSource = ((TmrChampReport)champ).CalculType;
						switch (calculTypeSource)
						{
							case mrConstante.TCalculType.cInterne:
							{
								throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport, new object[]{state.aChamp.Nom, champ.Nom, mrEditeur.Units.mrEditeur.GetNomMyReport()}));
							}
							
							case mrConstante.TCalculType.cTableur:
							{
								throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeTableur, new object[]{state.aChamp.Nom, champ.Nom}));
							}
							
						}
						break;
					}
					
				}
			}
			// A source field is qualified by the alias of its owning table. For alias T and a
			// destination of names, the result is cCrochetOuvrant + "(T).(Montant)" +
			// cCrochetFermant, which matches the ").(" form tested at the top of the method.
			if (champ.IsChampSource())
			{
				if (state.aIsDestLibelle)
				{
					result = FormuleBracketTokens.cCrochetOuvrant + "(" + ((TmrTable)Borland.Vcl.TComponentHelper.get_Owner(champ)).Alias + ").(" + champ.GetLibelle(state.Report.mrLangue) + ")" + FormuleBracketTokens.cCrochetFermant;
				}
				else
				{
					result = FormuleBracketTokens.cCrochetOuvrant + "(" + ((TmrTable)Borland.Vcl.TComponentHelper.get_Owner(champ)).Alias + ").(" + champ.Nom + ")" + FormuleBracketTokens.cCrochetFermant;
				}
			}
			else if (state.aIsDestLibelle)
			{
				result = FormuleBracketTokens.cCrochetOuvrant + champ.GetLibelle(state.Report.mrLangue) + FormuleBracketTokens.cCrochetFermant;
			}
			else
			{
				result = FormuleBracketTokens.cCrochetOuvrant + champ.Nom + FormuleBracketTokens.cCrochetFermant;
			}
			return result;
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AggregateInfo : mrChampBI.TmrChampBI.ClassFactory
		{
			/// <summary>The same reference as gjd, under the name the comparers read.</summary>
			public static AggregateInfo Aucun { get { return gjd; } }
			public static AggregateInfo gjd;
			/// <summary>
			/// Each factory records TmrChampReport as the type it builds and links to the
			/// TmrChampBI factory as its parent class.
			/// </summary>
			public AggregateInfo() : base()
			{
				FInstanceTypeHandle = typeof(TmrChampReport).TypeHandle;
				FClassParent = mrChampBI.TmrChampBI.ClassFactory.fwu;
			}
			/// <summary>
			/// Creates the shared factory instance first, then forces TmrChampReport's static
			/// constructor to run, so that class is initialized as soon as the factory is touched.
			/// </summary>
			static AggregateInfo()
			{
				gjd = new TmrChampReport.AggregateInfo();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampReport).TypeHandle);
			}
			
			/// <summary>
			/// Each CreateInstance overload forwards its arguments unchanged to the TmrChampReport
			/// constructor with the same parameters and returns the new field as an object.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, [System.Runtime.InteropServices.InAttribute] mrChampBI.TmrChampBI aChampBI)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aChampBI);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList);
				return result;
			}
			
			/// <summary>
			/// aGroupeParent defaults to null for callers that omit it.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, mrChamp.TmrChamp aChampSource, [System.Runtime.InteropServices.DefaultParameterValueAttribute((object)null)] mrChampBI.TmrChampBI aGroupeParent)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aChampSource, aGroupeParent);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, string aTexteFormule, byte aTaille, mrConstante.TCalculType aCalculType)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, [System.Runtime.InteropServices.DefaultParameterValueAttribute((object)null)] mrChampBI.TmrChampBI aGroupeParent)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aNom, aGroupeParent);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, int aTaille)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aNom, aTypeChamp, aTaille);
				return result;
			}
			
			/// <summary>
			/// These overloads take the more general TmrList instead of TmrChampList.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aNom);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object result = new global::mrChampReport.TmrChampReport(aOwner, aList, aNom, aTraductionListCommaText);
				return result;
			}
			
			/// <summary>
			/// The parameterless overload builds a field with no owner or list.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new global::mrChampReport.TmrChampReport();
				return result;
			}
		}
		
	}
	
	/// <summary>
	/// LayoutKind.Auto lets the runtime reorder the fields, so this record has no fixed memory
	/// layout for interop.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Auto)]
	public struct TPodium
	{
		// The fields of the record (left out by the conversion), declared from their uses: the
		// top or bottom (Sens) values kept by count, value or percentage, of which indicator,
		// and the label of the rest ("other") when it is shown.
		public mrConstante.TPodiumType PodiumType;
		public mrConstante.TSensType Sens;
		public string Valeur;
		public TmrChampReport Indicateur;
		/// <summary>
		/// When IsAllValues is set, Valeur, PodiumType and Sens presumably no longer limit the
		/// values shown.
		/// </summary>
		public bool IsAllValues;
		public bool IsAutre;
		public string LibelleAutre;
	}
	
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Auto)]
	public struct TOperationIndicateur
	{
		// The fields of the record (left out by the conversion), declared from their uses: the
		// operation, the fields it is computed along, and their names as a report saves them.
		public mrConstante.TOperationIndicateurType Mode;
		/// <summary>
		/// The Reference* fields hold the resolved fields, the Is* flags say which ones apply, and
		/// the NomChamp* strings hold their names.
		/// </summary>
		public TmrChampReport ReferenceLigne;
		public TmrChampReport ReferenceColonne;
		public bool IsReferenceLigne;
		public bool IsReferenceColonne;
		public string NomChampLigne;
		public string NomChampColonne;
		public string NomChampIndicateur;
		public TmrChampReport ReferenceIndicateur;
		public bool IsReferenceIndicateur;
	}
	
}
