using System;
using System.ComponentModel;
using System.Xml.Serialization;

using mrConstante;
using mrFormatCellule;
using mrOwnerFiltre;
using mrChampReport;
using mrReport;

namespace mrMoteurDimension
{
	public partial class TmrTableauSimple : IDisposable
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::mrReport.TmrReport FmrReport;

		/// <summary>
		/// Element type passed to every VarArrayCreate call in this class.
		/// </summary>
		private const int VarTypeVariant = 12;

		/// <summary>
		/// Cells indexed [row][column]; a slot stays null until Alimenter writes it.
		/// </summary>
		internal TmrCellule[][] FaaTableau;
		/// <summary>
		/// Break values, one slot per break, sized by the constructor's aNbreRupture.
		/// </summary>
		internal string[] FValeurRuptureArray;
		/// <summary>
		/// Created only for the tWeb target; stays null for Excel and OpenOffice, so callers of
		/// mrFusionList must expect null there.
		/// </summary>
		internal mrFusion.TmrFusionList FmrFusionList;
		internal int FLargeurLigne_;
		internal int FHauteurColonne_;
		internal int FCountIndicateurEnLigneVisible;
		internal int FCountIndicateurEnLigneTotal;
		internal int FCountIndicateurEnColonneVisible;
		internal int FCountIndicateurEnColonneTotal;
		/// <summary>
		/// Whole-grid variant: rows by columns for Excel, columns by rows for OpenOffice,
		/// Unassigned for web. Unused when FIsTableauParColonne is true on Excel.
		/// </summary>
		internal object FTableauVariant;
		/// <summary>
		/// Per-column variant arrays, used only in column mode on Excel; each holds the rows in
		/// dimension 0 and uses index 0 of the second dimension.
		/// </summary>
		internal object[] FTableauColonneVariant;
		/// <summary>
		/// Rows and columns queued for hiding by Alimenter, later handed to CacherElement by the
		/// caller through the IndexCacher properties.
		/// </summary>
		internal TmrIndexList FIndexCacherLigneList;
		internal TmrIndexList FIndexCacherColonneList;
		/// <summary>
		/// A value of ptPied adds one trailing column (for the row setting) or one trailing row
		/// (for the column setting) that GetLargeur and GetHauteur can exclude. A value of ptTete
		/// shrinks GetLargeurLigne or GetHauteurColonne instead.
		/// </summary>
		internal TPositionTotalType FPositionSparklineLigne;
		internal TPositionTotalType FPositionSparklineColonne;
		/// <summary>
		/// Selects between FTableauColonneVariant and FTableauVariant in SetVariantValue,
		/// CacherElement and LibererTableauVariant.
		/// </summary>
		internal bool FIsTableauParColonne;
		protected internal bool Disposed_;

		/// <summary>
		/// Returns 0 when no break array exists, so callers need no null check.
		/// </summary>
		internal int GetCountRupture()
		{
			int getCountRupture = 0;
			getCountRupture = (FValeurRuptureArray==null ? 0 : FValeurRuptureArray.Length);
			return getCountRupture;
		}

		internal TmrCellule GetCellule(int aIndexLigne, int aIndexColonne)
		{
			TmrCellule getCellule = null;
			getCellule = FaaTableau[aIndexLigne][aIndexColonne];
			return getCellule;
		}

		internal string GetValeurRupture(int aIndex)
		{
			string getValeurRupture = "";
			getValeurRupture = FValeurRuptureArray[aIndex];
			return getValeurRupture;
		}

		internal void SetCellule(int aIndexLigne, int aIndexColonne, TmrCellule Value)
		{
			FaaTableau[aIndexLigne][aIndexColonne] = Value;
		}

		internal void SetValeurRupture(int aIndex, string Value)
		{
			FValeurRuptureArray[aIndex] = Value;
		}

