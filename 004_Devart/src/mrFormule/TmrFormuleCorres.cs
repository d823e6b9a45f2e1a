/*
 * Evaluates a lookup formula of the form name(expression;table name) that maps an expression's
 * value to text through a correspondence table of the enclosing project. ClassConstruireFormule
 * parses the text and builds the first argument as the sub-formula FElement1. The second argument
 * must be a text constant naming a table. The table is loaded, its keys are copied into the sorted
 * FNameList, and each key's value goes into FValueList at the same index. ResultatTexte then turns
 * each row's key into a string, looks it up in FNameList, and returns the value at that index or
 * FValeurParDefaut.
 */
using System;
using System.ComponentModel;
namespace mrFormule
{
	[Borland.Delphi.TUnitName("mrFormule")]
	public partial class TmrFormuleCorres : TmrFormule
	{
		/// <summary>
		/// The table found by name at construction and loaded there if it was not already.
		/// </summary>
		protected internal mrTableCorres.TmrTableCorres FmrTableCorres;

		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Vcl.TStringList FNameList;
		/// <summary>
		/// Returned when the key is not found in FNameList, copied from the table at construction.
		/// </summary>
		protected internal string FValeurParDefaut;
		/// <summary>
		/// FValueList[i] holds the table's value for FNameList[i]; the two lists must keep the same
		/// order for ResultatTexte to pair them.
		/// </summary>
		protected internal global::Borland.Vcl.TStringList FValueList;

