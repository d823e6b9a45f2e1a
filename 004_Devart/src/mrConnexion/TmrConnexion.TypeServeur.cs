/*
 * Sets up preset connection profiles, rebuilds the source and destination connection objects from
 * the stored settings, and classifies a connection by testing its layer name (FCoucheDBExpress)
 * and driver name (FPilote). The two Initialiser methods fill FNom, FCoucheDBExpress, FPilote,
 * FParametre and FSyntaxeSQL and then call ReInitialiserConnection, which reads those same fields,
 * so the fields have to be set first. Each Is check comes as a static Class function that takes
 * the layer and driver strings, paired with an instance method that passes this object's fields. A
 * profile can therefore be classified from plain strings without an instance. Most checks are
 * string tests: a case-insensitive "ODBC" prefix on the layer plus a substring in the lowercased
 * driver name.
 */
namespace mrConnexion
{
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Microsoft.Win32;
	using mrADOConnection;
	using mrCommun.Units;
	using mrConstante;
	using mrConstante.Units;
	using mrIBConnection;
	using mrProjet;
	using mrSQLConnection;
	using mrUniDACConnection;
	using mrUtilisateur;
	using mrVisibilite;
	using mrORAConnection;
	using System;
	using Object = System.Object;

	public partial class TmrConnexion : TmrVisibilite
	{

		/// <summary>
		/// Maps a name according to CasseType: unchanged, upper case or lower case. For example,
		/// "Client" gives "CLIENT" under castMajuscule and "client" under castMinuscule. For a
		/// CasseType value outside these three cases no branch runs and the result stays at its
		/// default, null.
		/// </summary>
		public string GetNomElement(string texte)
		{
			string Result = default;
			switch (CasseType)
			{
				case TCasseType.castTelQuel:
					Result = texte;

					break;
				case TCasseType.castMajuscule:
					Result = SysUtils.UpperCase(texte);

					break;
				case TCasseType.castMinuscule:
					Result = SysUtils.LowerCase(texte);

					break;
			}
			return Result;
		}

