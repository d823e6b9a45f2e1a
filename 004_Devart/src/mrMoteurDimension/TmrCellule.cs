/*
 * Models one report cell and decides which of its field's alerts apply to it. The constructor
 * stores the value, placement, record, field type and field. For most placements it first converts
 * the value to the browser culture through the owning TmrProjetWeb; for a set of placements it
 * keeps the value raw. CalculerAlerteEnabled then tests the field's three alerts in order 1, 2, 3
 * through EvaluateAlerte and stops at the first that matches. EvaluateAlerte turns the stored text
 * back into the current culture and compares it with the alert's bounds according to the field's
 * return type. The properties read and write the stored fields without redoing the conversion or
 * the alert test.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrMoteurDimension
{
    /// <summary>
    /// UNIT : mrMoteurDimension
    /// Unité indépendante non liée à Internet Express
    /// Unité liée au Delphi :[$0A185E94] mrMoteurDimension.pas
    /// </summary>
    [TUnitName("mrMoteurDimension")]
    public partial class TmrCellule
    {
        /// <summary>Frees the cell: it holds nothing to release.</summary>
        public void Free()
        {
        }

        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::mrChampReport.TmrChampReport FmrChamp;

        /// <summary>
        /// Cell text as the constructor left it: converted to the browser culture for most
        /// placements, raw for the others. EvaluateAlerte converts it back before parsing.
        /// </summary>
        internal string FValeur;
        internal mrFormatCellule.TDispositionCelluleType FEmplacement;
        internal mrMoteurDimension.TmrEnregistrement FmrEnregistrement;
        internal mrConstante.TChampType FChampType;
        /// <summary>
        /// Filled by CalculerAlerteEnabled. Each later alert is tested only when the earlier flags
        /// are false, so from the constructor's all-false start at most one of these ends true.
        /// </summary>
        internal bool FmrIsAlerte1Enabled;
        internal bool FmrIsAlerte2Enabled;
        internal bool FmrIsAlerte3Enabled;

        /// <summary>
        /// Chooses the form of the stored value from the placement, then stores every argument. The
        /// alert flags start false and change only through CalculerAlerteEnabled or the property
        /// setters.
        /// </summary>
        public TmrCellule(string aValeur, mrFormatCellule.TDispositionCelluleType aEmplacement, mrMoteurDimension.TmrEnregistrement aEnregistrement, mrConstante.TChampType aChampType, mrChampReport.TmrChampReport aChamp)
        {
            // By enum ordinal, the value stays raw for ordinals 1–3, 5–7 and 23–24, and for
            // rnpLibelleListing or rnpLibelleFiltreRupture when their ordinal is at least 5.
            // Example: ordinal 6 passes x>=5 and x<8, so aValeur is kept as given. Ordinal 0 or 4
            // fails every test and falls through to culture conversion.
            if (((byte)(aEmplacement)) >= 1U && (((byte)(aEmplacement)) < 4U || ((byte)(aEmplacement)) >= 5U && (((byte)(aEmplacement)) < 8U || aEmplacement == mrFormatCellule.TDispositionCelluleType.rnpLibelleListing || aEmplacement == mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture || ((byte)(aEmplacement)) >= 23U && ((byte)(aEmplacement)) < 25U)))
            {
                FValeur = aValeur;
            }
            else if (aChamp != (object)null)
            {
                // The converter is the owner of the field's owner, hard-cast to TmrProjetWeb; that
                // cast throws InvalidCastException if the owner is of another type.
                FValeur = ((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner((Component)aChamp)))).ConvertirToCultureNavigateur(aValeur, aChampType);
            }
            else
            {
                if (aEnregistrement != (object)null)
                {
                    // Without a field, the owner of the record's FReport does the conversion; it
                    // too must be a TmrProjetWeb for the cast to succeed.
                    FValeur = ((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner((Component)aEnregistrement.FReport))).ConvertirToCultureNavigateur(aValeur, aChampType);
                }
                else
                {
                    // With neither a field nor a record there is no project to convert through, so
                    // the text is stored unchanged.
                    FValeur = aValeur;
                }
            }
            FEmplacement = aEmplacement;
            FmrEnregistrement = aEnregistrement;
            FChampType = aChampType;
            this.FmrChamp = aChamp;
            FmrIsAlerte1Enabled = false;
            FmrIsAlerte2Enabled = false;
            FmrIsAlerte3Enabled = false;
        }

        /// <summary>
        /// Needs a non-null FmrChamp: the constructor accepts a null field, but this method reads
        /// it directly. The flags are not cleared first, so any branch that skips leaves earlier
        /// values, including ones set through the properties, in place.
        /// </summary>
        public void CalculerAlerteEnabled()
        {
            // Nothing is evaluated when the field's alerts are inactive or IsSymbole is true.
            if (this.FmrChamp.IsAlerteActive && !this.FmrChamp.IsSymbole)
            {
                // Alerts are evaluated only for ordinals 8–20 and 25 and above, excluding
                // rnpLibelleListing. For example, ordinal 22 fails the (x<21 || x>=25) test and
                // stops here.
                if (((byte)(FEmplacement)) >= 8U && FEmplacement != mrFormatCellule.TDispositionCelluleType.rnpLibelleListing && (((byte)(FEmplacement)) < 21U || ((byte)(FEmplacement)) >= 25U))
                {
                    // Ordinals 9–16 are skipped unless IsAlerteInclureTotal is set on the field.
                    // Ordinal 8 and ordinals 17–20 are not affected by this check.
                    if (!(this.FmrChamp.IsAlerteInclureTotal) && ((byte)(FEmplacement)) >= 9U && ((byte)(FEmplacement)) < 17U)
                    {
                        return;
                    }
                    if (this.FmrChamp.Alerte1.IsActif)
                    {
                        FmrIsAlerte1Enabled = EvaluateAlerte(this, this.FmrChamp.Alerte1);
                    }
                    // Alerte2 is tried only when Alerte1 is inactive or did not match. Example:
                    // value 50 with Alerte1 "greater than 100" (false) and Alerte2 "greater than
                    // 10" (true) sets only IsAlerte2Enabled.
                    if (!(FmrIsAlerte1Enabled) && this.FmrChamp.Alerte2.IsActif)
                    {
                        FmrIsAlerte2Enabled = EvaluateAlerte(this, this.FmrChamp.Alerte2);
                    }
                    // Alerte3 is the last resort and is tested only when neither earlier flag is
                    // true.
                    if (!(FmrIsAlerte1Enabled) && !(FmrIsAlerte2Enabled) && this.FmrChamp.Alerte3.IsActif)
                    {
                        FmrIsAlerte3Enabled = EvaluateAlerte(this, this.FmrChamp.Alerte3);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the cell value meets the alert's operator against ValeurNum1, or against
        /// ValeurNum1..ValeurNum2 for the two range operators. The result starts false, so any type
        /// or operator without a matching case yields false.
        /// </summary>
        private static bool EvaluateAlerte(TmrCellule aCellule, mrFormatCellule.TmrAlerte aAlerte)
        {
            bool aResultat = false;
            string aValeur;
            TDateTime aDateValeur;
            TDateTime aDate1;
            TDateTime aDate2 = default(TDateTime);
            // The constructor's browser-culture text is turned back into the current culture
            // before it is parsed below. The call depends on the same owner-of-owner TmrProjetWeb
            // cast as the constructor.
            aValeur = ((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner((Component)aCellule.FmrChamp)))).ConvertirToCultureCourante(aCellule.FValeur, aCellule.FChampType);
            // The comparison kind comes from the field's TypeChampRetour, not from the cell's
            // FChampType; the latter is only used for the culture conversion above.
            switch (aCellule.FmrChamp.TypeChampRetour)
            {
                case mrConstante.TChampType.ftmrTexte:
                    {
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                // Text compares by UTF-16 code unit: case-sensitive and
                                // culture-blind. For example, "B" (66) sorts before "a" (97), so
                                // "B" is less than "a".
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) == 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) != 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) > 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) >= 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) < 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) <= 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                // Both bounds are inclusive. With bounds "b" and "d", both "c" and
                                // "d" match, but "da" does not, because a longer string with an
                                // equal prefix sorts after the shorter one.
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) >= 0 && string.CompareOrdinal(aValeur, aAlerte.ValeurNum2) <= 0;
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                // Exact complement of the inclusive range above: the value is
                                // below ValeurNum1 or above ValeurNum2.
                                aResultat = string.CompareOrdinal(aValeur, aAlerte.ValeurNum1) < 0 || string.CompareOrdinal(aValeur, aAlerte.ValeurNum2) > 0;
                                break;
                        }
                        break;
                    }
                case mrConstante.TChampType.ftmrBooleen:
                    {
                        // Empty texts are replaced by the false text before parsing, so an empty
                        // cell or bound counts as false rather than failing StrToBool.
                        if (string.IsNullOrEmpty(aValeur))
                        {
                            aValeur = Borland.Vcl.Units.SysUtils.BoolToStr(false, false);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum1))
                        {
                            aAlerte.ValeurNum1 = Borland.Vcl.Units.SysUtils.BoolToStr(false, false);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum2))
                        {
                            aAlerte.ValeurNum2 = Borland.Vcl.Units.SysUtils.BoolToStr(false, false);
                        }
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false) == Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false);
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false) != Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false);
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                // The ordering operators convert each bool with Convert.ToInt32
                                // (true to 1, false to 0), so true is greater than false. Example:
                                // value true against bound false gives 1 > 0, which is true.
                                aResultat = Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) > Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false));
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) >= Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false));
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) < Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false));
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) <= Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false));
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                // Written as a negation, "not below ValeurNum1 and not above
                                // ValeurNum2", which is the inclusive range. With bounds
                                // false..true, every value matches.
                                aResultat = !(Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) < Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false))
                                    || Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) > Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum2, false)));
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                // Negation of the inclusive range, so it holds only when the value
                                // lies outside ValeurNum1..ValeurNum2.
                                aResultat = !(Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) >= Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum1, false))
                                    && Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aValeur, false)) <= Convert.ToInt32(Borland.Vcl.Units.SysUtils.StrToBool(aAlerte.ValeurNum2, false)));
                                break;
                        }
                        break;
                    }
                case mrConstante.TChampType.ftmrNumerique:
                    {
                        // Empty texts become the text of 0 before StrToFloatHelper parses them.
                        // Example: an empty cell with opaEgalA and an empty bound compares 0 == 0,
                        // which is true.
                        if (string.IsNullOrEmpty(aValeur))
                        {
                            aValeur = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum1))
                        {
                            aAlerte.ValeurNum1 = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum2))
                        {
                            aAlerte.ValeurNum2 = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                // Equality is an exact == on the two parsed doubles, with no
                                // tolerance.
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) == mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = !(mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) == mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1));
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) > mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) >= mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) < mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) <= mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                // Inclusive at both ends: with bounds 10 and 20, the values 10 and
                                // 20 match and 20.5 does not.
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) >= mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1)
                                    && mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) <= mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum2);
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                aResultat = mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) < mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum1)
                                    || mrCommun.Units.mrCommun.StrToFloatHelper(aValeur) > mrCommun.Units.mrCommun.StrToFloatHelper(aAlerte.ValeurNum2);
                                break;
                        }
                        break;
                    }
                case mrConstante.TChampType.ftmrDateTime:
                    {
                        // An empty text maps to the zero TDateTime instead of being parsed, so an
                        // empty cell equals an empty bound.
                        if (string.IsNullOrEmpty(aValeur))
                        {
                            aDateValeur = (TDateTime)0;
                        }
                        else
                        {
                            aDateValeur = Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum1))
                        {
                            aDate1 = (TDateTime)0;
                        }
                        else
                        {
                            aDate1 = Borland.Vcl.Units.SysUtils.StrToDateTime(aAlerte.ValeurNum1);
                        }
                        // ValeurNum2 is parsed only for the two range operators; for the other
                        // operators aDate2 keeps its default and is never read.
                        if (aAlerte.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre || aAlerte.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)
                        {
                            if (string.IsNullOrEmpty(aAlerte.ValeurNum2))
                            {
                                aDate2 = (TDateTime)0;
                            }
                            else
                            {
                                aDate2 = Borland.Vcl.Units.SysUtils.StrToDateTime(aAlerte.ValeurNum2);
                            }
                        }
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                aResultat = aDateValeur == aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = aDateValeur != aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                aResultat = aDateValeur > aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = aDateValeur >= aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = aDateValeur < aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = aDateValeur <= aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                // Inclusive range on the parsed date-times.
                                aResultat = aDateValeur >= aDate1 && aDateValeur <= aDate2;
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                aResultat = aDateValeur < aDate1 || aDateValeur > aDate2;
                                break;
                        }
                        break;
                    }
                case mrConstante.TChampType.ftmrDate:
                    {
                        if (string.IsNullOrEmpty(aValeur))
                        {
                            aDateValeur = (TDateTime)0;
                        }
                        else
                        {
                            // Same flow as the date-time case, but StrToDate parses each text as a
                            // date only.
                            aDateValeur = Borland.Vcl.Units.SysUtils.StrToDate(aValeur);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum1))
                        {
                            aDate1 = (TDateTime)0;
                        }
                        else
                        {
                            aDate1 = Borland.Vcl.Units.SysUtils.StrToDate(aAlerte.ValeurNum1);
                        }
                        if (aAlerte.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre || aAlerte.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)
                        {
                            if (string.IsNullOrEmpty(aAlerte.ValeurNum2))
                            {
                                aDate2 = (TDateTime)0;
                            }
                            else
                            {
                                // As with date-times, the upper bound is parsed only when a range
                                // operator will read it.
                                aDate2 = Borland.Vcl.Units.SysUtils.StrToDate(aAlerte.ValeurNum2);
                            }
                        }
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                aResultat = aDateValeur == aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = aDateValeur != aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                aResultat = aDateValeur > aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = aDateValeur >= aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = aDateValeur < aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = aDateValeur <= aDate1;
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                aResultat = aDateValeur >= aDate1 && aDateValeur <= aDate2;
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                aResultat = aDateValeur < aDate1 || aDateValeur > aDate2;
                                break;
                        }
                        break;
                    }
                case mrConstante.TChampType.ftmrTime:
                    {
                        if (string.IsNullOrEmpty(aValeur))
                        {
                            // Empty texts are replaced by the text of 0, and StrToTime then parses
                            // each operand again inside every comparison.
                            aValeur = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum1))
                        {
                            aAlerte.ValeurNum1 = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        if (string.IsNullOrEmpty(aAlerte.ValeurNum2))
                        {
                            aAlerte.ValeurNum2 = Borland.Vcl.Units.SysUtils.FloatToStr(0d);
                        }
                        switch (aAlerte.Operateur)
                        {
                            case mrConstante.TOperateurAlerte.opaEgalA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) == Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaDifferentDe:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) != Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) > Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) >= Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) < Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) <= Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1);
                                break;
                            case mrConstante.TOperateurAlerte.opaComprisEntre:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) >= Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1)
                                    && Borland.Vcl.Units.SysUtils.StrToTime(aValeur) <= Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum2);
                                break;
                            case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                                aResultat = Borland.Vcl.Units.SysUtils.StrToTime(aValeur) < Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum1)
                                    || Borland.Vcl.Units.SysUtils.StrToTime(aValeur) > Borland.Vcl.Units.SysUtils.StrToTime(aAlerte.ValeurNum2);
                                break;
                            // Unknown operators give false here. The other type branches have no
                            // default case and rely on aResultat starting false.
                            default:
                                aResultat = false;
                                break;
                        }
                        break;
                    }
                // Field types other than text, boolean, numeric, date-time, date and time never
                // raise an alert.
                default:
                    {
                        aResultat = false;
                        break;
                    }
            }
            return aResultat;
        }


        #region Gestion des propriétés
        /// <summary>
        /// The setter stores text as given, without the constructor's culture conversion. The alert
        /// flags keep their earlier result until CalculerAlerteEnabled runs again.
        /// </summary>
        [BrowsableAttribute(true)]
        public string Valeur
        {
            get
            {
                string aValeur;
                aValeur = FValeur;
                return aValeur;
            }
            set
            {
                FValeur = value;
            }
        }

        /// <summary>
        /// Changing the placement here does not redo the constructor's raw-or-converted choice for
        /// FValeur, and does not re-run the alert evaluation.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrFormatCellule.TDispositionCelluleType Emplacement
        {
            get
            {
                mrFormatCellule.TDispositionCelluleType aEmplacement;
                aEmplacement = FEmplacement;
                return aEmplacement;
            }
            set
            {
                FEmplacement = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrMoteurDimension.TmrEnregistrement mrEnregistrement
        {
            get
            {
                mrMoteurDimension.TmrEnregistrement amrEnregistrement;
                amrEnregistrement = FmrEnregistrement;
                return amrEnregistrement;
            }
            set
            {
                FmrEnregistrement = value;
            }
        }

        /// <summary>
        /// Read-only; this is the type passed to both culture conversions.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrConstante.TChampType ChampType
        {
            get
            {
                mrConstante.TChampType aChampType;
                aChampType = FChampType;
                return aChampType;
            }
        }

        /// <summary>
        /// Read-only, and null when the cell was built without a field.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrChampReport.TmrChampReport mrChamp
        {
            get
            {
                mrChampReport.TmrChampReport amrChamp;
                amrChamp = FmrChamp;
                return amrChamp;
            }
        }

        /// <summary>
        /// Setting this flag overrides the computed result. Because CalculerAlerteEnabled never
        /// clears the flags, a true value set here stays in place and also stops Alerte2 and
        /// Alerte3 from being tested.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool IsAlerte1Enabled
        {
            get
            {
                bool aIsAlerte1Enabled;
                aIsAlerte1Enabled = FmrIsAlerte1Enabled;
                return aIsAlerte1Enabled;
            }
            set
            {
                FmrIsAlerte1Enabled = value;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsAlerte2Enabled
        {
            get
            {
                bool aIsAlerte2Enabled;
                aIsAlerte2Enabled = FmrIsAlerte2Enabled;
                return aIsAlerte2Enabled;
            }
            set
            {
                FmrIsAlerte2Enabled = value;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsAlerte3Enabled
        {
            get
            {
                bool aIsAlerte3Enabled;
                aIsAlerte3Enabled = FmrIsAlerte3Enabled;
                return aIsAlerte3Enabled;
            }
            set
            {
                FmrIsAlerte3Enabled = value;
            }
        }
        #endregion
    }
}
