/// <b>Description : </b><para>
/// Sauvegarde la connexion.
/// </para>
namespace mrConnexion {
	using mrConstante.Units;
	public partial class TmrConnexion : mrVisibilite.TmrVisibilite {
        /// <summary>
        /// Writes the connection as XML in the layout Charger reads, under the owner's
        /// CheminMySystem in Modele\&lt;Nom&gt;\&lt;Nom&gt;.inf. The owner must be a TmrProjet for
        /// the cast to succeed. The folder is created when missing. Passwords are written only in
        /// encrypted form. After saving, the pending owner value becomes the current one.
        /// </summary>
        public void Sauver() {
            string LNomRepCompletFichier = ((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this)).CheminMySystem + @"Modele\";
            if (!mrCommun.Units.mrCommun.mrDirectoryExists(LNomRepCompletFichier + Nom)) {
                Borland.Vcl.Units.SysUtils.ForceDirectories(LNomRepCompletFichier + Nom);
            }
            // Example: with Nom "Compta" and CheminMySystem "C:\Sys\", the file is
            // C:\Sys\Modele\Compta\Compta.inf.
            string LNomCompletFichier = LNomRepCompletFichier + Nom + @"\" + Nom + ".inf";

            Borland.Vcl.TXMLDocument XMLFile = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)this);
            XMLFile.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(global::mrConstante.Units.mrConstante.cNomDOMVendor);
            XMLFile.Active = true;
            // doNodeAutoIndent is added to the existing options so the saved file is indented.
            XMLFile.Options = XMLFile.Options | Borland.Vcl.TXMLDocOptions.doNodeAutoIndent;
            // The root element is named after the runtime class name, so a subclass writes its own
            // root name; Charger reads the children by key under whatever root is there.
            XMLFile.DocumentElement = XMLFile.CreateElement(mrComponent.TmrComponent.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass), "");
            Borland.Vcl.IXMLNode Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleDescription);
            Noeud.Text = FDescription;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsVisible);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsVisible, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleProprietaire);
            // The pending owner value is saved, not FProprietaire; the two are brought back in
            // line at the end.
            Noeud.Text = FProprietaireModifie;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleCoucheDBExpress);
            //FCoucheDBExpress<>'Interbase' on pas directement l'affecter à Firebird pour les vieilles versions...
            if (FCoucheDBExpress == "Firebird") {
                Noeud.Text = "Interbase";
            } else {
                Noeud.Text = FCoucheDBExpress;
            }
            // The XE2 key holds the layer name unchanged, while the older key gets "Interbase" in
            // place of "Firebird".
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleCoucheDBExpressXE2);
            Noeud.Text = FCoucheDBExpress;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cClePilote);
            Noeud.Text = FPilote;
            // LFormatParametre is a scratch copy, so FParametre, which holds the clear password,
            // is left untouched; the copy is reused for both parameter nodes.
            Borland.Vcl.TStringList LFormatParametre = new Borland.Vcl.TStringList();
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleParametre);
            LFormatParametre.CommaText = FParametre.CommaText;
            // Only the first parameter node goes through ClassDLLParDefautD7; the Unicode node
            // below is a fresh copy of FParametre without that step.
            ClassDLLParDefautD7(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnectionClass, LFormatParametre, FCoucheDBExpress, FIsUniDAC, IsDatawarehouse());
            // The clear password is replaced by the Ansi-encrypted form read at load time. Setting
            // a Values entry to an empty string removes that line instead.
            LFormatParametre.set_Values(global::mrConstante.Units.mrConstante.cClePassword, FMotDePasseCrypteAnsi);
            Noeud.Text = LFormatParametre.CommaText;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleParametreUnicode);
            LFormatParametre.CommaText = FParametre.CommaText;
            // The Unicode node gets the ClassCrypter form computed in Charger.
            LFormatParametre.set_Values(global::mrConstante.Units.mrConstante.cClePassword, FMotDePasseCrypteUnicode);
            Noeud.Text = LFormatParametre.CommaText;
            LFormatParametre.Free();
            // Flags are stored as "True"/"False" text by BoolToStr with its second argument true,
            // which StrToBoolDef reads back.
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsGererErreurSource);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsGererErreurSource, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsOpenDansThread);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsOpenDansThread, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsAliasChamp);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsAliasChamp, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsOracleToutRecuperer);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsOracleToutRecuperer, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsOracleGererTailleDW);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsOracleGererTailleDW, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsIB);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsIB, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsAutoCommit);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsAutoCommit, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsVentePartner);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsVentePartner, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsUniverse);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsUniverse, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsListeTableRefreshAuto);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsListeTableRefreshAuto, true);
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleIsUniDAC);
            Noeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(FIsUniDAC, true);
            // Every SyntaxeSQL value is written, even when empty. Charger looks them up by key
            // name, so the order here, with the AS400 separator before the end-of-query clause,
            // need not match Charger's reading order.
            Borland.Vcl.IXMLNode SyntaxeSQLNode = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleSyntaxeSQL);
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimTexteG);
            Noeud.Text = FSyntaxeSQL.DelimTexteG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimTexteD);
            Noeud.Text = FSyntaxeSQL.DelimTexteD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimDateG);
            Noeud.Text = FSyntaxeSQL.DelimDateG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimDateD);
            Noeud.Text = FSyntaxeSQL.DelimDateD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleSeparateurDate);
            Noeud.Text = FSyntaxeSQL.SeparateurDate;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleFormatDate);
            Noeud.Text = FSyntaxeSQL.FormatDate;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimNumG);
            Noeud.Text = FSyntaxeSQL.DelimNumG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimNumD);
            Noeud.Text = FSyntaxeSQL.DelimNumD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimBoolG);
            Noeud.Text = FSyntaxeSQL.DelimBoolG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimBoolD);
            Noeud.Text = FSyntaxeSQL.DelimBoolD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimTableG);
            Noeud.Text = FSyntaxeSQL.DelimTableG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimTableD);
            Noeud.Text = FSyntaxeSQL.DelimTableD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimChampG);
            Noeud.Text = FSyntaxeSQL.DelimChampG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleDelimChampD);
            Noeud.Text = FSyntaxeSQL.DelimChampD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleJointureG);
            Noeud.Text = FSyntaxeSQL.JointureG;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleJointureD);
            Noeud.Text = FSyntaxeSQL.JointureD;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleJointureTotale);
            Noeud.Text = FSyntaxeSQL.JointureTotale;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleParametreDropTable);
            Noeud.Text = FSyntaxeSQL.ParametreDropTable;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleParametreCreateTable);
            Noeud.Text = FSyntaxeSQL.ParametreCreateTable;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleParametreBiblioAS400);
            Noeud.Text = FSyntaxeSQL.SeparateurBiblioAS400;
            Noeud = SyntaxeSQLNode.AddChild(global::mrConstante.Units.mrConstante.cCleParametreFinSelect);
            Noeud.Text = FSyntaxeSQL.ParametreFinRequete;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleVariableList);
            Noeud.Text = FVariableList.CommaText;
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleNomTableList);
            // Each table name becomes its own child element under the list node, matching the
            // per-child loop in Charger.
            for (int I = 0; I <= FNomTableList.Count - 1; I++) {
                Borland.Vcl.IXMLNode TableNode = Noeud.AddChild(global::mrConstante.Units.mrConstante.cCleNomTable);
                TableNode.Text = FNomTableList.get_Strings(I);
            }
            Noeud = XMLFile.DocumentElement.AddChild(global::mrConstante.Units.mrConstante.cCleCasseType);
            // The case type is stored by enum name, not by ordinal.
            Noeud.Text = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(global::mrConstante.TCasseType), (int)FCasseType);
            // The file is written before FProprietaire is updated, so if SauverXMLDocument throws,
            // the current owner stays as it was.
            mrCommun.Units.mrCommun.SauverXMLDocument(XMLFile, LNomCompletFichier);
            FProprietaire = FProprietaireModifie;
            XMLFile.Free();
        }
	}
}
