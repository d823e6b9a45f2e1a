/*
 * Translates display masks between a native notation and the current locale, and loads saved masks
 * into a shared list. InterneClassTraduireNatifLocal turns native number masks (',' thousands, '.'
 * decimal, '$' currency) and named date/time constants into locale text.
 * InterneClassTraduireLocalNatif goes the other way, recognising date/time masks by rendering each
 * native constant for the locale and comparing. InterneClassChargerMasqueAffichage rebuilds
 * mrMasqueList from registry values, pairing each stored native mask with its local form. As
 * shown, WebMasqueFactory changes only which class CreateInstance builds.
 */
namespace mrMasque
{
	using mrRangeWeb;

	[Borland.Delphi.TUnitNameAttribute("mrMasque")]
	public partial class TmrMasque
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class MasqueFactory : Borland.Delphi.DelphiClassRef
		{
			/// <summary>
			/// eqk holds the factory created by the static constructor, and WebMasqueFactory uses
			/// it as its FClassParent.
			/// </summary>
			public static MasqueFactory eqk;
			static MasqueFactory()
			{
				eqk = new MasqueFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMasque).TypeHandle);
			}

			public MasqueFactory()
			{
				FInstanceTypeHandle = typeof(TmrMasque).TypeHandle;
			}

			/// <summary>
			/// Returns false in this class; it is virtual, so a derived factory may answer
			/// differently.
			/// </summary>
			protected internal virtual bool InterneClassIsTraductionUtiliseTableur()
			{
				bool result = false;
				return result;
			}

			protected internal virtual string InterneClassTraduireLocalNatif(object aTableur, string aMasqueLocal)
			{
				string result;
				// A comparison result of 0 counts as a match. The standard and text masks need no
				// translation, so their constants come back as they are.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueLocal, mrConstante.Units.mrConstante.cMasqueStandard) == 0)
				{
					result = mrConstante.Units.mrConstante.cMasqueStandard;
				}
				else
				{
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueLocal, mrConstante.Units.mrConstante.cMasqueTexte) == 0)
					{
						result = mrConstante.Units.mrConstante.cMasqueTexte;
					}
					else
					{
						// A mask containing '0' or '#' is treated as numeric; Pos returns 0 when
						// the text is absent and a 1-based index otherwise. Locale separators are
						// first swapped for az markers, and only then are the markers turned into
						// ',', '.' and '$'. Going through markers keeps a locale decimal ',' from
						// being read again as a thousands separator.
						if (Borland.Delphi.Units.System.Pos("0", aMasqueLocal) != 0 || Borland.Delphi.Units.System.Pos("#", aMasqueLocal) != 0)
						{
							result = aMasqueLocal;
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), az.cSepDecimale, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							// When the locale thousands separator is U+00A0, plain spaces in the
							// mask are also taken as thousands separators.
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(mrCommun.Units.mrCommun.GetFormatSettingsThousandSeparator(), "\u00A0") == 0)
							{
								result = Borland.Vcl.Units.SysUtils.StringReplace(result, " ", az.cSepMillier, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							}
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cSepMillier, az.cSepMillier, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, mrCommun.Units.mrCommun.GetFormatSettingsThousandSeparator(), az.cSepMillier, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							// Worked example, with settings giving decimal ',', thousands U+00A0
							// and currency '€', and with M, D and C standing for the az markers.
							// '# ##0,00 €' becomes '#M##0D00MC', then '#M##0D00 C' in the step
							// below, and finally '#,##0.00 $'.
							if (Borland.Delphi.Units.System.Pos(mrCommun.Units.mrCommun.GetFormatSettingsCurrencyString(), result) != 0)
							{
								result = Borland.Vcl.Units.SysUtils.StringReplace(result, mrCommun.Units.mrCommun.GetFormatSettingsCurrencyString(), az.cCharCurrency, Borland.Vcl.TReplaceFlags.rfReplaceAll);
								// If the currency marker does not start the mask, a thousands
								// marker directly before or after it is put back as a plain space.
								// In the U+00A0 case, that marker came from the space step above.
								if (Borland.Delphi.Units.System.Pos(az.cCharCurrency, result) != 1)
								{
									result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cSepMillier + az.cCharCurrency, " " + az.cCharCurrency, Borland.Vcl.TReplaceFlags.rfReplaceAll);
									result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cCharCurrency + az.cSepMillier, az.cCharCurrency + " ", Borland.Vcl.TReplaceFlags.rfReplaceAll);
								}
							}
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cSepMillier, ",", Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cSepDecimale, ".", Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, az.cCharCurrency, "$", Borland.Vcl.TReplaceFlags.rfReplaceAll);
						}
						else
						{
							// Masks that are not numeric are compared with each native date/time
							// constant rendered for the locale, in the order date-time, short
							// date, long date, short time, long time. The first match wins, so if
							// two locale formats coincide the earlier constant is returned; with
							// no match the mask is returned unchanged.
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateHeure), aMasqueLocal) == 0)
							{
								result = mrConstante.Units.mrConstante.cMasqueDateHeure;
							}
							else
							{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateCourte), aMasqueLocal) == 0)
								{
									result = mrConstante.Units.mrConstante.cMasqueDateCourte;
								}
								else
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateLongue), aMasqueLocal) == 0)
									{
										result = mrConstante.Units.mrConstante.cMasqueDateLongue;
									}
									else
									{
										if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueHeureCourte), aMasqueLocal) == 0)
										{
											result = mrConstante.Units.mrConstante.cMasqueHeureCourte;
										}
										else
										{
											if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueHeureLongue), aMasqueLocal) == 0)
											{
												result = mrConstante.Units.mrConstante.cMasqueHeureLongue;
											}
											else
											{
												result = aMasqueLocal;
											}
										}
									}
								}
							}
						}
					}
				}
				return result;
			}

			protected internal virtual string InterneClassTraduireNatifLocal(object aTableur, string aMasqueNatif)
			{
				string result;
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueStandard) == 0)
				{
					result = mrConstante.Units.mrConstante.cMasqueStandard;
				}
				else
				{
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueTexte) == 0)
					{
						result = mrConstante.Units.mrConstante.cMasqueTexte;
					}
					else
					{
						// Native ',', '.' and '$' go to ba markers first and then to the locale
						// strings. Example: with thousands '.' and decimal ',', '#,##0.00' becomes
						// '#M##0D00' and then '#.##0,00'. Replacing directly would give
						// '#,##0,00'.
						if (Borland.Delphi.Units.System.Pos("0", aMasqueNatif) != 0 || Borland.Delphi.Units.System.Pos("#", aMasqueNatif) != 0)
						{
							result = aMasqueNatif;
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, ",", ba.cSepMillier, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, ".", ba.cSepDecimale, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, "$", ba.cCharCurrency, Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, ba.cSepMillier, mrCommun.Units.mrCommun.GetFormatSettingsThousandSeparator(), Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, ba.cSepDecimale, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), Borland.Vcl.TReplaceFlags.rfReplaceAll);
							result = Borland.Vcl.Units.SysUtils.StringReplace(result, ba.cCharCurrency, mrCommun.Units.mrCommun.GetFormatSettingsCurrencyString(), Borland.Vcl.TReplaceFlags.rfReplaceAll);
						}
						else
						{
							// Date and time constants map to the current short or long date and
							// time formats. The date-time constant is the short date and short
							// time joined by one space, so 'dd/MM/yyyy' and 'hh:mm' give
							// 'dd/MM/yyyy hh:mm'.
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateCourte) == 0)
							{
								result = mrCommun.Units.mrCommun.GetFormatSettingsShortDateFormat();
							}
							else
							{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateLongue) == 0)
								{
									result = mrCommun.Units.mrCommun.GetFormatSettingsLongDateFormat();
								}
								else
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueHeureCourte) == 0)
									{
										result = mrCommun.Units.mrCommun.GetFormatSettingsShortTimeFormat();
									}
									else
									{
										if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueHeureLongue) == 0)
										{
											result = mrCommun.Units.mrCommun.GetFormatSettingsLongTimeFormat();
										}
										else
										{
											if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateHeure) == 0)
											{
												result = mrCommun.Units.mrCommun.GetFormatSettingsShortDateFormat() + " " + mrCommun.Units.mrCommun.GetFormatSettingsShortTimeFormat();
											}
											else
											{
												result = aMasqueNatif;
											}
										}
									}
								}
							}
						}
					}
				}
				return result;
			}

			/// <summary>
			/// Clears the shared list and records the decimal separator in effect at load time. The
			/// registry is read only when GetIsBuilderAndCo() is true and the product is not pPage;
			/// otherwise the list stays empty.
			/// </summary>
			protected internal virtual void InterneClassChargerMasqueAffichage(object aTableur)
			{
				mrMasque.Units.mrMasque.mrMasque_DecimalSeparator = mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator();
				mrMasque.Units.mrMasque.mrMasqueList.Clear();
				if (mrCommun.Units.mrCommun.GetIsBuilderAndCo() && mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pPage)
				{
					Borland.Vcl.TRegistry vTRegistry = new Borland.Vcl.TRegistry();
					// 0x80000001 is HKEY_CURRENT_USER, so the saved masks belong to the current
					// Windows user.
					vTRegistry.RootKey = 0x80000001u;
					int i;
					Borland.Vcl.TStringList vTStringList = new Borland.Vcl.TStringList();
					try
					{
						// Each value under the key holds one native mask. Value names are used
						// only to read the values, and masks are added in the order GetValueNames
						// returned them.
						if (vTRegistry.KeyExists(mrCommun.Units.mrCommun.GetKeyMasqueAffichage()))
						{
							mrMasque.Units.mrMasque.mrMasqueList.Clear();
							vTRegistry.OpenKey(mrCommun.Units.mrCommun.GetKeyMasqueAffichage(), true);
							vTRegistry.GetValueNames(vTStringList);
							for (i = 0; i <= vTStringList.Count - 1; i++)
							{
								string vMasqueNatif = vTRegistry.ReadString(vTStringList.Strings[i]);
								// ClassCreerMasque receives this factory, the stored native mask
								// and its translation for the current locale, so the list keeps
								// both forms.
								mrMasque.Units.mrMasque.mrMasqueList.Add(TmrMasque.ClassCreerMasque(this, vMasqueNatif, InterneClassTraduireNatifLocal(aTableur, vMasqueNatif)));
							}
						}
					}
					finally
					{
						vTStringList.Free();
						vTRegistry.CloseKey();
						vTRegistry.Free();
					}
				}
				// This flag is set whether or not anything was read, so an empty list still counts
				// as loaded before TmrMasque.ddc is called.
				mrMasque.Units.mrMasque.mrMasque_IsMasqueAffichageCharged = true;
				TmrMasque.ddc(this);
			}

			public virtual object CreateInstance(
				string aMasqueNatif,
				string aMasqueLocal)
			{
				object result = new TmrMasque(aMasqueNatif, aMasqueLocal);
				return result;
			}
		}

	}
}
namespace mrRangeWeb
{
	using mrMasque;

	public partial class TmrMasqueWeb : TmrMasque
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class WebMasqueFactory : TmrMasque.MasqueFactory
		{
			public static WebMasqueFactory eql;
			static WebMasqueFactory()
			{
				eql = new WebMasqueFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMasqueWeb).TypeHandle);
			}

			public WebMasqueFactory()
			{
				// The base MasqueFactory constructor has already stored TmrMasque's handle; this
				// line replaces it.
				FInstanceTypeHandle = typeof(TmrMasqueWeb).TypeHandle;
				// Reading eqk triggers MasqueFactory's static constructor if it has not run, so
				// the parent link is the stored base factory.
				FClassParent = TmrMasque.MasqueFactory.eqk;
			}

			/// <summary>
			/// Overrides the base CreateInstance, so code holding eql as a MasqueFactory gets
			/// TmrMasqueWeb objects from the same two masks.
			/// </summary>
			public override object CreateInstance(
				string aMasqueNatif,
				string aMasqueLocal)
			{
				object result = new TmrMasqueWeb(aMasqueNatif, aMasqueLocal);
				return result;
			}
		}

	}
}