		/// <summary>
		/// Resets this object to a fixed profile on the native embedded layer whose database file
		/// is Datawarehouse.mrd, then rebuilds the connection objects from it.
		/// </summary>
		public void InitialiserDW()
		{
			FNom = global::mrConstante.Units.mrConstante.cDatawarehouse;
			// With this layer value IsFirebirdNatif returns true for this profile.
			FCoucheDBExpress = "Firebird";
			// An empty driver name makes every driver-substring test below return false for this
			// profile.
			FPilote = "";
			// The entry is built as GetNomMachine, a colon, then GetCheminExe joined directly to
			// the file name; no separator is inserted between the path and the file name.
			FParametre.set_Values("Database", global::mrCommun.Units.mrCommun.GetNomMachine() + ":" + global::mrCommun.Units.mrCommun.GetCheminExe() + "Datawarehouse.mrd");
			FParametre.set_Values("User_Name", "sysdba");
			FParametre.set_Values("Password", "masterkey");
			// Both encrypted forms are computed from the value under the cClePassword key after
			// the assignments above. They have to come after those assignments, and the ANSI form
			// and the Unicode form are kept side by side.
			FMotDePasseCrypteAnsi = global::mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(FParametre.get_Values(global::mrConstante.Units.mrConstante.cClePassword));
			FMotDePasseCrypteUnicode = TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.fwl, FParametre.get_Values(global::mrConstante.Units.mrConstante.cClePassword), true);
			FParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
			FParametre.set_Values("LibraryName", "dbxfb.dll");
			FParametre.set_Values("VendorLib", "fbclient.DLL");
			FParametre.set_Values("BlobSize", "-1");
			FParametre.set_Values("CommitRetain", "False");
			// These keys are appended as raw "Key=" lines through Add instead of through
			// set_Values, so the entry is present with an empty value.
			FParametre.Add("ErrorResourceFile=");
			FParametre.set_Values("LocaleCode", "0000");
			FParametre.set_Values("RoleName", "RoleName");
			FParametre.Add("ServerCharSet=");
			FParametre.set_Values("SQLDialect", "1");
			FParametre.set_Values("Interbase TransIsolation", "ReadCommited");
			FParametre.set_Values("WaitOnLocks", "True");
			// Text and dates are wrapped in double quotes, and dates are written month, day, year
			// with a slash. Numbers, booleans, tables and fields are left unwrapped, and joins use
			// the outer-join keywords.
			FSyntaxeSQL.DelimTexteG = "\"";
			FSyntaxeSQL.DelimTexteD = "\"";
			FSyntaxeSQL.DelimDateG = "\"";
			FSyntaxeSQL.DelimDateD = "\"";
			FSyntaxeSQL.SeparateurDate = "/";
			FSyntaxeSQL.FormatDate = "MDY";
			FSyntaxeSQL.DelimNumG = "";
			FSyntaxeSQL.DelimNumD = "";
			FSyntaxeSQL.DelimBoolG = "";
			FSyntaxeSQL.DelimBoolD = "";
			FSyntaxeSQL.DelimTableG = "";
			FSyntaxeSQL.DelimTableD = "";
			FSyntaxeSQL.DelimChampG = "";
			FSyntaxeSQL.DelimChampD = "";
			FSyntaxeSQL.JointureG = "LEFT OUTER JOIN";
			FSyntaxeSQL.JointureD = "RIGHT OUTER JOIN";
			FSyntaxeSQL.JointureTotale = "FULL OUTER JOIN";
			FSyntaxeSQL.ParametreDropTable = "";
			FSyntaxeSQL.ParametreCreateTable = "";
			FSyntaxeSQL.SeparateurBiblioAS400 = "/";
			FSyntaxeSQL.ParametreFinRequete = "";
			// Runs after every field is set because AffecterConnection inside receives FParametre
			// and FCoucheDBExpress. Passing false means the destination object is built only if
			// this object is its owner's mrConnDW, and passing true frees the old objects first.
			ReInitialiserConnection(false, true);
			// The profile is persisted with Sauver only when GetIsDataAndCo returns true.
			if (global::mrCommun.Units.mrCommun.GetIsDataAndCo())
			{
				Sauver();
			}
		}

		/// <summary>
		/// Builds the same profile as InitialiserDW but named after aNomDemonstration and pointing
		/// at that name plus ".mrd". For example, "Demo" gives FNom "Demo" and the file Demo.mrd.
		/// </summary>
		public void InitialiserDemonstration(string aNomDemonstration)
		{
			FNom = aNomDemonstration;
			FCoucheDBExpress = "Firebird";
			FPilote = "";
			FParametre.set_Values("Database", global::mrCommun.Units.mrCommun.GetNomMachine() + ":" + global::mrCommun.Units.mrCommun.GetCheminExe() + aNomDemonstration + ".mrd");
			FParametre.set_Values("User_Name", "sysdba");
			FParametre.set_Values("Password", "masterkey");
			FMotDePasseCrypteAnsi = global::mrCommun.Units.mrCommun.CrypterMotDePasse_PasUnicode(FParametre.get_Values(global::mrConstante.Units.mrConstante.cClePassword));
			FMotDePasseCrypteUnicode = TmrUtilisateur.ClassCrypter(TmrUtilisateur.UtilisateurFactory.fwl, FParametre.get_Values(global::mrConstante.Units.mrConstante.cClePassword), true);
			FParametre.set_Values("GetDriverFunc", "getSQLDriverINTERBASE");
			FParametre.set_Values("LibraryName", "dbxfb.dll");
			FParametre.set_Values("VendorLib", "fbclient.DLL");
			FParametre.set_Values("BlobSize", "-1");
			FParametre.set_Values("CommitRetain", "False");
			FParametre.Add("ErrorResourceFile=");
			FParametre.set_Values("LocaleCode", "0000");
			FParametre.set_Values("RoleName", "RoleName");
			FParametre.Add("ServerCharSet=");
			FParametre.set_Values("SQLDialect", "1");
			FParametre.set_Values("Interbase TransIsolation", "ReadCommited");
			FParametre.set_Values("WaitOnLocks", "True");
			FSyntaxeSQL.DelimTexteG = "\"";
			FSyntaxeSQL.DelimTexteD = "\"";
			FSyntaxeSQL.DelimDateG = "\"";
			FSyntaxeSQL.DelimDateD = "\"";
			FSyntaxeSQL.SeparateurDate = "/";
			FSyntaxeSQL.FormatDate = "MDY";
			FSyntaxeSQL.DelimNumG = "";
			FSyntaxeSQL.DelimNumD = "";
			FSyntaxeSQL.DelimBoolG = "";
			FSyntaxeSQL.DelimBoolD = "";
			FSyntaxeSQL.DelimTableG = "";
			FSyntaxeSQL.DelimTableD = "";
			FSyntaxeSQL.DelimChampG = "";
			FSyntaxeSQL.DelimChampD = "";
			FSyntaxeSQL.JointureG = "LEFT OUTER JOIN";
			FSyntaxeSQL.JointureD = "RIGHT OUTER JOIN";
			FSyntaxeSQL.JointureTotale = "FULL OUTER JOIN";
			FSyntaxeSQL.ParametreDropTable = "";
			FSyntaxeSQL.ParametreCreateTable = "";
			FSyntaxeSQL.SeparateurBiblioAS400 = "/";
			// Unlike InitialiserDW, ParametreFinRequete is not assigned here, so it keeps whatever
			// value the object already held.
			ReInitialiserConnection(false, true);
			if (global::mrCommun.Units.mrCommun.GetIsDataAndCo())
			{
				Sauver();
			}
		}

