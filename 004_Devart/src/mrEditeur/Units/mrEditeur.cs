/*
 * Maps the one selected product edition, held in a static field, to its per-edition strings and
 * flags: install folders, registry keys, settings key names, display and executable names, service
 * names, macro prefixes and feature switches. InitialiserQuelEditeur sets that edition from a name
 * and ResetEditor clears it to eAucun. Almost every getter reads it through QuelEditeur, so
 * edition-specific answers appear only after a successful InitialiserQuelEditeur. Several getters
 * also read the current product from mrProjet or the licensed range from mrVerrouProduit.VerrouEC.
 * GetCodeEditeurCleActivation and GetGamme take the edition as an argument instead, and
 * GetEditeurDepuisCode combines them to map an activation code back to an edition.
 */
using System;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using mrProfil.Units;
using mrLogin.Units;
using mrCommun.Units;
using mrVerrouProduit.Units;
using mrConstante.Units;
using mrResourceString.Units;
using mrVerrouLicence.Units;
using mrProjet.Units;

namespace mrEditeur.Units
{
    /// <summary>
    /// Every member is static, so callers use the class through its type name, and all of them
    /// share the single edition stored in mrEditeur_QuelEditeur. Adding an edition to TEditeurType
    /// means visiting each switch here. Each switch has its own fallback (null, an empty string, a
    /// shared name, true or false), so an edition missed in one switch still compiles and quietly
    /// takes that fallback.
    /// </summary>
    public sealed class mrEditeur
    {
        /// <summary>
        /// The current edition, read by every getter that calls QuelEditeur. The field is internal,
        /// so code in the same assembly can write it directly. Inside this class it changes only in
        /// the static constructor, InitialiserQuelEditeur and ResetEditor. After construction it is
        /// eAucun until a name is matched or assembly code writes it.
        /// </summary>
        internal static mrConstante.TEditeurType mrEditeur_QuelEditeur;
        /// <summary>
        /// Runs once, before the first use of any static member of this class. The body fixes an
        /// order: the dependent units' class constructors are forced to run first, and only then is
        /// the edition cleared.
        /// </summary>
        static mrEditeur()
        {
            // Holds eMyReport only while the dependent class constructors below run. ResetEditor
            // at the end replaces it, so code that runs after construction sees eAucun. A
            // dependency that read QuelEditeur during its own initialization would see eMyReport
            // instead.
            mrEditeur_QuelEditeur = mrConstante.TEditeurType.eMyReport;
            // RunClassConstructor runs a type's static constructor if it has not run yet and does
            // nothing otherwise. These calls therefore only make sure each unit is initialized, in
            // this order, before this class finishes, and never run any constructor twice. Without
            // one of them, that unit would initialize lazily on its first use instead.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrProfil.Units.mrProfil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
            // Last step of construction. The edition starts as eAucun, so getters return their
            // eAucun answers, often null, until InitialiserQuelEditeur selects an edition.
            ResetEditor();
        }

