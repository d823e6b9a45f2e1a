/*
 * Implements one-argument formula functions. Each node keeps a function kind in FType and one
 * operand formula in FElement1, and every query switches on FType. ClassConstruireFormule takes
 * text shaped like Name(arg) and builds the operand through the base
 * TmrFormule.ClassConstruireFormule. It keeps the node only if BonType1 accepts the operand's
 * return type against GetElement1Type. When evaluated, IsNull and the typed Resultat methods
 * evaluate the operand for the given aNoLigne and convert or compute from it, while
 * mrPreviousRecord reads from a TmrFormuleChamp operand instead. Every text, number and date
 * conversion follows the shared switch mrFormule_IsUtiliseFormatSettings, and release, deletion
 * and field collection are passed down to the operand.
 */
namespace mrFormule
{
	using System;

	[global::Borland.Delphi.TUnitNameAttribute(@"mrFormule")]
	public partial class TmrFormule1Elem : TmrFormule
	{
		/// <summary>
		/// Flag set passed to each StringReplace call in the StrToCurr/StrToFloat fallback of
		/// ResultatNumerique.
		/// </summary>
		private static readonly global::Borland.Vcl.TReplaceFlags RemplacerTout = (global::Borland.Vcl.TReplaceFlags)1;
		
		/// <summary>
		/// Gives the return type the operand must have for the current FType. BonType1 compares it
		/// with FElement1.TypeRetour, and the construction error message prints it. The grouping
		/// follows the input side, so it differs from GetTypeRetour for each conversion: mrChar
		/// takes a number, mrDateToStr a date and mrStrToDate text. mrIsNull is not listed, so it
		/// would reach the throwing default; BonType1 accepts mrIsNull before it ever reads this
		/// value.
		/// </summary>
		internal global::mrConstante.TChampType GetElement1Type()
		{
			global::mrConstante.TChampType result = default(global::mrConstante.TChampType);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrAbs:
				case global::mrFormule.TmrTypeFormule.mrCeil:
				case global::mrFormule.TmrTypeFormule.mrChar:
				case global::mrFormule.TmrTypeFormule.mrDaysInAYear:
				case global::mrFormule.TmrTypeFormule.mrExp:
				case global::mrFormule.TmrTypeFormule.mrCurrToDateTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToDateTime:
				case global::mrFormule.TmrTypeFormule.mrCurrToDate:
				case global::mrFormule.TmrTypeFormule.mrFloatToDate:
				case global::mrFormule.TmrTypeFormule.mrCurrToTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToTime:
				case global::mrFormule.TmrTypeFormule.mrCurrToStr:
				case global::mrFormule.TmrTypeFormule.mrFloatToStr:
				case global::mrFormule.TmrTypeFormule.mrFloor:
				case global::mrFormule.TmrTypeFormule.mrIfNullZero:
				case global::mrFormule.TmrTypeFormule.mrRound:
				case global::mrFormule.TmrTypeFormule.mrSign:
				case global::mrFormule.TmrTypeFormule.mrSqr:
				case global::mrFormule.TmrTypeFormule.mrSqrt:
				case global::mrFormule.TmrTypeFormule.mrTrunc:
				{
					result = global::mrConstante.TChampType.ftmrNumerique;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrBoolToStr:
				case global::mrFormule.TmrTypeFormule.mrNot:
				{
					result = global::mrConstante.TChampType.ftmrBooleen;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCapitalize:
				case global::mrFormule.TmrTypeFormule.mrDateSAPToDate:
				case global::mrFormule.TmrTypeFormule.mrLength:
				case global::mrFormule.TmrTypeFormule.mrLowerCase:
				case global::mrFormule.TmrTypeFormule.mrStrToBool:
				case global::mrFormule.TmrTypeFormule.mrStrToDate:
				case global::mrFormule.TmrTypeFormule.mrStrToDateTime:
				case global::mrFormule.TmrTypeFormule.mrStrToCurr:
				case global::mrFormule.TmrTypeFormule.mrStrToFloat:
				case global::mrFormule.TmrTypeFormule.mrStrToTime:
				case global::mrFormule.TmrTypeFormule.mrTrim:
				case global::mrFormule.TmrTypeFormule.mrTrimLeft:
				case global::mrFormule.TmrTypeFormule.mrTrimRight:
				case global::mrFormule.TmrTypeFormule.mrUpperCase:
				{
					result = global::mrConstante.TChampType.ftmrTexte;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateOf:
				case global::mrFormule.TmrTypeFormule.mrDateToDateSAP:
				case global::mrFormule.TmrTypeFormule.mrDateToStr:
				case global::mrFormule.TmrTypeFormule.mrDayOf:
				case global::mrFormule.TmrTypeFormule.mrDayOfTheWeek:
				case global::mrFormule.TmrTypeFormule.mrDayOfTheYear:
				case global::mrFormule.TmrTypeFormule.mrDaysInMonth:
				case global::mrFormule.TmrTypeFormule.mrDaysInYear:
				case global::mrFormule.TmrTypeFormule.mrMonthOf:
				case global::mrFormule.TmrTypeFormule.mrWeekOf:
				case global::mrFormule.TmrTypeFormule.mrWeekOfTheMonth:
				case global::mrFormule.TmrTypeFormule.mrYearOf:
				{
					result = global::mrConstante.TChampType.ftmrDate;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateTimeToCurr:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToFloat:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToStr:
				{
					result = global::mrConstante.TChampType.ftmrDateTime;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrHourOf:
				case global::mrFormule.TmrTypeFormule.mrMinuteOf:
				case global::mrFormule.TmrTypeFormule.mrMinuteOfTheDay:
				case global::mrFormule.TmrTypeFormule.mrSecondOf:
				case global::mrFormule.TmrTypeFormule.mrSecondOfTheHour:
				case global::mrFormule.TmrTypeFormule.mrTimeOf:
				case global::mrFormule.TmrTypeFormule.mrTimeToStr:
				{
					result = global::mrConstante.TChampType.ftmrTime;
					break;
				}
				
				// The expected type is the operand's own type. As a result, in the
				// mrPreviousRecord construction error the found and expected type names print the
				// same; the real rule there is the TmrFormuleChamp test in BonType1.
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					result = FElement1.TypeRetour;
					break;
				}
				
				default:
				{
					// Any kind not listed above, mrIsNull included, throws with rs_CasNonPrevu.
					throw new global::System.Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Gives the type this node returns. Callers use it to pick which Resultat method to call.
		/// Every kind listed here has a matching case in the Resultat method for its type: the
		/// numeric group is in ResultatNumerique, the text group in ResultatTexte, the date,
		/// date-time and time groups in ResultatDateTime, and the boolean group in ResultatBooleen.
		/// </summary>
		internal override global::mrConstante.TChampType GetTypeRetour()
		{
			global::mrConstante.TChampType result = default(global::mrConstante.TChampType);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrAbs:
				case global::mrFormule.TmrTypeFormule.mrCeil:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToCurr:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToFloat:
				case global::mrFormule.TmrTypeFormule.mrDayOf:
				case global::mrFormule.TmrTypeFormule.mrDayOfTheWeek:
				case global::mrFormule.TmrTypeFormule.mrDayOfTheYear:
				case global::mrFormule.TmrTypeFormule.mrDaysInAYear:
				case global::mrFormule.TmrTypeFormule.mrDaysInMonth:
				case global::mrFormule.TmrTypeFormule.mrDaysInYear:
				case global::mrFormule.TmrTypeFormule.mrExp:
				case global::mrFormule.TmrTypeFormule.mrFloor:
				case global::mrFormule.TmrTypeFormule.mrHourOf:
				case global::mrFormule.TmrTypeFormule.mrIfNullZero:
				case global::mrFormule.TmrTypeFormule.mrLength:
				case global::mrFormule.TmrTypeFormule.mrMinuteOf:
				case global::mrFormule.TmrTypeFormule.mrMinuteOfTheDay:
				case global::mrFormule.TmrTypeFormule.mrMonthOf:
				case global::mrFormule.TmrTypeFormule.mrRound:
				case global::mrFormule.TmrTypeFormule.mrSecondOf:
				case global::mrFormule.TmrTypeFormule.mrSecondOfTheHour:
				case global::mrFormule.TmrTypeFormule.mrSign:
				case global::mrFormule.TmrTypeFormule.mrSqr:
				case global::mrFormule.TmrTypeFormule.mrSqrt:
				case global::mrFormule.TmrTypeFormule.mrStrToCurr:
				case global::mrFormule.TmrTypeFormule.mrStrToFloat:
				case global::mrFormule.TmrTypeFormule.mrTrunc:
				case global::mrFormule.TmrTypeFormule.mrWeekOf:
				case global::mrFormule.TmrTypeFormule.mrWeekOfTheMonth:
				case global::mrFormule.TmrTypeFormule.mrYearOf:
				{
					result = global::mrConstante.TChampType.ftmrNumerique;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrBoolToStr:
				case global::mrFormule.TmrTypeFormule.mrCapitalize:
				case global::mrFormule.TmrTypeFormule.mrChar:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToStr:
				case global::mrFormule.TmrTypeFormule.mrDateToDateSAP:
				case global::mrFormule.TmrTypeFormule.mrDateToStr:
				case global::mrFormule.TmrTypeFormule.mrCurrToStr:
				case global::mrFormule.TmrTypeFormule.mrFloatToStr:
				case global::mrFormule.TmrTypeFormule.mrLowerCase:
				case global::mrFormule.TmrTypeFormule.mrTimeToStr:
				case global::mrFormule.TmrTypeFormule.mrTrim:
				case global::mrFormule.TmrTypeFormule.mrTrimLeft:
				case global::mrFormule.TmrTypeFormule.mrTrimRight:
				case global::mrFormule.TmrTypeFormule.mrUpperCase:
				{
					result = global::mrConstante.TChampType.ftmrTexte;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateOf:
				case global::mrFormule.TmrTypeFormule.mrDateSAPToDate:
				case global::mrFormule.TmrTypeFormule.mrCurrToDate:
				case global::mrFormule.TmrTypeFormule.mrFloatToDate:
				case global::mrFormule.TmrTypeFormule.mrStrToDate:
				{
					result = global::mrConstante.TChampType.ftmrDate;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToDateTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToDateTime:
				case global::mrFormule.TmrTypeFormule.mrStrToDateTime:
				{
					result = global::mrConstante.TChampType.ftmrDateTime;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToTime:
				case global::mrFormule.TmrTypeFormule.mrStrToTime:
				case global::mrFormule.TmrTypeFormule.mrTimeOf:
				{
					result = global::mrConstante.TChampType.ftmrTime;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrIsNull:
				case global::mrFormule.TmrTypeFormule.mrNot:
				case global::mrFormule.TmrTypeFormule.mrStrToBool:
				{
					result = global::mrConstante.TChampType.ftmrBooleen;
					break;
				}
				
				// The previous value keeps the type of the field formula it is read from.
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					result = FElement1.TypeRetour;
					break;
				}
				
				default:
				{
					throw new global::System.Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Builds a node from function-call text. Self must create a TmrFormule1Elem, because the
		/// as cast would otherwise give null and the FType assignment would fail. The steps run in
		/// order: normalise the text, find both parentheses, reject trailing text, parse the
		/// operand, then type-check it. Each failure throws a formatted resource message that names
		/// the function through a.Nom.
		/// </summary>
		public static TmrFormule1Elem ClassConstruireFormule(global::mrFormule.TmrFormule1Elem.Formule1ElemFactory Self, global::System.ComponentModel.Component aOwner, global::mrFormule.TmrTypeFormule TypeFormule, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			global::mrFormule.TmrFormule1Elem a = default(global::mrFormule.TmrFormule1Elem);
			int b = default(int);
			int c = default(int);
			string e = default(string);
			a = Self.CreateInstance(aOwner) as global::mrFormule.TmrFormule1Elem;
			a.FType = TypeFormule;
			aTexte = global::mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			// c is the position of the opening parenthesis that PositionCaractere returns. A
			// result of -1 means none was found, and construction stops with
			// rs_ParentheseOuvIntrouvableFonction.
			c = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
			if (c == -1)
			{
				{
					throw new global::System.Exception(global::Borland.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new object[]{a.Nom}));
				}
			}
			
			// b is the position of the closing parenthesis. A result of -1 likewise aborts, with
			// rs_ParentheseFerIntrouvableFonction.
			b = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
			if (b == -1)
			{
				{
					throw new global::System.Exception(global::Borland.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new object[]{a.Nom}));
				}
			}
			
			// The closing parenthesis must be the last character, and anything after it is quoted
			// in the error. For "Abs(x)y", the length is 7 and b is 6, so Copy(aTexte, 7, 1)
			// reports "y".
			if (b != ((aTexte != null) ? aTexte.Length : 0))
			{
				{
					throw new global::System.Exception(global::Borland.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_TexteInutileFonction, new object[]{global::Borland.Delphi.Units.System.Copy(aTexte, b + 1, ((aTexte != null) ? aTexte.Length : 0) - b), a.Nom}));
				}
			}
			
			// The operand is the text strictly between the parentheses, parsed by the root
			// factory, so it can be any formula kind, nested calls included. With 1-based
			// positions, as the length check implies, "Abs(x)" gives c = 4 and b = 6, so
			// Copy(aTexte, 5, 1) yields "x". aIsAutoriserPreviousRecord is passed to that inner
			// parse unchanged.
			a.FElement1 = global::mrFormule.TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, global::Borland.Delphi.Units.System.Copy(aTexte, c + 1, b - c - 1), aIsAutoriserPreviousRecord);
			// The operand type is checked only here. On failure, the message quotes the operand
			// text, the function name, the found type and Element1Type, and mrPreviousRecord uses
			// its own resource string. The parsed operand is released before the exception is
			// thrown.
			if (!a.BonType1())
			{
				if (a.FType == TmrTypeFormule.mrPreviousRecord)
				{
					e = global::Borland.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypePreviousRecord, new object[]{global::Borland.Delphi.Units.System.Copy(aTexte, c + 1, b - c - 1), a.Nom, global::mrFormule.Units.mrFormule.NomChampType(a.FElement1.TypeRetour), global::mrFormule.Units.mrFormule.NomChampType(a.Element1Type)});
				}
				else
				{
					e = global::Borland.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisType, new object[]{global::Borland.Delphi.Units.System.Copy(aTexte, c + 1, b - c - 1), a.Nom, global::mrFormule.Units.mrFormule.NomChampType(a.FElement1.TypeRetour), global::mrFormule.Units.mrFormule.NomChampType(a.Element1Type)});
				}
				
				a.FElement1.Liberer();
				throw new global::System.Exception(e);
			}
			
			return a;
		}
		
		/// <summary>
		/// The operand is released before the base release, so the node's single operand goes with
		/// it.
		/// </summary>
		public override void Liberer()
		{
			this.FElement1.Liberer();
			base.Liberer();
		}
		
		/// <summary>
		/// Deletion cascades the same way: operand first, then this node.
		/// </summary>
		public override void Supprimer()
		{
			this.FElement1.Supprimer();
			base.Supprimer();
		}
		
		/// <summary>
		/// True when this node, or any node reached through the operand chain, is mrPreviousRecord.
		/// The check stops at the first such node.
		/// </summary>
		public override bool IsUtilisePreviousRecord()
		{
			bool result = default(bool);
			if (this.FType == TmrTypeFormule.mrPreviousRecord)
			{
				result = true;
			}
			else
			{
				result = FElement1.IsUtilisePreviousRecord();
			}
			
			return result;
		}
		
		/// <summary>
		/// Decides nullness for the given aNoLigne. Most kinds take the default branch and are null
		/// exactly when the operand is null.
		/// </summary>
		public override bool IsNull(global::mrChamp.TmrNoLigne aNoLigne)
		{
			bool result = default(bool);
			switch (FType)
			{
				// A character code that is null gives a null character.
				case global::mrFormule.TmrTypeFormule.mrChar:
				{
					result = FElement1.IsNull(aNoLigne);
					break;
				}
				
				// These kinds always give a value. mrIfNullZero substitutes zero, mrIsNull answers
				// true or false, and mrLength counts a null string as length 0.
				case global::mrFormule.TmrTypeFormule.mrIfNullZero:
				case global::mrFormule.TmrTypeFormule.mrIsNull:
				case global::mrFormule.TmrTypeFormule.mrLength:
				{
					result = false;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					// The cast holds because BonType1 accepted mrPreviousRecord only with a
					// TmrFormuleChamp operand. Nullness is asked through IsPrecedentNull, not
					// through the field's IsNull.
					result = ((global::mrFormule.TmrFormuleChamp)(object)FElement1).IsPrecedentNull(aNoLigne);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTrim:
				case global::mrFormule.TmrTypeFormule.mrTrimLeft:
				case global::mrFormule.TmrTypeFormule.mrTrimRight:
				{
					// A trimmed result that is empty also counts as null, so "   " under mrTrim is
					// null even though the operand is not. The operand is evaluated twice here:
					// once in IsNull and again inside this node's ResultatTexte.
					if (!FElement1.IsNull(aNoLigne) && (global::Borland.Delphi.Units.System.WStrCmp(this.ResultatTexte(aNoLigne), @"") != 0))
					{
						result = false;
					}
					else
					{
						result = true;
					}
					
					break;
				}
				
				default:
				{
					result = FElement1.IsNull(aNoLigne);
					break;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Only mrNot, mrStrToBool, mrIsNull and mrPreviousRecord produce booleans. Any other kind
		/// throws rs_CasNonPrevu, which matches the boolean group in GetTypeRetour.
		/// </summary>
		public override bool ResultatBooleen(global::mrChamp.TmrNoLigne aNoLigne)
		{
			bool result = default(bool);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrNot:
				{
					result = !FElement1.ResultatBooleen(aNoLigne);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrStrToBool:
				{
					result = global::Borland.Vcl.Units.SysUtils.StrToBool(FElement1.ResultatTexte(aNoLigne), false);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrIsNull:
				{
					// The result is true when the operand reports null. Otherwise the operand is
					// evaluated with its own type, and any exception counts as null. For example,
					// a StrToDate operand over text that will not parse throws in
					// ResultatDateTime, so mrIsNull yields true.
					if (FElement1.IsNull(aNoLigne))
					{
						result = true;
					}
					else
					{
						try
						{
							// This is set to false before evaluating, so a non-text evaluation
							// that succeeds leaves false.
							result = false;
							switch (FElement1.TypeRetour)
							{
								case global::mrConstante.TChampType.ftmrTexte:
								{
									// Only text compares its value: an empty string is null.
									result = global::Borland.Delphi.Units.System.WStrCmp(FElement1.ResultatTexte(aNoLigne), @"") == 0;

									break;
								}
								
								case global::mrConstante.TChampType.ftmrBooleen:
								{
									// For boolean, numeric and date kinds the value is discarded,
									// and only whether the call succeeds matters.
									FElement1.ResultatBooleen(aNoLigne);
									break;
								}
								
								case global::mrConstante.TChampType.ftmrNumerique:
								{
									FElement1.ResultatNumerique(aNoLigne);
									break;
								}
								
								case global::mrConstante.TChampType.ftmrDateTime:
								case global::mrConstante.TChampType.ftmrDate:
								case global::mrConstante.TChampType.ftmrTime:
								{
									FElement1.ResultatDateTime(aNoLigne);
									break;
								}
								
								// Other return types are not evaluated and count as not null.
								default:
								{
									break;
								}
							}
						}
						catch (global::System.Exception E)
						{
							// The exception sits in LastError only while the handler runs and is
							// cleared afterwards, the same pattern the other catch blocks here
							// use.
							global::System.Exception _E1 = E;
							global::Borland.Delphi.Units.System.LastError = _E1;
							result = true;
							global::Borland.Delphi.Units.System.LastError = null;
						}
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					result = ((global::mrFormule.TmrFormuleChamp)(object)FElement1).ResultatPrecedentBooleen(aNoLigne);
					break;
				}
				
				default:
				{
					throw new global::System.Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Produces date, time and date-time results. All three share TDateTime, so the Date,
		/// DateTime and Time cast pairs below compute the same value; they differ only in the type
		/// that GetTypeRetour declares.
		/// </summary>
		public override global::Borland.Delphi.TDateTime ResultatDateTime(global::mrChamp.TmrNoLigne aNoLigne)
		{
			global::Borland.Delphi.TDateTime result = default(global::Borland.Delphi.TDateTime);
			string vS = default(string);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrDateOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.DateOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToDateTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToDateTime:
				{
					// The operand number is taken directly as the TDateTime value.
					result = (global::Borland.Delphi.TDateTime)(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToDate:
				case global::mrFormule.TmrTypeFormule.mrFloatToDate:
				{
					result = (global::Borland.Delphi.TDateTime)(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToTime:
				case global::mrFormule.TmrTypeFormule.mrFloatToTime:
				{
					result = (global::Borland.Delphi.TDateTime)(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					// The cast is valid for the same reason as in IsNull.
					result = ((global::mrFormule.TmrFormuleChamp)(object)FElement1).ResultatPrecedentDateTime(aNoLigne);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateSAPToDate:
				{
					// Reads text laid out as YYYYMMDD. The year is the first four characters, the
					// month is the characters at zero-based indexes 4 and 5, and the day is the
					// last two characters, taken from the end rather than from index 6. Text
					// shorter than six characters fails on the indexing. Non-digit parts fail in
					// StrToInt, and out-of-range values fail in EncodeDate.
					vS = FElement1.ResultatTexte(aNoLigne);
					result = global::Borland.Vcl.Units.SysUtils.EncodeDate((ushort)(global::Borland.Vcl.Units.SysUtils.StrToInt(global::Borland.Vcl.Units.StrUtils.LeftStr(vS, 4))), (ushort)(global::Borland.Vcl.Units.SysUtils.StrToInt(string.Concat(global::Borland.Delphi.Units.System.CharToString(vS[4]), global::Borland.Delphi.Units.System.CharToString(vS[5])))), (ushort)(global::Borland.Vcl.Units.SysUtils.StrToInt(global::Borland.Vcl.Units.StrUtils.RightStr(vS, 2))));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrStrToDate:
				{
					vS = FElement1.ResultatTexte(aNoLigne);
					// Text with neither "/" nor "-" is tried as a plain number first and then as a
					// date. Otherwise the date parse comes first and the number parse is the
					// fallback. For example, "12/03" goes to ConvertirDate directly. If the
					// fallback also throws, that exception leaves the method.
					if ((global::Borland.Delphi.Units.System.Pos(@"/", vS) == 0) && (global::Borland.Delphi.Units.System.Pos(@"-", vS) == 0))
					{
						try
						{
							result = (global::Borland.Delphi.TDateTime)(ConvertirFloat(vS));
						}
						catch (global::System.Exception E)
						{
							global::System.Exception _E1 = E;
							global::Borland.Delphi.Units.System.LastError = _E1;
							result = ConvertirDate(vS);
							global::Borland.Delphi.Units.System.LastError = null;
						}
					}
					else
					{
						try
						{
							result = ConvertirDate(vS);
						}
						catch (global::System.Exception E)
						{
							global::System.Exception _E1 = E;
							global::Borland.Delphi.Units.System.LastError = _E1;
							result = (global::Borland.Delphi.TDateTime)(ConvertirFloat(vS));
							global::Borland.Delphi.Units.System.LastError = null;
						}
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrStrToDateTime:
				{
					try
					{
						// A full date-time parse comes first, with a plain number as the fallback.
						// The operand text is evaluated again inside the handler.
						result = ConvertirDateTime(FElement1.ResultatTexte(aNoLigne));
					}
					catch (global::System.Exception E)
					{
						global::System.Exception _E1 = E;
						global::Borland.Delphi.Units.System.LastError = _E1;
						result = (global::Borland.Delphi.TDateTime)(ConvertirFloat(FElement1.ResultatTexte(aNoLigne)));
						global::Borland.Delphi.Units.System.LastError = null;
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrStrToTime:
				{
					try
					{
						// The same order applies to time text: ConvertirTime first, then
						// ConvertirFloat.
						result = ConvertirTime(FElement1.ResultatTexte(aNoLigne));
					}
					catch (global::System.Exception E)
					{
						global::System.Exception _E1 = E;
						global::Borland.Delphi.Units.System.LastError = _E1;
						result = (global::Borland.Delphi.TDateTime)(ConvertirFloat(FElement1.ResultatTexte(aNoLigne)));
						global::Borland.Delphi.Units.System.LastError = null;
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTimeOf:
				{
					// TimeOf keeps the time part of the operand's date-time.
					result = global::Borland.Vcl.Units.DateUtils.TimeOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				default:
				{
					throw new global::System.Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Computes every kind that returns a number. Date-part kinds apply DateUtils to the
		/// operand's TDateTime, and the rest start from the operand's number or text.
		/// </summary>
		public override double ResultatNumerique(global::mrChamp.TmrNoLigne aNoLigne)
		{
			double result = default(double);
			double vDoubleValue = default(double);
			double vDoubleValue_1 = default(double);
			double vDoubleValue_2 = default(double);
			string vS = default(string);
			double vDouble = default(double);
			string vS1 = default(string);
			string vS2 = default(string);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrAbs:
				{
					// Abs, Sqr and Trunc turn a NaN or infinite result into OverflowException. Exp
					// and Sqrt return what System.Math gives.
					vDoubleValue = global::System.Math.Abs(FElement1.ResultatNumerique(aNoLigne)); if (global::System.Double.IsNaN(vDoubleValue) || global::System.Double.IsInfinity(vDoubleValue)) throw new global::System.OverflowException(); result = vDoubleValue;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCeil:
				{
					result = global::Borland.Vcl.Units.Math.Ceil(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateTimeToCurr:
				case global::mrFormule.TmrTypeFormule.mrDateTimeToFloat:
				{
					// The date-time's underlying value is returned as a double: whole days plus
					// the time as a fraction.
					result = (double)(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDayOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.DayOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDayOfTheWeek:
				{
					result = global::Borland.Vcl.Units.DateUtils.DayOfTheWeek(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDayOfTheYear:
				{
					result = global::Borland.Vcl.Units.DateUtils.DayOfTheYear(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDaysInAYear:
				{
					// The operand number is rounded by Math.Round, which rounds halves to even
					// (2.5 gives 2, 3.5 gives 4), then narrowed. A value outside the long range
					// throws OverflowException in the checked conversion.
					result = global::Borland.Vcl.Units.DateUtils.DaysInAYear((ushort)(checked((long)global::System.Math.Round(FElement1.ResultatNumerique(aNoLigne)))));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDaysInMonth:
				{
					result = global::Borland.Vcl.Units.DateUtils.DaysInMonth(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDaysInYear:
				{
					result = global::Borland.Vcl.Units.DateUtils.DaysInYear(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrExp:
				{
					result = global::System.Math.Exp(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrFloor:
				{
					result = global::Borland.Vcl.Units.Math.Floor(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrHourOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.HourOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrIfNullZero:
				{
					// The null test comes first, so the operand's number is never requested when
					// it is null.
					if (FElement1.IsNull(aNoLigne))
					{
						result = (double)(0u);
					}
					else
					{
						result = FElement1.ResultatNumerique(aNoLigne);
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrMinuteOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.MinuteOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrMinuteOfTheDay:
				{
					result = global::Borland.Vcl.Units.DateUtils.MinuteOfTheDay(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrMonthOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.MonthOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrLength:
				{
					vS = FElement1.ResultatTexte(aNoLigne);
					// A null string counts as length 0.
					result = ((vS != null) ? (vS.Length) : 0);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					result = ((global::mrFormule.TmrFormuleChamp)(object)FElement1).ResultatPrecedentNumerique(aNoLigne);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrRound:
				{
					// Rounding goes through MyRoundTo with the default TRoundToRange value.
					result = global::mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatNumerique(aNoLigne), default(global::Borland.Vcl.TRoundToRange));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrSecondOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.SecondOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrSecondOfTheHour:
				{
					result = global::Borland.Vcl.Units.DateUtils.SecondOfTheHour(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrSign:
				{
					// Sign yields -1, 0 or 1; for example, -3.2 gives -1.
					result = (int)(global::Borland.Vcl.Units.Math.Sign(FElement1.ResultatNumerique(aNoLigne)));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrSqr:
				{
					vDouble = FElement1.ResultatNumerique(aNoLigne);
					// The operand is read once and squared. For example, 1e200 squared overflows
					// to infinity, and this throws OverflowException instead of returning it.
					vDoubleValue_1 = vDouble * vDouble; if (global::System.Double.IsNaN(vDoubleValue_1) || global::System.Double.IsInfinity(vDoubleValue_1)) throw new global::System.OverflowException(); result = vDoubleValue_1;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrSqrt:
				{
					result = global::System.Math.Sqrt(FElement1.ResultatNumerique(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrStrToCurr:
				case global::mrFormule.TmrTypeFormule.mrStrToFloat:
				{
					try
					{
						// The first attempt parses the operand text as it stands, with the
						// explicit or the default settings.
						if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
						{
							result = global::Borland.Vcl.Units.SysUtils.StrToFloat(FElement1.ResultatTexte(aNoLigne), global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
						}
						else
						{
							result = global::Borland.Vcl.Units.SysUtils.StrToFloat(FElement1.ResultatTexte(aNoLigne));
						}
					}
					catch (global::System.Exception E)
					{
						global::System.Exception _E1 = E;
						global::Borland.Delphi.Units.System.LastError = _E1;
						// On failure, the separators are taken from the same source as the failed
						// parse, so the cleaned text is reparsed under matching settings.
						if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
						{
							vS1 = global::mrFormule.Units.mrFormule.mrFormule_FormatSettings.DecimalSeparator;
							vS2 = global::mrFormule.Units.mrFormule.mrFormule_FormatSettings.ThousandSeparator;
						}
						else
						{
							vS1 = global::mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator();
							vS2 = global::mrCommun.Units.mrCommun.GetFormatSettingsThousandSeparator();
						}
						
						// Dots become the decimal separator, and then thousand separators are
						// removed. With decimal "." and thousand ",", the text "1,234.5" fails the
						// first parse, keeps its dot, loses its comma, and parses as 1234.5.
						vS = global::Borland.Vcl.Units.SysUtils.StringReplace(FElement1.ResultatTexte(aNoLigne), @".", vS1, RemplacerTout);
						vS = global::Borland.Vcl.Units.SysUtils.StringReplace(vS, vS2, @"", RemplacerTout);
						// A non-breaking-space thousand separator also strips ordinary spaces, and
						// an ordinary-space separator strips non-breaking spaces. Either kind of
						// blank between digit groups is therefore removed.
						if (global::Borland.Delphi.Units.System.WStrCmp(vS2, "\u00A0") == 0)
						{
							vS = global::Borland.Vcl.Units.SysUtils.StringReplace(vS, @" ", @"", RemplacerTout);
						}
						else
						{
							if (global::Borland.Delphi.Units.System.WStrCmp(vS2, @" ") == 0)
							{
								vS = global::Borland.Vcl.Units.SysUtils.StringReplace(vS, "\u00A0", @"", RemplacerTout);
							}
							
						}
						
						// The second parse has no handler, so text that still does not parse
						// throws out of ResultatNumerique.
						if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
						{
							result = global::Borland.Vcl.Units.SysUtils.StrToFloat(vS, global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
						}
						else
						{
							result = global::Borland.Vcl.Units.SysUtils.StrToFloat(vS);
						}
						
						global::Borland.Delphi.Units.System.LastError = null;
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTrunc:
				{
					// Trunc drops the fraction toward zero: -2.7 gives -2.
					vDoubleValue_2 = (double)(global::Borland.Delphi.Units.System.Trunc(FElement1.ResultatNumerique(aNoLigne))); if (global::System.Double.IsNaN(vDoubleValue_2) || global::System.Double.IsInfinity(vDoubleValue_2)) throw new global::System.OverflowException(); result = vDoubleValue_2;
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrWeekOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.WeekOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrWeekOfTheMonth:
				{
					result = global::Borland.Vcl.Units.DateUtils.WeekOfTheMonth(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrYearOf:
				{
					result = global::Borland.Vcl.Units.DateUtils.YearOf(FElement1.ResultatDateTime(aNoLigne));
					break;
				}
				
				default:
				{
					throw new global::System.Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Produces text results. Kinds not listed fall to the empty default and return null
		/// instead of throwing, unlike the other Resultat methods.
		/// </summary>
		public override string ResultatTexte(global::mrChamp.TmrNoLigne aNoLigne)
		{
			string result = default(string);
			global::Borland.Delphi.TDateTime DateValue = default(global::Borland.Delphi.TDateTime);
			switch (FType)
			{
				case global::mrFormule.TmrTypeFormule.mrBoolToStr:
				{
					// With the second argument false, BoolToStr gives the numeric texts "-1" for
					// true and "0" for false, not words.
					result = global::Borland.Vcl.Units.SysUtils.BoolToStr(FElement1.ResultatBooleen(aNoLigne), false);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCapitalize:
				{
					result = FElement1.ResultatTexte(aNoLigne);
					// Only the first character of the whole string is upper-cased and the rest
					// lower-cased, so "hELLO wORLD" becomes "Hello world".
					result = string.Concat(global::Borland.Vcl.Units.SysUtils.UpperCase(global::Borland.Vcl.Units.StrUtils.LeftStr(result, 1)), global::Borland.Vcl.Units.SysUtils.LowerCase(global::Borland.Vcl.Units.StrUtils.RightStr(result, ((result != null) ? result.Length : 0) - 1)));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrChar:
				{
					// The number is rounded half-to-even and used as a character code, so 65.4
					// gives "A".
					result = global::Borland.Delphi.Units.System.CharToString((char)(checked((long)global::System.Math.Round(FElement1.ResultatNumerique(aNoLigne)))));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateTimeToStr:
				{
					// DateTimeToStr, DateToStr, TimeToStr and FloatToStr use the explicit settings
					// only when mrFormule_IsUtiliseFormatSettings is set. The parsing helpers at
					// the end of the class follow the same rule.
					if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
					{
						result = global::Borland.Vcl.Units.SysUtils.DateTimeToStr(FElement1.ResultatDateTime(aNoLigne), global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
					}
					else
					{
						result = global::Borland.Vcl.Units.SysUtils.DateTimeToStr(FElement1.ResultatDateTime(aNoLigne));
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateToDateSAP:
				{
					DateValue = FElement1.ResultatDateTime(aNoLigne);
					// Year, month and day are packed as year*10000 + month*100 + day, which gives
					// eight-digit YYYYMMDD text for four-digit years. This is the layout that
					// mrDateSAPToDate reads. The sum passes through Currency, so CurrToStr prints
					// it as a whole number.
					result = global::Borland.Vcl.Units.SysUtils.CurrToStr((global::Borland.Delphi.Currency)((global::Borland.Vcl.Units.DateUtils.YearOf(DateValue) * 10000) + (global::Borland.Vcl.Units.DateUtils.MonthOf(DateValue) * 100) + global::Borland.Vcl.Units.DateUtils.DayOf(DateValue)));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrDateToStr:
				{
					if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
					{
						result = global::Borland.Vcl.Units.SysUtils.DateToStr(FElement1.ResultatDateTime(aNoLigne), global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
					}
					else
					{
						result = global::Borland.Vcl.Units.SysUtils.DateToStr(FElement1.ResultatDateTime(aNoLigne));
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrCurrToStr:
				case global::mrFormule.TmrTypeFormule.mrFloatToStr:
				{
					if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
					{
						result = global::Borland.Vcl.Units.SysUtils.FloatToStr(FElement1.ResultatNumerique(aNoLigne), global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
					}
					else
					{
						result = global::Borland.Vcl.Units.SysUtils.FloatToStr(FElement1.ResultatNumerique(aNoLigne));
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrLowerCase:
				{
					result = global::Borland.Vcl.Units.SysUtils.LowerCase(FElement1.ResultatTexte(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
				{
					// The text form of the previous value comes from the field formula.
					result = ((global::mrFormule.TmrFormuleChamp)(object)FElement1).ResultatPrecedentTexte(aNoLigne);
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTimeToStr:
				{
					if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
					{
						result = global::Borland.Vcl.Units.SysUtils.TimeToStr(FElement1.ResultatDateTime(aNoLigne), global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
					}
					else
					{
						result = global::Borland.Vcl.Units.SysUtils.TimeToStr(FElement1.ResultatDateTime(aNoLigne));
					}
					
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTrim:
				{
					result = global::Borland.Vcl.Units.SysUtils.Trim(FElement1.ResultatTexte(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTrimLeft:
				{
					result = global::Borland.Vcl.Units.SysUtils.TrimLeft(FElement1.ResultatTexte(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrTrimRight:
				{
					result = global::Borland.Vcl.Units.SysUtils.TrimRight(FElement1.ResultatTexte(aNoLigne));
					break;
				}
				
				case global::mrFormule.TmrTypeFormule.mrUpperCase:
				{
					result = global::Borland.Vcl.Units.SysUtils.UpperCase(FElement1.ResultatTexte(aNoLigne));
					break;
				}
				
				default:
				{
					break;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Checks that the argument's return type suits the function. mrIsNull accepts any type, and
		/// the literal null suits any function but mrPreviousRecord. A date, time or date-time
		/// parameter also accepts a date-time argument. The date-time-to-number functions accept
		/// any of the three date/time kinds.
		/// </summary>
		public bool BonType1()
		{
			bool result = default(bool);
			if (FType == TmrTypeFormule.mrIsNull || (FType != TmrTypeFormule.mrPreviousRecord && TmrTexte.ClassIsNull(FElement1)))
			{
				result = true;
			}
			else
			{
				switch (FType)
				{
					case global::mrFormule.TmrTypeFormule.mrDateTimeToCurr:
					case global::mrFormule.TmrTypeFormule.mrDateTimeToFloat:
					{
						switch (FElement1.TypeRetour)
						{
							case global::mrConstante.TChampType.ftmrDateTime:
							case global::mrConstante.TChampType.ftmrDate:
							case global::mrConstante.TChampType.ftmrTime:
							{
								result = true;
								break;
							}
							
							default:
							{
								result = false;
								break;
							}
						}
						
						break;
					}
					
					case global::mrFormule.TmrTypeFormule.mrPreviousRecord:
					{
						// Only a field formula is accepted, because every mrPreviousRecord
						// evaluation casts FElement1 to TmrFormuleChamp.
						result = (object)FElement1 is global::mrFormule.TmrFormuleChamp;
						break;
					}
					
					case global::mrFormule.TmrTypeFormule.mrDateToDateSAP:
					{
						// The operand must be exactly a date. Unlike the default branch, a
						// date-time operand is refused here.
						result = FElement1.TypeRetour == global::mrConstante.TChampType.ftmrDate;
						break;
					}
					
					case global::mrFormule.TmrTypeFormule.mrDateSAPToDate:
					{
						// The operand must be exactly text, to match the YYYYMMDD parse in
						// ResultatDateTime.
						result = FElement1.TypeRetour == global::mrConstante.TChampType.ftmrTexte;
						break;
					}
					
					default:
					{
						switch (Element1Type)
						{
							case global::mrConstante.TChampType.ftmrTexte:
							case global::mrConstante.TChampType.ftmrBooleen:
							case global::mrConstante.TChampType.ftmrNumerique:
							{
								// Text, boolean and number need an exact match; for example, a
								// numeric operand to mrUpperCase is refused.
								result = FElement1.TypeRetour == Element1Type;
								break;
							}
							
							case global::mrConstante.TChampType.ftmrDateTime:
							case global::mrConstante.TChampType.ftmrDate:
							case global::mrConstante.TChampType.ftmrTime:
							{
								// For example, mrHourOf over a date operand is refused, because
								// its parameter type is time, while a date-time operand passes.
								if ((FElement1.TypeRetour == Element1Type) || (FElement1.TypeRetour == global::mrConstante.TChampType.ftmrDateTime))
								{
									result = true;
								}
								else
								{
									result = false;
								}
								
								break;
							}
							
							default:
							{
								result = false;
								break;
							}
						}
						
						break;
					}
				}
				
			}
			
			return result;
		}
		
		public override void RemplirChampSourceUtilise(global::mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			// The operand's source fields are collected in every case except one: mrPreviousRecord
			// whose field formula refers to the field that owns this node. That case keeps the
			// owning field from being listed as its own source. The cast runs only when FType is
			// mrPreviousRecord, because of the short-circuit.
			if ((this.FType != TmrTypeFormule.mrPreviousRecord) || !object.Equals((global::mrChamp.TmrChamp)(object)global::Borland.Vcl.TComponentHelper.get_Owner(this), ((global::mrFormule.TmrFormuleChamp)(object)FElement1).FmrChamp))
			{
				FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
			}
			
		}
		
		public override void RemplirToutChampUtilise(global::mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			// The call is passed straight to the operand, with no mrPreviousRecord exception,
			// unlike RemplirChampSourceUtilise.
			FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
		}
		
		/// <summary>
		/// The setter stores the operand as given. BonType1 runs only inside
		/// ClassConstruireFormule, so no type check happens here.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::mrFormule.TmrFormule Element1
		{
			get
			{
				return FElement1;
			}
			set
			{
				FElement1 = value;
			}
		}
		
		/// <summary>
		/// Computed from FType on each read. It throws for any kind that GetElement1Type does not
		/// list, mrIsNull among them.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(true)]
		public global::mrConstante.TChampType Element1Type
		{
			get
			{
				return GetElement1Type();
			}
		}
		
		[global::System.CLSCompliantAttribute(false)]
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class Formule1ElemFactory : global::mrFormule.TmrFormule.ClassFactoryBase
		{
			/// <summary>
			/// The single factory instance, created by the static constructor below.
			/// </summary>
			public static Formule1ElemFactory gbf;
			
			/// <summary>
			/// Records the type this factory produces and links it to the base RootInstance as its
			/// parent.
			/// </summary>
			public Formule1ElemFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(global::mrFormule.TmrFormule1Elem).TypeHandle;
				this.FClassParent = global::mrFormule.TmrFormule.ClassFactoryBase.RootInstance;
			}
			static Formule1ElemFactory()
			{
				// gbf is created first. Then the TmrFormule1Elem class constructor is forced, and
				// it in turn forces the mrFormule unit's, so both have run before the factory is
				// used.
				global::mrFormule.TmrFormule1Elem.Formule1ElemFactory.gbf = new TmrFormule1Elem.Formule1ElemFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrFormule.TmrFormule1Elem).TypeHandle);
			}
			
			public override object CreateInstance(global::System.ComponentModel.Component AOwner)
			{
				// ClassConstruireFormule uses this overload with the owner.
				return new TmrFormule1Elem(AOwner);
			}
			
			public override object CreateInstance()
			{
				return new TmrFormule1Elem();
			}
			
			
		}
		
		public TmrFormule1Elem(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		static TmrFormule1Elem()
		{
			// Forces the class constructor of the unit type that holds
			// mrFormule_IsUtiliseFormatSettings and mrFormule_FormatSettings, which every
			// conversion in this class reads.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrFormule.Units.mrFormule).TypeHandle);
		}
		
		public TmrFormule1Elem() : base()
		{
		}
		
		/// <summary>
		/// Parses a number under the shared settings switch. A bad string throws, and the
		/// StrToDate, StrToDateTime and StrToTime cases rely on that to fall back to the other
		/// form.
		/// </summary>
		private static double ConvertirFloat(string aValeur)
		{
			double result = default(double);
			if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToFloat(aValeur, global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
			}
			else
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToFloat(aValeur);
			}
			
			return result;
		}
		
		/// <summary>
		/// Parses a date under the same switch; it throws on text that is not a date.
		/// </summary>
		private static global::Borland.Delphi.TDateTime ConvertirDate(string aValeur)
		{
			global::Borland.Delphi.TDateTime result = default(global::Borland.Delphi.TDateTime);
			if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToDate(aValeur, global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
			}
			else
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToDate(aValeur);
			}
			
			return result;
		}
		
		/// <summary>
		/// Parses a date-time under the same switch; mrStrToDateTime tries it before
		/// ConvertirFloat.
		/// </summary>
		private static global::Borland.Delphi.TDateTime ConvertirDateTime(string aValeur)
		{
			global::Borland.Delphi.TDateTime result = default(global::Borland.Delphi.TDateTime);
			if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur, global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
			}
			else
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur);
			}
			
			return result;
		}
		
		/// <summary>
		/// Parses a time under the same switch; mrStrToTime tries it before ConvertirFloat.
		/// </summary>
		private static global::Borland.Delphi.TDateTime ConvertirTime(string aValeur)
		{
			global::Borland.Delphi.TDateTime result = default(global::Borland.Delphi.TDateTime);
			if (global::mrFormule.Units.mrFormule.mrFormule_IsUtiliseFormatSettings)
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToTime(aValeur, global::mrFormule.Units.mrFormule.mrFormule_FormatSettings);
			}
			else
			{
				result = global::Borland.Vcl.Units.SysUtils.StrToTime(aValeur);
			}
			
			return result;
		}
	}
}
