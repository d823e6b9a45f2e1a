/// <b>Description : </b><para>
/// Charge la connexion.
/// </para>
namespace mrConnexion {
	using System;
	[Borland.Delphi.TUnitNameAttribute("mrConnexion")]
	public partial class TmrConnexion : mrVisibilite.TmrVisibilite {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::mrConstante.TCasseType FCasseType;
        protected internal global::mrChampDico.TmrChampDicoList FChampDicoList;
        /// <summary>
        /// Name of the database access layer read from the file; Charger maps "SQL Server",
        /// "ODBC(Easysoft)" and "Informix(Luxena)" to "MSSQL", "ODBC" and "Informix", and the later
        /// checks compare against those mapped names.
        /// </summary>
        protected internal string FCoucheDBExpress;
        protected internal string FDescription;
        protected internal bool FIsAliasChamp;
        protected internal bool FIsAutoCommit;
        protected internal bool FIsGererErreurSource;
        protected internal bool FIsIB;
        protected internal bool FIsListeTableRefreshAuto;
        protected internal bool FIsOpenDansThread;
        protected internal bool FIsOracleGererTailleDW;
        protected internal bool FIsOracleToutRecuperer;
        protected internal bool FIsUniDAC;
        protected internal bool FIsUniverse;
        protected internal bool FIsVentePartner;
        /// <summary>
        /// Encrypted password exactly as read from the password entry of the stored parameters;
        /// Sauver writes it back into the first parameter node in place of the clear password kept
        /// in FParametre.
        /// </summary>
        protected internal string FMotDePasseCrypteAnsi;
        /// <summary>
        /// Second encrypted form of the same password, built at load time by ClassCrypter from the
        /// decrypted Ansi value; Sauver stores it in the Unicode parameter node.
        /// </summary>
        protected internal string FMotDePasseCrypteUnicode;
        protected internal global::Borland.Vcl.TStringList FNomTableList;
        /// <summary>
        /// Connection parameters as Name=Value lines; after Charger they hold the decrypted
        /// password, and Sauver swaps in the encrypted forms when writing.
        /// </summary>
        protected internal global::Borland.Vcl.TStringList FParametre;
        protected internal string FPilote;
        protected internal global::mrConnexion.TSyntaxeSQL FSyntaxeSQL;
        protected internal global::Borland.Vcl.TStringList FVariableList;
        protected internal global::mrConnection.TmrConnection FmrConnectionDestination;
        protected internal global::mrConnection.TmrConnection FmrConnectionSource;
        protected internal global::mrDossier.TmrDossierList FmrDossierList;
        protected internal global::mrModele.TmrModeleList FmrModeleList;