		/// <summary>
		/// Negative counts are clamped to zero for every array. Each array is built as a resize of
		/// the current field, which is still null in a new instance, so nothing is carried over.
		/// Every cell starts null and every variant slot starts as an empty string.
		/// </summary>
		public TmrTableauSimple(TmrOwnerFiltre aReport, int aNbreLigne, int aNbreColonne, int aNbreRupture, TPositionTotalType aPositionSparklineLigne, TPositionTotalType aPositionSparklineColonne, int aLargeurLigne, int aHauteurColonne, bool isTableauParColonne)
		{
			int i = 0;
			int j = 0;
			TmrCellule[] RowVar1 = null;
			TmrCellule[] RowVar2 = null;
			TmrCellule[][] TempVarArray1 = null;
			TmrCellule[][] TempVarArray2 = null;
			TmrCellule[] TempVarArray3 = null;
			string[] TempVarArray4 = null;
			string[] TempVarArray5 = null;
			object[] TempVarArray6 = null;
			object[] TempVarArray7 = null;

			FmrReport = (global::mrReport.TmrReport)aReport;
			FIsTableauParColonne = isTableauParColonne;
			// The target is read once here; QuelTableur is called again in the other methods,
			// which assume it returns the same value for the whole life of the object.
			if((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb))
			{
				FmrFusionList = new mrFusion.TmrFusionList();
			}
			else
			{
				FmrFusionList = null;
			}
			FIndexCacherLigneList = new TmrIndexList();
			FIndexCacherColonneList = new TmrIndexList();
			FPositionSparklineLigne = aPositionSparklineLigne;
			FPositionSparklineColonne = aPositionSparklineColonne;
			FLargeurLigne_ = aLargeurLigne;
			FHauteurColonne_ = aHauteurColonne;
			TempVarArray1 = FaaTableau;
			// The do-while below runs only inside the aNbreLigne > 0 test, because its body
			// executes at least once. Example: 3 rows by 4 columns gives three rows of four null
			// slots.
			TempVarArray2 = new TmrCellule[(aNbreLigne < 0 ? 0 : aNbreLigne)][];
			if( aNbreLigne > 0 )
			{
				if( TempVarArray1 != null )
				{
					int TempVar1;
					TempVar1 = TempVarArray1.Length;
					if( TempVar1 > aNbreLigne )
					{
						TempVar1 = aNbreLigne;
					}
					if( TempVar1 > 0 )
					{
						Array.Copy((Array) TempVarArray1, (Array) TempVarArray2, TempVar1);
					}
				}
				i = 0;
				do
				{
					ref TmrCellule[] TempRefVar1 = ref TempVarArray2[i];
					RowVar1 = TempRefVar1;
					TempVarArray3 = new TmrCellule[(aNbreColonne < 0 ? 0 : aNbreColonne)];
					RowVar2 = TempVarArray3;
					if( aNbreColonne > 0 && RowVar1 != null )
					{
						int TempVar2;
						TempVar2 = RowVar1.Length;
						if( TempVar2 > aNbreColonne )
						{
							TempVar2 = aNbreColonne;
						}
						if( TempVar2 > 0 )
						{
							Array.Copy((Array) RowVar1, (Array) RowVar2, TempVar2);
						}
					}
					TempRefVar1 = TempVarArray3;
					j = i + 1;
					i = j;
				} while( j < aNbreLigne );
			}
			FaaTableau = TempVarArray2;
			TempVarArray4 = FValeurRuptureArray;
			TempVarArray5 = new string[(aNbreRupture < 0 ? 0 : aNbreRupture)];
			if( aNbreRupture > 0 && TempVarArray4 != null )
			{
				int TempVar3;
				TempVar3 = TempVarArray4.Length;
				if( TempVar3 > aNbreRupture )
				{
					TempVar3 = aNbreRupture;
				}
				if( TempVar3 > 0 )
				{
					Array.Copy((Array) TempVarArray4, (Array) TempVarArray5, TempVar3);
				}
			}
			FValeurRuptureArray = TempVarArray5;
			// Explicit clearing of every slot. Fresh arrays are already null, so this only matters
			// if existing rows had been copied in.
			for(j = 0; j < aNbreLigne; j++ )
			{
				for(i = 0; i < aNbreColonne; i++ )
				{
					FaaTableau[j][i] = null;
				}
			}
			switch(mrFormatCellule.Units.mrFormatCellule.QuelTableur())
			{
			case TTableurType.tExcel:
				// Column mode builds one aNbreLigne-by-2 array per column. Only index 0 of the
				// second dimension is initialised and later written by SetVariantValue.
				if( isTableauParColonne )
				{
					TempVarArray6 = FTableauColonneVariant;
					TempVarArray7 = new object[(aNbreColonne < 0 ? 0 : aNbreColonne)];
					if( aNbreColonne > 0 && TempVarArray6 != null )
					{
						int TempVar4;
						TempVar4 = TempVarArray6.Length;
						if( TempVar4 > aNbreColonne )
						{
							TempVar4 = aNbreColonne;
						}
						if( TempVar4 > 0 )
						{
							Array.Copy((Array) TempVarArray6, (Array) TempVarArray7, TempVar4);
						}
					}
					FTableauColonneVariant = TempVarArray7;
					for(i = 0; i < aNbreColonne; i++ )
					{
						FTableauColonneVariant[i] = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, aNbreLigne - 1, 0, 1}, VarTypeVariant);
						for(j = 0; j < aNbreLigne; j++ )
						{
							Borland.Vcl.VariantHelper.set_Items(FTableauColonneVariant[i], new int[]{j, 0}, Borland.Vcl.VariantHelper.op_Implicit(""));
						}
					}
				}
				else
				{
					// With aNbreLigne or aNbreColonne at 0, the upper bound becomes -1, giving an
					// empty dimension.
					FTableauVariant = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, aNbreLigne - 1, 0, aNbreColonne - 1}, VarTypeVariant);
					for(j = 0; j < aNbreLigne; j++ )
					{
						for(i = 0; i < aNbreColonne; i++ )
						{
							Borland.Vcl.VariantHelper.set_Items(FTableauVariant, new int[]{j, i}, Borland.Vcl.VariantHelper.op_Implicit(""));
						}
					}
				}
				break;
			case TTableurType.tOpenOffice:
				// OpenOffice stores the grid transposed, column first; Alimenter swaps its
				// coordinates to match.
				FTableauVariant = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, aNbreColonne - 1, 0, aNbreLigne - 1}, VarTypeVariant);
				for(i = 0; i < aNbreColonne; i++ )
				{
					for(j = 0; j < aNbreLigne; j++ )
					{
						Borland.Vcl.VariantHelper.set_Items(FTableauVariant, new int[]{i, j}, Borland.Vcl.VariantHelper.op_Implicit(""));
					}
				}
				break;
			case TTableurType.tWeb:
				// The web target keeps only the TmrCellule grid; no variant values are written for
				// it.
				FTableauVariant = Borland.Vcl.Units.Variants.Unassigned();
				break;
			}
		}

		/// <summary>
		/// Frees both index lists, the fusion list if present, and every non-null cell, then frees
		/// this object. The fields are set to null, so no other member that reads them should be
		/// used afterwards.
		/// </summary>
		public void Liberer()
		{
			int i = 0;
			int j = 0;

			FIndexCacherLigneList.Liberer();
			FIndexCacherLigneList = null;
			FIndexCacherColonneList.Liberer();
			FIndexCacherColonneList = null;
			if( FmrFusionList != null )
			{
				FmrFusionList.Liberer();
			}
			// The inner bound uses the width of row 0 for every row, matching GetLargeur.
			for(i = 0; i < (FaaTableau == null ? 0 : FaaTableau.Length); i++ )
			{
				for(j = 0; j < (FaaTableau[0] == null ? 0 : FaaTableau[0].Length); j++ )
				{
					if( FaaTableau[i][j] != null )
					{
						FaaTableau[i][j].Free();
					}
				}
			}
			FaaTableau = null;
			Free();
		}

		/// <summary>
		/// Runs its body only once, guarded by Disposed_. It frees the index lists and cells but
		/// keeps the references. Unlike Liberer, it does not free the fusion list or the object
		/// itself.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FIndexCacherLigneList != null)
				{
					FIndexCacherLigneList.Liberer();
				}
				if (FIndexCacherColonneList != null)
				{
					FIndexCacherColonneList.Liberer();
				}
				if (FaaTableau != null)
				{
					for (int i2 = 0; i2 < FaaTableau.Length; i2++)
					{
						for (int j2 = 0; j2 < (FaaTableau[0] == null ? 0 : FaaTableau[0].Length); j2++)
						{
							if (FaaTableau[i2][j2] != null)
							{
								FaaTableau[i2][j2].Free();
							}
						}
					}
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Writes one cell: it adjusts the text, may queue the row or column for hiding, creates
		/// the TmrCellule, and stores a typed value in the variant array for Excel and OpenOffice.
		/// aLigne and aColonne must be inside the constructed grid.
		/// </summary>
		public void Alimenter(int aLigne, int aColonne, string aValeur, TDispositionCelluleType aNature, TmrEnregistrement aEnregistrement, TmrChampReport aChamp, TAlignementIndicateurType aAlignementIndicateur, bool aIsCalculerAlerte)
		{
			IndexPairCapture Position = new IndexPairCapture();
			bool IsValeurPrefixee = false;
			TChampType TempVar3;
			TDispositionCelluleType TempVar9;

			// Position holds the variant coordinates: (row, column) for Excel and web, (column,
			// row) for OpenOffice's transposed array.
			switch( mrFormatCellule.Units.mrFormatCellule.QuelTableur() )
			{
			case TTableurType.tExcel:
				Position.Variable1 = aLigne;
				Position.Variable2 = aColonne;
				break;
			case TTableurType.tOpenOffice:
				Position.Variable1 = aColonne;
				Position.Variable2 = aLigne;
				break;
			default:
				Position.Variable1 = aLigne;
				Position.Variable2 = aColonne;
				break;
			}
			// On Excel, a value that starts with a quote or '=' gets a leading quote. For example,
			// "=A1" is stored as "'=A1", so it is kept as text. Fields whose CalculType is
			// cTableur skip this.
			if( aChamp != null && aChamp.CalculType != TCalculType.cTableur && mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tExcel )
			{
				if( (aValeur == null ? 0 : aValeur.Length) > 0 )
				{
					if( (byte) aValeur[0] == (byte) '\'' || (byte) aValeur[0] == (byte) '=' )
					{
						aValeur = "'" + aValeur;
						IsValeurPrefixee = true;
					}
				}
			}
			// A value equal to cEmpty is stored as a real empty string. A prefixed value is left
			// untouched.
			if( ! IsValeurPrefixee && string.CompareOrdinal(aValeur ?? "", mrConstante.Units.mrConstante.cEmpty) == 0 )
			{
				aValeur = "";
			}
			// Symbol indicator cells that are not included in totals get no text. Depending on the
			// nature and alignment, their whole column or row is queued in the hide lists.
			// Duplicates are allowed here, because CacherElement removes them.
			if( aChamp != null && aChamp.IsSymbole && ! aChamp.IsAlerteInclureTotal && ( aNature == TDispositionCelluleType.rnpIndicateurEcartSupCol ||  aNature == TDispositionCelluleType.rnpIndicateurEcartInfCol ||  aNature == TDispositionCelluleType.rnpIndicateurSupSeuil ||  aNature == TDispositionCelluleType.rnpIndicateurRupSupCol ||  aNature == TDispositionCelluleType.rnpIndicateurRupInfCol ||  aNature == TDispositionCelluleType.rnpIndicateurInfSeuil ||  aNature == TDispositionCelluleType.rnpIndicateurMinLig ||  aNature == TDispositionCelluleType.rnpIndicateurMaxCol ) )
			{
				aValeur = "";
				switch( aNature )
				{
				case TDispositionCelluleType.rnpIndicateurEcartSupCol:
				case TDispositionCelluleType.rnpIndicateurRupSupCol:
					if( aAlignementIndicateur == TAlignementIndicateurType.alCellule )
					{
						FIndexCacherColonneList.Add(new TmrIndex(aColonne));
					}
					break;
				case TDispositionCelluleType.rnpIndicateurEcartInfCol:
				case TDispositionCelluleType.rnpIndicateurRupInfCol:
					if( aAlignementIndicateur == TAlignementIndicateurType.alLigne )
					{
						FIndexCacherLigneList.Add(new TmrIndex(aLigne));
					}
					break;
				case TDispositionCelluleType.rnpIndicateurSupSeuil:
					break;
				case TDispositionCelluleType.rnpIndicateurInfSeuil:
					// Rows are queued for the lower threshold only when no column field is checked
					// in the report.
					if( aAlignementIndicateur == TAlignementIndicateurType.alLigne && ((TmrReport) FmrReport).mrChampColonneList.CountChecked() == 0 )
					{
						FIndexCacherLigneList.Add(new TmrIndex(aLigne));
					}
					break;
				case TDispositionCelluleType.rnpIndicateurMinLig:
					if( aAlignementIndicateur == TAlignementIndicateurType.alCellule && ((TmrReport) FmrReport).mrChampLigneList.CountChecked() == 0 )
					{
						FIndexCacherColonneList.Add(new TmrIndex(aColonne));
					}
					break;
				case TDispositionCelluleType.rnpIndicateurMaxCol:
					if( aAlignementIndicateur == TAlignementIndicateurType.alCellule && ((TmrReport) FmrReport).mrChampLigneList.CountChecked() == 0 )
					{
						FIndexCacherColonneList.Add(new TmrIndex(aColonne));
					}
					else
					{
						if( aAlignementIndicateur == TAlignementIndicateurType.alLigne && ((TmrReport) FmrReport).mrChampColonneList.CountChecked() == 0 )
						{
							FIndexCacherLigneList.Add(new TmrIndex(aLigne));
						}
					}
					break;
				default:
					break;
				}
			}
			// For fields computed by the spreadsheet, only value, code, detail, total and listing
			// natures keep their text; every other nature is blanked.
			if( aChamp != null && aChamp.CalculType == TCalculType.cTableur )
			{
				TempVar9 = aNature;
				if(!((TempVar9 == TDispositionCelluleType.rnpLigneValeur || TempVar9 == TDispositionCelluleType.rnpLigneCodeEdition || TempVar9 == TDispositionCelluleType.rnpDetailValeur || TempVar9 == TDispositionCelluleType.rnpDetailRupture || TempVar9 == TDispositionCelluleType.rnpColonneCodeEdition || TempVar9 == TDispositionCelluleType.rnpColonneTotal || TempVar9 == TDispositionCelluleType.rnpLibelleListing)))
				{
					aValeur = "";
				}
			}
			// A cell that already exists is replaced only by a non-empty value. An empty value
			// therefore never erases a cell written earlier at the same position.
			if( FaaTableau[aLigne][aColonne] == null || string.CompareOrdinal(aValeur ?? "", "") != 0 )
			{
				TempVar3 = ((aChamp == null) ? TChampType.ftmrTexte : aChamp.TypeChampRetour);
				FaaTableau[aLigne][aColonne] = new TmrCellule(aValeur, aNature, aEnregistrement, TempVar3, aChamp);
				// On web, alert calculation is switched on per cell; the variant steps below are
				// skipped for that target.
				if( mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb && aIsCalculerAlerte && aChamp != null )
				{
					FaaTableau[aLigne][aColonne].CalculerAlerteEnabled();
				}
				if( mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb )
				{
					// Without a field, the value is stored as plain text.
					if( aChamp == null )
					{
						SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
					}
					else
					{
						TempVar3 = aChamp.TypeChampRetour;
						switch(TempVar3)
						{
						case TChampType.ftmrTexte:
						case TChampType.ftmrBooleen:
							SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
							break;
						case TChampType.ftmrNumerique:
							// Labels and code cells of a numeric field stay text; only value-type
							// cells are converted.
							if( aNature == TDispositionCelluleType.rnpLigneLibelle || aNature == TDispositionCelluleType.rnpLigneCodeEdition || aNature == TDispositionCelluleType.rnpColonneLibelle || aNature == TDispositionCelluleType.rnpColonneCodeEdition )
							{
								SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
								break;
							}
							try
							{
								if( string.CompareOrdinal(aValeur ?? "", "") == 0 )
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(""));
								}
								else
								{
									// StrToFloat follows the current locale settings. If parsing
									// fails, the catch below stores the original string instead of
									// stopping the fill.
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(Borland.Vcl.Units.SysUtils.StrToFloat(aValeur)));
								}
							}
							catch (Exception E)
							{
								SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
							}
							break;
						case TChampType.ftmrDateTime:
							try
							{
								if( string.CompareOrdinal(aValeur ?? "", "") == 0 )
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(""));
								}
								else
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur)));
								}
							}
							catch (Exception E)
							{
								SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
							}
							break;
						case TChampType.ftmrDate:
							try
							{
								if( string.CompareOrdinal(aValeur ?? "", "") == 0 )
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(""));
								}
								else
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(Borland.Vcl.Units.SysUtils.StrToDate(aValeur)));
								}
							}
							catch (Exception E)
							{
								SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
							}
							break;
						case TChampType.ftmrTime:
							try
							{
								if( string.CompareOrdinal(aValeur ?? "", "") == 0 )
								{
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(""));
								}
								else
								{
									// TimeOf keeps only the time part, so a full date-time string
									// still yields a time value.
									SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(Borland.Vcl.Units.DateUtils.TimeOf(Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur))));
								}
							}
							catch (Exception E)
							{
								SetVariantValue(ref Position, this, Borland.Vcl.VariantHelper.op_Implicit(aValeur));
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the listed rows and columns from the grid and the variant array. Both lists are
		/// sorted and deduplicated in place, so the caller sees them changed.
		/// </summary>
		public void CacherElement(TmrIndexList aIndexCacherLigneList, TmrIndexList aIndexCacherColonneList)
		{
			int i = 0;
			int j = 0;
			int hauteur = 0;
			int largeur = 0;
			int nbreLigne = 0;
			int nbreColonne = 0;
			int decalageLigne = 0;
			int decalageColonne = 0;
			int nbreCopie = 0;
			object nouveauTableauVariant = null;
			object[] nouveauTableauColonneVariant = null;
			object[] tableauColonneVariant = null;
			TmrCellule[][] nouveauTableau = null;
			TmrCellule[] nouvelleLigne = null;

			aIndexCacherLigneList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex));
			aIndexCacherColonneList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex));
			aIndexCacherLigneList.SupprimerDoublon();
			aIndexCacherColonneList.SupprimerDoublon();
			// The sizes include the sparkline row or column, since those are part of the stored
			// arrays.
			hauteur = GetHauteur(true);
			largeur = GetLargeur(true);
			// Example: a height of 5 with hidden rows {1,3} gives nbreLigne 3.
			nbreLigne = hauteur - aIndexCacherLigneList.Count;
			nbreColonne = largeur - aIndexCacherColonneList.Count;
			// New variant arrays are sized to the reduced grid. In column mode, only Excel gets
			// new arrays here.
			if( FIsTableauParColonne )
			{
				if( mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tExcel )
				{
					nouveauTableauColonneVariant = new object[(nbreColonne < 0 ? 0 : nbreColonne)];
					for(j = 0; j < nbreColonne; j++ )
					{
						nouveauTableauColonneVariant[j] = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, nbreLigne - 1, 0, 1}, VarTypeVariant);
					}
				}
			}
			else
			{
				switch(mrFormatCellule.Units.mrFormatCellule.QuelTableur())
				{
				case TTableurType.tExcel:
					nouveauTableauVariant = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, nbreLigne - 1, 0, nbreColonne - 1}, VarTypeVariant);
					break;
				case TTableurType.tOpenOffice:
					nouveauTableauVariant = Borland.Vcl.Units.Variants.VarArrayCreate(new int[]{0, nbreColonne - 1, 0, nbreLigne - 1}, VarTypeVariant);
					break;
				case TTableurType.tWeb:
					nouveauTableauVariant = Borland.Vcl.Units.Variants.Unassigned();
					break;
				}
			}
			// Compacts in place, from low to high indexes. Each destination index is lower than or
			// equal to its source, so no source is overwritten before it is read. The loop runs
			// past nbreLigne but only copies while i < nbreLigne.
			for(i = 0; i < (hauteur + aIndexCacherLigneList.Count); i++ )
			{
				// Skips hidden source rows. With hidden rows {1,3}: i=0 reads row 0, i=1 moves the
				// offset to 1 and reads row 2, and i=2 moves the offset to 2 and reads row 4.
				while( aIndexCacherLigneList.Has(i + decalageLigne) )
				{
					decalageLigne = decalageLigne + 1;
				}
				// The column offset restarts for each row; the same skip is applied to columns.
				decalageColonne = 0;
				for(j = 0; j < (largeur + aIndexCacherColonneList.Count); j++ )
				{
					while( aIndexCacherColonneList.Has(j + decalageColonne) )
					{
						decalageColonne = decalageColonne + 1;
					}
					if( i < nbreLigne && j < nbreColonne )
					{
						FaaTableau[i][j] = FaaTableau[i + decalageLigne][j + decalageColonne];
						if( FIsTableauParColonne )
						{
							switch(mrFormatCellule.Units.mrFormatCellule.QuelTableur())
							{
							case TTableurType.tExcel:
								Borland.Vcl.VariantHelper.set_Items(nouveauTableauColonneVariant[j], new int[]{i, 0}, Borland.Vcl.VariantHelper.get_Items(FTableauColonneVariant[j + decalageColonne], new int[]{i + decalageLigne, 0}));
								break;
							case TTableurType.tOpenOffice:
								Borland.Vcl.VariantHelper.set_Items(nouveauTableauColonneVariant[i], new int[]{j, 0}, Borland.Vcl.VariantHelper.get_Items(FTableauColonneVariant[i + decalageLigne], new int[]{j + decalageColonne, 0}));
								break;
							}
						}
						else
						{
							switch(mrFormatCellule.Units.mrFormatCellule.QuelTableur())
							{
							case TTableurType.tExcel:
								Borland.Vcl.VariantHelper.set_Items(nouveauTableauVariant, new int[]{i, j}, Borland.Vcl.VariantHelper.get_Items(FTableauVariant, new int[]{i + decalageLigne, j + decalageColonne}));
								break;
							case TTableurType.tOpenOffice:
								Borland.Vcl.VariantHelper.set_Items(nouveauTableauVariant, new int[]{j, i}, Borland.Vcl.VariantHelper.get_Items(FTableauVariant, new int[]{j + decalageColonne, i + decalageLigne}));
								break;
							}
						}
					}
				}
			}
			// After the loops, the offsets equal the number of hidden indexes that were reached,
			// and they set the new array size. Each kept row is copied, truncated to the new
			// width.
			nouveauTableau = new TmrCellule[(hauteur - decalageLigne < 0 ? 0 : (hauteur - decalageLigne))][];
			for(i = 0; i < (hauteur - decalageLigne); i++ )
			{
				nouvelleLigne = new TmrCellule[(largeur - decalageColonne < 0 ? 0 : (largeur - decalageColonne))];
				if( FaaTableau[i] != null )
				{
					nbreCopie = Math.Min(FaaTableau[i].Length, nouvelleLigne.Length);
					if( nbreCopie > 0 )
					{
						Array.Copy((Array) FaaTableau[i], (Array) nouvelleLigne, nbreCopie);
					}
				}
				nouveauTableau[i] = nouvelleLigne;
			}
			FaaTableau = nouveauTableau;
			// Without web, the new variant array replaces the old one. In column mode, the array
			// of column slots is first truncated by the column offset, then filled with the
			// rebuilt columns.
			if( mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb )
			{
				if( FIsTableauParColonne )
				{
					nbreCopie = (FTableauColonneVariant == null ? 0 : FTableauColonneVariant.Length) - decalageColonne;
					tableauColonneVariant = new object[(nbreCopie < 0 ? 0 : nbreCopie)];
					if( FTableauColonneVariant != null && nbreCopie > 0 )
					{
						Array.Copy((Array) FTableauColonneVariant, (Array) tableauColonneVariant, nbreCopie);
					}
					FTableauColonneVariant = tableauColonneVariant;
					for(j = 0; j < (nouveauTableauColonneVariant == null ? 0 : nouveauTableauColonneVariant.Length); j++ )
					{
						FTableauColonneVariant[j] = nouveauTableauColonneVariant[j];
					}
				}
				else
				{
					FTableauVariant = nouveauTableauVariant;
				}
			}
		}

		/// <summary>
		/// Width is read from row 0, so the grid must have at least one row. Passing false drops a
		/// trailing sparkline column when it sits at ptPied.
		/// </summary>
		public int GetLargeur(bool aIsAvecSparkline)
		{
			int getLargeur = 0;
			getLargeur = (FaaTableau[0] == null ? 0 : FaaTableau[0].Length);
			if( ! aIsAvecSparkline && FPositionSparklineLigne == TPositionTotalType.ptPied )
			{
				getLargeur = getLargeur - 1;
			}
			return getLargeur;
		}

		/// <summary>
		/// Returns 0 when the grid is null. Passing false drops a trailing sparkline row when it
		/// sits at ptPied.
		/// </summary>
		public int GetHauteur(bool aIsAvecSparkline)
		{
			int getHauteur = 0;
			getHauteur = (FaaTableau == null ? 0 : FaaTableau.Length);
			if( ! aIsAvecSparkline && FPositionSparklineColonne == TPositionTotalType.ptPied )
			{
				getHauteur = getHauteur - 1;
			}
			return getHauteur;
		}

		/// <summary>
		/// Returns the stored row-header width, one less when false is passed and the row sparkline
		/// is at ptTete.
		/// </summary>
		public int GetLargeurLigne(bool aIsAvecSparkline)
		{
			int getLargeurLigne = 0;
			getLargeurLigne = FLargeurLigne_;
			if( ! aIsAvecSparkline && FPositionSparklineLigne == TPositionTotalType.ptTete )
			{
				getLargeurLigne = getLargeurLigne - 1;
			}
			return getLargeurLigne;
		}

		public int GetHauteurColonne(bool aIsAvecSparkline)
		{
			int getHauteurColonne = 0;
			getHauteurColonne = FHauteurColonne_;
			if( ! aIsAvecSparkline && FPositionSparklineColonne == TPositionTotalType.ptTete )
			{
				getHauteurColonne = getHauteurColonne - 1;
			}
			return getHauteurColonne;
		}

		/// <summary>
		/// Both decrement methods change only the stored header sizes, not the arrays. Nothing
		/// stops the values from going below zero.
		/// </summary>
		public void DecrementerLargeurLigne()
		{
			FLargeurLigne_ = FLargeurLigne_ - 1;
		}

		public void DecrementerHauteurColonne()
		{
			FHauteurColonne_ = FHauteurColonne_ - 1;
		}

		/// <summary>
		/// Valid only in column mode on Excel; otherwise FTableauColonneVariant is null.
		/// </summary>
		public object GetColonneVariant(int numeroColonne)
		{
			object getColonneVariant = null;
			getColonneVariant = FTableauColonneVariant[numeroColonne];
			return getColonneVariant;
		}

		/// <summary>
		/// Clears the whole-grid variant to free its memory. In column mode it does nothing; use
		/// LibererColonne for each column instead.
		/// </summary>
		public void LibererTableauVariant()
		{
			if( ! FIsTableauParColonne )
			{
				Borland.Vcl.Units.Variants.VarClear(ref FTableauVariant);
				FTableauVariant = Borland.Vcl.Units.Variants.Unassigned();
			}
		}

		/// <summary>
		/// Clears one column's variant array and leaves its slot Unassigned; later reads of that
		/// column through GetColonneVariant get the empty value.
		/// </summary>
		public void LibererColonne(int indexColonne)
		{
			Borland.Vcl.Units.Variants.VarClear(ref FTableauColonneVariant[indexColonne]);
			FTableauColonneVariant[indexColonne] = Borland.Vcl.Units.Variants.Unassigned();
		}

		/// <summary>
		/// Exposed as Cellule to other .NET languages. No bounds are checked beyond the array's
		/// own.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Cellule")]
		[Browsable(false)]
		public TmrCellule this[int aIndexLigne, int aIndexColonne]
		{
			get
			{
				return GetCellule(aIndexLigne, aIndexColonne);
			}

			set
			{
				SetCellule(aIndexLigne, aIndexColonne, value);
			}
		}
		public string get_ValeurRupture(int aIndex)
		{
			return GetValeurRupture(aIndex);
		}

		public void set_ValeurRupture(int aIndex, string Value)
		{
			SetValeurRupture(aIndex, Value);
		}

		/// <summary>
		/// Null unless the target is tWeb.
		/// </summary>
		[Browsable(false)]
		public mrFusion.TmrFusionList mrFusionList
		{
			get
			{
				return FmrFusionList;
			}

		}
		[Browsable(false)]
		public int CountRupture
		{
			get
			{
				return GetCountRupture();
			}

		}
		[Browsable(false)]
		public int CountIndicateurEnLigneVisible
		{
			get
			{
				return FCountIndicateurEnLigneVisible;
			}

			set
			{
				FCountIndicateurEnLigneVisible = value;
			}
		}
		[Browsable(false)]
		public int CountIndicateurEnLigneTotal
		{
			get
			{
				return FCountIndicateurEnLigneTotal;
			}

			set
			{
				FCountIndicateurEnLigneTotal = value;
			}
		}
		[Browsable(false)]
		public int CountIndicateurEnColonneVisible
		{
			get
			{
				return FCountIndicateurEnColonneVisible;
			}

			set
			{
				FCountIndicateurEnColonneVisible = value;
			}
		}
		[Browsable(false)]
		public int CountIndicateurEnColonneTotal
		{
			get
			{
				return FCountIndicateurEnColonneTotal;
			}

			set
			{
				FCountIndicateurEnColonneTotal = value;
			}
		}
		/// <summary>
		/// Its shape depends on the target and mode, as described at the field.
		/// </summary>
		[Browsable(false)]
		public object TableauVariant
		{
			get
			{
				return FTableauVariant;
			}

		}
		/// <summary>
		/// The setters replace the lists that Alimenter fills. Liberer and Dispose then free
		/// whichever list is assigned at that time.
		/// </summary>
		[Browsable(false)]
		public TmrIndexList IndexCacherLigneList
		{
			get
			{
				return FIndexCacherLigneList;
			}

			set
			{
				FIndexCacherLigneList = value;
			}
		}
		[Browsable(false)]
		public TmrIndexList IndexCacherColonneList
		{
			get
			{
				return FIndexCacherColonneList;
			}

			set
			{
				FIndexCacherColonneList = value;
			}
		}

		/// <summary>
		/// Liberer calls this last, after its own cleanup.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		/// <summary>
		/// In column mode, Variable2 picks the column array and Variable1 the row in it, with the
		/// second index fixed at 0. Otherwise the pair indexes FTableauVariant directly, already
		/// swapped for OpenOffice by Alimenter.
		/// </summary>
		private static void SetVariantValue(ref IndexPairCapture aPosition, TmrTableauSimple Self, object Valeur)
		{
			if( Self.FIsTableauParColonne )
			{
				Borland.Vcl.VariantHelper.set_Items(Self.FTableauColonneVariant[aPosition.Variable2], new int[]{aPosition.Variable1, 0}, Valeur);
			}
			else
			{
				Borland.Vcl.VariantHelper.set_Items(Self.FTableauVariant, new int[]{aPosition.Variable1, aPosition.Variable2}, Valeur);
			}
		}
	}
}
