/*
 * Maps the program's field kinds to column type text for each supported database engine, exposes
 * the connection's settings as browsable properties, and reads a table's column list through three
 * fallback steps. GetTypeChampBI picks the engine with the Is... checks, builds a space-padded
 * type fragment, and hands fields with a custom type to BuildCustomType through an
 * InterpretSizeState passed by reference. Column discovery starts in FillFieldsFromMetadata; if it
 * throws, FillFieldsClassic is tried, and if that throws, FillFieldsFromQuery runs a SELECT * and
 * reads the field definitions. Each fallback stores the exception in DelphiSystem.LastError while
 * it runs and clears it afterwards. The nested ConnectionClass is a factory with one static
 * instance whose overloads build TmrConnexion objects, and the static constructors force unit
 * initialization before the classes are used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using mrChamp;
using mrChampBI;
using mrChampDico;
using mrCommun;
using mrConnection;
using mrConstante;
using mrDossier;
using mrModele;
using mrResourceString;
using mrVisibilite;
using DelphiSystem = Borland.Delphi.Units.System;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StrUtils = Borland.Vcl.Units.StrUtils;

namespace mrConnexion
{
	public partial class TmrConnexion : mrVisibilite.TmrVisibilite
	{
		
		#region Property Methods
		
		#region mrConstante
		/// <summary>
		/// Returns an empty string for group fields, hidden fields, engines none of the tests
		/// match, and field kinds a branch has no case for; otherwise it returns one type fragment.
		/// The first engine test that matches wins, so Firebird is checked before Interbase.
		/// </summary>
		public string GetTypeChampBI(mrChampBI.TmrChampBI aChampBI, mrConstante.TChampType aChampType, bool aIsInterpreterTaille)
		{
			#region Early Binding!
			
			#region Capture/Generated Variables
			// Captures the two inputs the custom-type helper needs, so BuildCustomType can read
			// both through one struct passed by reference.
			InterpretSizeState _State;
			
			_State.aIsInterpreterTaille = aIsInterpreterTaille;
			_State.aChampBI = aChampBI;
			#endregion Capture/Generated Variables
			string Result = "";
			
			if (!_State.aChampBI.IsGroupe && _State.aChampBI.IsVisible)
			{
				// A custom type replaces the engine mapping entirely, and aChampType is not
				// consulted on this path.
				if (_State.aChampBI.IsTypePersonnalised)
				{
					Result = Result + BuildCustomType(ref _State);
				}
				else if (IsFirebirdNatif() || IsFirebirdODBC())
				{
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							// Without size interpretation, the text of cCleLength goes where the
							// length belongs; BuildCustomType replaces that same token with the
							// size. With interpretation, a Taille of 50 gives " VARCHAR(50) ".
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " VARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + " VARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							// Native Firebird adds the UTF8 clause only when the server character
							// set is UTF8, compared without regard to case. The next test makes
							// ODBC Firebird add it in the other case too, so an ODBC text column
							// always gets exactly one clause.
							if (SysUtils.SameText(ServerCharSet, "UTF8"))
							{
								Result = Result + " CHARACTER SET UTF8 ";
							}
							if (IsFirebirdODBC() && !SysUtils.SameText(ServerCharSet, "UTF8"))
							{
								Result = Result + " CHARACTER SET UTF8 ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + " MRBOOLEAN ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + " DOUBLE PRECISION ";
							break;
						// All three temporal kinds share TIMESTAMP here, so date-only and
						// time-only values are stored with both parts.
						case TChampType.ftmrDate:
						case TChampType.ftmrDateTime:
						case TChampType.ftmrTime:
							Result = Result + " TIMESTAMP ";
							break;
					}
				}
				else if (IsInterbaseNatif() || IsInterbaseODBC())
				{
					switch (aChampType)
					{
						// Uses the same layout as Firebird, except that the UTF8 clause depends
						// only on the server character set, whatever the access path.
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " VARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + " VARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							if (SysUtils.SameText(ServerCharSet, "UTF8"))
							{
								Result = Result + " CHARACTER SET UTF8 ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + " MRBOOLEAN ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + " DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDate:
						case TChampType.ftmrDateTime:
						case TChampType.ftmrTime:
							Result = Result + " TIMESTAMP ";
							break;
					}
				}
				else if (IsSQLServer())
				{
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " NVARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								// Sizes above cTailleMaxSQLServer switch to NVARCHAR(MAX) instead
								// of a numbered length; a size equal to the limit still gets its
								// number.
								if (_State.aChampBI.Taille > mrConstante.Units.mrConstante.cTailleMaxSQLServer)
								{
									
									Result = Result + " NVARCHAR(MAX) ";
								}
								else
								{
									Result = Result + " NVARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
								}
							}
							break;
						case TChampType.ftmrBooleen:
							// This mapping uses BIT for booleans on SQL Server, and DATETIME
							// serves date, date-time and time alike.
							Result = Result + " BIT ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + " DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDate:
						case TChampType.ftmrDateTime:
						case TChampType.ftmrTime:
							Result = Result + " DATETIME ";
							break;
					}
				}
				else if (IsOracle())
				{
					// Oracle stores booleans as SMALLINT and every temporal kind as DATE, which in
					// Oracle carries a time part as well.
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " NVARCHAR2(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + " NVARCHAR2(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + " SMALLINT ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + " DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDate:
						case TChampType.ftmrDateTime:
						case TChampType.ftmrTime:
							Result = Result + " DATE ";
							break;
					}
				}
				else if (IsMySQL())
				{
					// From MySQL onward each temporal kind gets its own type, so DATETIME, DATE
					// and TIME are kept apart.
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " NVARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + "NVARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + "BOOLEAN ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + "DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDateTime:
							Result = Result + "DATETIME ";
							break;
						case TChampType.ftmrDate:
							Result = Result + "DATE ";
							break;
						case TChampType.ftmrTime:
							Result = Result + "TIME ";
							break;
					}
				}
				else if (IsPostgreSQL())
				{
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " VARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + "VARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + "BOOLEAN ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + "DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDateTime:
							Result = Result + "TIMESTAMP ";
							break;
						case TChampType.ftmrDate:
							Result = Result + "DATE ";
							break;
						case TChampType.ftmrTime:
							Result = Result + "TIME ";
							break;
					}
				}
				else if (IsInformix())
				{
					// Informix text uses fixed-length CHAR, while the date-time and time kinds use
					// DATETIME with year-to-second and hour-to-second ranges.
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + " CHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + "CHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + "BOOLEAN ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + "FLOAT ";
							break;
						case TChampType.ftmrDateTime:
							Result = Result + "datetime year to second ";
							break;
						case TChampType.ftmrDate:
							Result = Result + "DATE ";
							break;
						case TChampType.ftmrTime:
							Result = Result + "datetime hour to second ";
							break;
					}
				}
				else if (IsAS400())
				{
					switch (aChampType)
					{
						case TChampType.ftmrTexte:
							if (!_State.aIsInterpreterTaille)
							{
								Result = Result + "VARCHAR(" + mrConstante.Units.mrConstante.cCleLength + ") ";
							}
							else
							{
								Result = Result + "VARCHAR(" + SysUtils.IntToStr(_State.aChampBI.Taille) + ") ";
							}
							break;
						case TChampType.ftmrBooleen:
							Result = Result + "SMALLINT ";
							break;
						case TChampType.ftmrNumerique:
							Result = Result + "DOUBLE PRECISION ";
							break;
						case TChampType.ftmrDateTime:
							Result = Result + "TIMESTAMP ";
							break;
						case TChampType.ftmrDate:
							Result = Result + "DATE ";
							break;
						case TChampType.ftmrTime:
							Result = Result + "TIME ";
							break;
					}
				}
			}
			return Result;
			#endregion Early Binding!
		}
		
		[BrowsableAttribute(true)]
		public string Description
		{
			get { return FDescription; }
			set { FDescription = value; }
		}
		
		[BrowsableAttribute(true)]
		public string NomSQL
		{
			// Computed by GetNomSQL on each read; the property has no setter.
			get { return GetNomSQL(); }
		}
		#endregion mrConstante
		#region mrConnexion
		/// <summary>
		/// Nom de la couche DBExpress utilisée
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public string CoucheDBExpress
		{
			// The value is read straight from the field, but writes go through SetCoucheDBExpress
			// rather than the field.
			get { return FCoucheDBExpress; }
			set { SetCoucheDBExpress(value); }
		}
		#endregion Early Binding!

		/// <summary>
		/// Pilote de la connexion
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public string Pilote
		{
			get { return FPilote; }
			// As with CoucheDBExpress, the value is read from FPilote but assigned through
			// SetPilote.
			set { SetPilote(value); }
		}
		#endregion Early Binding!

		/// <summary>
		/// Liste paramètres de la connexion
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public string ParametreCommaText
		{
			// Both read and write go through methods rather than a field.
			get { return GetParametreCommaText(); }
			set { SetParametreCommaText(value); }
		}
		#endregion Early Binding!

		/// <summary>
		/// Connexion source utilisée pour consulté la base de données
		/// </summary>
		[BrowsableAttribute(true)]
		public TmrConnection mrConnectionSource
		{
			// This is the connection that all three Fill methods open and query to read a table's
			// structure.
			get { return FmrConnectionSource; }
			set { FmrConnectionSource = value; }
		}

		/// <summary>
		/// Connexion destination utilisée pour éditer des etats d'analyse
		/// </summary>
		[BrowsableAttribute(true)]
		public TmrConnection mrConnectionDestination
		{
			get { return FmrConnectionDestination; }
			set { FmrConnectionDestination = value; }
		}

		/// <summary>
		/// Liste des modeles utilisés pour cette requête
		/// </summary>
		[BrowsableAttribute(true)]
		public TmrModeleList mrModeleList
		{
			get { return FmrModeleList; }
			set { FmrModeleList = value; }
		}

		[BrowsableAttribute(true)]
		public TSyntaxeSQL SyntaxeSQL
		{
			get { return FSyntaxeSQL; }
			set { FSyntaxeSQL = value; }
		}

		[BrowsableAttribute(true)]
		public bool IsBooleenBooleen
		{
			get { return GetIsBooleenBooleen(); }
		}
		///<summary>
		///Cette liste contient les tables utilisées par les différentes requêtes de la connection
		///</summary>
		[BrowsableAttribute(true)]
		public TStringList NomTableList
		{
			// Read-only reference: callers can change the list's contents but cannot replace the
			// list.
			get { return FNomTableList; }
		}
		///<summary>
		///Détermine si on est sur une connexion fichier
		///</summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsConnexionFichier
		{
			get { return GetIsConnexionFichier(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		public TmrDossierList mrDossierList
		{
			get { return FmrDossierList; }
		}

		[BrowsableAttribute(true)]
		public int ImageIndex
		{
			get { return GetImageIndex(); }
		}

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string CheminRepertoire
		{
			get { return GetCheminRepertoire(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string CheminDictionnaire
		{
			get { return GetCheminDictionnaire(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsGererErreurSource
		{
			get { return FIsGererErreurSource; }
			set { FIsGererErreurSource = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsOpenDansThread
		{
			get { return FIsOpenDansThread; }
			set { FIsOpenDansThread = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		public bool IsAliasChamp
		{
			get { return FIsAliasChamp; }
			set { FIsAliasChamp = value; }
		}

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsOracleToutRecuperer
		{
			get { return FIsOracleToutRecuperer; }
			set { FIsOracleToutRecuperer = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsOracleGererTailleDW
		{
			get { return FIsOracleGererTailleDW; }
			set { FIsOracleGererTailleDW = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsIB
		{
			get { return FIsIB; }
			set { FIsIB = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsAutoCommit
		{
			get { return FIsAutoCommit; }
			set { FIsAutoCommit = value; }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		public bool IsVentePartner
		{
			get { return FIsVentePartner; }
			set { FIsVentePartner = value; }
		}
		/// <summary>
		/// Permet d'avoir les tables a jour, attention temps d'exécution important
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsListeTableRefreshAuto
		{
			get { return FIsListeTableRefreshAuto; }
			set { FIsListeTableRefreshAuto = value; }
		}
		#endregion Early Binding!

		/// <summary>
		/// Indique qu'il faut utiliser le composant UniDAC
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsUniDAC
		{
			get { return FIsUniDAC; }
			set { FIsUniDAC = value; }
		}
		#endregion Early Binding!

		/// <summary>
		/// Indique que la connexion sera de type universe
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public bool IsUniverse
		{
			get { return FIsUniverse; }
			set { FIsUniverse = value; }
		}
		#endregion Early Binding!

		/// <summary>
		/// Type de la connection source
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public TConnectionType TypeConnectionSource
		{
			get { return GetConnectionTypeSource(); }
		}
		#endregion Early Binding!

		/// <summary>
		/// Type de la connection destination
		/// </summary>
		[BrowsableAttribute(true)]
		#region Early Binding!
		public TConnectionType TypeConnectionDestination
		{
			get { return GetConnectionTypeDestination(); }
		}
		#endregion Early Binding!

		/// <summary>
		/// Liste des champs rubriques calculées du dossier
		/// </summary>
		[BrowsableAttribute(true)]
		public TmrChampDicoList ChampDicoList
		{
			get { return FChampDicoList; }
			set { FChampDicoList = value; }
		}

		/// <summary>
		/// Gestion des variables définies par l'utilisateur
		/// </summary>
		[BrowsableAttribute(true)]
		public TStringList VariableList
		{
			get { return FVariableList; }
			set { FVariableList = value; }
		}

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string Database
		{
			get { return GetDatabase(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string User_name
		{
			get { return GetUser_name(); }
			set { SetUser_name(value); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string Password
		{
			get { return GetPassword(); }
			set { SetPassword(value); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public string ServerCharSet
		{
			// Read-only. GetTypeChampBI compares it with "UTF8", ignoring case, to decide whether
			// Firebird and Interbase text columns get a CHARACTER SET clause.
			get { return GetServerCharSet(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public int TransIsolation
		{
			get { return GetTransIsolation(); }
		}
		#endregion Early Binding!

		[BrowsableAttribute(true)]
		#region Early Binding!
		public mrConstante.TCasseType CasseType
		{
			get { return FCasseType; }
			set { FCasseType = value; }
		}
		#endregion Early Binding!
		#endregion mrConnexion
		#endregion Property Methods

		#region Class Constructor
		/// <summary>
		/// Initialisation de l'unité
		/// </summary>
		static TmrConnexion()
		{
			// Forces the unit-level class constructor to run first, so unit initialization happens
			// before any static use of TmrConnexion.
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
		}
		#endregion Class Constructor
		
		#region Constructors by params
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrConnexion(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}
		
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrConnexion(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrConnexion(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		#endregion Constructors by params

		#region Default Constructor
		public TmrConnexion()
			: base()
		{
		}
		#endregion Default Constructor
		
		#region Fonction and Procedure Implementations
		/// <summary>
		/// Récupération de la structure de la table avec une requête SELECT
		/// </summary>
		private static void FillFieldsFromQuery([System.Runtime.InteropServices.In] ref TableChampInfo aInfo, [System.Runtime.InteropServices.In] TmrConnexion Self)
		{
			#region Local Variables
			// This is the last step of the fallback chain and has no catch, so its failure
			// propagates out of FillFieldsClassic's handler to whoever started the chain.
			TDataSet _Mrquery;
			string _Requete;
			int _i;
			#endregion Local Variables
			#region Early Binding!
			mrConnection.TmrQuery _Query1;
			mrCommun.Units.mrCommun.mrShowMessageTest("Récupération de la structure de la table avec une requête SELECT", false);
			// The query object is created before the try so the finally can free it. The
			// connection is opened inside the try, so a failed open still frees the query.
			_Query1 = Self.FmrConnectionSource.CreerQuery();
			try
			{
				Self.FmrConnectionSource.Open();
				// The name goes through GetNomElement, then PasserDansVariableList, then
				// AjouterDelimTable, so delimiters are added last, around the already substituted
				// name.
				_Requete = "SELECT * FROM " + Self.AjouterDelimTable(Self.PasserDansVariableList(Self.GetNomElement(aInfo.aNomTable)));
				// An engine-specific tail from SyntaxeSQL is appended after one space when it is
				// set; a null or empty value adds nothing.
				if (!string.IsNullOrEmpty(Self.SyntaxeSQL.ParametreFinRequete))
				{
					_Requete = _Requete + " " + Self.SyntaxeSQL.ParametreFinRequete;
				}
				_Query1.SetSQL(_Requete);
				mrCommun.Units.mrCommun.mrShowMessageTest(_Requete, false);
				_Mrquery = _Query1.DataSet();
				_Mrquery.Open();
				// The list is emptied only after the SELECT opened, so a failing query leaves the
				// existing fields in place.
				aInfo.aChampList.Vider(false);
				for (_i = 0; _i < _Mrquery.FieldCount; _i++)
				{
					// Adds one TmrChamp per result column, in column order, with the dataset type
					// converted by AffecterTypeChamp and the size the field definition reports.
					aInfo.aChampList.Add(new mrChamp.TmrChamp((Component)aInfo.aOwner, aInfo.aChampList, _Mrquery.FieldDefs[_i].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(_Mrquery.FieldDefs[_i].DataType), _Mrquery.FieldDefs[_i].Size));
				}
				_Mrquery.Close();
			}
			finally
			{
				_Query1.Free();
			}
			#endregion Early Binding!
		}
		
		/// <summary>
		/// Récupération de la structure de la table classique
		/// </summary>
		#region Early Binding!
		private static void FillFieldsClassic([System.Runtime.InteropServices.In] ref TableChampInfo aInfo, [System.Runtime.InteropServices.In] TmrConnexion Self)
		{
			// Middle step of the chain: the source connection's own RemplirChampList fills the
			// list, and any exception hands the work to FillFieldsFromQuery.
			try
			{
				mrCommun.Units.mrCommun.mrShowMessageTest("Récupération de la structure de la table classique", false);
				Self.FmrConnectionSource.RemplirChampList(aInfo.aOwner, Self.AjouterDelimTable(aInfo.aNomTable), aInfo.aChampList);
			}
			catch (System.Exception E)
			{
				// Exceptions thrown as non-CLS objects arrive wrapped in RuntimeWrappedException,
				// so the inner object is unwrapped before it is stored as the last error. The
				// error is cleared once the fallback returns normally.
				DelphiSystem.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				FillFieldsFromQuery(ref aInfo, Self);
				DelphiSystem.LastError = null;
			}
		}
		#endregion Early Binding!

		/// <summary>
		/// Récupération de la structure de la table a partir des méta données
		/// </summary>
		#region Early Binding!
		private static void FillFieldsFromMetadata([System.Runtime.InteropServices.In] ref TableChampInfo aInfo, [System.Runtime.InteropServices.In] TmrConnexion Self)
		{
			#region Local Variables
			string _Type;
			int _Taille;
			mrConstante.TChampType _CType;
			string P;
			string _CTable;
			string S;
			mrConnection.TmrQuery _Query0;
			#endregion Local Variables
			// First step of the chain: any failure here, including the exception for an
			// unsupported engine, is caught and handed to FillFieldsClassic.
			try
			{
				mrCommun.Units.mrCommun.mrShowMessageTest("Récupération de la structure de la table à partir des métadonnées", false);
				_Query0 = Self.FmrConnectionSource.CreerQuery();
				try
				{
					Self.FmrConnectionSource.Open();
					if (Self.IsMySQL())
					{
						// MySQL's DESCRIBE returns the column name in its first field and the type
						// text, such as varchar(40), in its second, which is how the loop reads
						// fields 0 and 1.
						S = "describe " + Self.AjouterDelimTable(Self.PasserDansVariableList(aInfo.aNomTable));
					}
					else if (Self.IsPostgreSQL())
					{
						// The regex removes one pair of enclosing double quotes, so "Clients"
						// becomes Clients, because pg_class holds the bare relation name. A name
						// quoted on one side only is left as it is.
						_CTable = System.Text.RegularExpressions.Regex.Replace(Self.PasserDansVariableList(aInfo.aNomTable), "^(\"{1})(.*)\\1$", "$2");
						// The schema comes from the connection's Initial schema parameter and
						// defaults to public when that parameter is absent or empty.
						P = Self.FParametre.get_Values("Initial schema");
						if (string.IsNullOrEmpty(P))
						{
							P = "public";
						}
						// Single quotes are doubled before the name and schema go into literals.
						// attnum > 0 leaves out system columns, ORDER BY attnum keeps table order,
						// and format_type gives text such as character varying(40).
						S = "SELECT a.attname, format_type(a.atttypid, atttypmod) FROM pg_class c, pg_attribute a, pg_type t, pg_namespace n WHERE c.relname = '" + _CTable.Replace("'", "''") + "'" + " AND a.attnum > 0 AND n.nspname = '" + P.Replace("'", "''") + "' AND a.attrelid = c.oid AND a.atttypid = t.oid AND c.relnamespace = n.oid ORDER BY a.attnum";
					}
					else
					{
						// Any other engine throws here, and the catch below turns that into the
						// classic path.
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_RequeteMetaDonneeNonGere);
					}
					_Query0.SetSQL(S);
					_Query0.DataSet().Open();
					_Query0.DataSet().First();
					aInfo.aChampList.Vider(false);
					while (!(_Query0.DataSet().Eof))
					{
						// Every column starts at a size of 100, which is replaced only for text
						// types that have a parsable size in parentheses.
						_Taille = 100;
						_Type = SysUtils.LowerCase(_Query0.DataSet().Fields[1].AsString);
						// The checks are plain substring tests applied in order, so the first
						// match wins. For example, "datetime" is caught by the date-time branch
						// before the date branch is reached.
						if ((DelphiSystem.Pos("char", _Type) > 0) || (DelphiSystem.Pos("text", _Type) > 0) || (DelphiSystem.Pos("blob", _Type) > 0))
						{
							_CType = mrConstante.TChampType.ftmrTexte;
							if ((DelphiSystem.Pos("(", _Type) > 0) && (DelphiSystem.Pos(")", _Type) > 0))
							{
								try
								{
									// Pos is 1-based. For varchar(40), the opening parenthesis is
									// at 8 and the closing one at 11, so MidStr takes 11 - 8 - 1 =
									// 2 characters from position 9, giving 40. Inner text that is
									// not an integer fails StrToInt, the error is cleared and 100
									// stays.
									_Taille = SysUtils.StrToInt(StrUtils.MidStr(_Type, DelphiSystem.Pos("(", _Type) + 1, DelphiSystem.Pos(")", _Type) - DelphiSystem.Pos("(", _Type) - 1));
								}
								catch (System.Exception)
								{
									DelphiSystem.LastError = null;
								}
							}
						}
						else if ((DelphiSystem.Pos("int", _Type) > 0) || (DelphiSystem.Pos("decimal", _Type) > 0) || (DelphiSystem.Pos("float", _Type) > 0) || (DelphiSystem.Pos("double", _Type) > 0) || (DelphiSystem.Pos("bit", _Type) > 0) || (DelphiSystem.Pos("binary", _Type) > 0) || (DelphiSystem.Pos("year", _Type) > 0) || (DelphiSystem.Pos("bit", _Type) > 0) || (DelphiSystem.Pos("boolean", _Type) > 0) || (DelphiSystem.Pos("money", _Type) > 0) || (DelphiSystem.Pos("numeric", _Type) > 0) || (DelphiSystem.Pos("real", _Type) > 0))
						{
							// Integer, decimal, float, bit, binary, year, boolean, money, numeric
							// and real types all map to the single numeric kind, and no size is
							// taken from their text.
							_CType = mrConstante.TChampType.ftmrNumerique;
						}
						else if ((DelphiSystem.Pos("datetime", _Type) > 0) || (DelphiSystem.Pos("timestamp", _Type) > 0))
						{
							// A type such as timestamp without time zone lands here through
							// timestamp before the plain time test can claim it.
							_CType = mrConstante.TChampType.ftmrDateTime;
						}
						else if (DelphiSystem.Pos("date", _Type) > 0)
						{
							_CType = mrConstante.TChampType.ftmrDate;
						}
						else if (DelphiSystem.Pos("time", _Type) > 0)
						{
							_CType = mrConstante.TChampType.ftmrTime;
						}
						else
						{
							// Type text that matches none of the tests, such as uuid, is treated
							// as text with the default size of 100.
							_CType = mrConstante.TChampType.ftmrTexte;
						}
						// Field 0 holds the column name in both the MySQL and the PostgreSQL
						// result.
						aInfo.aChampList.Add(new mrChamp.TmrChamp((Component)aInfo.aOwner, aInfo.aChampList, _Query0.DataSet().Fields[0].AsString, _CType, _Taille));
						_Query0.DataSet().Next();
					}
				}
				finally
				{
					// This runs even when the engine check threw, so the dataset is closed and
					// Liberer is called before the outer catch starts the fallback.
					_Query0.DataSet().Close();
					_Query0.Liberer();
				}
			}
			catch (System.Exception E)
			{
				DelphiSystem.LastError = E;
				// The message is shown through mrShowMessageTest before falling back, and
				// LastError is cleared once FillFieldsClassic returns.
				mrCommun.Units.mrCommun.mrShowMessageTest(E.Message, false);
				FillFieldsClassic(ref aInfo, Self);
				DelphiSystem.LastError = null;
			}
		}
		#endregion Early Binding!
		
		#region mrConstante
		private static string StripQuoteMarks(string aTable)
		{
			string Result;
			#region Early Binding!
			// Removes every double quote and backtick anywhere in the name, not only at the ends:
			// "Clients" and `Clients` both become Clients.
			Result = SysUtils.StringReplace(aTable, "\"", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			Result = SysUtils.StringReplace(Result, "`", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			
			return Result;
			#endregion Early Binding!
		}
		
		/// <summary>
		/// Retourne le type pour la création de table
		/// </summary>
		private static string BuildCustomType([System.Runtime.InteropServices.In] ref InterpretSizeState aState)
		{
			string Result;
			#region Early Binding!
			// With size interpretation, every occurrence of the cCleLength text in
			// TypePersonnalised is replaced by Taille, so a template with that token and a Taille
			// of 30 gets 30 in its place, after one leading space. Without it, the template is
			// returned unchanged between single spaces.
			if (aState.aIsInterpreterTaille)
			{
				Result = " " + StrUtils.ReplaceStr(aState.aChampBI.TypePersonnalised, mrConstante.Units.mrConstante.cCleLength, SysUtils.IntToStr(aState.aChampBI.Taille));
			}
			else
			{
				Result = " " + aState.aChampBI.TypePersonnalised + " ";
			}
			return Result;
			#endregion Early Binding!
		}
		#endregion mrConstante
		#endregion Fonction and Procedure Implementations

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class ConnectionClass : mrVisibilite.TmrVisibilite.TmrVisibiliteFactory
		{
			/// <summary>The same reference as fxt, under the name other callers read.</summary>
			public static ConnectionClass Instance { get { return fxt; } }
			public static ConnectionClass fxt;
			
			#region Class Constructor
			static ConnectionClass()
			{
				// The factory instance is created first; then TmrConnexion's class constructor is
				// forced, which in turn runs the unit initialization.
				fxt = new TmrConnexion.ConnectionClass();
				RuntimeHelpers.RunClassConstructor(typeof(TmrConnexion).TypeHandle);
			}
			#endregion Class Constructor
			
			public ConnectionClass()
				: base()
			{
				// Records the type this factory builds and links it to the TmrVisibilite factory
				// fxu as its parent, which in turn points to fwn.
				FInstanceTypeHandle = typeof(TmrConnexion).TypeHandle;
				FClassParent = mrVisibilite.TmrVisibilite.TmrVisibiliteFactory.fxu;
			}

			/// <summary>
			/// Each override forwards its arguments to the TmrConnexion constructor with the same
			/// parameters and returns the new object typed as object.
			/// </summary>
			public override object CreateInstance(Component aOwner)
			{
				object Result;
				Result = new TmrConnexion(aOwner);
				return Result;
			}
			
			/// <summary>
			/// A virtual overload beyond the overridden ones: it takes a TmrConnexionList plus the
			/// name, the DBExpress layer and the driver.
			/// </summary>
			public virtual object CreateInstance(Component aOwner, TmrConnexionList aList, string aNom, string aCoucheDBExpress, string aPilote)
			{
				object Result;
				Result = new TmrConnexion(aOwner, aList, aNom, aCoucheDBExpress, aPilote);
				return Result;
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList)
			{
				object Result;
				Result = new TmrConnexion(aOwner, aList);
				return Result;
			}
			
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object Result;
				Result = new TmrConnexion(aOwner, aList, aNom);
				return Result;
			}
			
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object Result;
				Result = new TmrConnexion(aOwner, aList, aNom, aTraductionListCommaText);
				return Result;
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new TmrConnexion();
				return Result;
			}

		}
		
	}
}
