/*
 * Builds a project's connections and models from a folder layout on disk. Each subfolder of the
 * model root becomes a connection, described by its own .inf file or by a built-in default. Each
 * file with the model extension inside it, or inside the dossier subfolders of the data warehouse
 * connection, becomes a typed model. Charger is the entry point: it resets the project's lists,
 * counts the expected models, calls ParcourirDossier to walk the folders, then links data
 * warehouse tables, sorts connections and computes ownership flags. ParcourirDossier hands model
 * files to ChargerModele, which reads the XML root to choose a type for CreerModele and can filter
 * by the user's authorised models. Each connection then passes a licence filter that may empty its
 * models or release it.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using mrComponent;
using mrConnexion;
using mrConstante;
using mrDossier;
using mrModele;
using mrModeleConso;
using mrModeleDW;
using mrModeleExcel;
using mrModeleTexte;
using mrProjet;
using mrUtilisateur;

namespace mrChargerConnexionList
{
	[TUnitName("mrChargerConnexionList")]
	public partial class TmrChargerConnexionList
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::mrComponent.TGererErreurChargement FGererErreurChargement;
		/// <summary>
		/// Project being filled: its source connection list, its data warehouse slot mrConnDW and
		/// its user lists are read and written throughout the load.
		/// </summary>
		protected internal global::mrProjet.TmrProjet FmrProjet;

		/// <summary>
		/// Button set holding only the OK button, built as a bit mask from the enum ordinal. Every
		/// message dialog in this class uses it.
		/// </summary>
		private static readonly TMsgDlgButtons cBoutonsOK = (TMsgDlgButtons)(1 << (int) TMsgDlgBtn.mbOK);
		
		#region Protected fields
		/// <summary>
		/// Passed unchanged as the fourth argument of every progress callback call.
		/// </summary>
		internal string FCompteurProjet;
		
		/// <summary>
		/// When true, a model is loaded only if its path key is in the authorised list of the first
		/// user in mrUtilisateurList. Created models are also linked into the loading user's
		/// authorisation entries, and that user's model count becomes the progress total.
		/// </summary>
		internal bool FIsChargerAvecUtilisateur;
		
		/// <summary>
		/// Forwarded to each TmrModele.Charger call.
		/// </summary>
		internal bool FIsAvecAvertissementVersion;
		
		/// <summary>
		/// Forwarded to TmrConnexion.Charger when a connection's .inf file exists.
		/// </summary>
		internal bool FIsServeurCrypte;
		
		/// <summary>
		/// Root folder scanned by ParcourirDossier. The constructor sets it so that it ends with
		/// "Modele\", and every path built from it relies on that trailing separator.
		/// </summary>
		internal string FCheminConnList;
		
		internal bool FIsTCPUnicode;
		
		internal int FTemporisationEnvoiFichier;
		
		/// <summary>
		/// Progress callback, invoked with (index, total, project name, FCompteurProjet, connection
		/// or dossier name, file name). Every call site checks it for null first.
		/// </summary>
		internal TLoadingModele FOnLoadingModele;
		
		/// <summary>
		/// Running count of models loaded successfully across all connections and dossiers. Only
		/// the constructor sets it to 0; Charger does not reset it.
		/// </summary>
		internal int FIndexModele;
		#endregion
		
		#region Protected methods
		/// <summary>
		/// Creates the connection for folder aNomConnexion. Example: a name of Ventes reads
		/// &lt;FCheminConnList&gt;Ventes\Ventes.inf when that file exists. Otherwise the connection
		/// falls back to a built-in setup chosen by name.
		/// </summary>
		internal TmrConnexion TraiterConnexion(string aNomConnexion)
		{
			TmrConnexion Result = default(TmrConnexion);
			string vFileName = "";
			Result = new TmrConnexion(FmrProjet, FmrProjet.mrConnSourceList, aNomConnexion, "", "");
			vFileName = FCheminConnList + aNomConnexion + "\\" + aNomConnexion + ".inf";
			// Storing the connection in mrConnDW before anything else lets ChargerModele and
			// ParcourirDossier recognise the data warehouse connection by reference comparison.
			// Charger clears mrConnDW first, so only a folder with the data warehouse name sets
			// it.
			if (System.String.CompareOrdinal(Result.Nom, mrConstante.Units.mrConstante.cDatawarehouse) == 0)
			{
				FmrProjet.mrConnDW = Result;
			}
			// A .inf file takes precedence over every default. The fallbacks below run only when
			// the file is missing.
			if (Borland.Vcl.Units.SysUtils.FileExists(vFileName))
			{
				Result.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(vFileName), FIsServeurCrypte);
			}
			else
			{
				if (System.String.CompareOrdinal(aNomConnexion, mrConstante.Units.mrConstante.cDatawarehouse) == 0)
				{
					Result.InitialiserDW();
				}
				else
				{
					// Each of the three demonstration names is passed on as-is. Any other name
					// without a .inf file keeps only what the constructor set.
					if (System.String.CompareOrdinal(aNomConnexion, "Demonstration") == 0)
					{
						Result.InitialiserDemonstration("Demonstration");
					}
					else
					{
						if (System.String.CompareOrdinal(aNomConnexion, "Demo") == 0)
						{
							Result.InitialiserDemonstration("Demo");
						}
						else
						{
							if (System.String.CompareOrdinal(aNomConnexion, "Demostracion") == 0)
							{
								Result.InitialiserDemonstration("Demostracion");
							}
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Maps the XML root name aType to one of five model classes and registers the model in
		/// aConn.mrModeleList. When user filtering is on, it also attaches the model to the loading
		/// user's matching authorisation entries. For an unknown type it shows a warning and
		/// returns null without registering anything.
		/// </summary>
		internal TmrModele CreerModele(string aType, bool aIsToutCharger, TmrConnexion aConn, string aNom, string aNomDossierDW)
		{
			TmrModele Result = default(TmrModele);
			int vI = 0;
			int vStop = 0;
			if (System.String.CompareOrdinal(aType, "TmrModele") == 0)
			{
				// The constructors receive the inverse of aIsToutCharger. Example: ChargerModele
				// passes vIsProprietaire = false when the file's loading flag reads True, so the
				// constructor gets true.
				Result = new TmrModele(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
			}
			else
			{
				if (System.String.CompareOrdinal(aType, "TmrModeleConso") == 0)
				{
					Result = new TmrModeleConso(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
					((TmrModeleDW) Result).NomDossierDW = aNomDossierDW;
				}
				else
				{
					if (System.String.CompareOrdinal(aType, "TmrModeleExcel") == 0)
					{
						Result = new TmrModeleExcel(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
					}
					else
					{
						if (System.String.CompareOrdinal(aType, "TmrModeleTexte") == 0)
						{
							Result = new TmrModeleTexte(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
						}
						else
						{
							if (System.String.CompareOrdinal(aType, "TmrModeleDW") == 0)
							{
								Result = new TmrModeleDW(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
								((TmrModeleDW) Result).NomDossierDW = aNomDossierDW;
							}
							else
							{
								// Returning before the Add means an unknown type leaves the model
								// list untouched. ChargerModele sees null and skips loading the
								// file's content.
								Result = null;
								mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TypeModInconnu, new object[]{aType}), TMsgDlgType.mtWarning, cBoutonsOK, 0);
								return Result;
							}
						}
					}
				}
			}
			// The model is registered before the authorisation link below, and before the caller
			// loads its content.
			aConn.mrModeleList.Add(Result);
			// Every entry whose NomModele equals the model's tree name gets the model, not only
			// the first. An empty list gives vStop = -1, so the loop body never runs.
			if (FIsChargerAvecUtilisateur)
			{
				vI = 0;
				vStop = FmrProjet.GetUtilisateurChargement().mrModeleAutoriseList.Count - 1;
				if (vI <= vStop)
				{
					do
					{
						if (System.String.CompareOrdinal(FmrProjet.GetUtilisateurChargement().mrModeleAutoriseList[vI].NomModele, Result.NomArbre("")) == 0)
						{
							FmrProjet.GetUtilisateurChargement().mrModeleAutoriseList[vI].mrModele = Result;
						}
						vI = vI + 1;
					}
					while (!(vI == vStop + 1));
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns false only when user filtering is on and the model's path key is not authorised.
		/// The file is then neither read nor counted. Otherwise it reads the XML root to decide the
		/// model type and the ownership flag, creates the model and loads it from the same file.
		/// Returns true even when the type is unknown.
		/// </summary>
		internal bool ChargerModele(TmrConnexion aConnOwner, string aNom, string aChem, string aNomDossierDW)
		{
			bool Result = false;
			string vFileName = "";
			string vCheminModeleDW = "";
			TXMLDocument vXMLDoc = default(TXMLDocument);
			string vType = "";
			TmrModele vModele = default(TmrModele);
			int vI = 0;
			int vStop = 0;
			bool vIsProprietaire = false;
			Result = true;
			if (FIsChargerAvecUtilisateur)
			{
				// The authorisation key depends on the owner. Warehouse models use "DW/" + dossier
				// folder + "/" + file name without extension. Other models use connection name +
				// "/" + file name without extension. Example: dossier Achats gives DW/Achats/
				// followed by the DonnerFichierSansExtension result for aNom.
				if (object.Equals((object) aConnOwner, (object) FmrProjet.mrConnDW))
				{
					vCheminModeleDW = "DW/" + aNomDossierDW + "/" + mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom);
				}
				else
				{
					vCheminModeleDW = aConnOwner.Nom + "/" + mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom);
				}
				Result = false;
				TmrUtilisateur vUtilisateur = default(TmrUtilisateur);
				// Only the first user in mrUtilisateurList is checked here, and the scan stops at
				// the first exact, case-sensitive match.
				vUtilisateur = FmrProjet.mrUtilisateurList[0];
				vI = 0;
				vStop = vUtilisateur.mrModeleAutoriseList.Count - 1;
				if (vI <= vStop)
				{
					do
					{
						if (System.String.CompareOrdinal(vUtilisateur.mrModeleAutoriseList[vI].NomModele, vCheminModeleDW) == 0)
						{
							Result = true;
							break;
						}
						vI = vI + 1;
					}
					while (!(vI == vStop + 1));
				}
			}
			if (Result)
			{
				vFileName = aChem + aNom;
				// This document is read only for the root element name and one child value. The
				// model's real content is loaded afterwards by vModele.Charger from the same path.
				vXMLDoc = new TXMLDocument(FmrProjet);
				vXMLDoc.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
				vXMLDoc.Active = true;
				try
				{
					vXMLDoc.LoadFromFile(vFileName);
				}
				catch(Exception E)
				{
					Exception F = E;
					if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
					{
						mrCommun.Units.mrCommun.Journal(F.Message, "", "", false);
					}
					throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[]{vFileName}), F.Message);
				}
				// The root element's name must be one of the class names tested in CreerModele.
				vType = vXMLDoc.DocumentElement.NodeName;
				// For products from pConso_Dev below pConsolidation, and for pPage, the flag is
				// the negated StrToBool of the cCleIsChargement child, with false as the default
				// for unreadable text. Every other product sets it to true. Example: text "True"
				// gives false.
				if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pConso_Dev)
				{
					if (mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConsolidation || mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
					{
						vIsProprietaire = !Borland.Vcl.Units.SysUtils.StrToBool(vXMLDoc.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsChargement].Text, false);
					}
					else
					{
						vIsProprietaire = true;
					}
				}
				else
				{
					vIsProprietaire = true;
				}
				vXMLDoc.Free();
				// The name without extension becomes the model name, and the dossier name is only
				// used by the warehouse and consolidation types.
				vModele = CreerModele(vType, vIsProprietaire, aConnOwner, mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom), aNomDossierDW);
				if (vModele != null)
				{
					vModele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(aChem + aNom), FIsAvecAvertissementVersion, FGererErreurChargement);
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Creates a dossier under aConnexion with the cAdmin constant as its last constructor
		/// argument. It loads the dossier from aChemin + aNom + "\" + aNom + ".inf", then appends
		/// it to the connection's dossier list.
		/// </summary>
		internal void CreerDossier(TmrConnexion aConnexion, string aNom, string aChemin)
		{
			TmrDossier Dossier = default(TmrDossier);
			Dossier = new TmrDossier(aConnexion, aConnexion.mrDossierList, aNom, mrConstante.Units.mrConstante.cAdmin);
			Dossier.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(aChemin + aNom + "\\" + aNom + ".inf"));
			aConnexion.mrDossierList.Add(Dossier);
		}
		
		/// <summary>
		/// Loads one dossier of the data warehouse connection: creates the dossier object, then
		/// loads every model file directly inside aChem. Each model that loads successfully is
		/// counted and reported to the progress callback.
		/// </summary>
		internal void ChargerDossier(TmrConnexion aConnOwner, string aNom, string aChem, int aNbModele)
		{
			int vR = 0;
			TSearchRec SR = new TSearchRec();
			string vF = "";
			// The dossier's .inf file is looked up under the connection's CheminRepertoire rather
			// than aChem. Example: dossier Achats reads CheminRepertoire + "Achats\Achats.inf".
			CreerDossier(aConnOwner, aNom, aConnOwner.CheminRepertoire);
			// FindFirst returns 0 when an entry is found, and FindNext returns 0 while entries
			// remain, so the loop ends at the first non-zero result.
			vR = Borland.Vcl.Units.SysUtils.FindFirst(aChem + "*.*", System.Convert.ToInt32(63), ref SR);
			if (vR == 0)
			{
				do
				{
					vF = mrCommun.Units.mrCommun.mrExtractFileExt(SR.Name);
					if (System.String.CompareOrdinal(vF, mrConstante.Units.mrConstante.cExtensionModele) == 0)
					{
						// The dossier name goes in as aNomDossierDW, which makes the authorisation
						// key "DW/<dossier>/<model>" and sets NomDossierDW on the created model.
						if (ChargerModele(aConnOwner, SR.Name, aChem, aNom))
						{
							// Only models that passed the authorisation check advance the counter,
							// so the index can stay below the total passed in aNbModele.
							FIndexModele = FIndexModele + 1;
							if (FOnLoadingModele != null)
							{
								FOnLoadingModele(FIndexModele, aNbModele, FmrProjet.Nom, FCompteurProjet, aNom, SR.Name);
							}
						}
					}
					vR = Borland.Vcl.Units.SysUtils.FindNext(ref SR);
				}
				while (!(vR != 0));
			}
			// FindClose runs whether or not FindFirst found an entry.
			Borland.Vcl.Units.SysUtils.FindClose(ref SR);
		}
		
		/// <summary>
		/// Walks every connection folder under FCheminConnList, creates and registers each
		/// connection, and loads its models or dossiers. It then applies a licence filter chosen by
		/// the current editor type and product. vDossier counts the connections kept so far, and
		/// the last branch of the filter compares it against a limit.
		/// </summary>
		internal void ParcourirDossier(int aNbModele)
		{
			TmrConnexion vConnectionSource = default(TmrConnexion);
			int vR = 0;
			TSearchRec SR = new TSearchRec();
			TSearchRec SRD = new TSearchRec();
			int vR2 = 0;
			int vDossier = 0;
			string vCheminConn = "";
			mrConstante.TEditeurType vQuelEditeur = mrConstante.TEditeurType.eAucun;
			TStringList vList = default(TStringList);
			vDossier = 0;
			// In Data&Co mode the root and its Datawarehouse subfolder are created when missing,
			// so the scan below always finds those folders.
			if (mrCommun.Units.mrCommun.GetIsDataAndCo())
			{
				if (!mrCommun.Units.mrCommun.mrDirectoryExists(FCheminConnList))
				{
					Borland.Vcl.Units.SysUtils.ForceDirectories(FCheminConnList);
				}
				if (!mrCommun.Units.mrCommun.mrDirectoryExists(FCheminConnList + "Datawarehouse\\"))
				{
					Borland.Vcl.Units.SysUtils.ForceDirectories(FCheminConnList + "Datawarehouse\\");
				}
			}
			vR2 = Borland.Vcl.Units.SysUtils.FindFirst(FCheminConnList + "*.*", System.Convert.ToInt32(63), ref SR);
			if (vR2 == 0)
			{
				do
				{
					// Keeps only entries with attribute bit 16 set, other than ".", ".." and
					// ".svn". Each such folder is treated as one connection.
					if ((SR.Attr & System.Convert.ToInt32(16)) == System.Convert.ToInt32(16) && System.String.CompareOrdinal(SR.Name, ".") != 0 && System.String.CompareOrdinal(SR.Name, "..") != 0 && System.String.CompareOrdinal(SR.Name, ".svn") != 0)
					{
						vCheminConn = FCheminConnList + SR.Name + "\\";
						if (!mrCommun.Units.mrCommun.mrDirectoryExists(vCheminConn))
						{
							Borland.Vcl.Units.SysUtils.ForceDirectories(vCheminConn);
						}
						// The connection is added to the project before its models load, because
						// CreerModele registers models on the connection's own list.
						vConnectionSource = TraiterConnexion(SR.Name);
						FmrProjet.mrConnSourceList.Add(vConnectionSource);
						vR = Borland.Vcl.Units.SysUtils.FindFirst(vCheminConn + "*.*", System.Convert.ToInt32(63), ref SRD);
						if (vR == 0)
						{
							do
							{
								// Inside the data warehouse folder only subfolders are read, each
								// as a dossier. Inside any other connection folder only top-level
								// model files are read, with an empty dossier name. Files at the
								// top of the warehouse folder and subfolders of other connections
								// are ignored.
								if (System.String.CompareOrdinal(SR.Name, mrConstante.Units.mrConstante.cDatawarehouse) == 0 && (SRD.Attr & System.Convert.ToInt32(16)) == System.Convert.ToInt32(16) && System.String.CompareOrdinal(SRD.Name, ".") != 0 && System.String.CompareOrdinal(SRD.Name, "..") != 0 && System.String.CompareOrdinal(SRD.Name, ".svn") != 0)
								{
									ChargerDossier(vConnectionSource, SRD.Name, vCheminConn + SRD.Name + "\\", aNbModele);
								}
								else
								{
									if (System.String.CompareOrdinal(SR.Name, mrConstante.Units.mrConstante.cDatawarehouse) != 0 && System.String.CompareOrdinal(mrCommun.Units.mrCommun.mrExtractFileExt(SRD.Name), mrConstante.Units.mrConstante.cExtensionModele) == 0)
									{
										if (ChargerModele(vConnectionSource, SRD.Name, vCheminConn, ""))
										{
											FIndexModele = FIndexModele + 1;
											if (FOnLoadingModele != null)
											{
												FOnLoadingModele(FIndexModele, aNbModele, FmrProjet.Nom, FCompteurProjet, vConnectionSource.Nom, SRD.Name);
											}
										}
									}
								}
								vR = Borland.Vcl.Units.SysUtils.FindNext(ref SRD);
							}
							while (!(vR != 0));
						}
						// Licence filter, checked after the models are loaded. A file connection
						// is released when the editor does not allow file connections. Otherwise
						// at most one editor branch below applies.
						if (vConnectionSource.IsConnexionFichier && !mrEditeur.Units.mrEditeur.GetIsConnexionFichierAutorise())
						{
							vConnectionSource.Liberer();
						}
						else
						{
							vQuelEditeur = mrEditeur.Units.mrEditeur.QuelEditeur();
							// Pattern repeated in each editor branch: it applies to a connection
							// that is neither the warehouse nor a file connection and not of the
							// editor's own kind. Products from pCube up to, but not including,
							// pConso_Dev keep the connection with an empty model list and count
							// it. Other products show a message, except pServer, and release the
							// connection.
							if (vQuelEditeur >= mrConstante.TEditeurType.eCompta_Dev && vQuelEditeur < mrConstante.TEditeurType.eCompta_prod && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsWaveSoft())
							{
								if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
								{
									vConnectionSource.mrModeleList.Vider(false);
									vDossier = vDossier + 1;
								}
								else
								{
									if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
									{
										mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
									}
									vConnectionSource.Liberer();
								}
							}
							else
							{
								if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eTotem1 && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsTotem())
								{
									if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
									{
										vConnectionSource.mrModeleList.Vider(false);
										vDossier = vDossier + 1;
									}
									else
									{
										if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
										{
											mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
										}
										vConnectionSource.Liberer();
									}
								}
								else
								{
									if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eMicroGestion && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsMicroGestion())
									{
										if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
										{
											vConnectionSource.mrModeleList.Vider(false);
											vDossier = vDossier + 1;
										}
										else
										{
											// This branch also shows no message for pData.
											if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pData && mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
											{
												mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
											}
											vConnectionSource.Liberer();
										}
									}
									else
									{
										if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eSylob1 && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsSylob1())
										{
											if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
											{
												vConnectionSource.mrModeleList.Vider(false);
												vDossier = vDossier + 1;
											}
											else
											{
												if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
												{
													mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
												}
												vConnectionSource.Liberer();
											}
										}
										else
										{
											if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eSynaps && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsSynaps())
											{
												if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
												{
													vConnectionSource.mrModeleList.Vider(false);
													vDossier = vDossier + 1;
												}
												else
												{
													if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
													{
														mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
													}
													vConnectionSource.Liberer();
												}
											}
											else
											{
												if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eKerlog && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsKerlog())
												{
													if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
													{
														vConnectionSource.mrModeleList.Vider(false);
														vDossier = vDossier + 1;
													}
													else
													{
														if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
														{
															mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
														}
														vConnectionSource.Liberer();
													}
												}
												else
												{
													if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eContactik && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsContactik())
													{
														if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
														{
															vConnectionSource.mrModeleList.Vider(false);
															vDossier = vDossier + 1;
														}
														else
														{
															if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
															{
																mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
															}
															vConnectionSource.Liberer();
														}
													}
													else
													{
														if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eUrios && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsUrios())
														{
															if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
															{
																vConnectionSource.mrModeleList.Vider(false);
																vDossier = vDossier + 1;
															}
															else
															{
																if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																{
																	mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																}
																vConnectionSource.Liberer();
															}
														}
														else
														{
															if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.ePBCSoft && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsPBCSoft())
															{
																if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																{
																	vConnectionSource.mrModeleList.Vider(false);
																	vDossier = vDossier + 1;
																}
																else
																{
																	if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																	{
																		mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																	}
																	vConnectionSource.Liberer();
																}
															}
															else
															{
																if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eLTC && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsLTC())
																{
																	if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																	{
																		vConnectionSource.mrModeleList.Vider(false);
																		vDossier = vDossier + 1;
																	}
																	else
																	{
																		if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																		{
																			mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																		}
																		vConnectionSource.Liberer();
																	}
																}
																else
																{
																	// For this editor type a warehouse connection that
																	// is not native gets its database layer changed and
																	// its parameters rebuilt. Other connections are
																	// judged by name instead of by connection kind.
																	if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eEPaye)
																	{
																		if (object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW) && !FmrProjet.mrConnDW.IsFirebirdNatif())
																		{
																			FmrProjet.mrConnDW.CoucheDBExpress = "Firebird";
																			// The parameters pass through a temporary string
																			// list: CommaText is parsed, defaults are applied
																			// for the new layer, and the result is written back
																			// as CommaText.
																			vList = new TStringList();
																			vList.CommaText = FmrProjet.mrConnDW.ParametreCommaText;
																			TmrConnexion.ClassParametreParDefaut(TmrConnexion.ConnectionClass.fxt, vList, "Firebird", false, true);
																			FmrProjet.mrConnDW.ParametreCommaText = vList.CommaText;
																			vList.Free();
																		}
																		else
																		{
																			if (!(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !TmrConnexion.IsNomEPaye(TmrConnexion.ConnectionClass.fxt, vConnectionSource.Nom))
																			{
																				if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																				{
																					vConnectionSource.mrModeleList.Vider(false);
																					vDossier = vDossier + 1;
																				}
																				else
																				{
																					if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																					{
																						mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																					}
																					vConnectionSource.Liberer();
																				}
																			}
																		}
																	}
																	else
																	{
																		// This branch accepts connections of three kinds,
																		// while the next two branches each accept two kinds.
																		if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eMyPortal && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsMyPortal() && !vConnectionSource.IsEBP() && !vConnectionSource.IsS100())
																		{
																			if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																			{
																				vConnectionSource.mrModeleList.Vider(false);
																				vDossier = vDossier + 1;
																			}
																			else
																			{
																				if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																				{
																					mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																				}
																				vConnectionSource.Liberer();
																			}
																		}
																		else
																		{
																			if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eEBP && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsEBP() && !vConnectionSource.IsMyPortal())
																			{
																				if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																				{
																					vConnectionSource.mrModeleList.Vider(false);
																					vDossier = vDossier + 1;
																				}
																				else
																				{
																					if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																					{
																						mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																					}
																					vConnectionSource.Liberer();
																				}
																			}
																			else
																			{
																				if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eS100 && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsS100() && !vConnectionSource.IsMyPortal())
																				{
																					if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																					{
																						vConnectionSource.mrModeleList.Vider(false);
																						vDossier = vDossier + 1;
																					}
																					else
																					{
																						if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																						{
																							mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																						}
																						vConnectionSource.Liberer();
																					}
																				}
																				else
																				{
																					if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eCogeser && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsCogeser())
																					{
																						if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																						{
																							vConnectionSource.mrModeleList.Vider(false);
																							vDossier = vDossier + 1;
																						}
																						else
																						{
																							if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																							{
																								mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																							}
																							vConnectionSource.Liberer();
																						}
																					}
																					else
																					{
																						if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eGetCash && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsGetcash())
																						{
																							if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																							{
																								vConnectionSource.mrModeleList.Vider(false);
																								vDossier = vDossier + 1;
																							}
																							else
																							{
																								if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																								{
																									mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																								}
																								vConnectionSource.Liberer();
																							}
																						}
																						else
																						{
																							if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eBRZ && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier && !vConnectionSource.IsBRZ())
																							{
																								if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
																								{
																									vConnectionSource.mrModeleList.Vider(false);
																									vDossier = vDossier + 1;
																								}
																								else
																								{
																									if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
																									{
																										mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{vConnectionSource.Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
																									}
																									vConnectionSource.Liberer();
																								}
																							}
																							else
																							{
																								// Fallback once no editor branch matched. In Data&Co
																								// mode with a connection limit, every non-warehouse,
																								// non-file connection found after vDossier reaches
																								// GetCountConnexionBrided is released. Example: with
																								// a limit of 2, the first two raise vDossier to 2
																								// and the third is released.
																								if (mrCommun.Units.mrCommun.GetIsDataAndCo() && mrEditeur.Units.mrEditeur.GetIsConnexionBrided() && vDossier >= mrEditeur.Units.mrEditeur.GetCountConnexionBrided() && !(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier)
																								{
																									vConnectionSource.Liberer();
																								}
																								else
																								{
																									// Only kept non-warehouse, non-file connections
																									// count toward the limit. Connections counted in the
																									// editor branches above also raise vDossier.
																									if (!(object.Equals((object) vConnectionSource, (object) FmrProjet.mrConnDW)) && !vConnectionSource.IsConnexionFichier)
																									{
																										vDossier = vDossier + 1;
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// The inner search handle is closed here, inside the directory branch,
						// because it is only opened for connection folders.
						Borland.Vcl.Units.SysUtils.FindClose(ref SRD);
					}
					vR2 = Borland.Vcl.Units.SysUtils.FindNext(ref SR);
				}
				while (!(vR2 != 0));
			}
			Borland.Vcl.Units.SysUtils.FindClose(ref SR);
			// Second pass for this editor type over every registered connection. Non-file
			// connections whose parameters fail IsParametreEPaye are emptied or messaged and
			// released under the same product rule. vDossier is not updated here.
			if (mrEditeur.Units.mrEditeur.QuelEditeur() == mrConstante.TEditeurType.eEPaye)
			{
				// The loop runs from the last index down to 0.
				for (int I = FmrProjet.mrConnSourceList.Count - 1; I >= 0; I--)
				{
					if (!FmrProjet.mrConnSourceList[I].IsConnexionFichier && !FmrProjet.mrConnSourceList[I].IsParametreEPaye())
					{
						if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pCube && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pConso_Dev)
						{
							FmrProjet.mrConnSourceList[I].mrModeleList.Vider(false);
						}
						else
						{
							if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pServer)
							{
								mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[]{FmrProjet.mrConnSourceList[I].Nom}), TMsgDlgType.mtInformation, cBoutonsOK, 0);
							}
							FmrProjet.mrConnSourceList[I].Liberer();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns true when any child model of aModele has an owner other than the current user,
		/// or when such a child is found deeper in the tree. Stores the answer in
		/// aModele.IsUtiliseAutreProprietaire and frees the temporary child list.
		/// </summary>
		internal bool CalculerIsUtiliseProprietaire(TmrModele aModele)
		{
			bool Result = false;
			TmrModeleList vListeModele = default(TmrModeleList);
			int vI = 0;
			int vStop = 0;
			vListeModele = new TmrModeleList();
			aModele.GetChildModeleList(vListeModele);
			vI = 0;
			vStop = vListeModele.Count - 1;
			if (vI <= vStop)
			{
				do
				{
					// The OR short-circuits: a child with another owner makes the result true
					// without recursing into it, and the break skips the remaining children.
					// Example: children B (other owner) then C gives true, and neither B nor C
					// gets its flag set by this call.
					if (System.String.CompareOrdinal(vListeModele[vI].Proprietaire, FmrProjet.mrUtilisateur.Nom) != 0 || CalculerIsUtiliseProprietaire(vListeModele[vI]))
					{
						Result = true;
						break;
					}
					vI = vI + 1;
				}
				while (!(vI == vStop + 1));
			}
			aModele.IsUtiliseAutreProprietaire = Result;
			vListeModele.Free();
			return Result;
		}
		#endregion
		
		/// <summary>
		/// Stores the loading options and derives the model root from the project's CheminMySystem.
		/// Nothing is read from disk until Charger is called.
		/// </summary>
		public TmrChargerConnexionList(TmrProjet aProjet, string aCompteurProjet, bool aIsChargerAvecUtilisateur, bool aIsAvecAvertissementVersion, bool aIsServeurCrypte, bool aIsUnicode, TGererErreurChargement aGererErreurChargement, int aTemporisationEnvoiFichier)
		{
			FmrProjet = aProjet;
			FCompteurProjet = aCompteurProjet;
			FIsChargerAvecUtilisateur = aIsChargerAvecUtilisateur;
			FIsAvecAvertissementVersion = aIsAvecAvertissementVersion;
			FIsServeurCrypte = aIsServeurCrypte;
			FGererErreurChargement = aGererErreurChargement;
			FCheminConnList = FmrProjet.CheminMySystem + "Modele\\";
			FIndexModele = 0;
			FIsTCPUnicode = aIsUnicode;
			FTemporisationEnvoiFichier = aTemporisationEnvoiFichier;
		}
		
		/// <summary>
		/// Releases this loader through Free.
		/// </summary>
		public void Liberer()
		{
			Free();
		}
		
		/// <summary>
		/// Full load sequence: reset the project's connections, report the expected total, walk the
		/// folders, then post-process. Post-processing runs only when a data warehouse connection
		/// was found. It links warehouse tables, renames colliding SQL tables, hooks deletions,
		/// links BI parent fields, sorts the connections and computes ownership flags. aLogin and
		/// aIsServeur521 are not read here.
		/// </summary>
		public void Charger(mrLogin.TmrLogin aLogin, TLoadingModele aLoadingModele, bool aIsServeur521)
		{
			int vModeleCount = 0;
			FOnLoadingModele = aLoadingModele;
			// Clearing mrConnDW lets TraiterConnexion set it again only if a folder with the
			// warehouse name exists during this load.
			FmrProjet.mrConnDW = null;
			FmrProjet.mrConnSourceList.Vider(false);
			if (FIsChargerAvecUtilisateur)
			{
				// With user filtering the total is the loading user's model count, otherwise the
				// whole project's count. The progress index is compared against this total.
				vModeleCount = FmrProjet.GetUtilisateurChargement().CountModele();
			}
			else
			{
				vModeleCount = FmrProjet.CountModele();
			}
			if (FOnLoadingModele != null)
			{
				// An initial call with index 0 and empty names announces the total before any
				// folder is read.
				FOnLoadingModele(0, vModeleCount, "", "", "", "");
			}
			ParcourirDossier(vModeleCount);
			if (FmrProjet.mrConnDW != null)
			{
				FmrProjet.mrConnDW.LinkerTableDWModeleDW();
				for (int I = 0; I <= FmrProjet.mrConnSourceList.Count - 1; I++)
				{
					for (int J = 0; J <= FmrProjet.mrConnSourceList[I].mrModeleList.Count - 1; J++)
					{
						// A model that loads to the warehouse gets a regenerated SQL table name
						// when a lookup across all connections by its current table name, given
						// the model itself, returns a model.
						if (FmrProjet.mrConnSourceList[I].mrModeleList[J].IsChargement && FmrProjet.mrConnSourceList[I].mrModeleList[J].DestinationType == mrConstante.TModeleDestinationType.iDW && FmrProjet.mrConnSourceList.GetModeleByNomTableSQL(FmrProjet.mrConnSourceList[I].mrModeleList[J].NomTableSQL(false), FmrProjet.mrConnSourceList[I].mrModeleList[J]) != null)
						{
							FmrProjet.mrConnSourceList[I].mrModeleList[J].RegenererNomTableSQL(true);
						}
					}
				}
				for (int I = 0; I <= FmrProjet.mrConnSourceList.Count - 1; I++)
				{
					for (int J = 0; J <= FmrProjet.mrConnSourceList[I].mrModeleList.Count - 1; J++)
					{
						// Every model, warehouse ones included, gets the warehouse's
						// SupprimerTableCorrespondante as its before-delete handler, so deleting a
						// model also reaches the warehouse table matched to it.
						FmrProjet.mrConnSourceList[I].mrModeleList[J].set_OnBeforeSupprimer(FmrProjet.mrConnDW.SupprimerTableCorrespondante);
					}
				}
				// In Data&Co mode BI parent fields are linked for each warehouse model. The cast
				// requires every model in that list to be a TmrModeleDW. A failure is raised again
				// with the model's tree name, a line break and the original message, which stops
				// the load.
				if (mrCommun.Units.mrCommun.GetIsDataAndCo())
				{
					for (int I = 0; I <= FmrProjet.mrConnDW.mrModeleList.Count - 1; I++)
					{
						try
						{
							((TmrModeleDW) FmrProjet.mrConnDW.mrModeleList[I]).LinkerChampBIPere(true, null);
						}
						catch(Exception E)
						{
							Exception M = E;
							throw new Exception(FmrProjet.mrConnDW.mrModeleList[I].NomArbre("") + "\r" + "\n" + M.Message);
						}
					}
				}
				// Sorting happens after the index-based passes above, so the order used by those
				// loops is the folder enumeration order.
				FmrProjet.mrConnSourceList.Sort(new Borland.Vcl.TListSortCompare(mrConnexion.Units.mrConnexion.CompareConnexion));
				if (mrCommun.Units.mrCommun.GetIsDataAndCo())
				{
					for (int I = 0; I <= FmrProjet.mrConnSourceList.Count - 1; I++)
					{
						for (int J = 0; J <= FmrProjet.mrConnSourceList[I].mrModeleList.Count - 1; J++)
						{
							// An admin user has the flag cleared on every model. Other users get
							// it computed recursively per model through
							// CalculerIsUtiliseProprietaire.
							if (FmrProjet.mrUtilisateur.IsAdmin)
							{
								FmrProjet.mrConnSourceList[I].mrModeleList[J].IsUtiliseAutreProprietaire = false;
							}
							else
							{
								CalculerIsUtiliseProprietaire(FmrProjet.mrConnSourceList[I].mrModeleList[J]);
							}
						}
					}
				}
				// The progress callback is dropped once loading and linking finish; this step sits
				// inside the warehouse branch.
				FOnLoadingModele = null;
			}
		}
		
		/// <summary>
		/// Frees this object through the Delphi runtime helper. Liberer routes here.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
	}
}
