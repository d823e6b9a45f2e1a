/*
 * Decides whether a report field's formula, symbol thresholds or web alerts refer to "{name...}"
 * zones or "{value...}" literals, and turns those zones into text for the database, spreadsheet or
 * internal calculation engine. Other methods walk the "[...]" field references of the formula text
 * FTexteFormule to see whether this field depends on other fields, hidden row or column elements,
 * or tables. The duplication helpers rewrite zones in the formula and in every Si/Alors/Sinon text
 * of FmrAssistantTransfo. PreparerFixer builds a sorted copy of FValeurFixer together with a list
 * that maps each sorted entry back to its position in FValeurFixer.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrChampBI;
using mrChamp;
using mrConnexion;
using mrConstante;
using mrReport;
using mrTable;

namespace mrChampReport
{
	public partial class TmrChampReport : mrChampBI.TmrChampBI
	{
		/// <summary>
		/// Returns true only for a symbol field whose calculation type resolves to cInterne and
		/// whose threshold values contain a "{name" zone; the checks stop at the first hit.
		/// </summary>
		public bool IsSymboleBuilderAvecZone()
		{
			bool result = false;
			// This test must come first, because CalculSymboleType throws for a field that is not
			// a symbol.
			if (!FIsSymbole)
			{
				result = false;
			}
			else if (CalculSymboleType() != mrConstante.TCalculType.cInterne)
			{
				result = false;
			}
			else
			{
				result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FSymbole1.Valeur1);
				if (!result)
				{
					mrConstante.TOperateurAlerte localOperateur = FSymbole1.Operateur;
					// Valeur2 is only looked at for the two "between" operators; for any other
					// operator its content is ignored even if it holds a zone.
					if (localOperateur == mrConstante.TOperateurAlerte.aAEntreComprise || localOperateur == mrConstante.TOperateurAlerte.aAEntreExclue)
					{
						result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FSymbole1.Valeur2);
					}
				}
				if (!result)
				{
					result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FSymbole2.Valeur1);
				}
				if (!result)
				{
					mrConstante.TOperateurAlerte localOperateur = FSymbole2.Operateur;
					if (localOperateur == mrConstante.TOperateurAlerte.aAEntreComprise || localOperateur == mrConstante.TOperateurAlerte.aAEntreExclue)
					{
						result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FSymbole2.Valeur2);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns true when a value of an active alert contains a "{name" zone, following the same
		/// Valeur1 / between-only Valeur2 rule as the symbol check.
		/// </summary>
		public bool IsAlerteWebAvecZone()
		{
			bool result = false;
			if (FAlerte1.IsActif)
			{
				result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte1.Valeur1);
				if (!result)
				{
					mrConstante.TOperateurAlerte localOperateur = FAlerte1.Operateur;
					if (localOperateur == mrConstante.TOperateurAlerte.aAEntreComprise || localOperateur == mrConstante.TOperateurAlerte.aAEntreExclue)
					{
						result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte1.Valeur2);
					}
				}
				// Alert 2 is only examined when alert 1 is active, and alert 3 only when alert 2
				// is too. If alert 1 is inactive the result is false whatever alerts 2 and 3 hold.
				if (FAlerte2.IsActif)
				{
					if (!result)
					{
						result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte2.Valeur1);
					}
					if (!result)
					{
						mrConstante.TOperateurAlerte localOperateur = FAlerte2.Operateur;
						if (localOperateur == mrConstante.TOperateurAlerte.aAEntreComprise || localOperateur == mrConstante.TOperateurAlerte.aAEntreExclue)
						{
							result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte2.Valeur2);
						}
					}
					if (FAlerte3.IsActif)
					{
						if (!result)
						{
							result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte3.Valeur1);
						}
						if (!result)
						{
							mrConstante.TOperateurAlerte localOperateur = FAlerte3.Operateur;
							if (localOperateur == mrConstante.TOperateurAlerte.aAEntreComprise || localOperateur == mrConstante.TOperateurAlerte.aAEntreExclue)
							{
								result = ClassIsFormulePossedeName(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FAlerte3.Valeur2);
							}
						}
					}
				}
			}
			return result;
		}
		
		public bool IsCalculeAvecVariable()
		{
			// The && short-circuits, so the formula is only scanned for variables when
			// IsCalcule(false) is true.
			bool result = IsCalcule(false) && ClassIsFormulePossedeVariable(Borland.Delphi.Units.System.GetMetaFromObject(this) as AggregateInfo, FTexteFormule);
			return result;
		}
		
		/// <summary>
		/// Works in two passes over a copy of the formula. The first pass replaces each
		/// "{name(Type):...}" zone with the next entry of aValeurZoneList, or with a sample value
		/// in test mode. The second pass replaces each "{value(Type):literal}" zone with its own
		/// literal. Each value is then wrapped for aCalcul: FormaterValeur for cBDD, quotes or
		/// StrToDate-style calls for cInterne, quotes for cTableur.
		/// </summary>
		[TMethod(4u)]
		public static string ClassRemplacerZoneParValeur(TmrChampReport.AggregateInfo Self, TmrConnexion aConnexion, string aFormule, TStringList aValeurZoneList, TCalculType aCalcul, bool aIsPourTest, bool aIsUtiliserTypeEnParametre, TChampType aType)
		{
			string result = null;
			int i = 0;
			string aFormule_;
			int pos = 0;
			int posPointAlorsName = 0;
			int posFin = 0;
			string typeZone = null;
			aFormule_ = aFormule;
			i = 0;
			// Name zones are only filled when there is a value list or the call is a test.
			// Otherwise they stay in the text, and only the value pass runs.
			if (aValeurZoneList != null || aIsPourTest)
			{
				while (ClassIsFormulePossedeName(Self, aFormule_))
				{
					// Positions are 1-based and the search runs on a lowercased copy, so "{NAME"
					// also matches. Each loop handles the first remaining zone.
					pos = Borland.Delphi.Units.System.Pos("{name", SysUtils.LowerCase(aFormule_));
					posPointAlorsName = StrUtils.PosEx(":", aFormule_, pos);
					// posFin is the first "}" after the start of the zone being handled.
					posFin = StrUtils.PosEx("}", aFormule_, pos);
					// Worked trace: for "{name(Date):Debut}" at pos 1, pos+5 is 6 (the "("), the
					// ":" is at 12, so the length is 12-1-5 = 6 and typeZone is "(Date)". For
					// "{name:X}" typeZone is empty.
					typeZone = StrUtils.MidStr(aFormule_, pos + 5, posPointAlorsName - pos - 5);
					if (!aIsPourTest)
					{
						// Values are consumed by position: the i-th zone found gets the i-th
						// string of the list, so the list must hold at least as many entries as
						// there are name zones.
						result = aValeurZoneList.get_Strings(i);
					}
					// The explicit type in the zone wins. An untyped zone falls back to aType only
					// when aIsUtiliserTypeEnParametre is set.
					if (SysUtils.SameText(typeZone, "(Text)") || SysUtils.SameText(typeZone, "(Texte)") || (aIsUtiliserTypeEnParametre && string.IsNullOrEmpty(typeZone) && aType == TChampType.ftmrTexte))
					{
						if (aIsPourTest)
						{
							result = "Test";
						}
						else
						{
							// The cEmpty marker becomes an empty string except in the pPage
							// product. The cAll marker becomes a quoted empty string, but only for
							// internal calculation.
							if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0 && mrProjet.Units.mrProjet.QuelProduit != TProduitType.pPage)
							{
								result = "";
							}
							else
							{
								if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == TCalculType.cInterne)
								{
									result = "\"\"";
								}
							}
						}
						// Calculation types other than the three listed leave the text value
						// unwrapped.
						switch (aCalcul)
						{
							case TCalculType.cBDD:
								result = aConnexion.FormaterValeur(result, TChampType.ftmrTexte, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, false, false);
								break;
							case TCalculType.cInterne:
							case TCalculType.cTableur:
								result = "\"" + result + "\"";
								break;
						}
					}
					else
					{
						// In test mode the current date is used. An cEmpty value becomes "0"
						// before it is wrapped.
						if (SysUtils.SameText(typeZone, "(Date)") || (aIsUtiliserTypeEnParametre && string.IsNullOrEmpty(typeZone) && aType == TChampType.ftmrDate))
						{
							if (aIsPourTest)
							{
								result = SysUtils.DateToStr(SysUtils.Date());
							}
							else
							{
								if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
								{
									result = "0";
								}
							}
							switch (aCalcul)
							{
								case TCalculType.cBDD:
									result = aConnexion.FormaterValeur(result, TChampType.ftmrDate, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, false, false);
									break;
								case TCalculType.cInterne:
									// For internal calculation the cAll marker becomes
									// CurrToDate(null) instead of a StrToDate call. The DateTime
									// and Time branches below follow the same pattern.
									if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
									{
										result = "CurrToDate(null)";
									}
									else
									{
										result = "StrToDate(\"" + result + "\")";
									}
									break;
								case TCalculType.cTableur:
									result = "\"" + result + "\"";
									break;
							}
						}
						else
						{
							if (SysUtils.SameText(typeZone, "(DateTime)") || (aIsUtiliserTypeEnParametre && string.IsNullOrEmpty(typeZone) && aType == TChampType.ftmrDateTime))
							{
								if (aIsPourTest)
								{
									result = SysUtils.DateTimeToStr(SysUtils.Now());
								}
								else
								{
									if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
									{
										result = "0";
									}
								}
								switch (aCalcul)
								{
									case TCalculType.cBDD:
										result = aConnexion.FormaterValeur(result, TChampType.ftmrDateTime, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, false, false);
										break;
									case TCalculType.cInterne:
										if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
										{
											result = "CurrToDateTime(null)";
										}
										else
										{
											result = "StrToDateTime(\"" + result + "\")";
										}
										break;
									case TCalculType.cTableur:
										result = "\"" + result + "\"";
										break;
								}
							}
							else
							{
								if (SysUtils.SameText(typeZone, "(Time)") || (aIsUtiliserTypeEnParametre && string.IsNullOrEmpty(typeZone) && aType == TChampType.ftmrTime))
								{
									if (aIsPourTest)
									{
										result = SysUtils.TimeToStr(SysUtils.Now());
									}
									else
									{
										if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
										{
											result = "0";
										}
									}
									switch (aCalcul)
									{
										case TCalculType.cBDD:
											result = aConnexion.FormaterValeur(result, TChampType.ftmrTime, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, false, false);
											break;
										case TCalculType.cInterne:
											if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
											{
												result = "CurrToTime(null)";
											}
											else
											{
												result = "StrToTime(\"" + result + "\")";
											}
											break;
										case TCalculType.cTableur:
											result = "\"" + result + "\"";
											break;
									}
								}
								else
								{
									// Numbers are not quoted. The test value is "1", cEmpty gives
									// "0", and cAll gives "null" for internal calculation.
									if (SysUtils.SameText(typeZone, "(Num)") || SysUtils.SameText(typeZone, "(Numerique)") || (aIsUtiliserTypeEnParametre && string.IsNullOrEmpty(typeZone) && aType == TChampType.ftmrNumerique))
									{
										if (aIsPourTest)
										{
											result = "1";
										}
										else
										{
											if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
											{
												result = "0";
											}
											else
											{
												if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == TCalculType.cInterne)
												{
													result = "null";
												}
											}
										}
										// The decimal separator is adjusted for aCalcul before
										// cBDD formatting, and that formatting only happens for
										// cBDD.
										result = TmrReport.ClassChangerSeparateurDecimal(TmrReport.ReportContext.Instance, result, aCalcul, true);
										if (aCalcul == TCalculType.cBDD)
										{
											result = aConnexion.FormaterValeur(result, TChampType.ftmrNumerique, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, false, false);
										}
									}
									else
									{
										// A zone that has no type, and no fallback type either,
										// keeps its raw list value with only the decimal separator
										// adjusted. In test mode such a zone raises
										// rs_DevezUtiliserZoneTypee.
										if (!aIsPourTest)
										{
											result = TmrReport.ClassChangerSeparateurDecimal(TmrReport.ReportContext.Instance, result, aCalcul, true);
										}
										else
										{
											throw new System.Exception(mrResourceString.Units.mrResourceString.rs_DevezUtiliserZoneTypee);
										}
									}
								}
							}
						}
					}
					// i advances once per zone, typed or not, which keeps zones and list entries
					// aligned.
					++i;
					// The whole zone, from "{" to its first "}", is replaced by the converted
					// value. This removes it, so the next ClassIsFormulePossedeName check moves on
					// to the following zone.
					aFormule_ = SysUtils.StringReplace(aFormule_, StrUtils.MidStr(aFormule_, pos, posFin - pos + 1), result, TReplaceFlags.rfIgnoreCase);
				}
			}
			// This pass runs in every mode. A value zone carries its own value, so it needs no
			// list.
			while (ClassIsFormulePossedeVariable(Self, aFormule_))
			{
				pos = Borland.Delphi.Units.System.Pos("{value", SysUtils.LowerCase(aFormule_));
				posPointAlorsName = StrUtils.PosEx(":", aFormule_, pos);
				posFin = StrUtils.PosEx("}", aFormule_, pos);
				typeZone = StrUtils.MidStr(aFormule_, pos + 6, posPointAlorsName - pos - 6);
				// The literal is everything between the first ":" and the first "}" after the zone
				// start. For "{value(Text):abc}" with cTableur the result is "\"abc\"".
				result = StrUtils.MidStr(aFormule_, posPointAlorsName + 1, posFin - posPointAlorsName - 1);
				if (SysUtils.SameText(typeZone, "(Text)") || SysUtils.SameText(typeZone, "(Texte)"))
				{
					if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0 && mrProjet.Units.mrProjet.QuelProduit != TProduitType.pPage)
					{
						result = "";
					}
					else
					{
						if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == TCalculType.cInterne)
						{
							result = "\"\"";
						}
					}
					switch (aCalcul)
					{
						case TCalculType.cBDD:
							// Unlike the name pass, FormaterValeur gets true as its seventh
							// argument here.
							result = aConnexion.FormaterValeur(result, TChampType.ftmrTexte, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, true, false);
							break;
						case TCalculType.cInterne:
						case TCalculType.cTableur:
							result = "\"" + result + "\"";
							break;
					}
				}
				else
				{
					if (SysUtils.SameText(typeZone, "(Date)"))
					{
						if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
						{
							result = "0";
						}
						switch (aCalcul)
						{
							case TCalculType.cBDD:
								result = aConnexion.FormaterValeur(result, TChampType.ftmrDate, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, true, false);
								break;
							case TCalculType.cInterne:
								if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
								{
									result = "CurrToDate(null)";
								}
								else
								{
									result = "StrToDate(\"" + result + "\")";
								}
								break;
							case TCalculType.cTableur:
								result = "\"" + result + "\"";
								break;
						}
					}
					else
					{
						if (SysUtils.SameText(typeZone, "(DateTime)"))
						{
							if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
							{
								result = "0";
							}
							switch (aCalcul)
							{
								case TCalculType.cBDD:
									result = aConnexion.FormaterValeur(result, TChampType.ftmrDateTime, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, true, false);
									break;
								case TCalculType.cInterne:
									if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
									{
										result = "CurrToDateTime(null)";
									}
									else
									{
										result = "StrToDateTime(\"" + result + "\")";
									}
									break;
								case TCalculType.cTableur:
									result = "\"" + result + "\"";
									break;
							}
						}
						else
						{
							if (SysUtils.SameText(typeZone, "(Time)"))
							{
								if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
								{
									result = "0";
								}
								switch (aCalcul)
								{
									case TCalculType.cBDD:
										result = aConnexion.FormaterValeur(result, TChampType.ftmrTime, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, true, false);
										break;
									case TCalculType.cInterne:
										if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0)
										{
											result = "CurrToTime(null)";
										}
										else
										{
											result = "StrToTime(\"" + result + "\")";
										}
										break;
									case TCalculType.cTableur:
										result = "\"" + result + "\"";
										break;
								}
							}
							else
							{
								if (SysUtils.SameText(typeZone, "(Num)") || SysUtils.SameText(typeZone, "(Numerique)"))
								{
									if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cEmpty) == 0)
									{
										result = "0";
									}
									else
									{
										if (System.String.CompareOrdinal(result, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == TCalculType.cInterne)
										{
											result = "null";
										}
									}
									result = TmrReport.ClassChangerSeparateurDecimal(TmrReport.ReportContext.Instance, result, aCalcul, true);
									if (aCalcul == TCalculType.cBDD)
									{
										result = aConnexion.FormaterValeur(result, TChampType.ftmrNumerique, TFiltreOperateurType.opEgal, TAgregationType.aAucune, true, true, true, false);
									}
								}
							}
						}
					}
				}
				// A value zone whose type matches no branch is replaced by its bare literal, with
				// no quoting and no separator change.
				aFormule_ = SysUtils.StringReplace(aFormule_, StrUtils.MidStr(aFormule_, pos, posFin - pos + 1), result, TReplaceFlags.rfIgnoreCase);
			}
			// The returned text is the rewritten formula, not the last value held in result.
			return aFormule_;
		}
		
		/// <summary>
		/// Both zone names go into a struct passed by ref to RenameZonePlaceholders. That helper is
		/// applied to every Si and Alors text and to Sinon of the transformation assistant, when it
		/// exists, and then to the formula.
		/// </summary>
		public void Dupliquer_RemplacerZoneParZone(string aOldZone, string aNewZone)
		{
			ZoneRenamePair zoneRename = default(ZoneRenamePair);
			zoneRename.aNewZone = aNewZone;
			zoneRename.aOldZone = aOldZone;
			if (FmrAssistantTransfo != null)
			{
				int i = 0;
				int lastIndex = FmrAssistantTransfo.mrSiAlorsList.Count - 1;
				for (i = 0; i <= lastIndex; i++)
				{
					FmrAssistantTransfo.mrSiAlorsList[i].Si = RenameZonePlaceholders(ref zoneRename, FmrAssistantTransfo.mrSiAlorsList[i].Si);
					FmrAssistantTransfo.mrSiAlorsList[i].Alors = RenameZonePlaceholders(ref zoneRename, FmrAssistantTransfo.mrSiAlorsList[i].Alors);
				}
				FmrAssistantTransfo.Sinon = RenameZonePlaceholders(ref zoneRename, FmrAssistantTransfo.Sinon);
			}
			FTexteFormule = RenameZonePlaceholders(ref zoneRename, FTexteFormule);
		}
		/// <summary>
		/// Does the same walk as Dupliquer_RemplacerZoneParZone, but through
		/// ReplaceZoneValuePlaceholders. The struct also carries the SQL delimiters that match this
		/// field's calculation type.
		/// </summary>
		public void Dupliquer_RemplacerZoneParValeur(string aOldZone, string aNewValeur)
		{
			ZoneSyntaxReplace zoneReplace = default(ZoneSyntaxReplace);
			zoneReplace.aNewValeur = aNewValeur;
			zoneReplace.aOldZone = aOldZone;
			// Spreadsheet formulas quote text and dates with double quotes and leave numbers bare,
			// whatever the database syntax is.
			if (FCalculType == TCalculType.cTableur)
			{
				zoneReplace.SyntaxeSQL.DelimTexteG = "\"";
				zoneReplace.SyntaxeSQL.DelimTexteD = "\"";
				zoneReplace.SyntaxeSQL.DelimDateG = "\"";
				zoneReplace.SyntaxeSQL.DelimDateD = "\"";
				zoneReplace.SyntaxeSQL.DelimNumG = "";
				zoneReplace.SyntaxeSQL.DelimNumD = "";
			}
			else
			{
				// The owner must be a TmrReport, because the cast throws otherwise. A single
				// report uses its own connection's syntax.
				if (!((TmrReport) (TComponentHelper.get_Owner(this))).IsMultiReport)
				{
					zoneReplace.SyntaxeSQL = ((TmrReport) (TComponentHelper.get_Owner(this))).GetConnexion().SyntaxeSQL;
				}
				else
				{
					// In a multi-report the syntax comes from the report that owns mrChampSource.
					// With no source field, SyntaxeSQL keeps its default value.
					if (mrChampSource != null)
					{
						zoneReplace.SyntaxeSQL = ((TmrReport) (TComponentHelper.get_Owner(mrChampSource))).GetConnexion().SyntaxeSQL;
					}
				}
			}
			if (FmrAssistantTransfo != null)
			{
				int i = 0;
				int lastIndex = FmrAssistantTransfo.mrSiAlorsList.Count - 1;
				for (i = 0; i <= lastIndex; i++)
				{
					FmrAssistantTransfo.mrSiAlorsList[i].Si = ReplaceZoneValuePlaceholders(ref zoneReplace, FmrAssistantTransfo.mrSiAlorsList[i].Si);
					FmrAssistantTransfo.mrSiAlorsList[i].Alors = ReplaceZoneValuePlaceholders(ref zoneReplace, FmrAssistantTransfo.mrSiAlorsList[i].Alors);
				}
				FmrAssistantTransfo.Sinon = ReplaceZoneValuePlaceholders(ref zoneReplace, FmrAssistantTransfo.Sinon);
			}
			FTexteFormule = ReplaceZoneValuePlaceholders(ref zoneReplace, FTexteFormule);
		}
		/// <summary>
		/// Must run before FValeurFixerTriee or FValeurFixerIndex are read. Existing lists are
		/// cleared and reused rather than recreated.
		/// </summary>
		public void PreparerFixer()
		{
			if (FValeurFixerTriee != null)
			{
				FValeurFixerTriee.Clear();
			}
			else
			{
				FValeurFixerTriee = new TStringList();
				FValeurFixerTriee.CaseSensitive = true;
				// Sorted with dupAccept, so equal values are all kept and ordered next to each
				// other, and the comparison is case-sensitive.
				FValeurFixerTriee.Sorted = true;
				FValeurFixerTriee.Duplicates = TDuplicates.dupAccept;
			}
			if (FValeurFixerIndex != null)
			{
				FValeurFixerIndex.Clear();
			}
			else
			{
				FValeurFixerIndex = new TStringList();
			}
			int i = 0;
			int lastIndex = FValeurFixer.Count - 1;
			for (i = 0; i <= lastIndex; i++)
			{
				FValeurFixerTriee.Add(FValeurFixer.get_Strings(i));
			}
			lastIndex = FValeurFixer.Count - 1;
			for (i = 0; i <= lastIndex; i++)
			{
				// Entry i holds, as text, FValeurFixer's IndexOf result for the i-th sorted value.
				// For FValeurFixer ["b","a"] the sorted list is ["a","b"] and the index list is
				// ["1","0"]. Duplicate values all get that same IndexOf result.
				FValeurFixerIndex.Add(SysUtils.IntToStr(FValeurFixer.IndexOf(FValeurFixerTriee.get_Strings(i))));
			}
		}

		/// <summary>
		/// True when this field itself uses a hidden row element or, for a calculated field, when
		/// any field named in "[...]" in its formula does.
		/// </summary>
		public bool IsUtiliseCacherElement1Ligne()
		{
			bool result = IsUsingHiddenRowElement(this, this);
			int nestPositionDespues = 0;
			if (!result && IsCalcule(true))
			{
				TmrChampReport aChampReport = null;
				string chaine = FTexteFormule;
				// PositionCaractere returns -1 when no further "[" is found, which ends the scan, as
				// does a "[" that no "]" closes.
				nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				for (;nestPositionDespues != -1 && !result;)
				{
					// The "]" used is the first one in the remaining text. If it lies before the
					// "[", the length goes negative and the scan stops.
					int posFinCrochet = mrCommun.Units.mrCommun.PositionCaractere(chaine, ']', 1, 0, 1) - nestPositionDespues - 1;
					if (posFinCrochet < 0) break;
					// Worked trace: for "[A]+[B]", "[" is at 1 and "]" at 3, so the length is
					// 3-1-1 = 1 and the name is "A". Names not found in FList are skipped.
					string libelleZone = StrUtils.MidStr(chaine, nestPositionDespues + 1, posFinCrochet);
					aChampReport = ((TmrChampReport) (FList.GetByNom(libelleZone, null, true)));
					if (aChampReport != null && IsUsingHiddenRowElement(this, aChampReport))
					{
						result = true;
						break;
					}
					// Removing the handled "[A]" (length posFinCrochet + 2) leaves "+[B]", so the
					// next search finds the following reference.
					chaine = SysUtils.StringReplace(chaine, StrUtils.MidStr(chaine, nestPositionDespues, posFinCrochet + 2), "", TReplaceFlags.rfIgnoreCase);
					nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Mirrors IsUtiliseCacherElement1Ligne, with the column check used both on this field and
		/// on each referenced field.
		/// </summary>
		public bool IsUtiliseCacherElement1Colonne()
		{
			bool result = IsUsingHiddenColumnElement(this, this);
			int nestPositionDespues = 0;
			if (!result && IsCalcule(true))
			{
				TmrChampReport aChampReport = null;
				string chaine = FTexteFormule;
				nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				for (;nestPositionDespues != -1 && !result;)
				{
					int posFinCrochet = mrCommun.Units.mrCommun.PositionCaractere(chaine, ']', 1, 0, 1) - nestPositionDespues - 1;
					if (posFinCrochet < 0) break;
					string libelleZone = StrUtils.MidStr(chaine, nestPositionDespues + 1, posFinCrochet);
					aChampReport = ((TmrChampReport) (FList.GetByNom(libelleZone, null, true)));
					if (aChampReport != null && IsUsingHiddenColumnElement(this, aChampReport))
					{
						result = true;
						break;
					}
					chaine = SysUtils.StringReplace(chaine, StrUtils.MidStr(chaine, nestPositionDespues, posFinCrochet + 2), "", TReplaceFlags.rfIgnoreCase);
					nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Scans the "[...]" references of a calculated field and returns true at the first
		/// referenced field for which IsChampUsedByReport holds. The flag and aChampReport travel
		/// to that helper in the ref struct.
		/// </summary>
		public bool IsUtilise(TmrChampReport aChampReport, bool aIsRemplacerParChampSource = true)
		{
			ReplaceChampState champState = default(ReplaceChampState);
			champState.aIsRemplacerParChampSource = aIsRemplacerParChampSource;
			champState.aChampReport = aChampReport;
			bool result = false;
			int nestPositionDespues = 0;
			int posFinCrochet = 0;
			TmrChampReport aChampReportEnr = null;
			// The owner is cast before the IsCalcule test, so a non-calculated field still needs a
			// TmrReport owner.
			TmrReport rapportEnCours = (TmrReport) (TComponentHelper.get_Owner(this));
			if (IsCalcule(true))
			{
				string chaine = FTexteFormule;
				nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				for (;nestPositionDespues != -1 && !result;)
				{
					posFinCrochet = mrCommun.Units.mrCommun.PositionCaractere(chaine, ']', 1, 0, 1) - nestPositionDespues - 1;
					if (posFinCrochet < 0) break;
					string libelleZone = StrUtils.MidStr(chaine, nestPositionDespues + 1, posFinCrochet);
					// When aIsRemplacerParChampSource is set, a name that matches a BI field of
					// the owning report is not looked up in FList and cannot make the result true.
					if (champState.aIsRemplacerParChampSource && rapportEnCours.mrChampBIList.GetByNom(libelleZone, true, true) != null)
					{
						aChampReportEnr = null;
					}
					else
					{
						aChampReportEnr = ((TmrChampReport) (FList.GetByNom(libelleZone, null, true)));
					}
					if (aChampReportEnr != null && IsChampUsedByReport(ref champState, aChampReportEnr))
					{
						result = true;
						break;
					}
					chaine = SysUtils.StringReplace(chaine, StrUtils.MidStr(chaine, nestPositionDespues, posFinCrochet + 2), "", TReplaceFlags.rfIgnoreCase);
					nestPositionDespues = mrCommun.Units.mrCommun.PositionCaractere(chaine, '[', 1, 0, 1);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns true only when every source field used by this field belongs to a table in
		/// aTableDisponibleList. It also returns true when no source field is used.
		/// </summary>
		public bool IsDansRequete(TmrTableList aTableDisponibleList)
		{
			int i = 0;
			TmrChampList MyChampList = new TmrChampList();
			try
			{
				// The temporary list is always freed in the finally block, including on the early
				// return.
				RemplirChampSourceUtilise(MyChampList, false, true);
				bool result = true;
				int lastIndex = MyChampList.Count - 1;
				for (i = 0; i <= lastIndex; i++)
				{
					if (aTableDisponibleList.IndexOf((object) TComponentHelper.get_Owner(MyChampList[i])) == -1)
					{
						result = false;
						break;
					}
				}
				return result;
			}
			finally
			{
				MyChampList.Free();
			}
		}
		
		public bool IsNeededMR()
		{
			// True only when the field has no aggregation.
			bool result = FAgregation == TAgregationType.aAucune;
			return result;
		}
		
		/// <summary>
		/// Resolves where a symbol is computed. An explicit cTableur or cInterne is kept as is. Any
		/// other type becomes cInterne in a multi-report or when the symbol field uses a
		/// non-aValeur percentage, cumulative or variation mode, and cBDD otherwise.
		/// </summary>
		public TCalculType CalculSymboleType()
		{
			TCalculType result;
			if (!FIsSymbole)
			{
				throw new mrCommun.ExceptionDetail("Interne : il ne faut pas appeler cette méthode sur un champ non symbole", "");
			}
			if (FCalculType == TCalculType.cTableur)
			{
				result = TCalculType.cTableur;
			}
			else
			{
				if (FCalculType == TCalculType.cInterne)
				{
					result = TCalculType.cInterne;
				}
				else
				{
					if (((TmrReport) (TComponentHelper.get_Owner(this))).IsMultiReport)
					{
						result = TCalculType.cInterne;
					}
					else
					{
						// If FmrChampSymbole is null or not a TmrChampReport, the indicator modes
						// are not checked and the result is cBDD.
						TmrChampReport champSymbole = ((object) FmrChampSymbole) as TmrChampReport;
						if (champSymbole != null && !(champSymbole.Pourcentage.Mode == mrConstante.TOperationIndicateurType.aValeur && champSymbole.Cumul.Mode == mrConstante.TOperationIndicateurType.aValeur && champSymbole.DifferenceVariation.Mode == mrConstante.TOperationIndicateurType.aValeur))
						{
							result = TCalculType.cInterne;
						}
						else
						{
							result = TCalculType.cBDD;
						}
					}
				}
			}
			return result;
		}
		
		public bool IsAfficherZeroParDefaut()
		{
			// Relies on the declared order of TAgregationType: true for values from aSomme up to,
			// but not including, aMin. Reordering the enum changes this result.
			bool result = FAgregation >= TAgregationType.aSomme && FAgregation < TAgregationType.aMin;
			return result;
		}

	}

}
