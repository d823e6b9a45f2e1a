/*
 * Extends the base project type with preference data and with checks used before new items are
 * created or an extraction run is logged. The constructor builds a preference object owned by this
 * project and clears two flags. Liberer frees that object before the base clean-up, and preference
 * loading and the recycle-bin choice are both handed to it. Two methods stamp the start and end of
 * an ETL run into the INI file named by FichierIniDataRun, three validate a new model, folder or
 * connection name, and HasIndex scans connections, models and fields for a named index. A nested
 * factory creates instances of this class and names the base project factory as its parent.
 */
#pragma warning disable 1591

namespace mrProjetData
{
	using Borland.Vcl.Units;
	using Borland.Vcl;
	using Borland.Delphi;

	public  partial class TmrProjetData 
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal bool FIsSauverUtilisateurList;
		protected internal bool FIsSuppressionModeleEC;
		protected internal global::mrPreferenceData.TmrPreferenceData FmrPreferenceData;

		public  TmrProjetData(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom, string aCheminMySystem) : base(aOwner, aLogin, aProjetList, aNom, aCheminMySystem)
		{
			// The preference object gets this project as its owner and lives until Liberer frees
			// it.
			FmrPreferenceData = new global::mrPreferenceData.TmrPreferenceData(this);
			FIsSuppressionModeleEC = false;
			FIsSauverUtilisateurList = false;
		}

		public override  void Liberer()
		{
			// The preference object made in the constructor is freed here, before the base class
			// runs its own release.
			FmrPreferenceData.Liberer();
			base.Liberer();
		}

		public override  void ChargerPreference()
		{
			FmrPreferenceData.Charger();
		}

		public override  bool IsSupprimerDansCorbeille()
		{
			bool Result = default;
			
			// The answer comes straight from the preference object, not from the project's own
			// state.
			Result = FmrPreferenceData.IsSupprimerPoubelle;
			return Result;
		}