        /// <summary>
        /// Fills the connection from its XML definition file. Returns false without reading
        /// anything when the source is not a stream and the file does not exist. A load failure is
        /// journalled and rethrown as ExceptionDetail. Otherwise it returns true after the
        /// parameters are adjusted, the connection is reinitialised and the field dictionary is
        /// loaded.
        /// </summary>
        public bool Charger(mrConstante.TChargementInfo aChargementInfo, bool aIsServeurCrypte) {
            // The name is set before the existence check, so it is kept even when the method
            // returns false; it also names the .dic file loaded at the end.
            FNom = aChargementInfo.Nom;
            if (!aChargementInfo.IsStream && !Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
                return false;
            }
            // The document is owned by this component and activated empty; only LoadFromFile on
            // the file path fills it.
            Borland.Vcl.TXMLDocument XMLFile = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)this);
            XMLFile.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            XMLFile.Active = true;
            if (!aChargementInfo.IsStream) {
				try {
					XMLFile.LoadFromFile(aChargementInfo.Fichier);
				} catch (System.Exception E) {
					// The original exception is kept in LastError. When journalling is on, its
					// message is logged before the exception is wrapped with the file name into an
					// ExceptionDetail that carries the original message as detail.
					Borland.Delphi.Units.System.LastError = E;
					if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL) mrCommun.Units.mrCommun.Journal(E.Message, "", "", false);
					throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { aChargementInfo.Fichier }), E.Message);
				}
            }
            bool Resultat = true;
            // Each setting is looked up by key name among the root's children; the branches below
            // treat empty text as absent and fall back to a default.
            FDescription = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleDescription].Text;
            FCoucheDBExpress = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleCoucheDBExpress].Text;
            bool isDB2 = false;
            // Older layer names are mapped to current ones; "Informix(Luxena)" also sets isDB2,
            // which triggers the HostName rewrite further down.
            if (FCoucheDBExpress == "SQL Server") {
                FCoucheDBExpress = "MSSQL";
            } else if (FCoucheDBExpress == "ODBC(Easysoft)") {
                FCoucheDBExpress = "ODBC";
            } else if (FCoucheDBExpress == "Informix(Luxena)") {
                FCoucheDBExpress = "Informix";
                isDB2 = true;
            }
            FPilote = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cClePilote].Text;
            // The stored parameter text goes through InterpreterPourcent before being split on
            // commas into Name=Value entries.
            FParametre.CommaText = mrCommun.Units.mrCommun.InterpreterPourcent(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleParametre].Text);
            FMotDePasseCrypteAnsi = FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword);
            bool isUnicode = false;
            // The Ansi-encrypted password is decrypted and re-encrypted with ClassCrypter to get
            // the Unicode form that Sauver writes.
            FMotDePasseCrypteUnicode = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.Instance, mrCommun.Units.mrCommun.DecrypterMotDePasse_PasUnicode(FMotDePasseCrypteAnsi), true);
            // An empty password still leaves the password key with an empty value. If the key is
            // missing it is inserted just after User_Name, or at index 0 when User_Name is absent,
            // since IndexOfName then returns -1. Otherwise the existing line is blanked. A
            // non-empty password replaces the encrypted value with the decrypted one, so
            // FParametre holds the clear password in memory.
            if (GetPasswordDecrypte(isUnicode) == "") {
                if (FParametre.IndexOfName(mrConstante.Units.mrConstante.cClePassword) == -1) {
                    FParametre.Insert(FParametre.IndexOfName("User_Name") + 1, mrConstante.Units.mrConstante.cClePassword + "=");
                } else {
                    FParametre.set_Strings(FParametre.IndexOfName(mrConstante.Units.mrConstante.cClePassword), mrConstante.Units.mrConstante.cClePassword + "=");
                }
            } else {
                FParametre.set_Values(mrConstante.Units.mrConstante.cClePassword, GetPasswordDecrypte(isUnicode));
            }
            if (isDB2) {
                Borland.Vcl.TStringList LTempParametre = new Borland.Vcl.TStringList();
                // HostName is itself a comma list. Only its InformixServer value is kept, cut at
                // the first semicolon: "srv1;x" becomes "srv1". A semicolon at index 0 is not cut.
                LTempParametre.CommaText = FParametre.get_Values("HostName");
                string lInformixServer = LTempParametre.get_Values("InformixServer");
                int lPos = lInformixServer.IndexOf(";");
                if (lPos > 0) {
                    lInformixServer = Borland.Vcl.Units.StrUtils.LeftStr(lInformixServer, lPos);
                }
                FParametre.set_Values("HostName", lInformixServer);
                LTempParametre.Free();
            }
            // StrToBoolDef returns the listed default whenever the text is not a valid boolean,
            // including empty text.
            FIsGererErreurSource = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsGererErreurSource].Text, mrConstante.Units.mrConstante.cDefautIsGererErreurSource);
            FIsOpenDansThread = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsOpenDansThread].Text, mrConstante.Units.mrConstante.cDefautIsOpenDansThread);
            FIsAliasChamp = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsAliasChamp].Text, mrConstante.Units.mrConstante.cDefautIsAliasChamp);
            FIsOracleToutRecuperer = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsOracleToutRecuperer].Text, mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer);
            FIsOracleGererTailleDW = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsOracleGererTailleDW].Text, mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW);
            FIsIB = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsIB].Text, mrConstante.Units.mrConstante.cDefautIsComposantIB);
            FIsAutoCommit = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsAutoCommit].Text, mrConstante.Units.mrConstante.cDefautIsAutoCommit);
            // For these flags empty text means no value was stored, so the value is derived from
            // the connection itself rather than taken from a constant.
            if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsVentePartner].Text == "") {
                FIsVentePartner = IsVentePartnerParDefaut();
            } else {
                FIsVentePartner = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsVentePartner].Text, mrConstante.Units.mrConstante.cDefautIsVentePartner);
            }
            if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsUniverse].Text == "") {
                FIsUniverse = IsODBCUniverse();
            } else {
                FIsUniverse = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsUniverse].Text, mrConstante.Units.mrConstante.cDefautIsUniverse);
            }
            FIsListeTableRefreshAuto = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsListeTableRefreshAuto].Text, mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto);
            if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsUniDAC].Text == "") {
                FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
            } else {
                FIsUniDAC = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsUniDAC].Text, mrConstante.Units.mrConstante.cDefautIsUniDAC);
            }
            // IsSage forces UniDAC on, whatever the file says.
            FIsUniDAC = FIsUniDAC || IsSage();
            // Delimiters and clauses used to build SQL are read as-is from the SyntaxeSQL
            // sub-node. Empty values stay empty, except the AS400 library separator, which
            // defaults to "/".
            Borland.Vcl.IXMLNode SyntaxeSQLNode = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleSyntaxeSQL];
            FSyntaxeSQL.DelimTexteG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimTexteG].Text;
            FSyntaxeSQL.DelimTexteD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimTexteD].Text;
            FSyntaxeSQL.DelimDateG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimDateG].Text;
            FSyntaxeSQL.DelimDateD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimDateD].Text;
            FSyntaxeSQL.SeparateurDate = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleSeparateurDate].Text;
            FSyntaxeSQL.FormatDate = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleFormatDate].Text;
            FSyntaxeSQL.DelimNumG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimNumG].Text;
            FSyntaxeSQL.DelimNumD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimNumD].Text;
            FSyntaxeSQL.DelimBoolG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimBoolG].Text;
            FSyntaxeSQL.DelimBoolD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimBoolD].Text;
            FSyntaxeSQL.DelimTableG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimTableG].Text;
            FSyntaxeSQL.DelimTableD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimTableD].Text;
            FSyntaxeSQL.DelimChampG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimChampG].Text;
            FSyntaxeSQL.DelimChampD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleDelimChampD].Text;
            FSyntaxeSQL.JointureG = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleJointureG].Text;
            FSyntaxeSQL.JointureD = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleJointureD].Text;
            FSyntaxeSQL.JointureTotale = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleJointureTotale].Text;
            FSyntaxeSQL.ParametreDropTable = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleParametreDropTable].Text;
            FSyntaxeSQL.ParametreCreateTable = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleParametreCreateTable].Text;
            FSyntaxeSQL.ParametreFinRequete = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleParametreFinSelect].Text;
            if (SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleParametreBiblioAS400].Text == "") {
                FSyntaxeSQL.SeparateurBiblioAS400 = "/";
            } else {
                FSyntaxeSQL.SeparateurBiblioAS400 = SyntaxeSQLNode.ChildNodes[mrConstante.Units.mrConstante.cCleParametreBiblioAS400].Text;
            }
            FVariableList.CommaText = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleVariableList].Text;
            Borland.Vcl.IXMLNode TableListNode = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleNomTableList];
            // A missing list node adds nothing; otherwise each child's text is appended in
            // document order to whatever FNomTableList already holds.
            if (TableListNode != null) {
                for (int I = 0; I <= TableListNode.ChildNodes.Count - 1; I++) {
                    FNomTableList.Add(TableListNode.ChildNodes[I].Text);
                }
            }
            // A datawarehouse connection is always visible, whatever flag is stored.
            if (IsDatawarehouse()) {
                FIsVisible = true;
            } else if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsVisible].Text == "") {
                FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
            } else {
                FIsVisible = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsVisible].Text, mrConstante.Units.mrConstante.cDefautConnexionIsVisible);
            }
            if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleProprietaire].Text == "") {
                FProprietaire = mrConstante.Units.mrConstante.cDefautConnexionProprietaire;
            } else {
                FProprietaire = XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleProprietaire].Text;
            }
            // FProprietaireModifie starts equal to the stored owner; Sauver writes the modified
            // value and only then copies it back into FProprietaire.
            FProprietaireModifie = FProprietaire;
            if (XMLFile.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleCasseType].Text != "") {
                // The stored enum name is turned back into a TCasseType by GetEnumValue, the
                // reverse of GetEnumName in Sauver.
                FCasseType = (mrConstante.TCasseType)Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TCasseType), mrCommun.Units.mrCommun.GetNodeTextEtSuppression(XMLFile.DocumentElement.ChildNodes, mrConstante.Units.mrConstante.cCleCasseType));
            } else {
                FCasseType = mrConstante.Units.mrConstante.cDefautCasseType;
            }
            // The document is released here; every later step works on fields only.
            XMLFile.Free();
            // ClassDLLParDefautD7 receives FParametre along with the layer, UniDAC and
            // datawarehouse flags, so the checks below see any entries it adds or changes.
            ClassDLLParDefautD7(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass, FParametre, FCoucheDBExpress, FIsUniDAC, IsDatawarehouse());
            // When Custom String contains a libs= part, the text from "/libs=" onward moves to the
            // end of RoleName. Example: in "abc/libs=X" (length 10) "/libs=" is at index 3, so
            // RightStr takes 10-4+1=7 characters, "/libs=X". RoleName gets that suffix and Custom
            // String keeps "abc".
            if (FParametre.IndexOfName("Custom String") != -1 && Borland.Delphi.Units.System.Pos("libs=", FParametre.get_Values("Custom String")) != 0) {
                string lCustomString = FParametre.get_Values("Custom String");
                string lLibs = Borland.Vcl.Units.StrUtils.RightStr(lCustomString, lCustomString.Length - (lCustomString.IndexOf("/libs=", 0) + 1) + 1);
                FParametre.set_Values("RoleName", FParametre.get_Values("RoleName") + lLibs);
                FParametre.set_Values("Custom String", Borland.Vcl.Units.StrUtils.LeftStr(lCustomString, lCustomString.Length - (lLibs == null ? 0 : lLibs.Length)));
            }
            if (!isUnicode && IsPostgreSQL()) {
                FParametre.Add("ServerCharSet=UTF8");
            }
            // Each default from here on is added only when its key is absent, so a value from the
            // file is kept.
            if (FIsUniDAC && FParametre.IndexOfName("FetchRows") == -1) {
                FParametre.set_Values("FetchRows", "25");
            }
            if (FCoucheDBExpress == "ODBC" && FIsUniDAC && FParametre.IndexOfName("UseUnicode") == -1) {
                FParametre.set_Values("UseUnicode", "False");
            }
            if (IsOleDB() && FParametre.IndexOfName("Cursor") == -1) {
                FParametre.set_Values("Cursor", "Client");
            }
            // For MSSQL without UniDAC, an empty Failover Partner entry is appended.
            if (FCoucheDBExpress == "MSSQL" && !FIsUniDAC && FParametre.IndexOfName("Failover Partner") == -1) {
                FParametre.Add("Failover Partner=");
            }
            // Reinitialisation comes after every parameter adjustment, so it is given the final
            // FParametre.
            ReInitialiserConnection(false, true);
            // The field dictionary is read from CheminRepertoire plus the connection name plus
            // ".dic", which relies on FNom being set first.
            FChampDicoList.Charger(this, CheminRepertoire + FNom + ".dic");
            // Resultat is set true and never changed, so a completed load returns true.
            return Resultat;
		}
	}
}
