/*
 * Turns a user-entered value into a SQL literal for the current connection's dialect and keeps the
 * connection's list of models in step with folder and table changes. FormaterValeur parses dates
 * through the shared Delphi routines, then wraps the text in the delimiters and date order held in
 * FSyntaxeSQL, using IsNombreLitteral, IsBooleenLitteral and EncadrerLitteral to decide between
 * bare and quoted output. The remaining methods walk FmrModeleList: they pass an owner change to
 * models bound to a folder, delete tables built from a given source model and save their model,
 * and report whether any model's owner was modified.
 */
using System;
using System.Globalization;
using mrResourceString;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrCommun;
using mrConstante;
using mrChampBI;
using mrFiltreUtilisateur;
using mrVisibilite;
using mrDossier;
using mrModele;
using mrModeleDW;
using mrTableDW;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.StrUtils;
using static mrConstante.Units.mrConstante;
using static mrResourceString.Units.mrResourceString;

namespace mrConnexion
{
	public partial class TmrConnexion : TmrVisibilite
	{
		
		/// <summary>
		/// Builds the literal in four stages: reject the all-values keyword, parse dates, add LIKE
		/// wildcards, then wrap the value by field type. Types with no branch below return null.
		/// </summary>
		public string FormaterValeur ( string aValeur, TChampType aTypeChamp, TFiltreOperateurType aOperateur, TAgregationType aAgregation, bool aIsVerifierPourcentage, bool aIsAppliquerFormatSettings, bool aIsFormatFixe, bool aIsValeurFiltre )
		{string Result = default( string );
		    TChampType vTypeChampRetour = default( TChampType );
		    TDateTime vDateTime = default( TDateTime );
		    TDateTime vDate = default( TDateTime );
		    Borland.Vcl.TFormatSettings vFormatSettings = default( Borland.Vcl.TFormatSettings );
		    vFormatSettings.__Initialize__();
		    // The comparison is case-insensitive, so any casing of cAll is refused unless the
		    // value comes from a filter.
		    if ( ( ! aIsValeurFiltre ) && ( SameText( aValeur, cAll ) ) )
		    {
		    	throw new System.Exception( rs_AllNonSupportee );
		    }
		    // Parsing follows the type produced after aggregation, while the formatting branches
		    // below choose their layout from aTypeChamp itself. A text that does not parse as a
		    // date raises the conversion exception here, before any formatting.
		    vTypeChampRetour = TmrChampBI.ClassGetTypeChampRetour( TmrChampBI.ClassFactory.fwu, aTypeChamp, aAgregation );
		    if ( ( vTypeChampRetour == TChampType.ftmrDateTime ) || ( vTypeChampRetour == TChampType.ftmrTime ) )
		    {
		    	// Fixed-format input is read as year-month-day with "-" and as hours:minutes with
		    	// ":", whatever the user's locale settings are.
		    	if ( aIsFormatFixe )
		    	{
		    		vFormatSettings.ShortDateFormat = "yyyy-MM-dd";
		    		vFormatSettings.DateSeparator = "-";
		    		vFormatSettings.TimeSeparator = ":";
		    		vFormatSettings.ShortTimeFormat = "hh:mm";
		    		vDateTime = StrToDateTime( aValeur, vFormatSettings );
		    	}
		    	else
		    	{
		    		// Without a fixed format, the text is read using the application's global date
		    		// settings.
		    		vDateTime = StrToDateTime( aValeur );
		    	}
		    }
		    else
		    {
		    	if ( vTypeChampRetour == TChampType.ftmrDate )
		    	{
		    		if ( aIsFormatFixe )
		    		{
		    			vFormatSettings.ShortDateFormat = "yyyy-MM-dd";
		    			vFormatSettings.DateSeparator = "-";
		    			vDate = StrToDate( aValeur, vFormatSettings );
		    		}
		    		else
		    		{
		    			vDate = StrToDate( aValeur );
		    		}
		    	}
		    }
		    // Wildcards are added only when the value has none at the relevant end. The operator
		    // tests are ranges, so they depend on the enum order between each pair of operators.
		    if ( aIsVerifierPourcentage )
		    {
		    	// For a contains-style operator, "abc" becomes "%abc%", while "%abc" is left as it
		    	// is because it already has a wildcard at one end.
		    	if ( ( ( aOperateur >= TFiltreOperateurType.ftmrLike ) && ( aOperateur <= TFiltreOperateurType.ftmrNotLike ) ) && ( ( LeftStr( aValeur, 1 ) != "%" ) && ( RightStr( aValeur, 1 ) != "%" ) ) )
		    	{
		    		aValeur = "%" + aValeur + "%";
		    	}
		    	if ( ( ( aOperateur >= TFiltreOperateurType.ftmrStartWith ) && ( aOperateur <= TFiltreOperateurType.ftmrNotStartWith ) ) && ( RightStr( aValeur, 1 ) != "%" ) )
		    	{
		    		aValeur = aValeur + "%";
		    	}
		    	if ( ( ( aOperateur >= TFiltreOperateurType.ftmrEndWith ) && ( aOperateur <= TFiltreOperateurType.ftmrNotEndWith ) ) && ( LeftStr( aValeur, 1 ) != "%" ) )
		    	{
		    		aValeur = "%" + aValeur;
		    	}
		    }
		    // Sum through Avg aggregations yield numbers, so they are formatted as numbers even
		    // when the field type is not numeric.
		    if ( ( aTypeChamp == TChampType.ftmrNumerique ) || ( ( aAgregation >= TAgregationType.ftmrSum ) && ( aAgregation <= TAgregationType.ftmrAvg ) ) )
		    {
		    	// The locale decimal separator is switched to "." so the invariant-culture test
		    	// can accept it. For example, with "," as the separator, "3,5" becomes "3.5". A
		    	// thousands separator is left in place, so "1,234.5" fails the numeric test and is
		    	// quoted instead.
		    	string vNombre = StringReplace( aValeur, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), ".", TReplaceFlags.rfReplaceAll );
		    	if ( IsNombreLitteral( vNombre ) )
		    	{
		    		Result = FSyntaxeSQL.DelimNumG + vNombre + FSyntaxeSQL.DelimNumD;
		    	}
		    	else if ( string.IsNullOrEmpty( FSyntaxeSQL.DelimNumG ) && string.IsNullOrEmpty( FSyntaxeSQL.DelimNumD ) )
		    	{
		    		Result = EncadrerLitteral( vNombre, FSyntaxeSQL.DelimTexteG, FSyntaxeSQL.DelimTexteD );
		    	}
		    	else
		    	{
		    		Result = EncadrerLitteral( vNombre, FSyntaxeSQL.DelimNumG, FSyntaxeSQL.DelimNumD );
		    	}
		    }
		    else
		    {
		    	if ( aTypeChamp == TChampType.ftmrTexte )
		    	{
		    		// Each opening delimiter inside the value is doubled, so with ' as the
		    		// delimiter, O'Brien becomes 'O''Brien'.
		    		Result = FSyntaxeSQL.DelimTexteG + StringReplace( aValeur, FSyntaxeSQL.DelimTexteG, FSyntaxeSQL.DelimTexteG + FSyntaxeSQL.DelimTexteG, TReplaceFlags.rfReplaceAll );
		    		if ( ( ( FSyntaxeSQL.DelimTexteG == FSyntaxeSQL.DelimTexteD ) ) )
		    		{
		    			Result = Result + FSyntaxeSQL.DelimTexteD;
		    		}
		    		else
		    		{
		    			// With distinct delimiters, closing delimiters are also doubled. This runs
		    			// over the whole result so far, which includes the opening delimiter,
		    			// before the closing one is appended.
		    			Result = StringReplace( Result, FSyntaxeSQL.DelimTexteD, FSyntaxeSQL.DelimTexteD + FSyntaxeSQL.DelimTexteD, TReplaceFlags.rfReplaceAll ) + FSyntaxeSQL.DelimTexteD;
		    		}
		    	}
		    	else
		    	{
		    		if ( aTypeChamp == TChampType.ftmrBooleen )
		    		{
		    			// Numbers such as 0 or 1 and "true" or "false" in any casing pass through
		    			// unquoted inside the boolean delimiters. Anything else is escaped by
		    			// EncadrerLitteral.
		    			if ( IsNombreLitteral( aValeur ) || IsBooleenLitteral( aValeur ) )
		    			{
		    				Result = FSyntaxeSQL.DelimBoolG + aValeur + FSyntaxeSQL.DelimBoolD;
		    			}
		    			else if ( string.IsNullOrEmpty( FSyntaxeSQL.DelimBoolG ) && string.IsNullOrEmpty( FSyntaxeSQL.DelimBoolD ) )
		    			{
		    				Result = EncadrerLitteral( aValeur, FSyntaxeSQL.DelimTexteG, FSyntaxeSQL.DelimTexteD );
		    			}
		    			else
		    			{
		    				Result = EncadrerLitteral( aValeur, FSyntaxeSQL.DelimBoolG, FSyntaxeSQL.DelimBoolD );
		    			}
		    		}
		    		else
		    		{
		    			if ( aTypeChamp == TChampType.ftmrDateTime )
		    			{
		    				// Day and month are padded to two digits, but year, hour, minute and
		    				// second are not. For example, day 5, month 3 at 9:05:07 gives "05",
		    				// "03" and then "9:5:7". The time part uses the global TimeSeparator,
		    				// not the dialect's date separator.
		    				if ( ( ( FSyntaxeSQL.FormatDate == "DMY" ) ) )
		    				{
		    					Result = FSyntaxeSQL.DelimDateG;
		    					Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDateTime) );
		    					Result = Result + FSyntaxeSQL.SeparateurDate;
		    					Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDateTime) );
		    					Result = Result + FSyntaxeSQL.SeparateurDate;
		    					Result = Result + IntToStr( (int) DateUtils.YearOf(vDateTime) );
		    					Result = Result + " " + IntToStr( (int) DateUtils.HourOf(vDateTime) );
		    					Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.MinuteOf(vDateTime) );
		    					Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.SecondOf(vDateTime) );
		    					Result = Result + FSyntaxeSQL.DelimDateD;
		    					// For Access, every ":" in the finished literal is turned into
		    					// ".", including any colon that comes from the delimiters or the
		    					// separators.
		    					if ( IsAccess() )
		    					{
		    						Result = StringReplace( Result, ":", ".", TReplaceFlags.rfReplaceAll );
		    					}
		    				}
		    				else
		    				{
		    					if ( ( ( FSyntaxeSQL.FormatDate == "MDY" ) ) )
		    					{
		    						Result = FSyntaxeSQL.DelimDateG;
		    						Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDateTime) );
		    						Result = Result + FSyntaxeSQL.SeparateurDate;
		    						Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDateTime) );
		    						Result = Result + FSyntaxeSQL.SeparateurDate;
		    						Result = Result + IntToStr( (int) DateUtils.YearOf(vDateTime) );
		    						Result = Result + " " + IntToStr( (int) DateUtils.HourOf(vDateTime) );
		    						Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.MinuteOf(vDateTime) );
		    						Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.SecondOf(vDateTime) );
		    						Result = Result + FSyntaxeSQL.DelimDateD;
		    						if ( IsAccess() )
		    						{
		    							Result = StringReplace( Result, ":", ".", TReplaceFlags.rfReplaceAll );
		    						}
		    					}
		    					else
		    					{
		    						if ( ( ( FSyntaxeSQL.FormatDate == "YMD" ) ) )
		    						{
		    							Result = FSyntaxeSQL.DelimDateG;
		    							Result = Result + IntToStr( (int) DateUtils.YearOf(vDateTime) );
		    							Result = Result + FSyntaxeSQL.SeparateurDate;
		    							Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDateTime) );
		    							Result = Result + FSyntaxeSQL.SeparateurDate;
		    							Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDateTime) );
		    							Result = Result + " " + IntToStr( (int) DateUtils.HourOf(vDateTime) );
		    							Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.MinuteOf(vDateTime) );
		    							Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.SecondOf(vDateTime) );
		    							Result = Result + FSyntaxeSQL.DelimDateD;
		    							if ( IsAccess() )
		    							{
		    								Result = StringReplace( Result, ":", ".", TReplaceFlags.rfReplaceAll );
		    							}
		    						}
		    						else
		    						{
		    							if ( ( ( FSyntaxeSQL.FormatDate == "YDM" ) ) )
		    							{
		    								Result = FSyntaxeSQL.DelimDateG;
		    								Result = Result + IntToStr( (int) DateUtils.YearOf(vDateTime) );
		    								Result = Result + FSyntaxeSQL.SeparateurDate;
		    								Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDateTime) );
		    								Result = Result + FSyntaxeSQL.SeparateurDate;
		    								Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDateTime) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDateTime) );
		    								Result = Result + " " + IntToStr( (int) DateUtils.HourOf(vDateTime) );
		    								Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.MinuteOf(vDateTime) );
		    								Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.SecondOf(vDateTime) );
		    								Result = Result + FSyntaxeSQL.DelimDateD;
		    								if ( IsAccess() )
		    								{
		    									Result = StringReplace( Result, ":", ".", TReplaceFlags.rfReplaceAll );
		    								}
		    							}
		    							else
		    							{
		    								// An unrecognised FormatDate only shows a message.
		    								// Result stays null and the method still returns
		    								// normally.
		    								mrCommun.Units.mrCommun.mrMessageDlg( rs_FormatDateIncorrect, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0 );
		    							}
		    						}
		    					}
		    				}
		    			}
		    			else
		    			{
		    				if ( aTypeChamp == TChampType.ftmrDate )
		    				{
		    					// File connections take the user text, with any date delimiters in it
		    					// doubled, between date delimiters without reformatting it, so the
		    					// input must already be in the file driver's syntax.
		    					if ( GetIsConnexionFichier() )
		    					{
		    						Result = EncadrerLitteral( aValeur, FSyntaxeSQL.DelimDateG, FSyntaxeSQL.DelimDateD );
		    					}
		    					else
		    					{
		    						// Same four orders as the date-time case, built from vDate
		    						// with no time part.
		    						if ( ( ( FSyntaxeSQL.FormatDate == "DMY" ) ) )
		    						{
		    							Result = FSyntaxeSQL.DelimDateG;
		    							Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDate) );
		    							Result = Result + FSyntaxeSQL.SeparateurDate;
		    							Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDate) );
		    							Result = Result + FSyntaxeSQL.SeparateurDate;
		    							Result = Result + IntToStr( (int) DateUtils.YearOf(vDate) );
		    							Result = Result + FSyntaxeSQL.DelimDateD;
		    						}
		    						else
		    						{
		    							if ( ( ( FSyntaxeSQL.FormatDate == "MDY" ) ) )
		    							{
		    								Result = FSyntaxeSQL.DelimDateG;
		    								Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDate) );
		    								Result = Result + FSyntaxeSQL.SeparateurDate;
		    								Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDate) );
		    								Result = Result + FSyntaxeSQL.SeparateurDate;
		    								Result = Result + IntToStr( (int) DateUtils.YearOf(vDate) );
		    								Result = Result + FSyntaxeSQL.DelimDateD;
		    							}
		    							else
		    							{
		    								if ( ( ( FSyntaxeSQL.FormatDate == "YMD" ) ) )
		    								{
		    									Result = FSyntaxeSQL.DelimDateG;
		    									Result = Result + IntToStr( (int) DateUtils.YearOf(vDate) );
		    									Result = Result + FSyntaxeSQL.SeparateurDate;
		    									Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDate) );
		    									Result = Result + FSyntaxeSQL.SeparateurDate;
		    									Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDate) );
		    									Result = Result + FSyntaxeSQL.DelimDateD;
		    								}
		    								else
		    								{
		    									if ( ( ( FSyntaxeSQL.FormatDate == "YDM" ) ) )
		    									{
		    										Result = FSyntaxeSQL.DelimDateG;
		    										Result = Result + IntToStr( (int) DateUtils.YearOf(vDate) );
		    										Result = Result + FSyntaxeSQL.SeparateurDate;
		    										Result = Result + StrUtils.IfThen( DateUtils.DayOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.DayOf(vDate) );
		    										Result = Result + FSyntaxeSQL.SeparateurDate;
		    										Result = Result + StrUtils.IfThen( DateUtils.MonthOf(vDate) < 10, "0", "" ) + IntToStr( (int) DateUtils.MonthOf(vDate) );
		    										Result = Result + FSyntaxeSQL.DelimDateD;
		    									}
		    									else
		    									{
		    										mrCommun.Units.mrCommun.mrMessageDlg( rs_FormatDateIncorrect, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0 );
		    									}
		    								}
		    							}
		    						}
		    					}
		    				}
		    				else
		    				{
		    					if ( aTypeChamp == TChampType.ftmrTime )
		    					{
		    						// Time values use the date delimiters and unpadded parts, so
		    						// 9:05:07 is written as 9:5:7 between them.
		    						Result = FSyntaxeSQL.DelimDateG;
		    						Result = Result + IntToStr( (int) DateUtils.HourOf(vDateTime) );
		    						Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.MinuteOf(vDateTime) );
		    						Result = Result + SysUtils.TimeSeparator + IntToStr( (int) DateUtils.SecondOf(vDateTime) );
		    						Result = Result + FSyntaxeSQL.DelimDateD;
		    						if ( IsAccess() )
		    						{
		    							Result = StringReplace( Result, ":", ".", TReplaceFlags.rfReplaceAll );
		    						}
		    					}
		    				}
		    			}
		    		}
		    	}
		    }
		    // Types that match no branch above, and date formats that are not recognised, return
		    // null.
		    return Result;
		}
		
		/// <summary>
		/// Parses with the invariant culture and float style, so a leading sign, a "." decimal
		/// point and an exponent are accepted, but thousands separators are not. "NaN" and values
		/// that parse to infinity are rejected so they are never emitted as bare numbers.
		/// </summary>
		private static bool IsNombreLitteral ( string aValeur )
		{
			double vNombre;
			return Double.TryParse( aValeur, NumberStyles.Float, CultureInfo.InvariantCulture, out vNombre ) && ! Double.IsNaN( vNombre ) && ! Double.IsInfinity( vNombre );
		}
		
		/// <summary>
		/// Accepts only the boolean words, in any casing. Numeric forms are checked separately by
		/// the caller.
		/// </summary>
		private static bool IsBooleenLitteral ( string aValeur )
		{
			bool vBooleen;
			return Boolean.TryParse( aValeur, out vBooleen );
		}
		
		/// <summary>
		/// A null value becomes an empty string. Both delimiters are doubled inside the value, the
		/// right one only when it differs from the left, so with [ and ] the value a]b becomes
		/// [a]]b]. When both delimiters are empty, the value is returned unchanged.
		/// </summary>
		private static string EncadrerLitteral ( string aValeur, string aDelimG, string aDelimD )
		{
			string vResult = aValeur ?? "";
			if ( ! string.IsNullOrEmpty( aDelimG ) )
			{
				vResult = StringReplace( vResult, aDelimG, aDelimG + aDelimG, TReplaceFlags.rfReplaceAll );
			}
			if ( ! string.IsNullOrEmpty( aDelimD ) && ( aDelimD != aDelimG ) )
			{
				vResult = StringReplace( vResult, aDelimD, aDelimD + aDelimD, TReplaceFlags.rfReplaceAll );
			}
			return aDelimG + vResult + aDelimD;
		}
		
		public void Dupliquer ( string aNouveauNom )
		{
			
		}
		
		public void DupliquerDossier ( string aNomDossier )
		{
			
		}
		
		/// <summary>
		/// The model must really be a TmrModeleDW, otherwise the cast throws. Its folder name is
		/// looked up in FmrDossierList.
		/// </summary>
		public TmrDossier GetDossierDW ( TmrModele aModele )
		{TmrDossier Result = default( TmrDossier );
		    Result = FmrDossierList.GetByNom( ((TmrModeleDW)((object) aModele)).NomDossierDW, null );
		    return Result;
		}
		
		/// <summary>
		/// Names are compared with case-sensitive ordinal equality. Only the in-memory Proprietaire
		/// of each matching model changes, and nothing is saved here.
		/// </summary>
		public void RepercuterChangerProprietaire ( string aNomDossier, string aNouveauProprietaire )
		{int vIdx = default( int );
		    int _stop = default( int );
		    _stop = FmrModeleList.Count - 1;
		    for ( vIdx = 0; vIdx <= _stop; vIdx ++ )
		    {
		    	if ( ((TmrModeleDW)((object) FmrModeleList[vIdx])).NomDossierDW == aNomDossier )
		    	{
		    		FmrModeleList[vIdx].Proprietaire = aNouveauProprietaire;
		    	}
		    }
		}
		
		/// <summary>
		/// Removes every table, across all models, whose source model is Sender. If Sender is null,
		/// the tables with no source model match instead.
		/// </summary>
		public void SupprimerTableCorrespondante(System.ComponentModel.Component Sender)
		{
			int vIndexModele = default( int );
			int vIndexTable = default( int );
			if ( FmrModeleList.Count > 0 )
			{
				// Both loops run from the end, so an entry removed at the current index does not
				// shift the indices still to be visited.
				for ( vIndexModele = FmrModeleList.Count - 1; vIndexModele >= 0; vIndexModele += -1 )
				{
					if ( FmrModeleList[vIndexModele].mrTableList.Count > 0 )
					{
						for ( vIndexTable = FmrModeleList[vIndexModele].mrTableList.Count - 1; vIndexTable >= 0; vIndexTable += -1 )
						{
							// Every table in every model is cast to TmrTableDW, so any other table
							// type makes this loop throw.
							if ( object.Equals( ((TmrTableDW)((object) FmrModeleList[vIndexModele].mrTableList[vIndexTable])).mrModeleSource, Sender ) )
							{
								FmrModeleList[vIndexModele].mrTableList[vIndexTable].Supprimer();
								// The model is saved after each deletion, so a model with two
								// matching tables is saved twice.
								FmrModeleList[vIndexModele].Sauver();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reads through the mrModeleList property rather than the field and stops at the first
		/// modified owner. An empty list returns false.
		/// </summary>
		public bool HasModeleProprietaireModified()
		{
        	bool Result = false;
        	int indexModeleList;
	        for(indexModeleList = 0;indexModeleList <= mrModeleList.Count - 1;indexModeleList += 1)
	        {
	            if(mrModeleList[indexModeleList].IsProprietaireModified)
	            {
	            	Result = true;
	            	break;
	            }
	        }
	        return Result;
        }
	}
}
