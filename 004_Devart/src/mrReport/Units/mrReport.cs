/*
 * Reads, writes and compares report "commentaire" strings, which hold one "key:value" entry per
 * line. The text is loaded into a TStringList that InitialiserSLCommentaire has set up first,
 * because the delimiter, quote and name-value separators must be in place before DelimitedText is
 * assigned or Values is read. The getters each parse a fresh list, read one key and free it.
 * NettoyerCommentaire strips layout and run-time keys so that IsCommentaireIdentique compares only
 * the lasting content, and CompresserCommentaire and DecompresserCommentaire wrap a comment behind
 * a header line. Spreadsheet A1 addressing helpers and two sort comparers follow, and the static
 * fields hold process-wide flags and callbacks.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrCommun.Units;
using mrConnexion.Units;
using mrConstante;
using mrConstante.Units;
using mrFormatCellule.Units;
using mrProjet.Units;
using mrResourceString.Units;
using static mrConstante.Units.mrConstante;
using static mrCommun.Units.mrCommun;
using static mrFormatCellule.Units.mrFormatCellule;

namespace mrReport.Units
{
    public sealed class mrReport
    {
        /// <summary>Called as a report runs, with the step under way (the host shows it).</summary>
        public static global::mrReport.TExecuter mrReport_OnExecuter;

        /// <summary>
        /// Callback for report-list updates; it stays null until a caller assigns one, and nothing
        /// in this class invokes it.
        /// </summary>
        public static TUpdatingReportList mrReport_OnUpdatingReportList = null;
        /// <summary>
        /// Process-wide flags, shared by every caller because they are static; this class only
        /// gives them their starting values and reads none of them itself.
        /// </summary>
        public static bool mrReport_IsZoom = false;
        internal static bool mrReport_IsAfficherTableur = true;
        internal static bool mrReport_IsConnecterTableur = true;
        internal static bool mrReport_IsSauvegarde = true;
        internal static bool mrReport_IsMajEnCours = false;
        internal static bool mrReport_IsAnnuled = false;
        /// <summary>
        /// Forces the class constructors of the listed units to run, in this order, before any
        /// member of this class is used, so their static state is ready when the helpers below call
        /// into them.
        /// </summary>
        static mrReport()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrChampReport.Units.mrChampReport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrCouleur.Units.mrCouleur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrDossierDiffuse.Units.mrDossierDiffuse).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrFiltre.Units.mrFiltre).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrFiltreReport.Units.mrFiltreReport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrFormatCellule.Units.mrFormatCellule).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrJointure.Units.mrJointure).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrMasque.Units.mrMasque).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrTable.Units.mrTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrTitre.Units.mrTitre).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrVisuelTable.Units.mrVisuelTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrProjetWeb.Units.mrProjetWeb).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrRangeWeb.Units.mrRangeWeb).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (UAccueil.Units.UAccueil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrEditeur.Units.mrEditeur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrGenerateurEnregistrementList.Units.mrGenerateurEnregistrementList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrGenerateurSQL.Units.mrGenerateurSQL).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrModeleDW.Units.mrModeleDW).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrProjetBuilder.Units.mrProjetBuilder).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrTableDW.Units.mrTableDW).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrRequete.Units.mrRequete).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (mrPreferenceBuilder.Units.mrPreferenceBuilder).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.ImgList).TypeHandle);
            DoNothing();
        }
        /// <summary>
        /// Expects a list already parsed with InitialiserSLCommentaire's separators, since Values
        /// looks names up through the ':' separator. The current key takes precedence; when it is
        /// absent the older count key is used, where any count above zero means true (for example
        /// "3" gives true and "0" gives false). With neither key present the result is false.
        /// </summary>
        public static bool HasRupture(TStringList slCommentaire)
        {
            bool Result = false;
            // The newer boolean key is tested first, so a comment carrying both keys is decided
            // only by it.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(slCommentaire.get_Values(cCleHasRupture), "") != 0)
            {
                Result = SysUtils.StrToBool(slCommentaire.get_Values(cCleHasRupture), false);
            }
            else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(slCommentaire.get_Values(cCleNombreRuptureOld), "") != 0)
            {
                Result = (SysUtils.StrToInt(slCommentaire.get_Values(cCleNombreRuptureOld)) > 0);
            }
            return Result;
        }
        /// <summary>
        /// Defaults to true both when the key is absent and when its value cannot be read as a
        /// boolean, so row breaks stay on unless a comment turns them off.
        /// </summary>
        public static bool HasRuptureLigne(TStringList slCommentaire)
        {
            bool Result = true;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(slCommentaire.get_Values(cCleHasRuptureLigne), "") != 0)
            {
                Result = SysUtils.StrToBoolDef(slCommentaire.get_Values(cCleHasRuptureLigne), true, false);
            }
            return Result;
        }
        /// <summary>
        /// Same rule as HasRuptureLigne for column breaks: true when the key is missing or
        /// unreadable.
        /// </summary>
        public static bool HasRuptureColonne(TStringList slCommentaire)
        {
            bool Result = true;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(slCommentaire.get_Values(cCleHasRuptureColonne), "") != 0)
            {
                Result = SysUtils.StrToBoolDef(slCommentaire.get_Values(cCleHasRuptureColonne), true, false);
            }
            return Result;
        }
        /// <summary>
        /// Unlike the row and column variants, sheet breaks default to false, both for a missing
        /// key and for a value that is not a boolean.
        /// </summary>
        public static bool HasRuptureFeuille(TStringList slCommentaire)
        {
            bool Result = false;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(slCommentaire.get_Values(cCleHasRuptureFeuille), "") != 0)
            {
                Result = SysUtils.StrToBoolDef(slCommentaire.get_Values(cCleHasRuptureFeuille), false, false);
            }
            return Result;
        }
        /// <summary>
        /// Reads the report type stored by name under cCleEtatType and maps that name to the
        /// TReportType member through run-time type information.
        /// </summary>
        public static TReportType GetEtatType(string aCommentaire)
        {
            TStringList slCommentaire = new TStringList();
            InitialiserSLCommentaire(slCommentaire);
            slCommentaire.DelimitedText = aCommentaire;
            TReportType Result = (TReportType) TypInfo.GetEnumValue(typeof (TReportType), slCommentaire.get_Values(cCleEtatType));
            slCommentaire.Free();
            return Result;
        }
        /// <summary>
        /// Falls back to cDefautIsMultiReport when the key is missing or its value is not a
        /// boolean.
        /// </summary>
        public static bool GetIsMultiReport(string aCommentaire)
        {
            TStringList slCommentaire = new TStringList();
            InitialiserSLCommentaire(slCommentaire);
            slCommentaire.DelimitedText = aCommentaire;
            bool Result = SysUtils.StrToBoolDef(slCommentaire.get_Values(cCleIsMultiReport), 
                mrConstante.Units.mrConstante.cDefautIsMultiReport, false);
            slCommentaire.Free();
            return Result;
        }
        /// <summary>
        /// Returns an empty string when the key is absent; the try/finally frees the list even if
        /// parsing raises.
        /// </summary>
        public static string GetNomGraphe(string aCommentaire)
        {
            TStringList slCommentaire;
            string Result = "";
            slCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(slCommentaire);
                slCommentaire.DelimitedText = aCommentaire;
                Result = slCommentaire.get_Values("NomGraphe");
            }
            finally
            {
                slCommentaire.Free();
            }
            return Result;
        }
        public static string GetNomTCD(string aCommentaire)
        {
            TStringList slCommentaire;
            string Result = "";
            slCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(slCommentaire);
                slCommentaire.DelimitedText = aCommentaire;
                Result = slCommentaire.get_Values(cCleNomTCD);
            }
            finally
            {
                slCommentaire.Free();
            }
            return Result;
        }
        /// <summary>
        /// The stored value may itself hold several lines; assigning it to Text splits it at line
        /// breaks, so the count is the number of row totals. A missing key gives an empty value and
        /// therefore 0.
        /// </summary>
        public static int GetCountTotalLigne(string aCommentaire)
        {
            TStringList slCommentaire;
            TStringList slTotalLigne = new TStringList();
            slCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(slCommentaire);
                slCommentaire.DelimitedText = aCommentaire;
                // The return inside try still runs the finally block, so both lists are freed on
                // every path.
                slTotalLigne.Text = slCommentaire.get_Values(cCleTotalLigne);
                return slTotalLigne.Count;
            }
            finally
            {
                slTotalLigne.Free();
                slCommentaire.Free();
            }
        }
        /// <summary>
        /// Column counterpart of GetCountTotalLigne: one total per line of the stored value, and 0
        /// when the key is missing.
        /// </summary>
        public static int GetCountTotalColonne(string aCommentaire)
        {
            TStringList slCommentaire;
            TStringList slTotalColonne = new TStringList();
            slCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(slCommentaire);
                slCommentaire.DelimitedText = aCommentaire;
                slTotalColonne.Text = slCommentaire.get_Values(cCleTotalColonne);
                return slTotalColonne.Count;
            }
            finally
            {
                slTotalColonne.Free();
                slCommentaire.Free();
            }
        }
        /// <summary>
        /// Returns an empty string when the zoom configuration key is not present in the comment.
        /// </summary>
        public static string GetConfigurationZoom(string aCommentaire)
        {
            TStringList slCommentaire = new TStringList();
            InitialiserSLCommentaire(slCommentaire);
            slCommentaire.DelimitedText = aCommentaire;
            string Result;
            if (slCommentaire.IndexOfName(cCleConfigurationZoom) != -1)
            {
                Result = slCommentaire.get_Values(cCleConfigurationZoom);
            }
            else
            {
                Result = "";
            }
            slCommentaire.Free();
            return Result;
        }
        /// <summary>
        /// The date is stored as a float, the day count held by TDateTime. The result is 0.0 both
        /// when the key is missing and when its text is not a number.
        /// </summary>
        public static TDateTime GetDateDernierETL(string aCommentaire)
        {
            TStringList slCommentaire = new TStringList();
            InitialiserSLCommentaire(slCommentaire);
            slCommentaire.DelimitedText = aCommentaire;
            TDateTime Result;
            if (slCommentaire.IndexOfName(cCleDateDernierETL) != -1)
            {
                Result = SysUtils.StrToFloatDef(slCommentaire.get_Values(cCleDateDernierETL), 0.0);
            }
            else
            {
                Result = 0.0;
            }
            slCommentaire.Free();
            return Result;
        }
        /// <summary>
        /// Both sides go through NettoyerCommentaire with the header and line breaks removed before
        /// a case-insensitive comparison. Two comments that differ only in the keys stripped there,
        /// such as sizes, graph name or last ETL date, therefore count as identical.
        /// </summary>
        public static bool IsCommentaireIdentique(string aCommentaire, string bCommentaire)
        {
            bool Result = SysUtils.SameText(NettoyerCommentaire(aCommentaire, true, true), NettoyerCommentaire(bCommentaire, true, true));
            return Result;
        }
        /// <summary>
        /// Only the first entry is inspected, which is where the header line sits; an empty list is
        /// never treated as a report comment.
        /// </summary>
        public static bool IsCommentaireMyReport(TStringList slCommentaire)
        {
            bool Result;
            if (slCommentaire.Count == 0)
            {
                Result = false;
            }
            else
            {
                Result = IsCommentaireMyReport(slCommentaire.get_Strings(0));
            }
            return Result;
        }
        /// <summary>
        /// Accepts either header form, ignoring case: the plain key over its own length, or the
        /// compressed key over one character more. CompresserCommentaire's header puts a single 'c'
        /// in front of cCleMyReport. A string shorter than the key simply fails both tests.
        /// </summary>
        public static bool IsCommentaireMyReport(string aCommentaire)
        {
            bool Result = (SysUtils.SameText(StrUtils.LeftStr(aCommentaire, (cCleMyReport != null ? cCleMyReport.Length : 0)), 
                cCleMyReport) || SysUtils.SameText(StrUtils.LeftStr(aCommentaire, (cCleMyReport != null ? cCleMyReport.Length : 0) + 1), 
                cCleMyReportCompressed));
            return Result;
        }
        /// <summary>
        /// Builds a header line of 'c', the plain key and the current version, then a CRLF, then
        /// the compressed body. DecompresserCommentaire depends on that first CRLF to find where
        /// the body starts.
        /// </summary>
        public static string CompresserCommentaire(string aCommentaire)
        {
            string Result = "c" + cCleMyReport + GetVersion() + "\r" + "\n" + CompresserString(aCommentaire);
            return Result;
        }
        /// <summary>
        /// Returns the input unchanged unless it has a report header and is in compressed form.
        /// Otherwise it drops everything up to and including the first CRLF, so the version text in
        /// the header must not itself contain CRLF.
        /// </summary>
        public static string DecompresserCommentaire(string aCommentaire)
        {
            int iPos;
            string Result = aCommentaire;
            if (IsCommentaireMyReport(aCommentaire) && IsCommentaireCompressed(aCommentaire))
            {
                iPos = Borland.Delphi.Units.System.Pos("\r\n", aCommentaire);
                // Pos is 1-based and points at the CR, so length - iPos - 1 keeps the characters
                // after the LF. For "abcde\r\nXYZ" (length 10), iPos = 6 and RightStr keeps 10 - 6
                // - 1 = 3 characters, "XYZ".
                Result = DecompresserString(StrUtils.RightStr(aCommentaire, (aCommentaire != null ? aCommentaire.Length : 0) - iPos - 1));
            }
            return Result;
        }
        /// <summary>
        /// Turns a 1-based column number into letters, with at most two letters (1 gives "A", 702
        /// gives "ZZ"). For 28: c1 = 27 / 26 = 1 and c2 = 27 mod 26 = 1, giving "A" then "B", so
        /// "AB". For 26: c1 = 0, so only the single letter 'A' + 25 = "Z" is produced.
        /// </summary>
        internal static string ColumnLabel(int aNbre)
        {
            int c1 = ((aNbre - 1) / 26);
            int c2 = ((aNbre - 1) % 26);
            string Result = "";
            if (c1 > 0)
            {
                // The first letter uses an offset of 64 because c1 counts from 1 (1 maps to 'A'),
                // while c2 below counts from 0 and so uses 65.
                Result = Borland.Delphi.Units.System.__n52585a4b315c98648166f32b((char) (c1 + 64));
            }
            Result = Result + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b((char) (c2 + 65));
            return Result;
        }
        /// <summary>
        /// Builds an A1 reference from top row, left column, height and width. For (3, 2, 4, 3):
        /// the start is "B3", and since the block is larger than one cell the end is column 2 + 3 -
        /// 1 = 4 ("D") and row 3 + 4 - 1 = 6, giving "B3:D6". A 1x1 block yields just "B3".
        /// </summary>
        public static string GetReferenceA1(int aHaut, int aGauche, int aHauteur, int aLargeur)
        {
            string Result = ColumnLabel(aGauche) + SysUtils.IntToStr(aHaut);
            if (aHauteur > 1 || aLargeur > 1)
            {
                Result = Result + ":" + ColumnLabel(aGauche + aLargeur - 1) + SysUtils.IntToStr(aHaut + aHauteur - 1);
            }
            return Result;
        }
        /// <summary>
        /// Every parser of comment text in this class calls this before assigning DelimitedText:
        /// entries split on line feeds, values containing the delimiter are quoted with '~', and
        /// names are separated from values by ':'.
        /// </summary>
        public static void InitialiserSLCommentaire(TStringList aSL)
        {
            aSL.Delimiter = '\n';
            aSL.QuoteChar = '~';
            aSL.NameValueSeparator = ':';
        }
        /// <summary>
        /// Separators for the list of reports to update: ';' between entries, single quotes for
        /// quoting and '|' between name and value. These differ from the comment format, so the two
        /// set-ups must not be mixed on one list.
        /// </summary>
        public static void InitialiserSLReportAMaj(TStringList aSL)
        {
            aSL.Delimiter = ';';
            aSL.QuoteChar = '\'';
            aSL.NameValueSeparator = '|';
        }
        /// <summary>
        /// Cuts one occurrence of the key, and everything up to the next comma after it, out of the
        /// value at index keyCapture.j. For "x,KEY=1,y": p = 3 and the comma is found at i = 8, so
        /// the left 2 characters "x," are joined with the right 9 - 8 = 1 character "y", giving
        /// "x,y". With no later comma the value is cut at p, and a value without the key comes back
        /// unchanged.
        /// </summary>
        internal static string RemoveKeyFromValue(ref KeyNameCapture keyCapture, ref CommentCapture commentCapture, string chaine)
        {
            int p;
            int i;
            string sValeur = commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j);
            p = SysUtils.AnsiPos(keyCapture.aNomCle, sValeur);
            if (p != 0)
            {
                i = StrUtils.PosEx(",", sValeur, p);
                if (i != 0)
                {
                    sValeur = StrUtils.AnsiLeftStr(commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j), p - 1) + StrUtils.AnsiRightStr(commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j), (sValeur != null ? sValeur.Length : 0) - i);
                }
                else
                {
                    sValeur = StrUtils.AnsiLeftStr(commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j), p - 1);
                }
            }
            return sValeur;
        }
        /// <summary>
        /// Visits every entry and keeps stripping until the key no longer occurs in its value, so
        /// repeated occurrences are all removed. Only values are rewritten, never entries added or
        /// deleted, so the last index taken before the loop stays valid.
        /// </summary>
        internal static void RemoveKeyFromAllRows(ref CommentCapture commentCapture, string aNomCle)
        {
            KeyNameCapture keyCapture;
            keyCapture.aNomCle = aNomCle;
            int iDernier = commentCapture.aslCommentaire.Count - 1;
            for (keyCapture.j = 0; keyCapture.j <= iDernier; keyCapture.j++)
            {
                while (SysUtils.AnsiPos(keyCapture.aNomCle, commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j)) != 0)
                {
                    commentCapture.aslCommentaire.set_ValueFromIndex(keyCapture.j, 
                        RemoveKeyFromValue(ref keyCapture, ref commentCapture, commentCapture.aslCommentaire.get_ValueFromIndex(keyCapture.j)));
                }
            }
        }
        /// <summary>
        /// Parses the comment, removes entries that vary between runs or with layout, and rejoins
        /// the rest. Each listed key is removed once, at its first occurrence. Under OpenOffice the
        /// A1, A2 and A3 style-name fragments are also cut from inside every value. The list is
        /// freed in finally, even on the early return.
        /// </summary>
        public static string NettoyerCommentaire(string aCommentaire, bool aIsSupprimerCleMyReport, bool aIsSupprimerRetourChariot)
        {
            CommentCapture commentCapture;
            commentCapture.aslCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(commentCapture.aslCommentaire);
                commentCapture.aslCommentaire.DelimitedText = aCommentaire;
                // Walks backwards so that deleting an entry (when its comparison with the empty
                // string gives 0) does not shift indices not yet visited.
                for (int i = (commentCapture.aslCommentaire.Count - 1); i >= 0; i--)
                {
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(commentCapture.aslCommentaire.get_Strings(i), "") == 0)
                    {
                        commentCapture.aslCommentaire.Delete(i);
                    }
                }
                if (aIsSupprimerCleMyReport && commentCapture.aslCommentaire.Count > 0)
                {
                    // The header is dropped only when it is the first entry and starts with the
                    // plain key, compared without regard to case.
                    if (SysUtils.SameText(cCleMyReport, StrUtils.LeftStr(commentCapture.aslCommentaire.get_Strings(0), (cCleMyReport != null ? cCleMyReport.Length : 0))))
                    {
                        commentCapture.aslCommentaire.Delete(0);
                    }
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleVersion) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleVersion));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleLargeur) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleLargeur));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleHauteur) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleHauteur));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleLargeurLigne) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleLargeurLigne));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleHauteurColonne) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleHauteurColonne));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleNomGraphe) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleNomGraphe));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleNomZoneListingList) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleNomZoneListingList));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleConfigurationZoom) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleConfigurationZoom));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleNomFiltreAutoOOo) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleNomFiltreAutoOOo));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleDateDernierETL) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleDateDernierETL));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleValeurRupture) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleValeurRupture));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleIsPremierReportRupture) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleIsPremierReportRupture));
                }
                if (commentCapture.aslCommentaire.IndexOfName(cCleOOoStyleName) != -1)
                {
                    commentCapture.aslCommentaire.Delete(commentCapture.aslCommentaire.IndexOfName(cCleOOoStyleName));
                }
                if (QuelTableur() == TTableurType.tOpenOffice)
                {
                    RemoveKeyFromAllRows(ref commentCapture, cCleA1OOoStyleName);
                    RemoveKeyFromAllRows(ref commentCapture, cCleA2OOoStyleName);
                    RemoveKeyFromAllRows(ref commentCapture, cCleA3OOoStyleName);
                }
                string Result = commentCapture.aslCommentaire.DelimitedText;
                // The entries are joined by line feeds, so stripping CR and LF turns the whole
                // comment into one line. The result is meant for comparison, not for parsing
                // again.
                if (aIsSupprimerRetourChariot)
                {
                    Result = SysUtils.StringReplace(Result, "\r", "", TReplaceFlags.rfReplaceAll);
                    Result = SysUtils.StringReplace(Result, "\n", "", TReplaceFlags.rfReplaceAll);
                }
                return Result;
            }
            finally
            {
                commentCapture.aslCommentaire.Free();
            }
        }
        /// <summary>
        /// Sort comparer that orders reports by ascending Rang; reports with equal Rang compare as
        /// 0.
        /// </summary>
        public static int CompareTrierReport(TmrReport Item1, TmrReport Item2)
        {
            int Result = Item1.Rang - Item2.Rang;
            return Result;
        }
        /// <summary>
        /// Splits an A1 reference at its first digit: "AB12" gives column "AB" and row 12. Without
        /// any digit both outputs keep their defaults, "" and 0. Everything from the first digit on
        /// must be an integer, or StrToInt raises.
        /// </summary>
        internal static void SplitCellReference(string aRefCellule, out string sColonne, out int iLigne)
        {
            int i;
            sColonne = "";
            iLigne = 0;
            int ifinRef = (aRefCellule != null ? aRefCellule.Length : 0);
            for (i = 1; i != (ifinRef + 1); i++)
            {
                char c = aRefCellule[i - 1];
                if (c >= '0' && c <= '9')
                {
                    sColonne = StrUtils.LeftStr(aRefCellule, i - 1);
                    iLigne = SysUtils.StrToInt(StrUtils.RightStr(aRefCellule, (aRefCellule != null ? aRefCellule.Length : 0) - i + 1));
                    break;
                }
            }
        }
        /// <summary>
        /// Sort comparer for a TStringList of cell addresses that puts them in row-major order:
        /// first by row, then shorter column names first, then by ordinal text. So "B3" comes
        /// before "AA3", because at equal rows "B" (one letter) sorts before "AA" (two letters).
        /// </summary>
        public static int CompareAdresseCellule(TStringList List, int Index1, int Index2)
        {
            string colonne1, colonne2;
            int ligne1, ligne2;
            int Result;
            if (QuelTableur() == TTableurType.tOpenOffice)
            {
                // For OpenOffice each address is cut after its first '.', so "Sheet1.B12" becomes
                // "B12". An address with no '.' gives Pos 0 and is kept whole.
                SplitCellReference(StrUtils.RightStr(List.get_Strings(Index1), (List.get_Strings(Index1) != null ? List.get_Strings(Index1).Length : 0) - Borland.Delphi.Units.System.Pos(".", List.get_Strings(Index1))), 
                    out colonne1, out ligne1);
                SplitCellReference(StrUtils.RightStr(List.get_Strings(Index2), (List.get_Strings(Index2) != null ? List.get_Strings(Index2).Length : 0) - Borland.Delphi.Units.System.Pos(".", List.get_Strings(Index2))), 
                    out colonne2, out ligne2);
            }
            else
            {
                SplitCellReference(List.get_Strings(Index1), out colonne1, out ligne1);
                SplitCellReference(List.get_Strings(Index2), out colonne2, out ligne2);
            }
            Result = ligne1 - ligne2;
            if (Result == 0)
            {
                // Comparing lengths before text puts "Z" before "AA", which a plain string
                // comparison would reverse.
                Result = (colonne1 != null ? colonne1.Length : 0) - (colonne2 != null ? colonne2.Length : 0);
            }
            if (Result == 0)
            {
                Result = SysUtils.CompareStr(colonne1, colonne2);
            }
            return Result;
        }
        /// <summary>
        /// Has an empty body; the static constructor calls it as its last step.
        /// </summary>
        public static void DoNothing()
        {
        }
    }
}
