/*
 * Registers the SQLite provider with UniProviders and builds two lookup tables when the class is
 * first loaded, then unregisters the provider and frees both tables at runtime shutdown.
 * LiteFunctions maps a function name to a SQLite SQL template whose %s placeholders take the
 * call's arguments. LiteMacros maps macro names to SQLite-specific values. Both tables are statics
 * that belong to this class.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.UniDac.SQLite.Units
{
    public sealed class SQLiteUniProvider
    {
        internal static TStringList LiteFunctions = null;
        internal static TStringList LiteMacros = null;

        public static void RegisterComponent()
        {
            // Adds the provider class to the "UniDAC Providers" component page.
            Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[] { TSQLiteUniProvider.SQLiteProviderClass.SharedInstance });
        }

        static SQLiteUniProvider()
        {
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            InitializeLookupTables();
        }

        public static void Finalization()
        {
            try
            {
                Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TSQLiteUniProvider.SQLiteProviderClass.SharedInstance);

                // Both tables are freed only after the provider has been unregistered.
                LiteFunctions.Free();
                LiteMacros.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Registers the provider before it fills the tables, so for a short moment the provider is
        /// registered while LiteFunctions and LiteMacros are still null.
        /// </summary>
        public static void InitializeLookupTables()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TSQLiteUniProvider.SQLiteProviderClass.SharedInstance);
            LiteFunctions = new TStringList();
            LiteFunctions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
            LiteFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            // The template "%s || %s" joins exactly two arguments with SQLite's string
            // concatenation operator.
            LiteFunctions.AddObject("CONCAT", "%s || %s");
            LiteFunctions.AddObject("TRIM", "TRIM(%s)");
            LiteFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            // Indexed placeholders reorder the arguments: argument 2 becomes the date, and
            // arguments 1 and 0 form the modifier. For example, (day, 3, x) becomes DATETIME(x, '3
            // day').
            LiteFunctions.AddObject("DATEADD", "DATETIME(%2:s, '%1:s %0:s')");
            // The three literal entries pass their single argument through unchanged.
            LiteFunctions.AddObject("__DATE_TIME_LITERAL", "%s");
            LiteFunctions.AddObject("__DATE_LITERAL", "%s");
            LiteFunctions.AddObject("__TIME_LITERAL", "%s");
            LiteFunctions.AddObject("TODATE", "CAST(%s AS VARCHAR)");
            LiteFunctions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
            LiteFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");
            LiteMacros = new TStringList();
            LiteMacros.AddObject("PROVIDER", "SQLite");
            // The SQLITE macro is added with an empty value; only its name is set.
            LiteMacros.AddObject("SQLITE", "");
            LiteMacros.AddObject("DATETIME", "TEXT");
            LiteMacros.AddObject("DOUBLE", "DOUBLE");
            LiteMacros.AddObject("VARCHAR", "VARCHAR");
        }
    }
}