		internal override mrConstante.TChampType GetTypeRetour()
		{
			// The result is text whatever type the first argument returns.
			mrConstante.TChampType Result = mrConstante.TChampType.ftmrTexte;
			return Result;
		}
		public TmrFormuleCorres(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FType = TmrTypeFormule.mrCorres;
		}
		public static TmrFormuleCorres ClassConstruireFormule(TmrFormuleCorres.CorresFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			TmrFormuleCorres Result = Self.CreateInstance(aOwner) as TmrFormuleCorres;
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			int i = 0;
			int iFBD = 0;
			mrComponent.TmrComponent tmp = null;
			int debutFBD = 0;
			int finFBD = 0;
			string sF = "";
			object[] tempvar;
			mrFormule.TmrFormule tmp_2 = null;
			string sNom = "";
			int kFBD = 0;
			object[] tempvar_2;
			// Positions are 1-based and -1 means not found; e.g. for "F(a;b)" the '(' is at 2 and
			// the ')' at 6, so sF below is CopyTexte(text, 3, 3) = "a;b".
			iFBD = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
			if (iFBD == -1)
			{
				string tmp_3 = mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction;
				tempvar = new object[1];
				tempvar[0] = Result.Nom;
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp_3, tempvar));
			}
			debutFBD = iFBD;
			finFBD = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
			if (finFBD == -1)
			{
				string tmp_4 = mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction;
				tempvar = new object[1];
				tempvar[0] = Result.Nom;
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp_4, tempvar));
			}
			sF = CopyTexte(aTexte, debutFBD + 1, finFBD - debutFBD - 1);
			// Exactly one ';' must separate the two arguments inside the parentheses.
			if (mrFormule.Units.mrFormule.CountCaractere(sF, new char[]{';'}) != 1)
			{
				string tmp_5 = mrResourceString.Units.mrResourceString.rs_PtVirgule1Necessaire;
				tempvar_2 = new object[1];
				tempvar_2[0] = Result.Nom;
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp_5, tempvar_2));
			}
			// The closing parenthesis must be the last character; any trailing text is reported in
			// the message.
			if (finFBD != ((aTexte == null)?0:aTexte.Length))
			{
				string tmp_6 = mrResourceString.Units.mrResourceString.rs_TexteInutileFonction;
				tempvar = new object[2];
				tempvar[0] = CopyTexte(aTexte, finFBD + 1, ((aTexte == null)?0:aTexte.Length) - finFBD);
				tempvar[1] = Result.Nom;
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp_6, tempvar));
			}
			kFBD = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 1, 1, 1);
			// For "F(a;b)", kFBD is 4, so the first argument is CopyTexte(text, 3, 1) = "a" and
			// the second below is CopyTexte(text, 5, 1) = "b".
			Result.FElement1 = TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, CopyTexte(aTexte, debutFBD + 1, kFBD - debutFBD - 1), aIsAutoriserPreviousRecord);
			// Only text or numeric keys are accepted; the built sub-formula is released before the
			// exception is raised.
			if (!Result.BonType1())
			{
				string tmp_7 = mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisTypeOu;
				tempvar = new object[5];
				tempvar[0] = CopyTexte(aTexte, kFBD + 1, finFBD - kFBD - 1);
				tempvar[1] = Result.Nom;
				tempvar[2] = mrFormule.Units.mrFormule.NomChampType(Result.FElement1.TypeRetour);
				tempvar[3] = mrFormule.Units.mrFormule.NomChampType(mrConstante.TChampType.ftmrTexte);
				tempvar[4] = mrFormule.Units.mrFormule.NomChampType(mrConstante.TChampType.ftmrNumerique);
				sF = Borland.Vcl.Units.SysUtils.Format(tmp_7, tempvar);
				Result.FElement1.Liberer();
				throw new System.Exception(sF);
			}
			else
			{
				try
				{
					// If the second argument cannot be built, the first is released and the
					// original exception is rethrown.
					tmp_2 = TmrFormule.ClassConstruireFormule(TmrFormule.ClassFactoryBase.RootInstance, aOwner, CopyTexte(aTexte, kFBD + 1, finFBD - kFBD - 1), aIsAutoriserPreviousRecord);
				}
				catch (System.Exception)
				{
					Result.FElement1.Liberer();
					throw;
				}
				// The table name must be a text constant, so it is resolved once here rather than
				// per row.
				if (!(tmp_2 is mrFormule.TmrTexte))
				{
					Result.FElement1.Liberer();
					tmp_2.Liberer();
					throw new System.Exception(mrResourceString.Units.mrResourceString.rs_FormuleNonTableCorresConstante);
				}
				else
				{
					// A constant reads no row, so no line number is passed.
					sNom = (tmp_2 as mrFormule.TmrTexte).ResultatTexte(null);
					tmp = (mrComponent.TmrComponent)Borland.Vcl.TComponentHelper.get_Owner(Result);
					// Climbs the owner chain to the nearest project, which holds the
					// correspondence tables.
					while (!((tmp is mrProjet.TmrProjet)))
						tmp = (mrComponent.TmrComponent)Borland.Vcl.TComponentHelper.get_Owner(tmp);
					Result.FmrTableCorres = (mrTableCorres.TmrTableCorres)(tmp as mrProjet.TmrProjet).mrTableCorresList.GetByNom(sNom, null, false);
					if (Result.FmrTableCorres == null)
					{
						string tmp_8 = mrResourceString.Units.mrResourceString.rs_TableCorrespondanceIntrouvable;
						tempvar_2 = new object[1];
						tempvar_2[0] = sNom;
						throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp_8, tempvar_2));
					}
					else
					{
						// The table is loaded before its Valeur list is read.
						if (!Result.FmrTableCorres.IsCharged)
							Result.FmrTableCorres.Charger();
						Result.FNameList = new Borland.Vcl.TStringList();
						Result.FValueList = new Borland.Vcl.TStringList();
						{
							int tmp_9 = 0;
							int tmp_10 = Result.FmrTableCorres.Valeur.Count - 1;
							i = tmp_9;
							if (tmp_10 >= i)
							{
								tmp_10++;
								do
								{
									// Keeps only the name part of each name=value entry of the
									// table.
									Result.FNameList.Add(Result.FmrTableCorres.Valeur.get_Names(i));
									i = i + 1;
								} while (i != tmp_10);
							}
						}
						// Sorting is what lets Find do its search, and it happens before the
						// values are copied so that FValueList is built in sorted name order.
						Result.FNameList.Sorted = true;
						Result.FValeurParDefaut = Result.FmrTableCorres.ValeurParDefaut;
						{
							int tmp_11 = 0;
							int tmp_12 = Result.FNameList.Count - 1;
							i = tmp_11;
							if (tmp_12 >= i)
							{
								tmp_12++;
								do
								{
									// Each value is fetched by name, not by index, which keeps
									// FValueList aligned with the sorted FNameList.
									Result.FValueList.Add(Result.FmrTableCorres.Valeur.get_Values(Result.FNameList.get_Strings(i)));
									i = i + 1;
								} while (i != tmp_12);
							}
						}
						return Result;
					}
				}
			}
		}

		/// <summary>
		/// Copies aCount characters from the 1-based position aIndex, clamping out-of-range input.
		/// For example, ("abc", 0, 2) becomes index 1 with count 1 and gives "a"; ("abcdef", 5, 10)
		/// clamps the count to 2 and gives "ef"; a null text gives "".
		/// </summary>
		private static string CopyTexte(string aTexte, int aIndex, int aCount)
		{
			if (aTexte == null)
				return "";
			if (aIndex < 1)
			{
				aCount = aCount + aIndex - 1;
				aIndex = 1;
			}
			if (aCount <= 0 || aIndex > aTexte.Length)
				return "";
			if (aCount > aTexte.Length - aIndex + 1)
				aCount = aTexte.Length - aIndex + 1;
			return aTexte.Substring(aIndex - 1, aCount);
		}
		
		public override bool IsUtilisePreviousRecord()
		{
			bool Result = FElement1.IsUtilisePreviousRecord();
			return Result;
		}
		
		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			// An empty lookup result counts as null, including when the default value is empty.
			bool Result = Borland.Vcl.Units.SysUtils.CompareStr(ResultatTexte(aNoLigne), "") == 0;
			return Result;
		}

		public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string Result = "";
			int iFBD = 0;
			// A null key is looked up as the empty name, so a table entry with an empty name
			// supplies the value for nulls.
			if (FElement1.IsNull(aNoLigne))
			{
				if (FNameList.Find("", ref iFBD))
					Result = FValueList.get_Strings(iFBD);
				else
					Result = FValeurParDefaut;
			}
			else
			{
				// The key is turned into text with the SysUtils conversion matching its type, so
				// table names must be written as that function formats the value; e.g. a numeric 3
				// is looked up as "3".
				switch (FElement1.TypeRetour)
				{
					case mrConstante.TChampType.ftmrTexte:
						{
							if (FNameList.Find(FElement1.ResultatTexte(aNoLigne), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
					case mrConstante.TChampType.ftmrBooleen:
						{
							if (FNameList.Find(Borland.Vcl.Units.SysUtils.BoolToStr(FElement1.ResultatBooleen(aNoLigne), false), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
					case mrConstante.TChampType.ftmrNumerique:
						{
							if (FNameList.Find(Borland.Vcl.Units.SysUtils.FloatToStr(FElement1.ResultatNumerique(aNoLigne)), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
					case mrConstante.TChampType.ftmrDateTime:
						{
							if (FNameList.Find(Borland.Vcl.Units.SysUtils.DateTimeToStr(FElement1.ResultatDateTime(aNoLigne)), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
					case mrConstante.TChampType.ftmrDate:
						{
							if (FNameList.Find(Borland.Vcl.Units.SysUtils.DateToStr(FElement1.ResultatDateTime(aNoLigne)), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
					case mrConstante.TChampType.ftmrTime:
						{
							if (FNameList.Find(Borland.Vcl.Units.SysUtils.TimeToStr(FElement1.ResultatDateTime(aNoLigne)), ref iFBD))
								Result = FValueList.get_Strings(iFBD);
							else
								Result = FValeurParDefaut;
						}
						break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Checked at construction: the lookup key must be text or numeric.
		/// </summary>
		public bool BonType1()
		{
			bool Result = false;
			Result = (FElement1.TypeRetour == mrConstante.TChampType.ftmrTexte) || (FElement1.TypeRetour == mrConstante.TChampType.ftmrNumerique);
			return Result;
		}
		
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
		}
		
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
		}
		
		/// <summary>
		/// Frees the sub-formula and both lists before the base class release; Supprimer below does
		/// the same through Supprimer on the sub-formula.
		/// </summary>
		public override void Liberer()
		{
			FElement1.Liberer();
			FNameList.Free();
			FValueList.Free();
			base.Liberer();
		}
		
		public override void Supprimer()
		{
			FElement1.Supprimer();
			FNameList.Free();
			FValueList.Free();
			base.Supprimer();
		}
		
		[System.ComponentModel.Browsable(false)]
		public TmrFormule Element1
		{
			get
			{
				TmrFormule Result = FElement1;
				return Result;
			}
			set
			{
				FElement1 = value;
			}
		}
		

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class CorresFactory : TmrFormule.ClassFactoryBase
		{
			/// <summary>
			/// The single factory instance, created by the static constructor and passed as Self to
			/// ClassConstruireFormule.
			/// </summary>
			public static CorresFactory gbj;
			public CorresFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TmrFormuleCorres).TypeHandle;
				this.FClassParent = TmrFormule.ClassFactoryBase.RootInstance;
			}
			
			static CorresFactory()
			{
				gbj = new TmrFormuleCorres.CorresFactory();
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				return new TmrFormuleCorres(aOwner);
			}
			
			public override object CreateInstance()
			{
				return new TmrFormuleCorres();
			}
		}
		public TmrFormuleCorres() {}
	}
}
