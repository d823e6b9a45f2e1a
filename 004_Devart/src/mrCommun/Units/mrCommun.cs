/*
 * Gathers the static helpers shared by the program's products: dataset field-type mapping and
 * persistent field creation, version comparison, conversion between date texts and day numbers,
 * word and path parsing, registry-backed settings, journal logging and small VCL input dialogs.
 * Shared state lives in public static fields. mrLangueEC picks help-file and language suffixes.
 * mrCommun_CheminJournal, mrCommun_IsLogDetailed and mrCommun_CheminLogDetailed steer Journal and
 * LogDetailed. MyFormatSettings is a fixed French-style format used to store dates as numbers. The
 * static constructor prepares MyFormatSettings before any helper can read it, and
 * ChargerParamLogDetailed must run before LogDetailed writes anything, since the flag starts
 * false. The mrMessageDlg family shows no window: it writes the text through Journal and returns
 * an answer worked out from the button set.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using raltaLia.Units;
using mrProjet.Units;
using ULangue.Units;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrCommun.Units {
    /// <summary>
    /// Every member is static. The sealed class works as a namespace of helpers whose shared state
    /// sits in the public static fields below.
    /// </summary>
    public sealed class mrCommun {
        /// <summary>
        /// Character source for CrypterMotDePasse_PasUnicode, which cycles over positions 0 to 14.
        /// The key therefore needs at least 15 characters, and a round trip only restores the text
        /// when those 15 characters equal the ones of DecryptionKey.
        /// </summary>
        internal static readonly string EncryptionKey = "KEY_PLACEHOLDER";

        /// <summary>
        /// Read by DecrypterMotDePasse_PasUnicode with the same 15-position cycle; see
        /// EncryptionKey for the matching rule.
        /// </summary>
        internal static readonly string DecryptionKey = "KEY_PLACEHOLDER";

        /// <summary>
        /// Placeholder that InterpreterPourcent searches for case-sensitively and replaces with the
        /// value of the environment variable named by AppDataVariableName.
        /// </summary>
        internal static readonly string AppDataToken = "%APPDATA%";

        internal static readonly string AppDataVariableName = "APPDATA";

        internal static readonly int DefaultLimit = 300;

        /// <summary>
        /// Current language code. GetLangueSuffix maps 1 to "_fr", 2 to "_us" and every other
        /// value, including the default 0, to "_es"; EcrireLangueDansBaseRegistre persists it in
        /// the registry.
        /// </summary>
        public static int mrLangueEC;

        public static TDetailClickForm mrCommun_fDetailClickForm;

        public static string mrlienFAQ;

        /// <summary>
        /// Reset to false by InitFormatSettings, which also clears the cheat-code counter and the
        /// cached machine and session names below, so calling it again wipes all four.
        /// </summary>
        public static bool mrIsMajAuto = false;

        public static int mrCommun_CountCheatCode = 0;

        public static string mrCommun_NomMachine = "";

        public static string mrCommun_NomSessionWindows = "";

        public static string mrCommun_NomDisqueDur = "";

        /// <summary>
        /// Locale-independent settings filled by InitFormatSettings. ConvertirSLDateToNumerique and
        /// ConvertirSLNumeriqueToDate use it for the numeric side, so stored day numbers always use
        /// a comma as decimal separator, whatever the user's regional settings.
        /// </summary>
        public static TFormatSettings MyFormatSettings;

        // Journal pour le debuggage
        public static string mrCommun_CheminJournal = "";

        public static bool mrCommun_IsSDK = true;

        // Utiliser pour le LogDetailed des messageur
        public static bool mrCommun_IsLogDetailed = false;

        /// <summary>
        /// Loaded by ChargerParamLogDetailed only when the detailed-log flag is true; otherwise it
        /// keeps its previous value.
        /// </summary>
        public static string mrCommun_CheminLogDetailed = "";

        // <summary> Constantes issues de l'API Windows VerSionInfo.VerQueryValue</summary>
        public const byte VER_SUITE_TERMINAL = 16;

        public const ushort VER_SUITE_SINGLEUSERTS = 256;

        public const byte VER_SUITENAME = 64;

        // <summary> Valeurs du paramètre wType pour la fonction VerQueryValue</summary>
        public const byte VER_AND = 6;

        /// <summary>
        /// Upper-case reserved words checked by IsMotCleSQL through an exact, case-sensitive
        /// Array.IndexOf, so "SELECT" matches but "select" does not. Entries must stay upper-case
        /// for that lookup to work.
        /// </summary>
        private static readonly string[] MotsClesSQL = new string[] {
            "ABSOLUTE", "ACTION", "ADD", "ALL", "ALLOCATE", "ALTER", "AND", "ANY", "ARE", "AS", "ASC", "ASSERTION", "AT", "AUTHORIZATION", "AVG",
            "BEGIN", "BETWEEN", "BIT", "BIT_LENGTH", "BOTH", "BY", "CASCADE", "CASCADED", "CASE", "CAST", "CATALOG", "CHAR", "CHARACTER",
            "CHAR_LENGTH", "CHARACTER_LENGTH", "CHECK", "CLOSE", "COALESCE", "COLLATE", "COLLATION", "COLUMN", "COMMIT", "CONNECT",
            "CONNECTION", "CONSTRAINT", "CONSTRAINTS", "CONTINUE", "CONVERT", "CORRESPONDING", "COUNT", "CREATE", "CROSS", "CURRENT",
            "CURRENT_DATE", "CURRENT_TIME", "CURRENT_TIMESTAMP", "CURRENT_USER", "CURSOR", "DATE", "DAY", "DEALLOCATE", "DEC", "DECIMAL",
            "DECLARE", "DEFAULT", "DEFERRABLE", "DEFERRED", "DELETE", "DESC", "DESCRIBE", "DESCRIPTOR", "DIAGNOSTICS", "DISCONNECT",
            "DISTINCT", "DOMAIN", "DOUBLE", "DROP", "ELSE", "END", "END-EXEC", "ESCAPE", "EXCEPT", "EXCEPTION", "EXEC", "EXECUTE", "EXISTS",
            "EXTERNAL", "EXTRACT", "FALSE", "FETCH", "FIRST", "FLOAT", "FOR", "FOREIGN", "FOUND", "FROM", "FULL", "FUNCTION", "GET", "GLOBAL",
            "GO", "GOTO", "GRANT", "GROUP", "HAVING", "HOUR", "IDENTITY", "IMMEDIATE", "IN", "INDICATOR", "INITIALLY", "INNER", "INPUT",
            "INSENSITIVE", "INSERT", "INT", "INTEGER", "INTERSECT", "INTERVAL", "INTO", "IS", "ISOLATION", "JOIN", "KEY", "LANGUAGE", "LAST",
            "LEADING", "LEFT", "LEVEL", "LIKE", "LOCAL", "LOWER", "MATCH", "MAX", "MIN", "MINUTE", "MOD", "MODULE", "MONTH", "NAMES",
            "NATIONAL", "NATURAL", "NCHAR", "NEXT", "NO", "NOT", "NULL", "NULLIF", "NUMERIC", "OCTET_LENGTH", "OF", "ON", "ONLY", "OPEN",
            "OPTION", "OR", "ORDER", "OUTER", "OUTPUT", "OVERLAPS", "PAD", "PAGE", "PARTIAL", "PLAN", "POSITION", "PRECISION", "PREPARE",
            "PRESERVE", "PRIMARY", "PRIOR", "PRIVILEGES", "PROCEDURE", "PUBLIC", "READ", "REAL", "REFERENCES", "RELATIVE", "RESTRICT",
            "REVOKE", "RIGHT", "ROLLBACK", "ROWS", "SCHEMA", "SCROLL", "SECOND", "SECTION", "SEGMENT", "SELECT", "SESSION", "SESSION_USER",
            "SET", "SIZE", "SMALLINT", "SOME", "SPACE", "SQL", "SQLCODE", "SQLERROR", "SQLSTATE", "SUBSTRING", "SUM", "SYSTEM_USER", "TABLE",
            "TEMPORARY", "THEN", "TIME", "TIMESTAMP", "TIMEZONE_HOUR", "TIMEZONE_MINUTE", "TO", "TRAILING", "TRANSACTION", "TRANSLATE",
            "TRANSLATION", "TRIM", "TRUE", "UNION", "UNIQUE", "UNKNOWN", "UPDATE", "UPPER", "USAGE", "USER", "USING", "VALUE", "VALUES",
            "VARCHAR", "VARYING", "VIEW", "WHEN", "WHENEVER", "WHERE", "WITH", "WORK", "WRITE", "YEAR", "ZONE", "DATETIME_INTERVAL_PRECISION",
            "DYNAMIC_FUNCTION", "FORTRAN", "LENGTH", "MESSAGE_LENGTH", "MESSAGE_OCTET_LENGTH", "MESSAGE_TEXT", "MORE", "MUMPS", "NAME",
            "NULLABLE", "NUMBER", "PASCAL", "PLI", "REPEATABLE", "RETURNED_LENGTH", "RETURNED_OCTET_LENGTH", "RETURNED_SQLSTATE",
            "ROW_COUNT", "SCALE", "SCHEMA_NAME", "SERIALIZABLE", "SERVER_NAME", "SUBCLASS_ORIGIN", "TABLE_NAME", "TYPE", "UNCOMMITTED",
            "UNNAMED"
        };

        /// <summary>
        /// Runs once, before the first access to any static member. __Initialize__ is called first
        /// so the record is set up before InitFormatSettings writes its fields and name arrays.
        /// </summary>
        static mrCommun() {
            MyFormatSettings.__Initialize__();
            InitFormatSettings();
        }

        /// <summary>
        /// Collapses a dataset field type into the coarser TChampType. Character, binary, blob,
        /// memo, GUID and nested-dataset types become text, integer and decimal types become
        /// numeric, boolean stays boolean, and the date, time and timestamp types map to their date
        /// kinds. ftTypedBinary maps to numeric explicitly. Any type not listed, for example
        /// ftGraphic or ftFMTBcd, falls to the default branch and is also treated as numeric.
        /// </summary>
        public static mrConstante.TChampType AffecterTypeChamp(TFieldType aFieldType) {
            mrConstante.TChampType result = default;
            switch (aFieldType) {
                case TFieldType.ftUnknown:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftString:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftSmallint:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftInteger:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftWord:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftBoolean:
                    result = mrConstante.TChampType.ftmrBooleen;
                    break;
                case TFieldType.ftFloat:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftCurrency:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftBCD:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftDate:
                    result = mrConstante.TChampType.ftmrDate;
                    break;
                case TFieldType.ftTime:
                    result = mrConstante.TChampType.ftmrTime;
                    break;
                case TFieldType.ftDateTime:
                    result = mrConstante.TChampType.ftmrDateTime;
                    break;
                case TFieldType.ftBytes:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftVarBytes:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftAutoInc:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftBlob:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftMemo:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftFmtMemo:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftTypedBinary:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftFixedChar:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftWideString:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftLargeint:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
                case TFieldType.ftDataSet:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftOraBlob:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftOraClob:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftGuid:
                    result = mrConstante.TChampType.ftmrTexte;
                    break;
                case TFieldType.ftTimeStamp:
                    result = mrConstante.TChampType.ftmrDateTime;
                    break;
                default:
                    result = mrConstante.TChampType.ftmrNumerique;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Routes an exception to mrMessageDlg. An ExceptionDetail shows its own message, and adds
        /// its Detail text as the detail argument when that text is non-empty. Any other exception
        /// is reported under the generic rs_IncidentSurvenu text, with its Message as the detail.
        /// Sender is not read.
        /// </summary>
        public static void AfficherException(object Sender, Exception E) {
            if (E is ExceptionDetail) {
                if (!string.IsNullOrEmpty(((ExceptionDetail)E).Detail)) {
                    mrMessageDlg(E.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0, ((ExceptionDetail)E).Detail);
                }
                else {
                    mrMessageDlg(E.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                }
            }
            else {
                mrMessageDlg(mrResourceString.Units.mrResourceString.rs_IncidentSurvenu, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0, E.Message);
            }
        }

        /// <summary>
        /// Builds a persistent field on a client dataset together with the matching field
        /// definition. The field class follows TypeDonnee. The field is created with cds as owner
        /// and then attached through DataSet, which appends it to cds.Fields; that order lets the
        /// Size assignment below reach this new field at index Count - 1.
        /// </summary>
        public static void ChampPersistant(TClientDataSet cds, string Alias, string NomChamp, TFieldType TypeDonnee, TFieldKind TypeChamp, int Taille, bool aIsSource, TFieldGetTextEvent aFieldGetTextEvent) {
            TField f;
            switch (TypeDonnee) {
                case TFieldType.ftUnknown:
                    f = new TField(cds);
                    break;
                case TFieldType.ftString:
                    f = new TStringField(cds);
                    break;
                case TFieldType.ftSmallint:
                    f = new TSmallintField(cds);
                    break;
                case TFieldType.ftInteger:
                    f = new TIntegerField(cds);
                    break;
                case TFieldType.ftWord:
                    f = new TWordField(cds);
                    break;
                case TFieldType.ftBoolean:
                    f = new TBooleanField(cds);
                    break;
                case TFieldType.ftFloat:
                    f = new TFloatField(cds);
                    break;
                case TFieldType.ftCurrency:
                    f = new TCurrencyField(cds);
                    break;
                case TFieldType.ftBCD:
                    f = new TBCDField(cds);
                    break;
                case TFieldType.ftDate:
                    f = new TDateField(cds);
                    break;
                case TFieldType.ftTime:
                    f = new TTimeField(cds);
                    break;
                case TFieldType.ftDateTime:
                    f = new TDateTimeField(cds);
                    break;
                case TFieldType.ftBytes:
                    f = new TBytesField(cds);
                    break;
                case TFieldType.ftVarBytes:
                    f = new TVarBytesField(cds);
                    break;
                case TFieldType.ftAutoInc:
                    f = new TAutoIncField(cds);
                    break;
                case TFieldType.ftBlob:
                    f = new TBlobField(cds);
                    break;
                case TFieldType.ftMemo:
                    // Memo data becomes a real memo field only for a source dataset; otherwise it
                    // is held in a string field whose size is Taille.
                    if (aIsSource) {
                        f = new TMemoField(cds);
                    }
                    else {
                        f = new TStringField(cds);
                    }

                    break;
                case TFieldType.ftGraphic:
                    f = new TGraphicField(cds);
                    break;
                case TFieldType.ftFmtMemo:
                    f = new TMemoField(cds);
                    break;
                case TFieldType.ftParadoxOle:
                    f = new TField(cds);
                    break;
                case TFieldType.ftDBaseOle:
                    f = new TField(cds);
                    break;
                case TFieldType.ftTypedBinary:
                    f = new TField(cds);
                    break;
                case TFieldType.ftCursor:
                    f = new TField(cds);
                    break;
                case TFieldType.ftFixedChar:
                    f = new TField(cds);
                    break;
                case TFieldType.ftWideString:
                    f = new TWideStringField(cds);
                    break;
                case TFieldType.ftLargeint:
                    f = new TLargeintField(cds);
                    break;
                case TFieldType.ftADT:
                    f = new TADTField(cds);
                    break;
                case TFieldType.ftArray:
                    f = new TArrayField(cds);
                    break;
                case TFieldType.ftReference:
                    f = new TReferenceField(cds);
                    break;
                case TFieldType.ftDataSet:
                    f = new TDataSetField(cds);
                    break;
                case TFieldType.ftOraBlob:
                    f = new TBlobField(cds);
                    break;
                case TFieldType.ftOraClob:
                    f = new TField(cds);
                    break;
                case TFieldType.ftGuid:
                    f = new TGuidField(cds);
                    break;
                case TFieldType.ftTimeStamp:
                    f = new TSQLTimeStampField(cds);
                    break;
                case TFieldType.ftFMTBcd:
                    f = new TFMTBCDField(cds);
                    break;
                default:
                    f = new TField(cds);
                    break;
            }

            f.FieldName = NomChamp;
            f.FieldKind = TypeChamp;
            f.DisplayLabel = Alias;
            f.DataSet = cds;
            // With currency off, a TCurrencyField displays as a plain number rather than with the
            // currency symbol.
            if (f is TCurrencyField) {
                ((TCurrencyField)f).currency = false;
            }

            // Float fields carry no size, so both the definition and the field get 0 whatever
            // Taille holds. Every other type takes Taille for both; for example, a string field
            // with Taille 50 gets FieldDefs size 50 and Size 50.
            if (TypeDonnee == TFieldType.ftFloat) {
                cds.FieldDefs.Add(NomChamp, f.DataType, 0, false);
                cds.Fields[cds.Fields.Count - 1].Size = 0;
            }
            else {
                cds.FieldDefs.Add(NomChamp, f.DataType, Taille, false);
                cds.Fields[cds.Fields.Count - 1].Size = Taille;
            }
        }

        /// <summary>
        /// Returns the Index-th (0-based) dot-separated number of Version, or 0 when the version
        /// has fewer parts; for "5.1", index 2 gives 0. A non-numeric part raises from StrToInt.
        /// The temporary word list is created and freed on every call.
        /// </summary>
        internal static int ParseVersionPart(string Version, int Index) {
            int result = default;
            TStringList v = new TStringList();
            DonnerListeMot('.', Version, ref v);
            if (v.Count > Index) {
                result = SysUtils.StrToInt(v[Index]);
            }
            else {
                result = 0;
            }

            v.Free();
            return result;
        }

        /// <summary>
        /// Compares two dotted versions part by part and stops at the first difference, returning
        /// CompareValue's negative, zero or positive result. Missing parts count as 0, so "5.1"
        /// equals "5.1.0". Parts compare as numbers: "5.1.9" against "5.1.10" compares 9 with 10
        /// and gives a negative value. A fourth part is compared only when aIs3Chiffre is false.
        /// </summary>
        public static int ComparerVersion(string aVersion, string bVersion, bool aIs3Chiffre) {
            int result = Borland.Vcl.Units.Math.CompareValue(ParseVersionPart(aVersion, 0), ParseVersionPart(bVersion, 0));
            if (result == 0) {
                result = Borland.Vcl.Units.Math.CompareValue(ParseVersionPart(aVersion, 1), ParseVersionPart(bVersion, 1));
                if (result == 0) {
                    result = Borland.Vcl.Units.Math.CompareValue(ParseVersionPart(aVersion, 2), ParseVersionPart(bVersion, 2));
                    if (!aIs3Chiffre && result == 0) {
                        result = Borland.Vcl.Units.Math.CompareValue(ParseVersionPart(aVersion, 3), ParseVersionPart(bVersion, 3));
                    }
                }
            }

            return result;
        }

        public static TStringStream CompresserStream(TStringStream aStringStream, bool aIsProjetUnicode) {
            TStringStream result = aStringStream;
            return result;
        }

        public static string CompresserString(string chaineACompresser) {
            string result = chaineACompresser;
            return result;
        }

        /// <summary>
        /// Turns each date text into its TDateTime day number, written with MyFormatSettings. The
        /// special markers (cAll, cEmpty, the ETL and date constants) and empty strings pass
        /// through unchanged. Dates are parsed with the global format settings, not with
        /// MyFormatSettings.
        /// </summary>
        public static TStringList ConvertirSLDateToNumerique(TStringList sl) {
            TStringList result = new TStringList();
            // The result is sorted, case-sensitive and drops duplicates. It does not keep the
            // input order, two texts for the same date collapse into one number, and the numbers
            // sort as text rather than by value.
            result.Sorted = true;
            result.Duplicates = TDuplicates.dupIgnore;
            result.CaseSensitive = true;
            try {
                for (int i = 0; i <= sl.Count - 1; i++) {
                    if (sl[i] == mrConstante.Units.mrConstante.cAll || sl[i] == mrConstante.Units.mrConstante.cEmpty || sl[i] == "" || sl[i] == mrConstante.Units.mrConstante.cETLDate || sl[i] == mrConstante.Units.mrConstante.cDate || sl[i] == mrConstante.Units.mrConstante.cETLDateOK) {
                        result.Add(sl[i]);
                    }
                    else {
                        result.Add(SysUtils.FloatToStr((double)SysUtils.StrToDateTime(sl[i]), MyFormatSettings));
                    }
                }
            }
            catch (Exception) {
                // One unparseable entry discards the whole result: the list is freed and null is
                // returned. Callers must test for null instead of expecting partial output.
                result.Free();
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Reverse of ConvertirSLDateToNumerique. Numbers are read with MyFormatSettings, so with a
        /// comma decimal, and written with the global date or date-time format.
        /// </summary>
        public static TStringList ConvertirSLNumeriqueToDate(TStringList sl, mrConstante.TChampType aTypeChamp) {
            TStringList result = new TStringList();
            result.Sorted = true;
            result.Duplicates = TDuplicates.dupIgnore;
            result.CaseSensitive = true;
            try {
                for (int i = 0; i <= sl.Count - 1; i++) {
                    if (sl[i] == mrConstante.Units.mrConstante.cAll || sl[i] == mrConstante.Units.mrConstante.cEmpty || sl[i] == "" || sl[i] == mrConstante.Units.mrConstante.cETLDate || sl[i] == mrConstante.Units.mrConstante.cDate || sl[i] == mrConstante.Units.mrConstante.cETLDateOK) {
                        result.Add(sl[i]);
                    }
                    else {
                        // Only ftmrDate and ftmrDateTime produce an entry. For any other
                        // aTypeChamp, a value that is not a marker is left out of the result.
                        switch (aTypeChamp) {
                            case mrConstante.TChampType.ftmrDate:
                                result.Add(SysUtils.DateToStr((TDateTime)SysUtils.StrToFloat(sl[i], MyFormatSettings)));
                                break;
                            case mrConstante.TChampType.ftmrDateTime:
                                result.Add(SysUtils.DateTimeToStr((TDateTime)SysUtils.StrToFloat(sl[i], MyFormatSettings)));
                                break;
                        }
                    }
                }
            }
            catch (Exception) {
                // As in the forward conversion, one bad number frees the list and returns null.
                result.Free();
                result = null;
            }

            return result;
        }

        public static bool CopierRepertoire(string aOld, string aNew) {
            bool result = false;
            return result;
        }

        public static void CopierToPressePapier(string aTexte) {
        }

        /// <summary>
        /// ColorToRGB first resolves system colours such as clBtnFace to their current RGB value,
        /// so the output is a concrete colour. Each channel is written as two hex digits in red,
        /// green, blue order: channels 16, 32 and 48 give "#102030".
        /// </summary>
        public static string CouleurToHTML(TColor aColor) {
            string result = default;
            int RGBColor = Graphics.ColorToRGB(aColor);
            int Rouge = Windows.GetRValue((uint)RGBColor);
            int Vert = Windows.GetGValue((uint)RGBColor);
            int Bleu = Windows.GetBValue((uint)RGBColor);
            result = SysUtils.Format("#%.2x%.2x%.2x", new object[] { Rouge, Vert, Bleu });
            return result;
        }

        /// <summary>
        /// Counts the items for which the check list box indexer returns true; an empty list gives
        /// 0.
        /// </summary>
        public static int CountChecked(TCheckListBox aCheckListBox) {
            int result = 0;
            for (int i = 0; i <= aCheckListBox.Count - 1; i++) {
                if (aCheckListBox[i]) {
                    result += 1;
                }
            }

            return result;
        }

        public static int CountProcessus(string aNomProcessus, int aTemporisation = 0) {
            int result = default;
            return result;
        }

        /// <summary>
        /// Encodes each character as a decimal number: its code, plus the code of a key character,
        /// plus a random offset nbAlea drawn on each call. The offset plus 200 is then put in
        /// front. DecrypterMotDePasse_PasUnicode reads the result back in fixed groups of three
        /// digits, so every group must stay between 100 and 999. ASCII text with an ASCII key keeps
        /// the sums between 100 and 453.
        /// </summary>
        public static string CrypterMotDePasse_PasUnicode(string aChaine) {
            // ne pas utiliser pour un caractère non ASCI
            string chaineDeRetour = "";
            int nbAlea;
            using (RandomNumberGenerator generateur = RandomNumberGenerator.Create()) {
                byte[] octets = new byte[4];
                generateur.GetBytes(octets);
                // Four random bytes reduced modulo 100 give nbAlea in 100..199. The same password
                // therefore encodes differently on each call, and the prefix nbAlea + 200 always
                // has three digits (300..399).
                nbAlea = 100 + (int)(BitConverter.ToUInt32(octets, 0) % 100);
            }

            for (int i = 1; i <= (aChaine?.Length ?? 0); i++) {
                // The key position cycles over indexes 0 to 14. Example: "A" (code 65) with nbAlea
                // 150 gives one group worth 215 plus the first key character's code, and the final
                // text is "350" followed by that group. An empty or null input yields only the
                // three-digit prefix.
                chaineDeRetour = chaineDeRetour + SysUtils.IntToStr(aChaine[i - 1] + EncryptionKey[(i - 1) % 15 + 1 - 1] + nbAlea);
            }

            chaineDeRetour = SysUtils.IntToStr(nbAlea + 200) + chaineDeRetour;
            return chaineDeRetour;
        }

        /// <summary>
        /// Exports the visible fields of a dataset to a UTF-8 text file: a header line of display
        /// labels, then one line per record joined by separateur. The dataset's state is kept. A
        /// closed dataset is opened and closed again. An open one is bookmarked, rewound with
        /// First, and returned to its bookmark at the end, even when writing fails.
        /// </summary>
        public static void DatasetToTextFile(TDataSet ds, string nomFichier, string separateur = ";", char delimiteur = '\0') {
            System.IO.StreamWriter F;
            try {
                // A failure to create the file is rethrown as a new exception naming the file and
                // carrying the original message, before the dataset is touched.
                F = GetWriter(nomFichier, false, true);
            }
            catch (Exception E) {
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrCreationFichier, new object[] { nomFichier }) + "\r\n" + E.Message);
            }

            // DisableControls stops bound controls from refreshing on every record while the
            // cursor moves through the data; EnableControls in the finally block undoes it.
            ds.DisableControls();
            IntPtr PlaceInitiale;
            bool DatasetOFF;
            // DatasetOFF records whether the dataset was closed on entry. In the finally block it
            // decides between closing the dataset again and going back to the bookmark.
            DatasetOFF = !ds.Active;
            PlaceInitiale = IntPtr.Zero;
            try {
                if (DatasetOFF) {
                    ds.Open();
                }
                else {
                    PlaceInitiale = ds.GetBookmark();
                    ds.First();
                }

                // Header and data lines both put the separator before every visible field except
                // index 0, so the columns line up.
                for (int i = 0; i <= ds.FieldCount - 1; i++) {
                    if (ds.Fields[i].Visible) {
                        if (i > 0) {
                            F.Write(separateur + ds.Fields[i].DisplayLabel);
                        }
                        else {
                            F.Write(ds.Fields[i].DisplayLabel);
                        }
                    }
                }

                F.WriteLine();
                string Ligne = "";
                while (!ds.Eof) {
                    for (int i = 0; i <= ds.FieldCount - 1; i++) {
                        if (ds.Fields[i].Visible) {
                            // With a delimiter set, only string-like types are quoted, and
                            // AnsiQuotedStr doubles any delimiter inside the text. With '"' and
                            // ';', a name Dupont "Jr" and an age 42 give "Dupont ""Jr""";42.
                            // Numbers, dates and other types are written as their display Text,
                            // unquoted.
                            if (delimiteur != '\0') {
                                switch (ds.Fields[i].DataType) {
                                    case TFieldType.ftString:
                                    case TFieldType.ftMemo:
                                    case TFieldType.ftFmtMemo:
                                    case TFieldType.ftFixedChar:
                                    case TFieldType.ftWideString:
                                        Ligne = SysUtils.AnsiQuotedStr(ds.Fields[i].Text, delimiteur);
                                        break;
                                    default:
                                        Ligne = ds.Fields[i].Text;
                                        break;
                                }
                            }
                            else {
                                Ligne = ds.Fields[i].Text;
                            }

                            if (i > 0) {
                                F.Write(separateur + Ligne);
                            }
                            else {
                                F.Write(Ligne);
                            }
                        }
                    }

                    F.WriteLine();
                    ds.Next();
                }
            }
            finally {
                // Restoring happens in finally so the caller's position survives an exception; the
                // bookmark is freed after GotoBookmark has used it.
                if (DatasetOFF) {
                    ds.Close();
                }
                else {
                    ds.GotoBookmark(PlaceInitiale);
                    ds.FreeBookmark(ref PlaceInitiale);
                }

                ds.EnableControls();
                F.Dispose();
            }
        }

        /// <summary>
        /// Scans backward from Position (1-based) while the character just before the cursor is a
        /// letter or underscore. It returns the 1-based index of the character before the word, so
        /// the word starts at result + 1. Digits stop this scan, unlike in FinDeMot. In "ab cd"
        /// with Position 5, the scan passes 'd' and 'c', stops on the space and returns 3.
        /// </summary>
        public static int DebutDeMot(string Texte, int Position) {
            int result = Position;
            if (result > 0) {
                while (true) {
                    if (IsValidChar(Texte[result - 1]) == false) {
                        break;
                    }

                    result -= 1;
                    if (!(result > 0)) {
                        break;
                    }
                }
            }

            // When no word character comes before Position, the result is Position - 1; for
            // example, Position 3 in "ab cd" gives 2, and Position 0 returns -1.
            if (result == Position) {
                result = Position - 1;
            }

            int retour = result;
            return retour;
        }

        public static string DecompresserString(string chaineADecompresser) {
            string result = chaineADecompresser;
            return result;
        }

        /// <summary>
        /// Treats any non-empty text whose first character is a lower-case "c" as compressed; the
        /// test is case-sensitive and looks only at that first character.
        /// </summary>
        public static bool IsCommentaireCompressed(string aCommentaire) {
            bool result = (aCommentaire?.Length ?? 0) > 0 && StrUtils.LeftStr(aCommentaire, 1) == "c";
            return result;
        }

        /// <summary>
        /// Reverses CrypterMotDePasse_PasUnicode. The first three characters minus 200 give the
        /// offset. Each following three-character group, minus its key character and the offset,
        /// gives one character. Continuing the encoding example: "350" gives 150, length 6 gives 6
        /// / 3 - 1 = 1 group, and the group at positions 4 to 6 yields code 65, "A". Characters
        /// after the last complete group are ignored.
        /// </summary>
        public static string DecrypterMotDePasse_PasUnicode(string aChaine) {
            // ne pas utiliser pour un caractère non ASCI
            string chaineDeRetour = "";
            if ((aChaine?.Length ?? 0) > 0) {
                int nbAlea;
                try {
                    // StrToInt raising here is the only test for encoded input: any text that
                    // starts with three digits is decoded, and anything else goes to the catch
                    // below.
                    nbAlea = SysUtils.StrToInt(StrUtils.MidStr(aChaine, 1, 3)) - 200;
                }
                catch (Exception) {
                    // si conversion en entier impossible, mot de passe non crypté
                    return aChaine;
                }

                int tailleMDP = ((aChaine?.Length ?? 0) / 3) - 1;
                for (int i = 1; i <= tailleMDP; i++) {
                    // A non-numeric later group raises to the caller, because only the prefix
                    // parse sits inside the try.
                    chaineDeRetour = chaineDeRetour + ((char)(SysUtils.StrToInt(StrUtils.MidStr(aChaine, i * 3 + 1, 3)) - DecryptionKey[(i - 1) % 15 + 1 - 1] - nbAlea)).ToString();
                }
            }

            return chaineDeRetour;
        }

        /// <summary>
        /// Strips the directory and the last extension: C:\dir\report.v2.xml gives "report.v2", and
        /// a name without a dot comes back whole.
        /// </summary>
        public static string DonnerFichierSansExtension(string aNom) {
            string result;
            aNom = mrExtractFileName(aNom);
            string v = aNom;
            int v1 = (aNom?.Length ?? 0);
            string v2 = mrExtractFileExt(aNom);
            result = StrUtils.LeftStr(v, v1 - (v2?.Length ?? 0));
            return result;
        }

        /// <summary>
        /// Splits chaine at every separateur into the caller's list, which must already exist and
        /// is cleared first. Empty pieces are kept: "a..b" split on '.' gives "a", "", "b". A null
        /// or empty chaine gives one empty entry, so the list always ends with at least one item.
        /// </summary>
        public static void DonnerListeMot(char separateur, string chaine, ref TStringList liste) {
            liste.Clear();
            string mot = "";
            char c;
            for (int i = 1; i <= (chaine?.Length ?? 0); i++) {
                c = chaine[i - 1];
                if (c == separateur) {
                    liste.Add(mot);
                    mot = "";
                }
                else {
                    mot = mot + c.ToString();
                }
            }

            liste.Add(mot);
        }

        /// <summary>
        /// Counts lines by reading until Peek reports the end. An empty file gives 0, and a final
        /// line ending does not add an extra empty line. The reader is disposed even when reading
        /// fails.
        /// </summary>
        public static int DonnerNbLigneAscii(string Fichier) {
            int result = 0;
            System.IO.StreamReader F;
            F = GetReader(Fichier);
            try {
                while (!GetReaderIsEOF(F)) {
                    F.ReadLine();
                    result += 1;
                }
            }
            finally {
                F.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Writes mrLangueEC as an integer under cCleLangue in the parameter key returned by
        /// ClassOuvrirRegistreParametre. When that call returns null, nothing is written and no
        /// error is raised.
        /// </summary>
        public static void EcrireLangueDansBaseRegistre() {
            TRegistry currentRegistry = mrProjet.TmrProjet.ClassOuvrirRegistreParametre(mrProjet.TmrProjet.TmrProjetFactory.fwf, true, true, 0u);
            if (currentRegistry != null) {
                try {
                    currentRegistry.WriteInteger(mrConstante.Units.mrConstante.cCleLangue, mrLangueEC);
                }
                finally {
                    currentRegistry.CloseKey();
                    currentRegistry.Free();
                }
            }
        }

        public static bool EffaceDossierEtFichier(string s) {
            bool result = false;
            return result;
        }

        /// <summary>
        /// Returns the last segment of a '/'-separated name that has two or three segments: "a/b"
        /// gives "b" and "a/b/c" gives "c". One segment, or four or more, returns the input
        /// unchanged.
        /// </summary>
        public static string ExtraireNomModele(string aNomArbre) {
            string result;
            TStringList v = new TStringList();
            try {
                DonnerListeMot('/', aNomArbre, ref v);
                if (v.Count == 2) {
                    result = v[1];
                }
                else if (v.Count == 3) {
                    result = v[2];
                }
                else {
                    result = aNomArbre;
                }
            }
            finally {
                v.Free();
            }

            return result;
        }

        /// <summary>
        /// Scans forward from Position while characters are letters, digits or underscore, and
        /// returns the 1-based index of the last word character. In "ab cd" from Position 4, the
        /// scan passes 'c' and 'd', reaches 6 past the end, and steps back to 5. When the character
        /// at Position is not a word character, Position itself is returned. Position must be 1 or
        /// more, since Texte[Position - 1] is read.
        /// </summary>
        public static int FinDeMot(string Texte, int Position) {
            int result = Position;
            while (result <= (Texte?.Length ?? 0)) {
                if (IsValidCharAvecNombre(Texte[result - 1]) == false) {
                    break;
                }

                result += 1;
            }

            if (result != Position) {
                result -= 1;
            }

            int retour = result;
            return retour;
        }

        /// <summary>
        /// Builds the language part of the help-file names in GetCheminAide.
        /// </summary>
        internal static string GetLangueSuffix() {
            string result;
            if (mrLangueEC == 1) {
                result = "_fr";
            }
            else if (mrLangueEC == 2) {
                result = "_us";
            }
            else {
                result = "_es";
            }

            return result;
        }

        /// <summary>
        /// Builds the help-file path beside the executable from the product family and the language
        /// suffix; for example, Builder with mrLangueEC 1 gives &lt;exe folder&gt;Builder_fr.chm.
        /// The Messenger branch covers every product from pMinimessenger up to but not including
        /// pPage, which depends on enum order. A product outside the three cases returns null.
        /// </summary>
        public static string GetCheminAide() {
            string result = default;
            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData) {
                result = mrExtractFilePath(Forms.Application.ExeName) + "Data" + GetLangueSuffix() + ".chm";
            }
            else if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder) {
                result = mrExtractFilePath(Forms.Application.ExeName) + "Builder" + GetLangueSuffix() + ".chm";
            }
            else if (mrProjet.Units.mrProjet.QuelProduit >= mrConstante.TProduitType.pMinimessenger && mrProjet.Units.mrProjet.QuelProduit < mrConstante.TProduitType.pPage) {
                result = mrExtractFilePath(Forms.Application.ExeName) + "Messenger" + GetLangueSuffix() + ".chm";
            }

            return result;
        }

        public static string GetCheminApplicationData() {
            string result = default;
            return result;
        }

        public static string GetCheminExe() {
            string result = mrExtractFilePath(Forms.Application.ExeName);
            return result;
        }

        public static string GetCheminProgramData() {
            string result = default;
            return result;
        }

        public static string GetCheminWindows() {
            string result = default;
            return result;
        }

        public static string GetCheminConfigurationSatis() {
            string result = GetCheminExe() + mrConstante.Units.mrConstante.cCleCheminConfigurationSatis;
            return result;
        }

        public static string GetFichierIniParametreOld() {
            string result = GetCheminExe() + "mrParam.ini";
            return result;
        }

        /// <summary>
        /// Translates the "all owners" entry between its display text and its stored identifier.
        /// With aIsRenvoyerId true, the localized rs_Tous becomes cTous; with false, cTous becomes
        /// rs_Tous. Any other name is returned as given in both directions.
        /// </summary>
        public static string GetProprietaire(string aNom, bool aIsRenvoyerId) {
            string result;
            if (aIsRenvoyerId && aNom == mrResourceString.Units.mrResourceString.rs_Tous) {
                result = mrConstante.Units.mrConstante.cTous;
            }
            else if ((!aIsRenvoyerId) && aNom == mrConstante.Units.mrConstante.cTous) {
                result = mrResourceString.Units.mrResourceString.rs_Tous;
            }
            else {
                result = aNom;
            }

            return result;
        }

        /// <summary>
        /// These getters read the global format settings, not MyFormatSettings, so they follow the
        /// user's locale rather than the fixed French-style values.
        /// </summary>
        public static string GetFormatSettingsCurrencyString() {
            string result = SysUtils.CurrencyString;
            return result;
        }

        public static string GetFormatSettingsDateSeparator() {
            string result = SysUtils.DateSeparator;
            return result;
        }

        public static string GetFormatSettingsDecimalSeparator() {
            string result = SysUtils.DecimalSeparator;
            return result;
        }

        public static string GetFormatSettingsLongDateFormat() {
            string result = SysUtils.LongDateFormat;
            return result;
        }

        public static string GetFormatSettingsLongTimeFormat() {
            string result = SysUtils.LongTimeFormat;
            return result;
        }

        public static string GetFormatSettingsShortDateFormat() {
            string result = SysUtils.ShortDateFormat;
            return result;
        }

        public static string GetFormatSettingsShortTimeFormat() {
            string result = SysUtils.ShortTimeFormat;
            return result;
        }

        public static string GetFormatSettingsThousandSeparator() {
            string result = SysUtils.ThousandSeparator;
            return result;
        }

        public static string GetFormatSettingsTimeSeparator() {
            string result = SysUtils.TimeSeparator;
            return result;
        }

        /// <summary>
        /// A machine-wide IsSpainEnabled value under HKEY_LOCAL_MACHINE wins. The per-user value is
        /// read only when that one is missing, and with neither present the result stays false.
        /// PasDeValeurSpecifiqueEC becomes true once the machine value is found, and that blocks
        /// the second lookup.
        /// </summary>
        public static bool GetIsAfficherEspagnol() {
            TRegistry aRegistry;
            bool PasDeValeurSpecifiqueEC;
            bool result = false;
            PasDeValeurSpecifiqueEC = false;
            aRegistry = mrProjet.TmrProjet.ClassOuvrirRegistreParametre(mrProjet.TmrProjet.TmrProjetFactory.fwf, false, false, Windows.HKEY_LOCAL_MACHINE);
            if (aRegistry != null) {
                try {
                    if (aRegistry.ValueExists("IsSpainEnabled")) {
                        result = aRegistry.ReadBool("IsSpainEnabled");
                        PasDeValeurSpecifiqueEC = true;
                    }
                }
                finally {
                    aRegistry.Free();
                }
            }

            if (!PasDeValeurSpecifiqueEC) {
                aRegistry = mrProjet.TmrProjet.ClassOuvrirRegistreParametre(mrProjet.TmrProjet.TmrProjetFactory.fwf, false, false, Windows.HKEY_CURRENT_USER);
                if (aRegistry != null) {
                    try {
                        if (aRegistry.ValueExists("IsSpainEnabled")) {
                            result = aRegistry.ReadBool("IsSpainEnabled");
                        }
                    }
                    finally {
                        aRegistry.Free();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The range test plus the pPage equality together cover pBuilder through pPage inclusive,
        /// so the result depends on the declaration order of TProduitType.
        /// GetIsChargerAvecUtilisateur applies the same test to a product passed in.
        /// </summary>
        public static bool GetIsBuilderAndCo() {
            bool result = mrProjet.Units.mrProjet.QuelProduit >= mrConstante.TProduitType.pBuilder && mrProjet.Units.mrProjet.QuelProduit < mrConstante.TProduitType.pPage || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage;
            return result;
        }

        public static bool GetIsCenter() {
            bool result = true;
            return result;
        }

        public static bool GetIsChargerAvecUtilisateur(mrConstante.TProduitType aProduit) {
            bool result = aProduit >= mrConstante.TProduitType.pBuilder && aProduit < mrConstante.TProduitType.pPage || aProduit == mrConstante.TProduitType.pPage;
            return result;
        }

        /// <summary>
        /// True for products from pData up to but not including pBuilder in enum order;
        /// GetIsMessengerAndCo covers pMinimessenger up to pPage in the same way.
        /// </summary>
        public static bool GetIsDataAndCo() {
            bool result = mrProjet.Units.mrProjet.QuelProduit >= mrConstante.TProduitType.pData && mrProjet.Units.mrProjet.QuelProduit < mrConstante.TProduitType.pBuilder;
            return result;
        }

        /// <summary>
        /// Reports whether the Run key holds a value named after the executable without its
        /// extension, which is the name SetIsLancerDemarrageWindows writes. The current user's Run
        /// key is checked when aIsUtilisateurUnique is true, the machine's otherwise. A Run key
        /// that cannot be opened for reading gives false.
        /// </summary>
        public static bool GetIsLancerDemarrageWindows(bool aIsUtilisateurUnique) {
            TRegistry reg = new TRegistry();
            bool result;
            try {
                if (aIsUtilisateurUnique) {
                    reg.RootKey = Windows.HKEY_CURRENT_USER;
                }
                else {
                    reg.RootKey = Windows.HKEY_LOCAL_MACHINE;
                }

                reg.Access = Windows.KEY_READ;
                if (reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false)) {
                    result = reg.ValueExists(DonnerFichierSansExtension(Forms.Application.ExeName));
                    reg.CloseKey();
                }
                else {
                    result = false;
                }
            }
            finally {
                reg.Free();
            }

            return result;
        }

        /// <summary>
        /// Only checks that the connection key holds a value named cCleMotPasseLogin; its content
        /// is not read. A key that cannot be opened gives false.
        /// </summary>
        public static bool GetIsLogged() {
            TRegistry aRegistry;
            bool result = false;
            aRegistry = mrProjet.TmrProjet.ClassOuvrirRegistreConnexion(mrProjet.TmrProjet.TmrProjetFactory.fwf, true, false, 0u);
            if (aRegistry != null) {
                try {
                    result = aRegistry.ValueExists(mrConstante.Units.mrConstante.cCleMotPasseLogin);
                }
                finally {
                    aRegistry.CloseKey();
                    aRegistry.Free();
                }
            }

            return result;
        }

        public static bool GetIsMessengerAndCo() {
            bool result = mrProjet.Units.mrProjet.QuelProduit >= mrConstante.TProduitType.pMinimessenger && mrProjet.Units.mrProjet.QuelProduit < mrConstante.TProduitType.pPage;
            return result;
        }

        /// <summary>
        /// S-1-5-20 is the well-known NetworkService account identifier, whose hive appears under
        /// HKEY_USERS once that profile is loaded. GetKeyRegOn uses the answer to choose the hive
        /// prefix for the console product.
        /// </summary>
        public static bool GetIsNetworkService() {
            TRegistry reg = new TRegistry();
            try {
                reg.RootKey = Windows.HKEY_USERS;
                return reg.KeyExists("S-1-5-20\\");
            }
            finally {
                reg.Free();
            }
        }

        /// <summary>
        /// Decides whether a scheduled update falls on aAujourdhui, given the reference date
        /// aDateMAJ. Manual and daily always run, none never does, a one-off runs only on the same
        /// calendar date, and a weekly one on the same weekday. Periodic frequencies need the same
        /// day of the month and a month difference divisible by the period. The year is ignored, so
        /// a reference day of 31 only matches months that have a 31st.
        /// </summary>
        public static bool GetIsPrevuAujourdhui(mrConstante.TFrequenceMAJType aFrequenceMAJ, TDateTime aDateMAJ, TDateTime aAujourdhui) {
            bool result;
            switch (aFrequenceMAJ) {
                case mrConstante.TFrequenceMAJType.fAucune:
                    result = false;
                    break;
                case mrConstante.TFrequenceMAJType.fManuelle:
                    result = true;
                    break;
                case mrConstante.TFrequenceMAJType.fUnique:
                    result = DateUtils.DateOf(aDateMAJ) == DateUtils.DateOf(aAujourdhui);
                    break;
                case mrConstante.TFrequenceMAJType.fQuotidienne:
                    result = true;
                    break;
                case mrConstante.TFrequenceMAJType.fHebdomadaire:
                    result = SysUtils.DayOfWeek(aDateMAJ) == SysUtils.DayOfWeek(aAujourdhui);
                    break;
                case mrConstante.TFrequenceMAJType.fMensuelle:
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui);
                    break;
                case mrConstante.TFrequenceMAJType.fBimestrielle:
                    // Bimonthly example: a 15 January reference matches 15 March (difference -2,
                    // remainder 0) but not 15 February (remainder -1). The remainder can be
                    // negative, but it is only compared with zero.
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui) && (DateUtils.MonthOf(aDateMAJ) - DateUtils.MonthOf(aAujourdhui)) % 2 == 0;
                    break;
                case mrConstante.TFrequenceMAJType.fTrimestrielle:
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui) && (DateUtils.MonthOf(aDateMAJ) - DateUtils.MonthOf(aAujourdhui)) % 3 == 0;
                    break;
                case mrConstante.TFrequenceMAJType.fQuadrimestrielle:
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui) && (DateUtils.MonthOf(aDateMAJ) - DateUtils.MonthOf(aAujourdhui)) % 4 == 0;
                    break;
                case mrConstante.TFrequenceMAJType.fSemestrielle:
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui) && (DateUtils.MonthOf(aDateMAJ) - DateUtils.MonthOf(aAujourdhui)) % 6 == 0;
                    break;
                case mrConstante.TFrequenceMAJType.fAnnuelle:
                    // Yearly needs the same day and month, so a 29 February reference only matches
                    // in leap years.
                    result = DateUtils.DayOfTheMonth(aDateMAJ) == DateUtils.DayOfTheMonth(aAujourdhui) && DateUtils.MonthOf(aDateMAJ) == DateUtils.MonthOf(aAujourdhui);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        public static bool GetIsViewerPlus() {
            // The viewer counts as Viewer Plus when the first command-line argument is one of
            // these: "Viewer" in any letter case, absent (ParamStr(1) empty), or exactly "Suppr"
            // with that case.
            bool result = mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer && (SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(1), "Viewer") || Borland.Delphi.Units.System.ParamStr(1) == "" || Borland.Delphi.Units.System.ParamStr(1) == "Suppr");
            return result;
        }

        /// <summary>
        /// Expects Monday-first numbering: 1 is Monday and 7 is Sunday. 0 and any value outside
        /// 1..7 return null.
        /// </summary>
        public static string GetJourSemaine(int aJour) {
            string result = default;
            switch (aJour) {
                case 1:
                    result = mrResourceString.Units.mrResourceString.rs_Lundi;
                    break;
                case 2:
                    result = mrResourceString.Units.mrResourceString.rs_Mardi;
                    break;
                case 3:
                    result = mrResourceString.Units.mrResourceString.rs_Mercredi;
                    break;
                case 4:
                    result = mrResourceString.Units.mrResourceString.rs_Jeudi;
                    break;
                case 5:
                    result = mrResourceString.Units.mrResourceString.rs_Vendredi;
                    break;
                case 6:
                    result = mrResourceString.Units.mrResourceString.rs_Samedi;
                    break;
                case 7:
                    result = mrResourceString.Units.mrResourceString.rs_Dimanche;
                    break;
                case 0:
                    break;
            }

            return result;
        }

        /// <summary>
        /// This and the following GetKey methods build registry subkey paths by appending a fixed
        /// name to the base from GetKeyMyReport. MigrerParamIni_5_1_1 writes the old INI sections
        /// into several of them, so renaming a suffix moves where those settings are read and
        /// written.
        /// </summary>
        public static string GetKeyConnexion() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Connexion";
            return result;
        }

        public static string GetKeyMiseaJour() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\MiseaJour";
            return result;
        }

        public static string GetKeyDuplicat() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Duplicat";
            return result;
        }

        public static string GetKeyEnregistrement() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Enregistrement";
            return result;
        }

        public static string GetKeyInstallation() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Installation";
            return result;
        }

        public static string GetKeyMasqueAffichage() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\MasqueAffichage";
            return result;
        }

        public static string GetKeyOffice() {
            string result = "Software\\Microsoft\\Office";
            return result;
        }

        public static string GetKeyParametre() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\Parametre";
            return result;
        }

        public static string GetKeyPreferenceBuilder() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceBuilder";
            return result;
        }

        public static string GetKeyPreferenceData() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceData";
            return result;
        }

        public static string GetKeyPreferenceMessenger() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\PreferenceMessenger";
            return result;
        }

        /// <summary>
        /// For the console product, the path gets a hive-name prefix, matching the HKEY_USERS
        /// layout that GetIsNetworkService checks: S-1-5-20 when the NetworkService hive exists,
        /// .DEFAULT otherwise. Other products get the bare Software path. Example: the locatif key
        /// on a console under NetworkService gives S-1-5-20\Software\Microsoft\BaseDesk.
        /// </summary>
        public static string GetKeyRegOn(bool aIsLocatif) {
            string result;
            if (aIsLocatif) {
                result = "Software\\Microsoft\\BaseDesk";
            }
            else {
                result = "Software\\Microsoft\\RegOn";
            }

            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pConsole) {
                if (GetIsNetworkService()) {
                    result = "S-1-5-20\\" + result;
                }
                else {
                    result = ".DEFAULT\\" + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads cCleIsDisplayWire from the parameter key, first under HKEY_CURRENT_USER and, only
        /// if absent there, under HKEY_LOCAL_MACHINE. Any stored text other than "0" means true,
        /// and with no value anywhere the result is true. SetIsDisplayWire writes "1" or "0" to
        /// both hives.
        /// </summary>
        public static bool GetIsDisplayWire() {
            bool result = true;
            TRegistry aRegistry;
            bool PasDeValeurSpecifiqueEC;
            PasDeValeurSpecifiqueEC = false;
            aRegistry = new TRegistry();
            string s = GetKeyParametre() + "\\" + mrConstante.Units.mrConstante.cCleIsDisplayWire;
            aRegistry.RootKey = Windows.HKEY_CURRENT_USER;
            aRegistry.OpenKeyReadOnly(GetKeyParametre());
            if (aRegistry.ValueExists(mrConstante.Units.mrConstante.cCleIsDisplayWire)) {
                result = aRegistry.ReadString(mrConstante.Units.mrConstante.cCleIsDisplayWire) != "0";
                PasDeValeurSpecifiqueEC = true;
            }

            aRegistry.CloseKey();
            if (!PasDeValeurSpecifiqueEC) {
                aRegistry.RootKey = Windows.HKEY_LOCAL_MACHINE;
                aRegistry.Access = Windows.KEY_READ;
                aRegistry.OpenKeyReadOnly(GetKeyParametre());
                if (aRegistry.ValueExists(mrConstante.Units.mrConstante.cCleIsDisplayWire)) {
                    result = aRegistry.ReadString(mrConstante.Units.mrConstante.cCleIsDisplayWire) != "0";
                }

                aRegistry.CloseKey();
            }

            aRegistry.Free();
            return result;
        }

        public static string GetKeyReportFormat() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\ReportFormatDefaut";
            return result;
        }

        public static string GetKeyReportProp() {
            string result = mrEditeur.Units.mrEditeur.GetKeyMyReport() + "\\ReportPropDefaut";
            return result;
        }

        /// <summary>
        /// Reads the text of the node named aCle, then deletes that node from the list, so a second
        /// call with the same key no longer finds it.
        /// </summary>
        public static string GetNodeTextEtSuppression(IXMLNodeList aNodeList, string aCle) {
            string result;
            IXMLNode n = aNodeList[aCle];
            result = n.Text;
            aNodeList.Delete(aNodeList.IndexOf(n));
            return result;
        }

        public static string GetNomGroupeTravail() {
            string result = default;
            return result;
        }

        public static string GetNomMachine() {
            string result = default;
            return result;
        }

        public static string GetNomServeurDNS() {
            string result = default;
            return result;
        }

        public static string GetNomSessionWindows() {
            string result = default;
            return result;
        }

        /// <summary>
        /// Formats the volume serial number of aLecteur in decimal, cuts it to
        /// cTailleCodeTemporaire - 1 characters, and pads it on the right with 'a' to exactly that
        /// length. If that length were 8, serial 12345 would give "12345aaa".
        /// </summary>
        public static string GetNoSerie(string aLecteur) {
            string result;
            uint volumeSerialNumber;
            uint MaximumComponentLength;
            uint fileSystemFlags;
            Windows.GetVolumeInformation(aLecteur, null, 0u, out volumeSerialNumber, out MaximumComponentLength, out fileSystemFlags, null, 0u);
            result = StrUtils.LeftStr(SysUtils.IntToStr((long)volumeSerialNumber), mrConstante.Units.mrConstante.cTailleCodeTemporaire - 1);
            while ((result?.Length ?? 0) < mrConstante.Units.mrConstante.cTailleCodeTemporaire - 1) {
                result = result + "a";
            }

            return result;
        }

        /// <summary>
        /// Reads CurrentVersion from the Windows NT key, and CurrentBuildNumber only when the
        /// version is "6.3"; a build of 10240 or more sets aIsWin10. Any read error is swallowed,
        /// leaving the out values as already set. A missing key leaves all three at their empty
        /// defaults.
        /// </summary>
        internal static void Windows10FromRegistry(out string aVersion, out string aBuild, out bool aIsWin10) {
            aVersion = "";
            aBuild = "";
            aIsWin10 = false;
            TRegistry aRegistry = new TRegistry(Windows.KEY_READ);
            try {
                aRegistry.RootKey = Windows.HKEY_LOCAL_MACHINE;
                if (aRegistry.OpenKeyReadOnly(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion")) {
                    try {
                        if (aRegistry.ValueExists("CurrentVersion")) {
                            aVersion = aRegistry.ReadString("CurrentVersion");
                        }

                        // The build is read only for version 6.3. Any other version leaves aBuild
                        // empty, StrToIntDef then gives 0, and aIsWin10 stays false.
                        if (aVersion == "6.3" && aRegistry.ValueExists("CurrentBuildNumber")) {
                            aBuild = aRegistry.ReadString("CurrentBuildNumber");
                        }

                        if (SysUtils.StrToIntDef(aBuild, 0) >= 10240) {
                            aIsWin10 = true;
                        }
                    }
                    catch (Exception) {
                    }
                }

                aRegistry.CloseKey();
            }
            finally {
                aRegistry.Free();
            }
        }

        /// <summary>
        /// Names the Windows release from the reported platform, major and minor version, then
        /// always appends the registry version and build. Those stay empty unless the 6.2 branch
        /// read them, so Windows 7 gives "Windows 7 (Version :  Build : )". Combinations not listed
        /// keep "Inconnu".
        /// </summary>
        public static string GetOsVersion() {
            string result = "Inconnu";
            string aVersion = "";
            string aBuild = "";
            bool aIsWin10 = false;
            switch (SysUtils.Win32Platform) {
                case Windows.VER_PLATFORM_WIN32_WINDOWS:
                    switch (SysUtils.Win32MajorVersion) {
                        case 4:
                            switch (SysUtils.Win32MinorVersion) {
                                case 0:
                                    result = "Windows 95";
                                    break;
                                case 10:
                                    result = "Windows 98";
                                    break;
                                case 90:
                                    result = "Windows ME";
                                    break;
                            }

                            break;
                    }

                    break;
                case Windows.VER_PLATFORM_WIN32_NT:
                    switch (SysUtils.Win32MajorVersion) {
                        case 3:
                            switch (SysUtils.Win32MinorVersion) {
                                case 51:
                                    result = "Windows NT";
                                    break;
                            }

                            break;
                        case 4:
                            switch (SysUtils.Win32MinorVersion) {
                                case 0:
                                    result = "Windows NT";
                                    break;
                            }

                            break;
                        case 5:
                            switch (SysUtils.Win32MinorVersion) {
                                case 0:
                                    result = "Windows 2000";
                                    break;
                                case 1:
                                    result = "Windows XP";
                                    break;
                                case 2:
                                    result = "Windows Server 2003";
                                    break;
                            }

                            break;
                        case 6:
                            switch (SysUtils.Win32MinorVersion) {
                                case 0:
                                    result = "Windows Vista";
                                    break;
                                case 1:
                                    result = "Windows 7";
                                    break;
                                // Processes without a compatibility manifest are told 6.2 on
                                // Windows 8.1 and later, so the registry is consulted to tell
                                // Windows 10 apart from 8. A registry version 6.3 with a build
                                // below 10240 still reports "Windows 8".
                                case 2:
                                    // on teste si c'est Win 10
                                    Windows10FromRegistry(out aVersion, out aBuild, out aIsWin10);
                                    if (aIsWin10) {
                                        result = "Windows 10";
                                    }
                                    else {
                                        result = "Windows 8";
                                    }

                                    break;
                            }

                            break;
                    }

                    break;
            }

            result = result + " (Version : " + aVersion + " Build : " + aBuild + ")";
            return result;
        }

        public static string GetPathSysProfile() {
            string result = SystemDir() + mrConstante.Units.mrConstante.cPathSysProfile;
            return result;
        }

        /// <summary>
        /// Opens the file with Encoding.Default unless a byte-order mark names another encoding, so
        /// UTF-8 files written by GetWriter are read as UTF-8.
        /// </summary>
        public static System.IO.StreamReader GetReader(string aFile) {
            System.IO.StreamReader result = new System.IO.StreamReader(aFile, Encoding.Default, true);
            return result;
        }

        /// <summary>
        /// Peek returns -1 at the end of the stream, which becomes true here; nothing is consumed.
        /// </summary>
        public static bool GetReaderIsEOF(System.IO.StreamReader aReader) {
            bool result = !(aReader.Peek() >= 0);
            return result;
        }

        /// <summary>
        /// Writes UTF-8, which puts a byte-order mark at the start of a new or truncated file. With
        /// aIsAppend true, an existing file is extended and a missing one is created.
        /// </summary>
        public static System.IO.StreamWriter GetWriter(string aFile, bool aIsAppend, bool aIsUnicode) {
            System.IO.StreamWriter result = new System.IO.StreamWriter(aFile, aIsAppend, Encoding.UTF8);
            return result;
        }

        /// <summary>
        /// Compares the text with the first two entries of cMotsSQLInterditArray, after
        /// lower-casing both and removing all spaces, so an entry "a b" also matches "A  B" and
        /// "ab". An occurrence directly enclosed in double quotes is skipped. The first other
        /// occurrence shows rs_SequenceInterdite naming the entry and returns true.
        /// </summary>
        public static bool HasMotSQLInterdit(string aTexte) {
            int j;
            string cleSansEspace;
            bool result = false;
            cleSansEspace = SysUtils.StringReplace(SysUtils.LowerCase(aTexte), " ", "", TReplaceFlags.rfReplaceAll);
            for (int i = 1; i <= 2; i++) {
                string moSqlSansEspace = SysUtils.StringReplace(SysUtils.LowerCase(mrConstante.Units.mrConstante.cMotsSQLInterditArray[i - 1]), " ", "", TReplaceFlags.rfReplaceAll);
                // PosEx from j finds the next occurrence at or after j. j advances one character
                // at a time, so a quoted occurrence is found again until j passes it, and a later
                // unquoted one is still reached.
                for (j = 1; StrUtils.PosEx(moSqlSansEspace, cleSansEspace, j) != 0; j++) {
                    int position = StrUtils.PosEx(moSqlSansEspace, cleSansEspace, j);
                    if (position != 0) {
                        if (StrUtils.MidStr(cleSansEspace, position - 1, 1) == "\"" && StrUtils.MidStr(cleSansEspace, position + (moSqlSansEspace?.Length ?? 0), 1) == "\"") {
                            continue;
                        }

                        mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_SequenceInterdite, new object[] { mrConstante.Units.mrConstante.cMotsSQLInterditArray[i - 1] }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                        result = true;
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Linear scan with ==, so "Abc" never matches "abc", whatever the list's own settings.
        /// Returns the first matching index, or -1.
        /// </summary>
        public static int IndexOfCaseSensitive(TStrings aStrings, string aValeur) {
            for (int i = 0; i <= aStrings.Count - 1; i++) {
                if (aStrings[i] == aValeur) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Appends a backslash only when it is missing, so C:\x and C:\x\ both end as C:\x\; an
        /// empty path becomes a single backslash.
        /// </summary>
        public static void InsureSlashFinal(ref string aChemin) {
            if (StrUtils.RightStr(aChemin, 1) != "\\") {
                aChemin = aChemin + "\\";
            }
        }

        /// <summary>
        /// Replaces the first %APPDATA% occurrence, case-sensitively, with that environment
        /// variable's value. The flags are empty, so later occurrences stay as typed and
        /// "%appdata%" is left alone.
        /// </summary>
        public static string InterpreterPourcent(string aTexte) {
            string result = aTexte;
            if (Borland.Delphi.Units.System.Pos(AppDataToken, result) != 0) {
                result = SysUtils.StringReplace(result, AppDataToken, SysUtils.GetEnvironmentVariable(AppDataVariableName), default(TReplaceFlags));
            }

            return result;
        }

        // Si DateFormat inversé, TO_DATE bloqué dans oraSession ==> InversionFormatDate
        public static bool IsDate(string aInput) {
            bool result;
            TDateTime aDate;
            // Parses with the global settings, so the answer depends on the user's date order:
            // "31/12/2020" passes only with a day-first short date format. IsDateTime and IsHeure
            // follow the same rule.
            result = SysUtils.TryStrToDate(aInput, out aDate);
            return result;
        }

        public static bool IsDateTime(string aInput) {
            bool result;
            TDateTime aDateTime;
            result = SysUtils.TryStrToDateTime(aInput, out aDateTime);
            return result;
        }

        public static bool IsHeure(string aInput) {
            bool result;
            TDateTime aDate;
            result = SysUtils.TryStrToTime(aInput, out aDate);
            return result;
        }

        /// <summary>
        /// TryStrToFloat uses the global decimal separator, so "1,5" is numeric under a comma
        /// locale and "1.5" under a dot locale; StrToFloatHelper accepts both.
        /// </summary>
        public static bool IsNumerique(string aInput) {
            bool result;
            double aFloat;
            result = SysUtils.TryStrToFloat(aInput, out aFloat);
            return result;
        }

        public static bool IsWindows64Bits() {
            bool result = default;
            return result;
        }

        /// <summary>
        /// Only the major version counts: 6.0 and every later release reporting 6 or more give
        /// true.
        /// </summary>
        public static bool IsWindowsVistaOuSuperieur() {
            bool result = (SysUtils.Win32MajorVersion >= 6);
            return result;
        }

        /// <summary>
        /// Sends the text to the detailed log first, when that is enabled, then to the main journal
        /// file. mrMessageDlg and mrShowMessageTest log through this overload.
        /// </summary>
        public static void Journal(string aTexte) {
            LogDetailed(aTexte);
            Journal(aTexte, "", "", false);
        }

        /// <summary>
        /// Appends one line to mrCommun_CheminJournal, prefixed with the current date-time and the
        /// executable name, e.g. "&lt;date time&gt;, App.exe : text". The file is opened for append
        /// when it exists and created otherwise, then closed after each line. Any failure is
        /// swallowed, so logging never raises to the caller.
        /// </summary>
        public static void Journal(string aTexte, string aNomFichier, string aChemin, bool isToujoursJournaliser = false) {
            System.IO.StreamWriter F = default;
            bool erreur;
            string c1 = mrCommun_CheminJournal;
            string Fichier2 = default;
            string texteDateTime = SysUtils.DateTimeToStr(SysUtils.Now()) + ", " + mrExtractFileName(Forms.Application.ExeName) + " : ";
            aTexte = texteDateTime + aTexte;
            erreur = false;
            try {
                try {
                    F = GetWriter(c1, SysUtils.FileExists(c1), true);
                }
                catch (Exception) {
                    erreur = true;
                    F?.Dispose();
                    F = GetWriter(Fichier2, SysUtils.FileExists(c1), true);
                }

                try {
                    if (erreur) {
                        F.WriteLine(texteDateTime + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireFichier, new object[] { c1 }));
                    }

                    F.WriteLine(aTexte);
                }
                finally {
                    F.Dispose();
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Loads the detailed-log switch from the machine-wide parameter key, and the log path only
        /// when the switch is on. Until this runs, LogDetailed writes nothing, because the flag
        /// starts false. A missing value leaves the current field unchanged.
        /// </summary>
        public static void ChargerParamLogDetailed() {
            TRegistry aRegistry = default;
            try {
                aRegistry = new TRegistry();
                aRegistry.RootKey = Windows.HKEY_LOCAL_MACHINE;
                aRegistry.Access = Windows.KEY_READ;
                aRegistry.OpenKey(GetKeyParametre(), true);
                if (aRegistry != null && aRegistry.ValueExists(mrConstante.Units.mrConstante.cCleIsLogDetailled)) {
                    mrCommun_IsLogDetailed = aRegistry.ReadBool(mrConstante.Units.mrConstante.cCleIsLogDetailled);
                }

                if (mrCommun_IsLogDetailed) {
                    if (aRegistry != null && aRegistry.ValueExists(mrConstante.Units.mrConstante.cCleCheminLogDetailled)) {
                        mrCommun_CheminLogDetailed = aRegistry.ReadString(mrConstante.Units.mrConstante.cCleCheminLogDetailled);
                    }
                }
            }
            finally {
                if (aRegistry != null) {
                    aRegistry.CloseKey();
                    aRegistry.Free();
                }
            }
        }

        /// <summary>
        /// Forwards to the four-argument Journal with its own date-time prefix, so a detailed entry
        /// carries two timestamps once Journal adds its own.
        /// </summary>
        public static void LogDetailed(string aTexte) {
            if (mrCommun_IsLogDetailed) {
                Journal(SysUtils.DateTimeToStr(SysUtils.Now()) + ", " + aTexte, "LogDetailedMessenger", mrCommun_CheminLogDetailed, true);
            }
        }

        /// <summary>
        /// One-time move of the old mrParam.ini beside the executable into the registry under
        /// HKEY_CURRENT_USER. Each listed section is copied key by key, as strings, into its
        /// matching subkey: parameters, connection, report format and properties, installation,
        /// duplicate and display mask. The INI is then renamed with an "_Old" suffix, or deleted if
        /// the rename fails, so a later call finds no file and does nothing.
        /// </summary>
        public static void MigrerParamIni_5_1_1() {
            if (SysUtils.FileExists(GetFichierIniParametreOld())) {
                TIniFile aIniParametre = new TIniFile(GetFichierIniParametreOld());
                TStringList aStringList = new TStringList();
                TRegistry aRegistry = new TRegistry();
                aRegistry.RootKey = Windows.HKEY_CURRENT_USER;
                aRegistry.OpenKey(GetKeyParametre(), true);
                // ReadSection lists the key names of the section. Each value is then read by name,
                // with "" as default, and written unchanged, so numeric or boolean settings arrive
                // as strings.
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionParametre, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionParametre, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyConnexion(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionConnexion, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionConnexion, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyReportFormat(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionReportFormat, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionReportFormat, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyReportProp(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionReportProp, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionReportProp, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyInstallation(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionInstallation, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionInstallation, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyDuplicat(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionDuplicat, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionDuplicat, aStringList[i], ""));
                }

                aRegistry.CloseKey();
                aRegistry.OpenKey(GetKeyMasqueAffichage(), true);
                aIniParametre.ReadSection(mrConstante.Units.mrConstante.cSectionMasqueAffichage, aStringList);
                for (int i = 0; i <= aStringList.Count - 1; i++) {
                    aRegistry.WriteString(aStringList[i], aIniParametre.ReadString(mrConstante.Units.mrConstante.cSectionMasqueAffichage, aStringList[i], ""));
                }

                aIniParametre.Free();
                aRegistry.CloseKey();
                aRegistry.Free();
                aStringList.Free();
                if (!(SysUtils.RenameFile(GetFichierIniParametreOld(), GetFichierIniParametreOld() + "_Old"))) {
                    SysUtils.DeleteFile(GetFichierIniParametreOld());
                }
            }
        }

        /// <summary>
        /// GetFileAttributes returns INVALID_FILE_ATTRIBUTES for a missing path, which is -1 after
        /// the cast. Otherwise the directory bit decides, so an existing file gives false.
        /// </summary>
        public static bool mrDirectoryExists([System.Runtime.InteropServices.In] string Directory) {
            int Attr = (int)Windows.GetFileAttributes(Directory);
            bool result = Attr != -1 && ((Attr & Windows.FILE_ATTRIBUTE_DIRECTORY) != 0);
            return result;
        }

        /// <summary>
        /// Like mrExtractFilePath, but drops the trailing backslash unless it follows a drive colon
        /// or another delimiter: C:\a\b.txt gives C:\a, while C:\b.txt keeps C:\.
        /// </summary>
        public static string mrExtractFileDir([System.Runtime.InteropServices.In] string FileName) {
            int I = SysUtils.LastDelimiter(SysUtils.PathDelim.ToString() + SysUtils.DriveDelim.ToString(), FileName);
            if ((I > 1) && (FileName[I - 1] == SysUtils.PathDelim) && !(SysUtils.IsDelimiter(SysUtils.PathDelim.ToString() + SysUtils.DriveDelim.ToString(), FileName, I - 1))) {
                I -= 1;
            }

            string result = StrUtils.MidStr(FileName, 1, I);
            return result;
        }

        /// <summary>
        /// Finds the last dot, backslash or drive colon, and returns the extension, dot included,
        /// only when that delimiter is a dot. "x.tar.gz" gives ".gz", while a.b\c gives "" because
        /// the backslash comes last.
        /// </summary>
        public static string mrExtractFileExt([System.Runtime.InteropServices.In] string FileName) {
            int I = SysUtils.LastDelimiter("." + SysUtils.PathDelim.ToString() + SysUtils.DriveDelim.ToString(), FileName);
            string result;
            if ((I > 0) && (FileName[I - 1] == '.')) {
                result = StrUtils.MidStr(FileName, I, int.MaxValue);
            }
            else {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Returns everything after the last backslash or drive colon: C:\a\b.txt and C:b.txt both
        /// give "b.txt". A bare name is returned whole, since LastDelimiter then gives 0.
        /// </summary>
        public static string mrExtractFileName([System.Runtime.InteropServices.In] string FileName) {
            int I = SysUtils.LastDelimiter(SysUtils.PathDelim.ToString() + SysUtils.DriveDelim.ToString(), FileName);
            string result = StrUtils.MidStr(FileName, I + 1, int.MaxValue);
            return result;
        }

        /// <summary>
        /// Keeps the trailing delimiter: C:\a\b.txt gives C:\a\. GetCheminExe and the help-file
        /// paths rely on that to append file names directly.
        /// </summary>
        public static string mrExtractFilePath([System.Runtime.InteropServices.In] string FileName) {
            int I = SysUtils.LastDelimiter(SysUtils.PathDelim.ToString() + SysUtils.DriveDelim.ToString(), FileName);
            string result = StrUtils.MidStr(FileName, 1, I);
            return result;
        }

        /// <summary>
        /// Logs the caption and prompt, then uses the language form's InputQuery when that form
        /// exists, so the dialog is localized. Otherwise it falls back to the standard
        /// Dialogs.InputQuery. Value carries the initial text in and the answer out.
        /// </summary>
        public static bool mrInputQuery([System.Runtime.InteropServices.In] string ACaption, [System.Runtime.InteropServices.In] string APrompt, ref string Value) {
            LogDetailed(ACaption + " " + APrompt);
            bool result;
            if (ULangue.Units.ULangue.fLangue != null) {
                result = ULangue.Units.ULangue.fLangue.siLang.InputQuery(ACaption, APrompt, ref Value, '\0');
            }
            else {
                result = Dialogs.InputQuery(ACaption, APrompt, ref Value);
            }

            return result;
        }

        /// <summary>
        /// Measures the 52 letters A-Z then a-z in the canvas font. X is the average character
        /// width (total width / 52) and Y the line height. The dialogs below turn these into
        /// Windows-style dialog units, where a horizontal unit is X / 4 and a vertical unit is Y /
        /// 8.
        /// </summary>
        internal static TPoint GetFontCharSize(TCanvas canvas) {
            TPoint result;
            char[] buffer = new char[52];
            int i = 0;
            do {
                buffer[i] = (char)(i + 65);
                i++;
            } while (!(i == 26));
            i = 0;
            do {
                buffer[i + 26] = (char)(i + 97);
                i++;
            } while (!(i == 26));
            TSize size;
            Windows.GetTextExtentPoint(canvas.Handle, new string(buffer, 0, 52), 52, out size);
            result.X = size.cx;
            result.Y = size.cy;
            result.X = result.X / 52;
            return result;
        }

        /// <summary>
        /// Builds a standard input-query layout plus a read-only edit to the right of the prompt
        /// holding aTexteCopier, so that text can be selected and copied into the answer. Value is
        /// updated only when the dialog closes with OK. The form owns every control, so freeing it
        /// releases them all.
        /// </summary>
        public static bool mrInputQueryCopier([System.Runtime.InteropServices.In] string ACaption, [System.Runtime.InteropServices.In] string APrompt, [System.Runtime.InteropServices.In] string aTexteCopier, ref string Value) {
            TForm Form;
            TLabel Prompt;
            TEdit Edit;
            TEdit Edit2;
            TButton Button1;
            TButton Button2;
            TPoint aPoint;
            int ButtonTop;
            int ButtonWidth;
            int ButtonHeight;
            bool result = false;
            LogDetailed(ACaption + " " + APrompt);
            Form = new TForm(Forms.Application);
            try {
                Form.Canvas.Font = Form.Font;
                aPoint = GetFontCharSize(Form.Canvas);
                Form.BorderStyle = TFormBorderStyle.bsDialog;
                Form.Caption = ACaption;
                // With an average width of 7 and a height of 16, ClientWidth is 180 * 7 / 4 = 315
                // pixels, and the prompt sits 16 pixels down and 14 pixels from the left.
                Form.ClientWidth = Windows.MulDiv(180, aPoint.X, 4);
                Form.Position = TPosition.poScreenCenter;
                Prompt = new TLabel(Form);
                Prompt.Parent = Form;
                Prompt.Caption = APrompt;
                Prompt.Left = Windows.MulDiv(8, aPoint.X, 4);
                Prompt.Top = Windows.MulDiv(8, aPoint.Y, 8);
                // MaxWidth with WordWrap lets a long prompt wrap onto several lines. The edit is
                // positioned from Prompt.Height afterwards, so it sits below the wrapped text.
                Prompt.Constraints.MaxWidth = (TConstraintSize)Windows.MulDiv(164, aPoint.X, 4);
                Prompt.WordWrap = true;
                Edit = new TEdit(Form);
                Edit.Parent = Form;
                Edit.Left = Prompt.Left;
                Edit.Top = Prompt.Top + Prompt.Height + 5;
                Edit.Width = Windows.MulDiv(164, aPoint.X, 4);
                Edit.MaxLength = 255;
                Edit.Text = Value;
                Edit.SelectAll();
                Edit2 = new TEdit(Form);
                Edit2.Parent = Form;
                Edit2.Left = Prompt.Left + Prompt.Width + 5;
                Edit2.Top = Prompt.Top - 4;
                Edit2.Width = 80;
                Edit2.Text = aTexteCopier;
                Edit2.Color = TColor.clBtnFace;
                Edit2.ReadOnly = true;
                ButtonTop = Edit.Top + Edit.Height + 15;
                ButtonWidth = Windows.MulDiv(50, aPoint.X, 4);
                ButtonHeight = Windows.MulDiv(14, aPoint.Y, 8);
                Button1 = new TButton(Form);
                Button1.Parent = Form;
                Button1.Caption = mrResourceString.Units.mrResourceString.rs_OK;
                Button1.ModalResult = TModalResult.mrOk;
                Button1.Default = true;
                Button1.SetBounds(Windows.MulDiv(38, aPoint.X, 4), ButtonTop, ButtonWidth, ButtonHeight);
                Button2 = new TButton(Form);
                Button2.Parent = Form;
                Button2.Caption = mrResourceString.Units.mrResourceString.rs_Annuler;
                Button2.ModalResult = TModalResult.mrCancel;
                Button2.Cancel = true;
                // Both buttons share the same top. Default lets Enter confirm with mrOk, and
                // Cancel makes Esc close with mrCancel. The client height is then set from the
                // bottom of the buttons plus a 13-pixel margin.
                Button2.SetBounds(Windows.MulDiv(92, aPoint.X, 4), Edit.Top + Edit.Height + 15, ButtonWidth, ButtonHeight);
                Form.ClientHeight = Button2.Top + Button2.Height + 13;
                if (Form.ShowModal() == (int)TModalResult.mrOk) {
                    Value = Edit.Text;
                    result = true;
                }
            }
            finally {
                Form.Free();
            }

            return result;
        }

        /// <summary>
        /// Same measurement as GetFontCharSize, kept as a separate copy for the password dialog.
        /// </summary>
        internal static TPoint GetPasswordFontCharSize(TCanvas canvas) {
            TPoint result;
            char[] buffer = new char[52];
            int i = 0;
            do {
                buffer[i] = (char)(i + 65);
                i++;
            } while (!(i == 26));
            i = 0;
            do {
                buffer[i + 26] = (char)(i + 97);
                i++;
            } while (!(i == 26));
            TSize size;
            Windows.GetTextExtentPoint(canvas.Handle, new string(buffer, 0, 52), 52, out size);
            result.X = size.cx;
            result.Y = size.cy;
            result.X = result.X / 52;
            return result;
        }

        /// <summary>
        /// Same layout as mrInputQueryCopier without the copy box, with an edit that masks input
        /// with '*'. The typed text goes back in Value only on OK, and MaxLength caps it at 255
        /// characters.
        /// </summary>
        public static bool mrInputQueryPassword([System.Runtime.InteropServices.In] string ACaption, [System.Runtime.InteropServices.In] string APrompt, ref string Value) {
            TForm Form;
            TLabel Prompt;
            TEdit Edit;
            TButton Button1;
            TButton Button2;
            TPoint aPoint;
            int ButtonTop;
            int ButtonWidth;
            int ButtonHeight;
            bool result = false;
            LogDetailed(ACaption + " " + APrompt);
            Form = new TForm(Forms.Application);
            try {
                Form.Canvas.Font = Form.Font;
                aPoint = GetPasswordFontCharSize(Form.Canvas);
                Form.BorderStyle = TFormBorderStyle.bsDialog;
                Form.Caption = ACaption;
                Form.ClientWidth = Windows.MulDiv(180, aPoint.X, 4);
                Form.Position = TPosition.poScreenCenter;
                Prompt = new TLabel(Form);
                Prompt.Parent = Form;
                Prompt.Caption = APrompt;
                Prompt.Left = Windows.MulDiv(8, aPoint.X, 4);
                Prompt.Top = Windows.MulDiv(8, aPoint.Y, 8);
                Prompt.Constraints.MaxWidth = (TConstraintSize)Windows.MulDiv(164, aPoint.X, 4);
                Prompt.WordWrap = true;
                Edit = new TEdit(Form);
                Edit.PasswordChar = '*';
                Edit.Parent = Form;
                Edit.Left = Prompt.Left;
                Edit.Top = Prompt.Top + Prompt.Height + 5;
                Edit.Width = Windows.MulDiv(164, aPoint.X, 4);
                Edit.MaxLength = 255;
                Edit.Text = Value;
                Edit.SelectAll();
                ButtonTop = Edit.Top + Edit.Height + 15;
                ButtonWidth = Windows.MulDiv(50, aPoint.X, 4);
                ButtonHeight = Windows.MulDiv(14, aPoint.Y, 8);
                Button1 = new TButton(Form);
                Button1.Parent = Form;
                Button1.Caption = mrResourceString.Units.mrResourceString.rs_OK;
                Button1.ModalResult = TModalResult.mrOk;
                Button1.Default = true;
                Button1.SetBounds(Windows.MulDiv(38, aPoint.X, 4), ButtonTop, ButtonWidth, ButtonHeight);
                Button2 = new TButton(Form);
                Button2.Parent = Form;
                Button2.Caption = mrResourceString.Units.mrResourceString.rs_Annuler;
                Button2.ModalResult = TModalResult.mrCancel;
                Button2.Cancel = true;
                Button2.SetBounds(Windows.MulDiv(92, aPoint.X, 4), Edit.Top + Edit.Height + 15, ButtonWidth, ButtonHeight);
                Form.ClientHeight = Button2.Top + Button2.Height + 13;
                if (Form.ShowModal() == (int)TModalResult.mrOk) {
                    Value = Edit.Text;
                    result = true;
                }
            }
            finally {
                Form.Free();
            }

            return result;
        }

        /// <summary>
        /// Logs Msg through Journal without showing a window, and answers mrYes when the button set
        /// contains mbYes, otherwise mrOk. DlgType and HelpCtx do not affect the result.
        /// </summary>
        public static int mrMessageDlg([System.Runtime.InteropServices.In] string Msg, TMsgDlgType DlgType = TMsgDlgType.mtInformation, TMsgDlgButtons Buttons = TMsgDlgButtons.mbOK, int HelpCtx = 0) {
            int result;
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                result = (int)TModalResult.mrYes;
            }
            else {
                result = (int)TModalResult.mrOk;
            }

            Journal(Msg);
            return result;
        }

        /// <summary>
        /// Same answer rule as the first overload; IsChecked is left as passed in.
        /// </summary>
        public static int mrMessageDlg([System.Runtime.InteropServices.In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, [System.Runtime.InteropServices.In] string TexteCheck, ref bool IsChecked) {
            int result;
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                result = (int)TModalResult.mrYes;
            }
            else {
                result = (int)TModalResult.mrOk;
            }

            Journal(Msg);
            return result;
        }

        /// <summary>
        /// Detail texts equal to the values looked up for SInvalidFilename, SActiveTrans and
        /// SDataSetOpen are replaced with rs_FichierIntrouvable, rs_TransactionDejaActive and
        /// rs_SQLSourceDataSetOpen. The message and the detail are then logged as two separate
        /// journal lines, each prefixed with its resource label.
        /// </summary>
        public static int mrMessageDlg([System.Runtime.InteropServices.In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, [System.Runtime.InteropServices.In] string aTexteDetail, string aLienVersFAQ = "") {
            if (aTexteDetail == Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Delphi.Units.System), "Borland.Delphi.System:SInvalidFilename")) {
                aTexteDetail = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FichierIntrouvable, new object[] { "" });
            }
            else {
                if (aTexteDetail == Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.SqlConst), "Borland.Vcl.SqlConst:SActiveTrans")) {
                    aTexteDetail = mrResourceString.Units.mrResourceString.rs_TransactionDejaActive;
                }
                else {
                    if (aTexteDetail == Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts), "Borland.Vcl.DBConsts:SDataSetOpen")) {
                        aTexteDetail = mrResourceString.Units.mrResourceString.rs_SQLSourceDataSetOpen;
                    }
                }
            }

            int result;
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                result = (int)TModalResult.mrYes;
            }
            else {
                result = (int)TModalResult.mrOk;
            }

            Journal(mrResourceString.Units.mrResourceString.rs_Message + " : " + Msg);
            Journal(mrResourceString.Units.mrResourceString.rs_Detail + " : " + aTexteDetail);
            return result;
        }

        /// <summary>
        /// The custom captions aYes, aNo and aCancel do not change the answer: after Msg is logged,
        /// mbYes in Buttons gives mrYes and anything else gives mrOk.
        /// </summary>
        public static int mrMessageDlg_Bouton([System.Runtime.InteropServices.In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, [System.Runtime.InteropServices.In] string aYes, [System.Runtime.InteropServices.In] string aNo, [System.Runtime.InteropServices.In] string aCancel) {
            int result;
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                result = (int)TModalResult.mrYes;
            }
            else {
                result = (int)TModalResult.mrOk;
            }

            Journal(Msg);
            return result;
        }

        public static int mrMessageDlg_Bouton([System.Runtime.InteropServices.In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, [System.Runtime.InteropServices.In] string aYes, [System.Runtime.InteropServices.In] string aNo, [System.Runtime.InteropServices.In] string TexteCheck, ref bool IsChecked) {
            int result;
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                result = (int)TModalResult.mrYes;
            }
            else {
                result = (int)TModalResult.mrOk;
            }

            Journal(Msg);
            return result;
        }

        /// <summary>
        /// Returns mrOk after logging the message.
        /// </summary>
        public static int mrMessageDlg_Timer([System.Runtime.InteropServices.In] string Msg) {
            int result = (int)TModalResult.mrOk;
            Journal(Msg);
            return result;
        }

        public static bool mrShellExecuteWait(string aFileName, string aParams) {
            bool result = default;
            return result;
        }

        /// <summary>
        /// With GLOBAL_JOURNAL set, the message only goes to the journal. Otherwise it is shown
        /// when GLOBAL_TEST is set or the caller forces it, except in the server product. The
        /// localized ShowMessage is used when the language form exists and its language-data
        /// component has an owner; otherwise Dialogs.ShowMessage is used.
        /// </summary>
        public static void mrShowMessageTest([System.Runtime.InteropServices.In] string Msg, bool aIsForcerAffichage = false) {
            if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL) {
                Journal(Msg);
            }
            else {
                if (mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pServer && (mrConstante.Units.mrConstante.GLOBAL_TEST || aIsForcerAffichage)) {
                    LogDetailed(Msg);
                    if (ULangue.Units.ULangue.fLangue != null && TComponentHelper.get_Owner(ULangue.Units.ULangue.fLangue.sildLangue) != null) {
                        ULangue.Units.ULangue.fLangue.siLang.ShowMessage(Msg);
                    }
                    else {
                        Dialogs.ShowMessage(Msg);
                    }
                }
            }
        }

        /// <summary>
        /// BoolToStr with UseBoolStrs true shows the True/False words rather than -1/0.
        /// </summary>
        public static void mrShowMessageTest([System.Runtime.InteropServices.In] bool Msg, bool aIsForcerAffichage = false) {
            mrShowMessageTest(SysUtils.BoolToStr(Msg, true), aIsForcerAffichage);
        }

        public static void mrShowMessageTest([System.Runtime.InteropServices.In] int Msg, bool aIsForcerAffichage = false) {
            mrShowMessageTest(SysUtils.IntToStr(Msg), aIsForcerAffichage);
        }

        /// <summary>
        /// Exact match only: surrounding spaces or any lower-case letter mean the word is not
        /// found.
        /// </summary>
        public static bool IsMotCleSQL(string aNomSQL) {
            bool result = Array.IndexOf(MotsClesSQL, aNomSQL) >= 0;
            return result;
        }

        /// <summary>
        /// Rejects a name containing any of \ / : * ? " &lt; &gt; |, the characters Windows forbids
        /// in file names, after telling the user through mrMessageDlg. An empty name passes.
        /// </summary>
        public static bool IsNomFichierAutorise(string s) {
            bool result = true;
            if (Borland.Delphi.Units.System.Pos("\\", s) != 0 || Borland.Delphi.Units.System.Pos("/", s) != 0 || Borland.Delphi.Units.System.Pos(":", s) != 0 || Borland.Delphi.Units.System.Pos("*", s) != 0 || Borland.Delphi.Units.System.Pos("?", s) != 0 || Borland.Delphi.Units.System.Pos("\"", s) != 0 || Borland.Delphi.Units.System.Pos("<", s) != 0 || Borland.Delphi.Units.System.Pos(">", s) != 0 || Borland.Delphi.Units.System.Pos("|", s) != 0) {
                mrMessageDlg(mrResourceString.Units.mrResourceString.rs_CaractereInterdit, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Looks for an exact argument, ignoring letter case, among arguments 1 to ParamCount; the
        /// program path at index 0 is never tested.
        /// </summary>
        public static bool IsParamStr(string param) {
            bool result = false;
            for (int i = 1; i <= Borland.Delphi.Units.System.ParamCount(); i++) {
                if (SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(i), param)) {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the first argument that starts with param, ignoring case, and returns in finitpar
        /// that argument with the first occurrence of param removed. With param "/lang=", the
        /// argument "/LANG=fr" gives "fr". Without a match, the result is false and finitpar is
        /// empty.
        /// </summary>
        public static bool IsParamStrCommencePar(string param, out string finitpar) {
            bool result = false;
            finitpar = "";
            for (int i = 1; i <= Borland.Delphi.Units.System.ParamCount(); i++) {
                if (SysUtils.SameText(StrUtils.LeftStr(Borland.Delphi.Units.System.ParamStr(i), param?.Length ?? 0), param)) {
                    result = true;
                    finitpar = SysUtils.StringReplace(Borland.Delphi.Units.System.ParamStr(i), param, "", TReplaceFlags.rfIgnoreCase);
                    break;
                }
            }

            return result;
        }

        public static bool IsProcessusActifByPID(uint aPID, bool aKillerProcessus) {
            bool result = default;
            return result;
        }

        public static bool IsProcessusActif(string aNomProcessus, bool aKillerProcessus) {
            bool result = default;
            return result;
        }

        /// <summary>
        /// Only ASCII letters and underscore count; accented letters and digits do not, which is
        /// why DebutDeMot stops on digits.
        /// </summary>
        public static bool IsValidChar([System.Runtime.InteropServices.In] char c) {
            bool result = Borland.Delphi.Units.System.Pos(c.ToString(), "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_") != 0;
            return result;
        }

        public static bool IsValidCharAvecNombre([System.Runtime.InteropServices.In] char c) {
            bool result = Borland.Delphi.Units.System.Pos(c.ToString(), "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_0123456789") != 0;
            return result;
        }

        /// <summary>
        /// Picks the translated label for the aggregation from the project's i18n entries, in
        /// language aLangue. aDefaut uses the Total entry, and aAucune returns null. aProjet must
        /// be a TmrProjet, or the cast throws InvalidCastException.
        /// </summary>
        public static string NomSousTotal(mrConstante.TAgregationType aAgregation, mrComponent.TmrComponent aProjet, bool aIsLangueActive, mrComponent.TmrLangue aLangue) {
            string result = default;
            switch (aAgregation) {
                case mrConstante.TAgregationType.aSomme:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nSomme].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMoyenne:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMoyenne].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aNombreDe:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDe].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aNombreDeSansDoublon:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDeSsDoublon].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMaximum:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMaximum].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMinimum:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMinimum].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aDefaut:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nTotal].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aAucune:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same mapping as NomSousTotal; both must change together for subtotal and total labels to
        /// stay alike.
        /// </summary>
        public static string NomTotal(mrConstante.TAgregationType aAgregation, mrComponent.TmrComponent aProjet, bool aIsLangueActive, mrComponent.TmrLangue aLangue) {
            string result = default;
            switch (aAgregation) {
                case mrConstante.TAgregationType.aSomme:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nSomme].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMoyenne:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMoyenne].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aNombreDe:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDe].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aNombreDeSansDoublon:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nNombreDeSsDoublon].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMaximum:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMaximum].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aMinimum:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nMinimum].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aDefaut:
                    result = ((mrProjet.TmrProjet)aProjet)[mrConstante.TI18NType.i18nTotal].GetLibelle(aLangue);
                    break;
                case mrConstante.TAgregationType.aAucune:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps each sort mode to its localized label; a value outside the six listed returns null.
        /// </summary>
        public static string NomTri(mrConstante.TTriType aTri) {
            string result = default;
            switch (aTri) {
                case mrConstante.TTriType.tAucun:
                    result = mrResourceString.Units.mrResourceString.rs_Aucun;
                    break;
                case mrConstante.TTriType.tCroissant:
                    result = mrResourceString.Units.mrResourceString.rs_Croissant;
                    break;
                case mrConstante.TTriType.tDecroissant:
                    result = mrResourceString.Units.mrResourceString.rs_Decroissant;
                    break;
                case mrConstante.TTriType.tFixeSansAjout:
                    result = mrResourceString.Units.mrResourceString.rs_FixeSansAjout;
                    break;
                case mrConstante.TTriType.tFixeAjoutDebut:
                    result = mrResourceString.Units.mrResourceString.rs_FixeAjoutDebut;
                    break;
                case mrConstante.TTriType.tFixeAjoutFin:
                    result = mrResourceString.Units.mrResourceString.rs_FixeAjoutFin;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Removes every carriage return, line feed and tab without inserting spaces, so "a", CR,
        /// LF, "b" becomes "ab".
        /// </summary>
        public static string OterDiese(string aTexte) {
            aTexte = SysUtils.StringReplace(aTexte, "\r", "", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            aTexte = SysUtils.StringReplace(aTexte, "\n", "", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            aTexte = SysUtils.StringReplace(aTexte, "\t", "", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            string result = aTexte;
            return result;
        }

        /// <summary>
        /// Removes spaces from a formula, except inside double-quoted strings, inside [...] cell
        /// references and directly after the word distinct. The scan runs from the last character
        /// to the first, so deleting a character never shifts the positions still to visit.
        /// Example: "a + b" becomes "a+b". In "count(distinct x)", the space at position 15 follows
        /// "distinct" and is kept.
        /// </summary>
        public static string OterEspaceFormule(string aTexte) {
            string result;

            // DoubleQuote found outside ...
            // if true, blanks must not be deleted.
            bool found;
            bool inFormuleDeCell = false;
            found = false;
            // used to figure out if we are
            // searching within a string constant.
            for (int j = (aTexte?.Length ?? 0); j >= 1; j--) {
                if (!found) {
                    // detecte [] dans formule
                    if (aTexte[j - 1] == ']') {
                        // Scanning backward meets ']' before its '[', so ']' opens the protected
                        // region and '[' closes it. Brackets are not tracked while inside quotes.
                        inFormuleDeCell = true;
                    }

                    if (aTexte[j - 1] == '[') {
                        inFormuleDeCell = false;
                    }
                }

                if (inFormuleDeCell == false) {
                    if (aTexte[j - 1] == '"') {
                        found = !found;
                    }
                    // if double quote is encountered.
                    // found is complemented.
                    // the next instructions are used to
                    // check for blank and also to take corrective
                    // action. (that is delete blank)
                    if (found == false) {
                        if (aTexte[j - 1] == ' ') {
                            // The eight characters before the space are compared with "distinct".
                            // A space before position 14 is always removed, so "distinct x" at the
                            // very start becomes "distinctx".
                            if (j < 14 || StrUtils.MidStr(SysUtils.LowerCase(aTexte), j - 8, 8) != "distinct") {
                                // if blank encountered
                                // and (found=false)
                                // it is outside of a string constant.
                                // Thus deletion is needed here.
                                aTexte = StrUtils.LeftStr(aTexte, j - 1) + StrUtils.RightStr(aTexte, (aTexte?.Length ?? 0) - j);
                            }
                        }
                    }
                }
            }

            result = aTexte;
            return result;
        }

        public static unsafe void OverwriteProcedure(void* OldProcedure, void* NewProcedure) {
        }

        /// <summary>
        /// Returns the 1-based position of the Compteur-th occurrence of c at parenthesis depth
        /// NbreParentheseInterne, scanning from aOffSet, or -1 when there is none. Matches inside
        /// single- or double-quoted text or inside [...] references are skipped. Example: in
        /// "f(a,b),c", a search for ',' at depth 0 skips the comma at 4, which is at depth 1, and
        /// returns 7; at depth 1 it returns 4.
        /// </summary>
        public static int PositionCaractere(string aTexte, char c, int Compteur, int NbreParentheseInterne = 0, int aOffSet = 1) {
            bool guillemet, apostrophe, bCrochetDedans;
            int NombreCompteur = 0;
            int NbreParenthese = 0;
            bCrochetDedans = false;
            guillemet = false;
            apostrophe = false;
            for (int i = aOffSet; i <= (aTexte?.Length ?? 0); i++) {
                // When c is '[' itself, the bracket is counted as a match instead of opening a
                // protected region.
                if ((guillemet == false) && (apostrophe == false) && (aTexte[i - 1] == '[')) {
                    if (c != '[') {
                        bCrochetDedans = true;
                    }
                    else {
                        NombreCompteur += 1;
                        if (NombreCompteur == Compteur) {
                            return i;
                        }
                    }
                }

                if (bCrochetDedans && aTexte[i - 1] == ']') {
                    if (c != ']') {
                        bCrochetDedans = false;
                    }
                    else {
                        NombreCompteur += 1;
                        if (NombreCompteur == Compteur) {
                            return i;
                        }
                    }
                }

                if (bCrochetDedans == false) {
                    // A quote toggles only when the other kind of quote is not open, so an
                    // apostrophe inside "..." is plain text. When c is the quote character, it
                    // never toggles and is counted like any other match.
                    if ((apostrophe == false) && (aTexte[i - 1] == '"') && (c != '"')) {
                        guillemet = !guillemet;
                    }

                    if ((guillemet == false) && (aTexte[i - 1] == '\'') && (c != '\'')) {
                        apostrophe = !apostrophe;
                    }

                    if (guillemet == false && apostrophe == false) {
                        // The match is tested before the depth changes. Searching for '(' at depth
                        // 0 therefore finds an opening parenthesis at the outer level, and ')' is
                        // counted at the inner depth it closes.
                        if ((aTexte[i - 1] == c) && (NbreParenthese == NbreParentheseInterne)) {
                            NombreCompteur += 1;
                            if (NombreCompteur == Compteur) {
                                return i;
                            }
                        }

                        if (aTexte[i - 1] == '(') {
                            NbreParenthese += 1;
                        }

                        if (aTexte[i - 1] == ')') {
                            NbreParenthese -= 1;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Variant that matches either c1 or c2. It always starts at position 1, tracks only double
        /// quotes, and always treats [...] as protected, whatever the searched characters are.
        /// </summary>
        public static int PositionCaractere(string aTexte, char c1, char c2, int Compteur, int NbreParentheseInterne = 0) {
            bool guillemet, bCrochetDedans;
            int NombreCompteur = 0;
            int NbreParenthese = 0;
            bCrochetDedans = false;
            guillemet = false;
            for (int i = 1; i <= (aTexte?.Length ?? 0); i++) {
                if ((guillemet == false) && (aTexte[i - 1] == '[')) {
                    bCrochetDedans = true;
                }

                if (bCrochetDedans && aTexte[i - 1] == ']') {
                    bCrochetDedans = false;
                }

                if (bCrochetDedans == false) {
                    if ((aTexte[i - 1] == '"') && (c1 != '"') && (c2 != '"')) {
                        guillemet = !guillemet;
                    }

                    if (guillemet == false) {
                        if (aTexte[i - 1] == c1 || aTexte[i - 1] == c2) {
                            if (NbreParenthese == NbreParentheseInterne) {
                                NombreCompteur += 1;
                                if (NombreCompteur == Compteur) {
                                    return i;
                                }
                            }
                        }

                        if (aTexte[i - 1] == '(') {
                            NbreParenthese += 1;
                        }

                        if (aTexte[i - 1] == ')') {
                            NbreParenthese -= 1;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Places the control 6 pixels right of its label and stretches it to 9 pixels short of the
        /// parent's width. Label Left 8 and Width 60 in a 300-pixel parent give Left 74 and Width
        /// 217. The control must have a parent.
        /// </summary>
        public static void RedimensionnerComposant(TControl aComposant, TLabel aLabel) {
            aComposant.Left = aLabel.Left + aLabel.Width + 6;
            aComposant.Width = aComposant.Parent.Width - aComposant.Left - 9;
        }

        /// <summary>
        /// Combines DebutDeMot and FinDeMot: in "ab cd" at Position 5, Debut is 3 and Fin is 5, so
        /// MidStr from 4 for 2 characters returns "cd".
        /// </summary>
        public static string RecupererMot(string Texte, int Position) {
            int Debut = DebutDeMot(Texte, Position);
            int Fin = FinDeMot(Texte, Position);
            string result = StrUtils.MidStr(Texte, Debut + 1, Fin - Debut);
            return result;
        }

        /// <summary>
        /// Replaces the list with the local addresses reported by Indy's global stack, in the
        /// stack's order.
        /// </summary>
        public static void RemplirIPList(TStrings aList) {
            aList.Clear();
            for (int i = 0; i <= IdStack.Units.IdStack.GStack.LocalAddresses.Count - 1; i++) {
                aList.Add(IdStack.Units.IdStack.GStack.LocalAddresses[i]);
            }
        }

        public static void RemplirLecteurUSBList(TStringList aListe, bool aIsRemovable, bool aIsRemote) {
        }

        public static void RemplirUserSessionList_TropLent(TStrings aList) {
        }

        /// <summary>
        /// Walks the component tree owned by aComposant, depth first. Each directly owned control
        /// whose HelpContext equals the typed number is reported as Owner.Name through
        /// mrMessageDlg, then each owned component is searched the same way. The number is parsed
        /// again for every control, so non-numeric input raises on the first control met.
        /// </summary>
        internal static void ShowHelpContextMatches([System.Runtime.InteropServices.In] ref NumberHolder a, System.ComponentModel.Component aComposant) {
            int i;
            for (i = 0; i <= TComponentHelper.get_ComponentCount(aComposant) - 1; i++) {
                System.ComponentModel.Component composant = TComponentHelper.get_Components(aComposant, i);
                if (composant is TControl && (int)((TControl)composant).HelpContext == SysUtils.StrToInt(a.sNb)) {
                    mrMessageDlg(TComponentHelper.get_Name(aComposant) + "." + TComponentHelper.get_Name(composant), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                }
            }

            for (i = 0; i <= TComponentHelper.get_ComponentCount(aComposant) - 1; i++) {
                ShowHelpContextMatches(ref a, TComponentHelper.get_Components(aComposant, i));
            }
        }

        /// <summary>
        /// Asks for a help-context number and starts the search from the application object, the
        /// owner of forms created with it.
        /// </summary>
        public static void RetrouverHelpContext() {
            NumberHolder a = default;
            if (Dialogs.InputQuery("Choix de l'HelpContext", "Quel numéro d'HelpContext ? ", ref a.sNb) == true) {
                ShowHelpContextMatches(ref a, Forms.Application);
            }
        }

        /// <summary>
        /// A save failure shows a read-only-file message plus the raw error through
        /// mrShowMessageTest, and returns false instead of raising.
        /// </summary>
        public static bool SauverXMLDocument(TXMLDocument aXMLDocument, string aFichier) {
            bool result;
            try {
                aXMLDocument.SaveToFile(aFichier);
                result = true;
            }
            catch (Exception e) {
                result = false;
                mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FichierLectureSeule, new object[] { aFichier }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                mrShowMessageTest(e.Message, false);
            }

            return result;
        }

        /// <summary>
        /// Stores "1" or "0" under HKEY_CURRENT_USER first, then tries the same value under
        /// HKEY_LOCAL_MACHINE. Errors in the machine-wide write are ignored, so a user without
        /// rights there still keeps the per-user setting, which GetIsDisplayWire reads first.
        /// </summary>
        public static void SetIsDisplayWire(bool isDisplay) {
            TRegistry aRegistry = new TRegistry();
            string s = GetKeyParametre() + "\\" + mrConstante.Units.mrConstante.cCleIsDisplayWire;
            aRegistry.RootKey = Windows.HKEY_CURRENT_USER;
            aRegistry.OpenKey(GetKeyParametre(), true);
            if (isDisplay) {
                aRegistry.WriteString(mrConstante.Units.mrConstante.cCleIsDisplayWire, "1");
            }
            else {
                aRegistry.WriteString(mrConstante.Units.mrConstante.cCleIsDisplayWire, "0");
            }

            aRegistry.CloseKey();
            try {
                aRegistry.RootKey = Windows.HKEY_LOCAL_MACHINE;
                aRegistry.OpenKey(GetKeyParametre(), true);
                if (isDisplay) {
                    aRegistry.WriteString(mrConstante.Units.mrConstante.cCleIsDisplayWire, "1");
                }
                else {
                    aRegistry.WriteString(mrConstante.Units.mrConstante.cCleIsDisplayWire, "0");
                }

                aRegistry.CloseKey();
            }
            catch (Exception) {
            }

            aRegistry.Free();
        }

        /// <summary>
        /// Adds or removes the program's entry in two Run keys independently: the machine's,
        /// following aIsTousUtilisateur, and the current user's, following aIsUtilisateurUnique.
        /// The value name is the executable name without its extension; the data is the quoted path
        /// plus an optional argument. C:\App\Tool.exe with "/min" writes "C:\App\Tool.exe" /min
        /// under the name Tool. OpenKey is called without create, so a missing Run key is skipped.
        /// </summary>
        public static void SetIsLancerDemarrageWindows(bool aIsTousUtilisateur, bool aIsUtilisateurUnique, string aParametre) {
            TRegistry reg = new TRegistry();
            try {
                reg.RootKey = Windows.HKEY_LOCAL_MACHINE;
                if (reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false)) {
                    if (aIsTousUtilisateur) {
                        reg.WriteString(DonnerFichierSansExtension(Forms.Application.ExeName), "\"" + Forms.Application.ExeName + "\"" + StrUtils.IfThen(!string.IsNullOrEmpty(aParametre), " " + aParametre, ""));
                    }
                    else if (reg.ValueExists(DonnerFichierSansExtension(Forms.Application.ExeName))) {
                        reg.DeleteValue(DonnerFichierSansExtension(Forms.Application.ExeName));
                    }

                    reg.CloseKey();
                }

                reg.RootKey = Windows.HKEY_CURRENT_USER;
                if (reg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", false)) {
                    if (aIsUtilisateurUnique) {
                        reg.WriteString(DonnerFichierSansExtension(Forms.Application.ExeName), "\"" + Forms.Application.ExeName + "\"" + StrUtils.IfThen(!string.IsNullOrEmpty(aParametre), " " + aParametre, ""));
                    }
                    else if (reg.ValueExists(DonnerFichierSansExtension(Forms.Application.ExeName))) {
                        reg.DeleteValue(DonnerFichierSansExtension(Forms.Application.ExeName));
                    }

                    reg.CloseKey();
                }
            }
            finally {
                reg.Free();
            }
        }

        public static string SiShortCutToText(TShortCut ShortCut) {
            string result = default;
            return result;
        }

        /// <summary>
        /// Tries the global format first. On failure, it replaces the first '.' and then the first
        /// ',' with the current decimal separator and tries again, so "3.5" is accepted under a
        /// comma locale. A second failure raises, as with thousands separators in "1,234.5".
        /// </summary>
        public static double StrToFloatHelper(string aTexte) {
            double result;
            try {
                result = SysUtils.StrToFloat(aTexte);
            }
            catch (Exception) {
                result = SysUtils.StrToFloat(SysUtils.StringReplace(SysUtils.StringReplace(aTexte, ".", SysUtils.DecimalSeparator, default(TReplaceFlags)), ",", SysUtils.DecimalSeparator, default(TReplaceFlags)));
            }

            return result;
        }

        public static bool SupprimerFichier(string aFichier, bool aIsDansCorbeille) {
            bool result = default;
            return result;
        }

        /// <summary>
        /// Empties aRepertoire recursively and optionally removes it. The path must end with a
        /// backslash, because "*.*" is appended directly. Subdirectories other than . and .. go
        /// through the recursive call, which removes them too. Each file has its archive bit set
        /// and read-only bit cleared before SupprimerFichier is called with the same recycle-bin
        /// flag. The result reflects only the removal of the root, and is true when the root is
        /// kept.
        /// </summary>
        public static bool SupprimerRepertoire(string aRepertoire, bool aIsDansCorbeille, bool aIsSupprimerRepertoireRacine) {
            bool result;
            aRepertoire = aRepertoire + "*.*";
            TSearchRec SearchRec = default;
            int sr;
            sr = SysUtils.FindFirst(aRepertoire, SysUtils.faAnyFile, ref SearchRec);
            while (sr == 0) {
                string aFic = mrExtractFilePath(aRepertoire) + SearchRec.Name;
                if ((SearchRec.Attr & SysUtils.faDirectory) == SysUtils.faDirectory) {
                    if (SearchRec.Name != "" && SearchRec.Name != "." && SearchRec.Name != "..") {
                        SupprimerRepertoire(aFic + "\\", aIsDansCorbeille, true);
                    }
                }
                else {
                    if ((SearchRec.Attr & SysUtils.faArchive) != SysUtils.faArchive) {
                        SysUtils.FileSetAttr(aFic, SearchRec.Attr + SysUtils.faArchive);
                    }

                    if ((SearchRec.Attr & SysUtils.faReadOnly) == SysUtils.faReadOnly) {
                        SysUtils.FileSetAttr(aFic, SearchRec.Attr - SysUtils.faReadOnly);
                    }

                    SupprimerFichier(aFic, aIsDansCorbeille);
                }

                sr = SysUtils.FindNext(ref SearchRec);
            }

            SysUtils.FindClose(ref SearchRec);
            if (aIsSupprimerRepertoireRacine) {
                // mrExtractFileDir turns C:\x\*.* into C:\x, the folder itself, which is removed
                // after FindClose has released the search.
                result = SysUtils.RemoveDir(mrExtractFileDir(aRepertoire), false);
            }
            else {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Makes an identifier. It upper-cases the name, keeps only the first NbMax characters when
        /// NbMax is not 0, and replaces every character outside A-Z and 0-9 with '_' one for one,
        /// so the length is unchanged. "Prix unitaire (HT)" gives "PRIX_UNITAIRE__HT_".
        /// </summary>
        public static string Syntaxer(string Nom, int NbMax = 0) {
            string result;
            if (NbMax != 0) {
                result = SysUtils.UpperCase(StrUtils.LeftStr(Nom, NbMax));
            }
            else {
                result = SysUtils.UpperCase(Nom);
            }

            for (int i = 1; i <= (result?.Length ?? 0); i++) {
                if (result[i - 1] < 'A' || result[i - 1] > 'Z') {
                    if (result[i - 1] < '0' || result[i - 1] > '9') {
                        result = result.Substring(0, i - 1) + "_" + result.Substring(i);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fills a 260-character buffer (MAX_PATH) with the system directory; GetPathSysProfile
        /// appends cPathSysProfile to it directly.
        /// </summary>
        public static string SystemDir() {
            StringBuilder buffer = new StringBuilder(260);
            Windows.GetSystemDirectory(buffer, 260u);
            string result = buffer.ToString();
            return result;
        }

        /// <summary>
        /// Returns the selected nodes, in Items order, in an array sized from SelectionCount; a
        /// negative count is treated as 0.
        /// </summary>
        public static TTreeNode[] TreeViewNodeArray(TTreeView atv) {
            int j = 0;
            int taille = (int)atv.SelectionCount;
            if (taille < 0) {
                taille = 0;
            }

            TTreeNode[] Selected = new TTreeNode[taille];
            for (int i = 0; i <= atv.Items.Count - 1; i++) {
                if (atv.Items[i].Selected) {
                    Selected[j] = atv.Items[i];
                    j += 1;
                }
            }

            return Selected;
        }

        /// <summary>
        /// Shakes the form: for each k from 0 to aDuree, it makes 51 random steps of k pixels up or
        /// down and left or right. The default of 50 therefore makes 51 x 51 = 2601 moves of
        /// growing amplitude. The saved position is restored at the end, so the form ends where it
        /// started.
        /// </summary>
        public static void Wizz(TForm aForm, int aDuree = 50) {
            int i, k;
            int vTop;
            int vLeft;
            vTop = aForm.Top;
            vLeft = aForm.Left;
            for (k = 0; k <= aDuree; k++) {
                i = 51;
                do {
                    if (Borland.Delphi.Units.System.Random() > 0.5f) {
                        aForm.Top = aForm.Top + k;
                    }
                    else {
                        aForm.Top = aForm.Top - k;
                    }

                    if (Borland.Delphi.Units.System.Random() > 0.5f) {
                        aForm.Left = aForm.Left + k;
                    }
                    else {
                        aForm.Left = aForm.Left - k;
                    }

                    i -= 1;
                }
                while (!(i == 0));
            }

            aForm.Top = vTop;
            aForm.Left = vLeft;
        }

        /// <summary>
        /// Owner-draw handler. Unselected rows alternate their background: odd indexes get clWindow
        /// and even ones a fixed colour. Selected rows keep the brush the control prepared. With an
        /// image list, the image is centred vertically and the text starts 6 pixels after it; a
        /// 20-pixel row with 16-pixel images gives a 2-pixel top offset.
        /// </summary>
        public static void ZebrerList(TCustomListBox aListBox, int aIndex, TRect aRect, TOwnerDrawState aState, TImageList aImageList, int aIndexImage) {
            if ((aState & TOwnerDrawState.odSelected) == 0) {
                if (aIndex % 2 != 0) {
                    aListBox.Canvas.Brush.Color = TColor.clWindow;
                }
                else {
                    aListBox.Canvas.Brush.Color = (TColor)0xA7E8DD;
                }
            }

            aListBox.Canvas.FillRect(aRect);
            if (aImageList != null) {
                int x = ((aRect.Bottom - aRect.Top) - aImageList.Height) / 2;
                aListBox.Canvas.TextOut(aRect.Left + aImageList.Width + 6, aRect.Top, aListBox.Items[aIndex] + "\0");
                aImageList.Draw(aListBox.Canvas, aRect.Left + 2, aRect.Top + x, aIndexImage, true);
            }
            else {
                aListBox.Canvas.TextOut(aRect.Left + 2, aRect.Top, aListBox.Items[aIndex] + "\0");
            }
        }

        public static string CreerFichierTemporaire([System.Runtime.InteropServices.In] string aPrefix = "TMP") {
            string result = default;
            return result;
        }

        /// <summary>
        /// Joins the Path value found for excel.exe with the file name; when nothing is registered,
        /// the result is just "excel.exe".
        /// </summary>
        public static string GetExcelExePathFromWindowsPath() {
            string result = GetExePathFromWindowsPath("excel.exe") + "excel.exe";
            return result;
        }

        /// <summary>
        /// Reads the Path value of key cCleRegWindowsPath + aApplicationName under
        /// HKEY_LOCAL_MACHINE; a missing key or value gives "".
        /// </summary>
        public static string GetExePathFromWindowsPath([System.Runtime.InteropServices.In] string aApplicationName) {
            string result = "";
            TRegistry registryWindowsPath = new TRegistry();
            try {
                registryWindowsPath.RootKey = Windows.HKEY_LOCAL_MACHINE;
                registryWindowsPath.Access = Windows.KEY_READ;
                if (registryWindowsPath.OpenKeyReadOnly(mrConstante.Units.mrConstante.cCleRegWindowsPath + aApplicationName)) {
                    if (registryWindowsPath.ValueExists("Path")) {
                        result = registryWindowsPath.ReadString("Path");
                    }
                }
            }
            finally {
                registryWindowsPath.Free();
            }

            return result;
        }

        /// <summary>
        /// The number is cast straight to TDateTime, so it must already be a TDateTime day count.
        /// DateToStr drops the fraction and formats with the global short date format.
        /// </summary>
        public static string ConvertirDateJulianToString(double dateDouble) {
            string result;
            TDateTime aDateTime = (TDateTime)dateDouble;
            result = SysUtils.DateToStr(aDateTime);
            return result;
        }

        public static TEXEVersionData GetEXEVersionData([System.Runtime.InteropServices.In] string aFileName) {
            TEXEVersionData result = default;
            return result;
        }

        /// <summary>
        /// Resets the update flag, the cheat-code counter and the cached machine and session names.
        /// It then fills MyFormatSettings with fixed French conventions: comma decimals,
        /// non-breaking-space thousands, day/month/year dates, times with empty AM/PM strings, euro
        /// currency, and French month and day names. The name arrays are indexed from 0, with
        /// January at 0 and Sunday first among day names.
        /// </summary>
        public static void InitFormatSettings() {
            mrIsMajAuto = false;
            mrCommun_CountCheatCode = 0;
            mrCommun_NomMachine = "";
            mrCommun_NomSessionWindows = "";
            MyFormatSettings.CurrencyFormat = 3;
            MyFormatSettings.NegCurrFormat = 8;
            MyFormatSettings.ThousandSeparator = "\u00A0";
            MyFormatSettings.DecimalSeparator = ",";
            MyFormatSettings.CurrencyDecimals = 2;
            MyFormatSettings.DateSeparator = "/";
            MyFormatSettings.TimeSeparator = ":";
            MyFormatSettings.ListSeparator = ";";
            MyFormatSettings.CurrencyString = "€";
            MyFormatSettings.ShortDateFormat = "dd/MM/yyyy";
            MyFormatSettings.LongDateFormat = "dddd d MMMM yyyy";
            MyFormatSettings.TimeAMString = "";
            MyFormatSettings.TimePMString = "";
            MyFormatSettings.ShortTimeFormat = "hh:mm";
            MyFormatSettings.LongTimeFormat = "hh:mm:ss";
            MyFormatSettings.ShortMonthNames[0] = "janv.";
            MyFormatSettings.ShortMonthNames[1] = "févr.";
            MyFormatSettings.ShortMonthNames[2] = "mars";
            MyFormatSettings.ShortMonthNames[3] = "avr.";
            MyFormatSettings.ShortMonthNames[4] = "mai";
            MyFormatSettings.ShortMonthNames[5] = "juin";
            MyFormatSettings.ShortMonthNames[6] = "juil.";
            MyFormatSettings.ShortMonthNames[7] = "août";
            MyFormatSettings.ShortMonthNames[8] = "sept.";
            MyFormatSettings.ShortMonthNames[9] = "oct.";
            MyFormatSettings.ShortMonthNames[10] = "nov.";
            MyFormatSettings.ShortMonthNames[11] = "déc.";
            MyFormatSettings.LongMonthNames[0] = "janvier";
            MyFormatSettings.LongMonthNames[1] = "février";
            MyFormatSettings.LongMonthNames[2] = "mars";
            MyFormatSettings.LongMonthNames[3] = "avril";
            MyFormatSettings.LongMonthNames[4] = "mai";
            MyFormatSettings.LongMonthNames[5] = "juin";
            MyFormatSettings.LongMonthNames[6] = "juillet";
            MyFormatSettings.LongMonthNames[7] = "août";
            MyFormatSettings.LongMonthNames[8] = "septembre";
            MyFormatSettings.LongMonthNames[9] = "octobre";
            MyFormatSettings.LongMonthNames[10] = "novembre";
            MyFormatSettings.LongMonthNames[11] = "décembre";
            MyFormatSettings.ShortDayNames[0] = "dim.";
            MyFormatSettings.ShortDayNames[1] = "lun.";
            MyFormatSettings.ShortDayNames[2] = "mar.";
            MyFormatSettings.ShortDayNames[3] = "mer.";
            MyFormatSettings.ShortDayNames[4] = "jeu.";
            MyFormatSettings.ShortDayNames[5] = "ven.";
            MyFormatSettings.ShortDayNames[6] = "sam.";
            MyFormatSettings.LongDayNames[0] = "dimanche";
            MyFormatSettings.LongDayNames[1] = "lundi";
            MyFormatSettings.LongDayNames[2] = "mardi";
            MyFormatSettings.LongDayNames[3] = "mercredi";
            MyFormatSettings.LongDayNames[4] = "jeudi";
            MyFormatSettings.LongDayNames[5] = "vendredi";
            MyFormatSettings.LongDayNames[6] = "samedi";
            // Two-digit years are read within a 50-year window, so the century chosen for a year
            // like "30" depends on the current date.
            MyFormatSettings.TwoDigitYearCenturyWindow = 50;
        }
    }
}