		/// <summary>
		/// Rebuilds FmrConnectionSource, and FmrConnectionDestination where wanted, by choosing the
		/// concrete class from the connection type and handing each object the same FParametre and
		/// FCoucheDBExpress. aIsLibererAncienObjet decides whether existing objects get Liberer
		/// before they are replaced; with false the references are simply overwritten.
		/// </summary>
		public void ReInitialiserConnection(bool aIsForcerCreerConnectionDestination, bool aIsLibererAncienObjet)
		{
			if ((FmrConnectionSource != null) && aIsLibererAncienObjet)
			{
				FmrConnectionSource.Liberer();
			}
			// A type without a matching case leaves the source null, and AffecterConnection is
			// then skipped.
			TConnectionType ConnectionTypeTmp = (TConnectionType)(GetConnectionTypeSource());
			switch (ConnectionTypeTmp)
			{
				case TConnectionType.cInterbase:
					FmrConnectionSource = new TmrIBConnection(this);
					break;
				case TConnectionType.cADO:
					FmrConnectionSource = new TmrADOConnection(this);
					break;
				case TConnectionType.cSQL:
					FmrConnectionSource = new TmrSQLConnection(this);
					break;
				case TConnectionType.cUniDAC:
					FmrConnectionSource = new TmrUniDACConnection(this);
					break;
				case TConnectionType.cODAC:
					FmrConnectionSource = new TmrOraConnection(this);
					break;
				default:
					FmrConnectionSource = null;
					break;
			}
			if (FmrConnectionSource != null)
			{
				FmrConnectionSource.AffecterConnection(FParametre, FCoucheDBExpress);
			}
			// The destination is built when forced or when this object is the mrConnDW of its
			// owner. The owner is cast explicitly to TmrProjet, so an owner of another type makes
			// that cast throw. Without an owner and without forcing, the else branch runs.
			if (aIsForcerCreerConnectionDestination || ((TComponentHelper.get_Owner(this) != null) && Object.Equals(this, ((TmrProjet)(TComponentHelper.get_Owner(this))).mrConnDW)))
			{
				if ((FmrConnectionDestination != null) && aIsLibererAncienObjet)
				{
					FmrConnectionDestination.Liberer();
				}
				// When GetIsDataAndCo is false the destination ends up null even if it was just
				// freed. Only when it is true is the class chosen from
				// GetConnectionTypeDestination.
				if (!global::mrCommun.Units.mrCommun.GetIsDataAndCo())
				{
					FmrConnectionDestination = null;
				}
				else
				{
					switch (GetConnectionTypeDestination())
					{
						case TConnectionType.cInterbase:
							FmrConnectionDestination = new TmrIBConnection(this);
							break;
						case TConnectionType.cADO:
							FmrConnectionDestination = new TmrADOConnection(this);
							break;
						case TConnectionType.cSQL:
							FmrConnectionDestination = new TmrSQLConnection(this);
							break;
						case TConnectionType.cUniDAC:
							FmrConnectionDestination = new TmrUniDACConnection(this);
							break;
						case TConnectionType.cODAC:
							FmrConnectionDestination = new TmrOraConnection(this);
							break;
						default:
							FmrConnectionDestination = null;
							break;
					}
				}
				if (FmrConnectionDestination != null)
				{
					// The destination gets the same parameter list and layer as the source; only
					// its class can differ.
					FmrConnectionDestination.AffecterConnection(FParametre, FCoucheDBExpress);
				}
			}
			else
			{
				// The reference is cleared here without Liberer being called, whatever
				// aIsLibererAncienObjet says.
				FmrConnectionDestination = null;
			}
		}