		/// <summary>
		/// Marks the start of a run by writing today's date and the current time under the
		/// execution section. It then deletes the end-time key, so an end time from an earlier run
		/// is not left beside the new start time.
		/// </summary>
		public  void EcrireDebutETL()
		{

			Borland.Vcl.TIniFile vIniFile = default;
			try 
			{
				vIniFile = new Borland.Vcl.TIniFile(FichierIniDataRun
				());
				try 
				{
					vIniFile.WriteString(mrConstante.Units.mrConstante.cCleExecution, mrConstante.Units.mrConstante.cCleDateETL, Borland.Vcl.Units.SysUtils.DateToStr(Borland.Vcl.Units.SysUtils.Date()));
					vIniFile.WriteString(mrConstante.Units.mrConstante.cCleExecution, mrConstante.Units.mrConstante.cCleDebutETL, Borland.Vcl.Units.SysUtils.TimeToStr(Borland.Vcl.Units.SysUtils.Now()));
					vIniFile.DeleteKey(mrConstante.Units.mrConstante.cCleExecution, mrConstante.Units.mrConstante.cCleFinETL);
				}
				catch (System.Exception E)
				{
					object vException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.LastError = vException;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			finally
			{
				((Borland.Vcl.TCustomIniFile)vIniFile).Free();
			}
		}

		/// <summary>
		/// Pairs with EcrireDebutETL: it overwrites the date with the finishing day and adds the
		/// end time, leaving the start time as it was.
		/// </summary>
		public  void EcrireFinETL()
		{

			Borland.Vcl.TIniFile vIniFile = default;
			try 
			{
				vIniFile = new Borland.Vcl.TIniFile(FichierIniDataRun
				());
				try 
				{
					vIniFile.WriteString(mrConstante.Units.mrConstante.cCleExecution, mrConstante.Units.mrConstante.cCleDateETL, Borland.Vcl.Units.SysUtils.DateToStr(Borland.Vcl.Units.SysUtils.Date()));
					vIniFile.WriteString(mrConstante.Units.mrConstante.cCleExecution, mrConstante.Units.mrConstante.cCleFinETL, Borland.Vcl.Units.SysUtils.TimeToStr(Borland.Vcl.Units.SysUtils.Now()));
				}
				catch (System.Exception E)
				{
					object vException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.LastError = vException;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			finally
			{
				((Borland.Vcl.TCustomIniFile)vIniFile).Free();
			}
		}

		public  bool IsNouveauNomModeleAutorise(string aNomModele, string aCheminModele)
		{
			bool Result = default;
			
			Result = false;
			// Trim makes a whitespace-only name such as "   " count as empty, so it gets the same
			// message as a truly empty name.
			if ((Borland.Delphi.Units.System.StringCompare(Borland.Vcl.Units.SysUtils.Trim(aNomModele), "" ) == 0))
			{
				// The button set is a bit mask that holds only the OK button.
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_NomPasVide, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
			}
			else 
				if (mrCommun.Units.mrCommun.IsNomFichierAutorise(aNomModele))
			{
				// Reached only when the name passes IsNomFichierAutorise. If that check fails,
				// this method shows no message and the result stays false.
				if (Borland.Vcl.Units.SysUtils.FileExists(aCheminModele))
				{
					mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ModExistChanger, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
				}
				else
				{
					// True only when the name is non-empty, allowed as a file name, and no file
					// exists at aCheminModele. The path is not built from the name here; it is
					// checked exactly as the caller passes it.
					Result = true;
				}
			}
			return Result;
		}

		public  bool IsNouveauNomDossierAutorise(string aNomDossier, string aCheminDossier)
		{
			bool Result = default;
			
			Result = false;
			if ((Borland.Delphi.Units.System.StringCompare(Borland.Vcl.Units.SysUtils.Trim(aNomDossier), "" ) == 0))
			{
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_NomPasVide, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
			}
			else 
				if (mrCommun.Units.mrCommun.IsNomFichierAutorise(aNomDossier))
			{
				// Follows the same rules as the model check, but the clash test looks for an
				// existing directory instead of a file.
				if (mrCommun.Units.mrCommun.mrDirectoryExists(aCheminDossier))
				{
					mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DossierExistChanger, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
				}
				else
				{
					Result = true;
				}
			}
			return Result;
		}

		public  bool IsNouveauNomConnexionAutorise(string aNomConnexion, string aCheminConnexion)
		{
			bool Result = default;
			
			Result = false;
			// Unlike the model and folder checks, the name is not tested with
			// IsNomFichierAutorise. Only an empty name or an existing directory at
			// aCheminConnexion blocks it, and the empty case uses a different message.
			if ((Borland.Delphi.Units.System.StringCompare(Borland.Vcl.Units.SysUtils.Trim(aNomConnexion), "" ) == 0))
			{
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DevezSpecifNom, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
			}
			else 
				if (mrCommun.Units.mrCommun.mrDirectoryExists(aCheminConnexion))
			{
				mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ConnexionExisteChanger, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), 0);
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// Walks each connection, then each of its models, then each BI field of a model. The
		/// result is set to true when a field flagged as an index has an index name that compares
		/// equal to aNomIndex.
		/// </summary>
		public  bool HasIndex(string aNomIndex)
		{
			bool Result = default;
			int Vmod = default;
			int Vchamp = default;
			int Vcon = default;
			
			Result = false;
			{
				Vcon = 0;
				// This is a translated for loop. The end value is Count - 1, so an empty list
				// gives -1 and the guard skips the body. With Count 3 the do-while visits 0, 1 and
				// 2, and it stops once the index just used equals the end value.
				var ForEndVar1 = FmrConnSourceList.Count - 1;
				if (ForEndVar1 >= Vcon)
				{
					do
					{
						{
							Vmod = 0;
							var ForEndVar2 = FmrConnSourceList[Vcon].mrModeleList.Count - 1;
							if (ForEndVar2 >= Vmod)
							{
								do
								{
									{
										Vchamp = 0;
										var ForEndVar3 = FmrConnSourceList[Vcon].mrModeleList[Vmod].mrChampBIList.Count - 1;
										if (ForEndVar3 >= Vchamp)
										{
											do
											{
												if ((FmrConnSourceList[Vcon].mrModeleList[Vmod].mrChampBIList[Vchamp].IsIndex && (Borland.Delphi.Units.System.StringCompare(FmrConnSourceList[Vcon].mrModeleList[Vmod].mrChampBIList[Vchamp].NomIndex, aNomIndex) == 0)))
												{
													// Once set, Result is never reset to false, so any
													// later iterations cannot undo a match.
													Result = true;
													break;
												}
											}
											while (Vchamp++ != ForEndVar3);
										}
									}
								}
								while (Vmod++ != ForEndVar2);
							}
						}
					}
					while (Vcon++ != ForEndVar1);
				}
			}
			return Result;
		}

        [System.ComponentModel.Browsable(false)]
		public  global::mrPreferenceData.TmrPreferenceData mrPreferenceData
		{
			get
			{
				return FmrPreferenceData;
			}
		}

        [System.ComponentModel.Browsable(false)]
		public  bool IsSuppressionModeleEC
		{
			get
			{
				bool Result = default;
				
				Result = FIsSuppressionModeleEC;
				return Result;
			}
			set
			{
				FIsSuppressionModeleEC = value;
			}
		}

        [System.ComponentModel.Browsable(false)]
		public  bool IsSauverUtilisateurList
		{
			get
			{
				bool Result = default;
				
				Result = FIsSauverUtilisateurList;
				return Result;
			}
			set
			{
				FIsSauverUtilisateurList = value;
			}
		}
        static TmrProjetData()
        {
            // Makes the unit class's static initialisation run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (global::mrProjetData.Units.mrProjetData).TypeHandle);
        }
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]

	public  partial class TmrProjetDataFactory : mrProjet.TmrProjet.TmrProjetFactory
		{
			public static TmrProjetDataFactory Instance;
		
			public  TmrProjetDataFactory() 
			{
				// Records which type this factory produces and links it to the base project
				// factory as its parent.
				FInstanceTypeHandle = typeof (TmrProjetData).TypeHandle;
				FClassParent = mrProjet.TmrProjet.TmrProjetFactory.Instance;
			}
			static TmrProjetDataFactory()
			{
				// Creates the shared factory instance once, then makes sure TmrProjetData's own
				// static setup has run.
				Instance = new TmrProjetData.TmrProjetDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TmrProjetData).TypeHandle);
			}

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom, string aCheminMySystem)
            {
            	// Builds a TmrProjetData from the same five arguments the base constructor takes,
            	// and returns it as object to match the overridden signature.
            	object result = new TmrProjetData(aOwner, aLogin, aProjetList, aNom, aCheminMySystem);
            	return result;
            }
        }
	}
}
#pragma warning restore 1591
