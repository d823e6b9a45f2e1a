using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
namespace mrReport
{
	[Borland.Delphi.TUnitNameAttribute("mrReport")] 
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Converts the decimal separators in numeric text to the form the target needs. Text that
		/// is null or empty comes back as it is.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)] 
		public static string ClassChangerSeparateurDecimal(TmrReport.ReportContext Self, string aTexte, mrConstante.TCalculType aCalculType, bool aIsFormule)
		{
			// Z, Y and x drive a 1-based scan over the text. Y is raised to Length + 1 so the
			// do/while stops after the last character.
			int Z = 0;
			int Y = 0;
			int x = 0;
			string Result = aTexte;
			if (!string.IsNullOrEmpty(Result))
			{
				Z = 1;
				Y = Result.Length;
				x = Z;
				if (Y >= x)
				{
					Y = (Y + 1);
					do
					{
						// Each character is cut to its low byte before it is compared. Space, '%',
						// ',' and '.' are always allowed.
						switch ((char)(byte)Result[x - 1])
						{
							 case ' ' : 
							  break;
							 case '%' : 
							  break;
							 case ',' : 
							  break;
							 case '.' : 
							  break;
							 default : 
							  // Any other character that is not a digit ('0'..'9'; ':' is the next
							  // code after '9') and is not the current format separator or the
							  // first character of the mask separator ends the method with the
							  // text untouched. So "SUM(A1)" or "12 kg" is never converted, while
							  // "1 234,5 %" goes on to the conversion step.
							  if ((((char)(byte)Result[x - 1]) < '0' || ((char)(byte)Result[x - 1]) >= ':') && (Result[x - 1].ToString() != mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator() && Result[x - 1] != mrMasque.Units.mrMasque.mrMasque_DecimalSeparator[0])) return Result; 
							  break;
						}
						x = (x + 1);
					}
					while (x != Y);
				}
				// A calculation type with no case below returns the scanned text unchanged.
				switch (aCalculType) {
					 // For database queries every separator becomes '.'. The flags are an empty
					 // set, so each StringReplace changes only the first match. For example, "1,5"
					 // becomes "1.5", and in "1,2,3" only the first comma changes.
					 case mrConstante.TCalculType.cBDD : 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", ".", default(Borland.Vcl.TReplaceFlags)); 
					  // This runs after the comma step, so on a locale whose separator is ','
					  // there is nothing left for it to match in "1,5".
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), ".", default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(Borland.Vcl.TReplaceFlags)); 
					  break;
					 // Spreadsheet output uses '.' inside formulas and the current format
					 // separator in cell values.
					 case mrConstante.TCalculType.cTableur : 
					  if (aIsFormule) {
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", ".", default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), ".", default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(Borland.Vcl.TReplaceFlags));
					  }
					  else {
						  // The order matters. When the locale separator is '.', the comma first
						  // becomes '.', and the next line then swaps '.' for '.', which changes
						  // nothing.
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags));
					  }
					  break;
					 // Internal calculation brings ',', '.' and the locale separator to the mask
					 // separator. Each step again replaces only the first match.
					 case mrConstante.TCalculType.cInterne : 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ".", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Pulls the zone name out of a tag such as "{Name:Ventes}". It returns "" when "{Name:" or
		/// "}" is absent.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)] 
		public static string ClassRecupererNomZone(TmrReport.ReportContext Self, string aZone)
		{
			int x = 0;
			int y = 0;
			int Z = 0;
			int Y = 0;
			string Result = "";
			Result = "";
			// Pos is 1-based, returns 0 when the text is not found, and is case-sensitive, so
			// "{name:" is not found here.
			x = Borland.Delphi.Units.System.Pos("{Name:", aZone);
			// This takes the first '}' anywhere in the text, even one that comes before "{Name:".
			// In that case the count below is negative and MidStr yields "".
			y = Borland.Delphi.Units.System.Pos("}", aZone);
			if ((x != 0) && (y != 0))
			{
				// Z skips the '{'. Y runs from 'N' up to just before the '}'. For "{Name:Ventes}":
				// x = 1, y = 13, Z = 2, Y = 11, giving "Name:Ventes".
				Z = (x + 1);
				Y = (y - x - 1);
				// The flag value 3 is rfReplaceAll plus rfIgnoreCase. After the trim, every
				// "name:" in any case is removed, so "Name:Ventes" becomes "Ventes".
				Result = Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.Trim(Borland.Vcl.Units.StrUtils.MidStr(aZone, Z, Y)), "name:", "", (Borland.Vcl.TReplaceFlags)3);
			}
			return Result;
		}
		
		/// <summary>
		/// Default indexer, exposed to other .NET languages as mrFormatReportArray. Every read goes
		/// through GetFormatReport.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute("mrFormatReportArray"), 
		System.ComponentModel.BrowsableAttribute(false)] 
		public mrFormatCellule.TmrFormatCellule this[mrFormatCellule.TDispositionCelluleType aDispositionCellule]
		{
			get
			{
				mrFormatCellule.TmrFormatCellule Result = GetFormatReport(aDispositionCellule);
				return Result;
			}
			
		}
		
		/// <summary>
		/// get/set pairs for the indexed property TotalLigneArray, keyed by aggregation type. They
		/// forward to GetTotalLigne and SetTotalLigne.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_TotalLigneArray(mrConstante.TAgregationType aAgregation)
		{
			bool Result = GetTotalLigne(aAgregation);
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_TotalLigneArray(mrConstante.TAgregationType aAgregation,[System.Runtime.InteropServices.InAttribute] bool Value)
		{
			SetTotalLigne(aAgregation, Value);
		}
		
		/// <summary>
		/// get/set pairs for the indexed property TotalColonneArray, keyed by aggregation type.
		/// They forward to GetTotalColonne and SetTotalColonne.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_TotalColonneArray(mrConstante.TAgregationType aAgregation)
		{
			bool Result = GetTotalColonne(aAgregation);
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_TotalColonneArray(mrConstante.TAgregationType aAgregation,[System.Runtime.InteropServices.InAttribute] bool Value)
		{
			SetTotalColonne(aAgregation, Value);
		}
		
		/// <summary>
		/// Read-only. It returns the list object this report holds, not a copy, so changes made by
		/// callers show up here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public Borland.Vcl.TStringList NomZoneListingList
		{
			get
			{
				Borland.Vcl.TStringList Result = default(Borland.Vcl.TStringList);
				Result = FNomZoneListingList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Computed on every read by GetCountTotalLigne. It is not a stored count.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public int CountTotalLigne
		{
			get
			{
				int Result = 0;
				Result = GetCountTotalLigne();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Computed on every read by GetCountTotalColonne. It is not a stored count.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public int CountTotalColonne
		{
			get
			{
				int Result = 0;
				Result = GetCountTotalColonne();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only. The row engine can be replaced only from inside the class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurLigne
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurLigne;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only. The column engine can be replaced only from inside the class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurColonne
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurColonne;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurEC
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurEC;
				return Result;
			}
			set
			{
				FmrMoteurEC = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrSecondMoteur
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrSecondMoteur;
				return Result;
			}
			set
			{
				FmrSecondMoteur = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrChampReport.TPodium PodiumTri
		{
			get
			{
				mrChampReport.TPodium Result = FPodiumTri;
				return Result;
			}
			set
			{
				FPodiumTri = value;
			}
		}
		
		/// <summary>
		/// Read-only reference to the list held by this report.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrEnregistrementList mrGlobaleEnregistrementList
		{
			get
			{
				mrMoteurDimension.TmrEnregistrementList Result = FmrGlobaleEnregistrementList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only reference to the subtotal list held by this report.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrEnregistrementList mrEnregistrementSousTotauxList
		{
			get
			{
				mrMoteurDimension.TmrEnregistrementList Result = FmrEnregistrementSousTotauxList;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool HasZoneReport
		{
			get
			{
				bool Result = false;
				Result = FHasZoneReport;
				return Result;
			}
			set
			{
				FHasZoneReport = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public string NomZoneReport
		{
			get
			{
				string Result = "";
				Result = FNomZoneReport;
				return Result;
			}
			set
			{
				FNomZoneReport = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsFixerLigne
		{
			get
			{
				bool Result = false;
				Result = FIsFixerLigne;
				return Result;
			}
			set
			{
				FIsFixerLigne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsFixerColonne
		{
			get
			{
				bool Result = false;
				Result = FIsFixerColonne;
				return Result;
			}
			set
			{
				FIsFixerColonne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrNoeudFixerV4 mrFixerLigne
		{
			get
			{
				mrMoteurDimension.TmrNoeudFixerV4 Result = FmrFixerLigne;
				return Result;
			}
			set
			{
				FmrFixerLigne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrNoeudFixerV4 mrFixerColonne
		{
			get
			{
				mrMoteurDimension.TmrNoeudFixerV4 Result = FmrFixerColonne;
				return Result;
			}
			set
			{
				FmrFixerColonne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public string IncompatibiliteWebPermanente
		{
			get
			{
				string Result = "";
				Result = FIncompatibiliteWebPermanente;
				return Result;
			}
			set
			{
				FIncompatibiliteWebPermanente = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsIncompatibiliteDetectee
		{
			get
			{
				bool Result = false;
				Result = FIsIncompatibiliteDetectee;
				return Result;
			}
			set
			{
				FIsIncompatibiliteDetectee = value;
			}
		}
		
		/// <summary>
		/// Writes go through SetIsLoaded, while reads return the field directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsLoaded
		{
			get
			{
				bool Result = false;
				Result = FIsLoaded;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetIsLoaded(value);
			}
		}
		
		/// <summary>
		/// Writes go through SetEtatType, so a change of report type may do more than store the
		/// value. Reads return the field.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TReportType EtatType
		{
			get
			{
				mrConstante.TReportType Result = mrConstante.TReportType.EnTableau;
				Result = FEtatType;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetEtatType(value);
			}
		}
		
		/// <summary>
		/// Read-only. The title list belongs to this report.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrTitre.TmrTitreList mrTitreList
		{
			get
			{
				mrTitre.TmrTitreList Result = FmrTitreList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Writes go through SetIsVider rather than setting the field directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsVider
		{
			get
			{
				bool Result = false;
				Result = FIsVider;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetIsVider(value);
			}
		}
		
		/// <summary>
		/// Writes go through SetmrModele. Reads return the field.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrModele.TmrModele mrModele
		{
			get
			{
				mrModele.TmrModele Result = FmrModele;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrModele(value);
			}
		}
		
		/// <summary>
		/// Stored as given. NomDossierDiffuse is a separate field, and setting one does not update
		/// the other here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrDossierDiffuse.TmrDossierDiffuse mrDossierDiffuse
		{
			get
			{
				mrDossierDiffuse.TmrDossierDiffuse Result = FmrDossierDiffuse;
				return Result;
			}
			set
			{
				FmrDossierDiffuse = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string NomDossierDiffuse
		{
			get
			{
				string Result = "";
				Result = FNomDossierDiffuse;
				return Result;
			}
			set
			{
				FNomDossierDiffuse = value;
			}
		}
		
		/// <summary>
		/// Both get and set go through helper methods, so the object returned need not be the one
		/// assigned.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrFiltreReport.TmrFiltreReportGroupe mrFiltreWhere
		{
			get
			{
				mrFiltreReport.TmrFiltreReportGroupe Result = GetmrFiltreWhere();
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrFiltreWhere(value);
			}
		}
		
		/// <summary>
		/// Both get and set go through helper methods, so the object returned need not be the one
		/// assigned.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrFiltreReport.TmrFiltreReportGroupe mrFiltreHaving
		{
			get
			{
				mrFiltreReport.TmrFiltreReportGroupe Result = GetmrFiltreHaving();
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrFiltreHaving(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAlignementIndicateurType AlignementIndicateurCellule
		{
			get
			{
				mrConstante.TAlignementIndicateurType Result = FAlignementIndicateurCellule;
				return Result;
			}
			set
			{
				FAlignementIndicateurCellule = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAlignementIndicateurType AlignementIndicateurTableau
		{
			get
			{
				mrConstante.TAlignementIndicateurType Result = FAlignementIndicateurTableau;
				return Result;
			}
			set
			{
				FAlignementIndicateurTableau = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsPositionIndicateurAmont__
		{
			get
			{
				bool Result = false;
				Result = FIsPositionIndicateurAmont__;
				return Result;
			}
			set
			{
				FIsPositionIndicateurAmont__ = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsComboDansRequete
		{
			get
			{
				bool Result = false;
				Result = FIsComboDansRequete;
				return Result;
			}
			set
			{
				FIsComboDansRequete = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleLigne
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleLigne;
				return Result;
			}
			set
			{
				FIsAfficheLibelleLigne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleColonne
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleColonne;
				return Result;
			}
			set
			{
				FIsAfficheLibelleColonne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleIndicateur
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleIndicateur;
				return Result;
			}
			set
			{
				FIsAfficheLibelleIndicateur = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleListing
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleListing;
				return Result;
			}
			set
			{
				FIsAfficheLibelleListing = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsFormatZebre
		{
			get
			{
				bool Result = false;
				Result = FIsFormatZebre;
				return Result;
			}
			set
			{
				FIsFormatZebre = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsListeAvecMacro
		{
			get
			{
				bool Result = false;
				Result = FIsListeAvecMacro;
				return Result;
			}
			set
			{
				FIsListeAvecMacro = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsForcerCalcul
		{
			get
			{
				bool Result = false;
				Result = FIsForcerCalcul;
				return Result;
			}
			set
			{
				FIsForcerCalcul = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsImportClasseur
		{
			get
			{
				bool Result = false;
				Result = FIsImportClasseur;
				return Result;
			}
			set
			{
				FIsImportClasseur = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string NomGraphe
		{
			get
			{
				string Result = "";
				Result = FNomGraphe;
				return Result;
			}
			set
			{
				FNomGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsExecuterAvecGraphe
		{
			get
			{
				bool Result = false;
				Result = FIsExecuterAvecGraphe;
				return Result;
			}
			set
			{
				FIsExecuterAvecGraphe = value;
			}
		}
		
		/// <summary>
		/// Read-only value computed by GetIsExecuterAvecGrapheExecution. It is separate from the
		/// stored IsExecuterAvecGraphe flag.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsExecuterAvecGrapheExecution
		{
			get
			{
				bool Result = false;
				Result = GetIsExecuterAvecGrapheExecution();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TitreGraphe
		{
			get
			{
				string Result = "";
				Result = FTitreGraphe;
				return Result;
			}
			set
			{
				FTitreGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAbscisseGrapheType AbscisseGraphe
		{
			get
			{
				mrConstante.TAbscisseGrapheType Result = FAbscisseGraphe;
				return Result;
			}
			set
			{
				FAbscisseGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrapheSansSsTotaux
		{
			get
			{
				bool Result = false;
				Result = FIsGrapheSansSsTotaux;
				return Result;
			}
			set
			{
				FIsGrapheSansSsTotaux = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int HauteurGraphe
		{
			get
			{
				int Result = 0;
				Result = FHauteurGraphe;
				return Result;
			}
			set
			{
				FHauteurGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int LargeurGraphe
		{
			get
			{
				int Result = 0;
				Result = FLargeurGraphe;
				return Result;
			}
			set
			{
				FLargeurGraphe = value;
			}
		}
		
		/// <summary>
		/// Reads go through GetTypeGraphique while writes store FTypeGraphique directly, so a read
		/// can differ from the value just written.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TGraphiqueType TypeGraphique
		{
			get
			{
				mrConstante.TGraphiqueType Result = mrConstante.TGraphiqueType.Aucun;
				Result = GetTypeGraphique();
				return Result;
			}
			set
			{
				FTypeGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TGraphiqueSousType SousTypeGraphique
		{
			get
			{
				mrConstante.TGraphiqueSousType Result = mrConstante.TGraphiqueSousType.Standard;
				Result = FSousTypeGraphique;
				return Result;
			}
			set
			{
				FSousTypeGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGraphique3D
		{
			get
			{
				bool Result = false;
				Result = FIsGraphique3D;
				return Result;
			}
			set
			{
				FIsGraphique3D = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLegende
		{
			get
			{
				bool Result = false;
				Result = FIsLegende;
				return Result;
			}
			set
			{
				FIsLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAnimerGraphique
		{
			get
			{
				bool Result = false;
				Result = FIsAnimerGraphique;
				return Result;
			}
			set
			{
				FIsAnimerGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherMarqueurCourbe
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherMarqueurCourbe;
				return Result;
			}
			set
			{
				FIsAfficherMarqueurCourbe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public Borland.Vcl.TColor CouleurFondGraphique
		{
			get
			{
				Borland.Vcl.TColor Result = default(Borland.Vcl.TColor);
				Result = FCouleurFondGraphique;
				return Result;
			}
			set
			{
				FCouleurFondGraphique = value;
			}
		}
		
		/// <summary>
		/// Derived on each read from GetCouleurFondGraphiqueHTML. It has no setter, so change
		/// CouleurFondGraphique instead.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondGraphiqueHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondGraphiqueHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeurGraphique
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherValeurGraphique;
				return Result;
			}
			set
			{
				FIsAfficherValeurGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeursCamembertPourcentage
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherValeursCamembertPourcentage;
				return Result;
			}
			set
			{
				FIsAfficherValeursCamembertPourcentage = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibellesCamembert
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibellesCamembert;
				return Result;
			}
			set
			{
				FIsAfficherLibellesCamembert = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherPourcentInfobulle
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherPourcentInfobulle;
				return Result;
			}
			set
			{
				FIsAfficherPourcentInfobulle = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TPositionLegendeType PositionLegende
		{
			get
			{
				mrConstante.TPositionLegendeType Result = mrConstante.TPositionLegendeType.Gauche;
				Result = FPositionLegende;
				return Result;
			}
			set
			{
				FPositionLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleLegende
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleLegende;
				return Result;
			}
			set
			{
				FIsAfficherLibelleLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleAbscisse
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleAbscisse;
				return Result;
			}
			set
			{
				FIsAfficherLibelleAbscisse = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleOrdonnee
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleOrdonnee;
				return Result;
			}
			set
			{
				FIsAfficherLibelleOrdonnee = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int NombreAbscisseAffiche
		{
			get
			{
				int Result = 0;
				Result = FNombreAbscisseAffiche;
				return Result;
			}
			set
			{
				FNombreAbscisseAffiche = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleValeurBasseJauge
		{
			get
			{
				string Result = "";
				Result = FLibelleValeurBasseJauge;
				return Result;
			}
			set
			{
				FLibelleValeurBasseJauge = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleValeurHauteJauge
		{
			get
			{
				string Result = "";
				Result = FLibelleValeurHauteJauge;
				return Result;
			}
			set
			{
				FLibelleValeurHauteJauge = value;
			}
		}
		
		/// <summary>
		/// Kept as text rather than a number. Any parsing happens elsewhere.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurMinOrdonnee
		{
			get
			{
				string Result = "";
				Result = FValeurMinOrdonnee;
				return Result;
			}
			set
			{
				FValeurMinOrdonnee = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurMaxOrdonnee
		{
			get
			{
				string Result = "";
				Result = FValeurMaxOrdonnee;
				return Result;
			}
			set
			{
				FValeurMaxOrdonnee = value;
			}
		}
		
		/// <summary>
		/// Read-only reference to this report's colour list.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrCouleur.TmrCouleurList CouleurList
		{
			get
			{
				mrCouleur.TmrCouleurList Result = FCouleurList;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TDimensionGraphiqueType HauteurType
		{
			get
			{
				mrConstante.TDimensionGraphiqueType Result = mrConstante.TDimensionGraphiqueType.Pixel;
				Result = FHauteurType;
				return Result;
			}
			set
			{
				FHauteurType = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TDimensionGraphiqueType LargeurType
		{
			get
			{
				mrConstante.TDimensionGraphiqueType Result = mrConstante.TDimensionGraphiqueType.Pixel;
				Result = FLargeurType;
				return Result;
			}
			set
			{
				FLargeurType = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsCourbeCible
		{
			get
			{
				bool Result = false;
				Result = FIsCourbeCible;
				return Result;
			}
			set
			{
				FIsCourbeCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public Borland.Vcl.TColor CouleurCible
		{
			get
			{
				Borland.Vcl.TColor Result = default(Borland.Vcl.TColor);
				Result = FCouleurCible;
				return Result;
			}
			set
			{
				FCouleurCible = value;
			}
		}
		
		/// <summary>
		/// Derived on each read from GetCouleurCourbeCibleHTML. It has no setter, so change
		/// CouleurCible instead.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurCibleHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurCourbeCibleHTML();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Kept as text, like the axis limits.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurCible
		{
			get
			{
				string Result = "";
				Result = FValeurCible;
				return Result;
			}
			set
			{
				FValeurCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleCible
		{
			get
			{
				string Result = "";
				Result = FLibelleCible;
				return Result;
			}
			set
			{
				FLibelleCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGraphiqueRougeEtVert
		{
			get
			{
				bool Result = false;
				Result = FIsGraphiqueRougeEtVert;
				return Result;
			}
			set
			{
				FIsGraphiqueRougeEtVert = value;
			}
		}
		
		/// <summary>
		/// This property and the read-only ones after it are computed by their Get methods on each
		/// read. None of them can be set through this class's properties.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsForcerMiseEchelle
		{
			get
			{
				bool Result = false;
				Result = GetIsForcerMiseEchelle();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsUtiliser3D
		{
			get
			{
				bool Result = false;
				Result = GetIsUtiliser3D();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsOmbrage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int AlphaZoneTracage
		{
			get
			{
				int Result = 0;
				Result = GetAlphaZoneTracage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurBordureHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurBordureHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondJaugeHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondJaugeHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceJauge
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeurJauge
		{
			get
			{
				bool Result = false;
				Result = GetIsAfficherValeurJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int PositionValeurJauge
		{
			get
			{
				int Result = 0;
				Result = GetPositionValeurJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherBordurePoint
		{
			get
			{
				bool Result = false;
				Result = GetIsAfficherBordurePoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurBordurePointHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurBordurePointHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsPrendreEnCompteEpaisseur
		{
			get
			{
				bool Result = false;
				Result = GetIsPrendreEnCompteEpaisseur();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int EpaisseurBordurePoint
		{
			get
			{
				int Result = 0;
				Result = GetEpaisseurBordurePoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsEffetSurvolPoint
		{
			get
			{
				bool Result = false;
				Result = GetIsEffetSurvolPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceSurvolPoint
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceSurvolPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGradientPoint
		{
			get
			{
				bool Result = false;
				Result = GetIsGradientPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondPointValeurHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondPointValeurHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceFondPointValeur
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceFondPointValeur();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string EffetLegendeSurbrillance
		{
			get
			{
				string Result = "";
				Result = GetEffetLegendeSurbrillance();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int LegendeBordureAlpha
		{
			get
			{
				int Result = 0;
				Result = GetLegendeBordureAlpha();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLegendeOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsLegendeOmbrage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int YLargeur
		{
			get
			{
				int Result = 0;
				Result = GetYLargeur();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurFondHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurFondHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurBordureHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurBordureHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurTexteHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurTexteHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TooltipTransparence
		{
			get
			{
				int Result = 0;
				Result = GetTooltipTransparence();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsTooltipOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsTooltipOmbrage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrilleVAlterned
		{
			get
			{
				bool Result = false;
				Result = GetIsGrilleVAlterned();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrilleHAlterned
		{
			get
			{
				bool Result = false;
				Result = GetIsGrilleHAlterned();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLignePointage
		{
			get
			{
				bool Result = false;
				Result = GetIsLignePointage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurLignePointageHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurLignePointageHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsBordureGrille
		{
			get
			{
				bool Result = false;
				Result = GetIsBordureGrille();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int NbGraduationPrincipale
		{
			get
			{
				int Result = 0;
				Result = GetNbGraduationPrincipale();
				return Result;
			}
			
		}
	}
}