		#region class function IsODBC

		/// <summary>
		/// Returns true when the layer name starts with ODBC in any case, such as "ODBC" or
		/// "odbc32". LeftStr of a shorter string returns that string whole, so "ODB" fails.
		/// </summary>
		public static bool ClassIsODBC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress)
		{
			bool Result = SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC");
			return Result;
		}

		public bool IsODBC()
		{
			// The instance form passes a class reference obtained from this object through the
			// helper, plus FCoucheDBExpress. The wrappers below follow the same pattern and add
			// FPilote where the static form takes a driver name.
			return ClassIsODBC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress);
		}
		#endregion

		#region class function IsFirebirdNatif

		/// <summary>
		/// This is a whole-string, case-insensitive match: "firebird" matches, but a longer name
		/// that merely begins with the word does not.
		/// </summary>
		public static bool ClassIsFirebirdNatif(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress)
		{
			bool Result = SysUtils.SameText(aCoucheDBExpress, "Firebird");
			return Result;
		}

		public bool IsFirebirdNatif()
		{
			return ClassIsFirebirdNatif(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress);
		}
		#endregion

		#region class function IsFirebirdODBC

		/// <summary>
		/// Requires an ODBC layer and a lowercased driver name that contains the search text
		/// anywhere. Pos returns a 1-based index and 0 when the text is absent, hence the != 0
		/// test.
		/// </summary>
		public static bool ClassIsFirebirdODBC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("firebird", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsFirebirdODBC()
		{
			return ClassIsFirebirdODBC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsInterbaseNatif

		/// <summary>
		/// Tests only the layer name, with an exact case-insensitive match; the driver name is not
		/// consulted.
		/// </summary>
		public static bool ClassIsInterbaseNatif(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress)
		{
			bool Result = SysUtils.SameText(aCoucheDBExpress, "Interbase");
			return Result;
		}

		public bool IsInterbaseNatif()
		{
			return ClassIsInterbaseNatif(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress);
		}
		#endregion

		#region class function IsInterbaseODBC

		/// <summary>
		/// Has the same shape as the ODBC Firebird check, with its own substring searched in the
		/// driver name.
		/// </summary>
		public static bool ClassIsInterbaseODBC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("interbase", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsInterbaseODBC()
		{
			return ClassIsInterbaseODBC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsSQLServer

		/// <summary>
		/// Returns true for the exact MSSQL layer or for an ODBC layer whose driver name contains
		/// the substring. A driver name with that text in capitals still matches because it is
		/// lowercased first.
		/// </summary>
		public static bool ClassIsSQLServer(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(aCoucheDBExpress, "MSSQL") || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("sql server", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsSQLServer()
		{
			return ClassIsSQLServer(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsInformix

		/// <summary>
		/// Tests an eight-character prefix, so any layer name beginning with that word matches, as
		/// does an ODBC layer with the word in its driver name.
		/// </summary>
		public static bool ClassIsInformix(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 8), "Informix") || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("informix", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsInformix()
		{
			return ClassIsInformix(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsLuxena

		/// <summary>
		/// Searches only the lowercased layer name for the substring anywhere; aPilote plays no
		/// part.
		/// </summary>
		public static bool ClassIsLuxena(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (Borland.Delphi.Units.System.Pos("luxena", SysUtils.LowerCase(aCoucheDBExpress)) != 0);
			return Result;
		}

		public bool IsLuxena()
		{
			return ClassIsLuxena(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsOracle

		/// <summary>
		/// Tests a six-character prefix, so the layer "Oracle (ODAC)" passes this check as well as
		/// ClassIsOracleODAC.
		/// </summary>
		public static bool ClassIsOracle(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 6), "Oracle") || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("oracle", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsOracle()
		{
			return ClassIsOracle(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsOracleODAC

		/// <summary>
		/// Requires an exact, case-insensitive match on the full layer name, parentheses included.
		/// </summary>
		public static bool ClassIsOracleODAC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress)
		{
			bool Result = (SysUtils.SameText(aCoucheDBExpress, "Oracle (ODAC)"));
			return Result;
		}

		public bool IsOracleODAC()
		{
			return ClassIsOracleODAC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress);
		}
		#endregion

		#region class function IsAS400

		/// <summary>
		/// The first alternative holds when the helper called with the layer name and the literal
		/// returns 0. Otherwise an ODBC layer qualifies if its driver name contains either of the
		/// two substrings.
		/// </summary>
		public static bool ClassIsAS400(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "AS400") == 0) || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && ((Borland.Delphi.Units.System.Pos("client access", SysUtils.LowerCase(aPilote)) != 0) || (Borland.Delphi.Units.System.Pos("iseries", SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}

		public bool IsAS400()
		{
			return ClassIsAS400(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsMySQL

		/// <summary>
		/// Uses the same two-branch form as the AS400 check: the helper result on the layer name,
		/// or an ODBC layer with the substring in the driver name.
		/// </summary>
		public static bool ClassIsMySQL(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCoucheDBExpress, "MySQL") == 0) || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("mysql", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsMySQL()
		{
			return ClassIsMySQL(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsOleDB

		/// <summary>
		/// Requires an exact match including the parentheses, so "OleDB" alone does not match.
		/// </summary>
		public static bool ClassIsOleDB(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress)
		{
			bool Result = (SysUtils.SameText(aCoucheDBExpress, "OleDB(ADO)"));
			return Result;
		}

		public bool IsOleDB()
		{
			return ClassIsOleDB(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress);
		}
		#endregion

		#region class function IsPostgreSQL

		/// <summary>
		/// Returns true for the exact layer name, or for an ODBC layer whose lowercased driver name
		/// contains the substring.
		/// </summary>
		public static bool ClassIsPostgreSQL(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(aCoucheDBExpress, "PostgreSQL") || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("postgresql", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}

		public bool IsPostgreSQL()
		{
			return ClassIsPostgreSQL(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsHyperFileODBC

		/// <summary>
		/// Accepts both spellings in the driver name, with and without the space.
		/// </summary>
		public static bool ClassIsHyperFileODBC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && ((Borland.Delphi.Units.System.Pos("hyper file", SysUtils.LowerCase(aPilote)) != 0) || (Borland.Delphi.Units.System.Pos("hyperfile", SysUtils.LowerCase(aPilote)) != 0)));
			return Result;
		}

		public bool IsHyperFileODBC()
		{
			return ClassIsHyperFileODBC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsOmnisODBC

		/// <summary>
		/// Requires an ODBC layer and the substring anywhere in the lowercased driver name.
		/// </summary>
		public static bool ClassIsOmnisODBC(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("omnis", SysUtils.LowerCase(aPilote))) != 0;
			return Result;
		}

		public bool IsOmnisODBC()
		{
			return ClassIsOmnisODBC(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		/// <summary>
		/// Requires the OleDB layer, and the helper applied to the Provider parameter and the
		/// literal must return 0; the driver name is not consulted.
		/// </summary>
		public bool IsHyperFileOleDB()
		{
			bool Result = (IsOleDB() && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FParametre.get_Values("Provider"), "PCSOFT.HFSQL") == 0));
			return Result;
		}

		/// <summary>
		/// Returns false only for connections that ClassIsMySQL recognises, and true for every
		/// other layer and driver.
		/// </summary>
		public bool IsSupprimerIndexAvantTable()
		{
			bool Result = (!ClassIsMySQL(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote));
			return Result;
		}

		#region class function IsSybase

		/// <summary>
		/// Requires an ODBC layer whose lowercased driver name contains the substring.
		/// </summary>
		public static bool ClassIsSybase(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("sql anywhere", SysUtils.LowerCase(aPilote))) != 0;
			return Result;
		}

		public bool IsSybase()
		{
			return ClassIsSybase(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsDBase

		/// <summary>
		/// Has the same ODBC-prefix and driver-substring shape as the checks above.
		/// </summary>
		public static bool ClassIsDBase(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("dbase", SysUtils.LowerCase(aPilote)) != 0);
			return Result;
		}

		public bool IsDBase()
		{
			return ClassIsDBase(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsAccess

		/// <summary>
		/// Returns true for the exact "Access" layer, or for an ODBC layer whose driver name
		/// contains the literal "*.mdb", asterisk included.
		/// </summary>
		public static bool ClassIsAccess(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = SysUtils.SameText(aCoucheDBExpress, "Access") || (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("*.mdb", SysUtils.LowerCase(aPilote))) != 0);
			return Result;
		}

		public bool IsAccess()
		{
			return ClassIsAccess(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsAccessODBCUnidac

		/// <summary>
		/// Covers only the ODBC branch of ClassIsAccess, and only when aIsUnidac is true; the plain
		/// "Access" layer does not count. There is no instance form, so callers supply all three
		/// arguments.
		/// </summary>
		public static bool ClassIsAccessODBCUnidac(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote, bool aIsUnidac)
		{
			bool Result = aIsUnidac && (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC") && (Borland.Delphi.Units.System.Pos("*.mdb", SysUtils.LowerCase(aPilote)) != 0));
			return Result;
		}
		#endregion

		#region class function IsSage

		/// <summary>
		/// Matches any driver name containing the substring, so every driver that satisfies
		/// ClassIsSage500Modulaire satisfies this check too.
		/// </summary>
		public static bool ClassIsSage(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("sage", SysUtils.LowerCase(aPilote)) != 0);
			return Result;
		}

		public bool IsSage()
		{
			return ClassIsSage(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsSage500Modulaire

		public static bool ClassIsSage500Modulaire(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("sage ligne 500 modulaire", SysUtils.LowerCase(aPilote)) != 0);
			return Result;
		}

		public bool IsSage500Modulaire()
		{
			return ClassIsSage500Modulaire(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsProgress

		/// <summary>
		/// Requires all three substrings in the lowercased driver name, in any order.
		/// </summary>
		public static bool ClassIsProgress(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("merant", SysUtils.LowerCase(aPilote)) != 0) && (Borland.Delphi.Units.System.Pos("progress", SysUtils.LowerCase(aPilote)) != 0) && (Borland.Delphi.Units.System.Pos("sql", SysUtils.LowerCase(aPilote)) != 0);
			return Result;
		}

		public bool IsProgress()
		{
			return ClassIsProgress(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion

		#region class function IsUniverse

		/// <summary>
		/// Unlike the other ODBC checks, the driver name is not lowercased, so the match is
		/// case-sensitive: "UniVerse" matches but "universe" does not.
		/// </summary>
		public static bool ClassIsUniverse(TmrConnexion.ConnectionClass Self, string aCoucheDBExpress, string aPilote)
		{
			bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC")) && (Borland.Delphi.Units.System.Pos("UniVerse", aPilote) != 0);
			return Result;
		}

		/// <summary>
		/// The instance form is named IsODBCUniverse, while its static counterpart is
		/// ClassIsUniverse.
		/// </summary>
		public bool IsODBCUniverse()
		{
			return ClassIsUniverse(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrConnexion.ConnectionClass, FCoucheDBExpress, FPilote);
		}
		#endregion
	}
}
