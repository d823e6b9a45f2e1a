/*
 * Registers the PostgreSQL provider with the provider registry when the class is first
 * initialized, and fills two lookup lists: one maps generic function names to PostgreSQL format
 * patterns, the other maps macro names to PostgreSQL text.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.UniDac.PostgreSQL.Units
{
    /// <summary>
    /// Registers the PostgreSQL provider and holds the tables that turn generic functions and
    /// macros into PostgreSQL SQL.
    /// </summary>
    public sealed class PostgreSQLUniProvider
    {
        internal static TStringList PgFunctions = null;
        internal static TStringList PgMacros = null;

        static PostgreSQLUniProvider()
        {
            // The shutdown handler is hooked before anything is registered or allocated, so
            // unregistration and freeing of both lists run at finalization.
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TPostgreSQLUniProvider.MetaClass.Instance);
            PgFunctions = new TStringList();
            // Each entry pairs a generic name with a pattern whose %s slots take the call's
            // arguments in order.
            PgFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
            PgFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            // Only two arguments fit, giving "a || b".
            PgFunctions.AddObject("CONCAT", "%s || %s");
            PgFunctions.AddObject("TRIM", "TRIM(%s)");
            PgFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            // (day, 3, x) becomes (x + INTERVAL '3 day').
            PgFunctions.AddObject("DATEADD", "(%2:s + INTERVAL '%1:s %0:s')");
            PgFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
            PgFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
            PgFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
            PgFunctions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
            PgFunctions.AddObject("TONUMBER", "CAST(%s AS NUMERIC)");
            PgFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");
            PgMacros = new TStringList();
            PgMacros.AddObject("PROVIDER", "PostgreSQL");
            PgMacros.AddObject("POSTGRESQL", "");
            PgMacros.AddObject("DATETIME", "TIMESTAMP");
            PgMacros.AddObject("DOUBLE", "DOUBLE PRECISION");
            PgMacros.AddObject("VARCHAR", "VARCHAR");
        }

        public static void Finalization()
        {
            // The provider is unregistered before the lists it uses are freed.
            Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TPostgreSQLUniProvider.MetaClass.Instance);
            PgFunctions.Free();
            PgMacros.Free();
        }
    }
}