        /// <summary>
        /// Gives the edition's default install folder as a relative path that starts and ends with
        /// a backslash, for a caller to append to a base folder of its choosing. For most editions
        /// the text equals the tail of GetCheminExeParDefaut's path, after its drive and Program
        /// Files part. Every named edition except eTotem2 gets a value. eTotem2, eAucun and any
        /// other value return null.
        /// </summary>
        public static string GetCheminSuffixeParDefaut()
        {
            // Null stays the answer for any edition not matched below, because the eAucun and
            // default branches assign nothing.
            string result = default(string);
            switch (QuelEditeur())
            {
                // Five editions share one folder here, as they do for most names in this class.
                // eEnseignement is not grouped with them, but it maps to the same folder a few
                // cases further down.
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // For these five editions, GetCheminExeParDefaut's path is this suffix with
                    // the drive and Program Files part in front, so the two getters stay
                    // consistent only if both are edited together.
                    result = "\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "\\Zalneren\\Rapports\\Outils\\";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    // The three RallaNia tiers share one folder here. Their executables are still
                    // told apart, because GetNomDataExe, GetNomServerExe and others give each tier
                    // its own name.
                    result = "\\RallaNia\\Décisionnel\\";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "\\DorbeVex\\MgReport5\\";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    // Both Totem editions share this folder. They are told apart elsewhere by the
                    // 1 or 3 appended to their setting names and the 51 or 53 ending of their
                    // executable names.
                    result = "\\Dallerio\\";
                    break;
                // Same folder as the eMyReport group above, so this value cannot tell
                // eEnseignement apart from those five editions.
                case mrConstante.TEditeurType.eEnseignement:
                    result = "\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "\\Dalnorel\\AltiReport\\";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    // eTalsatro1's folder nests the eMyReport group's folder one level down. The
                    // eMyReport suffix is therefore the tail of this one, but not the other way
                    // round.
                    result = "\\Talsatro 1\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "\\BrareMex\\CometReport\\";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "\\MELTAVIO\\Vision Reporting\\";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "\\CalvaNo\\EcoMyReport5\\";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "\\DalvaTor\\IBIS\\";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "\\SyrazoPlus\\Synoptic-BI\\";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "\\Evrenix Solutions\\Evrenix Report\\";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "\\CalvaNo\\MyReport_foract\\";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "\\Ixmemex\\Helios\\";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    // A single folder level, unlike most suffixes here, which have two.
                    // GetCheminExeParDefaut puts a folder of its own in front of it rather than
                    // Program Files.
                    result = "\\PBCReport\\";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "\\Brarivo\\Report6\\";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "\\OBDEREN\\TetraedReport\\";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "\\norriTro\\YouReport\\";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "\\RENTEDEX Solutions\\Analytics\\";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "\\Meta\\KmReport\\";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "\\DivReport\\MyDivReport5\\";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "\\CalvaNo\\MyReport5pourZALNONOR\\";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "\\GALVAVAN-Quadeno\\EasyReport5\\";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "\\CalvaNo\\LANVAREXReport5\\";
                    break;
                // eAucun returns null, not an empty string. In C# concatenation null acts as
                // empty, so a caller computing base + result gets just the base: "C:\Base" + null
                // gives "C:\Base".
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives the full default install folder, ending in a backslash. For most editions it is a
        /// Program Files folder on drive C followed by exactly the GetCheminSuffixeParDefaut text.
        /// The exceptions are the Totem pair (directly under the drive root), eTellaLix (a folder
        /// of its own at the root), ePelrinex (drive D) and eEasyReport (one folder more than its
        /// suffix). eTotem2, eAucun and other unmatched values return null.
        /// </summary>
        public static string GetCheminExeParDefaut()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // Hard-coded drive letter and folder name. Nothing here asks the system where
                    // programs are installed, so the result is the same on every machine.
                    result = "C:\\Program Files\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "C:\\Program Files\\Zalneren\\Rapports\\Outils\\";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "C:\\Program Files\\RallaNia\\Décisionnel\\";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "C:\\Program Files\\DorbeVex\\MgReport5\\";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    // Unlike the other editions, the Totem pair sits directly under the drive root
                    // with no Program Files level. Both eTotem1 and eTotem3 get the same path.
                    result = "C:\\Dallerio\\";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "C:\\Program Files\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "C:\\Program Files\\Dalnorel\\AltiReport\\";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "C:\\Program Files\\Talsatro 1\\CalvaNo\\MyReport5\\";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "C:\\Program Files\\BrareMex\\CometReport\\";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    // This branch and several below spell Program files with a lowercase f.
                    // Windows paths ignore case, so this names the same folder as the capitalised
                    // spelling used above.
                    result = "C:\\Program files\\MELTAVIO\\Vision Reporting\\";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "C:\\Program files\\CalvaNo\\EcoMyReport5\\";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "C:\\Program files\\DalvaTor\\IBIS\\";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "C:\\Program files\\SyrazoPlus\\Synoptic-BI\\";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "C:\\Program files\\Evrenix Solutions\\Evrenix Report\\";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "C:\\Program files\\CalvaNo\\MyReport_foract\\";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "C:\\Program files\\Ixmemex\\Helios\\";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    // Not under Program Files. The folder sits at the drive root, and the path has
                    // one more level than this edition's GetCheminSuffixeParDefaut value, which
                    // holds only the last folder.
                    result = "C:\\TellaLix\\PBCReport\\";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "C:\\Program Files\\Brarivo\\Report6\\";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "C:\\Program files\\OBDEREN\\TetraedReport\\";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "C:\\Program Files\\norriTro\\YouReport\\";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "C:\\Program files\\RENTEDEX Solutions\\Analytics\\";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "C:\\Program files\\Meta\\KmReport\\";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    // The only default on drive D. Every other edition's default path starts with
                    // drive C.
                    result = "D:\\DivReport\\MyDivReport5\\";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "C:\\Program files\\CalvaNo\\MyReport5pourZALNONOR\\";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    // One folder level deeper than this edition's suffix, so joining Program Files
                    // and the GetCheminSuffixeParDefaut value would not rebuild this path.
                    result = "C:\\Program files\\GALVAVAN\\GALVAVAN-Quadeno\\EasyReport5\\";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "C:\\Program files\\CalvaNo\\LANVAREXReport5\\";
                    break;
                // Both eAucun and default leave the initial null, as in GetCheminSuffixeParDefaut.
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns a per-edition name in a viewer form or a builder form, chosen by the running
        /// product read from mrProjet.QuelProduit. Only pViewer picks the viewer form. Every other
        /// product, pData and pAucun included, gets the builder form. For example eRallaNiaPro
        /// gives "WSViewerPro" under pViewer and "WSBuilderPro" otherwise. eTotem2 and eAucun
        /// return null.
        /// </summary>
        public static string GetCleBarreOutil()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // The product is read from mrProjet on every call rather than passed in. The
                    // same edition therefore yields different keys in the viewer and in every
                    // other product, and changing the project's product changes the answer.
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    // eZalneren uses two French words rather than Viewer and Builder. GetNomMacro
                    // and GetNomMenu return the same two words for it.
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;
                // Each RallaNia tier gets its own pair here. GetKeyMyReport, by contrast, gives
                // the three tiers one shared registry key.
                case mrConstante.TEditeurType.eRallaNiaStd:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerStd";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerPro";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerEnt";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "MgViewer";
                    }
                    else
                    {
                        result = "MgBuilder";
                    }
                    break;
                // eTotem1 and eTotem3 get different keys here, with eTotem3 adding Int, so their
                // values stay apart. These strings are also exactly GetNomMacro's base names for
                // the Totem editions.
                case mrConstante.TEditeurType.eTotem1:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "TotemViewer";
                    }
                    else
                    {
                        result = "TotemBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "TotemViewerInt";
                    }
                    else
                    {
                        result = "TotemBuilderInt";
                    }
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EnsViewer";
                    }
                    else
                    {
                        result = "EnsBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "AltiViewer";
                    }
                    else
                    {
                        result = "AltiBuilder";
                    }
                    break;
                // eTalsatro1 uses phrases with spaces and accented letters as its values. They are
                // the same text as its GetNomMenu captions.
                case mrConstante.TEditeurType.eTalsatro1:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Visualisation des états";
                    }
                    else
                    {
                        result = "Editeur de requêtes";
                    }
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "CometViewer";
                    }
                    else
                    {
                        result = "CometBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "VisionViewer";
                    }
                    else
                    {
                        result = "VisionBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Eco Viewer";
                    }
                    else
                    {
                        result = "Eco Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eIFR:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "IBIS Viewer";
                    }
                    else
                    {
                        result = "IBIS Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Synoptic-BI Viewer";
                    }
                    else
                    {
                        result = "Synoptic-BI Builder";
                    }
                    break;
                // eEvrenix reuses the plain Viewer and Builder values of the eMyReport group, so
                // this getter gives identical results for those six editions.
                case mrConstante.TEditeurType.eEvrenix:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer for Act!";
                    }
                    else
                    {
                        result = "Builder for Act!";
                    }
                    break;
                // eIxmemex's pair is also its GetNomMacro base-name pair, and the eIxmemex
                // executable names in GetNomViewerExe and GetNomBuilderExe match it too.
                case mrConstante.TEditeurType.eIxmemex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "HViewer";
                    }
                    else
                    {
                        result = "HBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Report6 Viewer";
                    }
                    else
                    {
                        result = "Report6 Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Tetraed Report Viewer";
                    }
                    else
                    {
                        result = "Tetraed Report Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "YouReport Viewer";
                    }
                    else
                    {
                        result = "YouReport Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "RentedexViewer";
                    }
                    else
                    {
                        result = "RentedexBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "KmViewer";
                    }
                    else
                    {
                        result = "KmBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "DivViewer";
                    }
                    else
                    {
                        result = "DivBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "GcViewer";
                    }
                    else
                    {
                        result = "GcBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EaViewer";
                    }
                    else
                    {
                        result = "EaBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "BrViewer";
                    }
                    else
                    {
                        result = "BrBuilder";
                    }
                    break;
                // eAucun and default assign nothing, so with no edition selected the key is null
                // whatever the product.
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns a key name with a per-Totem variant, so eTotem1 and eTotem3 keep separate
        /// values. Every other edition, eAucun and eTotem2 included, shares the unsuffixed name.
        /// The key getters that follow repeat this three-way rule: a base name for most editions,
        /// and a 1 or 3 variant for the Totem pair.
        /// </summary>
        public static string GetCleCheminMySystem()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "mrCheminMySystemDallerio1";
            }
            else
            {
                // Reached only when the edition is not eTotem1. eTotem2 also falls through to the
                // base name, like any edition that is not eTotem1 or eTotem3. QuelEditeur is
                // called again here, but it reads the same field.
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "mrCheminMySystemDallerio3";
                }
                else
                {
                    result = "mrCheminMySystem";
                }
            }
            return result;
        }

        /// <summary>
        /// List-named counterpart of GetCleCheminMySystem. For the Totem editions the digit sits
        /// inside the name, just before List, rather than at the end. Every other edition gets the
        /// base name.
        /// </summary>
        public static string GetCleCheminMySystemList()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "CheminMySystemDallerio1List";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "CheminMySystemDallerio3List";
                }
                else
                {
                    result = "CheminMySystemList";
                }
            }
            return result;
        }

        /// <summary>
        /// Diffuser1 for eTotem1, Diffuser3 for eTotem3 and Diffuser for all other editions, eAucun
        /// and eTotem2 included. Here the digit is appended at the end, unlike
        /// GetCleCheminMySystemList, where it comes before List.
        /// </summary>
        public static string GetCleIsDiffuseList()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "Diffuser1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "Diffuser3";
                }
                else
                {
                    result = "Diffuser";
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as GetCleIsDiffuseList with the base ETL: eTotem1 gives ETL1 and eTotem3 gives
        /// ETL3. Despite the List in the method name, the key itself contains no List text.
        /// </summary>
        public static string GetCleIsETLList()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "ETL1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "ETL3";
                }
                else
                {
                    result = "ETL";
                }
            }
            return result;
        }

        /// <summary>
        /// Host key with the Totem digit appended. It shares its root with GetCleHostIPList, whose
        /// names put List before the digit, as in HostList1.
        /// </summary>
        public static string GetCleHostIP()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "Host1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "Host3";
                }
                else
                {
                    result = "Host";
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same suffix rule as GetCleHostIP. Each edition therefore has one single-host
        /// key and one list key. For example eTotem3 reads Host3 and HostList3, while every
        /// non-Totem edition reads Host and HostList.
        /// </summary>
        public static string GetCleHostIPList()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "HostList1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "HostList3";
                }
                else
                {
                    result = "HostList";
                }
            }
            return result;
        }

        /// <summary>
        /// Address key AdresseIP, with 1 or 3 appended for the Totem editions. Its base name
        /// differs from GetCleHostIP's, so the two getters name independent settings for every
        /// edition.
        /// </summary>
        public static string GetCleIP()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "AdresseIP1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "AdresseIP3";
                }
                else
                {
                    result = "AdresseIP";
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the port key in two steps. The product picks the base name, then the Totem
        /// editions append their digit. For example pViewer under eTotem3 gives "PortViewer3", and
        /// pMessengerRunWin under eMyReport gives "PortMessenger". Products not listed, such as
        /// pDataRun, pDataRunWin or pServer, leave the base null. C# concatenation treats null as
        /// empty, so eTotem1 then yields just "1", and other editions return null.
        /// </summary>
        public static string GetClePort(mrConstante.TProduitType aProduit)
        {
            string result = default(string);
            switch (aProduit)
            {
                case mrConstante.TProduitType.pData:
                    result = "PortData";
                    break;
                case mrConstante.TProduitType.pBuilder:
                    result = "PortBuilder";
                    break;
                case mrConstante.TProduitType.pViewer:
                    result = "PortViewer";
                    break;
                // All three messenger products share one port key, so for a given edition they
                // read and write the same port setting.
                case mrConstante.TProduitType.pMessenger:
                case mrConstante.TProduitType.pMessengerRun:
                case mrConstante.TProduitType.pMessengerRunWin:
                    result = "PortMessenger";
                    break;
                // pConsole has a port key here but no case in GetCleTypeLogin. That getter gives
                // null for pConsole outside the Totem editions.
                case mrConstante.TProduitType.pConsole:
                    result = "PortConsole";
                    break;
                case mrConstante.TProduitType.pPage:
                    result = "PortPage";
                    break;
                // pAucun leaves the base null, like the unlisted products, so the Totem suffix
                // below can turn it into a bare digit.
                case mrConstante.TProduitType.pAucun:
                    break;
                default:
                    break;
            }
            // The Totem suffix is applied once after the switch, so it covers every base name.
            // This test does not look at aProduit.
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = result + "1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = result + "3";
                }
            }
            return result;
        }

        /// <summary>
        /// Same two-step scheme as GetClePort: a base name from the product, then the Totem digit.
        /// There is no pConsole case, so pConsole falls to default and gives null for most editions
        /// and a bare "1" or "3" for the Totem pair. Example: pData under eTotem1 gives
        /// "TypeConnexionData1". GetCleTypeLoginOld gives the product-independent key.
        /// </summary>
        public static string GetCleTypeLogin(mrConstante.TProduitType aProduit)
        {
            string result = default(string);
            switch (aProduit)
            {
                case mrConstante.TProduitType.pData:
                    result = "TypeConnexionData";
                    break;
                case mrConstante.TProduitType.pBuilder:
                    result = "TypeConnexionBuilder";
                    break;
                case mrConstante.TProduitType.pViewer:
                    result = "TypeConnexionViewer";
                    break;
                // The three messenger products share one key, as in GetClePort, so they cannot
                // hold different connection types.
                case mrConstante.TProduitType.pMessenger:
                case mrConstante.TProduitType.pMessengerRun:
                case mrConstante.TProduitType.pMessengerRunWin:
                    result = "TypeConnexionMessenger";
                    break;
                case mrConstante.TProduitType.pPage:
                    result = "TypeConnexionPage";
                    break;
                case mrConstante.TProduitType.pAucun:
                    break;
                default:
                    break;
            }
            // Applied after the switch for every product. With a null base, eTotem3 returns "3",
            // since null concatenates as empty.
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = result + "1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = result + "3";
                }
            }
            return result;
        }

        /// <summary>
        /// Product-independent connection-type key: TypeConnexion, or TypeConnexion1 and
        /// TypeConnexion3 for the Totem editions. Its names are the GetCleTypeLogin names without
        /// the product part, so the two getters never produce the same string.
        /// </summary>
        public static string GetCleTypeLoginOld()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eTotem1)
            {
                result = "TypeConnexion1";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    result = "TypeConnexion3";
                }
                else
                {
                    result = "TypeConnexion";
                }
            }
            return result;
        }

        /// <summary>
        /// Two-letter lower-case activation code for an edition and product. The default branch,
        /// eAucun included, gives "xx". aProduit matters only for eMideFen, ePRIVIVAN and eS100.
        /// </summary>
        public static string GetCodeEditeurCleActivation(mrConstante.TEditeurType aEditeur, mrConstante.TProduitType aProduit)
        {
            string result;
            // Depends only on the two arguments, not on the current edition, so it can be asked
            // about any edition. GetEditeurDepuisCode relies on that when it loops over all
            // editions.
            switch (aEditeur)
            {
                // Three editions share "ro", so the code alone cannot tell them apart.
                // GetEditeurDepuisCode then picks the first of them in enum order whose range set
                // contains the requested range.
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.eEnseignement:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "ro";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "ps";
                    break;
                // One code for all three RallaNia tiers. GetGamme gives each tier a different
                // single range, and that range is what lets GetEditeurDepuisCode tell them apart.
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "ws";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "mg";
                    break;
                // eTotem2 appears here although most getters in this class have no case for it.
                // All three Totem values share "ac", and GetGamme gives eTotem1 gLight and eTotem3
                // gAdvanced, which separates those two in the reverse lookup.
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem2:
                case mrConstante.TEditeurType.eTotem3:
                    result = "ac";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "al";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "so";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "cn";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "sy";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "ke";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "if";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "pp";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "co";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "ck";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "ur";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "pb";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "wa";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "lt";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "ep";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "ne";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "mp";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    // The data-product test is a range over TProduitType. pData, pDataRunWin and
                    // any value declared between them all count as data, which relies on those
                    // values being consecutive. GetLettreEditeur and GetIsAfficherProfil use the
                    // same range.
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "my";
                    }
                    else
                    {
                        // Recurses once only. eMyReport is answered directly with "ro", so for
                        // example eMideFen with pBuilder returns "ro" without going deeper.
                        result = GetCodeEditeurCleActivation(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "bp";
                    }
                    else
                    {
                        result = GetCodeEditeurCleActivation(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                case mrConstante.TEditeurType.eS100:
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "sa";
                    }
                    else
                    {
                        result = GetCodeEditeurCleActivation(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                // ePelrinex and eZalnoNor use "cg" and "gc", the same letters in opposite order,
                // so a code with its two letters swapped resolves to the other edition.
                case mrConstante.TEditeurType.ePelrinex:
                    result = "cg";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "gc";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "ea";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "br";
                    break;
                default:
                    result = "xx";
                    break;
            }
            return result;
        }

        public static string GetCopyRight()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // All five grouped editions give identical text. Nothing in it names the
                    // edition, so the line is the same whichever of them is selected.
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                // The Totem pair gets the single-year form with trailing owner text, not the span
                // used by the main group, and both Totem editions give the same line.
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " CalvaNo & Dallerio Développement";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Dalnorel powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Fenvelia powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " VELVOTIA";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Syrazo-Plus";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Evrenix powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Lanlerex powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " IXMEMEX powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " TellaLix";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Brarivo";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " OBDEREN powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " E Paye powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " RENTEDEX Solutions powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " FenneVex powered by MyReport";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Pelrinex powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " GALVAVAN-Quadeno powered by MyReport";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " LANVAREX France powered by MyReport";
                    break;
                // eAucun and the default branch both give the span form, so a complete line is
                // shown even before an edition is selected.
                case mrConstante.TEditeurType.eAucun:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                default:
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maximum number of connections when the connection limit applies: 2 for eSyrazoPlus, 3
        /// for eLanlerex and 1 otherwise. It is meant to be read together with GetIsConnexionBrided.
        /// </summary>
        public static int GetCountConnexionBrided()
        {
            int result;
            if (QuelEditeur() == mrConstante.TEditeurType.eSyrazoPlus)
            {
                result = 2;
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eLanlerex)
                {
                    result = 3;
                }
                else
                {
                    // This fallback also covers eAucun and eTotem2, so the count is at least 1 for
                    // every edition.
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Reverse lookup from an activation code to an edition. It scans every edition from eAucun
        /// to eLANVAREX in declaration order and returns the first one whose range set contains
        /// aGamme and whose code equals aCode. Comparison is ordinal, so it is case-sensitive: "RO"
        /// never matches "ro". It returns eAucun when nothing matches.
        /// </summary>
        public static mrConstante.TEditeurType GetEditeurDepuisCode(string aCode, mrConstante.TGamme aGamme, mrConstante.TProduitType aProduit)
        {
            // Starts at eAucun, the first value, so the loop also tests eAucun itself. Its code is
            // "xx", and GetGamme gives it an empty set except for mPassword and pSDK. For those
            // two products GetGamme ignores the edition, so the range test passes for every
            // edition and only the code decides.
            mrConstante.TEditeurType result = mrConstante.TEditeurType.eAucun;
            // Several editions share a code for some products. For example, eMyReport,
            // eEnseignement and ePeldaDex all give "ro", and eMideFen, ePRIVIVAN and eS100 also give
            // "ro" outside the data products. So the edition returned is whichever of them comes
            // first in the enum. Reordering TEditeurType changes the result of this lookup.
            do
            {
                // Two tests per edition: the range bit first, then the code. The mask 1 <<
                // (int)aGamme treats bit n of SetOfGamme as TGamme value n, so the two enums must
                // keep that correspondence. Example: "ws" with gStandard skips eRallaNiaStd, whose
                // set holds only gLight, and returns eRallaNiaPro. The three RallaNia editions
                // share "ws" and differ only in range.
                if (((int)GetGamme(result, aProduit) & (1 << (int)aGamme)) != 0 && string.CompareOrdinal(GetCodeEditeurCleActivation(result, aProduit), aCode) == 0)
                {
                    return result;
                }
                // Steps the enum through its integer value, so every value between eAucun and
                // eLANVAREX is tried, including eTotem2, which most getters ignore. eTotem2 gets
                // an empty set from GetGamme for normal products, so it never matches them.
                result = (mrConstante.TEditeurType)((int)result + 1);
            } while (result <= mrConstante.TEditeurType.eLANVAREX);
            // When the loop ends, result has stepped one past eLANVAREX, so it is set back to
            // eAucun to report that nothing matched.
            result = mrConstante.TEditeurType.eAucun;
            return result;
        }

        /// <summary>
        /// Set of ranges (gLight, gStandard, gAdvanced as flags) in which an edition and product
        /// may be activated. Two products are decided before the edition is looked at: mPassword
        /// always gives gStandard, and pSDK gives gStandard and gAdvanced, even for eAucun.
        /// Otherwise the edition picks the rule. In the main group the product narrows it. Products
        /// with no case, such as pServer or pConsole, keep the empty set, which
        /// GetEditeurDepuisCode treats as no match.
        /// </summary>
        public static mrConstante.SetOfGamme GetGamme(mrConstante.TEditeurType aEditeur, mrConstante.TProduitType aProduit)
        {
            // default(SetOfGamme) is the zero value with no flag set. It is used throughout as the
            // empty set, so any bit test against it fails.
            mrConstante.SetOfGamme result = default(mrConstante.SetOfGamme);
            // These product checks come first, so they override every edition rule below,
            // including the empty sets of eZalneren, eBrideZa and eEnseignement. Under mPassword
            // those three can therefore be matched by their codes.
            if (aProduit == mrConstante.TProduitType.mPassword)
            {
                result = mrConstante.SetOfGamme.gStandard;
            }
            else
            {
                if (aProduit == mrConstante.TProduitType.pSDK)
                {
                    result = mrConstante.SetOfGamme.gStandard | mrConstante.SetOfGamme.gAdvanced;
                }
                else
                {
                    switch (aEditeur)
                    {
                        case mrConstante.TEditeurType.eMyReport:
                        case mrConstante.TEditeurType.eDalnorel:
                        case mrConstante.TEditeurType.eComet:
                        case mrConstante.TEditeurType.eFennorio:
                        case mrConstante.TEditeurType.eFenvelia:
                        case mrConstante.TEditeurType.eSyrazoPlus:
                        case mrConstante.TEditeurType.eEvrenix:
                        case mrConstante.TEditeurType.eLanlerex:
                        case mrConstante.TEditeurType.eIxmemex:
                        case mrConstante.TEditeurType.eTellaLix:
                        case mrConstante.TEditeurType.ePeldaDex:
                        case mrConstante.TEditeurType.eBrarivo:
                        case mrConstante.TEditeurType.eOBDEREN:
                        case mrConstante.TEditeurType.eNorriTro:
                        case mrConstante.TEditeurType.eRentedex:
                        case mrConstante.TEditeurType.eFenneVex:
                        case mrConstante.TEditeurType.eMideFen:
                        case mrConstante.TEditeurType.ePRIVIVAN:
                        case mrConstante.TEditeurType.eS100:
                        case mrConstante.TEditeurType.ePelrinex:
                        case mrConstante.TEditeurType.eZalnoNor:
                        case mrConstante.TEditeurType.eEasyReport:
                        case mrConstante.TEditeurType.eLANVAREX:
                            // Product-dependent rule shared by 23 editions. Example: eComet with
                            // pViewer gives gStandard only, so a gAdvanced viewer code never
                            // resolves to eComet, while eComet with pBuilder accepts either range.
                            switch (aProduit)
                            {
                                case mrConstante.TProduitType.pData:
                                case mrConstante.TProduitType.pDataRun:
                                case mrConstante.TProduitType.pDataRunWin:
                                    // The data, datarun and datarunwin products share one range
                                    // set, so a code valid for one of them in a range is valid for
                                    // the other two in that range.
                                    result = mrConstante.SetOfGamme.gStandard | mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pBuilder:
                                    result = mrConstante.SetOfGamme.gStandard | mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pViewer:
                                    // The viewer is narrower than the builder in this group: only
                                    // gStandard, with neither gLight nor gAdvanced.
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pMessenger:
                                case mrConstante.TProduitType.pMessengerRun:
                                case mrConstante.TProduitType.pMessengerRunWin:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pPage:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                // Products not listed, such as pServer, pConsole and pAucun, keep
                                // the empty set from the declaration.
                                default:
                                    break;
                            }
                            break;
                        // eZalneren, eBrideZa and eEnseignement get an empty set, so no activation
                        // code resolves to them through GetEditeurDepuisCode.
                        case mrConstante.TEditeurType.eZalneren:
                            result = default(mrConstante.SetOfGamme);
                            break;
                        // The three RallaNia editions and the two Totem editions each map to
                        // exactly one range, whatever the product.
                        case mrConstante.TEditeurType.eRallaNiaStd:
                            result = mrConstante.SetOfGamme.gLight;
                            break;
                        case mrConstante.TEditeurType.eRallaNiaPro:
                            result = mrConstante.SetOfGamme.gStandard;
                            break;
                        case mrConstante.TEditeurType.eRallaNiaEnt:
                            result = mrConstante.SetOfGamme.gAdvanced;
                            break;
                        case mrConstante.TEditeurType.eBrideZa:
                            result = default(mrConstante.SetOfGamme);
                            break;
                        case mrConstante.TEditeurType.eTotem1:
                            result = mrConstante.SetOfGamme.gLight;
                            break;
                        case mrConstante.TEditeurType.eTotem3:
                            result = mrConstante.SetOfGamme.gAdvanced;
                            break;
                        case mrConstante.TEditeurType.eEnseignement:
                            result = default(mrConstante.SetOfGamme);
                            break;
                        // eTalsatro1 and eIFR differ from the main group only on data and builder,
                        // which allow gAdvanced alone rather than both ranges.
                        case mrConstante.TEditeurType.eTalsatro1:
                            switch (aProduit)
                            {
                                case mrConstante.TProduitType.pData:
                                case mrConstante.TProduitType.pDataRun:
                                case mrConstante.TProduitType.pDataRunWin:
                                    result = mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pBuilder:
                                    result = mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pViewer:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pMessenger:
                                case mrConstante.TProduitType.pMessengerRun:
                                case mrConstante.TProduitType.pMessengerRunWin:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pPage:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case mrConstante.TEditeurType.eIFR:
                            switch (aProduit)
                            {
                                case mrConstante.TProduitType.pData:
                                case mrConstante.TProduitType.pDataRun:
                                case mrConstante.TProduitType.pDataRunWin:
                                    result = mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pBuilder:
                                    result = mrConstante.SetOfGamme.gAdvanced;
                                    break;
                                case mrConstante.TProduitType.pViewer:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pMessenger:
                                case mrConstante.TProduitType.pMessengerRun:
                                case mrConstante.TProduitType.pMessengerRunWin:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                case mrConstante.TProduitType.pPage:
                                    result = mrConstante.SetOfGamme.gStandard;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Unlisted values, eAucun and eTotem2 among them, get the empty set, so no
                        // activation code resolves to them through the ordinary products.
                        default:
                            result = default(mrConstante.SetOfGamme);
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Per-edition flag that is false only for eZalneren, eIFR, eLanlerex, eTellaLix, ePelrinex
        /// and eEasyReport. Every other edition takes a true branch or the true default. That
        /// includes eFennorio, which has no case, eTotem2 and eAucun. The many explicit true cases
        /// give the same result the default would.
        /// </summary>
        public static bool GetIsAfficherFAQ()
        {
            bool result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = true;
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = true;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = true;
                    break;
                // The default is true and also covers eAucun and eFennorio, so the flag is on
                // before any edition is selected.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only eZalneren hides the background image.
        /// </summary>
        public static bool GetIsAfficherImageFond()
        {
            bool result;
            if (QuelEditeur() == mrConstante.TEditeurType.eZalneren)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Decides whether a stored profile belongs to the current edition. eMideFen, ePRIVIVAN and
        /// eS100 share the eMyReport profiles for every product except the data products, which
        /// stay edition-specific. The range test relies on these three being consecutive in
        /// TEditeurType, with eMideFen first and eS100 last.
        /// </summary>
        public static bool GetIsAfficherProfil(mrProfil.TmrProfil aProfil)
        {
            bool result;
            mrConstante.TEditeurType editeur = QuelEditeur();
            if (editeur >= mrConstante.TEditeurType.eMideFen && editeur <= mrConstante.TEditeurType.eS100)
            {
                mrConstante.TProduitType produit = aProfil.Produit;
                // Example: with ePRIVIVAN selected, a builder profile saved under eMyReport is
                // shown and one saved under ePRIVIVAN is not. A data profile is shown only when it
                // is saved under ePRIVIVAN.
                if (produit >= mrConstante.TProduitType.pData && produit <= mrConstante.TProduitType.pDataRunWin)
                {
                    result = aProfil.Editeur == QuelEditeur();
                }
                else
                {
                    result = aProfil.Editeur == mrConstante.TEditeurType.eMyReport;
                }
            }
            else
            {
                // All other editions, eAucun included, show only profiles stored under exactly the
                // current edition. With eAucun that means profiles whose Editeur is eAucun.
                result = aProfil.Editeur == QuelEditeur();
            }
            return result;
        }

        /// <summary>
        /// Whether the evaluation (trial) mode is offered. Only eBrideZa depends on the login, and
        /// it allows the mode only when the login is over TCP/IP. Editions not listed, eFennorio and
        /// eAucun among them, default to true.
        /// </summary>
        public static bool GetIsAvecEvaluation(mrLogin.TmrLogin aLogin)
        {
            bool result;
            // The result is fixed false for eZalneren, eTotem1, eEnseignement, eTalsatro1 and
            // eBrarivo. Every other listed edition is fixed true, except eBrideZa, which looks at
            // the login.
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    // aLogin is dereferenced only in the eBrideZa branch. Other editions never read
                    // it, so there it is not used.
                    if (aLogin.IsTCPIP())
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                    break;
                // The Totem pair differs here: eTotem1 has no evaluation mode while eTotem3 does.
                // GetIsAvecLogin splits the pair in the same direction.
                case mrConstante.TEditeurType.eTotem1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = true;
                    break;
                // eBrarivo is fixed false, unlike the partner editions on either side of it in
                // this switch, which are all true.
                case mrConstante.TEditeurType.eBrarivo:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = true;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Whether a login step is shown. eZalneren shows it only when the project is not
        /// standalone. eBrideZa and eTotem1 never show it.
        /// </summary>
        public static bool GetIsAvecLogin(bool aIsProjetSeul)
        {
            bool result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    // aIsProjetSeul is read only in this branch. For every other edition the
                    // argument has no effect on the result.
                    result = !aIsProjetSeul;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = false;
                    break;
                // eTotem1 skips the login while eTotem3 keeps it, the same split as in
                // GetIsAvecEvaluation and GetIsConnexionFichierAutorise.
                case mrConstante.TEditeurType.eTotem1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = true;
                    break;
                // The default is true, so eAucun and eTotem2 show the login step.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Per-edition permission flag with three outcomes. For 21 editions, from eMyReport through
        /// eEasyReport in the first group, it follows the licence: true only when
        /// mrVerrouProduit.VerrouEC.Gamme is gAdvanced. It is fixed true for eZalneren, RallaNia,
        /// the Totem pair, eIFR and, by default, eAucun and eTotem2. It is fixed false for
        /// eTalsatro1, eMideFen, ePRIVIVAN, eS100 and eLANVAREX.
        /// </summary>
        public static bool GetIsAS400Autorise()
        {
            bool result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.eBrideZa:
                case mrConstante.TEditeurType.eEnseignement:
                case mrConstante.TEditeurType.eDalnorel:
                case mrConstante.TEditeurType.eComet:
                case mrConstante.TEditeurType.eFennorio:
                case mrConstante.TEditeurType.eFenvelia:
                case mrConstante.TEditeurType.eSyrazoPlus:
                case mrConstante.TEditeurType.eEvrenix:
                case mrConstante.TEditeurType.eLanlerex:
                case mrConstante.TEditeurType.eIxmemex:
                case mrConstante.TEditeurType.eTellaLix:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eBrarivo:
                case mrConstante.TEditeurType.eOBDEREN:
                case mrConstante.TEditeurType.eNorriTro:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eFenneVex:
                case mrConstante.TEditeurType.ePelrinex:
                case mrConstante.TEditeurType.eZalnoNor:
                case mrConstante.TEditeurType.eEasyReport:
                    // VerrouEC is read on every call, so the answer follows the licence state at
                    // that moment. Example: eComet with a gStandard licence gives false, and with
                    // gAdvanced gives true.
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = true;
                    break;
                // eMideFen, ePRIVIVAN and eS100 are fixed false here, although eMyReport, which
                // they follow for most names, depends on the licence.
                case mrConstante.TEditeurType.eMideFen:
                    result = false;
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = false;
                    break;
                // Unlisted values, eAucun and eTotem2 among them, get true without any licence
                // check.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Per-edition flag that depends on neither the licence nor the product. It is false for
        /// eRallaNiaStd, eTotem1, eLanlerex, eBrarivo and eZalnoNor. Every other edition gets true,
        /// and eAucun and eTotem2 reach the true default.
        /// </summary>
        public static bool GetIsConnexionFichierAutorise()
        {
            bool result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = true;
                    break;
                // Only the Std RallaNia tier is refused; the Pro and Ent tiers below are allowed.
                // This flag separates the tiers, whereas most getters here treat the three alike.
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = true;
                    break;
                // eTotem1 is refused and eTotem3 allowed. In GetGamme, eTotem1 and eRallaNiaStd
                // are the two editions limited to gLight, and both are refused here.
                case mrConstante.TEditeurType.eTotem1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = true;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Whether connections are limited for this edition. Editions not listed, such as
        /// eMyReport, ePeldaDex, eDalnorel, eComet, eFennorio and eFenvelia, take the default branch.
        /// That branch decides from the installed range: the limit applies unless the range is
        /// gAdvanced.
        /// </summary>
        public static bool GetIsConnexionBrided()
        {
            bool result;
            // Every listed edition returns a fixed value, so for them the installed range has no
            // effect. Only the default branch looks at the licence.
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eZalneren:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = false;
                    break;
                // The Totem pair splits here too: eTotem1 is limited and eTotem3 is not.
                case mrConstante.TEditeurType.eTotem1:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = false;
                    break;
                // eLanlerex is limited, and GetCountConnexionBrided gives it a count of 3, the
                // largest value that getter returns.
                case mrConstante.TEditeurType.eLanlerex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = false;
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = false;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = false;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = false;
                    break;
                default:
                    // Example: eComet with a gStandard or gLight licence gives true, and with
                    // gAdvanced gives false. eAucun and eTotem2 also reach this branch, so they
                    // too depend on the licence.
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme != mrConstante.TGamme.gAdvanced;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only ePeldaDex stops the password from being written to the registry. Every other edition,
        /// eAucun included, writes it.
        /// </summary>
        public static bool GetIsEcrireMotDePasseDansRegistre()
        {
            bool result;
            mrConstante.TEditeurType aEditeur = QuelEditeur();

            if (aEditeur == mrConstante.TEditeurType.ePeldaDex)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Only the plain eMyReport edition offers product registration. Even ePeldaDex and
        /// eEnseignement, which share its names, do not.
        /// </summary>
        public static bool GetIsEnregistrementProduit()
        {
            bool result = QuelEditeur() == mrConstante.TEditeurType.eMyReport;
            return result;
        }

        /// <summary>
        /// Permission flag decided first by the running product: under pPage it is always true
        /// whatever the edition, even eAucun. Otherwise 25 editions follow the licence and are true
        /// only for gAdvanced. RallaNia, all three Totem values, eZalneren, eTalsatro1 and eIFR are
        /// always true. eAucun and anything unlisted are false.
        /// </summary>
        public static bool GetIsOptionChampReportAutorise()
        {
            bool result;
            // The product test sits outside the switch, so it overrides every edition rule below.
            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
            {
                result = true;
            }
            else
            {
                switch (QuelEditeur())
                {
                    case mrConstante.TEditeurType.eMyReport:
                    case mrConstante.TEditeurType.eBrideZa:
                    case mrConstante.TEditeurType.eEnseignement:
                    case mrConstante.TEditeurType.eDalnorel:
                    case mrConstante.TEditeurType.eComet:
                    case mrConstante.TEditeurType.eFennorio:
                    case mrConstante.TEditeurType.eFenvelia:
                    case mrConstante.TEditeurType.eSyrazoPlus:
                    case mrConstante.TEditeurType.eEvrenix:
                    case mrConstante.TEditeurType.eLanlerex:
                    case mrConstante.TEditeurType.eIxmemex:
                    case mrConstante.TEditeurType.eTellaLix:
                    case mrConstante.TEditeurType.ePeldaDex:
                    case mrConstante.TEditeurType.eBrarivo:
                    case mrConstante.TEditeurType.eOBDEREN:
                    case mrConstante.TEditeurType.eNorriTro:
                    case mrConstante.TEditeurType.eRentedex:
                    case mrConstante.TEditeurType.eFenneVex:
                    case mrConstante.TEditeurType.eMideFen:
                    case mrConstante.TEditeurType.ePRIVIVAN:
                    case mrConstante.TEditeurType.eS100:
                    case mrConstante.TEditeurType.ePelrinex:
                    case mrConstante.TEditeurType.eZalnoNor:
                    case mrConstante.TEditeurType.eEasyReport:
                    case mrConstante.TEditeurType.eLANVAREX:
                        // Example: eFennorio in pBuilder with a gStandard licence gives false. The
                        // same edition in pPage gives true through the check above.
                        result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                        break;
                    case mrConstante.TEditeurType.eRallaNiaStd:
                    case mrConstante.TEditeurType.eRallaNiaPro:
                    case mrConstante.TEditeurType.eRallaNiaEnt:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eTotem1:
                    case mrConstante.TEditeurType.eTotem2:
                    case mrConstante.TEditeurType.eTotem3:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eZalneren:
                    case mrConstante.TEditeurType.eTalsatro1:
                    case mrConstante.TEditeurType.eIFR:
                        result = true;
                        break;
                    // Unlike most flags here, the default is false, so with no edition selected
                    // this option is refused except under pPage.
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sibling of GetIsOptionChampReportAutorise with the same pPage override and the same
        /// edition groups, but easier for the 25-edition group: only pBuilder needs a gAdvanced
        /// licence, and every other product gets true. For example eComet in pViewer is allowed on
        /// any licence, while in pBuilder it needs gAdvanced. eAucun and unlisted values are false
        /// outside pPage.
        /// </summary>
        public static bool GetIsOptionReportAutorise()
        {
            bool result;
            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
            {
                result = true;
            }
            else
            {
                switch (QuelEditeur())
                {
                    case mrConstante.TEditeurType.eMyReport:
                    case mrConstante.TEditeurType.eBrideZa:
                    case mrConstante.TEditeurType.eEnseignement:
                    case mrConstante.TEditeurType.eDalnorel:
                    case mrConstante.TEditeurType.eComet:
                    case mrConstante.TEditeurType.eFennorio:
                    case mrConstante.TEditeurType.eFenvelia:
                    case mrConstante.TEditeurType.eSyrazoPlus:
                    case mrConstante.TEditeurType.eEvrenix:
                    case mrConstante.TEditeurType.eLanlerex:
                    case mrConstante.TEditeurType.eIxmemex:
                    case mrConstante.TEditeurType.eTellaLix:
                    case mrConstante.TEditeurType.ePeldaDex:
                    case mrConstante.TEditeurType.eBrarivo:
                    case mrConstante.TEditeurType.eOBDEREN:
                    case mrConstante.TEditeurType.eNorriTro:
                    case mrConstante.TEditeurType.eRentedex:
                    case mrConstante.TEditeurType.eFenneVex:
                    case mrConstante.TEditeurType.eMideFen:
                    case mrConstante.TEditeurType.ePRIVIVAN:
                    case mrConstante.TEditeurType.eS100:
                    case mrConstante.TEditeurType.ePelrinex:
                    case mrConstante.TEditeurType.eZalnoNor:
                    case mrConstante.TEditeurType.eEasyReport:
                    case mrConstante.TEditeurType.eLANVAREX:
                        // The product is read again here. With pPage already handled above, this
                        // test separates pBuilder from every other product, and pAucun counts as a
                        // non-builder.
                        if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder)
                        {
                            result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                        }
                        else
                        {
                            result = true;
                        }
                        break;
                    // eZalneren is allowed whatever the product and licence, as are the other
                    // fixed-true editions below.
                    case mrConstante.TEditeurType.eZalneren:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eRallaNiaStd:
                    case mrConstante.TEditeurType.eRallaNiaPro:
                    case mrConstante.TEditeurType.eRallaNiaEnt:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eTotem1:
                    case mrConstante.TEditeurType.eTotem2:
                    case mrConstante.TEditeurType.eTotem3:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eTalsatro1:
                        result = true;
                        break;
                    case mrConstante.TEditeurType.eIFR:
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// True for 18 editions and false for the rest, eAucun included. Neither the licence nor
        /// the product is read. ePeldaDex and eEnseignement, which follow eMyReport elsewhere, are
        /// false here, and eTotem1 is false while eTotem3 is true. GetNomPage returns a name for
        /// every edition, so having a page name does not mean this flag is true.
        /// </summary>
        public static bool GetIsPossedePage()
        {
            bool result;
            mrConstante.TEditeurType editeurIndex = QuelEditeur();
            switch (editeurIndex)
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                case mrConstante.TEditeurType.eTotem3:
                case mrConstante.TEditeurType.eIFR:
                case mrConstante.TEditeurType.eSyrazoPlus:
                case mrConstante.TEditeurType.eOBDEREN:
                case mrConstante.TEditeurType.eNorriTro:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eFenneVex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                case mrConstante.TEditeurType.ePelrinex:
                case mrConstante.TEditeurType.eZalnoNor:
                case mrConstante.TEditeurType.eEasyReport:
                case mrConstante.TEditeurType.eLANVAREX:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Permission flag that is fixed true for eZalneren, RallaNia, the Totem pair, eTalsatro1
        /// and eIFR. For every other listed edition it follows the licence and is true only when
        /// VerrouEC.Gamme is gAdvanced. eAucun and eTotem2 reach the false default. The
        /// licence-dependent editions are the same 25 as in GetIsOptionChampReportAutorise, but
        /// here they are split across many separate branches.
        /// </summary>
        public static bool GetIsSansChargementAutorise()
        {
            bool result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // Example: eMyReport with a gStandard licence gives false, and with gAdvanced
                    // gives true. Its four grouped siblings get the same answer.
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = true;
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC.Gamme == mrConstante.TGamme.gAdvanced;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// True for eMyReport and for the consecutive run eMideFen to eS100. Every other edition,
        /// eAucun included, gives false. Adding an edition inside that enum range would silently
        /// make it true.
        /// </summary>
        public static bool GetIsWire()
        {
            bool result;
            mrConstante.TEditeurType aEditeur = QuelEditeur();
            // Example: ePRIVIVAN lies inside the eMideFen to eS100 range, so the second test is
            // false and the result is true. eEnseignement passes neither exception and gives
            // false.
            if (aEditeur != mrConstante.TEditeurType.eMyReport && (aEditeur < mrConstante.TEditeurType.eMideFen || aEditeur > mrConstante.TEditeurType.eS100))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Registry path for the edition's settings, relative to a hive chosen by the caller.
        /// eAucun and unknown values fall back to the CalvaNo MyReport5 key, unlike most getters
        /// here, which return null.
        /// </summary>
        public static string GetKeyMyReport()
        {
            string result;
            switch (QuelEditeur())
            {
                // Six editions share one key path, so their settings are stored in the same place
                // and none of them can hold values apart from the others.
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.eEnseignement:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "Software\\CalvaNo\\MyReport5";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Software\\Zalneren\\Rapports\\Outils";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "Software\\RallaNia\\Décisionnel";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "Software\\DorbeVex\\MgReport5";
                    break;
                // Both Totem editions share a single key. The per-Totem setting names from
                // GetCleHostIP and similar getters, which carry a 1 or 3, keep their values apart
                // inside it.
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "Software\\CalvaNo\\TotemReport";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Software\\VB and VBA Program Settings\\DALNOREL\\ALTIREPORT";
                    break;
                // eTalsatro1's key has no space in its first folder, while its install path from
                // GetCheminExeParDefaut does. The registry path and the folder path cannot be
                // derived from each other by simple text rules.
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Software\\Talsatro1\\CalvaNo\\MyReport5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "Software\\BrareMex\\CometReport";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Software\\Fennorio\\MELTAVIO\\VisionReporting";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Software\\CalvaNo\\EcoMyReport5";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "Software\\DalvaTor\\IBIS";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Software\\SyrazoPlus\\Synoptic-BI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Software\\Evrenix Solutions\\Evrenix Report";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Software\\CalvaNo\\MyReport_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Software\\Ixmemex\\Helios";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "Software\\TellaLix\\PBCReport";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Software\\BRARIVO\\Report6";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Software\\OBDEREN\\TetraedReport";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "Software\\norriTro\\YouReport";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "Software\\RENTEDEX\\Analytics";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "Software\\Meta\\KmReport";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Software\\Div\\DivReport";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "Software\\CalvaNo\\MyReport5pourZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "Software\\GALVAVAN-Quadeno\\EasyReport5";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Software\\CalvaNo\\LANVAREXReport5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                default:
                    result = "Software\\CalvaNo\\MyReport5";
                    break;
            }
            // For the console product only, the path gains a user-profile prefix, so the key must
            // then be opened under HKEY_USERS. S-1-5-20 is the well-known SID of the Network
            // Service account, and .DEFAULT is the default profile. For example, under Network
            // Service eMyReport gives "S-1-5-20\Software\CalvaNo\MyReport5".
            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pConsole)
            {
                if (mrCommun.Units.mrCommun.GetIsNetworkService())
                {
                    result = "S-1-5-20\\" + result;
                }
                else
                {
                    result = ".DEFAULT\\" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Upper-case edition letters. They parallel GetCodeEditeurCleActivation but are not always
        /// its upper-case form: eTalsatro1 gives "S1" here against "so" there. eMyReport, ePeldaDex,
        /// eEnseignement and eAucun give an empty string.
        /// </summary>
        public static string GetLettreEditeur(mrConstante.TEditeurType aEditeur, mrConstante.TProduitType aProduit)
        {
            // There is no default branch, so values not listed, eTotem2 among them, keep this
            // null. eAucun and the eMyReport names get an empty string instead, and null and empty
            // are different values to a caller.
            string result = default(string);
            switch (aEditeur)
            {
                case mrConstante.TEditeurType.eAucun:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "P";
                    break;
                // Each RallaNia tier gets different letters here, although all three share the
                // activation code "ws".
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WS";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WP";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WE";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MG";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "T1";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "T3";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AL";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "S1";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CN";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "SY";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "KE";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IF";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "PP";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "CO";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "CK";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "UR";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PB";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "WA";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "LT";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "EP";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "NE";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "MP";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "MY";
                    }
                    else
                    {
                        // Recurses with eMyReport, which returns an empty string directly, so
                        // outside the data products these three editions have no letters at all.
                        // Example: eS100 gives "SA" for pData and an empty string for pViewer.
                        result = GetLettreEditeur(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "BP";
                    }
                    else
                    {
                        result = GetLettreEditeur(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                case mrConstante.TEditeurType.eS100:
                    if (aProduit >= mrConstante.TProduitType.pData && aProduit <= mrConstante.TProduitType.pDataRunWin)
                    {
                        result = "SA";
                    }
                    else
                    {
                        result = GetLettreEditeur(mrConstante.TEditeurType.eMyReport, aProduit);
                    }
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "CG";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GC";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EA";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "BR";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builder menu caption for the current edition. Unlike GetNomMenu, it ignores the running
        /// product and always gives the builder-side text. Some values equal GetNomBuilder's plain
        /// name, but not all: eFennorio gives "Vision Builder" here and "VisionReporting Builder"
        /// there. eAucun and eTotem2 return null.
        /// </summary>
        public static string GetMenuBuilder()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport Builder Essential";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Gestionnaire";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WS Builder";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgBuilder";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "Totem Builder";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport Builder Essential";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport Architecte";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Editeur de requêtes";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport Builder";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Vision Builder";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Eco Builder";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Builder";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic-BI Builder";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Builder";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Builder for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Builder";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "Builder";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6 Builder";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Builder";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Builder";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Builder";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Builder";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Builder";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "Builder pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Builder";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - Builder";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Settings key that stores the executable path. Only eZalneren, RallaNia and Totem have
        /// their own key, and everyone else shares "mrCheminExe".
        /// </summary>
        public static string GetNomCheminExe()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eZalneren:
                    result = "mrCheminExeZalneren";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "mrCheminExeRallaNia";
                    break;
                // eBrideZa is listed explicitly but gets the same shared name as the default
                // branch.
                case mrConstante.TEditeurType.eBrideZa:
                    result = "mrCheminExe";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "mrCheminExeDallerio";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    result = "mrCheminExe";
                    break;
                default:
                    result = "mrCheminExe";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Display name of a range for the current edition. The RallaNia test relies on eRallaNiaStd,
        /// eRallaNiaPro and eRallaNiaEnt being consecutive in that order. A TGamme value not listed
        /// returns null.
        /// </summary>
        public static string GetNomGamme(mrConstante.TGamme aGamme)
        {
            string result = default(string);

            // Example: eRallaNiaEnt with gAdvanced gives "Ent", while eComet with gAdvanced gives
            // mrConstante.cOccurenceAdvanced from the last branch.
            if (QuelEditeur() >= mrConstante.TEditeurType.eRallaNiaStd && QuelEditeur() <= mrConstante.TEditeurType.eRallaNiaEnt)
            {
                switch (aGamme)
                {
                    case mrConstante.TGamme.gLight:
                        result = "Std";
                        break;
                    case mrConstante.TGamme.gStandard:
                        result = "Pro";
                        break;
                    case mrConstante.TGamme.gAdvanced:
                        result = "Ent";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The Totem editions name only gAdvanced. gLight and gStandard give an empty
                // string, not null, so appending the result adds nothing.
                if (QuelEditeur() == mrConstante.TEditeurType.eTotem1 || QuelEditeur() == mrConstante.TEditeurType.eTotem3)
                {
                    switch (aGamme)
                    {
                        case mrConstante.TGamme.gLight:
                            result = "";
                            break;
                        case mrConstante.TGamme.gStandard:
                            result = "";
                            break;
                        case mrConstante.TGamme.gAdvanced:
                            result = "Intégrale";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // All other editions, eAucun and eTotem2 included, use the shared names from
                    // mrConstante.
                    switch (aGamme)
                    {
                        case mrConstante.TGamme.gLight:
                            result = mrConstante.Units.mrConstante.cOccurenceLight;
                            break;
                        case mrConstante.TGamme.gStandard:
                            result = mrConstante.Units.mrConstante.cOccurenceStandard;
                            break;
                        case mrConstante.TGamme.gAdvanced:
                            result = mrConstante.Units.mrConstante.cOccurenceAdvanced;
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Product family name for the current edition. RallaNia appends mrConstante.cAnneeEnCours,
        /// so its name follows that constant. eAucun has a case that assigns nothing and there is
        /// no default branch, so eAucun and any unlisted value such as eTotem2 return null. The
        /// eMyReport group and eEnseignement share one name.
        /// </summary>
        public static string GetNomMyReport()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Proscom";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Analyse et Reporting";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Eco Report";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Evrenix Report";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCReport";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEX Analytics";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Report";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builder display name for the current edition and spreadsheet type. tWeb is handled first
        /// by returning GetNomPage, so for tWeb even eAucun gets GetNomPage's default name rather
        /// than null. Otherwise the eMyReport group, eZalneren, RallaNia, eBrideZa, eEnseignement,
        /// eDalnorel and eTalsatro1 add a suffix for tOpenOffice. The Totem pair and every edition
        /// from eComet on ignore aTableur.
        /// </summary>
        public static string GetNomBuilder(mrConstante.TTableurType aTableur)
        {
            string result = default(string);

            if (aTableur == mrConstante.TTableurType.tWeb)
            {
                // Delegates before the edition switch, so the page name wins for every edition
                // when aTableur is tWeb.
                result = GetNomPage();
            }
            else
            {
                switch (QuelEditeur())
                {
                    case mrConstante.TEditeurType.eAucun:
                        break;
                    case mrConstante.TEditeurType.eMyReport:
                    case mrConstante.TEditeurType.ePeldaDex:
                    case mrConstante.TEditeurType.eMideFen:
                    case mrConstante.TEditeurType.ePRIVIVAN:
                    case mrConstante.TEditeurType.eS100:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "MyReport Builder Essential LibreOffice.org";
                        }
                        else
                        {
                            result = "MyReport Builder Essential";
                        }
                        break;
                    case mrConstante.TEditeurType.eZalneren:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "Gestionnaire LibreOffice.org";
                        }
                        else
                        {
                            result = "Gestionnaire";
                        }
                        break;
                    case mrConstante.TEditeurType.eRallaNiaStd:
                    case mrConstante.TEditeurType.eRallaNiaPro:
                    case mrConstante.TEditeurType.eRallaNiaEnt:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours + " LibreOffice.org";
                        }
                        else
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours;
                        }
                        break;
                    case mrConstante.TEditeurType.eBrideZa:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "MgReport Builder LibreOffice.org";
                        }
                        else
                        {
                            result = "MgReport Builder";
                        }
                        break;
                    case mrConstante.TEditeurType.eTotem1:
                    case mrConstante.TEditeurType.eTotem3:
                        result = "T.O.T.E.M report builder";
                        break;
                    case mrConstante.TEditeurType.eEnseignement:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "MyReport Builder Essential LibreOffice.org";
                        }
                        else
                        {
                            result = "MyReport Builder Essential";
                        }
                        break;
                    case mrConstante.TEditeurType.eDalnorel:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "AltiReport Architecte LibreOffice.org";
                        }
                        else
                        {
                            result = "AltiReport Architecte";
                        }
                        break;
                    case mrConstante.TEditeurType.eTalsatro1:
                        if (aTableur == mrConstante.TTableurType.tOpenOffice)
                        {
                            result = "Editeur de requêtes LibreOffice.org";
                        }
                        else
                        {
                            result = "Editeur de requêtes";
                        }
                        break;
                    // From here on no edition tests aTableur, so tOpenOffice gives the same name
                    // as any other non-web spreadsheet type.
                    case mrConstante.TEditeurType.eComet:
                        result = "CometReport Builder";
                        break;
                    case mrConstante.TEditeurType.eFennorio:
                        result = "VisionReporting Builder";
                        break;
                    case mrConstante.TEditeurType.eFenvelia:
                        result = "Eco Builder";
                        break;
                    case mrConstante.TEditeurType.eIFR:
                        result = "IBIS Builder";
                        break;
                    case mrConstante.TEditeurType.eSyrazoPlus:
                        result = "Synoptic - BI (Builder)";
                        break;
                    case mrConstante.TEditeurType.eEvrenix:
                        result = "EvrenixReport Builder";
                        break;
                    case mrConstante.TEditeurType.eLanlerex:
                        result = "Builder for Act!";
                        break;
                    case mrConstante.TEditeurType.eIxmemex:
                        result = "Hélios Builder";
                        break;
                    case mrConstante.TEditeurType.eTellaLix:
                        result = "PBCReport Builder";
                        break;
                    case mrConstante.TEditeurType.eBrarivo:
                        result = "Report6 Builder";
                        break;
                    case mrConstante.TEditeurType.eOBDEREN:
                        result = "Tetraed Report Builder";
                        break;
                    case mrConstante.TEditeurType.eNorriTro:
                        result = "YouReport Builder";
                        break;
                    case mrConstante.TEditeurType.eRentedex:
                        result = "RENTEDEXAnalytics Builder";
                        break;
                    case mrConstante.TEditeurType.eFenneVex:
                        result = "KmReport Builder";
                        break;
                    case mrConstante.TEditeurType.ePelrinex:
                        result = "Div’Builder";
                        break;
                    case mrConstante.TEditeurType.eZalnoNor:
                        result = "MyReport Builder pour ZALNONOR";
                        break;
                    case mrConstante.TEditeurType.eEasyReport:
                        result = "EasyReport Builder";
                        break;
                    case mrConstante.TEditeurType.eLANVAREX:
                        result = "LANVAREX - MyReport Builder";
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builder executable base name; the string carries no extension. eRentedex and eLANVAREX
        /// share the eMyReport group's names here, although their display names differ. aTableur
        /// matters only for editions that test tOpenOffice. Example: eRallaNiaPro gives
        /// "WSBuilderProOOo" for tOpenOffice and "WSBuilderPro" otherwise. eAucun and eTotem2
        /// return null.
        /// </summary>
        public static string GetNomBuilderExe(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                case mrConstante.TEditeurType.eLANVAREX:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "BuilderOOo5";
                    }
                    else
                    {
                        result = "Builder5";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "GestionnaireOOo";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderStdOOo";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderProOOo";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderEntOOo";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MgBuilderOOo5";
                    }
                    else
                    {
                        result = "MgBuilder5";
                    }
                    break;
                // The Totem executables differ only by a trailing 51 or 53. GetNomDataExe,
                // GetNomViewerExe and GetNomServerExe use the same scheme.
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemBuilder51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemBuilder53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "EnsBuilderOOo5";
                    }
                    else
                    {
                        result = "EnsBuilder5";
                    }
                    break;
                // eDalnorel's builder executable ignores aTableur, even though its display name
                // from GetNomBuilder does vary with tOpenOffice.
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Architecte5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1Builder5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometBuilder5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionBuilder5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "EcoBuilder";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Builder";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Builder-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportBuilder";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Builder_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HBuilder";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCBuilder";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6Builder";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedBuilder5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouBuilder5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmBuilder";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivBuilder5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcBuilder5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportBuilder5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Center display name. The default branch returns the eMyReport group's name, so eAucun
        /// and every edition without a case get that name, eBrideZa and eComet among them. The
        /// result is never null. RallaNia appends cAnneeEnCours.
        /// </summary>
        public static string GetNomCenter()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport Center Essential";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Center";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "Totem Report Center";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Center)";
                    break;

                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Center " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Center";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Center";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Center";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Center";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Center";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Center pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Center";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Center";
                    break;
                default:
                    result = "MyReport Center Essential";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Console title, built from the localized resource string with an edition-specific suffix.
        /// For eLANVAREX the partner prefix goes in front instead.
        /// </summary>
        public static string GetNomConsole()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " PRIVIVAN PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " Div’Server";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " MyReport Server pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " de EasyReport Server";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - " + mrResourceString.Units.mrResourceString.rs_ConsoleAdministration + " de MyReport Server";
                    break;
                // The default covers the eMyReport editions, eAucun and every edition not listed,
                // and returns the resource string unchanged.
                default:
                    result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Data product display name. eMideFen, ePRIVIVAN and eS100 each get their own name here,
        /// unlike most display names, where they share the eMyReport group's text. This matches the
        /// data-only split in GetCodeEditeurCleActivation and GetLettreEditeur. eTalsatro1,
        /// eFenvelia, eTellaLix and eBrarivo give an empty string, while eAucun and eTotem2 give
        /// null.
        /// </summary>
        public static string GetNomData()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "MyReport Data Essential";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Données";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Data " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport Data";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report data";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport Data Essential";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport Conception";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport Data";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting Data";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Data";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Data)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Data";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport Data for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Data";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Data";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Data";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Data";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Data";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFen Report Data";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "MyReport Data PRIVIVAN PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport Data S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Data";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Data pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Data";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Data";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Data executable base name. eMideFen, ePRIVIVAN and eS100 get a suffixed form of Data5,
        /// for example "Data5_S100", while eRentedex and eLANVAREX reuse the plain "Data5". The
        /// four editions with an empty display name in GetNomData also get an empty string here.
        /// eAucun and eTotem2 return null.
        /// </summary>
        public static string GetNomDataExe()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Data5";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Donnees";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSDataStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSDataPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSDataEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgData5";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemData51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemData53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "EnsData5";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Conception5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometData5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionData5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Data";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Data-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportData";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Data_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HData";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedData5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouData5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmData";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "Data5_MideFen";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "Data5_PRIVIVAN_PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "Data5_S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivData5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcData5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportData5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Datarun display name. Empty for eBrarivo, null for eAucun.
        /// </summary>
        public static string GetNomDatarun()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "MyReport Datarun Essential";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Rafraichissement des données";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Datarun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport Datarun";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report datarun";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport Datarun Essential";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport Chargeur";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Extractions de données";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport Datarun";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting Datarun";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Ecorun";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Datarun";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Datarun)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Datarun";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport Datarun for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Datarun";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCReport Datarun";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Datarun";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Datarun";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Datarun";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Datarun";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFen Report Datarun";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "MyReport Datarun PRIVIVAN PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport Datarun S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Datarun";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Datarun pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Datarun";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Datarun";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Datarun executable base name. eZalneren and eFenvelia use the same name here and in
        /// GetNomDatarunWinExe.
        /// </summary>
        public static string GetNomDatarunExe()
        {
            // The Totem, RallaNia and data-specific editions each get their own executable, while
            // eRentedex and eLANVAREX reuse the eMyReport group's "Datarun5".
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Datarun5";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "RafraichissementDonnees";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSDatarunStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSDatarunPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSDatarunEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgDatarun5";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemDatarun51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemDatarun53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "EnsDatarun5";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Chargeur5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1Datarun5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometDatarun5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionDatarun5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Ecorun";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Datarun";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Datarun-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportDatarun";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Datarun_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HDatarun";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCDatarun";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedDataRun5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouDatarun5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmDatarun";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "Datarun5_MideFen";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "Datarun5_PRIVIVAN_PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "Datarun5_S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivDatarun5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcDatarun5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportDatarun5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// DatarunWin display name. For eZalneren and eTalsatro1 it matches the Datarun name.
        /// </summary>
        public static string GetNomDatarunWin()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "MyReport DatarunWin Essential";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Rafraichissement des données";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel DatarunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report datarunwin";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport DatarunWin Essential";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport ChargeurWin";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Extractions de données";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting DatarunWin";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Ecorunwin";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Datarunwin";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (DatarunWin)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport DatarunWin for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios DatarunWin";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report DataRunWin";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics DatarunWin";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFen Report DatarunWin";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "MyReport DatarunWin PRIVIVAN PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport DatarunWin S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’DatarunWin";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport DatarunWin pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport DatarunWin";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// DatarunWin executable base name. Empty for eBrarivo, null for eAucun.
        /// </summary>
        public static string GetNomDatarunWinExe()
        {
            // The names are mostly GetNomDatarunExe's with Win inserted, for example
            // "Datarun5_S100" and "DatarunWin5_S100". The letter case of Win is not uniform across
            // editions, and eZalneren keeps an identical name in both getters.
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "DatarunWin5";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "RafraichissementDonnees";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSDatarunWinStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSDatarunWinPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSDatarunWinEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemDatarunwin51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemDatarunwin53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "EnsDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "ChargeurWin5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1DatarunWin5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Ecorunwin";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Datarunwin";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Datarunwin-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportDataRunWin";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Datarunwin_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HDatarunWin";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCDatarunWin";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedDataRunWin5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmDatarunWin";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "DatarunWin5_MideFen";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "DatarunWin5_PRIVIVAN_PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "DatarunWin5_S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportDatarunWin5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// LibreOffice library name, set only for eMyReport, ePeldaDex and eEnseignement. Products
        /// other than builder and viewer, and all other editions, return null.
        /// </summary>
        public static string GetNomLibrairieOOo()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder)
                    {
                        result = "Builder5";
                    }
                    else if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer5";
                    }
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder)
                    {
                        result = "EnsBuilder5";
                    }
                    else if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EnsViewer5";
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Add-in file name for the current edition: a per-edition base chosen by aQuelProduit,
        /// plus an extension chosen by aIsRuban. Only pViewer picks the viewer base. The extension
        /// is added after the switch in every case. eAucun and unlisted editions, whose base is
        /// null, therefore return just ".xla" or ".xlam", because C# concatenation treats null as
        /// empty. Example: eDalnorel with pBuilder and aIsRuban true gives "AltiArchitecte5.xlam".
        /// </summary>
        public static string GetNomMacro(mrConstante.TProduitType aQuelProduit, bool aIsRuban)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    // The product comes from the argument here, not from mrProjet as in
                    // GetCleBarreOutil and GetNomMenu, so a caller can ask for the name of a
                    // product other than the one running.
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer5";
                    }
                    else
                    {
                        result = "Builder5";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerStd";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerPro";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WSViewerEnt";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "MgViewer5";
                    }
                    else
                    {
                        result = "MgBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "TotemViewer";
                    }
                    else
                    {
                        result = "TotemBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "TotemViewerInt";
                    }
                    else
                    {
                        result = "TotemBuilderInt";
                    }
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EnsViewer5";
                    }
                    else
                    {
                        result = "EnsBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "AltiVision5";
                    }
                    else
                    {
                        result = "AltiArchitecte5";
                    }
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Talsatro1Viewer5";
                    }
                    else
                    {
                        result = "Talsatro1Builder5";
                    }
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "CometViewer5";
                    }
                    else
                    {
                        result = "CometBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "VisionViewer5";
                    }
                    else
                    {
                        result = "VisionBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EcoViewer";
                    }
                    else
                    {
                        result = "EcoBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eIFR:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "IBIS_Viewer";
                    }
                    else
                    {
                        result = "IBIS_Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer_SBI";
                    }
                    else
                    {
                        result = "Builder_SBI";
                    }
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EvrenixReportViewer";
                    }
                    else
                    {
                        result = "EvrenixReportBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer_foract";
                    }
                    else
                    {
                        result = "Builder_foract";
                    }
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "HViewer";
                    }
                    else
                    {
                        result = "HBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Report6Viewer";
                    }
                    else
                    {
                        result = "Report6Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "TetraedViewer";
                    }
                    else
                    {
                        result = "TetraedBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "YouViewer";
                    }
                    else
                    {
                        result = "YouBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "RentedexViewer";
                    }
                    else
                    {
                        result = "RentedexBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "KmViewer";
                    }
                    else
                    {
                        result = "KmBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "DivViewer";
                    }
                    else
                    {
                        result = "DivBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "GcViewer5";
                    }
                    else
                    {
                        result = "GcBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EaViewer5";
                    }
                    else
                    {
                        result = "EaBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    if (aQuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "BrViewer5";
                    }
                    else
                    {
                        result = "BrBuilder5";
                    }
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            // Applied after the switch, so every result ends in one of the two extensions, even
            // when no base name was chosen.
            if (aIsRuban == false)
            {
                result = result + ".xla";
            }
            else
            {
                result = result + ".xlam";
            }
            return result;
        }

        /// <summary>
        /// LibreOffice builder macro archive. Editions other than eMyReport, ePeldaDex and
        /// eEnseignement get an empty string.
        /// </summary>
        public static string GetNomMacroBuilderOOo()
        {
            string result;
            mrConstante.TEditeurType editeur;
            // The assignment inside the condition stores the edition for the second comparison.
            // The eEnseignement test below calls QuelEditeur again and reads the same field.
            if ((editeur = QuelEditeur()) == mrConstante.TEditeurType.eMyReport || editeur == mrConstante.TEditeurType.ePeldaDex)
            {
                result = "Builder5.zip";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eEnseignement)
                {
                    result = "EnsBuilder5.zip";
                }
                else
                {
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// Viewer counterpart of GetNomMacroBuilderOOo: "Viewer5.zip" for eMyReport and ePeldaDex,
        /// "EnsViewer5.zip" for eEnseignement, and an empty string, never null, for every other
        /// edition. GetNomLibrairieOOo handles the same three editions.
        /// </summary>
        public static string GetNomMacroViewerOOo()
        {
            string result;
            mrConstante.TEditeurType editeur;
            if ((editeur = QuelEditeur()) == mrConstante.TEditeurType.eMyReport || editeur == mrConstante.TEditeurType.ePeldaDex)
            {
                result = "Viewer5.zip";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eEnseignement)
                {
                    result = "EnsViewer5.zip";
                }
                else
                {
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// Template file name for eMyReport and eEasyReport only. Every other edition, ePeldaDex
        /// and eEnseignement included, gets an empty string rather than null. The .dotm extension
        /// is part of the returned text, unlike GetNomMacroPowerpoint.
        /// </summary>
        public static string GetNomMacroWord()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eMyReport)
            {
                result = "MyReport.dotm";
            }
            else if (QuelEditeur() == mrConstante.TEditeurType.eEasyReport)
            {
                result = "EaReport.dotm";
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Same two editions and the same base names as GetNomMacroWord, but with no extension:
        /// "MyReport" or "EaReport", and an empty string for all others.
        /// </summary>
        public static string GetNomMacroPowerpoint()
        {
            string result;
            if (QuelEditeur() == mrConstante.TEditeurType.eMyReport)
            {
                result = "MyReport";
            }
            else if (QuelEditeur() == mrConstante.TEditeurType.eEasyReport)
            {
                result = "EaReport";
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Menu caption chosen from the current edition and the running product read from mrProjet.
        /// Only pViewer picks the viewer caption; every other product, pAucun included, gets the
        /// builder caption. eRentedex is grouped with the eMyReport editions here and gets plain
        /// "Viewer" or "Builder", while GetCleBarreOutil gives it names of its own. eAucun and
        /// eTotem2 return null.
        /// </summary>
        public static string GetNomMenu()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WS Viewer";
                    }
                    else
                    {
                        result = "WS Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WS Viewer Pro";
                    }
                    else
                    {
                        result = "WS Builder Pro";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "WS Viewer Entreprise";
                    }
                    else
                    {
                        result = "WS Builder Entreprise";
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "MgViewer";
                    }
                    else
                    {
                        result = "MgBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Totem Viewer";
                    }
                    else
                    {
                        result = "Totem Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Totem Viewer Integrale";
                    }
                    else
                    {
                        result = "Totem Builder Integrale";
                    }
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EnsViewer";
                    }
                    else
                    {
                        result = "EnsBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Vision";
                    }
                    else
                    {
                        result = "Architecte";
                    }
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Visualisation des états";
                    }
                    else
                    {
                        result = "Editeur de requêtes";
                    }
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "CometViewer";
                    }
                    else
                    {
                        result = "CometBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "VisionReporting Viewer";
                    }
                    else
                    {
                        result = "VisionReporting Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Eco Viewer";
                    }
                    else
                    {
                        result = "Eco Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eIFR:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "IBIS Viewer";
                    }
                    else
                    {
                        result = "IBIS Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Synoptic-BI Viewer";
                    }
                    else
                    {
                        result = "Synoptic-BI Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EvrenixReport Viewer";
                    }
                    else
                    {
                        result = "EvrenixReport Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer for Act!";
                    }
                    else
                    {
                        result = "Builder for Act!";
                    }
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Helios Viewer";
                    }
                    else
                    {
                        result = "Helios Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Report6 Viewer";
                    }
                    else
                    {
                        result = "Report6 Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Tetraed Viewer";
                    }
                    else
                    {
                        result = "Tetraed Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "YouReport Viewer";
                    }
                    else
                    {
                        result = "YouReport Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "KmViewer";
                    }
                    else
                    {
                        result = "KmBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "DivViewer";
                    }
                    else
                    {
                        result = "DivBuilder";
                    }
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "Viewer pour ZALNONOR";
                    }
                    else
                    {
                        result = "Builder pour ZALNONOR";
                    }
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "EasyReport Viewer";
                    }
                    else
                    {
                        result = "EasyReport Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pViewer)
                    {
                        result = "LANVAREX - Viewer";
                    }
                    else
                    {
                        result = "LANVAREX - Builder";
                    }
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Messenger display name for the current edition. The eMyReport group, eZalneren,
        /// RallaNia, eBrideZa, eEnseignement, eDalnorel, eComet and eFennorio add a suffix for
        /// tOpenOffice; the rest ignore aTableur. eTalsatro1, eFenvelia, eTellaLix and eBrarivo
        /// give an empty string, and eAucun and eTotem2 give null. GetNomMessengerRun and
        /// GetNomMessengerRunWin keep the same layout.
        /// </summary>
        public static string GetNomMessenger(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport Messenger Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport Messenger Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "Messenger LibreOffice.org";
                    }
                    else
                    {
                        result = "Messenger";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours + " LibreOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MgReport Messenger LibreOffice.org";
                    }
                    else
                    {
                        result = "MgReport Messenger";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report messenger";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport Messenger Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport Messenger Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "AltiReport Messager LibreOffice.org";
                    }
                    else
                    {
                        result = "AltiReport Messager";
                    }
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "CometReport Messenger LibreOffice.org";
                    }
                    else
                    {
                        result = "CometReport Messenger";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting Messenger LibreOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting Messenger";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Messenger";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Planificateur)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Messenger";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport Messenger for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Messenger";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Messenger";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Messenger";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Messenger";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Messenger";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Messenger";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Messenger pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Messenger";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Messenger";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same structure and the same empty and null cases as GetNomMessenger, with Run added to
        /// each name. For example, eZalneren outside tOpenOffice gives "MessengerRun".
        /// </summary>
        public static string GetNomMessengerRun(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRun Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRun Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MessengerRun LibreOffice.org";
                    }
                    else
                    {
                        result = "MessengerRun";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours + " LibreOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MgReport MessengerRun LibreOffice.org";
                    }
                    else
                    {
                        result = "MgReport MessengerRun";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report messengerrun";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRun Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRun Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "AltiReport MessagerRun LibreOffice.org";
                    }
                    else
                    {
                        result = "AltiReport MessagerRun";
                    }
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "CometReport MessengerRun LibreOffice.org";
                    }
                    else
                    {
                        result = "CometReport MessengerRun";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting MessengerRun LibreOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting MessengerRun";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS MessengerRun";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (PlanificateurRun)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport MessengerRun";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport MessengerRun for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios MessengerRun";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report MessengerRun";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport MessengerRun";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics MessengerRun";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport MessengerRun";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’MessengerRun";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport MessengerRun pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport MessengerRun";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport MessengerRun";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Third of the messenger name getters, with every name ending in RunWin, for example
        /// "MessengerRunWin" for eZalneren outside tOpenOffice. GetNomProduit sends
        /// pMessengerRunWin here.
        /// </summary>
        public static string GetNomMessengerRunWin(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRunWin Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRunWin Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MessengerRunWin LibreOffice.org";
                    }
                    else
                    {
                        result = "MessengerRunWin";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours + " LibreOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MgReport MessengerRunWin LibreOffice.org";
                    }
                    else
                    {
                        result = "MgReport MessengerRunWin";
                    }
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report messengerrunwin";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRunWin Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRunWin Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "AltiReport MessagerRunWin LibreOffice.org";
                    }
                    else
                    {
                        result = "AltiReport MessagerRunWin";
                    }
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "CometReport MessengerRunWin LibreOffice.org";
                    }
                    else
                    {
                        result = "CometReport MessengerRunWin";
                    }
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting MessengerRunWin LibreOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting MessengerRunWin";
                    }
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (PlanificateurRunWin)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport MessengerRunWin for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport MessengerRunWin pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport MessengerRunWin";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Page product display name. The default branch gives the eMyReport-style name to eAucun
        /// and to every edition without a case, so the result is never null, even for editions
        /// where GetIsPossedePage is false, such as eComet. GetNomBuilder also returns this name
        /// when its spreadsheet type is tWeb.
        /// </summary>
        public static string GetNomPage()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Page";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M Report Page";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Page)";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Page " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Page";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Page";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Page";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Page";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Page";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Page pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Page";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Page";
                    break;
                default:
                    result = "MyReport Page Essential";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Dispatches on aProduit to the matching display-name getter, and each of those reads the
        /// current edition itself. aTableur reaches only the builder, viewer and messenger getters;
        /// data, datarun, server, console and page ignore it. Products with no case, such as pSDK
        /// and mPassword, and pAucun return null.
        /// </summary>
        public static string GetNomProduit(mrConstante.TProduitType aProduit, mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (aProduit)
            {
                case mrConstante.TProduitType.pData:
                    result = GetNomData();
                    break;
                case mrConstante.TProduitType.pDataRun:
                    result = GetNomDatarun();
                    break;
                case mrConstante.TProduitType.pDataRunWin:
                    result = GetNomDatarunWin();
                    break;
                case mrConstante.TProduitType.pBuilder:
                    result = GetNomBuilder(aTableur);
                    break;
                case mrConstante.TProduitType.pViewer:
                    result = GetNomViewer(aTableur);
                    break;
                case mrConstante.TProduitType.pMessenger:
                    result = GetNomMessenger(aTableur);
                    break;
                case mrConstante.TProduitType.pMessengerRun:
                    result = GetNomMessengerRun(aTableur);
                    break;
                case mrConstante.TProduitType.pMessengerRunWin:
                    result = GetNomMessengerRunWin(aTableur);
                    break;
                case mrConstante.TProduitType.pServer:
                    result = GetNomServer();
                    break;
                case mrConstante.TProduitType.pConsole:
                    result = GetNomConsole();
                    break;
                case mrConstante.TProduitType.pPage:
                    result = GetNomPage();
                    break;
                case mrConstante.TProduitType.pAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Vendor name shown for the edition. Empty for eZalneren, null for eAucun.
        /// </summary>
        public static string GetNomCalvaNo()
        {
            string result = default(string);
            // Several editions share a vendor name here, for example the eMyReport group,
            // eBrideZa, eEnseignement and eTalsatro1, so this value does not identify the edition.
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "CalvaNo";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "CalvaNo";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "Dallerio";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "CalvaNo";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Dalnorel";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "CalvaNo";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Fennorio";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Fenvelia";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "VELVOTIA";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Syrazo-Plus";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Evrenix";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Lanlerex";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Ixmemex";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "TellaLix";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Brarivo";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "OBDEREN";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "E-PAYE";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEX Solutions";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "FenneVex";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Pelrinex";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX France";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Server product display name. For RallaNia the text depends on the exact tier.
        /// </summary>
        public static string GetNomServer()
        {
            // The default branch assigns nothing, so eAucun and eTotem2 return null, while
            // eFenvelia returns an empty string.
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "MyReport Server Essential";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Server";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "RallaNia Décisionnel Serveur Standard " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "RallaNia Décisionnel Serveur Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Serveur Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport Serveur";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report serveur";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "MyReport Server Essential";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport Serveur";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1 Server";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport Server";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting Server";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Server";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Server)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Server";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport Server for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Server";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCReport Server";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6 Server";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Server";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Server";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Server";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Server";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFen Report Server";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "MyReport Server PRIVIVAN PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "MyReport Server S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div’Server";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Server pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Server";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Server";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Server executable base name. eBrideZa is not listed, so it returns null, the same as
        /// eAucun.
        /// </summary>
        public static string GetNomServerExe()
        {
            string result = default(string);
            // eRentedex and eLANVAREX reuse the eMyReport group's "Server5", so these editions
            // cannot be told apart by the server executable name.
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Server5";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Server";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WsServerStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WsServerPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WsServerEnt";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemServer51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemServer53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "EnsServer5";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Serveur5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1Server5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometServer5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionServer5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Server";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Server-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportServer";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Server_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HServer";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCServer";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6Server";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedServer5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouServer5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmServer";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFenReportServer";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    result = "Server5_PRIVIVAN_PME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "Server5_S100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivServer5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcServer5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportServer5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Windows service name of the server. It is empty for eFenvelia and null for eAucun and
        /// eZalneren.
        /// </summary>
        public static string GetNomService()
        {
            string result = default(string);
            // Service names do not always follow the executable names. For the eMyReport group the
            // service is "sService" while GetNomServerExe gives "Server5".
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                    result = "sService";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "mgServerService";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSServerStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSServerPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSServerEnt";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemService1";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemService3";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "sDalnorelService";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "sTalsatro1";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometService";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "FennorioService";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Service";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Service_SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportService";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Server_foract_Service";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HServer_Service";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCServerService";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6ServerService";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedServerService";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReportServerService";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalyticsServerService";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmServerService";
                    break;
                case mrConstante.TEditeurType.eMideFen:
                    result = "MideFenReportServerService";
                    break;
                case mrConstante.TEditeurType.ePRIVIVAN:
                    // ePRIVIVAN's service name does not contain the edition name, unlike its
                    // executable name from GetNomServerExe.
                    result = "sServiceEBPPME";
                    break;
                case mrConstante.TEditeurType.eS100:
                    result = "sServiceS100";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivServerService";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "ZalnonorServerService";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportServerService";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREXServerService";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Messenger service name. eZalneren and eBrarivo are not listed, so they return null.
        /// </summary>
        public static string GetNomServiceMessenger()
        {
            string result = default(string);
            // For the eMyReport group this name equals GetNomServiceMessengerExe's,
            // "Messenger_Service". For many other editions the two getters give different text.
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "Messenger_Service";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgMessengerService";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSMessengerStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSMessengerPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSMessengerEnt";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemMessenger1";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemMessenger3";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "sDalnorelMessenger";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometMessenger";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "FennorioMessenger";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Messenger";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Service_Planificateur";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportMessenger";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Messenger_foract_Service";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedMessengerService";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouMessengerService";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalyticsMessengerService";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmMessengerService";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivMessengerService";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "ZalnonorMessengerService";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportMessengerService";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREXMessengerService";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Appends OOo to GetNomServiceMessenger's name, for example "Messenger_ServiceOOo" for
        /// eMyReport. C# concatenation treats null as empty, so eAucun, eTotem2, eZalneren and
        /// eBrarivo, whose base is null, give just "OOo". eTalsatro1, eFenvelia and eTellaLix,
        /// whose base is empty, give "OOo" as well.
        /// </summary>
        public static string GetNomServiceMessengerOOo()
        {
            string result = GetNomServiceMessenger() + "OOo";
            return result;
        }

        /// <summary>
        /// Unlike GetNomServiceMessenger, this getter returns an empty string rather than null for
        /// eAucun and unlisted editions. eNorriTro and eBrarivo are absent, so they take that empty
        /// default.
        /// </summary>
        public static string GetNomServiceMessengerExe()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "Messenger_Service";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WsMessenger_ServiceStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WsMessenger_ServicePro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WsMessenger_ServiceEnt";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemMessenger_Service51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemMessenger_Service53";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Messager_Service";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Messenger_Service";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Messenger_Service_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Messenger_Service_SBI";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmMessenger_Service";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcMessenger_Service";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport_Messenger_Service";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX_Messenger_Service";
                    break;
                case mrConstante.TEditeurType.eAucun:
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// The same constant for every edition. Unlike the other service getters, it does not read
        /// QuelEditeur.
        /// </summary>
        public static string GetNomServiceMessengerOOoExe()
        {
            string result = "MessengerOOo_Service";
            return result;
        }

        /// <summary>
        /// Viewer display name. Only the eMyReport group, eZalneren and eEnseignement vary with
        /// tOpenOffice. RallaNia appends cAnneeEnCours and ignores aTableur, unlike GetNomBuilder,
        /// where RallaNia also adds the spreadsheet suffix. eAucun and eTotem2 return null.
        /// </summary>
        public static string GetNomViewer(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport Viewer Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport Viewer Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "Utilisateur LibreOffice.org";
                    }
                    else
                    {
                        result = "Utilisateur";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "RallaNia Décisionnel Viewer " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgReport Viewer";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "T.O.T.E.M report viewer";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "MyReport Viewer Essential LibreOffice.org";
                    }
                    else
                    {
                        result = "MyReport Viewer Essential";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "AltiReport Vision";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Etats d'analyse";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometReport Viewer";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionReporting Viewer";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Eco Viewer";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS Viewer";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Synoptic - BI (Viewer)";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReport Viewer";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "MyReport Viewer for Act!";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Hélios Viewer";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCReport Viewer";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6 Viewer";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Tetraed Report Viewer";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouReport Viewer";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "RENTEDEXAnalytics Viewer";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmReport Viewer";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Div‘Viewer";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "MyReport Viewer pour ZALNONOR";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReport Viewer";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "LANVAREX - MyReport Viewer";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Viewer executable base name. The eMyReport group plus eRentedex and eLANVAREX share
        /// "Viewer5" or "ViewerOOo5". Only they, eZalneren and eEnseignement test tOpenOffice.
        /// Totem names end in 51 or 53, like the other Totem executables. eAucun and eTotem2 return
        /// null.
        /// </summary>
        public static string GetNomViewerExe(mrConstante.TTableurType aTableur)
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eRentedex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                case mrConstante.TEditeurType.eLANVAREX:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "ViewerOOo5";
                    }
                    else
                    {
                        result = "Viewer5";
                    }
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "UtilisateurOOo";
                    }
                    else
                    {
                        result = "Utilisateur";
                    }
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSViewerStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSViewerPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSViewerEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "MgViewer5";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "TotemViewer51";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemViewer53";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    if (aTableur == mrConstante.TTableurType.tOpenOffice)
                    {
                        result = "EnsViewerOOo5";
                    }
                    else
                    {
                        result = "EnsViewer5";
                    }
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Vision5";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "Talsatro1Viewer5";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "CometViewer5";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "VisionViewer5";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "EcoViewer";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_Viewer";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Viewer-SBI";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "EvrenixReportViewer";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Viewer_foract";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "HViewer";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "PBCViewer";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Report6Viewer";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "TetraedViewer5";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "YouViewer5";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "KmViewer";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "DivViewer5";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "GcViewer5";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "EasyReportViewer5";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Short per-edition prefix that is never null: eAucun, the default and the eMyReport group
        /// all give an empty string. It equals GetPrefixeMacro for every edition except eBrideZa
        /// ("Mg" here, "Mg_" there) and eIFR (a five-character prefix here, "IB" there). The
        /// prefixes are not always the activation letters: eEvrenix gives "Cr" here and "co" from
        /// GetCodeEditeurCleActivation.
        /// </summary>
        public static string GetPrefixeCombo()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Pub";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "Mg";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "Totem";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemIntegrale";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Alti";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "S1";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "Co";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Sy";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Eco";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "IBIS_";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Syno";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Cr";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Ck";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Ur";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "Pb";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Wa";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Lt";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "Ep";
                    break;
                // eRentedex gets a three-letter prefix here, while its activation code from
                // GetCodeEditeurCleActivation is "ne".
                case mrConstante.TEditeurType.eRentedex:
                    result = "Neo";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "Mp";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Cg";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "Gc";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "Ea";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Br";
                    break;
                case mrConstante.TEditeurType.eAucun:
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Macro prefix. eBrideZa gets "Mg_" with an underscore, unlike its combo prefix "Mg".
        /// </summary>
        public static string GetPrefixeMacro()
        {
            string result;
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "Pub";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                    result = "WSStd";
                    break;
                case mrConstante.TEditeurType.eRallaNiaPro:
                    result = "WSPro";
                    break;
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "WSEnt";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "Mg_";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                    result = "Totem";
                    break;
                case mrConstante.TEditeurType.eTotem3:
                    result = "TotemIntegrale";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "Alti";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "S1";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "Co";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "Sy";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "Eco";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    // eIFR is the second edition whose macro prefix differs from its
                    // GetPrefixeCombo value. Here it is two letters.
                    result = "IB";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "Syno";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "Cr";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "Ck";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "Ur";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "Pb";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "Wa";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "Lt";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "Ep";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "Neo";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "Mp";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "Cg";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "Gc";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "Ea";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "Br";
                    break;
                case mrConstante.TEditeurType.eAucun:
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Prefix for the OOo macro names. Only eEnseignement gets a non-empty value, "Ens", which
        /// matches the start of its EnsBuilder5.zip and EnsViewer5.zip archive names. eMyReport,
        /// ePeldaDex and every other edition get an empty string, never null, so the first branch
        /// and the final else give the same value.
        /// </summary>
        public static string GetPrefixeMacroOOo()
        {
            string result;
            mrConstante.TEditeurType editeur;
            if ((editeur = QuelEditeur()) == mrConstante.TEditeurType.eMyReport || editeur == mrConstante.TEditeurType.ePeldaDex)
            {
                result = "";
            }
            else
            {
                if (QuelEditeur() == mrConstante.TEditeurType.eEnseignement)
                {
                    result = "Ens";
                }
                else
                {
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// Website shown for the edition. It is empty for eZalneren and eEvrenix and null for
        /// eAucun.
        /// </summary>
        public static string GetSite()
        {
            string result = default(string);
            switch (QuelEditeur())
            {
                case mrConstante.TEditeurType.eMyReport:
                case mrConstante.TEditeurType.ePeldaDex:
                case mrConstante.TEditeurType.eMideFen:
                case mrConstante.TEditeurType.ePRIVIVAN:
                case mrConstante.TEditeurType.eS100:
                    result = "http://www.publisher.example";
                    break;
                case mrConstante.TEditeurType.eZalneren:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eRallaNiaStd:
                case mrConstante.TEditeurType.eRallaNiaPro:
                case mrConstante.TEditeurType.eRallaNiaEnt:
                    result = "http://www.partner01.example";
                    break;
                case mrConstante.TEditeurType.eBrideZa:
                    result = "http://www.partner02.example";
                    break;
                case mrConstante.TEditeurType.eTotem1:
                case mrConstante.TEditeurType.eTotem3:
                    result = "http://www.partner03.example";
                    break;
                case mrConstante.TEditeurType.eEnseignement:
                    result = "http://www.publisher.example";
                    break;
                case mrConstante.TEditeurType.eDalnorel:
                    result = "http://www.partner04.example";
                    break;
                case mrConstante.TEditeurType.eTalsatro1:
                    result = "http://www.product.example";
                    break;
                case mrConstante.TEditeurType.eComet:
                    result = "http://www.partner05.example";
                    break;
                case mrConstante.TEditeurType.eFennorio:
                    result = "http://www.partner06.example";
                    break;
                case mrConstante.TEditeurType.eFenvelia:
                    result = "http://www.partner07.example";
                    break;
                case mrConstante.TEditeurType.eIFR:
                    result = "http://www.partner08.example";
                    break;
                case mrConstante.TEditeurType.eSyrazoPlus:
                    result = "http://www.partner09.example";
                    break;
                case mrConstante.TEditeurType.eEvrenix:
                    result = "";
                    break;
                case mrConstante.TEditeurType.eLanlerex:
                    result = "http://www.partner10.example";
                    break;
                case mrConstante.TEditeurType.eIxmemex:
                    result = "http://www.partner11.example";
                    break;
                case mrConstante.TEditeurType.eTellaLix:
                    result = "http://www.partner12.example";
                    break;
                case mrConstante.TEditeurType.eBrarivo:
                    result = "http://www.partner13.example";
                    break;
                case mrConstante.TEditeurType.eOBDEREN:
                    result = "http://www.partner14.example";
                    break;
                case mrConstante.TEditeurType.eNorriTro:
                    result = "http://www.partner15.example";
                    break;
                case mrConstante.TEditeurType.eRentedex:
                    result = "http://www.partner16.example";
                    break;
                case mrConstante.TEditeurType.eFenneVex:
                    result = "http://www.partner17.example";
                    break;
                case mrConstante.TEditeurType.ePelrinex:
                    result = "http://www.partner18.example";
                    break;
                case mrConstante.TEditeurType.eZalnoNor:
                    result = "http://www.publisher.example";
                    break;
                case mrConstante.TEditeurType.eEasyReport:
                    result = "http://www.partner19.example";
                    break;
                case mrConstante.TEditeurType.eLANVAREX:
                    result = "http://www.partner20.example";
                    break;
                case mrConstante.TEditeurType.eAucun:
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Selects the edition from a name with a case-insensitive match, so "rallaniastd" and
        /// "RallaniaStd" both select eRallaNiaStd. It returns true only when the name matched.
        /// </summary>
        public static bool InitialiserQuelEditeur(string nom)
        {
            bool result;
            // The accepted names are not always the enum names. "CalvaNo" selects eMyReport and
            // "BrareMex" selects eComet. eTotem2 has no name and cannot be selected here.
            string nomEditeur = nom;
            // Each accepted name appears once in this chain, so at most one branch can match, and
            // the first match ends the tests.
            if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "CalvaNo"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eMyReport;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Totem1"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTotem1;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Totem3"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTotem3;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "RallaniaStd"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaStd;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "RallaniaPro"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaPro;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "RallaniaEnt"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaEnt;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Enseignement"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eEnseignement;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Zalneren"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eZalneren;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "BrideZa"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eBrideZa;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Dalnorel"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eDalnorel;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Talsatro1"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTalsatro1;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "BrareMex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eComet;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Fennorio"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eFennorio;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Fenvelia"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eFenvelia;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "IFR"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eIFR;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "SyrazoPlus"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eSyrazoPlus;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Evrenix"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eEvrenix;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Lanlerex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eLanlerex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Ixmemex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eIxmemex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "TellaLix"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTellaLix;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "PeldaDex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.ePeldaDex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Brarivo"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eBrarivo;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "OBDEREN"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eOBDEREN;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "NorriTro"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eNorriTro;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Rentedex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRentedex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "FenneVex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eFenneVex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "MideFen"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eMideFen;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "PRIVIVAN"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.ePRIVIVAN;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "S100"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eS100;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Pelrinex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.ePelrinex;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "Zalnonor"))
            {
                // Matched without regard to case, so the enum's own spelling "ZalnoNor" is
                // accepted here too.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eZalnoNor;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "EasyReport"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eEasyReport;
            }
            else if (Borland.Vcl.Units.SysUtils.SameText(nomEditeur, "LANVAREX"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eLANVAREX;
            }
            else
            {
                // An unknown name does not keep the previous selection. It resets the edition to
                // eAucun, so a failed call undoes an earlier successful one.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eAucun;
            }
            // Read back from the field after the assignment. The result is true exactly when one
            // of the named branches ran, because none of them stores eAucun.
            result = mrEditeur_QuelEditeur != mrConstante.TEditeurType.eAucun;
            return result;
        }

        /// <summary>
        /// Single read point for the current edition, used by nearly every getter. It returns the
        /// field as it is at the moment of the call, so a getter that calls it several times sees
        /// any change made in between.
        /// </summary>
        public static mrConstante.TEditeurType QuelEditeur()
        {
            mrConstante.TEditeurType result = mrEditeur_QuelEditeur;
            return result;
        }

        /// <summary>
        /// Puts the class back in the unselected state left by the static constructor. Afterwards
        /// getters give their eAucun answers until InitialiserQuelEditeur matches a name.
        /// </summary>
        public static void ResetEditor()
        {
            mrEditeur_QuelEditeur = mrConstante.TEditeurType.eAucun;
        }
    }
}
